/*
 * Runs a set of combat rune effects for both sides. These include spawning and removing effect
 * panels, tracking daze state, advancing the unlimited-skill rune sequence and reacting to damage
 * through buffers. Most effects load a prefab with Resources.Load and attach it under gRoot with
 * NGUITools.AddChild. A field keeps the reference wherever a later remove method must find the
 * object. Daze state is spread over many boolean fields: the set methods change one flag, and the
 * daze icon is destroyed only when the check over all flags finds none still set. Each matching
 * cast advances gUSCurrentIndex along the unlimited skill's rune list. Completing the list either
 * breaks an enemy rune seal or sets Time.timeScale to 0 and plays a sequence timed in real time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour {

    #region remove DespairWords
    /// <summary>
    /// Disables each ready, non-attack skill of the player and puts an effect on its button. One
    /// warning naming the base rune follows if at least one skill was disabled.
    /// </summary>
    void removeDespairWordsSkill()
    {
        Skill[] allSkill = getPlayerAllSkill();
        GameObject skillBtn;
        // index counts array positions, not non-null skills, so it stays aligned with skillButtons
        // even when some slots are null.
        int index=0;
        bool doneFlag = false;
        foreach (Skill skillInArray in allSkill)
        {
            if (skillInArray != null)
            {
                Debug.Log("skillInArray.coolDownCurrent = " + skillInArray.coolDownCurrent);
                // Only skills whose cooldown has run out (zero or below) and whose first rune is
                // outside the attack group are disabled. A skill with coolDownCurrent 2, for
                // example, is left untouched.
                if (skillInArray.coolDownCurrent <= 0 && !Rune.runeIsAttackGroup(skillInArray.r1))
                {
                    doneFlag = true;
                    skillBtn = skillButtons[index];
                    skillBtn.GetComponent<UIButton>().isEnabled = false;
                   
                    string ForgottenTouchEffect = "Screen_Combat/runeEffect/Effect_ForgottenTouch";
                    GameObject ForgottenTouchResource = (GameObject)Resources.Load(ForgottenTouchEffect);
                    // apply on parent
                    NGUITools.AddChild(skillBtn, ForgottenTouchResource);
                    audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_trueSeeing);
                }
            }
            // Incremented for null entries too, so the button at position i always matches
            // allSkill[i].
            index++;
        }

        // doneFlag limits the message to one per call, however many buttons were disabled.
        if (doneFlag)
        {
            string str = Localization.Get("Combat_MessageTrueSeeing");
            Rune DespairWordsBaseRune = Rune.getBaseRune(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DESPAIR_WORDS);
            // The localized text carries a {runename} placeholder, which is filled with the base
            // rune's name.
            string lastStr = str.Replace("{runename}", DespairWordsBaseRune.name);
            displayWarningMessage(lastStr);
        }
    }
    #endregion

    #region tornade
    /// <summary>
    /// Spawns a tornado panel under gRoot and hands it the damage. The warning text appears only on
    /// the first call, guarded by displayedTornade.
    /// </summary>
    public void createTornado(int damage)
    {
        if (!displayedTornade)
        {
            displayedTornade = true;
            displayWarningMessage(Localization.Get("Combat_MessageTornado"));
        }

        Debug.Log("createTornado");
        string CloneEffect = "Screen_Combat/runeEffect/Panel_tornado";
        GameObject CloneResource = (GameObject)Resources.Load(CloneEffect);
        // effect_tornado holds only the latest panel. A second call replaces the reference, so
        // removeTornado reaches only the newest one.
        effect_tornado = NGUITools.AddChild(gRoot, CloneResource);
        runeEffect_TornadoPanel temp = effect_tornado.GetComponent<runeEffect_TornadoPanel>();
        temp.setupTornado(damage);
    }
    /// <summary>
    /// Deals the damage to player through a temporary level 1 cyclone skill, so the hit goes
    /// through the normal damageTarget path. The int is cast to uint, so callers are expected to
    /// pass zero or more.
    /// </summary>
    public void tornadoDamage(int damage)
    {
        ShakeSmall();
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
        damageTarget(true, player, (uint)damage, Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_CYCLONE, 1), null);
    }
    /// <summary>
    /// The null check covers the case where no tornado was ever created. The panel's own
    /// destoryPanel performs the teardown.
    /// </summary>
    void removeTornado()
    {
        if (effect_tornado != null)
        {
            runeEffect_TornadoPanel temp = effect_tornado.GetComponent<runeEffect_TornadoPanel>();
            temp.destoryPanel();
        }
    }
    #endregion

    #region shadowBlade
    /// <summary>
    /// Follows the tornado pattern, but whether the move-icon warning appears is decided by
    /// checkWarningIsDisplayed for the shadow blade rune rather than by a local flag.
    /// </summary>
    public void createShadowBlade(int damage)
    {
        if (!checkWarningIsDisplayed(Rune.RuneGameList.RUNE_ATTACK_SHADOW_BLADE))
        {
            displayWarningMessage(Localization.Get("Combat_MessageMoveIcon"));
        }

        Debug.Log("createShadowBlade");
        string bladeEffect = "Screen_Combat/runeEffect/Blade/Panel_shadowBlade";
        GameObject bladeResource = (GameObject)Resources.Load(bladeEffect);
        // Only the latest blade panel is kept in effect_shadowBlade for removeShadowBlade to
        // reach.
        effect_shadowBlade = NGUITools.AddChild(gRoot, bladeResource);
        runeEffect_ShadowBladePanel temp = effect_shadowBlade.GetComponent<runeEffect_ShadowBladePanel>();
        temp.setupShadowBlade(damage);
    }
    /// <summary>
    /// Unlike tornadoDamage, no sound is played here. The damage reaches player through a temporary
    /// level 1 shadow blade skill.
    /// </summary>
    public void shadowBladeDamage(int damage)
    {
        ShakeSmall();
        damageTarget(true, player, (uint)damage, Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_SHADOW_BLADE, 1), null);
    }
    void removeShadowBlade()
    {
        if (effect_shadowBlade != null)
        {
            runeEffect_ShadowBladePanel temp = effect_shadowBlade.GetComponent<runeEffect_ShadowBladePanel>();
            temp.destoryPanel();
        }
    }
    #endregion

    #region goblinGrenade
    /// <summary>
    /// The grenade panel is not stored in a field, so nothing here removes it. It receives the
    /// damage through its damage field and runs from there on its own.
    /// </summary>
    public void createGoblinGrenade(int damage)
    {
        if (!displayedGoblinGrenade)
        {
            displayedGoblinGrenade = true;
            displayWarningMessage(Localization.Get("Combat_MessageGoblinGrenade"));
        }
        Debug.Log("createGoblinGrenade");
        string grenadeEffect = "Screen_Combat/runeEffect/Panel_GoblinGrenade";
        GameObject grenadeResource = (GameObject)Resources.Load(grenadeEffect);
        GameObject effect_grenade = NGUITools.AddChild(gRoot, grenadeResource);
        runeEffect_GoblinGrenadePanel temp = effect_grenade.GetComponent<runeEffect_GoblinGrenadePanel>();
        temp.damage = damage;
    }
    #endregion
    #region FearShadow
    /// <summary>
    /// Works like the grenade: no warning is shown and no reference is kept, and the panel gets the
    /// damage through its damage field.
    /// </summary>
    public void createFearShadow(int damage)
    {
        string grenadeEffect = "Screen_Combat/runeEffect/Panel_ShadowOfFear";
        GameObject grenadeResource = (GameObject)Resources.Load(grenadeEffect);
        GameObject effect_grenade = NGUITools.AddChild(gRoot, grenadeResource);
        shadowOfFearPanel temp = effect_grenade.GetComponent<shadowOfFearPanel>();
        temp.damage = damage;
    }
    #endregion
    #region clone
    /// <summary>
    /// Waits for the attack animation's hpChangeDelay so the split appears when the HP changes. If
    /// the rune has no animation script, it falls back to 0.1 seconds.
    /// </summary>
    IEnumerator createCloneAfterAttack(Rune.RuneGameList attackRuneID)
    {
        UI2DSpriteAnimationOnce animateScript = Rune.getRuneAnimateScript(attackRuneID);
        float addDelay = 0.1f;
        
        if (animateScript != null)
        {
            addDelay = animateScript.hpChangeDelay;
        }
        yield return new WaitForSeconds(addDelay);
        createClone();
    }
    /// <summary>
    /// Halves the enemy's max HP, refills HP to the new max, then spawns split clones around the
    /// monster.
    /// </summary>
    void createClone()
    {
        // Stops splitting once maxHp is 1 or less, so repeated splits end: 8 becomes 4, then 2,
        // then 1, and after that no more.
        if (enemy.maxHp <= 1)
            return;
        enemy.maxHp = enemy.maxHp * 0.5f;
        enemy.hp = enemy.maxHp;
        // The displayed value is hp plus one, truncated. A new hp of 400 gives 401.
        currentEnemyHPDisplayValue = (int)(enemy.hp + 1);

        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_slimeSplit);
        Debug.Log("createClone");
        string CloneEffect = "Screen_Combat/runeEffect/combatEffect_Split";
        GameObject CloneResource = (GameObject)Resources.Load(CloneEffect);
        // The clone count comes from rndValue(1, 3). Every clone is added to splitObjsList so it
        // can be broken or removed later.
        int cloneCount = GlobatData.rndValue(1, 3);
        for (int i = 0; i < cloneCount; i++)
        {
            GameObject CloneObj = NGUITools.AddChild(gRoot, CloneResource);
            // Each clone reuses the monster's current texture and is drawn one depth above the
            // monster image, at a random x from rndValue(-200, 200) and a fixed y of -20.
            CloneObj.GetComponent<runeEffect_split>().setTexture((Texture2D)monsterBreathImage.mainTexture);
            CloneObj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            CloneObj.transform.localPosition = new Vector3(GlobatData.rndValue(-200, 200), -20, 0);
            splitObjsList.Add(CloneObj);
        }
    }
    /// <summary>
    /// Destroys the oldest clone first (index 0) and returns true. It returns false when the list
    /// is empty.
    /// </summary>
    bool breakSplitClone()
    {
        if (splitObjsList.Count > 0)
        {
            Debug.Log("breakSplitClone " + splitObjsList.Count);
            splitObjsList[0].GetComponent<runeEffect_split>().destoryEffect();
            splitObjsList.RemoveAt(0);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Destroys every clone and empties the list, so breakSplitClone returns false afterwards.
    /// </summary>
    void removeSplitClone()
    {
        foreach (GameObject temp in splitObjsList)
        {
            temp.GetComponent<runeEffect_split>().destoryEffect();
        }
        splitObjsList.Clear();
    }
    #endregion
    #region Cursed Heart
    /// <summary>
    /// When isAdd is true, creates the cursed heart one depth above the monster and stores it in
    /// gCursedHeart. When false, destroys it and clears the field. Adding twice leaves only the
    /// newest heart in the field.
    /// </summary>
    void addCursedHeart(bool isAdd)
    {
        if (isAdd)
        {
            string HeartEffect = "Screen_Combat/runeEffect/runeEffect_cursedHeart";
            GameObject CloneResource = (GameObject)Resources.Load(HeartEffect);
            GameObject CloneObj = NGUITools.AddChild(gRoot, CloneResource);
            CloneObj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
            gCursedHeart = CloneObj.GetComponent<runeEffect_cursedHeart>();
            gCursedHeart.displayCursedHeart(true);
        }
        else
        {
            if (gCursedHeart != null)
            {
                gCursedHeart.destroyCursedHeart();
                gCursedHeart = null;
            }
        }
    }
    #endregion
    #region lava Monster
    /// <summary>
    /// Each call uses one charge. With lavaShellBreakCount at 3, calls return false, false, then
    /// true. The counter keeps going below zero if called further.
    /// </summary>
    bool lavaShellBreakCheck()
    {
        lavaShellBreakCount--;
        if (lavaShellBreakCount <= 0)
        {// destroy
            return true;
        }
        return false;
    }
    /// <summary>
    /// Shows the lava warning unless checkWarningIsDisplayed for the lava shell rune returns true,
    /// then starts the splash coroutine.
    /// </summary>
    void shotLava()
    {
        if (!checkWarningIsDisplayed(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_LAVA_SHELL))
        {
            displayWarningMessage(Localization.Get("Combat_MessageLavaSplash"));
        }
        StartCoroutine(shotLavaSub());
    }
    /// <summary>
    /// Waits half a second, then spawns rndValue(1, 3) splashes 0.1 seconds apart, each drawn above
    /// the monster. The splashes are not kept in any field.
    /// </summary>
    IEnumerator shotLavaSub()
    {
        int number = GlobatData.rndValue(1, 3);
        yield return new WaitForSeconds(0.5f);

        for (int index = 0; index < number;index++ )
        {
            string lavaEffect = "Screen_Combat/runeEffect/runeEffect_lavaSplash";
            GameObject lavaResource = (GameObject)Resources.Load(lavaEffect);
            GameObject lavaObjForLoaction = NGUITools.AddChild(gRoot, lavaResource);
            lavaObjForLoaction.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;

            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Puts the burn debuffer on player with a parameter of 250. How that value is used lies in
    /// addBufferToTarget.
    /// </summary>
    public void lavaSplashDamage()
    {
        addBufferToTarget(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BURN,250);
    }
    /// <summary>
    /// Parents the core to the monster image so it follows the monster, offset 100 units upward.
    /// </summary>
    void addLavaCoreEffect()
    {
        string lavaCoreEffect = "Particle/EffectP_LavaCore";
        GameObject lavaCoreResource = (GameObject)Resources.Load(lavaCoreEffect);
        effect_lava_core = NGUITools.AddChild(monsterBreathImage.gameObject, lavaCoreResource);
        effect_lava_core.transform.localPosition = new Vector3(0, 100, 0);
    }
    /// <summary>
    /// Destroys the core after a 0.5 second delay. The field is not cleared here.
    /// </summary>
    void removeLavaCore()
    {
        if (effect_lava_core != null)
        {
            DestroyObject(effect_lava_core, 0.5f);
        }
    }
    #endregion
    #region DragonRoar
    /// <summary>
    /// Puts the daze debuffer on player with a parameter of 1.
    /// </summary>
    public void addDragonRoarDaze()
    {
        addBufferToTarget(player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE,1);
    }
    /// <summary>
    /// Sets sflg_dragonRoar_enemy, shows the warning and spawns the roar panel. The panel is not
    /// stored.
    /// </summary>
    void addDragonRoarEffect()
    {
        sflg_dragonRoar_enemy = true;
        displayWarningMessage(Localization.Get("Combat_MessageDragonRoar"));
        string flailEffect = "Screen_Combat/runeEffect/Panel_DragonRoar";
        GameObject flailResource = (GameObject)Resources.Load(flailEffect);
        // apply on parent
        NGUITools.AddChild(gRoot, flailResource);
    }
    #endregion

    /// <summary>
    /// Runs when an enemy daze starts. Its only step clears the acid breath effect.
    /// </summary>
    void effectRemovedByMonDaze()
    {
        RemoveAcidBreathEffect();
    }

    /// <summary>
    /// sflg_GodGiftPurpleDaze mirrors isAdd and counts in checkEnemyDazeFlag, so while it is set
    /// the enemy stays dazed. Adding also clears acid breath, as any other enemy daze does.
    /// </summary>
    void displayGodGiftPurpleDazeEffect(bool isAdd)
    {
        sflg_GodGiftPurpleDaze = isAdd;
        if (isAdd)
        {
            effectRemovedByMonDaze();
            Debug.Log("displayGodGiftPurpleDazeEffect");
            string resourceEffect = "Animate/EffectP_GodGiftPurpleDaze";
            GameObject dazeResource = (GameObject)Resources.Load(resourceEffect);
            godGiftPurpleDazeEffect = NGUITools.AddChild(gRoot, dazeResource);
        }
        else
        {
            // Removal destroys only this effect and leaves enemyDazeEffect alone.
            if (godGiftPurpleDazeEffect != null)
            {
                DestroyObject(godGiftPurpleDazeEffect);
            }
        }
    }

    #region Daze
    /// <summary>
    /// The player's effect keeps its prefab scale. The enemy's effect is scaled to 0.3 on x and y.
    /// </summary>
    void displayDazeEffect(bool isPlayer)
    {
        Debug.Log("displayDazeEffect");
        if (isPlayer)
        {
            string dazeEffect = "Animate/Effect_Daze_Player";
            GameObject dazeResource = (GameObject)Resources.Load(dazeEffect);
            playerDazeEffect = NGUITools.AddChild(gRoot, dazeResource);
        }
        else
        {
            string dazeEffect = "Animate/Effect_Daze_Enemy";
            GameObject dazeResource = (GameObject)Resources.Load(dazeEffect);
            enemyDazeEffect = NGUITools.AddChild(gRoot, dazeResource);
            enemyDazeEffect.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        }
    }
    /// <summary>
    /// True while any of the ten enemy flags is set, including the God Gift purple daze.
    /// </summary>
    public bool checkEnemyDazeFlag()
    {
        if (sflg_daze_enemy
                || sflg_AncientForce_enemy
                || sflg_dazeStamp_enemy
                || sflg_dazePowerStrength_enemy
                || sflg_dazeCharge_enemy
                || sflg_dazeEarthQuake_enemy
                || sflg_vine_enemy
                || sflg_Cyclone_enemy
                || sflg_Shock_enemy
                || sflg_GodGiftPurpleDaze
                )
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Sets or clears one enemy daze flag and keeps the single enemy daze icon in step with all
    /// flags.
    /// </summary>
    void setEnemyDazeFlag(Rune.RuneGameList skillID, bool sw)
    {
        if (sw)
        {
            // Starting any daze first clears the acid breath effect.
            effectRemovedByMonDaze();
        }
        // Only four rune IDs map to flags here. Any other ID changes no flag but still shows the
        // icon when sw is true.
        switch (skillID)
        {
            case Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE:
                sflg_daze_enemy = sw;
                break;
            case Rune.RuneGameList.RUNE_DEBUFFER_OTH_ANCIENT_FORCE:
                sflg_AncientForce_enemy = sw;
                break;
            case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_VINE:
                sflg_vine_enemy = sw;
                break;
            case Rune.RuneGameList.RUNE_DEBUFFER_DUR_STATIC_SHOCK:
                sflg_Shock_enemy = sw;
                break;
            default:
                break;
        }

        if (sw)
        {
            // The icon and message are created only when none exists, so overlapping dazes share
            // one icon and show one message.
            if (this.enemyDazeEffect == null)
            {
                displayFloatingMessage(Localization.Get("Combat_MessageEmenyDaze"));
                displayDazeEffect(false);
            }
        }

        // Clearing one source keeps the icon while another flag is still true. For example, with
        // Daze and Vine both set, clearing Daze leaves the icon until Vine is cleared.
        if (sw == false)
        {
            if (this.enemyDazeEffect != null)
            {
                if (checkEnemyDazeFlag())
                {
                }
                else
                {
                    DestroyObject(this.enemyDazeEffect);
                }
            }
        }

    }
    /// <summary>
    /// Same check as for the enemy without the God Gift flag, so nine flags.
    /// </summary>
    public bool checkPlayerDazeFlag()
    {
        if (sflg_daze_player
                || sflg_AncientForce_player
                || sflg_dazeStamp_player
                || sflg_dazePowerStrength_player
                || sflg_dazeCharge_player
                || sflg_dazeEarthQuake_player
                || sflg_vine_player
                || sflg_Cyclone_player
                || sflg_Shock_player
                )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Mirrors setEnemyDazeFlag for the player, but it does not clear acid breath and it uses
    /// displayNormalMessage for the text.
    /// </summary>
    void setPlayerDazeFlag(Rune.RuneGameList skillID, bool sw)
    {
        switch (skillID)
        {
            case Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE:
                sflg_daze_player = sw;
                break;
            case Rune.RuneGameList.RUNE_DEBUFFER_OTH_ANCIENT_FORCE:
                sflg_AncientForce_player = sw;
                break;
            case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_VINE:
                sflg_vine_player = sw;
                break;
            case Rune.RuneGameList.RUNE_DEBUFFER_DUR_STATIC_SHOCK:
                sflg_Shock_player = sw;
                break;
            default:
                break;
        }


        if (sw)
        {
            if (this.playerDazeEffect == null)
            {
                displayNormalMessage(Localization.Get("Combat_MessagePlayerDaze"));
                displayDazeEffect(true);
            }
        }

        // Same rule as for the enemy: the player icon is destroyed only when checkPlayerDazeFlag
        // finds no flag left.
        if (sw == false)
        {
            if (this.playerDazeEffect != null)
            {
                if (checkPlayerDazeFlag())
                {
                }
                else
                {
                    DestroyObject(this.playerDazeEffect);
                }
            }
        }
    }
    #endregion

    #region unlimited skill
    /// <summary>
    /// Called per player cast. It advances gUSCurrentIndex along ulSkill.neededRune and fires on
    /// completion, returning true only when a seal is broken or the unlimited skill starts. For
    /// example, with cost 3 and runes A, B, C, casting A then B raises the index to 2, and C makes
    /// it 3, which equals cost and triggers.
    /// </summary>
    bool checkQTEMatchUnlimitedSkillRune()
    {
        // no us
        if (player.ulSkill.usID == 0)
        {
            // A usID of 0 means the player has no unlimited skill, so no progress is tracked.
            return false;
        }

        // reset current index
        if (player.ulSkill.neededRune[gUSCurrentIndex] != currentPlayerSkill.r1 ||
             player.ulSkill.neededRuneLv[gUSCurrentIndex] > currentPlayerSkill.r1Lv)
        {
            // Progress resets when the cast rune differs or its level is below the needed level;
            // for example, needed level 3 cast at level 2 resets. gUSCurrentIndex indexes both
            // arrays, so they need at least cost entries.
            gUSCurrentIndex = 0;
            gUnlimitedSkillHPEffect.emissionRate = 0;
            return false;
        }
        gUSCurrentIndex++;

        // The whole sequence has been matched.
        if (gUSCurrentIndex == player.ulSkill.cost)
        {
            // cehck seal rune buffer
            if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_SEAL))
            {// check can break rune
                // Against a rune seal, only an unlimited skill of the same type as the ancient
                // seal one can break it. Its ultra, true or normal variant picks which level 1
                // seal-damage rune is applied.
                if (UnlimitedSkill.checkIsSameTypeUS(player.ulSkill.usID, GlobatData.getAncientSealUS()))
                {
                    Skill sealSkill = new Skill();
                    sealSkill.r1Lv = 1;

                    if (UnlimitedSkill.checkIsUltraUS(player.ulSkill.usID))
                    {
                        sealSkill.r1 = Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_ULTRA;
                    }
                    else if (UnlimitedSkill.checkIsTrueUS(player.ulSkill.usID))
                    {
                        sealSkill.r1 = Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_TRUE;
                    }
                    else
                    {
                        sealSkill.r1 = Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_NORMAL;
                    }
                    
                    // Applies the seal-damage skill from player to enemy as a coroutine, with the
                    // broken-seal message shown through displayFloatingMessageDelay with a value
                    // of 1.
                    isAttackWithUS = true;
                    StartCoroutine(applySkillEffect(sealSkill, player, enemy));
                    StartCoroutine(displayFloatingMessageDelay(Localization.Get("Combat_MessageSealBroken"), 1));

                    // reset current index
                    gUnlimitedSkillHPEffect.emissionRate = 0;
                    gUSCurrentIndex = 0;

                    return true;
                }
                else
                {
                    // reset current index
                    gUnlimitedSkillHPEffect.emissionRate = 0;
                    gUSCurrentIndex = 0;
                    // A wrong type against a seal loses the progress and fires nothing.
                    return false;
                }
            }
            else
            { // go unlimited skill
                // With timeScale at 0, scaled-time waits and Invoke stall, which is why
                // FinishUnlimitedSkillRune waits in real time. Resuming time is not done in this
                // method.
                pauseFlag_unlimitedSkill = true;
                Time.timeScale = 0;
                StartCoroutine(FinishUnlimitedSkillRune());
            }

        }
        else
        {
            // Partial progress plays the charge-up effect and returns false.
            StartCoroutine(TriggerUnlimitedSkillRune());
            return false;
        }
        // Reached only from the no-seal branch, after the unlimited skill has started.
        return true;
    }
    /// <summary>
    /// Plays the start sequence in real time. A zoom runs for 0.65 seconds, then skipping is
    /// allowed and the texts are set. Background, effects and message follow. After 1.5 seconds the
    /// title tween plays, and after 0.5 more seconds the name label shows, about 2.65 seconds in
    /// all.
    /// </summary>
    IEnumerator FinishUnlimitedSkillRune()
    {
        // Both flags are reset first, so skipping is refused during the first 0.65 seconds and the
        // sounds play unless alreadyApplySkill turns true later.
        usCtl.alreadyApplySkill = false;
        usCtl.canSkipNow = false;

        Particle_USkillMainEffectCircleZoom.Emit(1);
        yield return StartCoroutine(GlobatData.WaitForRealTime(0.65f));
        usCtl.canSkipNow = true;

        usCtl.setupDisplayString(player.ulSkill.usID);
        gLabel_USTitle.setTextContent(UnlimitedSkill.getUSTitleByType(player.ulSkill.titleType));

        // reset current index
        gUSCurrentIndex = 0;
        gUnlimitedSkillHPEffect.emissionRate = 0;
        // alreadyApplySkill is checked again before each sound, so once it is set the later sounds
        // are skipped.
        if (!usCtl.alreadyApplySkill)
        {
            audio_manager.playUISoundClip(audio_manager.SoundList.us_start);
        }
      

        gUnlimitedSkillTriggerMainEffect.Emit(5);
        gUnlimitedSkillTriggerSubEffect.Emit(3);

        // The background starts at double scale, and its scale tween is reset before playing
        // forward, so a repeated trigger replays it from the beginning.
        unlimitedSkillTriggerGackground.transform.localScale = new Vector3(2, 2, 1);
        unlimitedSkillTriggerGackground.gameObject.SetActive(true);
        unlimitedSkillTriggerGackgroundScale.ResetToBeginning();
        unlimitedSkillTriggerGackground.PlayForward();

        string msgString = Localization.Get("Uskill_triggerMsg");
        // This text uses a <runename> placeholder with angle brackets, unlike the {runename} used
        // for the despair words message.
        msgString = msgString.Replace("<runename>", player.ulSkill.name);
        displayFloatingMessage(msgString);

        // The title starts with zero height and an x scale of 20, and its TweenScale later
        // animates it.
        gLabel_USTitle.transform.localScale = new Vector3(20, 0, 1);

        yield return StartCoroutine(GlobatData.WaitForRealTime(1.5f));

        gUnlimitedSkillLabelEffect.SetActive(true);
        if (!usCtl.alreadyApplySkill)
        {
            audio_manager.playUISoundClip(audio_manager.SoundList.us_titleFall);
        }
        gLabel_USTitle.GetComponent<TweenScale>().PlayForward();

        yield return StartCoroutine(GlobatData.WaitForRealTime(0.5f));
        gUnlimitedSkillLabelEffect.SetActive(false);
        usCtl.showUSNameLabel();

        yield break;
    }
    /// <summary>
    /// Gives charge-up feedback for one matched rune. A particle burst runs with attraction off for
    /// 1 second, then attraction turns on, and after 0.5 more seconds the HP effect is set by
    /// progress.
    /// </summary>
    IEnumerator TriggerUnlimitedSkillRune()
    {
        gUnlimitedSkillQTEEffect.gameObject.GetComponent<ParticleAttraction>().enabled = false;
        gUnlimitedSkillQTEEffect.Emit(8);
        yield return new WaitForSeconds(1.0f);
        gUnlimitedSkillQTEEffect.gameObject.GetComponent<ParticleAttraction>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        gUnlimitedSkillHPEffect.gameObject.SetActive(true);
        // Uses integer division: cost 3 gives 100/3 = 33, so after the second rune the rate is 66.
        // gUSCurrentIndex is read after the 1.5 second wait, so it reflects the value at that
        // moment.
        gUnlimitedSkillHPEffect.emissionRate = (100/ player.ulSkill.cost) * gUSCurrentIndex;
        gUnlimitedSkillSubHPEffect.Emit(25);
        Debug.Log("player.ulSkill.cost = " + player.ulSkill.cost + " gUSCurrentIndex = " + gUSCurrentIndex);
        // One rune before completion plays a trigger sound, otherwise a QTE sound; with cost 3
        // that is when the index is 2.
        if (player.ulSkill.cost-1 == gUSCurrentIndex)
        {
            audio_manager.SoundList[] usList = {
                                               audio_manager.SoundList.us_triggersnd01,
                                               audio_manager.SoundList.us_triggersnd02,
                                               audio_manager.SoundList.us_triggersnd03,
                                           };
            audio_manager.playUISoundClip(usList[GlobatData.rndValue(0, 2)]);
        }
        else
        {
            audio_manager.SoundList[] usList = {
                                               audio_manager.SoundList.us_qtesnd01,
                                               audio_manager.SoundList.us_qtesnd02,
                                               audio_manager.SoundList.us_qtesnd03,
                                           };
            audio_manager.playUISoundClip(usList[GlobatData.rndValue(0, 2)]);
        }
        yield break;
    }
    #endregion


    #region DAP Buffer

    /// <summary>
    /// Runs buffer reactions to one damage event by scanning caster buffs, caster debuffs, target
    /// buffs and target debuffs in that order. Entries with a handled ID apply their reaction and
    /// get their icon spotted, and other IDs are passed over. The damage value is used as param.
    /// </summary>
    void check_DAP_Buffer(Player caster, Player target, Skill bySkill, Buffer byBuffer, int damage, bool critical)
    {
        bool needShowEffect=true;
        int param = damage;
        foreach (Buffer buf in caster.buf)
        {
            // Reset for each entry so one entry's outcome does not carry over to the next.
            needShowEffect = true;
            switch (buf.ID)
            {
                case Rune.RuneGameList.RUNE_MON_BUFFER_BLOOD_EYE:
                    // Blood eye heals the caster by the full damage, but only when the damage came
                    // from a blood eye buffer. Damage from a skill or any other buffer does
                    // nothing and shows no icon.
                    if (byBuffer != null)
                    {
                        if (byBuffer.ID == Rune.RuneGameList.RUNE_MON_BUFFER_BLOOD_EYE)
                        {
                            healTarget(caster, (uint)param, buf);
                        }
                        else
                        {
                            needShowEffect = false;
                        }
                    }
                    else
                    {
                        needShowEffect = false;
                    }
                    break;
              
                default:
                    needShowEffect = false;
                    break;
            }



            if (needShowEffect)
            {
                spotBufIcon(buf, caster);
            }
        }

        foreach (Buffer dbuf in caster.debuf)
        {
            needShowEffect = true;
            switch (dbuf.ID)
            {

                // Repression and swallow debuffs on the caster are shortened by the damage dealt;
                // 30 damage subtracts 30 from the duration.
                case Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_REPRESSION:
                    adjustBufferDuration(caster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_REPRESSION, param*-1);
                    break;
                case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SWALLOW:
                    adjustBufferDuration(caster, dbuf.ID, param * -1);
                    break;
                default:
                    needShowEffect = false;
                    break;
            }
            if (needShowEffect)
            {
                spotBufIcon(dbuf, caster);
            }
        }

        foreach (Buffer buf in target.buf)
        {
            needShowEffect = true;
            switch (buf.ID)
            {
                case Rune.RuneGameList.RUNE_MON_BUFFER_DUR_ROOTBOUND:
                    // Rootbound on the target loses 2 duration per hit, whatever the damage.
                    adjustBufferDuration(target, Rune.RuneGameList.RUNE_MON_BUFFER_DUR_ROOTBOUND, -2);
                    break;
                case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_POLLUTION:
                    // When a skill caused the hit, the pollution effect is delayed by that rune's
                    // hpChangeDelay through Invoke, which runs on scaled time. Buffer damage adds
                    // it at once. The skill's rune needs an animation script here.
                    if (bySkill != null)
                        Invoke("AddPollutionEffect", Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay);
                    else
                        AddPollutionEffect();
                    break;
                case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GROW:
                    Debug.Log("RUNE_MON_BUFFER_OTH_GROW");
                    if (bySkill != null)
                        StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.effect_devilFetus, Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay + 0.25f));
                    else
                        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_devilFetus);

                    // Grow enlarges the monster container by 0.2 per hit while its x scale is
                    // below 2.0, so 1.0 goes to 1.2 and on to 2.0, then stops. Critical, block,
                    // dodge and hit rate are then set with buf.probability.
                    if (monsterContainer.transform.localScale.x < 2.0f)
                    {
                        monsterContainer.transform.localScale = new Vector3(monsterContainer.transform.localScale.x + 0.2f, monsterContainer.transform.localScale.y + 0.2f, 1);
                    }
                    setAbilityValue(target, playerAbility.ABILITY_CRITICAL, buf.probability, false);
                    setAbilityValue(target, playerAbility.ABILITY_BLOCK, buf.probability, false);
                    setAbilityValue(target, playerAbility.ABILITY_DODGE, buf.probability, false);
                    setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, buf.probability, false);
                    break;
                case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_TWISTED_BODY:
 
                    // Twisted body reacts only to skill hits: a particle and a sound arrive 0.25
                    // seconds after the animation delay. The four abilities are set with the
                    // damage value itself.
                    if (bySkill != null)
                    {
                        string partEffName = "Particle/Particle_TwistedBody";
                        StartCoroutine(addParticleDelay(partEffName, monsterContainer, Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay + 0.25f));
                        StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.buffer_sound2, Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay + 0.25f));
                        setAbilityValue(target, playerAbility.ABILITY_CRITICAL, param, false);
                        setAbilityValue(target, playerAbility.ABILITY_BLOCK, param, false);
                        setAbilityValue(target, playerAbility.ABILITY_DODGE, param, false);
                        setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, param, false);
                    }
                    else
                    {
                        needShowEffect = false;
                    }
                    break;
           
                default:
                    needShowEffect = false;
                    break;
            }



            if (needShowEffect)
            {
                spotBufIcon(buf, target);
            }
        }

        foreach (Buffer dbuf in target.debuf)
        {
            needShowEffect = true;
            switch (dbuf.ID)
            {
                // A drain life debuff on the target heals the caster by the damage, but only when
                // the damage came from a drain life buffer.
                case Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE:
                    if (byBuffer != null)
                    {
                        if (byBuffer.ID == Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE)
                        {
                            healTarget(caster, (uint)param, dbuf);
                        }
                        else
                        {
                            needShowEffect = false;
                        }
                    }
                    else
                    {
                        needShowEffect = false;
                    }
                    break;

                default:
                    needShowEffect = false;
                    break;
            }



            if (needShowEffect)
            {
                spotBufIcon(dbuf, target);
            }
        }
    }
    /// <summary>
    /// Returns false only when the checked buffer is one of the listed IDs and bySkill's rune is
    /// acid breath; every other case returns true. bySkill is read only for listed IDs, so it must
    /// be non-null there, and byBuffer is not used.
    /// </summary>
    bool checkIgnoreBufferFilter(Buffer checkBuf, Skill bySkill, Buffer byBuffer)
    {
        switch (checkBuf.ID)
        {
            case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD:
            case Rune.RuneGameList.RUNEG_STONE_SKY_PURPLE:
                if (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH)
                {
                    return false;
                }
                break;

            case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD:
            case Rune.RuneGameList.RUNEG_STONE_SKY_GREEN:
                if (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH)
                {
                    return false;
                }
                break;

            case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_RETURN:
                if (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH)
                {
                    return false;
                }
                break;
            case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_POISON_BUD:
                if (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH)
                {
                    return false;
                }
                break;

            case Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION:
                if (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH)
                {
                    return false;
                }
                break;

            case Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION:
                if (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH)
                {
                    return false;
                }
                break;
            default:
                // Unlisted IDs return at once without touching bySkill.
                return true;

        }

        return true;
    }
    #endregion

   }
