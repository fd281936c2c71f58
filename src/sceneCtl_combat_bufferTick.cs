/*
 * Runs the periodic effects of the timed buffers and debuffers held by both combatants in a combat
 * scene. check_DUR_Buffer returns at once while the game is paused, the combat is finished or the
 * arena title is pending. Otherwise it makes two passes over the player and then the enemy, first
 * over each one's buf list and then over its debuf list. Most handled entries add one to ExistTime
 * and fire their effect only on ticks where ExistTime is a multiple of timeInterval. The effects
 * work through shared scene helpers (damageTarget, healTarget, addBufferToTarget, recoverySkill)
 * and scene-wide flags and counters, and spotBufIcon highlights the icon of each entry that
 * actually acted.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Timers;

public partial class sceneCtl_combat : MonoBehaviour
{

    #region 野生BOSS buf結算
    /// <summary>
    /// Handles one tick of buffer timing for both sides; each call advances the counters of the
    /// recognised entries by one, so how often it is called sets the real length of each
    /// timeInterval. Two soul-absorb results are only recorded inside the buff pass and acted on
    /// after it, between the buff and debuff passes: a recoverySkill call for the player and the
    /// removal of a buffer from the list being walked.
    /// </summary>
    public void check_DUR_Buffer()
    {
        // Set by the enemy-side soul absorb branch; after the buff pass a true value leads to one
        // recoverySkill call on the player, however many entries set it.
        bool statOfEnemy = false;
        // Removing RUNE_BUFFER_OTH_SOUL_ABSORB_PLAYER while its buf list is being enumerated would
        // change that collection mid-loop, so the removal is recorded here and carried out once
        // the buff pass ends.
        bool soulAbsorbPlayer = false;
        // Holds the combatant whose soul absorb buffer is to be removed; if more than one entry
        // records a combatant in the same tick, only the last one recorded is kept.
        Player nodeOfPlayer = null; 
        // Reset to true for each entry and cleared by any branch that does not act; spotBufIcon
        // runs only while it stays true, so the icon flashes only on ticks with a visible effect.
        bool checkResult;

        //***** 暫停中或回合已結束 *****
        if (gameIsPause())
        {       //isPause = true: 暫停
            // Returning before any ExistTime++ means a pause freezes every buffer timer rather
            // than letting intervals run on in the background.
            return;
        }
        if (combatFinish == true) { return; }       //戰鬥結束
        if (waitArenaTitle == true) { return; }     //競技場選擇中
        
        //***** 檢查buffer *****
        checkResult = true;

        // Both passes walk this array in the same order, player first, so when both sides fire on
        // the same tick the player's effects are applied before the enemy's.
        Player[] playerArray = {player, enemy};
        // This enemy has its HP set to 99999 at the start of each tick that gets past the checks
        // above, before any buffer damage for that tick is applied.
        if (enemy.ID == Monster.MonsterList.MON999_OUTSIDER_WATCHER)
        {
            setEnemyHP(99999f);
        }
        foreach (Player node in playerArray)
        {
            // target is the other combatant: the enemy when the player holds the buffer, and the
            // player when the enemy does. Cases that hurt or affect the opponent use target, while
            // node is the holder.
            Player target;
            if (node == player)
            {

                target = enemy;
            }
            else
            {
                target = player;
            }

            // Cases below add buffers only through addBufferToTarget or a delayed coroutine, and
            // the one removal from this list is put off until the loop ends.
            foreach (Buffer buf in node.buf)
            {
                // Each entry starts out as having acted; only an explicit false from its case
                // stops the icon highlight after the switch.
                checkResult = true;
                switch (buf.ID)
                {
                    case Rune.RuneGameList.RUNE_BUFFER_INSIGHT_BOOK:
                        // The counter goes up before the modulo test, so with timeInterval 3 the
                        // effect fires when ExistTime reaches 3, 6, 9 and so on, never on the tick
                        // the buffer is first seen.
                        buf.ExistTime++;
                        // This same modulo test gates most cases below; a tick that is not a
                        // multiple of timeInterval only moves the counter and leaves the icon
                        // unflashed.
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            addInsightBookStar();
                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;

                    // ExistTime is advanced before the combat-type check, so the counter keeps
                    // running even in combats where the fear effect is turned off.
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DRAGON_FEAR:
                        buf.ExistTime++;

                        // Boss, arena, last-boss, rare-boss, lucky-chest, endless-mission and
                        // mission-complete combats all skip dragon fear; this break leaves the
                        // switch with checkResult false, so no effect and no icon.
                        if (GlobatData.gv().isBossFight || GlobatData.gv().isArenaFight || GlobatData.gv().lastCombatIsBoss || GlobatData.gv().isRareBossCombat || GlobatData.gv().isLuckyChestFight || gMissionCompleteFlag || GlobatData.gv().isEndlessMissionCombat)
                        {
                            Debug.Log("RUNE_MON_BUFFER_DIR_DRAGON_FEAR exit");
                            checkResult = false;
                            break;
                        }



                        // The fear roll is symmetric: the holder looks at the opponent's HP
                        // percentage and compares it with buf.probability used as a percentage
                        // threshold.
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            Debug.Log("RUNE_MON_BUFFER_DIR_DRAGON_FEAR check");
                            // When the enemy holds the buffer the player is the one at risk, so
                            // the player's HP percentage is checked and the player-facing messages
                            // and sound are used.
                            if (node == enemy)
                            {
                                // The percentage runs from 0 to 100; a player at 30 of 100 HP
                                // gives 30.
                                float playerHPPercent = 100.0f * (player.hp / player.maxHp);
                                Debug.Log("playerHPPercent = " + playerHPPercent);
                                // The fear check only starts once HP is below the threshold; with
                                // probability 50 and the player at 30 percent it goes ahead, while
                                // at 60 percent checkResult is cleared and nothing is shown.
                                if (playerHPPercent < buf.probability)
                                {
                                    UnityEngine.Object overwhelmEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_Overwhelm");
                                    NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)overwhelmEffect);

                                    // The lower the HP, the more likely the fear lands: at 30
                                    // percent any roll above 30 succeeds, so the chance of
                                    // resisting shrinks as HP falls.
                                    int dice = GlobatData.dice100();
                                    if (dice > playerHPPercent)
                                    {
                                        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_dragonFear);
                                        displayFloatingMessage(Localization.Get("Combat_MessageDragonFearFail"));
                                        // sflg_Dig_Success is raised now and the follow-up runs
                                        // two seconds later through Unity's string-based Invoke,
                                        // so the name passed must match a method on this component
                                        // exactly.
                                        sflg_Dig_Success = true;
                                        Invoke("deagonFearSuccess", 2.0f);
                                    }
                                    else
                                    {
                                        displayFloatingMessage(Localization.Get("Combat_MessageDragonFearResist"));
                                    }
                                }
                                else
                                {
                                    checkResult = false;
                                }
                            }

                            else
                            {
                                // The mirror case for a player-held buffer: the enemy's HP
                                // percentage is tested, the player-side effect prefab is shown and
                                // the follow-up is invoked after one second instead of two.
                                float enemyHPPercent = 100.0f * (enemy.hp / enemy.maxHp);
                                if (enemyHPPercent < buf.probability)
                                {
                                    UnityEngine.Object overwhelmEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_OverwhelmPlayer");
                                    NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)overwhelmEffect);
                                    int dice = GlobatData.dice100();
                                    if (dice > enemyHPPercent)
                                    {
                                        displayFloatingMessage(Localization.Get("Combat_MessageDragonFearFailEnemy"));
                                        sflg_Dig_Success = true;
                                        Invoke("deagonFearSuccess", 1.0f);

                                    }
                                    else
                                    {
                                        displayFloatingMessage(Localization.Get("Combat_MessageDragonFearResistEnemy"));
                                    }
                                }
                                else
                                {
                                    checkResult = false;
                                }

                            }

                        }

                        else
                        {
                            checkResult = false;
                        }

                        break;
                    //***** 閃煉 *****
                    case Rune.RuneGameList.RUNE_BUFFER_OTH_FLICKER:
                        // Each firing rerolls four combat abilities of the holder, each
                        // separately, using power and probability as the two bounds of the roll.
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // GlobatData.rndValue is called with (0, Count - 1) elsewhere in this
                            // method to index lists, which treats its upper bound as inclusive;
                            // here the bounds are buf.power and buf.probability cast to int, so
                            // fractional parts are dropped.
                            float power = GlobatData.rndValue((int)buf.power, (int)buf.probability);
                            setAbilityValue(node, playerAbility.ABILITY_CRITICAL, power, true);

                            power = GlobatData.rndValue((int)buf.power, (int)buf.probability);
                            setAbilityValue(node, playerAbility.ABILITY_HIT_RATE, power, true);

                            power = GlobatData.rndValue((int)buf.power, (int)buf.probability);
                            setAbilityValue(node, playerAbility.ABILITY_BLOCK, power, true);

                            power = GlobatData.rndValue((int)buf.power, (int)buf.probability);
                            setAbilityValue(node, playerAbility.ABILITY_DODGE, power, true);
                            // The particle is attached to the holder's hit-rate label, so the
                            // visual marks which side's abilities were just rerolled.
                            string particle = "Particle/Particle_AbilityChange";
                            if (node == player)
                            {
                         
                                UnityEngine.Object effectRes = (UnityEngine.Object)Resources.Load(particle);
                                NGUITools.AddChild(ability_player_hitRate.gameObject, (GameObject)effectRes);
                            }

                            else
                            {
                               
                                UnityEngine.Object effectRes = (UnityEngine.Object)Resources.Load(particle);
                                NGUITools.AddChild(ability_enemy_hitRate.gameObject, (GameObject)effectRes);
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 邪惡藤蔓 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PARASITIC_PLANT:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The vine targets only skill buttons that are active in the hierarchy
                            // and do not already carry a vine panel, so repeated firings spread
                            // across buttons instead of stacking on one.
                            List<GameObject> canFreezeSkillButtons = new List<GameObject>();
                            foreach (GameObject skillBtn in skillButtons)
                            {
                                // Unity names an instantiated prefab with a "(Clone)" suffix,
                                // which is how a panel added earlier by NGUITools.AddChild is
                                // found again under the button.
                                if (skillBtn.activeInHierarchy && skillBtn.transform.FindChild("Panel_runeEffect_ParasiticPlant(Clone)") == null)
                                {
                                    canFreezeSkillButtons.Add(skillBtn);
                                }
                            }

                            if (canFreezeSkillButtons.Count > 0)
                            {
                                string resName = "Screen_Combat/runeEffect/ParasiticPlant/Panel_runeEffect_ParasiticPlant";
                                GameObject freezePanel = (GameObject)Resources.Load(resName);
                                if (freezePanel != null)
                                {
                                    // displayedFreeze is shared with the freeze debuffer below, so
                                    // the first firing of either effect shows its warning and
                                    // later firings of both stay silent.
                                    if (displayedFreeze == false)
                                    {
                                        displayedFreeze = true;
                                        displayWarningMessage(Localization.Get("Combat_MessageParasiticPlant"));
                                    }
                                    // One eligible button is chosen at random; with three eligible
                                    // buttons the index is drawn from 0 to 2.
                                    NGUITools.AddChild(canFreezeSkillButtons[GlobatData.rndValue(0, canFreezeSkillButtons.Count - 1)], freezePanel);
                                }
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;

                    //***** 疾病  ******
                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PLAGUE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Each firing passes the opponent one of these two disease debuffers
                            // at level 1, picked at random.
                            Rune.RuneGameList[] pestilence = { Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE };

                            UnityEngine.Object plagueEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_Plague");
                            NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)plagueEffect);
                            // The new debuffer goes to target, the opponent of the holder, and is
                            // then ticked by the disease branch of the debuff pass.
                            addBufferToTarget(target, pestilence[GlobatData.rndValue(0, pestilence.Length - 1)], 1, false);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 巨鼠病 *****
                    case Rune.RuneGameList.RUNE_BUFFER_OTH_OVERWHELM:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            if (node == enemy)
                            {
                                UnityEngine.Object overwhelmEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_Overwhelm");
                                NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)overwhelmEffect);
                            }

                            else
                            {
                                UnityEngine.Object overwhelmEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_OverwhelmPlayer");
                                NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)overwhelmEffect);
                            }
                            // Only the effect prefab depends on which side holds the buffer; the
                            // dispel recovery itself is applied to the holder.
                            recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL, node);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 神聖 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_SANCTITY:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            if (node == enemy)
                            {
                                UnityEngine.Object sanctityEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_Sanctity"); ;
                                NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)sanctityEffect);
                            }

                            else
                            {
                                UnityEngine.Object sanctityEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_SanctityPlayer"); ;
                                NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)sanctityEffect);
                            }
                            // As with the overwhelm case, only the prefab differs by side; the
                            // restore recovery is applied to the holder.
                            recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE, node);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 狂暴 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_BERSERKER:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // power is negated and applied to all four abilities of the holder, so
                            // a positive buf.power lowers those abilities each time this fires.
                            float power = (-buf.power);
                            setAbilityValue(node, playerAbility.ABILITY_CRITICAL, power, false);
                            setAbilityValue(node, playerAbility.ABILITY_HIT_RATE, power, false);
                            setAbilityValue(node, playerAbility.ABILITY_BLOCK, power, false);
                            setAbilityValue(node, playerAbility.ABILITY_DODGE, power, false);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 煉金附魔 *****
                    case Rune.RuneGameList.RUNE_BUFFER_DUR_ALCHEMY_ENCHANTMENT:
                        //***** 綠色系符石 *****
                    case Rune.RuneGameList.RUNES_GG_GREEN:
                    case Rune.RuneGameList.RUNE_BUFFER_OTH_SK_MEDITATION:
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DUR_ROOTBOUND:
                    case Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE:
                    case Rune.RuneGameList.RUNE_BUFFER_DAP_REGENERATE:
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_DISAPPEAR:
                    case Rune.RuneGameList.RUNE_BUFFER_HEL_CHRONIC_POTION:
                        // These healing buffers share one rule: a flat heal of buf.power on each
                        // firing, the float truncated to uint.
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The buffer itself is passed to healTarget along with the amount, so
                            // the heal is tied to its source entry.
                            healTarget(node, (uint)buf.power, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;
                    case Rune.RuneGameList.RUNE_BUFFER_DIR_BLOODY_FLOWER:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The bloody flower heals only while the holder also carries the
                            // carnivorous seed buffer; without it the tick counts but does
                            // nothing.
                            if (Buffer.checkHasBuffer(node, Rune.RuneGameList.RUNE_BUFFER_DIR_CARNIVOROUS_SEED))
                            {
                                healTarget(node, (uint)buf.power, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNEG_GOD_GREEN_RED:
                    case Rune.RuneGameList.RUNEG_GOD_GREEN_PURPLE:
                    case Rune.RuneGameList.RUNEG_GOD_GREEN_WHITE:
                    case Rune.RuneGameList.RUNEG_GOD_GREEN_BLUE:
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DUR_RECOVERY:
                    case Rune.RuneGameList.RUNEG_OTHER_TOOTH_GREEN:
                    case Rune.RuneGameList.RUNEG_STONE_DARK_GREEN:
                    case Rune.RuneGameList.RUNEG_EYE_BEAST_GREEN:
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_HIBERNATE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Here probability is a percentage of the holder's max HP; with maxHp
                            // 500 and probability 4 the heal is 20, truncated to a whole number.
                            uint hp = (uint)(node.maxHp * (buf.probability / 100.0f));
                            healTarget(node, hp, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 死亡教徒效果 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER_EFFECT:
                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN_EFFECT:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Same percentage heal as above, but read from buf.power; maxHp 400
                            // with power 10 heals 40.
                            uint hp = (uint)(node.maxHp * (buf.power / 100.0f));
                            healTarget(node, hp, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 強化 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_RAGE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Rage hurts its own holder by buf.power on each firing.
                            damageTarget(false, node, (uint)buf.power, null, buf);
                            // additionPower grows by buf.power each firing and is not undone here,
                            // so over time the holder's bonus keeps adding up.
                            node.additionPower += (int)buf.power;
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 消化 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DUR_DIGEST:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Digest heals the holder only while the opponent is poisoned by at
                            // least one of the five poison tiers.
                            if (Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON)
                            || Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON)
                            || Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON)
                            || Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_POISON)
                            || Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON))
                            {
                                healTarget(node, (uint)buf.power, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 灼膚 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DUR_BURNING_SKIN:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Burning skin does flat damage to the opponent, not to the holder.
                            damageTarget(false, target, (uint)buf.power, null, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_MON_BUFFER_MUSHROOM_FOG:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // displayedMushroomFogWarning keeps the warning to its first firing;
                            // the flag is not cleared in this method.
                            if (displayedMushroomFogWarning == false)
                            {
                                displayedMushroomFogWarning = true;
                                displayWarningMessage(Localization.Get("Combat_MessageMushroomFog"));
                            }

                            // The warning appears on the first firing even when gFlag_MushroomFog
                            // is off, but damage is only done while that flag is set.
                            if (gFlag_MushroomFog == true)
                            {
                                damageTarget(false, target, (uint)buf.power, null, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;
                    case Rune.RuneGameList.RUNE_MON_BUFFER_MYCONID_GAS:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            if (gFlag_MyconidGas == true)
                            {
                                // The damage percentage grows over time through
                                // myconidGasDamageProbability: with probability 5 and the counter
                                // at 0 the first hit takes 5 percent of the opponent's max HP, the
                                // next 10 percent, then 15 percent.
                                int damage = (int)(target.maxHp * ((buf.probability + myconidGasDamageProbability) / 100.0f));
                                // The counter is a scene field and is not reset here, so the
                                // growth carries on across firings and is shared by any holder of
                                // this buffer.
                                myconidGasDamageProbability += (int)buf.probability;
                                damageTarget(false, target, (uint)damage, null, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_MON_BUFFER_BLOOD_EYE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            if (gFlag_BloodEye == true)
                            {
                                damageTarget(false, target, (uint)buf.power, null, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_MON_BUFFER_GLUTTONY:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Each firing adds one gluttony rat, passing buf.power as the second
                            // argument.
                            addGluttonyRat(1, (int)buf.power);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 臭雲 *****
                    case Rune.RuneGameList.RUNE_MON_BUFFER_BUF_STINKING_CLOUD:
                        buf.ExistTime++;
                        // The damage is worked out on each tick but used only on firing ticks:
                        // probability percent of the opponent's max HP, so 3 against a 600 max HP
                        // gives 18.
                        float bufDamage = buf.probability / 100.0f;
                        bufDamage = target.maxHp * bufDamage;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            damageTarget(false, target, (uint)bufDamage, null, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;

                    //***** 神之力符石 *****
                    case Rune.RuneGameList.RUNEET_BUFFER_PROD:
                    case Rune.RuneGameList.RUNEET_BUFFER_FLAME:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            damageTarget(false, target, (uint)buf.power, null, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;

                    //***** 食人花符石 *****
                    case Rune.RuneGameList.RUNE_BUFFER_DIR_CARNIVOROUS_SEED:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The seed hurts the opponent only while its holder also has the
                            // sprawl buffer.
                            if (Buffer.checkHasBuffer(node, Rune.RuneGameList.RUNE_BUFFER_DIR_SPRAWL))
                            {
                                damageTarget(false, target, (uint)buf.power, null, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;
                    
                    //***** 盤踞符石 *****
                    case Rune.RuneGameList.RUNE_BUFFER_DIR_SPRAWL:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Sprawl acts only while its holder also has the bloody flower;
                            // together with the two checks above this makes sprawl, seed and
                            // flower depend on each other.
                            if (Buffer.checkHasBuffer(node, Rune.RuneGameList.RUNE_BUFFER_DIR_BLOODY_FLOWER))
                            {
                                string message = Localization.Get("Combat_MessageInterrupt");
                                Rune runePack = Rune.getBaseRune(Rune.RuneGameList.RUNE_BUFFER_DIR_SPRAWL);
                                message = message.Replace("{runename}", runePack.name);

                                // The interrupt only does something while a monster skill is being
                                // cast, but checkResult stays true either way, so the icon can
                                // flash on a firing tick with no interruption.
                                if (monsterSkillAction)
                                {
                                    //中斷施放怪物技能
                                    currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                                    // The interrupt pushes the current monster skill's cooldown
                                    // back to full, marks it as already applied and hides its
                                    // button, which together cancel that cast.
                                    monsterSkillAlreadyApply = true;
                                    clearSkillIcon();
                                    monsterSkillBtn.SetActive(false);
                                    displayFloatingMessage(message);
                                }
                            }

                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;

                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_REVIVE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            if (reviveEffectObjs.Count > 0)
                            {
                                // Revive heals the enemy by probability percent of its own max HP
                                // whichever side holds it, and only while revive effect objects
                                // are still on screen.
                                this.healTarget(enemy, (uint)(enemy.maxHp * buf.probability / 100.0f), buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;
                    case Rune.RuneGameList.RUNE_MON_BUFFER_DUR_HEAL_SEED:
                        {
                            buf.ExistTime++;
                            // Each firing starts a coroutine that sends between one and three
                            // seeds, with buf.power passed along, so the healing itself happens
                            // later.
                            if (buf.ExistTime % buf.timeInterval == 0)
                            {
                                //先發射一個種子
                                StartCoroutine(this.addHealSeedEffect(GlobatData.rndValue(1, 3), (int)buf.power));
                            }
                            else
                            {
                                checkResult = false;
                            }
                            break;
                        }
                    // 塌方效果
                    case Rune.RuneGameList.RUNE_BUFFER_DUR_COLLAPSE:
                        {
                            buf.ExistTime++;
                            if (buf.ExistTime % buf.timeInterval == 0)
                            {
                                // Collapse does the same flat damage to both sides, holder first.
                                damageTarget(false, node, (uint)buf.power, null, buf);
                                damageTarget(false, target, (uint)buf.power, null, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }
                            break;
                        }

                    // 熔岩核心
                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_LAVA_CORE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // checkWarningIsDisplayed is asked with this rune's ID, so the lava
                            // core warning shows only until that helper reports it has been
                            // displayed.
                            if (checkWarningIsDisplayed(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_LAVA_CORE) == false)
                            {
                                // 顯示附魔第一次發動的訊息
                                displayWarningMessage(Localization.Get("Combat_MessageLavaCore"));
                            }

                            addParticle("EffectP_LavaCoreWave");
                            audio_manager.playRuneSoundClip
                                (audio_manager.RuneSoundList.effect_burn);
                            // Each side loses probability percent of its own max HP; with
                            // probability 5, a 200 max HP holder loses 10 and a 1000 max HP
                            // opponent loses 50.
                            damageTarget(false, node, (uint)(node.maxHp * buf.probability / 100.0f), null, buf);
                            damageTarget(false, target, (uint)(target.maxHp * buf.probability / 100.0f), null, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_SEAL:
                        {
                            buf.ExistTime++;

                            float sealDamage = buf.probability / 100.0f;
                            // The damage is based on the player's max HP and hits the player
                            // whichever side holds the seal; a result at or below 1 is raised to 1
                            // so it never rounds down to zero.
                            sealDamage = player.maxHp * sealDamage;
                            if (sealDamage <= 1)
                                sealDamage = 1;

                            if (buf.ExistTime % buf.timeInterval == 0)
                            {
                                string preMessageId = "evmsgAncientSealWrong";
                                string resultMessageId = "evmsgAncientSealCorrect";
                                string runePowerMessageId = "evmsgAncientSealTitle";
                                // The message key ends in a random two-digit number, since
                                // ToString("D2") pads 7 to "07"; the title key takes a number from
                                // 1 to 11 and is put into the "<title>" placeholder.
                                string sealMessage = Localization.Get(preMessageId + GlobatData.rndValue(1, 12).ToString("D2"));
                                string runePowerMessage = Localization.Get(runePowerMessageId + GlobatData.rndValue(1, 11).ToString("D2"));
                                sealMessage = sealMessage.Replace("<title>", runePowerMessage);

                                // On a successful checkChance(4) the message is replaced by one of
                                // six "correct" messages that name an unlimited skill through the
                                // "<uskill>" placeholder.
                                if (GlobatData.checkChance(4))
                                {
                                    sealMessage = Localization.Get(resultMessageId + GlobatData.rndValue(1, 6).ToString("D2"));
                                    runePowerMessage = UnlimitedSkill.getUnlimitedSkillByID(GlobatData.getAncientSealUS()).name;
                                    sealMessage = sealMessage.Replace("<uskill>", runePowerMessage);
                                }

                                // The chat message is shown after a one-second delay through a
                                // coroutine, while the damage and particle below take effect right
                                // away.
                                StartCoroutine(displayChatMessageDelay(sealMessage,1.0f));
                                damageTarget(false, player, (uint)sealDamage, null, buf);
                                addParticle("EffectP_RuneSealAttack");
                            }
                            else
                            {
                                checkResult = false;
                            }
                        }
                        break;

                    //***** 靈魂吸取 *****
                    case Rune.RuneGameList.RUNE_BUFFER_OTH_SOUL_ABSORB:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Compares the enemy's current HP with buf.power; while the enemy is
                            // above it, the drain is replaced by a backfire debuffer on the enemy
                            // and a deferred recovery for the player.
                            if (enemy.hp > buf.power)
                            {
                                statOfEnemy = true;
                                // The backfire debuffer added here is then handled by the
                                // percentage-damage group of the debuff pass, which starts later
                                // in this same call.
                                addBufferToTarget(enemy, Rune.RuneGameList.RUNE_DEBUFFER_DUR_BACKFIRE, 1, false);
                            }
                            else
                            {
                                // The drain takes probability percent of the player's max HP; with
                                // maxHp 200 and probability 10 that is 20.
                                int damage = (int)(player.maxHp * (buf.probability / 100.0f));
                                damageTarget(false, player, (uint)damage, null, buf);

                                // The drained amount is added to the enemy's max HP and the enemy
                                // is then fully healed: a 300 max HP enemy becomes 320 and 320.
                                enemy.maxHp = enemy.maxHp + damage;
                                enemy.hp = enemy.maxHp;
                                // The shown HP value is set one above the new HP.
                                currentEnemyHPDisplayValue = (int)(enemy.hp + 1);

                                UnityEngine.Object soulRipEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_SoulRip");
                                NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)soulRipEffect);
                            }
                        }

                        else
                        {
                            checkResult = false;
                            break;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_BUFFER_OTH_SOUL_ABSORB_PLAYER:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // While the holder is above buf.power percent of its max HP the soul
                            // absorb backfires: a backfire debuffer goes on the holder and the
                            // buffer is marked for removal after the pass.
                            if (node.hp > (node.maxHp * (buf.power / 100.0f)))
                            {
                                // These two fields are read after the buff loop, where the soul
                                // absorb buffer is removed from nodeOfPlayer.
                                soulAbsorbPlayer = true;
                                nodeOfPlayer = node;
                                addBufferToTarget(node, Rune.RuneGameList.RUNE_DEBUFFER_DUR_BACKFIRE, 1, false);
                            }
                            else
                            {
                                int damage = (int)(target.maxHp * (buf.probability / 100.0f));
                                damageTarget(false, target, (uint)damage, null, buf);
                                // The holder is healed by the same whole-number amount taken from
                                // the opponent, with an extra false passed to healTarget.
                                healTarget(node, (uint)damage, buf, false);

                                if (target == enemy)
                                {
                                    UnityEngine.Object soulAbsorbEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_SoulAbsorb");
                                    NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)soulAbsorbEffect);
                                }
                            }
                        }

                        else
                        {
                            checkResult = false;
                            break;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_BUFFER_OTH_POISONOUS_GLANDS:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The glands fire only while the holder is below probability percent
                            // of its max HP; with maxHp 300 and probability 30 that means under 90
                            // HP.
                            if (node.hp < (node.maxHp * (buf.probability / 100.0f)))
                            {
                                if (checkWarningIsDisplayed(Rune.RuneGameList.RUNE_BUFFER_OTH_POISONOUS_GLANDS) == false)
                                {
                                    // 顯示附魔第一次發動的訊息
                                    displayWarningMessage(Localization.Get("Combat_MessagePoisonousGlands"));
                                }

                                // The expression picks the player when the enemy holds the buffer
                                // and the enemy otherwise, the same combatant as target.
                                damageTarget(false, !(node == enemy) ? enemy : player, (uint)buf.power, null, buf);

                                UnityEngine.Object poisonousGlandsEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_PoisonousGlands");
                                NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)poisonousGlandsEffect);

                            }

                            else
                            {
                                checkResult = false;
                                break;
                            }
                        }

                        else
                        {
                            checkResult = false;
                            break;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_BUFFER_OTH_POISONOUS_GLANDS_PLAYER:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            if (node.hp < (node.maxHp * (buf.probability / 100.0f)))
                            {
                                damageTarget(false, !(node == enemy) ? enemy : player, (uint)buf.power, null, buf);

                                UnityEngine.Object poisonousGlandsEffect = (UnityEngine.Object)Resources.Load("Animate/EffectP_PoisonousGlands_Player");
                                NGUITools.AddChild(monsterBreathImage.parent.gameObject, (GameObject)poisonousGlandsEffect);

                            }

                            else
                            {
                                checkResult = false;
                                break;
                            }
                        }

                        else
                        {
                            checkResult = false;
                            break;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BUD_GROWTH:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The poison bud is added to the holder through a delay coroutine, so
                            // it appears after this tick instead of right away.
                            StartCoroutine(addDelayBufferToTarget(node, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_POISON_BUD, 1, false));
                        }

                        else
                        {
                            checkResult = false;
                            break;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_BUFFER_DARK_CLOUD:
                        {
                            buf.ExistTime++;

                            // The interval test and fIsDarkCloudEnable are combined, so when the
                            // cloud is disabled a firing tick is treated like any other tick and
                            // the icon is not flashed.
                            if (buf.ExistTime % buf.timeInterval == 0 && fIsDarkCloudEnable)
                            {
                                //***** 設定damage *****
                                float tmpDamage = buf.probability / 100.0f;
                                // The damage scales with the holder's max HP but is done to the
                                // opponent; probability 2 on a 500 max HP holder gives 10, and
                                // anything at or below 1 is raised to 1.
                                tmpDamage = node.maxHp * tmpDamage;

                                if (tmpDamage <= 1)
                                    tmpDamage = 1;
                                damageTarget(false, target, (uint)tmpDamage, null, buf);
                            }

                            else
                            {
                                checkResult = false;
                            }
                            break;
                        }

                    //***** default *****
                    default:
                        // Buffers not listed here have their ExistTime left as is and never flash
                        // their icon in this method.
                        checkResult = false;
                        break;
                }

                // The icon is flashed for the holder of the entry whose effect just acted.
                if (checkResult == true) { spotBufIcon(buf, node); }
            }
        }
        
        // 奪魂刀Player數值回充
        if (statOfEnemy == true)
            recoverySkill(Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE, player);

        // 奪魂刀Player數值回充
        if (soulAbsorbPlayer == true && nodeOfPlayer != null)
            removeBuffer(Rune.RuneGameList.RUNE_BUFFER_OTH_SOUL_ABSORB_PLAYER, nodeOfPlayer);

        //***** 檢查debuffer *****
        foreach(Player node in playerArray)
        {
            // The debuff pass uses the same player-then-enemy order and the same
            // ExistTime/timeInterval gating, but most of these effects land on node, the holder of
            // the debuffer, not on its opponent.
            foreach (Buffer buf in node.debuf)
            {
                checkResult = true;
                switch (buf.ID)
                {
                    //***** 體力流失  *****
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE:
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_BLADE_TRAP:
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_INFERNO:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_POISON:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BURN:
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_ACID_CORROSION:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SWALLOW:
                    
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_GOBLIN_STICKY_BOMB:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_POISONED:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_WRAP:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SWARM:
                        // The whole group above does flat damage of buf.power to the holder on
                        // each firing; a poison with power 12 and timeInterval 2 deals 12 on every
                        // second tick.
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            damageTarget(false, node, (uint)buf.power, null, buf);
                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;

                    //***** 駭世 *****
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION:
                    case Rune.RuneGameList.RUNEUS_DEBUFFER_SUFFERING:
                            buf.ExistTime++;
                            if (buf.ExistTime % buf.timeInterval == 0)
                            {
                                // ====== 災禍之源 =====
                                float curseDamage = buf.power;

                                // player
                                Buffer buffer1 = Buffer.getBuffer(player, Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE);
                                // enemy
                                Buffer buffer2 = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE);

                                // The amplifying buffer is read from the opponent of the holder:
                                // an enemy's curse is boosted by the player's empower buffer, and
                                // the reverse.
                                if (node == enemy && buffer1 != null)
                                {
                                    // The boost is a percentage of the base damage; power 40 with
                                    // a probability of 25 on the empower buffer gives 40 + 10 =
                                    // 50.
                                    curseDamage = curseDamage + curseDamage * (buffer1.probability / 100f);
                                }
                                if (node == player && buffer2 != null)
                                {
                                    curseDamage = curseDamage + curseDamage * (buffer2.probability / 100f);
                                }
                                 
                                //****** ========= =====

                                damageTarget(false, node, (uint)(curseDamage), null, buf);
                            }
                            else
                            {
                                checkResult = false;
                            }

                            break;

                    //***** 噬心破 *****
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_HEART_BREAK:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Heart break does damage equal to the holder's missing HP; at 70 of
                            // 100 HP it deals 30, and at full HP it deals 0.
                            float damage = node.maxHp - node.hp;

                            damageTarget(false, node, (uint)damage, null, buf);
                        }

                        else
                        {
                            checkResult = false;
                        }
                        break;

                    // 寒冰效果
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BITTER_COLD:
                        {
                            buf.ExistTime++;
                            if (buf.ExistTime % buf.timeInterval == 0)
                            {
                                 // Bitter cold damage comes from the scene field
                                 // bitterColdDamage_Enemy instead of buf.power, so it does not
                                 // depend on which debuffer entry is firing.
                                 damageTarget(false, node, (uint)bitterColdDamage_Enemy, null, buf);

                                 // After each hit the field grows by buf.power, so each firing
                                 // hurts more than the one before; from 0 with power 5 the hits
                                 // are 0, 5, 10 and on.
                                 bitterColdDamage_Enemy += (int)buf.power;
                            }
                            else
                            {
                                checkResult = false;
                            }

                            break;
                        }
                    
                    // ====== 尖刺陷阱 ======
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP:
                        {
                            buf.ExistTime++;
                            if (buf.ExistTime % buf.timeInterval == 0)
                            {
                                damageTarget(false, node, (uint)buf.power, null, buf);

                                // 20級則會有一定機率產生眩暈效果
                                if (buf.LV >= 20 && buf.probability >= GlobatData.dice100())
                                {
                                    // Daze is only possible from level 20 on, with buf.probability
                                    // as the percent chance against a 1 to 100 roll.
                                    string dazeMessage = Localization.Get("Combat_MessageSpikeTrapDaze");
                                    dazeMessage = fillRuneNameInString(dazeMessage, Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP);
                                    displayFloatingMessage(dazeMessage);

                                    // The daze is added to the holder through a delay coroutine at
                                    // the spike trap's level, with true passed as the last
                                    // argument.
                                    StartCoroutine(addDelayBufferToTarget(node, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, buf.LV, true));
                                }
                            }

                            else
                            {
                                checkResult = false;
                            }

                            break;
                        }

                    // ===== 觸發 =====
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LAUNCH:
                        {
                            buf.ExistTime++;
                            if (buf.ExistTime % buf.timeInterval == 0)
                            {
                                string dazeMessage = Localization.Get("Combat_MessageLaunch");
                                // The message has the rune name filled in and its "<damage>"
                                // placeholder replaced with buf.power as text, matching the flat
                                // damage done right after.
                                dazeMessage = fillRuneNameInString(dazeMessage, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LAUNCH)
                                    .Replace("<damage>", buf.power.ToString());
                                displayNormalMessage(dazeMessage);

                                damageTarget(false, node, (uint)buf.power, null, buf);

                                audio_manager.playRuneSoundClip
                                    (audio_manager.RuneSoundList.hit_unarmed);
                            }

                            else
                            {
                                checkResult = false;
                            }

                            break;
                        }

                    //***** buf 先鋒號角 < 通用掛redius mv > *****
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_DISEASE:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_DISEASE:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_DISEASE:
                    case Rune.RuneGameList.RUNEG_GOD_PURPLE_RED:
                    case Rune.RuneGameList.RUNEG_GOD_PURPLE_GREEN:
                    case Rune.RuneGameList.RUNEG_GOD_PURPLE_YELLOW:
                    case Rune.RuneGameList.RUNEG_GOD_PURPLE_BLUE:
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_BACKFIRE:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BONE_POISON:
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_IMPRISONMENT:
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_INCANTATION:
                    case Rune.RuneGameList.RUNE_DEBUFFER_OTH_CHAOS_INJECTION:
                    case Rune.RuneGameList.RUNEG_GOD_ELDER_PURPLE:
                    case Rune.RuneGameList.RUNE_DEBUFFER_ZOMBIE_SICKNESS:
                    case Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_PURPLE:
                    case Rune.RuneGameList.RUNEG_STONE_LIGHT_PURPLE:
                    case Rune.RuneGameList.RUNEG_EYE_HUMAN_PURPLE:
                        buf.ExistTime++;

                        // 傷害
                        //***** 設定damage *****
                        float finalDamage = buf.probability / 100.0f;
                        // This group takes probability percent of the holder's max HP per firing;
                        // probability 3 on 800 max HP gives 24.
                        finalDamage = node.maxHp * finalDamage;
                        
                        // The floor of 1 stops small max HP or low percentages from truncating to
                        // zero damage in the uint cast.
                        if (finalDamage <= 1)
                            finalDamage = 1;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // 秒數到了
                            damageTarget(false, node, (uint)finalDamage, null, buf);
                        }

                        else
                        {
                            checkResult = false;
                        }
                        break;

                    // ======= 禿鷹之嘴 ========
                    case Rune.RuneGameList.RUNE_DEBUFFER_OTH_FOOLISH_WISH:
                        buf.ExistTime++;

                        // 傷害
                        float tmpDamage1 = buf.probability / 100.0f;
                        // Despite its position among the debuffers this entry heals the holder, by
                        // probability percent of max HP with a minimum of 1.
                        tmpDamage1 = node.maxHp * tmpDamage1;

                        if (tmpDamage1 <= 1)
                            tmpDamage1 = 1;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            healTarget(node, (uint)tmpDamage1, buf);
                        }

                        else
                        {
                            checkResult = false;
                        }
                        break;

                    //***** 寒冰隊的警報器 *****
                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_FREEZE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // Works like the parasitic plant buffer: only active buttons without
                            // an existing freeze panel are eligible, and one is picked at random.
                            List<GameObject> canFreezeSkillButtons = new List<GameObject>();
                            foreach(GameObject skillBtn in skillButtons)
                            {
                                // The "(Clone)" suffix matches the name Unity gives to the panel
                                // added earlier by NGUITools.AddChild.
                                if ( skillBtn.activeInHierarchy && skillBtn.transform.FindChild("Panel_runeEffect_Freeze(Clone)") == null)
                                {
                                    canFreezeSkillButtons.Add(skillBtn);
                                }
                            }
                            
                            if (canFreezeSkillButtons.Count > 0)
                            {
                                string resName = "Screen_Combat/runeEffect/Panel_runeEffect_Freeze";
                                GameObject freezePanel = (GameObject)Resources.Load(resName);
                                if (freezePanel != null)
                                {
                                    if (displayedFreeze == false)
                                    {
                                        displayedFreeze = true;
                                        displayWarningMessage(Localization.Get("Combat_MessageFreeze"));
                                    }
                                    NGUITools.AddChild(canFreezeSkillButtons[GlobatData.rndValue(0, canFreezeSkillButtons.Count - 1)], freezePanel);
                                }
                            }
                        }

                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_INTERFERENCE_RAY:
                        buf.ExistTime++;
                        // Acts only when the holder is the player and a combo is in progress,
                        // through the same returnBtnClick used for the return button; any other
                        // firing tick leaves the icon unflashed.
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // 干擾光: 20秒計算，重新排序骷髏塊
                            if (node == player && duringCombo == true)
                            {
                                returnBtnClick();
                            }

                            else
                            {
                                checkResult = false;
                            }
                        }

                        else
                        {
                            checkResult = false;
                        }

                        break;

                    ///*** 絆腳索 ***
                    case Rune.RuneGameList.RUNE_DEBUFFER_BOLA:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            string message = Localization.Get("Combat_MessageInterrupt");
                            Rune runePack = Rune.getBaseRune(Rune.RuneGameList.RUNE_DEBUFFER_BOLA);
                            string message2 = message.Replace("{runename}", runePack.name);

                            if (node == enemy)
                            {
                                // An enemy holder has its cast interrupted with buf.probability
                                // percent chance, and only while a monster skill is active; a
                                // failed roll still leaves checkResult true, so the icon flashes.
                                if (monsterSkillAction && (buf.probability >= GlobatData.dice100()))
                                {
                                    //中斷施放怪物技能
                                    currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                                    monsterSkillAlreadyApply = true;
                                    clearSkillIcon();
                                    monsterSkillBtn.SetActive(false);
                                    displayFloatingMessage(message2);
                                    audio_manager.playRuneSoundClip
                                        (audio_manager.RuneSoundList.hit_bash);
                                }
                            }

                            else
                            {
                                // A bola held by the player never interrupts anything here and
                                // never flashes its icon.
                                checkResult = false;
                            }
                        }

                        else
                        {
                            checkResult = false;
                        }

                        break;

                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB:
                        buf.ExistTime++;

                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            randomMagicBombPos();
                        }

                        // checkResult is cleared whether or not the bomb positions were shuffled,
                        // so this debuffer never flashes its icon from this method.
                        checkResult = false;
                        break;

                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_STATIC_ELECTRIC:
                        buf.ExistTime++;

                        // On a firing tick nothing happens but checkResult stays true, so the
                        // static electric icon still flashes once per interval.
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                        }

                        else
                        {
                            checkResult = false;
                        }

                        break;
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_MYCONID_STEW:
                        // 蘑菇汁: 觸發特殊技時(prob)暈眩(數值x3)1回合
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The daze needs both a successful roll against buf.probability and a
                            // myconid-type enemy; the roll comes first, so the dice is used even
                            // when the type does not match.
                            if (buf.probability > GlobatData.dice100() && enemy.Type == Monster.MonsterType.MONSTER_TYPE_MYCONID)
                            {
                                // sflg_foodDaze is a single scene flag shared by the stew,
                                // casserole and charm entries; a later entry failing in the same
                                // tick sets it back to false.
                                sflg_foodDaze = true;
                                addParticle("Particle_HeartEat");

                                displayFloatingMessage(Localization.Get("Combat_MessageFoodDaze"));
                                if (monsterSkillAction)
                                {
                                    //中斷施放怪物技能
                                    currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                                    monsterSkillAlreadyApply = true;
                                    clearSkillIcon();
                                    monsterSkillBtn.SetActive(false);
                                }
                            }
                            else
                            {
                                // A failed roll or an enemy of the wrong type clears the food daze
                                // flag on each firing tick, so the flag reflects only the latest
                                // firing.
                                sflg_foodDaze = false;
                            }

                        }
                        else
                        {
                            checkResult = false;
                        }

                        break;
                    // 器官燉鍋
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_ORGAN_CASSEROLE:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            Debug.Log("buffer.probability = " + buf.probability);
                            // Same rule as the mushroom stew, but it needs a magic-creature enemy.
                            if (buf.probability > GlobatData.dice100() && enemy.Type == Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE)
                            {
                                sflg_foodDaze = true;
                                addParticle("Particle_HeartEat");

                                displayFloatingMessage(Localization.Get("Combat_MessageFoodDaze"));
                                if (monsterSkillAction)
                                {
                                    //中斷施放怪物技能
                                    currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                                    monsterSkillAlreadyApply = true;
                                    clearSkillIcon();
                                    monsterSkillBtn.SetActive(false);
                                }
                            }
                            else
                            {
                                sflg_foodDaze = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_CHARM:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            Debug.Log("RUNE_DEBUFFER_DUR_CHARM buffer.probability = " + buf.probability);
                            // The charm uses the same food daze flag and needs a humanoid enemy,
                            // with a heart-charm particle and its own message.
                            if (buf.probability > GlobatData.dice100() && enemy.Type == Monster.MonsterType.MONSTER_TYPE_HUMANOID)
                            {
                                sflg_foodDaze = true;
                                addParticle("Particle_HeartCharm");
                                

                                displayFloatingMessage(Localization.Get("Combat_MessageCharmed"));
                                if (monsterSkillAction)
                                {
                                    //中斷施放怪物技能
                                    currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                                    monsterSkillAlreadyApply = true;
                                    clearSkillIcon();
                                    monsterSkillBtn.SetActive(false);
                                }
                            }
                            else
                            {
                                sflg_foodDaze = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;
                        
                    case Rune.RuneGameList.RUNE_DEBUFFER_DUR_BAIT:
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            Debug.Log("RUNE_DEBUFFER_DUR_CHARM buffer.probability = " + buf.probability);
                            // Bait has no enemy type check; only the roll against buf.probability
                            // decides it, and its result goes into a separate flag, sflg_baitDaze.
                            if (buf.probability > GlobatData.dice100())
                            {
                                sflg_baitDaze = true;
                                addParticle("Particle_Bait");


                                displayFloatingMessage(Localization.Get("Combat_MessageBait"));
                                if (monsterSkillAction)
                                {
                                    //中斷施放怪物技能
                                    currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                                    monsterSkillAlreadyApply = true;
                                    clearSkillIcon();
                                    monsterSkillBtn.SetActive(false);
                                }
                            }
                            else
                            {
                                sflg_baitDaze = false;
                            }
                        }
                        else
                        {
                            checkResult = false;
                        }
                        break;

                    case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MIND_CRUSHING:
                        // ExistTime is incremented here like the other timed entries, so this
                        // fires once per timeInterval ticks.
                        buf.ExistTime++;
                        if (buf.ExistTime % buf.timeInterval == 0)
                        {
                            // The player's skills are read fresh on each firing; null slots in the
                            // returned array are skipped.
                            Skill[] skillSet = getPlayerAllSkill();
                            int coolDownCount = 0;

                            foreach (Skill skillInArray in skillSet)
                            {
                                if (skillInArray != null)
                                {
                                    Debug.Log("skillInArray.coolDownCurrent = " + skillInArray.coolDownCurrent);
                                    // Only skills whose cooldown has run out count, each adding
                                    // the cost of its first rune, enhanced to its level; two ready
                                    // skills with costs 3 and 4 give 7.
                                    if (skillInArray.coolDownCurrent <= 0) { coolDownCount += (int)(Rune.getEnhancedRune(skillInArray.r1, skillInArray.r1Lv).cost); }
                                }
                            }

                            // The damage is buf.power times the total; with power 5 and a total of
                            // 7 it deals 35, and with no ready skills it deals 0.
                            damageTarget(false, node, (uint)(buf.power * coolDownCount), null, buf);
                        }
                        else { checkResult = false; }

                        break;

                    //***** default *****
                    default:
                        // Debuffers not listed here are neither advanced nor highlighted.
                        checkResult = false;
                        break;
                }

                // Same rule as in the buff pass: the icon is flashed for the holder only when the
                // debuffer acted this tick.
                if (checkResult == true) { spotBufIcon(buf, node); }
            }
        }
    }
    #endregion
}
