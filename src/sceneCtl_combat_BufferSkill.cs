/*
 * Resolves combat effects that come from rune buffers and debuffers: what happens when a buffer
 * ends, what a blocked or dodged attack triggers, and how much extra power a skill gains from
 * counters and the caster's buffers. The block and dodge handlers first react to the attacking
 * rune itself, then walk the target's and caster's buffer and debuffer lists, and flash the icon
 * of each buffer that fired through spotBufIcon. Many effects are started as coroutines so that
 * damage, messages and new buffers land after the attack animation's hpChangeDelay. Scene fields
 * such as gBlockChargeDamage, gSigilChargeNumber, SpellPiercingNum and
 * unstableGunpowderBlockNumber carry counts between calls. New buffers go through
 * addBufferToTarget, which uses the rune ID range to pick the debuffer list or the buffer list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class sceneCtl_combat : MonoBehaviour {
    /// <summary>
    /// Applies the closing effect of a buffer that has just ended, chosen by the buffer's rune ID;
    /// IDs without a case do nothing. Some cases act on the scene's enemy and player fields
    /// directly rather than on target.
    /// </summary>
    public void check_END_Buffer (Buffer buf, Player target) {
        switch (buf.ID) {
        case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SELF_DESTRUCTION:
            {
                displayWarningMessage (Localization.Get ("Combat_MessageSelfDestructionEND"));
                string effectparticlePath1 = "Particle/Particle_SelfExplosion";
                StartCoroutine (addParticleDelay (effectparticlePath1, monsterContainer, 0f));
                // The enemy is dealt its current HP minus one and the player the buffer's power.
                // With the enemy at 50 HP, the first call passes 49.
                damageTarget (false, enemy, (uint)(enemy.hp - 1), null, buf);
                damageTarget (false, player, (uint)buf.power, null, buf);
            } break;
        case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_GOBLIN_BOMB:
            {
                displayNormalMessage (Localization.Get ("Buffer_MessageGoblinBombExplosion"));
                string explosionParticlePath = "Particle/Particle_Explosion";
                GameObject explosionParticleObj = (GameObject)Resources.Load (explosionParticlePath);
                // Unlike self destruction, this particle is parented under the player's buffer
                // container and not the monster container.
                NGUITools.AddChild (playerBufferContainer, explosionParticleObj);
                audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_goblin_mine);
                damageTarget (false, target, (uint)buf.power, null, buf);
            } break;
        case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_METAMORPHOSIS:
            // Void form on the target triggers a blue eye magic recovery on the player before the
            // metamorphosis changes are applied.
            if (Buffer.checkHasBuffer (target, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_VOID_FORM)) {
                recoverySkill (Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE, player);
            }
            // Speed halves on every metamorphosis end and is floored at 0.4. For example 1.0
            // becomes 0.5, and 0.5 becomes 0.25, which is clamped to 0.4.
            enemy.speed = enemy.speed / 2f;
            if (enemy.speed < 0.4f) {
                enemy.speed = 0.4f;
            }
            // One value, the buffer's probability, is fed to all four ability calls.
            float tmpProbability = (float)buf.probability;
            setAbilityValue (target, playerAbility.ABILITY_CRITICAL, tmpProbability, false);
            setAbilityValue (target, playerAbility.ABILITY_HIT_RATE, tmpProbability, false);
            setAbilityValue (target, playerAbility.ABILITY_BLOCK, tmpProbability, false);
            setAbilityValue (target, playerAbility.ABILITY_DODGE, tmpProbability, false);
            displayFloatingMessage (Localization.Get ("Combat_MessageEnemyAttackUp"));
            string effectparticlePath = "Screen_Combat/runeEffect/combatEffect_Metamorphosis";
            GameObject effectParticleObj_01 = (GameObject)Resources.Load (effectparticlePath);
            NGUITools.AddChild (gRoot, effectParticleObj_01);
            // The monster texture becomes 0.2 more opaque each time this case runs.
            monsterImage.GetComponent<UITexture> ().alpha += 0.2f;
            break;
        case Rune.RuneGameList.RUNE_MON_DEBUFFER_END_ARREST:
            // Capture needs the player's dodge to be strictly below the enemy's hit rate, so equal
            // values give no capture.
            if (player.dodge < enemy.hitRate) {
                addBufferToTarget (target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE, buf.LV, false);
            }
            break;
        case Rune.RuneGameList.RUNE_BUFFER_OTH_BLOCK_CHARGE:
            // Releases the damage stored by block charge, and only when the player holds it. The
            // stored total is scaled by the buffer's probability as a percent: 200 stored at 50
            // gives 100, dealt to the enemy after 0.5 s. The counter is then zeroed so the next
            // charge starts from nothing.
            if (gBlockChargeDamage >= 0 && target == player) {
                uint _damage = (uint)(gBlockChargeDamage * buf.probability / 100f);
                StartCoroutine (damageTargetDelay (true, enemy, _damage, null, buf, 0.5f));
                addParticle ("EffectP_BlockCharge");
                displayFloatingMessage (Localization.Get ("Combat_MessageBlockChargeEnd"));
                gBlockChargeDamage = 0;
            }
            break;
        case Rune.RuneGameList.RUNE_DEBUFFER_DUR_INCANTATION:
            // The target loses half of its current HP, but only while AttachedObj is set;
            // otherwise the ending has no effect.
            if (AttachedObj != null) {
                damageTarget (false, target, (uint)(target.hp / 2f), null, buf);
                addParticle ("EffectP_Incantation");
                ShakeSmall ();
            }
            break;
        case Rune.RuneGameList.RUNE_MON_BUFFER_RIP:
            addParticle ("EffectP_RestInPeace");
            // Passes the negated player max HP to setPlayerHPWait with a 4 second wait.
            StartCoroutine (setPlayerHPWait (-player.maxHp, 4f));
            break;
        case Rune.RuneGameList.RUNE_BUFFER_ECLOSION:
            // Makes the same four ability calls as metamorphosis, with no speed, alpha or message
            // changes.
            float _eclosionProb = (float)buf.probability;
            setAbilityValue (target, playerAbility.ABILITY_HIT_RATE, _eclosionProb, false);
            setAbilityValue (target, playerAbility.ABILITY_DODGE, _eclosionProb, false);
            setAbilityValue (target, playerAbility.ABILITY_CRITICAL, _eclosionProb, false);
            setAbilityValue (target, playerAbility.ABILITY_BLOCK, _eclosionProb, false);
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Handles a blocked attack. caster is the attacker, target the blocker and damage the amount
    /// blocked. The steps run in order: effects of the attacking rune itself, then the target's
    /// buffers, then the caster's buffers, then the caster's debuffers.
    /// </summary>
    private void check_BLK_Buffer (Player caster, Player target, Skill skill, uint damage) {
        // The flag records whether the current buffer fired, so only buffers that had an effect
        // get their icon flashed.
        bool _hasBufFlg = true;
        bool _casterIsPlayer = caster == player ? true : false;
        //enemy
        if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_RUDE_ATTACK) {
            // A blocked rude attack gives the attacker itself a level 1 daze after the fixed 0.25
            // s delay.
            StartCoroutine (addDelayBufferToTarget (caster, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, false));
        } else if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_BITE
            || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_CLAW) {
            // Prehistoric bite and claw hurt the wyrm itself when blocked, through setEnemyHP with
            // a value taken from the base rune's probability.
            addParticle ("EffectP_WyrmHurtSelf");
            setEnemyHP ((long)((uint)Rune.getBaseRune (skill.r1).probability * ulong.MaxValue));
        } else if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_POISON_ARROW) {
            // The attacker is poisoned at its own attack rune's level, timed against the attack
            // animation by addBufferAfterAttack.
            StartCoroutine (addBufferAfterAttack (caster, skill.r1, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON, skill.r1Lv, _casterIsPlayer));
        }
        // A blocked golden dart still pays out. The enhanced rune power for this level goes into
        // the message's <power> slot, is added to additionGold and is emitted as that many gold
        // particles.
        if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_GOLDEN_DART) {
            int _power = (int)(Rune.getEnhancedRune (skill.r1, skill.r1Lv).power);
            string _msg = Localization.Get ("Combat_MessageGoldDart");
            _msg = fillRuneNameInString (_msg, skill.r1);
            _msg = _msg.Replace ("<power>", _power.ToString ());
            displayFloatingMessage (_msg);
            additionGold += _power;
            this.emitGoldParticle (_power);
            StartCoroutine (audio_manager.playUISoundClipDelay (audio_manager.SoundList.particle_gold, 0.5f));
        }
        // The blocker's own buffers react to the block.
        foreach (Buffer buf in target.buf) {
            switch (buf.ID) {
                //enemy
            case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_COUNTER_ATTACK:
                // Counter attack returns the buffer's power to the attacker. The message waits for
                // the player's attack animation hpChangeDelay when the player attacked, and 0.25 s
                // otherwise.
                StartCoroutine (damageTargetAfterAttack (false, caster, (uint)buf.power, null, buf));
                float tmpDelay = 0.25f;
                if (_casterIsPlayer) {
                    tmpDelay = Rune.getRuneAnimateScript (skill.r1).hpChangeDelay;
                }
                StartCoroutine (displayNormalMessageDelay (Localization.Get ("Buffer_MessageReflaceDamage"), tmpDelay));
                break;
                //enemy
            case Rune.RuneGameList.RUNE_MON_BUFFER_DOG_STRIKE_BACK:
                // Strike back uses the blocker's blocking stat as the damage it returns.
                StartCoroutine (damageTargetAfterAttack (false, caster, (uint)target.blocking, null, buf));
                break;
                //PC
            case Rune.RuneGameList.RUNE_BUFFER_OTH_DEFEND_STANCE:
                // Heals the blocker by probability percent of its max HP: 400 max HP at 10 heals
                // 40.
                uint _healValue = (uint)(target.maxHp * ((float)buf.probability / 100f));
                healTarget (target, _healValue, buf);
                break;
                //enemy
            case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_SPIKED_SHIELD:
                Debug.Log ("damage = " + damage);
                // Returns probability percent of the blocked damage to the attacker. For example
                // 120 blocked at 25 gives 30, and the fraction is dropped by the uint cast.
                float _convertDamage = (float)damage * ((float)buf.probability / 100f);
                StartCoroutine (damageTargetAfterAttack (false, caster, (uint)_convertDamage, null, buf));
                float tmpDelay2 = 0.25f;
                if (_casterIsPlayer) {
                    tmpDelay2 = Rune.getRuneAnimateScript (skill.r1).hpChangeDelay;
                }
                StartCoroutine (displayFloatingMessageDelay (Localization.Get ("Buffer_MessageReturn"), tmpDelay2));
                break;
                //enemy
            case Rune.RuneGameList.RUNEG_EYE_OUTSIDER_WHITE:
            // Either of these buffers on the blocker gives the attacker a level 2 daze after the
            // attack animation.
            case Rune.RuneGameList.RUNE_BUFFER_SHIELD_SMASH:
                StartCoroutine (addBufferAfterAttack (caster, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 2, _casterIsPlayer));
                break;
            case Rune.RuneGameList.RUNE_BUFFER_OTH_BLOCK_CHARGE:
                // Blocked damage only builds up when the player holds the buffer. The total is
                // released by check_END_Buffer. If the enemy holds it, nothing is stored and no
                // icon is shown.
                if (target == player) {
                    gBlockChargeDamage += (int)damage;
                    string _blockChargeDamge = Localization.Get ("Combat_MessageBlockChargeAddDamage");
                    _blockChargeDamge = _blockChargeDamge.Replace ("{damage}", gBlockChargeDamage.ToString ());
                    displayFloatingMessage (_blockChargeDamge);
                } else {
                    _hasBufFlg = false;
                }
                break;
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf, target);
            }
        }
        //enemy
        foreach (Buffer buf2 in caster.buf) {
            // From this loop on, the flag is reset before each buffer.
            _hasBufFlg = true;
            switch (buf2.ID) {
            case Rune.RuneGameList.RUNE_MON_BUFFER_BLK_POWER_STRENGTH:
                Debug.Log ("RUNE_MON_BUFFER_BLK_POWER_STRENGTH trigger");
                // The attacker's own power strength buffer dazes the blocker at level 2.
                StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 2, _casterIsPlayer));
                break;
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf2, caster);
            }
        }
        foreach (Buffer buf2 in caster.debuf) {
            _hasBufFlg = true;
            switch (buf2.ID) {
                //enemy
            case Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_COWARDLY:
                // An attacker carrying cowardly gets a level 1 fluster after 0.25 s.
                StartCoroutine (addDelayBufferToTarget (caster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_FLUSTER, 1, false));
                break;
                //PC
            case Rune.RuneGameList.RUNE_DEBUFFER_UNSTABLE_GUNPOWDER:
                // Counts blocks of attacks made by an enemy carrying this debuff. On every third
                // block (3, 6, 9 and so on) the enemy takes the debuff's power and the debuff is
                // removed 0.5 s later. The counter is a scene field and isn't reset here.
                if (!_casterIsPlayer) {
                    unstableGunpowderBlockNumber++;
                    if (unstableGunpowderBlockNumber % 3 == 0) {
                        string _unstableMessage = Localization.Get ("Buffer_MessageMagicBomeExplosion");
                        displayFloatingMessage (_unstableMessage);
                        addParticle ("Particle_UnstableGunpowder");
                        StartCoroutine (damageTargetAfterAttack (false, caster, (uint)buf2.power, null, buf2));
                        // delay 動作の終了を待ってから buff を解除
                        StartCoroutine (removeBufferDelay(Rune.RuneGameList.RUNE_DEBUFFER_UNSTABLE_GUNPOWDER, caster, 0.5f));
                    }
                } else {
                    _hasBufFlg = false;
                }
                break;
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf2, caster);
            }
        }
    }

    /// <summary>
    /// Handles a dodged attack, with caster as the attacker and target as the dodger. The layout
    /// matches check_BLK_Buffer: first the attacking rune's own effect, then the dodger's buffers,
    /// the attacker's buffers and the dodger's debuffers.
    /// </summary>
    private void check_DOG_Buffer (Player caster, Player target, Skill skill, uint damage) {
        bool _hasBufFlg = true;
        // Rude attack and the prehistoric attacks have the same self effects on a dodge as on a
        // block.
        if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_RUDE_ATTACK) {
            StartCoroutine (addDelayBufferToTarget (caster, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, false));
        } else if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_BITE
            || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_CLAW) {
            addParticle ("EffectP_WyrmHurtSelf");
            setEnemyHP ((long)((uint)Rune.getBaseRune (skill.r1).probability * ulong.MaxValue));
        }
        foreach (Buffer buf in target.buf) {
            switch (buf.ID) {
                //enemy
            case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SHADOWY:
                // A dodger with shadowy gains a level 1 ultrasonic buffer after 0.25 s.
                StartCoroutine (addDelayBufferToTarget (target, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_ULTRASONIC, 1, false));
                break;
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf, target);
            }
        }
        foreach (Buffer buf in caster.buf) {
            _hasBufFlg = true;
            switch (buf.ID) {
                //PC
            case Rune.RuneGameList.RUNE_BUFFER_WRATH_OF_OGRE:
                // Fires only when the dodged skill is an attack-group rune whose base type is 0.
                // The attacker holding the buffer then dazes itself, and casterIsPlayer is passed
                // as true.
                if (Rune.runeIsAttackGroup (skill.r1) && Rune.getBaseRune (skill.r1).Type == 0) {
                    string _mess = Localization.Get ("Combat_MessageSpikeTrapDaze");
                    _mess = fillRuneNameInString (_mess, Rune.RuneGameList.RUNE_BUFFER_WRATH_OF_OGRE);
                    displayFloatingMessage (_mess);
                    StartCoroutine (addDelayBufferToTarget (caster, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, true));
                } else {
                    _hasBufFlg = false;
                }
                break;
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf, caster);
            }
        }
        foreach (Buffer buf in target.debuf) {
            _hasBufFlg = true;
            switch (buf.ID) {
                //enemy
            case Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_NEURASTHENIA:
                // A dodger carrying neurasthenia takes the debuff's power as damage after the
                // attack.
                StartCoroutine (damageTargetAfterAttack (false, target, (uint)buf.power, null, buf));
                break;
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf, target);
            }
        }
    }

    /// <summary>
    /// Returns the extra power added to a skill. The first part depends on the attack rune and
    /// scene counters. Several of those cases scale their result by the element effect against the
    /// enemy's crystal type. Bonuses from the caster's buffers are then added on top without
    /// element scaling. Unmatched runes and buffers contribute 0.
    /// </summary>
    private int check_SKI_power_Buffer(Player caster, Player target, Skill skill) {
        int _power = 0;
        bool _hasBufFlg = true;
        uint _secondID = 0;
        switch (skill.r1) {
        case Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POWER_ATTACK:
            // Power attack only gains power when the caster is at full HP. Combat master raises it
            // by its probability as a percent: 30 power at 50 becomes 45.
            if (caster.hp == caster.maxHp) {
                _power += (int)(Rune.getEnhancedRune (skill.r1, skill.r1Lv).power);
                Buffer _buf = Buffer.getBuffer (caster, Rune.RuneGameList.RUNES_BUFFER_COMBAT_MASTER);
                float _tmpPow = (float)_power;
                if (_buf != null) {
                    _tmpPow = _tmpPow + (_tmpPow * (_buf.probability / 100f));
                    _power = (int)_tmpPow;
                }
            }
            break;
        case Rune.RuneGameList.RUNE_ATTACK_DMG_DUEL_BLADE:
            // Counts the attack-group runes across all six slots and subtracts one for this blade
            // itself. With 3 attack runes and probability 10, the bonus is 2 × 10 = 20 before
            // element scaling.
            uint _num = 0;
            Skill[] skillGroup1 = getPlayerAllSkill ();
            foreach (Skill tmpSkill in skillGroup1) {
                if (Rune.runeIsAttackGroup (tmpSkill.r1)) {
                    _num++;
                }
            }
            _num--;
            _power += (int)(Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability) * (int)_num;
            _power = (int)((float)_power * Buffer.getElementEffectValue (skill, enemy.crystalType));
            break;
        case Rune.RuneGameList.RUNE_ATTACK_EFT_NEGATIVE_SLASH:
            // Negative slash grows with the target's debuff count, and positive slash below with
            // the caster's buff count. For example 3 debuffs at probability 15 give 45 before
            // element scaling.
            _power += (int)(Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability) * target.debuf.Count;
            _power = (int)((float)_power * Buffer.getElementEffectValue (skill, enemy.crystalType));
            break;
        case Rune.RuneGameList.RUNE_ATTACK_EFT_POSITIVE_SLASH:
            _power += (int)(Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability) * caster.buf.Count;
            _power = (int)((float)_power * Buffer.getElementEffectValue (skill, enemy.crystalType));
            break;
        case Rune.RuneGameList.RUNE_ATTACK_DMG_SPELL_PIERCING:
            // Consecutive spell piercing casts stack. The first cast resets the counter to 1 with
            // no bonus, and later casts give probability × 1, × 2 and so on.
            // LastSkillIDForSpellPiercing is only read here, not set.
            if (LastSkillIDForSpellPiercing == Rune.RuneGameList.RUNE_ATTACK_DMG_SPELL_PIERCING) {
                _power += (int)(Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability) * SpellPiercingNum;
                SpellPiercingNum++;
            } else {
                SpellPiercingNum = 1;
            }
            break;
        case Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_CHARGE:
            // Sigil charge consumes its stored count, giving probability × count before element
            // scaling, then clears the count. With a count of 0 it adds nothing.
            if (gSigilChargeNumber > 0) {
                _power += (int)(Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability) * gSigilChargeNumber;
                _power = (int)((float)_power * Buffer.getElementEffectValue (skill, enemy.crystalType));
                gSigilChargeNumber = 0;
            }
            break;
        case Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER:
            // The running hammer bonus is read as it stands and isn't reset here.
            _power += hammerTotalAttackBonusDamage;
            _power = (int)((float)_power * Buffer.getElementEffectValue (skill, enemy.crystalType));
            break;
        default:
            break;
        }
        //enemy
        foreach (Buffer buf in target.buf) {
            switch (buf.ID) {
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf, target);
            }
        }
        foreach (Buffer buf2 in caster.buf) {
            _hasBufFlg = true;
            switch (buf2.ID) {
                //PC
            case Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM:
                if (skill.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_SK_AIM_ATTACK) {
                    // Aim adds the caster's hit rate scaled by the rune's probability, rounded up:
                    // 37 hit rate at 20 gives 7.4, so 8.
                    _power += Mathf.CeilToInt ((float)caster.hitRate * (Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability / 100f));
                } else {
                    _hasBufFlg = false;
                }
                break;
            case Rune.RuneGameList.RUNES_BUFFER_OGRE_POWER:
                // For the listed runes, ogre power adds the sum of the caster's dodge, blocking,
                // critical and hit rate. Arcane master below does the same for its own runes.
                if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_MACE
                    || skill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_SMASH_FIST
                    || skill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BATTLE_AXE) {
                    int _oPower = (int)caster.dodge;
                    _oPower += (int)caster.blocking;
                    _oPower += (int)caster.critical;
                    _oPower += (int)caster.hitRate;
                    _power += _oPower;
                } else {
                    _hasBufFlg = false;
                }
                break;
            case Rune.RuneGameList.RUNES_BUFFER_ARCANE_MASTER:
                if (skill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FROST_BOLT
                    || skill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ARROW
                    || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITTER_COLD) {
                    int _aPower = (int)caster.dodge;
                    _aPower += (int)caster.blocking;
                    _aPower += (int)caster.critical;
                    _aPower += (int)caster.hitRate;
                    _power += _aPower;
                } else {
                    _hasBufFlg = false;
                }
                break;
                //PC
            case Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS:
                // For bless blade, when the bless buffer isn't a still buffer, the bonus is the
                // buffer's elapsed duration. Below rune level 20 it also sets _secondID, which
                // triggers removeBufferForSkill once the loop is done.
                if (skill.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BLESS_BLADE && !buf2.isStillBuffer) {
                    _power += (int)(buf2.TotalDuration - buf2.CurrentDuration);
                    if (skill.r1Lv < 20) {
                        _secondID = 3013;
                    }
                } else {
                    _hasBufFlg = false;
                }
                break;
            case Rune.RuneGameList.RUNE_BUFFER_OTH_SPELL_CHARGE:
                // Player only: adds probability times the number of slotted attack runes whose
                // base type is magical damage. For example 2 such runes at 5 add 10.
                if (caster == player) {
                    uint _aSkillNum = 0;
                    Skill[] skillGroup2 = getPlayerAllSkill ();
                    foreach (Skill tmpSkill in skillGroup2) {
                        if (Rune.runeIsAttackGroup (tmpSkill.r1) && Rune.getBaseRune(tmpSkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE) {
                            _aSkillNum++;
                        }
                    }
                    _power += (int)buf2.probability * (int)_aSkillNum;
                } else {
                    _hasBufFlg = false;
                }
                break;
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf2, caster);
            }
        }
        // Runs after the caster.buf loop has finished, so any change it makes to the caster's
        // buffers doesn't happen while that list is being enumerated.
        if (_secondID != 0) {
            removeBufferForSkill (skill.r1, caster);
        }
        foreach (Buffer buf3 in target.debuf) {
            _hasBufFlg = true;
            switch (buf3.ID) {
                // PC
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf3, target);
            }
        }
        foreach (Buffer buf4 in caster.debuf) {
            _hasBufFlg = true;
            switch (buf4.ID) {
                // PC
            default:
                _hasBufFlg = false;
                break;
            }
            if (_hasBufFlg) {
                spotBufIcon (buf4, caster);
            }
        }

        return _power;
    }

    /// <summary>
    /// Collects the six skill slots in fixed order. Entries can be null, which the visible and
    /// cooldown filters below check for.
    /// </summary>
    private Skill[] getPlayerAllSkill () {
        Skill[] _skillAll = { player.skill01,
            player.skill02,
            player.skill03,
            player.skill04,
            player.skill05,
            player.skill06,
        };
        return _skillAll;
    }

    /// <summary>
    /// Keeps the skills whose rune ID is nonzero, in slot order: slots 1 and 4 filled give [slot1,
    /// slot4]. The result starts as a one-element array, so when nothing qualifies it has length 1
    /// and holds null.
    /// </summary>
    private Skill[] getPlayerVisibleSkill () {
        Skill[] _skillVisible = new Skill[1];
        Skill[] skillAll = getPlayerAllSkill ();
        foreach (Skill skl in skillAll) {
            if (skl != null && (int)skl.r1 != 0) {
                if (_skillVisible [0] == null) {
                    _skillVisible [0] = skl;
                } else {
                    _skillVisible = _skillVisible.AddItemToArray (skl);
                }
            }
        }
        return _skillVisible;
    }

    /// <summary>
    /// Uses the same pattern for skills with cooldown still running. When none qualify it also
    /// returns one null entry.
    /// </summary>
    private Skill[] getPlayerCooldownSkill () {
        Skill[] _skillCooldown = new Skill[1];
        Skill[] skillAll = getPlayerAllSkill ();
        foreach (Skill skl in skillAll) {
            if (skl != null && skl.coolDownCurrent > 0) {
                if (_skillCooldown [0] == null) {
                    _skillCooldown [0] = skl;
                } else {
                    _skillCooldown = _skillCooldown.AddItemToArray (skl);
                }
            }
        }
        return _skillCooldown;
    }

    /// <summary>
    /// Removes buffers (flag true) or debuffers (flag false) from caster when a combat event
    /// occurs. The event type and the flag together pick the ID list. Several lists are empty, so
    /// those pairs remove nothing. Unknown event types log an error and return without changes.
    /// </summary>
    private void removeBufferBySkill(Rune.RuneGameList skillType, bool removeBufferFlg, Player caster) {
        List<Buffer> _bufArray;
        Rune.RuneGameList[] _removeList;

        List<Buffer> _waitRemoveBuffList = new List<Buffer>();
        Rune.RuneGameList[] _removeBufList_1_Attack = new Rune.RuneGameList[0];
        Rune.RuneGameList[] _removeBufList_1_BeAttacked = { Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MD_BRUTAL,
            Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_DISAPPEAR,
            Rune.RuneGameList.RUNE_BUFFER_OTH_PREY_TRIGGER,
            Rune.RuneGameList.RUNE_MON_BUFFER_OTH_TWISTED_BODY,
            Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_HIBERNATE
        };
        Rune.RuneGameList[] _removeBufList_1_Attack_unEffectbuf = new Rune.RuneGameList[0];
        Rune.RuneGameList[] _removeBufList_5_Debuffer = new Rune.RuneGameList[0];
        Rune.RuneGameList[] _removeBufList_2_Heal = new Rune.RuneGameList[0];
        Rune.RuneGameList[] _removeBufList_6_StillDebuff = new Rune.RuneGameList[0];
        Rune.RuneGameList[] _removeBufList_4_Finish = new Rune.RuneGameList[0];
        Rune.RuneGameList[] _removeDebuffList_1_BeAttacked_unEffectbuf = new Rune.RuneGameList[] { Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_VINE };
        Rune.RuneGameList[] _removeDebuffList_2_Heal_unEffectbuf = new Rune.RuneGameList[] { Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING };
        Rune.RuneGameList[] _removeDebuffList_4_Finish_unEffectbuf = new Rune.RuneGameList[] { Rune.RuneGameList.RUNE_DEBUFFER_OTH_FOOLISH_WISH };

        switch (skillType) {
        case Rune.RuneGameList.RUNE_GROUP_1_ATTACK:
            _removeList = removeBufferFlg ? _removeBufList_1_Attack : _removeBufList_1_Attack_unEffectbuf;
            break;
        case Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER:
            _removeList = removeBufferFlg ? _removeBufList_5_Debuffer : _removeBufList_6_StillDebuff;
            break;
        case Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED:
            _removeList = removeBufferFlg ? _removeBufList_1_BeAttacked : _removeDebuffList_1_BeAttacked_unEffectbuf;
            break;
        case Rune.RuneGameList.RUNE_GROUP_2_HEAL:
            _removeList = removeBufferFlg ? _removeBufList_2_Heal : _removeDebuffList_2_Heal_unEffectbuf;
            break;
        case Rune.RuneGameList.COMBAT_EVENT_RUNE_CAST_FINISH:
            _removeList = removeBufferFlg ? _removeBufList_4_Finish : _removeDebuffList_4_Finish_unEffectbuf;
            break;
        default:
            Debug.LogError ("removeBufferBySkill : Undefine skill type " + skillType.ToString ());
            return;
        }
        if (removeBufferFlg) {
            _bufArray = caster.buf;
        } else {
            _bufArray = caster.debuf;
        }
        bool _btnPtn;

        // The value passed to check_DIR_Buffer is false when the enemy owns the buffers and true
        // otherwise.
        if (caster == enemy) {
            _btnPtn = false;
        } else {
            _btnPtn = true;
        }
        // Matches are collected first and removed in a second pass, so removeBuffer doesn't change
        // the list while it is being enumerated. Still buffers are never removed here.
        // check_DIR_Buffer runs for each match, with false as the last argument, before it is
        // removed.
        foreach (Buffer _buf1 in _bufArray) {
            foreach (Rune.RuneGameList _remove in _removeList) {
                if (_buf1.ID == _remove && !_buf1.isStillBuffer) {
                    _waitRemoveBuffList.Add (_buf1);
                }
            }
        }
        foreach (Buffer _buf2 in _waitRemoveBuffList) {
            check_DIR_Buffer (_buf2, caster, _btnPtn, false);
            removeBuffer (_buf2.ID, caster);
        }
    }

    /// <summary>
    /// Waits for the attack animation's hpChangeDelay, or 0.25 s when the rune has no animation
    /// script, then emits rndValue(1, 3) crystals. The material is chosen from the enemy's original
    /// crystal type only while additionCrystal is 0, with red as the default, so later emissions
    /// reuse it.
    /// </summary>
    private IEnumerator applyCrystalEffectAfterAttack (Rune.RuneGameList attackRuneID) {
        UI2DSpriteAnimationOnce _animScript = Rune.getRuneAnimateScript (attackRuneID);
        float _addDelay = 0.25f;
        if (_animScript != null) {
            _addDelay = _animScript.hpChangeDelay;
        }
        yield return new WaitForSeconds (_addDelay);

        int _crystalNumber = GlobatData.rndValue (1, 3);
        if (additionCrystal == 0) {
            string _resourcePath = "Particle/Material/Crystal_Red";
            switch (enemy.originalCrystalType) {
            case GlobatData.crystalType.CRYSTAL_RED:
                _resourcePath = "Particle/Material/Crystal_Red";
                break;
            case GlobatData.crystalType.CRYSTAL_GREEN:
                _resourcePath = "Particle/Material/Crystal_Green";
                break;
            case GlobatData.crystalType.CRYSTAL_PURPLE:
                _resourcePath = "Particle/Material/Crystal_Purple";
                break;
            case GlobatData.crystalType.CRYSTAL_WHITE:
                _resourcePath = "Particle/Material/Crystal_White";
                break;
            case GlobatData.crystalType.CRYSTAL_YELLOW:
                _resourcePath = "Particle/Material/Crystal_Yellow";
                break;
            case GlobatData.crystalType.CRYSTAL_BLUE:
                _resourcePath = "Particle/Material/Crystal_Blue";
                break;
            }
            Material _obj = (Material)Resources.Load (_resourcePath);
            particleCrystal.renderer.material = _obj;
        }
        particleCrystal.Emit (_crystalNumber);
        additionCrystal += _crystalNumber;
        audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_crystallized);
    }

    /// <summary>
    /// When the player casts, the wait is the attack's hpChangeDelay minus the new rune's
    /// hpChangeDelay, for example 0.8 − 0.3 = 0.5 s. Otherwise it is a fixed 0.25 s.
    /// </summary>
    private IEnumerator addBufferAfterAttack (Player addToTarget, Rune.RuneGameList attackRuneID, Rune.RuneGameList runeID, int runeLV, bool casterIsPlayer) {
        float _addDelay = 0.25f;
        if (casterIsPlayer) {
            _addDelay = Rune.getRuneAnimateScript (attackRuneID).hpChangeDelay - Rune.getRuneAnimateScript (runeID).hpChangeDelay;
        }
        Debug.Log ("addDelay = " + _addDelay);
        yield return new WaitForSeconds (_addDelay);
        addBufferToTarget (addToTarget, runeID, runeLV, casterIsPlayer);
    }

    /// <summary>
    /// Unlike addBufferAfterAttack, the wait is always a fixed 0.25 s, whoever casts.
    /// </summary>
    private IEnumerator addDelayBufferToTarget (Player addToTarget, Rune.RuneGameList runeID, int runeLV, bool casterIsPlayer) {
        float _addDelay = 0.25f;
        Debug.Log ("addDelay = " + _addDelay);
        yield return new WaitForSeconds (_addDelay);
        addBufferToTarget (addToTarget, runeID, runeLV, casterIsPlayer);
    }

    /// <summary>
    /// The rune ID picks the path. IDs above 4000 go to the debuff list, after three checks that
    /// can stop them. IDs from 3001 to 4000 go to the buff list. IDs of 3000 or below add nothing.
    /// check_DIR_Buffer runs only when addBuffer succeeds and the target didn't already hold that
    /// ID.
    /// </summary>
    private void addBufferToTarget (Player addToTarget, Rune.RuneGameList runeID, int runeLV, bool casterIsPlayer = false) {
        // The buffer is built before the range check, with still set to false, a null argument and
        // a red crystal.
        Buffer _newBuf = Buffer.setBufferParameter (runeID, runeLV, false, null, GlobatData.crystalType.CRYSTAL_RED);
        if ((int)runeID > 4000) {
            //對方有免疫詛咒
            if (Buffer.checkHasBuffer (addToTarget, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_CURSE)) {
                Buffer _buf = Buffer.getBuffer (addToTarget, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_CURSE);
                if (_buf.probability > GlobatData.dice100 ()) {
                    spotBufIcon (_buf, addToTarget);
                    if (casterIsPlayer) {
                        displayNormalMessage (Localization.Get ("Buffer_MessageImmunizeCurse"));
                        addParticle ("EffectP_ImmCurse");
                    } else {
                        displayFloatingMessage (Localization.Get ("Buffer_MessageImmunizeCurse"));
                        addParticle ("EffectP_ImmCursePlayer");
                    }
                    return;
                }
            }
            if (Buffer.checkHasBuffer (addToTarget, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_HIBERNATE)) {
                Buffer _buf = Buffer.getBuffer (addToTarget, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_HIBERNATE);
                spotBufIcon (_buf, addToTarget);
                if (casterIsPlayer) {
                    displayNormalMessage (Localization.Get ("Buffer_MessageImmunizeCurse"));
                    addParticle ("EffectP_Hibernate");
                } else {
                    displayFloatingMessage (Localization.Get ("Buffer_MessageImmunizeCurse"));
                    addParticle ("EffectP_Hibernate");
                }
                return;
            }
            // Shadow candle turns the incoming debuff into damage of probability percent of max
            // HP: 20 on 500 max HP deals 100. No debuff is added.
            if (Buffer.checkHasBuffer (addToTarget, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE)) {
                Buffer _buf = Buffer.getBuffer (addToTarget, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE);
                damageTarget (false, addToTarget, (uint)(_buf.probability / 100f * addToTarget.maxHp), null, _buf);
                addParticle ("EffectP_ShadowCandle");
                return;
            }
            bool _addFlg = false;
            bool _hasBufFalg = Buffer.checkHasBuffer (addToTarget, _newBuf.ID);
            _addFlg = addBuffer (_newBuf, addToTarget.debuf);
            if (_addFlg && !_hasBufFalg) {
                check_DIR_Buffer (_newBuf, addToTarget, casterIsPlayer, true);
            }
        } else if ((int)runeID > 3000) {
            bool _addFlg = false;
            bool _hasBufFalg = Buffer.checkHasBuffer (addToTarget, _newBuf.ID);
            _addFlg = addBuffer (_newBuf, addToTarget.buf);
            if (_addFlg && !_hasBufFalg) {
                check_DIR_Buffer (_newBuf, addToTarget, casterIsPlayer, true);
            }
        }
    }

    /// <summary>
    /// Places still buffers by range: IDs 4001 to 65534 go to the debuff list and 3001 to 3999 to
    /// the buff list. Any other ID, including exactly 4000, is only logged. check_DIR_Buffer always
    /// receives false for the caster flag.
    /// </summary>
    private void addStillBufferToTarget (Player addToTarget, Rune.RuneGameList runeID, int runeLV, bool casterIsPlayer) {
        Buffer _newBuf = Buffer.setStillBufferParameter (runeID, runeLV);
        bool _addFlg = false;
        if ((int)_newBuf.ID > 4000 && (int)_newBuf.ID < 65535) {
            _addFlg = addBuffer (_newBuf, addToTarget.debuf);
        } else if ((int)_newBuf.ID > 3000 && (int)_newBuf.ID < 4000) {
            _addFlg = addBuffer (_newBuf, addToTarget.buf);
        } else {
            Debug.Log ("Invalid enemy still buffer ID: " + _newBuf.ID);
        }
        if (_addFlg) {
            check_DIR_Buffer (_newBuf, addToTarget, false, true);
        }
    }

    /// <summary>
    /// idx indexes the button array that matches bufArray. The appear particle is placed at that
    /// button's local position, and IDs of 4000 and above use the debuffer particle. If the prefab
    /// doesn't load, nothing is shown.
    /// </summary>
    private void addBufferParticleEffect (int idx, Buffer buffer, List<Buffer> bufArray) {
        GameObject[] _btnArray = getBtnArrayByBufList (bufArray);

        string _buffissaeParticlePath;
        if ((int)buffer.ID >= 4000) {
            _buffissaeParticlePath = "Particle/Particle_DeBufferAppear";
        } else {
            _buffissaeParticlePath = "Particle/Particle_BufferAppear";
        }

        GameObject _objPaticleEffect = (GameObject)Resources.Load (_buffissaeParticlePath);
        if (_objPaticleEffect != null) {
            GameObject _paticleEffect = NGUITools.AddChild (this.transform.gameObject, _objPaticleEffect);
            _paticleEffect.transform.localPosition = new Vector3 (_btnArray [idx].transform.localPosition.x, _btnArray [idx].transform.localPosition.y, _btnArray [idx].transform.localPosition.z);
        }
    }
}
