/*
 * Runs the secondary effects of an attack that has already landed, in a combat scene where one
 * side is `player` and the other is `enemy`. The single method takes the attacker, the defender,
 * the skill used, the damage dealt and whether it was critical. It checks buffers on both sides,
 * then per-skill rider effects keyed on the skill's first rune, then scans the defender's buffers,
 * the attacker's buffers and the defender's debuffers. Most results are started as coroutines
 * (extra damage, new buffers, delayed particles and messages), so they resolve after this method
 * returns. Some changes are applied at once: ability values, heals, cooldowns and combo flags.
 */
using UnityEngine;
using System;

public partial class sceneCtl_combat : MonoBehaviour {

    /// <summary>
    /// Called once per resolved hit with `damage` as the amount dealt; many branches need `damage
    /// &gt; 0`, so a zero-damage hit mostly triggers effects that don't test damage. The order is:
    /// attacker and defender buffer checks, critical-only checks, the per-rune switch, then the
    /// three buffer and debuffer scans. Effects whose source and receiver are reversed, such as
    /// recoil, crying and lure, hit `caster` instead of `target`.
    /// </summary>
    private int check_AAP_Buffer(Player caster, Player target, Skill attackSkill, int damage, bool critical = false) {
        int triggerType = 0;
        bool actionAfterProcessing = true;
        bool triggerByPlayer = false;
        // True when the attacker is the player object; it is passed on to the buffer helpers to
        // say which side caused the effect, and it picks floating versus normal message styles
        // below.
        triggerByPlayer = (caster == player);

        // The skill's first rune identifies the attack, and both the crystallize/daze hooks and
        // the big switch below key off it.
        Rune.RuneGameList runeID = attackSkill.r1;

        // Crystallize reacts only when the enemy is the one being hit, and only to hits that did
        // damage.
        if (target == enemy && Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_CRYSTALLIZED)) {
            if (damage > 0) {
                StartCoroutine(applyCrystalEffectAfterAttack(runeID));
            }
        }

