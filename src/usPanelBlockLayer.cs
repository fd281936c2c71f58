/*
 * Handles a click on the block layer of the unlimited skill screen. When the controller allows
 * skipping, the click starts the skill effect coroutine, then it toggles the effect objects off
 * and on.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class usPanelBlockLayer : MonoBehaviour
{
    public combatScreen_unlimitedSkill usCtl;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        if (usCtl.canSkipNow)
        {
            // The coroutine runs on this object, so disabling this object stops it.
            StartCoroutine(usCtl.doApplySkillEffect());
        }
        // Five objects are turned off but only four come back on; the HP effect stays off after
        // the click.
        usCtl.ctlScript.gUnlimitedSkillHPEffect.gameObject.SetActive(false);
        usCtl.ctlScript.gUnlimitedSkillSubHPEffect.gameObject.SetActive(false);
        usCtl.ctlScript.gUnlimitedSkillTriggerMainEffect.gameObject.SetActive(false);
        usCtl.ctlScript.gUnlimitedSkillTriggerSubEffect.gameObject.SetActive(false);
        usCtl.ctlScript.Particle_USkillMainEffectCircleZoom.gameObject.SetActive(false);
        usCtl.ctlScript.gUnlimitedSkillSubHPEffect.gameObject.SetActive(true);
        usCtl.ctlScript.gUnlimitedSkillTriggerMainEffect.gameObject.SetActive(true);
        usCtl.ctlScript.gUnlimitedSkillTriggerSubEffect.gameObject.SetActive(true);
        usCtl.ctlScript.Particle_USkillMainEffectCircleZoom.gameObject.SetActive(true);
    }
}
