/*
 * Applies a skill's effect to a target once per second, repeated delayTime times, with each
 * application started as its own coroutine.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour {

    // Skill effect
    private System.Collections.IEnumerator applySkillEffectDelay(Skill skill, Player SkillCaster, Player SkillTarget, int delayTime) {
        // delayTime counts applications, not seconds: 3 starts three effects, the first at once
        // and the next two one second apart.
        for (int i = 0; i < delayTime; i++) {
            StartCoroutine(applySkillEffect(skill, SkillCaster, SkillTarget));
            yield return new WaitForSeconds(1f);
        }
        yield break;
    }
}
