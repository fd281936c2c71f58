/*
 * Extends the combat scene controller with a list of particle effects keyed by rune ID, the
 * three-stage final fight against Ajorah, and QTE handling of buffs and debuffs. Each stage's talk
 * coroutine stops the monster image's animation and tweens its position with a blood effect. It
 * then calls the stage callback directly when the defeat flag is already set, and otherwise gives
 * the callback to the talk panel. Callbacks 01 and 02 load the next boss and schedule a reload of
 * the combat scene while a strengthening effect plays. Callback 03 starts the last effect, which
 * ends either with victory text and a scene change or with a final dialogue handing off to the
 * return to the adventure scene.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using static Rune;

public partial class sceneCtl_combat : MonoBehaviour
{
    void addParticleObjectToList(string path, RuneGameList rID, GameObject targetGameObject = null)
    {
        // Removing any entry with the same ID first means adding a rune's effect again replaces it
        // rather than stacking a second copy.
        removeParticleObjectFromList(rID);
        string effectPath = "Particle/" + path;
        GameObject effectOrgObj = (GameObject)Resources.Load(effectPath);
        combatParticleObject data = new combatParticleObject();
        // With no target given, the effect is placed under gRoot.
        if (targetGameObject == null)
        {
            data.myObj = NGUITools.AddChild(gRoot, effectOrgObj);
        }
        else
        {
            data.myObj = NGUITools.AddChild(targetGameObject, effectOrgObj);
        }
        data.myObjID = rID;
        particleObjectList.Add(data);
    }

    GameObject getParticleObjectFromList(RuneGameList rID)
    {
        // Linear search; returns the first matching object, or null when the ID has no entry.
        foreach (combatParticleObject obj in particleObjectList)
        {
            if (obj.myObjID == rID)
            {
                return obj.myObj;
            }
        }
        return null;
    }

    void removeParticleObjectFromList(RuneGameList rID)
    {
        // Only the first entry with the ID is removed.
        combatParticleObject removeObj = null;
        foreach (combatParticleObject obj in particleObjectList)
        {
            if (obj.myObjID == rID)
            {
                removeObj = obj;
                break;
            }
        }
        if (removeObj != null)
        { 
            particleObjectList.Remove(removeObj);
            // Imprisonment and nightfall stop emitting and are destroyed after 3 seconds, so
            // particles already emitted can live out; these two need a ParticleSystem on the root
            // of the instantiated object.
            if (removeObj.myObjID == RuneGameList.RUNE_MON_DEBUFFER_DUR_IMPRISONMENT)
            {
                removeObj.myObj.GetComponent<ParticleSystem>().emissionRate = 0;
                Destroy(removeObj.myObj, 3);
            }
            else if (removeObj.myObjID == RuneGameList.RUNES_BUFFER_NIGHTFALL)
            {
                removeObj.myObj.GetComponent<ParticleSystem>().emissionRate = 0;
                Destroy(removeObj.myObj, 3);
            }
            else
            {
                // Every other effect is destroyed 2 seconds after removal.
                Destroy(removeObj.myObj, 2);
            }
        }
    }

    void removeAllParticleObjectFromList()
    {
        foreach (combatParticleObject obj in particleObjectList)
        {
            Destroy(obj.myObj, 2);
        }
        // The list is emptied at once, so lookups return null even while the objects are still
        // visible during their 2-second delay.
        particleObjectList.Clear();
    }

    IEnumerator StartAjorahTalk01()
    {
        // Skill buttons are hidden for the whole scripted sequence.
        foreach (GameObject skillBtn in skillButtons)
        {
            skillBtn.SetActive(false);
        }
        monsterImage.transform.GetComponent<Animator>().enabled = false;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
        // After one second the position tween runs for half a second together with the centre
        // blood effect.
        yield return new WaitForSeconds(1.0f);
        monsterImage.transform.GetComponent<TweenPosition>().enabled = true;
        addParticle("EffectP_CenterBlood");
        yield return new WaitForSeconds(0.5f);
        monsterImage.transform.GetComponent<TweenPosition>().enabled = false;
        yield return new WaitForSeconds(2.0f);
        // With the defeat flag set, the dialogue is skipped and the stage callback runs straight
        // away.
        if (GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
        {
            finalCombatCB01();
        }
        else
        {
            // Otherwise the talk panel gets the dialogue key prefix and the callback.
            cTalkPanel.setupDisplay(3, "Combat_AjorahFinalCombat01_", finalCombatCB01, true);
        }
    }

    /// <summary>
    /// Same steps as stage one, with its own dialogue prefix and callback.
    /// </summary>
    IEnumerator StartAjorahTalk02()
    {
        foreach (GameObject skillBtn in skillButtons)
        {
            skillBtn.SetActive(false);
        }
        monsterImage.transform.GetComponent<Animator>().enabled = false;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
        yield return new WaitForSeconds(1.0f);
        monsterImage.transform.GetComponent<TweenPosition>().enabled = true;
        addParticle("EffectP_CenterBlood");
        yield return new WaitForSeconds(0.5f);
        monsterImage.transform.GetComponent<TweenPosition>().enabled = false;
        yield return new WaitForSeconds(2.0f);
        if (GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
        {
            finalCombatCB02();
        }
        else
        {
            cTalkPanel.setupDisplay(3, "Combat_AjorahFinalCombat02_", finalCombatCB02, true);
        }
    }

    IEnumerator StartAjorahTalk03()
    {
        foreach (GameObject skillBtn in skillButtons)
        {
            skillBtn.SetActive(false);
        }
        monsterImage.transform.GetComponent<Animator>().enabled = false;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
        yield return new WaitForSeconds(1.0f);
        monsterImage.transform.GetComponent<TweenPosition>().enabled = true;
        addParticle("EffectP_CenterBlood");
        yield return new WaitForSeconds(0.5f);
        monsterImage.transform.GetComponent<TweenPosition>().enabled = false;
        // Unlike the first two stages, the Animator and AnimatedAlpha are turned back on after the
        // tween.
        monsterImage.transform.GetComponent<Animator>().enabled = true;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = true;
        yield return new WaitForSeconds(2.0f);
        if (GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
        {
            finalCombatCB03();
        }
        else
        {
            cTalkPanel.setupDisplay(6, "Combat_AjorahFinalCombat03_", finalCombatCB03, true);
        }
    }

    private void finalCombatCB01()
    {
        float translateDelay = CRITICAL_HIT_COUNT_TIME;
        // Sets the global combat enemy to the second form and marks a boss fight before the combat
        // scene reloads.
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON267_VARIED_AJORAH, false);
        GlobatData.gv().isBossFight = true;
        // Copies lastStillBuffer into adventureStillBuffer before the reload.
        GlobatData.gv().adventureStillBuffer = GlobatData.gv().lastStillBuffer;
        string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
        audio_manager.stopBGM();
        // The 7.5-second delay covers the strengthening effect started on the next line.
        translateDelay = 7.5f;
        this.StartCoroutine(GetStrongerEffect());
        audio_manager.playCombatRareBossBGM();
        GlobatData.setLevelTranslation(translateDelay, 0.25f, 0.5f, sceneName);
    }

    private void finalCombatCB02()
    {
        float translateDelay = CRITICAL_HIT_COUNT_TIME;
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON268_VICIOUS_COMPLEX, false);
        GlobatData.gv().isBossFight = true;
        GlobatData.gv().adventureStillBuffer = GlobatData.gv().lastStillBuffer;
        string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
        audio_manager.stopBGM();
        translateDelay = 7.5f;
        this.StartCoroutine(GetStrongerEffect02());
        // ShakeThin repeats every 0.1 seconds until GetStrongerEffect02 cancels it, 1 + 2 + 2 = 5
        // seconds after that coroutine starts.
        InvokeRepeating("ShakeThin", 0.1f, 0.1f);
        audio_manager.playBGM(audio_manager.BGMList.BGM_STORY_BOSS);
        GlobatData.setLevelTranslation(translateDelay, 0.25f, 0.5f, sceneName);
    }

    /// <summary>
    /// No scene change is scheduled here; GetStrongerEffect03 decides how the fight ends.
    /// </summary>
    private void finalCombatCB03()
    {
        audio_manager.stopBGM();
        this.StartCoroutine(GetStrongerEffect03());
    }

    /// <summary>
    /// Runs after the final dialogue: marks Ajorah defeated and moves to the adventure scene with a
    /// 0.5 delay.
    /// </summary>
    private void finalCombatCB04()
    {
        float translateDelay = 0.5f;
        string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_Adventure);
        GlobatData.gv().isAjorahDefeat = true;
        GlobatData.setLevelTranslation(translateDelay, 0.25f, 0.5f, sceneName);
    }

    private IEnumerator GetStrongerEffect()
    {
        // Stops the monster's Animator and AnimatedAlpha and runs a 0.1-second position tween;
        // after one second the image fades over 4 seconds and the Panel_Ajorah01 effect is added
        // under gRoot.
        monsterImage.transform.GetComponent<Animator>().enabled = false;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
        monsterImage.transform.GetComponent<TweenPosition>().duration = 0.1f;
        monsterImage.transform.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1.0f);
        monsterImage.transform.GetComponent<TweenPosition>().duration = 0.1f;
        monsterImage.transform.GetComponent<TweenAlpha>().duration = 4.0f;
        monsterImage.transform.GetComponent<TweenAlpha>().enabled = true;
        string effectPath = "Screen_Combat/runeEffect/Panel_Ajorah01";
        GameObject effectOrgObj = (GameObject)Resources.Load(effectPath);
        NGUITools.AddChild(gRoot, effectOrgObj);
        yield return new WaitForSeconds(2.0f);
        yield return new WaitForSeconds(2.0f);
    }

    private IEnumerator GetStrongerEffect02()
    {
        monsterImage.transform.GetComponent<Animator>().enabled = false;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
        monsterImage.transform.GetComponent<TweenPosition>().duration = 0.1f;
        monsterImage.transform.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1.0f);
        monsterImage.transform.GetComponent<TweenPosition>().duration = 0.1f;
        monsterImage.transform.GetComponent<TweenAlpha>().duration = 4.0f;
        monsterImage.transform.GetComponent<TweenAlpha>().enabled = true;
        // Same sequence as GetStrongerEffect, but with the Panel_Ajorah02 effect.
        string effectPath = "Screen_Combat/runeEffect/Panel_Ajorah02";
        GameObject effectOrgObj = (GameObject)Resources.Load(effectPath);
        NGUITools.AddChild(gRoot, effectOrgObj);
        yield return new WaitForSeconds(2.0f);
        yield return new WaitForSeconds(2.0f);
        CancelInvoke("ShakeThin");
    }

    private IEnumerator GetStrongerEffect03()
    {
        // Fades the monster out over 0.25 seconds and adds two blood particles plus ten blood
        // effects.
        monsterImage.transform.GetComponent<Animator>().enabled = false;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
        monsterImage.transform.GetComponent<TweenAlpha>().duration = 0.25f;
        monsterImage.transform.GetComponent<TweenAlpha>().enabled = true;
        addParticle("EffectP_CenterBloodBig");
        addParticle("EffectP_ScreenBlood");
        for (int i = 0; i < 10; i++)
        {
            addBloodEffect();
        }
        string effectPath = "Screen_Combat/runeEffect/Panel_Ajorah03";
        GameObject effectOrgObj = (GameObject)Resources.Load(effectPath);
        effectOrgObj = NGUITools.AddChild(gRoot, effectOrgObj);
        // The effect's first object is placed at y = -225 and tweened toward (10, -225 + 10) =
        // (10, -215).
        float yPos = -225;
        Vector3 effectPos = new Vector3(0, yPos, 0);
        Vector3 effectShake = new Vector3(10, yPos+10, 0);
        // objectArray[0] must exist and carry a TweenPosition, or these lines throw.
        effectOrgObj.GetComponent<enableObjectDelay>().objectArray[0].transform.localPosition = effectPos;
        effectOrgObj.GetComponent<enableObjectDelay>().objectArray[0].GetComponent<TweenPosition>().from = effectPos;
        effectOrgObj.GetComponent<enableObjectDelay>().objectArray[0].GetComponent<TweenPosition>().to = effectShake;
        // The crystal particle appears only when the defeat flag is already set, the same case
        // that ends in victory below.
        if (GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
        {
            displayCrystalParticle();
        }
        yield return new WaitForSeconds(2.0f);
        // Timing from the coroutine start: the two 2-second waits end at 4 s, victory text shows
        // at 5 s, the level translation is invoked at 4 + 10 = 14 s and disableParticle runs at 17
        // s.
        float translateDelay = 11;
        float disableParticleDelay = 13;
        yield return new WaitForSeconds(2.0f);
        effectOrgObj.GetComponent<enableObjectDelay>().objectArray[0].GetComponent<TweenPosition>().enabled = false;
        CancelInvoke("ShakeThin");
        // The three D11 story flags are cleared on both paths.
        GlobatData.ClrGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S2_STORY);
        GlobatData.ClrGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S3_STORY);
        GlobatData.ClrGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S4_STORY); 
        if (GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
        {
            // The final cave flag is cleared only on the victory path.
            GlobatData.ClrGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FINAL_CAVE);
            Invoke("displayVictoryText", 1);
            GlobatData.gv().isBossFight = true;
            Invoke("normalCombatLevelTranslation", translateDelay - 1);
            Invoke("disableParticle", disableParticleDelay);
        }
        else
        {
            // Without the defeat flag, the final dialogue is given finalCombatCB04.
            cTalkPanel.setupDisplay(1, "Combat_AjorahFinalCombat04_", finalCombatCB04, false);
        }
    }


    private void displayRuneExploreAdventurerMessage()
    {
        // combatFinish is set and items are stopped before the meeting dialogue starts.
        combatFinish = true;
        stopAllItemForExitCombat(true);
        GlobatData.gv().isMeetRuneExploreAdventurer = true;
        // The dialogue is given runeExploreAdventurerLeave.
        cTalkPanel.setupDisplay(1, "Combat_RuneAdventurer_Meet_", runeExploreAdventurerLeave, false);
    }

    private void runeExploreAdventurerLeave()
    {
        // Fades the monster image over 0.25 seconds, plays the path sound and moves to the
        // adventure scene with a 1.0 delay.
        monsterImage.transform.GetComponent<Animator>().enabled = false;
        monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
        monsterImage.transform.GetComponent<TweenAlpha>().duration = 0.25f;
        monsterImage.transform.GetComponent<TweenAlpha>().enabled = true;
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_leftRightPathChoosed);
        float translateDelay = 1.0f;
        string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_Adventure);

        GlobatData.setLevelTranslation(translateDelay, 0.25f, 0.5f, sceneName);
    }

    private enum playerAbility
    {
        /// <summary>
        /// Values start at 1, so hit rate is 1 and block is 4.
        /// </summary>
        ABILITY_HIT_RATE = 1,
        ABILITY_DODGE ,
        ABILITY_CRITICAL,
        ABILITY_BLOCK,
    }

    private void removeMagicBombIconFromQTEBtn()
    {
    }

    private void check_QTE_Buffer(Player caster, Player target, Skill skill, bool isCorrect)
    {
        // Reset for each buff or debuff; when it is still true after the switch, spotBufIcon is
        // called for that entry.
        bool hasCheckBufferOrDebuff = true;
        // Meditation is checked and removed on the player field, whichever Player is the caster.
        if (Buffer.checkHasBuffer(player, RuneGameList.RUNE_BUFFER_OTH_SK_MEDITATION))
        {
            removeBufferDebuffer(RuneGameList.RUNE_BUFFER_OTH_SK_MEDITATION, player);
        }
        foreach (Buffer buf in target.buf)
        {
            hasCheckBufferOrDebuff = true;
            switch (buf.ID)
            {
                case RuneGameList.RUNE_MON_BUFFER_DCN_BEAST_HEART:
                    // Extends the buff on enemy by its probability value only for skills whose r1
                    // rune is in the attack group; the icon is spotted either way.
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        adjustBufferDuration(enemy, RuneGameList.RUNE_MON_BUFFER_DCN_BEAST_HEART, buf.probability);
                        displayNormalMessage(Localization.Get("Buffer_MessageBeastHeartIncrease"));
                    }
                    break;
                case RuneGameList.RUNE_MON_BUFFER_DIR_NOISE_AVERSION:
                    // Noise aversion extends by its power on every QTE, and the message names the
                    // rune through the {runename} placeholder.
                    adjustBufferDuration(enemy, RuneGameList.RUNE_MON_BUFFER_DIR_NOISE_AVERSION, buf.power);
                    string message = Localization.Get("Buffer_MessageDurIncrease");
                    Rune r = Rune.getBaseRune(RuneGameList.RUNE_MON_BUFFER_DIR_NOISE_AVERSION);
                    message = message.Replace("{runename}", r.name);
                    displayNormalMessage(message);
                    break;
                default:
                    hasCheckBufferOrDebuff = false;
                    break;
            }
            if (hasCheckBufferOrDebuff)
            {
                spotBufIcon(buf, target);
            }
        }
        
        foreach (Buffer debuf in caster.debuf)
        {
            hasCheckBufferOrDebuff = true;
            switch (debuf.ID)
            {
                case RuneGameList.RUNE_MON_DEBUFFER_OTH_ENERGY_FEEDBACK:
                    // Energy feedback damages the caster by its power only on a wrong QTE; a
                    // correct one spots no icon.
                    if (!isCorrect)
                    {
                        ShakeSmall();
                        damageTarget(false, caster, (uint)debuf.power, null, debuf);
                        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
                    }
                    else
                    {
                        hasCheckBufferOrDebuff = false;
                    }
                    break;
                case RuneGameList.RUNE_MON_DEBUFFER_DIR_GOBLIN_BOMB:
                    if (isCorrect)
                    {
                        // On a correct QTE, goblin bomb gains and wrap loses its probability value
                        // in duration; neither case spots its icon.
                        adjustBufferDuration(caster, debuf.ID, debuf.probability);
                    }
                    hasCheckBufferOrDebuff = false;
                    break;
                case RuneGameList.RUNE_MON_DEBUFFER_DUR_WRAP:
                    if (isCorrect)
                    {
                        adjustBufferDuration(caster, debuf.ID, -debuf.probability);
                    }
                    hasCheckBufferOrDebuff = false;
                    break;
                case RuneGameList.RUNE_MON_DEBUFFER_DUR_SWARM:
                    // Swarm extends by 3 on every QTE, right or wrong.
                    adjustBufferDuration(caster, debuf.ID, 3);
                    break;
                case RuneGameList.RUNE_DEBUFFER_OTH_SOUL_RAVAGE:
                    ShakeSmall();
                    // Soul ravage works in percent of max HP: with probability 10 and a caster
                    // maxHp of 1000, the caster takes 1000*10/100 = 100, and the target is healed
                    // by 10% of its own max HP.
                    damageTarget(false, caster, (uint)(caster.maxHp*debuf.probability/100), null, debuf);
                    audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
                    healTarget(target, (uint)(target.maxHp * debuf.probability / 100), debuf);
                    break;
                default:
                    hasCheckBufferOrDebuff = false;
                    break;
            }
            if (hasCheckBufferOrDebuff)
            {
                spotBufIcon(debuf, caster);
            }
        }
    }

    private bool sendApplySkillMessage(Skill skill)
    {
        return true;
    }

    private void sendBlockResultMessage(bool blockIsSuccess)
    {
    }
}
