/*
 * Monster skill effects for the combat scene: each add… method loads a prefab from Resources,
 * attaches it under the scene's UI root or a combat widget, and usually shows a one-time warning
 * guarded by a displayed… flag. Timed effects spawn their instances from coroutines or delayed
 * Invoke calls, and the public …Damage, …Active and remove… methods are the hooks through which
 * spawned effects apply damage, heals or debuffs, or unregister themselves. Shared state includes
 * the sflg_ flags, the tracking lists (heal seeds, revive, pollution) and single-instance
 * references such as obj_autotomy, acidBreathObj and obj_Boomerang. The two transfer effects end
 * combat and, three seconds later, move the player's exploration position and load another scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public partial class sceneCtl_combat : MonoBehaviour
{
    /// <summary>
    /// Plays the lesser-transfer animation, ends the combat and schedules doLesserTransferEffect
    /// three seconds later, so the animation has time to play before the scene changes.
    /// </summary>
    void addLesserTransferEffect () {
        // The warning is shared with addSpaceTransferEffect through displayedOutsiderTransfer, so
        // it appears at most once whichever transfer fires first.
        if (!displayedOutsiderTransfer)
        {
            displayedOutsiderTransfer = true;
            displayWarningMessage (Localization.Get ("Combat_MessageOutsiderTransfer"));
        }

        string effectPath = "Animate/EffectP_LesserTransfer";
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;
        // The instance copies the prefab's own local position and rotation, so the prefab's
        // authored placement is kept under gRoot.
        GameObject upwelTransfer = NGUITools.AddChild (gRoot, objForLoaction);
        upwelTransfer.transform.localPosition = new Vector3 (
             objForLoaction.transform.localPosition.x,
             objForLoaction.transform.localPosition.y,
             objForLoaction.transform.localPosition.z
            );
        upwelTransfer.transform.localRotation = new Quaternion (
            objForLoaction.transform.rotation.x,
            objForLoaction.transform.rotation.y,
            objForLoaction.transform.rotation.z,
            objForLoaction.transform.rotation.w);

        // Marks combat finished and stops running items before the delayed scene change.
        // runeEffect_Greed_press, for example, returns early once combatFinish is set.
        sflg_Dig_Success = true;
        audio_manager.stopBGM ();
        combatFinish = true;
        stopAllItemForExitCombat (false);
        
        Invoke ("doLesserTransferEffect", 3f);
    }

    void doLesserTransferEffect ()
    {
        // Randomly shifts explorePercent, working inside a band from 10 to 90. back_distance is
        // the room left before 90 and forward_distance the room above 10. For example, at 50 both
        // are 40 and a coin flip picks the direction. At 95 back_distance is -5, so the value can
        // only decrease, by rndValue(1, 85).
        int encounterDist = (int)GlobatData.gv ().explorePercent;
        int back_distance = 90 - encounterDist;
        int forward_distance = encounterDist - 10;

        if (back_distance <= 0)
        {
            // explorePercent is a uint, so subtracting is done only with an amount bounded by
            // forward_distance.
            GlobatData.gv().explorePercent -= (uint)GlobatData.rndValue(1, forward_distance);
        }
        else if (forward_distance <= 0)
        {
            GlobatData.gv().explorePercent += (uint)GlobatData.rndValue(1, back_distance);
        }
        else if (GlobatData.rndValue(1, 2) == 1) //to back
        {
            GlobatData.gv().explorePercent -= (uint)GlobatData.rndValue(1, forward_distance);
        }
        else //to forward
        {
            GlobatData.gv().explorePercent += (uint)GlobatData.rndValue(1, back_distance);
        }
        Debug.Log ("doLesserTransferEffect GlobatData.gv ().explorePercent = " + GlobatData.gv ().explorePercent);

        // The event lists are re-sorted for the selected dungeon before trimming, because the loop
        // below reads them from the front in order.
        DungeonList dungeon = DungeonList.getDungeon (GlobatData.gv ().selectedStage);
        GlobatData.gv().sortExploreEvent(dungeon.combatNumber, dungeon.eventNumber);

        if (GlobatData.gv().gEventPercentList.Count > 0)
        {

            // Drops every pending event whose percent is already below the new position, so events
            // that are now behind the player do not fire. The break stops the loop before it
            // indexes an empty list.
            while (GlobatData.gv().gEventPercentList[0] < (long)GlobatData.gv().explorePercent)
            {
                Debug.Log ("Remove event at percent " + GlobatData.gv().gEventPercentList[0]);
                GlobatData.gv().gEventPercentList.RemoveAt (0);
                GlobatData.gv().gEventTypeList.RemoveAt (0);
                if (GlobatData.gv().gEventPercentList.Count == 0)
                {
                    break;
                }
            }
        }
        if (GlobatData.gv().adventure_IconPercent.Count > 0)
        {
            // Map icons are trimmed from the end instead, removing those placed beyond the new
            // position. The name and Y-offset lists are removed in step so the three parallel
            // lists stay aligned.
            while (GlobatData.gv().adventure_IconPercent[GlobatData.gv().adventure_IconPercent.Count - 1] > (float)GlobatData.gv().explorePercent)
            {
                Debug.Log ("Remove mapIcon at percent " + GlobatData.gv().adventure_IconPercent[GlobatData.gv().adventure_IconPercent.Count - 1]);
                GlobatData.gv().adventure_IconPercent.RemoveAt (GlobatData.gv().adventure_IconPercent.Count - 1);
                GlobatData.gv().adventure_IconName.RemoveAt (GlobatData.gv().adventure_IconName.Count - 1);
                GlobatData.gv().adventure_IconYoffset.RemoveAt (GlobatData.gv().adventure_IconYoffset.Count - 1);
                if (GlobatData.gv().adventure_IconPercent.Count == 0)
                {
                    break;
                }
            }
        }
        GlobatData.sceneList sceneToLoad = GlobatData.sceneList.scene_Adventure;
        audio_manager.playBGM (audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
        // isBeenTransfer is set before the scene load begins so the adventure scene can tell that
        // it was entered through a transfer.
        GlobatData.gv().isBeenTransfer = true;
        string targetSceneName = GlobatData.getSceneName (sceneToLoad);
        GlobatData.setLevelTranslation (0, 0.5f, 1, targetSceneName);
    }
    

    /// <summary>
    /// Same sequence as addLesserTransferEffect, but after three seconds doSpaceTransferEffect
    /// runs, which lowers the endless tower stage and returns to stage select.
    /// </summary>
    void addSpaceTransferEffect ()
    {
        if (!displayedOutsiderTransfer)
        {
            displayedOutsiderTransfer = true;
            displayWarningMessage (Localization.Get ("Combat_MessageOutsiderTransfer"));
        }
        string effectPath = "Animate/EffectP_SpaceTransfer";
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;
        GameObject spaceTransfer = NGUITools.AddChild (gRoot, objForLoaction);
        spaceTransfer.transform.localPosition = new Vector3 (
            objForLoaction.transform.localPosition.x,
            objForLoaction.transform.localPosition.y,
            objForLoaction.transform.localPosition.z
            );
        spaceTransfer.transform.localRotation = new Quaternion (
            objForLoaction.transform.rotation.x,
            objForLoaction.transform.rotation.y,
            objForLoaction.transform.rotation.z,
            objForLoaction.transform.rotation.w);

        sflg_Dig_Success = true;
        audio_manager.stopBGM ();
        combatFinish = true;
        stopAllItemForExitCombat (false);

        Invoke ("doSpaceTransferEffect", 3f);
    }

    void doSpaceTransferEffect ()
    {
        GlobatData.sceneList sceneToLoad = GlobatData.sceneList.scene_StageSelect;

        // Lowers the endless tower stage without going below 1. Stage 2 becomes 1, stage 1 stays,
        // and any other stage drops by rndValue(1, 2), so stage 5 becomes 4 or 3.
        int currentStage = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);

        //when stage is 2, it will transfer you to stage 1
        if (currentStage == 2) {
            GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 1);
        }
            //when stage is 1, it will keep at stage 1
            else if (currentStage == 1) {
        } else { 
            GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE,
            currentStage - GlobatData.rndValue (1, 2));
        }

        GlobatData.gv ().isBeenTransfer = true;
        string targetSceneName = GlobatData.getSceneName (sceneToLoad);
        // Adventure progress is cleared because the player leaves to stage select instead of
        // resuming the dungeon.
        GlobatData.clearAdventureProgress ();
        GlobatData.setLevelTranslation (0, 0.5f, 1, targetSceneName);
    }
    
    void addGreedEffect ()
    {
        audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_greed);
        StartCoroutine (addGreedEffectSub ());
    }
    /// <summary>
    /// Spawns ten greed panels half a second apart, about five seconds in all. The warning check
    /// sits inside the loop, but the flag lets it show only on the first pass.
    /// </summary>
    IEnumerator addGreedEffectSub ()
    {
        int n = 0;
        while (n < 10)
        {
            if (!displayedGreed)
            {
                displayedGreed = true;
                displayWarningMessage (Localization.Get ("Combat_MessageGreed"));
            }
            string effectPath = "Screen_Combat/runeEffect/Panel_runeEffect_Greed";
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            NGUITools.AddChild (gRoot, objForLoaction);
            yield return new WaitForSeconds (0.5f);
            n++;
        }
    }

    /// <summary>
    /// Keeps the spawned instance in obj_autotomy so removeAutotomyEffect can fade it out later.
    /// </summary>
    void addAutotomyEffect ()
    {
        string effectPath = "Screen_Combat/runeEffect/combatEffect_autotomy";
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;
        obj_autotomy = NGUITools.AddChild (gRoot, objForLoaction);
        // Sets the depth one above the monster image. NGUI draws higher-depth widgets on top, so
        // the effect appears over the monster.
        obj_autotomy.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;

        if (!displayedAutotomy)
        {
            displayedAutotomy = true;
            displayWarningMessage (Localization.Get ("Combat_MessageAutotomy"));
        }
    }

    void addIceSpearEffect (int damage)
    {
        if (!displayedIceSpear)
        {
            displayedIceSpear = true;
            displayWarningMessage (Localization.Get ("Combat_MessageIceSpear"));
        }
        StartCoroutine (addIceSpearEffectSub (damage));
    }
    /// <summary>
    /// Drops ten spears, one per second. Each spear instance carries the damage value on its
    /// runeEffect_iceSpear component.
    /// </summary>
    IEnumerator addIceSpearEffectSub (int damage)
    {
        int n = 0;
        while (n < 10)
        {
            string effectPath = "Screen_Combat/runeEffect/runeEffect_IcaSpear";
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            GameObject obj = NGUITools.AddChild (gRoot, objForLoaction);
            obj.GetComponent<runeEffect_iceSpear> ().damage = damage;
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            yield return new WaitForSeconds (1f);
            n++;
        }
    }
    /// <summary>
    /// Damages the player, tagging the hit with a temporary skill built from the ice spear rune at
    /// level 1.
    /// </summary>
    public void iceSpearDamage (int damage)
    {
        damageTarget (true, player, (uint)damage,
                      Skill.composeTempSkill (Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ICE_SPEAR, 1));
    }
    /// <summary>
    /// Like iceSpearDamage, but the temporary skill is built from the r1 rune of the given skill at
    /// level 1.
    /// </summary>
    public void generalEffectDamage (int damage, Skill bySkill)
    {
        damageTarget (true, player, (uint)damage,
                      Skill.composeTempSkill (bySkill.r1, 1));
    }
    /// <summary>
    /// Plays the fade tween backwards and destroys the object once the fade's duration has passed.
    /// Clearing the reference right away makes a second call do nothing.
    /// </summary>
    void removeAutotomyEffect ()
    {
        if (obj_autotomy != null)
        {
            TweenAlpha tween = obj_autotomy.GetComponent<TweenAlpha> ();
            tween.PlayReverse ();
            Destroy (obj_autotomy, tween.duration);
            obj_autotomy = null;
        }
    }

    void addruneImpactEffect (int damage)
    {
        if (!displayedRuneImpact)
        {
            displayedRuneImpact = true;
            displayWarningMessage (Localization.Get ("Combat_MessageRuneImpact"));
        }
        StartCoroutine (addruneImpactEffectSub (damage));
    }
    
    /// <summary>
    /// Eight impacts a quarter second apart, each holding its damage on its runeEffect_runeImpact
    /// component.
    /// </summary>
    IEnumerator addruneImpactEffectSub (int damage)
    {
        int n = 0;
        while (n < 8)
        {
            string effectPath = "Screen_Combat/runeEffect/runeEffect_runeImpact";
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            GameObject obj = NGUITools.AddChild (gRoot, objForLoaction);
            obj.GetComponent<runeEffect_runeImpact> ().damage = damage;
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            yield return new WaitForSeconds (0.25f);
            n++;
        }
    }
    public void runeImpactDamage (int damage)
    {
        damageTarget (true, player, (uint)damage,
                      Skill.composeTempSkill (Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ENDLESS_IMPACT, 1));
    }
    /// <summary>
    /// Deals an eighth of the player's max HP ten times at half-second intervals, while
    /// sflg_AcidBreath is set. maxHp is cast before the integer division, so with maxHp 800 each
    /// tick deals 100 (1000 in total), and with maxHp below 8 each tick deals 0.
    /// </summary>
    IEnumerator addAdjudgmentEffect ()
    {
        sflg_AcidBreath = true;
        int n = 0;
        while (n < 10)
        {
            yield return new WaitForSeconds (0.5f);
            directDamageTarget (player, (uint)player.maxHp / 8);
            n++;
        }
        sflg_AcidBreath = false;
    }
    /// <summary>
    /// Spawns a single acid breath panel that holds the damage value, and schedules its removal
    /// after eight seconds.
    /// </summary>
    void addAcidBreathEffect (int damage)
    {
        sflg_AcidBreath = true;
        string effectPath = "Screen_Combat/runeEffect/Panel_AcidBreath";
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;
        acidBreathObj = NGUITools.AddChild (gRoot, objForLoaction);
        acidBreathObj.GetComponent<panel_acidbreath> ().damage = damage;
        Invoke ("RemoveAcidBreathEffect", 8f);
    }
    
    /// <summary>
    /// The null guard makes this safe to call more than once: an earlier call leaves the scheduled
    /// Invoke with nothing to do.
    /// </summary>
    public void RemoveAcidBreathEffect ()
    {
        if (acidBreathObj != null)
        {
            acidBreathObj.GetComponent<panel_acidbreath> ().setDestroy ();
            acidBreathObj = null;
            sflg_AcidBreath = false;
        }
    }
    /// <summary>
    /// Spawns one bomb panel and passes the damage to its SetupBomb, then plays the bomb-added
    /// sound.
    /// </summary>
    void addruneGoblinBigBombEffect (int damage)
    {
        if (!displayedGoblinBigBomb)
        {
            displayedGoblinBigBomb = true;
            displayWarningMessage (Localization.Get ("Combat_MessageGoblinBigBomb"));
        }

        string effectPath = "Screen_Combat/runeEffect/Panel_SkipBomb";
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;
        GameObject obj = NGUITools.AddChild (gRoot, objForLoaction);

        obj.GetComponent<runeEffect_BouncyBallPanel>().SetupBomb(damage);

        audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.deBuff_bombAdd);
    }

    void addRockFallEffect ()
    {
        // Rock fall and grasp use checkWarningIsDisplayed keyed by rune instead of a dedicated
        // bool field.
        if (!checkWarningIsDisplayed (Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ROCKFALL))
        {
            displayWarningMessage (Localization.Get ("Combat_MessageRockFall"));
        }
        
        StartCoroutine (addRockFallEffectSub ());
    }
    /// <summary>
    /// Drops between three and five rocks, as rndValue(3, 5) returns, a quarter second apart, after
    /// a bite-appear particle.
    /// </summary>
    IEnumerator addRockFallEffectSub ()
    {
        addParticle ("Particle_BiteAppear");
        int rockNumber = GlobatData.rndValue (3, 5);
        audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_devourMove);
        int n = 0;
        while (n < rockNumber)
        {
            string effectPath = "Screen_Combat/runeEffect/runeEffect_rockFall";
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            GameObject obj = NGUITools.AddChild (gRoot, objForLoaction);
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            yield return new WaitForSeconds (0.25f);
            n++;
        }
    }
    
    /// <summary>
    /// A landed rock shakes the screen slightly and applies daze to the player through
    /// pressedCharmHeart.
    /// </summary>
    public void rockFallDamage ()
    {
        ShakeSmall ();
        pressedCharmHeart ();
    }

    /// <summary>
    /// Starts a grasp: the effect is parented to the monster image at a fixed offset, the monster
    /// is tinted gray and sflg_Parasitic is set until applyGraspEffect runs.
    /// </summary>
    void addGraspEffect ()
    {
        if (!checkWarningIsDisplayed (Rune.RuneGameList.RUNE_MON_ATTACK_OTH_GRASP))
        {
            displayWarningMessage (Localization.Get ("Combat_MessageGrasp"));
        }
        
        audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.attack_revengeBlade);
        sflg_Parasitic = true;
        string effectPath = "Screen_Combat/runeEffect/combatEffect_grasp";
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;
        GameObject obj = NGUITools.AddChild (monsterBreathImage.gameObject, objForLoaction);
        obj.transform.localPosition = new Vector3 (140f, 195f);
        obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
        monsterBreathImage.color = Color.gray;
    }
    /// <summary>
    /// Resolves the grasp: restores the monster tint, clears sflg_Parasitic, shakes the screen
    /// strongly and puts a capture debuff on the player.
    /// </summary>
    public void applyGraspEffect ()
    {
        monsterBreathImage.color = Color.white;
        sflg_Parasitic = false;
        ShakeBig ();
        addBufferToTarget (player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE, 1, false);
    }
    
    void addgoblinMissileEffect (int damage)
    {
        if (!displayedGoblinMissile)
        {
            displayedGoblinMissile = true;
            displayWarningMessage (Localization.Get ("Combat_MessageGoblinMissile"));
        }
        StartCoroutine (addgoblinMissileEffectSub (damage));
    }
    /// <summary>
    /// Launches four missiles a quarter second apart, each holding the damage on its
    /// runeEffect_goblinmissile component.
    /// </summary>
    IEnumerator addgoblinMissileEffectSub (int damage)
    {
        int n = 0;
        while (n < 4)
        {
            string effectPath = "Screen_Combat/runeEffect/runeEffect_goblinmissile";
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            GameObject obj = NGUITools.AddChild (gRoot, objForLoaction);
            obj.GetComponent<runeEffect_goblinmissile> ().damage = damage;
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            yield return new WaitForSeconds (0.25f);
            n++;
        }
    }
    public void goblinMissileDamage (int damage)
    {
        damageTarget (true, player, (uint)damage,
                      Skill.composeTempSkill (Rune.RuneGameList.RUNE_MON_ATTACK_OTH_GOBLIN_MISSILE, 1));

    }
    /// <summary>
    /// Applies one stack of daze to the player. Rock falls reach this method through
    /// rockFallDamage.
    /// </summary>
    public void pressedCharmHeart ()
    {
        addBufferToTarget (player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, true);
    }

    void addgoblinCharmEffect ()
    {
        string effectPath = "Screen_Combat/runeEffect/Panel_Charm";
        Object resourceObj = Resources.Load (effectPath);
        // The charm panel instance is stored in ParasiticMon.
        ParasiticMon = NGUITools.AddChild (gRoot, (GameObject)resourceObj);
    }

    /// <summary>
    /// fMadnessEyeActive makes this run once. The QTE symbols are blacked out and each is turned to
    /// a random angle from rndValue(90, 270), so they appear between sideways and upside down.
    /// </summary>
    void addMadnessEyeEffect ()
    {
        if (fMadnessEyeActive) {
            return;
        }
        fMadnessEyeActive = true;

        foreach (GameObject item in symbols) {
            item.GetComponent<UISprite>().color = Color.black;
            item.transform.localRotation = Quaternion.Euler (0, 0, GlobatData.rndValue (90, 270));
        }

        addParticleObjectToList ("MonEffect_Mad", Rune.RuneGameList.RUNE_MON_ATTACK_MADNESS_EYE);
    }

    /// <summary>
    /// Moves the whole symbol panel to a random offset (x from rndValue(-250, 250), y from
    /// rndValue(-100, 100)) and re-rolls each symbol's rotation in the same 90 to 270 degree range.
    /// </summary>
    void changeQTESymbolPosition ()
    {
        symbolPanel.transform.localPosition = new Vector3 (
            GlobatData.rndValue (-250, 250),
            GlobatData.rndValue (-100, 100),
            0);
        foreach (GameObject item in symbols) {
            item.transform.localRotation = Quaternion.Euler (0, 0, GlobatData.rndValue (90, 270));
        }

    }


    void addSilkingWebEffect (int number)
    {
        if (!displayedGoblinMissile)
        {
            displayedGoblinMissile = true;
            displayWarningMessage (Localization.Get ("Combat_MessageSilkingWeb"));
        }
        StartCoroutine (addSilkingWebEffectSub (number));
    }
    /// <summary>
    /// Waits 1.5 seconds, then spawns the given number of webs 0.75 seconds apart.
    /// </summary>
    IEnumerator addSilkingWebEffectSub (int number)
    {
        yield return new WaitForSeconds (1.5f);
        int n = 0;
        while (n < number)
        {
            string effectPath = "Screen_Combat/runeEffect/runeEffect_silkingWeb";
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            GameObject obj = NGUITools.AddChild (gRoot, objForLoaction);
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            yield return new WaitForSeconds (0.75f);
            n++;
        }
        sflg_goblinGrenade = false;
    }

    /// <summary>
    /// Covers one random QTE button that has no web yet. Buttons found to have a web are removed
    /// from the candidate list, so if every button is covered the loop ends without adding one.
    /// </summary>
    public void silkWebDamage ()
    {
        if (!displayedWebWarning)
        {
            displayedWebWarning = true;
            displayWarningMessage (Localization.Get ("Combat_MessageWEB"));
        }
        List<GameObject> availableList = new List<GameObject> ();
        for (int i = 0; i < qteButtons.Length; i++)
        {
            availableList.Add (qteButtons[i]);
        }
        while (availableList.Count > 0)
        {
            GameObject target = availableList[GlobatData.rndValue (0, availableList.Count - 1)];
            // Unity names an instantiated prefab after the prefab with "(Clone)" appended, and
            // this lookup relies on that name to detect an existing web.
            Transform o = target.transform.FindChild ("Panel_runeEffect_Web(Clone)");
            if (o != null)
            {
                availableList.Remove (target);
            }
            else
            {
                string effectPath = "Screen_Combat/runeEffect/Panel_runeEffect_Web";
                Object resourceObj = Resources.Load (effectPath);
                GameObject objForLoaction = (GameObject)resourceObj;
                GameObject obj = NGUITools.AddChild (target, objForLoaction);
                availableList.Remove (target);
                // Returns after the first web is placed, so each call adds at most one.
                return;
            }
        }
    }
    /// <summary>
    /// remove all web
    /// </summary>
    /// <returns>Returns number of removed targets</returns>
    public int removeAllWeb (bool destroy)
    {
        // Counts the webbed QTE buttons. With destroy false it only counts; with destroy true it
        // also tells each web's container to destroy its effect.
        int rlt = 0;
        foreach (GameObject item in qteButtons)
        {
            Transform o = item.transform.FindChild ("Panel_runeEffect_Web(Clone)");
            if (o != null)
            {
                if (destroy)
                {
                    GameObject obj = o.FindChild ("Container_runeEffect_Web").gameObject;
                    obj.GetComponent<runeEffect_Web> ().destoryEffect ();
                }
                rlt++;
            }
        }
        return rlt;
    }

    /// <summary>
    /// Each greed press hurts the player with a small shake and a thorns sound. After combatFinish
    /// is set, for example by a transfer, presses are ignored.
    /// </summary>
    public void runeEffect_Greed_press (int damage)
    {
        if (combatFinish)
        {
            return;
        }

        ShakeSmall ();
        damageTarget (false, player, (uint)damage);
        audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.damage_thorns);
    }

    /// <summary>
    /// Spawns seedNumber heal seeds a quarter second apart and records them in healSeedEffectObjs,
    /// which is created on first use.
    /// </summary>
    IEnumerator addHealSeedEffect (int seedNumber, int healValue)
    {
        if (!displayedHealSeedWarning)
        {
            displayedHealSeedWarning = true;
            displayWarningMessage (Localization.Get ("Combat_MessageHealSeed"));
        }
        
        if (healSeedEffectObjs == null)
        {
            healSeedEffectObjs = new List<GameObject> ();
        }
            
        int n = 0;
        while (n < seedNumber)
        {
            string effectPath = "Screen_Combat/runeEffect/HealSeed/combatEffect_healSeed";
            
            // The x position is random within half the HP bar's width on either side of center, so
            // a 400-wide bar gives rndValue(-200, 200).
            float xRange = GlobatData.rndValue (playerHPBar.width / 2 * -1, playerHPBar.width / 2);
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            GameObject obj = NGUITools.AddChild (gRoot, objForLoaction);
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            // The y position is the bottom edge of the third QTE button: its local y minus half
            // its sprite height.
            obj.transform.localPosition = new Vector3 (xRange, 
                                                       qteButtons[2].transform.localPosition.y - qteButtons[2].transform.GetComponent<UISprite>().height / 2,
                                                       0f);
            obj.GetComponent<runeEffect_healSeed> ().healValue = healValue;

            healSeedEffectObjs.Add (obj);
            
            yield return new WaitForSeconds (0.25f);
            n++;
        }
    }

    /// <summary>
    /// Removes one heal seed from the tracking list and leaves other seeds untouched.
    /// </summary>
    public void destoryHealSeedEffect (GameObject obj)
    {
        healSeedEffectObjs.Remove (obj);
    }
    /// <summary>
    /// Heals the enemy, cast to Player, by the seed's value.
    /// </summary>
    public void HealSeedActive (int healValue)
    {
        healTarget ((Player)enemy, (uint)healValue);
    }

    IEnumerator addReviveEffect ()
    {
        if (!displayedRevive)
        {
            displayedRevive = true;
            displayWarningMessage (Localization.Get ("Combat_MessageRevive"));
        }

        // Nine fixed offsets on the monster image. Each is raised by 220 on y when placed, so the
        // first lands at (-254, 238).
        Vector3[] effectLocation = new Vector3[9];
        
        // The tracking list is replaced on every call, so objects from an earlier revive are no
        // longer tracked here.
        reviveEffectObjs = new List<GameObject> ();
        
        effectLocation [0].x = -254f;
        effectLocation [0].y = 18f;
        effectLocation [1].x = -6f;
        effectLocation [1].y = -56f;
        effectLocation [2].x = 238f;
        effectLocation [2].y = 15f;
        effectLocation [3].x = 161f;
        effectLocation [3].y = -42f;
        effectLocation [4].x = 217f;
        effectLocation [4].y = 100f;
        effectLocation [5].x = -159f;
        effectLocation [5].y = 150f;
        effectLocation [6].x = -143f;
        effectLocation [6].y = -10f;
        effectLocation [7].x = 100f;
        effectLocation [7].y = 130f;
        effectLocation [8].x = 179f;
        effectLocation [8].y = 214f;

        int n = 0;
        while (n < 9)
        {
            string effectPath = "Screen_Combat/runeEffect/combatEffect_Revive";
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            GameObject obj = NGUITools.AddChild (monsterBreathImage.gameObject, objForLoaction);
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            obj.transform.localPosition = new Vector3 (
                effectLocation [n].x,
                effectLocation [n].y + 220f,
                0f);
            
            reviveEffectObjs.Add (obj);
            
            yield return new WaitForSeconds (0.25f);
            n++;
        }
    }

    /// <summary>
    /// Removes one revive object from the tracking list.
    /// </summary>
    public void removeReviveObject (GameObject objToRemove)
    {
        reviveEffectObjs.Remove (objToRemove);
    }
    
    /// <summary>
    /// Calls AddMucusEffectSub seedNumber times, a quarter second apart. The cap inside it can
    /// leave some calls with no spray.
    /// </summary>
    IEnumerator AddMucusEffect (int seedNumber)
    {
        int n = 0;
        while (n < seedNumber)
        {
            AddMucusEffectSub ();
            yield return new WaitForSeconds (0.25f);
            n++;
        }
    }
    
    void AddMucusEffectSub ()
    {
        string effectPath = "Particle/Particle_MucusSpray";
        // The counter increments before the check, so only the first nine calls ever spawn a
        // spray, and later calls still raise the counter.
        gMucusEffectNumber++;
        if (gMucusEffectNumber > 9)
        {
            return;
        }
        // Picks a random point within the box spanned by the local positions of the first and
        // sixth QTE buttons.
        float xRange = GlobatData.rndValue ((int)qteButtons[0].transform.localPosition.x,
                                            (int)qteButtons[5].transform.localPosition.x);
        float yRnage = GlobatData.rndValue ((int)qteButtons[0].transform.localPosition.y,
                                            (int)qteButtons[5].transform.localPosition.y);
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;

        //add to next child.
        GameObject obj = NGUITools.AddChild (symbolPanel.gameObject, objForLoaction);
        obj.transform.localPosition = new Vector3 (xRange, yRnage, 0f);
    }

    void AddPollutionEffect ()
    {
        // New pollution stops once more than six pieces are tracked, so at most seven are added to
        // PollutionObjs.
        if (PollutionObjs.Count > 6)
        {
            return;
        }

        audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_slimeSplit);
        string effectPath = "Particle/Particle_PollutionSpary";
        Object resourceObj = Resources.Load (effectPath);
        GameObject objForLoaction = (GameObject)resourceObj;

        //add to next child.
        GameObject obj = NGUITools.AddChild (symbolPanel.gameObject, objForLoaction);

        // The spray plays at the prefab's own position. Only the pollution blob, placed at a
        // random spot within x from rndValue(-160, 160) and y from rndValue(-50, 50) on the symbol
        // panel, is tracked.
        effectPath = "Particle/Particle_Pollution";
        float xRange = GlobatData.rndValue ( -160, 160);
        float yRnage = GlobatData.rndValue ( -50, 50);
        resourceObj = Resources.Load (effectPath);
        objForLoaction = (GameObject)resourceObj;
        obj = NGUITools.AddChild (symbolPanel.gameObject, objForLoaction);
        obj.transform.localPosition = new Vector3 (xRange, yRnage, 0f);

        PollutionObjs.Add (obj);
    }

    /// <summary>
    /// The normal skill spawns one boomerang. The unlimited version adds a particle panel and
    /// sound, then five boomerangs flagged isUlimitedSkill at the center and the four corners
    /// (±180, ±100). In both cases the click counter is reset.
    /// </summary>
    void addBoomerangEffect (bool isUnlimitedSkill)
    {
        string effectPath = "Screen_Combat/runeEffect/combatEffect_Boomerang";
        if (!isUnlimitedSkill)
        {
            Object resourceObj = Resources.Load (effectPath);
            GameObject objForLoaction = (GameObject)resourceObj;
            obj_Boomerang = NGUITools.AddChild (gRoot, objForLoaction);
            obj_Boomerang.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
        }
        else
        {
            string effectPath2 = "Particle/Panel_Particle_US_Unrestrained";
            Object resourceObj2 = Resources.Load (effectPath2);
            GameObject objForLoaction2 = (GameObject)resourceObj2;
            NGUITools.AddChild (gRoot, objForLoaction2);
            audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_blessblade);
            for (int i = 0; i < 5; i++)
            {
                Object resourceObj = Resources.Load (effectPath);
                GameObject objForLoaction = (GameObject)resourceObj;
                // obj_Boomerang is reassigned in each pass, so after the loop it refers only to
                // the fifth boomerang.
                obj_Boomerang = NGUITools.AddChild (gRoot, objForLoaction);
                obj_Boomerang.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
                obj_Boomerang.GetComponent<runeEffect_Boomerang>().isUlimitedSkill = true;
                switch (i)
                {
                    case 0:
                        obj_Boomerang.transform.localPosition = new Vector3 (0, 0, 0);
                        break;
                    case 1:
                        obj_Boomerang.transform.localPosition = new Vector3 (180, 100, 0);
                        break;
                    case 2:
                        obj_Boomerang.transform.localPosition = new Vector3 (180, -100, 0);
                        break;
                    case 3:
                        obj_Boomerang.transform.localPosition = new Vector3 (-180, 100, 0);
                        break;
                    case 4:
                        obj_Boomerang.transform.localPosition = new Vector3 (-180, -100, 0);
                        break;
                }
            }
        }
        gBoomerangClickTimes = 0;
        if (!displayedBoomerang)
        {
            displayedBoomerang = true;
            displayWarningMessage (Localization.Get ("Combat_MessageBoomerang"));
        }
    }
    /// <summary>
    /// Runs on each boomerang hit. Its damage grows with the hit count: with rune power 20, the
    /// third hit deals 60 before the element multiplier.
    /// </summary>
    public void Boomerang_damage (bool isUnlimitedSkill)
    {
        Rune skillInfo = Rune.getPlayerRune (Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG);
        // Devil fetus, split clone and cocoon are checked in that order, and the first one that
        // returns true uses up the hit. That hit deals no damage and does not advance
        // gBoomerangClickTimes.
        if (breakDevilFetus ())
        {
            return;
        }

        if (breakSplitClone ())
        {
            return;
        }

        if (breakCocoon ())
        {
            return;
        }

        if (isUnlimitedSkill)
        {
            skillInfo = Rune.getEnhancedRune (Rune.RuneGameList.RUNEUS_COMPOSE_UNRESTRAINED, 1);
        }
        gBoomerangClickTimes++;
        Debug.Log ("Boomerang_damage power = " + skillInfo.power + ", gBoomerangClickTimes = " + gBoomerangClickTimes);
        Skill skillData;
        float power = skillInfo.power * gBoomerangClickTimes;
        if (!isUnlimitedSkill)
        {
            // The element multiplier against the enemy's crystal type applies only to the normal
            // boomerang outside challenge combat.
            if (!GlobatData.gv ().gChallengeCombatFlag)
            {
                power *= Buffer.getElementEffectValue (Skill.composePlayerSkill (Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG), enemy.crystalType);
            }
            // skillData is used only by check_AAP_Buffer below; damageTarget itself receives only
            // the raw power.
            skillData = Skill.composePlayerSkill (skillInfo.ID);
        }
        else
        {
            skillData = Skill.composeTempSkill (skillInfo.ID, (int)skillInfo.LV);
        }
        damageTarget (false, enemy, (UInt32)power);
        // Removes the enemy buffers tied to being attacked, calling once with each flag value so
        // both kinds are removed.
        removeBufferBySkill (Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, true, enemy);
        removeBufferBySkill (Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, false, enemy);
        check_AAP_Buffer (player, enemy, skillData, (int)skillInfo.power);
        goblinRocketCheck (true);
    }
}
