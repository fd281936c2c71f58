/*
 * Runs a fear-shadow hazard during combat. On start it sets the controller's sflg_goblinGrenade
 * flag, picks one of four target textures at random, shows a warning and starts revealing shade
 * objects in random order. Each revealed shade leaves the pool, and addToList can put it back.
 * moveDoneDamage deals the fixed damage through the controller while the hazard is active. When
 * the reveal delay reaches its cutoff or the combat finishes, the panel clears the flag, fades out
 * and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using static Rune;

public class shadowOfFearPanel : MonoBehaviour {
    public UITexture targetTexture;
    public runeEffect_shadowOfFear[] displayTexture;
    private List<runeEffect_shadowOfFear> displayList = new List<runeEffect_shadowOfFear>();
    public sceneCtl_combat controlScript;
    public int targetIdx = 0;
    public int damage = 5;
    private bool isActive = true;
    public List<Texture2D> textureList = new List<Texture2D>();
    public TweenAlpha myFade;
    public ParticleSystem disappearEffectParticle;

	// Use this for initialization
    void Start()
    {
        controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
        controlScript.sflg_goblinGrenade = true;
        foreach (runeEffect_shadowOfFear rsof in displayTexture)
        {
            // Each shade gets this panel as its controller before joining the pool.
            rsof.controlScript = this;
            displayList.Add(rsof);
        }

        Texture2D tex;
        string texturePath = "Screen_Combat/runeEffect/FearShadow/FearShadow01";
        tex = (Texture2D)Resources.Load(texturePath, typeof(Texture2D));
        texturePath = "Screen_Combat/runeEffect/FearShadow/FearShadow02";
        Texture2D tex2 = (Texture2D)Resources.Load(texturePath, typeof(Texture2D));
        texturePath = "Screen_Combat/runeEffect/FearShadow/FearShadow03";
        Texture2D tex3 = (Texture2D)Resources.Load(texturePath, typeof(Texture2D));
        texturePath = "Screen_Combat/runeEffect/FearShadow/FearShadow04";
        Texture2D tex4 = (Texture2D)Resources.Load(texturePath, typeof(Texture2D));
        textureList.Add(tex);
        textureList.Add(tex2);
        textureList.Add(tex3);
        textureList.Add(tex4);
        // Indexes 0 to 3 cover the four textures loaded above.
        targetIdx = GlobatData.rndValue(0, 3);
        targetTexture.mainTexture = textureList[targetIdx];

        controlScript.displayWarningMessage(Localization.Get("Combat_MessageFearShadow"));
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_devilFetus);
        StartCoroutine(displayShades());
    }

    private IEnumerator displayShades()
    {
        // After a 3-second lead-in, the delay starts at 1.1 and drops by 0.025 for each shade
        // shown; 1.1 - 20 * 0.025 = 0.6, so the cutoff comes after about twenty reveals.
        yield return new WaitForSeconds(3.0f);
        float delayTime = 1.1f;
        while (isActive)
        {
            // random number
            if (displayList.Count > 0)
            {
                // A picked shade leaves the pool, so it cannot show twice until addToList returns
                // it; with the pool empty the delay does not shrink.
                int rndValue = GlobatData.rndValue(0, displayList.Count - 1);
                displayList[rndValue].StartDisplay();
                displayList.RemoveAt(rndValue);
                delayTime -= 0.025f;
            }
            yield return new WaitForSeconds(delayTime);
            // This check runs after each wait, so combat finishing ends the loop within one delay
            // period, followed by 2 more seconds before destroyEffect.
            if (delayTime <= 0.6f || controlScript.combatFinish)
            {
                isActive = false;
                yield return new WaitForSeconds(2.0f);
                destoryEffect();
            }
        }
    }

    public void addToList(runeEffect_shadowOfFear r)
    {
        displayList.Add(r);
    }

    public void moveDoneDamage()
    {
        // Damage applies only while active and before combat finishes; shades arriving after the
        // cutoff deal nothing.
        if (isActive)
        {
            if (controlScript.combatFinish)
            {
                return;
            }
            controlScript.ShakeBig();
            controlScript.generalEffectDamage(damage, Skill.composeTempSkill(RuneGameList.RUNE_MON_ATTACK_OTH_SHADOW_OF_FEAR));
            audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
        }
    }

    public void destoryEffect()
    {
        disappearEffectParticle.Emit(1);
        controlScript.sflg_goblinGrenade = false;
        myFade.PlayReverse();
        // The object is destroyed one second after the reverse fade starts.
        Destroy(this.transform.gameObject, 1);
    }
}