        // Any one of these four attacker buffers grants the same daze chance; holding more than
        // one still gives a single roll.
        if ((Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNEG_GOD_YELLOW_RED)) || 
            (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNEG_GOD_YELLOW_PURPLE)) ||
            (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNEG_GOD_YELLOW_WHITE)) ||
            (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNEG_GOD_YELLOW_BLUE))) 
        {
            // RUNEG_GOD_YELLOW_WHITE, RUNEG_GOD_YELLOW_BLUE, RUNEG_GOD_YELLOW_RED, RUNEG_GOD_YELLOW_PURPLE
            if (damage > 0) {
                Debug.Log("Check RUNEG_GOD_YELLOW_RED");
                // The daze fires when the roll exceeds 50, and lands on the target at level 1.
                if (GlobatData.dice100() > 50) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                }
            }
        }

        // Zombie sickness spreads from attacker to defender at the attacker's own buffer level. It
        // is not reapplied to a defender that already carries it.
        Buffer pBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_DEBUFFER_ZOMBIE_SICKNESS);
        if (pBuf != null) {
            if (damage > 0 && !Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_DEBUFFER_ZOMBIE_SICKNESS)) {
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_ZOMBIE_SICKNESS, pBuf.LV, triggerByPlayer));
            }
        }

        if (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNEG_GOD_ELDER_YELLOW) ) {
            // RUNEG_GOD_ELDER_YELLOW

            if (damage > 0) {
                Debug.Log("Check RUNEG_GOD_YELLOW_RED");
                // Same daze as the four-colour group above, with a lower bar: any roll over 25
                // succeeds.
                if (GlobatData.dice100() > 25) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                }
            }
        }

        // The bomb is looked up on `player`, not on `caster`, so any damaging hit in either
        // direction sets it off. Its damage is the buffer's power, dealt to the target, and the
        // buffer is then removed so it explodes once.
        if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_PLAYER_BUFFER_DIR_GOBLIN_BOMB)) {
            if (damage > 0) {
                Buffer thisBuf = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_PLAYER_BUFFER_DIR_GOBLIN_BOMB);
                StartCoroutine(damageTargetAfterAttack(false, target, (uint)thisBuf.power, null, thisBuf));
                removeBuffer(Rune.RuneGameList.RUNE_PLAYER_BUFFER_DIR_GOBLIN_BOMB, player);
                // Feedback delay when the enemy attacked is 0.25 + 0.25 = 0.5 s. When the player
                // attacked it is the skill animation's hp-change delay plus 0.25, e.g. 0.6 + 0.25
                // = 0.85 s, so the explosion shows after the hit animation.
                float addDelay = 0.25f;
                String particle = "Particle/Particle_Explosion";
                // The particle spawns on the monster container when the player attacked and on the
                // player's buffer container otherwise, with matching floating or normal message
                // styles.
                if (triggerByPlayer) {
                    addDelay = Rune.getRuneAnimateScript(attackSkill.r1).hpChangeDelay;
                    Debug.Log("addDelay = " + addDelay);
                    addDelay = addDelay + 0.25f;
                    StartCoroutine(displayFloatingMessageDelay(Localization.Get("Buffer_MessageGoblinBombExplosion"), addDelay));
                    StartCoroutine(addParticleDelay(particle, monsterContainer, addDelay));
                } else {
                    addDelay = addDelay + 0.25f;
                    StartCoroutine(displayNormalMessageDelay(Localization.Get("Buffer_MessageGoblinBombExplosion"), addDelay));
                    StartCoroutine(addParticleDelay(particle, playerBufferContainer, addDelay));
                }
                // The sound uses the same delay as the message and particle so all three line up.
                StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.effect_goblin_mine, addDelay));
            }
        }
        // A damaged enemy carrying split spawns a clone, keyed on the attacking rune.
        if (target == enemy && Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_SPLIT)) {
            if (damage > 0) {
                StartCoroutine(createCloneAfterAttack(attackSkill.r1));
            }
        }

        // Recoil sits on the attacker and hurts the attacker for the buffer's power whenever it
        // uses an attack-group rune, whatever the damage dealt.
        Buffer ConterAttackBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_DEBUFFER_OTH_RECOIL);
        if (ConterAttackBuf != null && attackSkill != null && Rune.runeIsAttackGroup(attackSkill.r1)) {
            StartCoroutine(damageTargetAfterAttack(false, caster, (uint)ConterAttackBuf.power, null, ConterAttackBuf));
            spotBufIcon(ConterAttackBuf, caster);
            // At level 20 or more, an enemy attacker also rolls to daze itself; the check passes
            // when probability is at least the roll, so ties succeed.
            if (caster == enemy && ConterAttackBuf.LV >= 20) {
                if (ConterAttackBuf.probability >= GlobatData.dice100()) {
                    string s = Localization.Get("Combat_MessageSpikeTrapDaze");
                    s = fillRuneNameInString(s, Rune.RuneGameList.RUNE_DEBUFFER_OTH_RECOIL);
                    displayFloatingMessage(s);
                    StartCoroutine(addDelayBufferToTarget(caster, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, ConterAttackBuf.LV, true));
                }                
            }
        }

        // A physical-damage attack while sword dance is active calls adjustBufferDuration with the
        // buffer's total duration and flag true. Magical and non-attack runes leave the timer
        // alone.
        Buffer UseAPBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNES_BUFFER_SWORD_DANCE);
        if (UseAPBuf != null) {
            if (Rune.runeIsAttackGroup(attackSkill.r1)) {
                if (Rune.getBaseRune(attackSkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) {
                    adjustBufferDuration(caster, Rune.RuneGameList.RUNES_BUFFER_SWORD_DANCE, UseAPBuf.TotalDuration, true);
                }
            }
        }

        // Crying on the defender punishes big hits: the threshold is that percentage of the
        // defender's max HP. With maxHp 1000 and probability 30, damage must exceed 300.
        Buffer BwrathBuf = Buffer.getBuffer(target, Rune.RuneGameList.RUNE_BUFFER_OTH_CRYING);
        if (BwrathBuf != null) {
            if (damage > (target.maxHp * (BwrathBuf.probability / 100.0f))) {
                if (triggerByPlayer) {
                    addParticle("EffectP_Crying");
                } else {
                    addParticle("EffectP_CryingPlayer");
                }
                // The daze goes back onto the attacker, so the side flag is inverted to credit the
                // defender.
                StartCoroutine(addBufferAfterAttack(caster, attackSkill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, !triggerByPlayer));
                spotBufIcon(BwrathBuf, target);
            }
        }

        // Everything in this block runs only on critical hits.
        if (critical) {
            if (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FANATICISM)) {
                Buffer critualBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FANATICISM);
                // Fanaticism adds a second hit on the target equal to the attacker's critical
                // stat, not to the damage just dealt.
                StartCoroutine(damageTargetAfterAttack(false, target, (uint)caster.critical, null, critualBuf));
                spotBufIcon(critualBuf, caster);
            }

            if (Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_BUFFER_POISON_BLOOD)) {
                Buffer poisonedBuf = Buffer.getBuffer(target, Rune.RuneGameList.RUNE_MON_BUFFER_POISON_BLOOD);
                // Poison blood on the defender poisons the attacker at the defender's buffer
                // level; the side flag is passed as false whichever side attacked.
                StartCoroutine(addBufferAfterAttack(caster, attackSkill.r1, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_POISON, poisonedBuf.LV, false));
                spotBufIcon(poisonedBuf, target);
                // Same delay rule as the goblin bomb: hp-change delay + 0.25 s for player attacks,
                // 0.5 s otherwise, with a different message per side.
                float addDelay = 0.25f;
                if (triggerByPlayer) {
                    addDelay = Rune.getRuneAnimateScript(attackSkill.r1).hpChangeDelay;
                    addDelay = addDelay + 0.25f;
                    StartCoroutine(displayNormalMessageDelay(Localization.Get("Buffer_MessagePoisonBloodEnemy"), addDelay));
                } else {
                    addDelay = addDelay + 0.25f;
                    StartCoroutine(displayFloatingMessageDelay(Localization.Get("Buffer_MessagePoisonBloodPlayer"), addDelay));
                }
            }

            // Overload on the attacker makes each of its crits hurt itself for the buffer's power.
            if (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_OVERLOAD)) {
                Buffer shockedBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_OVERLOAD);
                spotBufIcon(shockedBuf, caster);
                StartCoroutine(damageTargetAfterAttack(false, caster, (uint)shockedBuf.power, null, shockedBuf));
            }

            Buffer bf = Buffer.getBuffer(target, Rune.RuneGameList.RUNE_DEBUFFER_PLAYER_DISTURB);
            // Disturb dazes its own holder (the defender) when the roll is at or below its
            // probability, using the debuffer's level.
            if (bf != null && GlobatData.dice100() <= bf.probability) {
                spotBufIcon(bf, target);
                StartCoroutine(addDelayBufferToTarget(target, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, bf.LV, true));
            }

            Buffer GambleBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_BUFFER_BLOODY_BLADE);
            if (GambleBuf != null) {
                // Bloody blade only reacts to these three sword runes.
                if (attackSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_WP_LONG_SWORD ||
                    attackSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BOARD_SWORD ||
                    attackSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BASTARD_SWORD)
                {
                    if (GambleBuf.probability > GlobatData.dice100()) {
                        // Bonus damage is power percent of the target's max HP. With maxHp 2000
                        // and power 5 that is 100, which is also written into the message's
                        // `<damage>` slot.
                        uint gambleDmg = (uint)((float)target.maxHp * (GambleBuf.power / 100.0f));
                        StartCoroutine(damageTargetAfterAttack(false, target, gambleDmg, null, GambleBuf));
                        spotBufIcon(GambleBuf, caster);
                        string s = Localization.Get("Combat_MessageGamblerStrike");
                        s = fillRuneNameInString(s, Rune.RuneGameList.RUNE_BUFFER_BLOODY_BLADE);
                        s = s.Replace("<damage>", gambleDmg.ToString("F0"));
                        displayFloatingMessage(s);
                    }
                }
            }

            Buffer ArcaneSpearBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_BUFFER_ARCANE_SPEAR);
            if (ArcaneSpearBuf != null) {
                // Arcane spear only reacts to these three spear or lance spell runes.
                if (attackSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FIRE_SPEAR ||
                    attackSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ICE_LANCE ||
                    attackSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_LIGHT_SPEAR)
                {
                    // The heal uses the buffer's probability as a percent of the attacker's own
                    // max HP. With maxHp 800 and probability 10 the attacker heals 80.
                    uint arcaneHeal = (uint)((float)caster.maxHp * (ArcaneSpearBuf.probability / 100.0f));
                    StartCoroutine(healTargetAfterAttack(caster, null, arcaneHeal, ArcaneSpearBuf));
                    spotBufIcon(ArcaneSpearBuf, caster);
                    string s = Localization.Get("Combat_MessageGhoul");
                    s = fillRuneNameInString(s, Rune.RuneGameList.RUNE_BUFFER_ARCANE_SPEAR);
                    displayFloatingMessage(s);
                }
            }
        }

        // Per-skill rider effects. Most apply a debuffer to the target at the skill's rune level;
        // some roll first against the enhanced rune's probability with a strict less-than.
        switch (runeID) {
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_KICK:
                if (critical) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_THUNDER_CLAP:
                // Thunder clap raises cooldowns on the player's skills rather than applying a
                // buffer.
                addPlayerSkillCooddown(attackSkill);
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_VAMPIRE_BAT_BITE:
            case Rune.RuneGameList.RUNE_ATTACK_DMG_VAMPIRE_SWORD:
                // Vampire attacks heal the attacker by the full damage dealt, applied at once
                // rather than through a coroutine.
                healTarget(caster, (uint)damage, null);
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_DIRE_BITE:
                // The bleed chance comes from the rune enhanced to the skill's level, so higher
                // levels can change the odds.
                if (GlobatData.dice100() < Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).probability) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING, attackSkill.r1Lv, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW:
                // Magic arrow gains its dispel rider from rune level 20; it then rolls and casts a
                // level-1 dispel from the attacker onto the other side.
                if (attackSkill.r1Lv >= 20) {
                    if (GlobatData.dice100() < Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).probability) {
                        string s = Localization.Get("Combat_MessageMagicArrowDispel");
                        s = fillRuneNameInString(s, Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL);
                        displayFloatingMessage(s);
                        if (triggerByPlayer) {
                            StartCoroutine(applySkillEffect(Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL, 1), player, enemy));
                        } else {
                            StartCoroutine(applySkillEffect(Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL, 1), enemy, player));
                        }
                    }
                }
                break;
            case Rune.RuneGameList.RUNE_ATTACK_ENERGY_SLASH:
                // The chance is scaled by an elemental factor against the enemy's crystal type and
                // truncated to int. A base 40 with a factor of 1.5 becomes 60.
                float finalProbab = Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).probability * Buffer.getElementEffectValue(attackSkill, enemy.crystalType);
                if (GlobatData.dice100() < (int)finalProbab) {
                    StartCoroutine(applySkillEffect(Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL, 1), caster, target));
                }
                break;
            case Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POISON_DAGGER:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_POISON_ARROW:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BURN, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_DMG_SMASH_FIST:
                if (GlobatData.dice100() < Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).probability) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_MACE:
                // Mace dazes only while the attacker holds ogre power, rolling against that
                // buffer's probability, not the rune's.
                Buffer BonusBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNES_BUFFER_OGRE_POWER);
                if (BonusBuf != null && BonusBuf.probability > GlobatData.dice100()) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FROST_BOLT:
                // Frost bolt dazes only while the attacker holds arcane master, rolling against
                // that buffer's probability.
                Buffer BwarpBuf = Buffer.getBuffer(caster, Rune.RuneGameList.RUNES_BUFFER_ARCANE_MASTER);
                if (BwarpBuf != null && BwarpBuf.probability > GlobatData.dice100()) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                }
            break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_SPIT:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_DUR_ACID_CORROSION, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_PLAGUE_BITE:
                if (GlobatData.dice100() < Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).probability) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE, attackSkill.r1Lv, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITTER_COLD:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BITTER_COLD, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FIRE_BREATH:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BURN, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_CHAOS_STRIKE:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FROST_BREATH:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_FREEZE, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_DMG_WP_WHIRLWIND:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_VENOM_BITE:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_IRON_FIST:
                // Iron fist puts its debuffer on the attacker itself, not on the target.
                StartCoroutine(addBufferAfterAttack(caster, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_WEAKNESSES_EXPOSED, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_DMG_SWORD_DANCE:
                // Sword dance (re)applies its own buffer to the attacker; the sword-dance check
                // higher up extends it on later physical attacks.
                StartCoroutine(addBufferAfterAttack(caster, runeID, Rune.RuneGameList.RUNES_BUFFER_SWORD_DANCE, attackSkill.r1Lv, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_POISON_BOLT:
                // Poison bolt extends every poison-group debuffer already on the target by the
                // enhanced rune's time, and adds no new poison.
                foreach (Buffer b in target.debuf) {
                    if (Rune.runeIsPoisonGroup(b.ID)) {
                        adjustBufferDuration(target, b.ID, (float)Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).time, false);
                    }
                }
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_CHARGE:
                // Charge only dazes while a combo is in progress.
                if (duringCombo) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, attackSkill.r1Lv, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_DISEASES_CLAW:
                if (GlobatData.dice100() < Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).probability) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_DISEASE, attackSkill.r1Lv, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BLADE_CLAW:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING, attackSkill.r1Lv, triggerByPlayer));
                break;
            // Clash interrupts an opposing attack in progress. If the player lands it during a
            // monster skill action with an attack-group rune, that skill is put on full cooldown
            // and marked as already applied, so it does not resolve.
            case Rune.RuneGameList.RUNE_ATTACK_DMG_CLASH:
                string s1;
                s1 = Localization.Get("Combat_MessageInterrupt");
                // The interrupt message uses the base rune's name for the `{runename}` slot.
                Rune thisRune = Rune.getBaseRune(Rune.RuneGameList.RUNE_ATTACK_DMG_CLASH);
                string s2 = s1.Replace("{runename}", thisRune.name);
                if (triggerByPlayer) {
                    if (monsterSkillAction && Rune.runeIsAttackGroup(currentMonsterSkill.r1)) {
                        currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                        monsterSkillAlreadyApply = true;
                        clearSkillIcon();
                        monsterSkillBtn.SetActive(false);
                        displayFloatingMessage(s2);
                    }
                } else {
                    // If the enemy lands it during the player's combo with an attack-group skill,
                    // the combo ends, the QTE input is disabled, the skill buttons return and the
                    // current skill is forced onto full cooldown.
                    if (duringCombo && Rune.runeIsAttackGroup(currentPlayerSkill.r1, true)) {
                        setDuringCombo(false);
                        displayNormalMessage(s2);
                        displaySkillBtn();
                        LastSkillIDForSpellPiercing = currentPlayerSkill.r1;
                        if (criticalIcon.transform.gameObject.activeSelf) {
                            criticalIcon.transform.gameObject.SetActive(false);
                        }
                        disableQteButton();
                        enableSkillButton();
                        // The temporary total is reset to the full cooldown, and the current count
                        // starts from it, so the interrupted skill waits its whole cooldown.
                        currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;
                        currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;
                        UITexture t1 = currentSkillBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
                        pressSkillBtn sk1 = currentSkillBtn.GetComponent<pressSkillBtn>();
                        t1.color = Color.gray;
                        UISprite s2a = currentSkillBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
                        // The cooldown overlay is rebuilt from the rune's cooldown image, packed
                        // into a 256 by 256 texture, put on an unlit transparent material and set
                        // as the overlay atlas material before the button's countdown starts.
                        string fn = GlobatData.getRuneCoolDownImage(currentPlayerSkill.r1);
                        Texture2D newTexture1 = (Texture2D)Resources.Load(fn, typeof(Texture2D));
                        Texture2D[] texs = new Texture2D[1] { newTexture1 };
                        Texture2D packedTexture = new Texture2D(256, 256);
                        packedTexture.PackTextures(texs, 1, 256);
                        Material newMat = new Material(Shader.Find("Unlit/Transparent Colored"));
                        newMat.mainTexture = packedTexture;
                        s2a.atlas.spriteMaterial = newMat;
                        sk1.coolDownCount();
                    }
                }
                break;
            // Energy impact is the same interrupt as clash, but it cancels buffer-group skills
            // instead of attack-group ones.
            case Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_IMPACT:
                string s1_2;
                s1_2 = Localization.Get("Combat_MessageInterrupt");
                Rune thisRune_2 = Rune.getBaseRune(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_IMPACT);
                string s2_2 = s1_2.Replace("{runename}", thisRune_2.name);
                if (triggerByPlayer) {
                    if (monsterSkillAction && Rune.runeIsBufferGroup(currentMonsterSkill.r1)) {
                        currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
                        monsterSkillAlreadyApply = true;
                        clearSkillIcon();
                        monsterSkillBtn.SetActive(false);
                        displayFloatingMessage(s2_2);
                    }
                } else {
                    if (duringCombo && Rune.runeIsBufferGroup(currentPlayerSkill.r1)) {
                        setDuringCombo(false);
                        displayNormalMessage(s2_2);
                        displaySkillBtn();
                        LastSkillIDForSpellPiercing = currentPlayerSkill.r1;
                        if (criticalIcon.transform.gameObject.activeSelf) {
                            criticalIcon.transform.gameObject.SetActive(false);
                        }
                        disableQteButton();
                        enableSkillButton();
                        currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;
                        currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;
                        UITexture t1 = currentSkillBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
                        pressSkillBtn sk1 = currentSkillBtn.GetComponent<pressSkillBtn>();
                        t1.color = Color.gray;
                        UISprite s2a = currentSkillBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
                        string fn = GlobatData.getRuneCoolDownImage(currentPlayerSkill.r1);
                        Texture2D newTexture1 = (Texture2D)Resources.Load(fn, typeof(Texture2D));
                        Texture2D[] texs = new Texture2D[1] { newTexture1 };
                        Texture2D packedTexture = new Texture2D(256, 256);
                        packedTexture.PackTextures(texs, 1, 256);
                        Material newMat = new Material(Shader.Find("Unlit/Transparent Colored"));
                        newMat.mainTexture = packedTexture;
                        s2a.atlas.spriteMaterial = newMat;
                        sk1.coolDownCount();
                    }
                }
                break;

            case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_MUCUS_SPRAY:
                // Mucus spray adds a random number of mucus effects between 1 and 3.
                StartCoroutine(AddMucusEffect(GlobatData.rndValue(1, 3)));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_GOD_FLAME_SWORD:
                // Godly weapons scale their rider to four times the skill level, e.g. level 3
                // applies burn at level 12.
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BURN, attackSkill.r1Lv*4, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_GOD_EBONY_STAFF:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE, attackSkill.r1Lv*4, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_GOD_DARKTOOTH:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_POISON, attackSkill.r1Lv*4, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_GOD_SHINING_DAGGER:
                // Shining dagger always dispels from player onto enemy, whichever side is the
                // caster.
                StartCoroutine(applySkillEffect(Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL, 1), player, enemy));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_GOD_LIGHTNING_BAYONET:
                if (GlobatData.dice100() < Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv).probability) {
                    StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                }
                break;
            case Rune.RuneGameList.RUNE_ATTACK_GOD_ROCKSHELL_AXE:
                // Rockshell axe shields the attacker rather than debuffing the target.
                StartCoroutine(addBufferAfterAttack(caster, runeID, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD, attackSkill.r1Lv*4, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_ATTACK_GOD_RIPPLE_WARHAMMER:
                StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW, attackSkill.r1Lv*4, triggerByPlayer));
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_PRISMATIC_BREATH:
                // During a combo, prismatic breath lengthens the player's QTE sequence. With 2 to
                // 4 symbols remaining it adds a random 3 to 6; with more than 4 it adds 1; with 0
                // or 1 it adds none.
                if (duringCombo) {
                    if (symbolString.Length <= 4 && symbolString.Length > 1) {
                        StartCoroutine(addQTESymbolAfterAttack(0.5f, GlobatData.rndValue(3, 6), true));
                    } else if (symbolString.Length > 4) {
                        StartCoroutine(addQTESymbolAfterAttack(0.5f, 1, true));
                    }
                }
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BLOODY:
                // Bloody raises four of the attacker's combat abilities by the enhanced rune's
                // probability on every use, with no damage check.
                Rune thisRune2 = Rune.getEnhancedRune(attackSkill.r1, attackSkill.r1Lv);
                setAbilityValue(caster, playerAbility.ABILITY_CRITICAL, thisRune2.probability, false);
                setAbilityValue(caster, playerAbility.ABILITY_BLOCK, thisRune2.probability, false);
                setAbilityValue(caster, playerAbility.ABILITY_DODGE, thisRune2.probability, false);
                setAbilityValue(caster, playerAbility.ABILITY_HIT_RATE, thisRune2.probability, false);
                addParticle("EffectP_Bloody");
                break;
            case Rune.RuneGameList.RUNE_MON_ATTACK_GROUND_SLAM:
                addParticle("EffectP_GroundSlam");
                if (duringCombo) {
                    // Ground slam always shows its particle, but adds a skill cooldown only if it
                    // lands during the player's combo.
                    addPlayerOneSkillCooddown(attackSkill);
                }
                break;
            default:
                break;
        }

        // Scan of the defender's buffers. The flag decides whether the buffer icon is highlighted
        // after each case; it is reset per buffer, and unmatched IDs clear it.
        foreach (Buffer b in target.buf) {
            actionAfterProcessing = true;
            switch (b.ID) {
                case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MAGIC_HATE:
                    // Magic hate boosts the enemy's extra power when the holder takes magical
                    // damage; other damage types leave the icon unhighlighted.
                    if (Rune.getBaseRune(attackSkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE) {
                        enemy.additionPower = enemy.additionPower + (int)(b.power);
                        displayNormalMessage(Localization.Get("Combat_MessageEnemyAttackUp"));
                    } else {
                        actionAfterProcessing = false;
                    }
                    break;
                case Rune.RuneGameList.RUNE_BUFFER_OTH_PREY:
                    // Prey arms its trigger buffer once. It does nothing while the trigger is
                    // present, and the side flag is inverted because the defender owns the effect.
                    if (damage > 0 && !Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_BUFFER_OTH_PREY_TRIGGER)) {
                        StartCoroutine(addDelayBufferToTarget(target, Rune.RuneGameList.RUNE_BUFFER_OTH_PREY_TRIGGER, b.LV, !triggerByPlayer));
                    }
                    break;

                case Rune.RuneGameList.RUNE_MON_BUFFER_FILTHY_BLOOD:
                    // On the defender, filthy blood lowers the attacker's four abilities by its
                    // probability, after the hit animation's hp-change delay.
                    if (damage > 0) {
                        float addDelay = 0.25f;
                        addDelay = Rune.getRuneAnimateScript(attackSkill.r1).hpChangeDelay;
                        StartCoroutine(addParticleDelay("Particle/EffectP_FilthyBlood", gRoot, addDelay));
                        setAbilityValue(caster, playerAbility.ABILITY_CRITICAL, -b.probability, false);
                        setAbilityValue(caster, playerAbility.ABILITY_BLOCK, -b.probability, false);
                        setAbilityValue(caster, playerAbility.ABILITY_DODGE, -b.probability, false);
                        setAbilityValue(caster, playerAbility.ABILITY_HIT_RATE, -b.probability, false);
                    }
                    break;
                case Rune.RuneGameList.RUNE_BUFFER_ENEMY_LURE:
                    if (damage > 0) {
                        // Lure reflects a percentage of the damage back at the attacker. Damage
                        // 200 with probability 25 reflects 50, truncated when cast to uint.
                        float backHitDmg = (damage * (b.probability / 100.0f));
                        StartCoroutine(damageTargetAfterAttack(false, caster, (uint)backHitDmg, null, b));
                    }
                    break;

                default:
                    actionAfterProcessing = false;
                    break;
            }

            if (actionAfterProcessing) {
                spotBufIcon(b, target);
            }
        }

        // Scan of the attacker's buffers, with the same highlight flag rule.
        foreach (Buffer b in caster.buf) {
            actionAfterProcessing = true;
            switch (b.ID) {
                case Rune.RuneGameList.RUNEG_STONE_WIND_GREEN:
                    if (damage > 0) {
                        // Stone wind heals the attacker by the full damage dealt.
                        healTarget(caster, (uint)damage, b);
                    }
                    break;
                case Rune.RuneGameList.RUNE_MON_BUFFER_AAP_COMBO:
                    // On a critical, combo sets the per-side follow-up flag that other combat code
                    // reads.
                    if (critical) {
                        if (triggerByPlayer) {
                            sflg_Combo_player = true;
                        } else {
                            sflg_Combo_enemy = true;
                        }
                        spotBufIcon(b, caster);
                    }
                    break;
                case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MD_CRUEL:
                    if (damage > 0) {
                        // Cruel grants the attacker a brutal buffer at cruel's level after any
                        // damaging hit.
                        StartCoroutine(addDelayBufferToTarget(caster, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MD_BRUTAL, b.LV, triggerByPlayer));
                    }
                    break;
                case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_TACTIC:
                    // Tactic raises the attacker's critical ability on every attack, damaging or
                    // not.
                    setAbilityValue(caster, playerAbility.ABILITY_CRITICAL, b.probability, false);
                    break;
                case Rune.RuneGameList.RUNE_MON_BUFFER_FILTHY_BLOOD:
                    // On the attacker, filthy blood has the opposite sign of the defender case:
                    // the attacker gains its probability on the four abilities, with a fixed 0.5 s
                    // particle delay.
                    if (damage > 0) {
                        StartCoroutine(addParticleDelay("Particle/EffectP_FilthyBloodMon", gRoot, 0.5f));
                        setAbilityValue(caster, playerAbility.ABILITY_CRITICAL, b.probability, false);
                        setAbilityValue(caster, playerAbility.ABILITY_BLOCK, b.probability, false);
                        setAbilityValue(caster, playerAbility.ABILITY_DODGE, b.probability, false);
                        setAbilityValue(caster, playerAbility.ABILITY_HIT_RATE, b.probability, false);
                    }
                    break;
                default:
                    actionAfterProcessing = false;
                    break;
            }
            if (actionAfterProcessing) {
                spotBufIcon(b, caster);
            }
        }

        // Scan of the defender's debuffers; both reactions need a critical hit.
        foreach (Buffer b in target.debuf) {
            actionAfterProcessing = true;
            switch (b.ID) {
                case Rune.RuneGameList.RUNE_MON_DEBUFFER_DAP_TAMED:
                    if (critical) {
                        displayFloatingMessage(Localization.Get("Combat_MessageTamed"));
                        // Tamed makes the defender flinch at level 1 on a critical.
                        StartCoroutine(addBufferAfterAttack(target, attackSkill.r1, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_FLINCH, 1, triggerByPlayer));
                    } else {
                        actionAfterProcessing = false;
                    }
                    break;
                case Rune.RuneGameList.RUNE_MON_DEBUFFER_DAP_SINGLEEYE:
                    if (critical) {
                        // Single eye dazes only when the defender also has gaze; otherwise the
                        // icon stays unhighlighted.
                        if (Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE)) {
                            StartCoroutine(addBufferAfterAttack(target, runeID, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, triggerByPlayer));
                        } else {
                            actionAfterProcessing = false;
                        }
                    } else {
                        actionAfterProcessing = false;
                    }
                    break;
                default:
                    actionAfterProcessing = false;
                    break;
            }

            if (actionAfterProcessing) {
                spotBufIcon(b, target);
            }
        }

        return triggerType;
    }
}
