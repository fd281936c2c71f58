/*
 * Works out the final hit-point damage of one hit: the raw damage value is run through every
 * buffer and debuffer on the attacker and the defender. There are four passes in a fixed order.
 * First, interceptions can redirect, reflect or absorb the hit. Second, when applyDCN is set, flat
 * additive modifiers apply. Third, when a skill or buffer is the source, multiplicative modifiers,
 * caps and immunities apply. Last, a pain-freeze window check runs. Many branches return early,
 * skipping every later pass, the pain-freeze check and the final clamp. Shared battle state such
 * as player, enemy, the current skills and gPainConfusionDamage is read, and some of it is
 * written, along the way.
 */
using UnityEngine;

public partial class sceneCtl_combat : MonoBehaviour
{
	/// <summary>
	/// Returns the damage to apply to target; bySkill and byBuffer describe the source, and either
	/// may be null. critical only matters to the tough and lava-shell buffers. applyDCN false skips
	/// the whole additive pass. The result is never negative when the method reaches its end, but
	/// early returns can yield 0, 1, a capped value or an absolute difference. Side effects include
	/// coroutines for reflected or redirected damage, buffer additions and removals, messages,
	/// particles and buffer icons flagged through spotBufIcon.
	/// </summary>
	private	int	calculateDamage(Player caster, Player target, Skill bySkill, Buffer byBuffer, int damage, bool critical, bool applyDCN = true)
	{
		int				result			= damage;
		bool			display			= true;
		// Used both to pick animation-based message delays and to gate several effects that only
		// work when the enemy is hit.
		bool			isAttackingEnemy	= target == enemy ? true : false;
		float			delay;
		float			delay2;
		
		foreach (Buffer buffer in caster.buf)
		{
			display		= true;
			switch (buffer.ID)
			{
				default:
					display	= false;
					break;
			}
			if (display == true) spotBufIcon(buffer, caster);
		}
		
		// Each of these loops sets display true, lets the default case clear it, and flags the
		// icon afterwards. A buffer is therefore only flagged when its ID matched a case that kept
		// display set.
		foreach (Buffer buffer in caster.debuf)
		{
			display		= true;
			switch (buffer.ID)
			{
				case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_HALLUCINATION:
				if (bySkill != null)
				{
					// The hallucination only considers the skill currently being resolved for
					// whichever side is casting. Any other skill clears display and leaves the
					// switch through this break, so no icon is shown and damage continues
					// normally.
					if (((caster == enemy) && (bySkill.r1 != currentMonsterSkill.r1)) || ((caster == player) && (bySkill.r1 != currentPlayerSkill.r1)))
					{
						display		= false;
						break;
					}
					// Chance check: the effect fires when buffer.probability is at least the value
					// rolled by GlobatData.dice100(). The same pattern is used by every
					// probability roll below.
					if ((Rune.runeIsAttackGroup(bySkill.r1, true) == true) && (buffer.probability >= GlobatData.dice100()))
					{
						delay	= 0.25f;
						// Hits on the enemy wait for the skill animation's hpChangeDelay before
						// the message appears; other hits use a fixed 0.25 seconds.
						if (isAttackingEnemy == true) delay	= Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay;
						StartCoroutine(displayNormalMessageDelay(Localization.Get("Buffer_MessageHallucination"), delay));
						// Redirection: the full incoming damage is scheduled against the caster
						// itself, and the original target takes 0. When bySkill is null or the
						// roll fails, display stays true and the icon is still flagged at the end
						// of the loop.
						StartCoroutine(damageTargetAfterAttack(false, caster, (uint)damage, null, buffer));
						result		= 0;
						spotBufIcon(buffer, caster);
						return result;
					}
				}
				break;
				default:
					display		= false;
					break;
			}
			if (display == true) spotBufIcon(buffer, caster);
		}
		
		// Interception pass on the defender's buffers. Each case that triggers returns at once, so
		// among several interceptors the one earliest in target.buf wins.
		foreach (Buffer buffer in target.buf)
		{
			display		= true;
			switch (buffer.ID)
			{
				case Rune.RuneGameList.RUNES_BUFFER_CRYSTAL_BODY:
				// Crystal body reflects attack-group skills only, on a successful roll. A failed
				// roll here does not end its role: the same buffer doubles attack-group damage
				// later in the multiplier pass.
				if ((bySkill != null) && (Rune.runeIsAttackGroup(bySkill.r1) == true) && (buffer.probability >= GlobatData.dice100()))
				{
					StartCoroutine(damageTargetAfterAttack(false, caster, (uint)damage, null, buffer));
					// A player caster gets a normal message and any other caster gets a floating
					// message. The same split is repeated by the other reflect branches.
					if (caster == player)
						displayNormalMessage(Localization.Get("Buffer_MessageReflaceDamage"));
					else
						displayFloatingMessage(Localization.Get("Buffer_MessageReflectDamage"));
					result		= 0;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD:
				case Rune.RuneGameList.RUNEG_STONE_SKY_PURPLE:
				// Magical damage is nullified as long as checkIgnoreBufferFilter allows this
				// buffer to act against the source.
				if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE) == true && checkIgnoreBufferFilter(buffer, bySkill, byBuffer) == true)
				{
					// A caster that holds the energy field itself is not hit back. The target
					// still takes 0, so two holders cancel each other's magical damage without any
					// reflection.
					if (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD) == false)
					{
						StartCoroutine(damageTargetAfterAttack(false, caster, (uint)damage, null, buffer));
						if (caster == player)
							displayNormalMessage(Localization.Get("Buffer_MessageReflaceDamage"));
						else
							displayFloatingMessage(Localization.Get("Buffer_MessageReflectDamage"));
					}
					// Physical counterpart of the energy-field branch above, using the shield
					// field buffer and the physical damage type.
					result		= 0;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD:
				case Rune.RuneGameList.RUNEG_STONE_SKY_GREEN:
				if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true && checkIgnoreBufferFilter(buffer, bySkill, byBuffer) == true)
				{
					if (Buffer.checkHasBuffer(caster, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD) == false)
					{
						StartCoroutine(damageTargetAfterAttack(false, caster, (uint)damage, null, buffer));
						if (caster == player)
							displayNormalMessage(Localization.Get("Buffer_MessageReflaceDamage"));
						else
							displayFloatingMessage(Localization.Get("Buffer_MessageReflectDamage"));
					}
					result		= 0;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SHIELD_SKIN:
				case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_ABSOLUTE_FIELD:
				// Unlike the other reflectors, this branch passes bySkill into
				// reflectDamageAfterAttack. It delays the message by the skill animation's
				// hpChangeDelay for both sides.
				if (bySkill != null)
				{
					delay		= Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay;
					StartCoroutine(reflectDamageAfterAttack(false, caster, (uint)damage, bySkill, null));
					if (caster == player)
						StartCoroutine(displayNormalMessageDelay(Localization.Get("Buffer_MessageReflaceDamage"), delay));
					else
						StartCoroutine(displayFloatingMessageDelay(Localization.Get("Buffer_MessageReflectDamage"), delay));
					// The defender takes 1 here, not 0 as with the other reflectors.
					result		= 1;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION:
				case Rune.RuneGameList.RUNE_BUFFER_OTH_GOBLIN_CONVERTER:
				// Absorption: the incoming damage is scheduled as healing on the target itself,
				// and the damage taken becomes 0.
				if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE) == true && checkIgnoreBufferFilter(buffer, bySkill, byBuffer) == true)
				{
					StartCoroutine(healTargetAfterAttack(target, bySkill, (uint)damage, buffer));
					result		= 0;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_CHAOS_BODY:
				// The chaos-body immunity is switched off whenever the player carries the chaos
				// injection debuffer. Otherwise any skill or buffer source deals 0. With neither
				// source set, the icon is flagged and damage passes.
				if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_CHAOS_INJECTION) == true) break;
				if ((bySkill != null) || (byBuffer != null))
				{
					result		= 0;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_BUFFER_DUR_ALCHEMY_MODIFICATION:
				// Alchemy modification gives immunity only while the target has no poison of any
				// kind; any poison lets damage through.
				if (Buffer.checkHasAnyPoison(target) == true) break;
				if ((bySkill != null) || (byBuffer != null))
				{
					result		= 0;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION:
				if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true && checkIgnoreBufferFilter(buffer, bySkill, byBuffer) == true)
				{
					StartCoroutine(healTargetAfterAttack(target, bySkill, (uint)damage, buffer));
					result		= 0;
					spotBufIcon(buffer, target);
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_RETURN:
				// Return and poison bud both bounce the hit back at double strength. The buffer is
				// then removed 0.2 seconds later, so each instance triggers at most once through
				// this path. Example: 40 incoming damage schedules 80 against the caster, and the
				// target takes 0.
				if ((bySkill != null) && (checkIgnoreBufferFilter(buffer, bySkill, byBuffer) == true))
				{
					delay		= 0.25f;
					if (isAttackingEnemy == true) delay		= Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay;
					StartCoroutine(damageTargetAfterAttack(false, caster, (uint)(damage * 2), null, buffer));
					StartCoroutine(displayNormalMessageDelay(Localization.Get("Buffer_MessageReflaceDamage"), delay));
					result		= 0;
					spotBufIcon(buffer, target);
					StartCoroutine(removeBufferDelay(Rune.RuneGameList.RUNE_MON_BUFFER_DAP_RETURN, target, 0.2f));
					return result;
				}
				break;
				case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_POISON_BUD:
				if ((bySkill != null) && (checkIgnoreBufferFilter(buffer, bySkill, byBuffer) == true))
				{
					delay2		= 0.25f;
					if (isAttackingEnemy == true) delay2		= Rune.getRuneAnimateScript(bySkill.r1).hpChangeDelay;
					StartCoroutine(damageTargetAfterAttack(false, caster, (uint)(damage * 2), null, buffer));
					StartCoroutine(displayNormalMessageDelay(Localization.Get("Buffer_MessageReflaceDamage"), delay2));
					result		= 0;
					spotBufIcon(buffer, target);
					StartCoroutine(removeBufferDelay(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_POISON_BUD, target, 0.2f));
					return result;
				}
				break;
				default:
					display		= false;
					break;
			}
			if (display == true) spotBufIcon(buffer, target);
		}
		
		foreach (Buffer buffer in target.debuf)
		{
			display		= true;
			switch (buffer.ID)
			{
				default:
					display		= false;
					break;
			}
			if (display == true) spotBufIcon(buffer, target);
		}
		
		// Additive pass: flat powers are added or subtracted in buffer-list order. Because this
		// pass runs before the multiplier pass, bonuses here get doubled or halved there. Example:
		// 20 base plus a bless power of 5 gives 25; a red attack buffer later makes it 50.
		if (applyDCN == true)
		{
			// Bone dagger against a dazed target adds the enhanced rune's probability scaled by
			// getElementEffectValue for enemy.crystalType, truncated to int. Example: probability
			// 10 and a factor of 1.5 add 15.
			if ((bySkill != null) && (bySkill.r1 == Rune.RuneGameList.RUNE_ATTACK_BONE_DAGGER) && (Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE) == true))
			{
				Rune		r			= Rune.getEnhancedRune(bySkill.r1, bySkill.r1Lv);
				int			value		= (int)((float)r.probability * Buffer.getElementEffectValue(bySkill, enemy.crystalType));
				result		+= value;
			}
			
			foreach (Buffer buffer in caster.buf)
			{
				display		= true;
				switch (buffer.ID)
				{
					case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_ULTRASONIC:
						// Halving by subtraction rounds in the attacker's favour for odd positive
						// values. Example: 7 - 7/2 = 7 - 3 = 4.
						result		-= (result / 2);
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MD_VENGEANCE:
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MD_BRUTAL:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS:
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BEAST_HEART:
						result		+= (int)buffer.power;
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE))
						{
							result		+= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DIR_BATTLE_CRY:
					case Rune.RuneGameList.RUNEUS_BUFFER_REBUKED:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		+= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BLOODTHIRSTY:
						// The bonus applies only while the target's hp is below probability
						// percent of its maxHp. Example: maxHp 200 and probability 30 give a
						// threshold of 60, so hp 59 qualifies and hp 60 does not. When it does not
						// apply, the icon is not flagged.
						if ((float)target.hp < ((float)target.maxHp * (buffer.probability / 100f)))
						{
							result		+= (int)buffer.power;
						}
						else
						{
							display		= false;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT:
						result		+= (int)buffer.power;
						break;
					default:
						display		= false;
						break;
				}
				if (display == true) spotBufIcon(buffer, caster);
			}
			
			// Attacker debuffers. Weak and throwing spear cut physical skills, thorn curse raises
			// them, and nameless rune raises magical skills. On the defender's debuffer list
			// further down, thorn curse and nameless rune swap damage types.
			foreach (Buffer buffer in caster.debuf)
			{
				display		= true;
				switch (buffer.ID)
				{
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_THROWING_SPEAR:
					case Rune.RuneGameList.RUNE_DEBUFFER_DCN_WEAK:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		-= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_THORN_CURSE:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		+= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_NAMELESS_RUNE:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE))
						{
							result		+= (int)buffer.power;
						}
						break;
					default:
						display		= false;
						break;
				}
				if (display == true) spotBufIcon(buffer, caster);
			}
			
			// Defender buffers. Armor buffers subtract their power from physical skills and field
			// buffers from magical skills. Frost armor subtracts from every hit. Excitement and
			// bone shield add their power instead.
			foreach (Buffer buffer in target.buf)
			{
				display	= true;
				switch (buffer.ID)
				{
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_LEATHER_ARMOR:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_CHAIN_ARMOR:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_SCALE_MAIL:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_BREAST_PLATE:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PLATE_ARMOR:
					case Rune.RuneGameList.RUNEET_BUFFER_HARDSKIN:
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BARKSKIN:
						// Each armor or field subtracts independently, so stacked defences can
						// push the result below zero. A negative result reaching the end of the
						// method is clamped to 1.
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		-= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MAGICFIELD:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_SPELLFIELD:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_RUNEFIELD:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MYSTERYFIELD:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_HOLYFIELD:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_DIVINEFIELD:
					case Rune.RuneGameList.RUNEET_BUFFER_SPELLESS:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE))
						{
							result		-= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FROST_ARMOR:
						result		-= (int)buffer.power;
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_WREATHE:
						// Wreathe only reduces physical skills while monsterSkillAction is false,
						// and it shows its message each time it applies.
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) && (!monsterSkillAction))
						{
							displayNormalMessage(fillRuneNameInString(Localization.Get("Combat_MessageReduceDamage"), Rune.RuneGameList.RUNE_MON_BUFFER_DCN_WREATHE));
							result		-= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT:
					case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD:
						result		+= (int)buffer.power;
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHADOW_MAGGOT:
						// Shadow maggot only subtracts while obj_autotomy exists and its
						// runeEffect_autotomy reports it cannot be damaged.
						if ((obj_autotomy != null) && (!obj_autotomy.GetComponent<runeEffect_autotomy>().checkCanBeDamaged()))
						{
							result	-= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION_EFFECT:
						if (bySkill != null && Rune.runeIsAttackGroup(bySkill.r1, true) && isAttackingEnemy)
						{
							// Both resurrection effects only add for attack-group skills that hit
							// the enemy. The bonus is the skill rune's crystal percentages: twice
							// the white one here, red plus green for deadrising.
							result		+= 2 * GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_WHITE);
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING_EFFECT:
						if (bySkill != null && Rune.runeIsAttackGroup(bySkill.r1, true) && isAttackingEnemy)
						{
							result		+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_RED);
							result		+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_GREEN);
						}
						break;
					default:
						display		= false;
						break;
				}
				if (display == true) spotBufIcon(buffer, target);
			}
			
			// Ice shields only reduce skill damage against the enemy. The first shield's
			// reduceDamage is subtracted once per shield in the list. Example: three shields whose
			// first entry has reduceDamage 5 remove 15.
			if ((iceShieldAry != null) && (bySkill != null) && (target == enemy) && (iceShieldAry.Count > 0))
			{
				var		reduceDamageValue	= iceShieldAry[0].reduceDamage;
				foreach (runeEffect_iceShield shield in iceShieldAry)
				{
					result		-= reduceDamageValue;
				}
			}
			
			foreach (Buffer buffer in target.debuf)
			{
				display		= true;
				switch (buffer.ID)
				{
					// A hallucinating target takes double from the wail-of-banshee skill, applied
					// to the running total. Other skills clear display. With no skill the icon is
					// still flagged and nothing changes.
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_HALLUCINATION:
						if (bySkill != null)
						{
							if (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_WAIL_OF_BANSHEE)
							{
								result	+= result;
							}
							else
							{
								display	= false;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_THORN_CURSE:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE))
						{
							result	+= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_NAMELESS_RUNE:
						if ((bySkill != null) && (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result	+= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_FLUSTER:
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_REPRESSION:
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_WEAKNESSES_EXPOSED:
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_RIFT:
						// These debuffers add their power to any skill that is not in the examine
						// group; buffer-sourced damage gets nothing.
						if ((bySkill != null) && (!Rune.runeIsExamineGroup(bySkill.r1)))
						{
							result	+= (int)buffer.power;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING:
						// Bleeding only pays out against the rend skill, which adds its own
						// enhanced power at the skill's level.
						if ((bySkill != null) && (bySkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_REND))
						{
							result	+= (int)Rune.getEnhancedRune(bySkill.r1, bySkill.r1Lv).power;
						}
						break;
					default:
						display		= false;
						break;
				}
				if (display == true) spotBufIcon(buffer, target);
			}
		}
		
		// Multiplier and immunity pass, run only when a skill or buffer caused the hit. It covers
		// doubling, halving, percentage cuts, caps and flat outcomes of 0 or 1. Damage with no
		// source skips straight to the pain-freeze check.
		if ((bySkill != null) || (byBuffer != null))
		{
			foreach (Buffer buffer in caster.buf)
			{
				switch (buffer.ID)
				{
					// Red attack doubles physical damage after all additive bonuses.
					case Rune.RuneGameList.RUNES_BUFFER_RED_ATTACK:
					case Rune.RuneGameList.RUNEG_EYE_MAGIC_RED:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true)
						{
							result		*= 2;
							spotBufIcon(buffer, caster);
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GAMBLER:
						// Gambler triggers on skills when the target's hp is even. It damages the
						// caster at once with the current result, floored to 1 when negative, and
						// the target takes 1. The same case also appears on the defender's buffers
						// with identical behaviour.
						if ((bySkill != null) && ((target.hp % 2) == 0))
						{
							damageTarget(false, caster, (uint)(result < 0 ? 1 : result), null, buffer);
							result		= 1;
							spotBufIcon(buffer, caster);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_WRATH_OF_OGRE:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true)
						{
							// Example: 40 physical damage with probability 25 gives 40 × 1.25 =
							// 50, truncated to int.
							result		= (int)((float)result * (1f + (buffer.probability / 100f)));
							spotBufIcon(buffer, caster);
						}
						break;
				}
			}
			
			foreach (Buffer buffer in caster.debuf)
			{
				switch (buffer.ID)
				{
					case Rune.RuneGameList.RUNES_DEBUFFER_RED_ATTACK:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true)
						{
							result		/= 2;
							spotBufIcon(buffer, caster);
						}
						break;
				}
			}
			
			// The crystal shield scales damage against the enemy by the remaining percentage.
			// Example: a 30 percent reduction turns 100 into 70.
			if (crystalShieldObject != null && (bySkill != null || byBuffer != null) && target == enemy)
			{
				float reduceDamagePercent	= 1f - crystalShieldObject.getReduceDamagePercent() / 100f;
				result = (int)((float)result * reduceDamagePercent);
			}

			// Defender buffers in the multiplier pass. Cases that return end the whole
			// calculation, so list order decides which immunity or cap wins. Cases that only scale
			// keep the loop going, so two halving buffers give a quarter.
			foreach (Buffer buffer in target.buf)
			{
				switch (buffer.ID)
				{
					case Rune.RuneGameList.RUNES_BUFFER_CRYSTAL_BODY:
						if (bySkill != null && Rune.runeIsAttackGroup(bySkill.r1))
						{
							result		*= 2;
							spotBufIcon(buffer, caster);
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PAIN_CONFUSION:
						// Pain confusion returns the absolute difference from the previous hit and
						// stores this hit as the new reference. Example: previous 30 and current
						// 50 return 20; a following 45 returns |45 - 50| = 5. It returns before
						// the pain-freeze check and the clamp.
						var		currentDamage	= result;
						Debug.Log ("currentDamage = " + currentDamage);
						result		= Mathf.Abs (result - gPainConfusionDamage);
						gPainConfusionDamage	= currentDamage;
						spotBufIcon(buffer, target);
						return result;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DELAYED_PAIN:
						var		useDelayPain	= false;
						// The delayed-pain debuffer's own ticks are excluded, so deferred damage
						// is not deferred again. Any skill-only source or any other buffer source
						// qualifies.
						if (byBuffer == null)
						{
							if (bySkill != null)
							{
								useDelayPain	= true;
							}
						}
						else if (byBuffer.ID != Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN)
						{
							useDelayPain	= true;
						}
						// Hits below the buffer's power are deferred rather than taken. The
						// debuffer is added with 1 if missing, then its duration is adjusted by
						// (result - 2) divided by the debuffer's base power, and the hit deals 0.
						// Example: result 22 and base power 5 adjust by 4.
						if (useDelayPain && (result < buffer.power))
						{
							if (Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN) == false)
								addBufferToTarget(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN, 1, isAttackingEnemy);
							adjustBufferDuration(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN, ((int)result-2)/Rune.getBaseRune(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN).power, false);
							result		= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						display	= false;
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_HARD_SCALE:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true)
						{
							// The first qualifying physical attack-group skill against hard scale
							// deals only 1 and applies shatter scale. Once shatter scale is
							// present this branch no longer fires, and shatter scale doubles
							// damage in the debuffer loop below.
							if (Rune.runeIsAttackGroup(bySkill.r1, true) == true && (Buffer.checkHasBuffer(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_SHATTER_SCALE) == false))
							{
								result		= 1;
								addBufferToTarget(target, Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_SHATTER_SCALE, 1, isAttackingEnemy);
								spotBufIcon(buffer, target);
								return result;
							}
						}
						else
						{
							display	= false;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_DRAGON_SCALE:
						if (bySkill != null)
						{
							if (Rune.getBaseRune(bySkill.r1).Type != Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE && Rune.getBaseRune(bySkill.r1).Type != Rune.RuneTypeList.RUNE_TYPE_VOID_DAMAGE)
							{
								result		= (int)(result * 0.5f);
							}
						}
						else if (byBuffer != null)
						{
							// Buffer sources whose type lies between the effect-instant-damage and
							// advanced-effect types are fully blocked by dragon scale. Other
							// buffer damage that is neither physical nor void is halved, as skill
							// damage is.
							if (byBuffer.Type >= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_EFT_INSTANT_DAMAGE && byBuffer.Type <= Rune.RuneTypeList.RUNE_TYPE_ADVANCED_EFT)
							{
								result		= 0;
								spotBufIcon(buffer, target);
								return result;
							}
							if (byBuffer.Type != Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE && byBuffer.Type != Rune.RuneTypeList.RUNE_TYPE_VOID_DAMAGE)
							{
								result		= (int)(result * 0.5f);
							}
						}
						else
						{
							display	= false;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FORM_GHOST:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result	/= 2;
						}
						else if (checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result	/= 2;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DUR_ALCHEMY_ENCHANTMENT:
						if ((bySkill != null) || (byBuffer != null))
						{
							result		/= 2;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER_EFFECT:
						// These three effects cut damage by probability percent for their damage
						// type. Example: 100 with probability 40 becomes 60. Device repair does
						// this for any skill and then adds the skill rune's yellow and blue
						// crystal percentages.
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		= (int)(result * ((100f - buffer.probability) / 100f));
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN_EFFECT:
						if (checkSkillType (bySkill, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE))
						{
							result				= (int)(result * ((100f - buffer.probability) / 100f));
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEVICEREPAIR_EFFECT:
						if (bySkill != null)
						{
							result	= (int)(result * ((100f - buffer.probability) / 100f));
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_YELLOW);
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_BLUE);
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_ENDLESS_WAVE:
						if (bySkill != null)
						{
							// Endless wave and twist energy cap a single hit at probability
							// percent of maxHp. Example: maxHp 1000 and probability 10 cap 150 at
							// 100, and this returns at once. Hits at or under the cap continue.
							// Endless wave also blocks effect-type buffer damage outright.
							if (result > (target.maxHp * (buffer.probability / 100f)))
							{
								result		= (int)(target.maxHp * (buffer.probability / 100f));
								spotBufIcon(buffer, target);
								return result;
							}
						}
						else if (byBuffer != null)
						{
							if (byBuffer.Type >= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_EFT_INSTANT_DAMAGE && byBuffer.Type <= Rune.RuneTypeList.RUNE_TYPE_ADVANCED_EFT)
							{
								result		= 0;
								spotBufIcon(buffer, target);
								return result;
							}
							if (result > (target.maxHp * (buffer.probability / 100f)))
							{
								result		= (int)(target.maxHp * (buffer.probability / 100f));
								spotBufIcon(buffer, target);
								return result;
							}
						}
						else
						{
							display		= false;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_OTH_TWIST_ENERGY:
						if (bySkill != null)
						{
							if (result > (target.maxHp * (buffer.probability / 100f)))
							{
								result		= (int)(target.maxHp * (buffer.probability / 100f));
								spotBufIcon(buffer, target);
								return result;
							}
						}
						else if (byBuffer != null)
						{
							if (result > (target.maxHp * (buffer.probability / 100f)))
							{
								result		= (int)(target.maxHp * (buffer.probability / 100f));
								spotBufIcon(buffer, target);
								return result;
							}
						}
						else
						{
							display		= false;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_RUNE_HERESY:
						// Heresy replaces the player's attack-group damage on the enemy with the
						// sum of the skill rune's six crystal percentages. The warning is shown
						// only while displayedHeresy is false, and that flag is set here and never
						// cleared in this method.
						if (bySkill != null && Rune.runeIsAttackGroup(bySkill.r1, true) && isAttackingEnemy && caster == player)
						{
							result	= 0;
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_BLUE);
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_GREEN);
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_PURPLE);
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_RED);
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_WHITE);
							result	+= GlobatData.getRuneCrystalPercentage (bySkill.r1, GlobatData.crystalType.CRYSTAL_YELLOW);
							if (!displayedHeresy)
							{
								displayedHeresy	= true;
								displayWarningMessage(fillRuneNameInString(Localization.Get("Combat_MessageHeresy"), Rune.RuneGameList.RUNE_MON_BUFFER_RUNE_HERESY));
							}
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNES_BUFFER_WHITE_ARMOR:
					case Rune.RuneGameList.RUNEG_STONE_WIND_WHITE:
						// White armor halves any sourced damage without returning, so it stacks
						// with the later cases and debuffers.
						result	/= 2;
						spotBufIcon(buffer, target);
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_BUF_STONE_BODY:
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SKELETON:
						if (byBuffer != null && (byBuffer.Type >= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_EFT_INSTANT_DAMAGE && byBuffer.Type <= Rune.RuneTypeList.RUNE_TYPE_ADVANCED_EFT))
						{
							result	= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					// Immunize pain blocks physical skills with a message. It blocks physical
					// buffer damage silently, except the delayed-pain debuffer, whose deferred
					// damage still lands.
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_PAIN:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							displayNormalMessage (Localization.Get ("Buffer_MessageImmPhysicalDamage"));
							result	= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						else if (byBuffer != null && byBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE && byBuffer.ID != Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN)
						{
							result	= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					// Void form and the white eye let only void damage through; any other skill or
					// buffer type deals 1.
					case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_VOID_FORM:
					case Rune.RuneGameList.RUNEG_EYE_MAGIC_WHITE:
						if (bySkill != null)
						{
							if (!checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_VOID_DAMAGE))
							{
								Debug.Log ("RUNE_MON_BUFFER_DIR_VOID_FORM 1");
								result	= 1;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						else if (byBuffer != null)
						{
							if (!checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_VOID_DAMAGE))
							{
								Debug.Log ("RUNE_MON_BUFFER_DIR_VOID_FORM 2");
								result	= 1;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						else
						{
							Debug.Log ("RUNE_MON_BUFFER_DIR_VOID_FORM 3");
						}
						break;
					// Lava shell reduces every sourced hit to 1. A critical skill hit that passes
					// lavaShellBreakCheck breaks it: the player recovers the blue eye rune, break
					// particle and sound play, and the enemy gains the lava core buffer. Any other
					// skill hit calls shotLava instead.
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_LAVA_SHELL:
						if (bySkill != null)
						{
							result	= 1;
							spotBufIcon(buffer, target);
							if (critical && lavaShellBreakCheck())
							{
								recoverySkill (Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE, player);
								StartCoroutine(addParticleDelay("Particle/Particle_LavaShellBreak", gRoot, 0.5f));
								StartCoroutine(audio_manager.playRuneSoundClipDelay (audio_manager.RuneSoundList.hit_RockThrowing, 0.5f));
								addLavaCoreEffect();
								addStillBufferToTarget(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_LAVA_CORE, 1, false);
							}
							else
							{
								shotLava();
							}
							return result;
						}
						else if (byBuffer != null)
						{
							result	= 1;
							spotBufIcon(buffer, target);
							return result;
						}
						else
						{
							Debug.Log ("RUNE_MON_BUFFER_OTH_LAVA_SHELL 3");
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_ALGAE:
						if (bySkill != null)
						{
							Debug.Log ("RUNE_MON_BUFFER_OTH_ALGAE 1");
							result				= 1;
							addParticle ("EffectP_Algae");
							spotBufIcon(buffer, target);
							// Algae turns a skill hit into 1 and schedules damage on the holder
							// itself, equal to the skill rune's enhanced cost times the buffer's
							// power. Example: cost 4 and power 3 schedule 12.
							StartCoroutine(damageTargetAfterAttack (false, target, (uint)((float) Rune.getEnhancedRune (bySkill.r1, bySkill.r1Lv).cost * buffer.power), null, buffer));
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DRAGON_BEAST:
						if ((bySkill != null) || (byBuffer != null))
						{
							// The comparison uses the original damage argument, not the modified
							// result. Example: maxHp 500 and hp 480 leave 20 missing, so 25
							// incoming damage is reduced to 1.
							if (damage > (target.maxHp - target.hp))
							{
								result		= 1;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_HARD_SHELL:
						// Above probability percent of maxHp, hard shell turns physical hits into
						// 1; at or below that threshold, it does the same to magical hits instead.
						if (target.hp > (target.maxHp * (buffer.probability / 100f)))
						{
							if (bySkill != null)
							{
								if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true)
								{
									result		= 1;
									spotBufIcon(buffer, target);
									return result;
								}
							}
							else if (byBuffer != null)
							{
								if (checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE) == true)
								{
									result		= 1;
									spotBufIcon(buffer, target);
									return result;
								}
							}
						}
						else 
						{
							if (bySkill != null)
							{
								if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE) == true)
								{
									result		= 1;
									spotBufIcon(buffer, target);
									return result;
								}
							}
							else if (byBuffer != null)
							{
								if (checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE) == true)
								{
									result		= 1;
									spotBufIcon(buffer, target);
									return result;
								}
							}
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_OTH_RESENTMENT:
						if ((bySkill != null) || (byBuffer != null))
						{
							result		= 1;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_OTH_SPLIT:
						if (bySkill != null)
						{
							result		= 1;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							// Padded armor and magic field need buffer level 20 or more and a
							// successful roll of their own probability. Leather, chain and scale
							// armor instead roll on a forged hammer buffer held by the target. The
							// spell, rune and mystery fields roll on a field enhancement buffer.
							if ((buffer.LV >= 20) && (buffer.probability >= GlobatData.dice100()))
							{
								var message	= Localization.Get("Combat_MessagePadArmorDamageReduce");
								message = fillRuneNameInString(message, buffer.ID);
								displayFloatingMessage(message);
								result	= 1;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_LEATHER_ARMOR:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_CHAIN_ARMOR:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_AM_SCALE_MAIL:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							var		fh	= Buffer.getBuffer (target, Rune.RuneGameList.RUNE_BUFFER_FORGED_HAMMER);
							if ((fh != null) && (fh.probability >= GlobatData.dice100()))
							{
								var message	= Localization.Get("Combat_MessagePadArmorDamageReduce");
								message = fillRuneNameInString(message, Rune.RuneGameList.RUNE_BUFFER_FORGED_HAMMER);
								displayFloatingMessage(message);
								result	= 1;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MAGICFIELD:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE))
						{
							if ((buffer.LV >= 20) && (buffer.probability >= GlobatData.dice100()))
							{
								var message	= Localization.Get("Combat_MessagePadArmorDamageReduce");
								message = fillRuneNameInString(message, buffer.ID);
								displayFloatingMessage(message);
								result	= 1;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_SPELLFIELD:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_RUNEFIELD:
					case Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MYSTERYFIELD:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE))
						{
							var		fe	= Buffer.getBuffer (target, Rune.RuneGameList.RUNE_BUFFER_FIELD_ENHANCEMENT);
							if ((fe != null) && (fe.probability >= GlobatData.dice100()))
							{
								var message	= Localization.Get("Combat_MessagePadArmorDamageReduce");
								message = fillRuneNameInString(message, Rune.RuneGameList.RUNE_BUFFER_FIELD_ENHANCEMENT);
								displayFloatingMessage(message);
								result	= 1;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNEG_GOD_WHITE_RED:
					case Rune.RuneGameList.RUNEG_GOD_WHITE_GREEN:
					case Rune.RuneGameList.RUNEG_GOD_WHITE_YELLOW:
					case Rune.RuneGameList.RUNEG_GOD_WHITE_BLUE:
						if (bySkill != null)
						{
							result	= 1;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GAMBLER:
						if ((bySkill != null) && ((target.hp % 2) == 0))
						{
							damageTarget(false, caster, (uint)(result < 0 ? 1 : result), null, buffer);
							result		= 1;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_TOUGH:
						// Tough blocks every sourced hit that is not critical; critical hits pass
						// unchanged.
						if (critical == false)
						{
							if ((bySkill != null) || (byBuffer != null))
							{
								result		= 0;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_CONSTRUCT_BODY:
						// Self-destruction damage on a construct body returns the current result
						// immediately. This skips the remaining buffers, the pain-freeze check and
						// the negative clamp. Other physical damage is halved and magical damage
						// is blocked.
						if ((byBuffer != null) && (byBuffer.ID == Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SELF_DESTRUCTION))
						{
							return result;
						}
						else if ((checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE)) || (checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE)))
						{
							result		/= 2;
							spotBufIcon(buffer, target);
						}
						else if ((checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE)) || (checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE)))
						{
							result		= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_SPIRIT:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						else if (checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_GIANT:
						// Giant ignores sourced hits smaller than its power, comparing against the
						// result after all earlier scaling.
						if (result < buffer.power)
						{
							if ((bySkill != null) || (byBuffer != null))
							{
								result		= 0;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_POISON_SHELL:
						if (bySkill != null)
						{
							if (Rune.getBaseRune(bySkill.r1).Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE)
							{
							result		= (int)((float)result * 0.5f);
							spotBufIcon(buffer, target);
							}
						}
						else if (byBuffer != null)
						{
							if (byBuffer.Type >= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_EFT_INSTANT_DAMAGE && byBuffer.Type <= Rune.RuneTypeList.RUNE_TYPE_ADVANCED_EFT)
							{
								result		= 0;
								spotBufIcon(buffer, target);
								return result;
							}
							if (byBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE)
							{
								result		= (int)((float)result * 0.5f);
								spotBufIcon(buffer, target);
							}
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_DAP_POISON_SHELL_PLAYER:
						if(bySkill != null)
						{
							Rune		r1	= Rune.getBaseRune(bySkill.r1);
							// The player's poison shell covers the type range from
							// effect-instant-damage to instant-die. Skills in that range are
							// halved, and buffers in it are blocked.
							if (r1.Type >= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_EFT_INSTANT_DAMAGE && r1.Type <= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_INSTANT_DIE)
							{
								result		= (int)((float)result * 0.5f);
								spotBufIcon(buffer, target);
							}
						}
						else if (byBuffer != null)
						{
							if (byBuffer.Type >= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_EFT_INSTANT_DAMAGE && byBuffer.Type <= Rune.RuneTypeList.RUNE_TYPE_PHYISCAL_INSTANT_DIE)
							{
								result		= 0;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FLIGHT:
						// Flight flags its icon for every hit but doubles only skill damage.
						spotBufIcon(buffer, target);
						if (bySkill != null)
						{
							displayFloatingMessage(fillRuneNameInString(Localization.Get("Combat_MessageDoubleDamage"), Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FLIGHT));
							result	*= 2;
						}
						break;
					case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_STONEFORM:
						if (checkSkillType(bySkill, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						else if (checkBufferType(byBuffer, Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE))
						{
							result		= 0;
							spotBufIcon(buffer, target);
							return result;
						}
						break;
					case Rune.RuneGameList.RUNE_BUFFER_OTH_SPELL_CHARGE:
						result	*= 2;
						spotBufIcon(buffer, target);
						break;
					case Rune.RuneGameList.RUNE_BUFFER_OTH_BUFFER_ENCHANTMENT:
						// The cut applies only while the target carries at least two buffers,
						// counting this one.
						if (target.buf.Count >= 2 && (bySkill != null || byBuffer != null))
						{
							result	= (int)(result * ((100f - buffer.probability) / 100f));
						}
						else
						{
							display	= false;
						}
						break;
					case Rune.RuneGameList.RUNES_BUFFER_CURSED_HEART:
						if (gCursedHeart != null)
						{
							// While the cursed heart widget is shown at full alpha, the hit hides
							// it and passes through; otherwise the holder takes 0.
							if (gCursedHeart.isAppear && gCursedHeart.GetComponent<UIWidget>().alpha == 1f)
							{
								gCursedHeart.displayCursedHeart(false);
							}
							else
							{
								result	= 0;
								spotBufIcon(buffer, target);
								return result;
							}
						}
						break;
					// Lich form blocks all sourced damage that reaches this point in the list.
					case Rune.RuneGameList.RUNES_BUFFER_LICH_FORM:
						result	= 0;
						spotBufIcon(buffer, target);
						return result;
					default:
						break;
				}
			}

			// Shatter scale and the white-armor debuffer each double damage and stack
			// multiplicatively.
			foreach (Buffer buffer in target.debuf)
			{
				switch (buffer.ID)
				{
					case Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_SHATTER_SCALE:
					case Rune.RuneGameList.RUNES_DEBUFFER_WHITE_ARMOR:
						Debug.Log ("RUNES_DEBUFFER_WHITE_ARMOR");
						result	*= 2;
						spotBufIcon(buffer, target);
						break;
					default:
						break;
				}
			}
		}

		// Pain freeze is checked for every hit that reaches this point, sourced or not, and its
		// icon is always flagged.
		var	ppp		= Buffer.getBuffer (target, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE);
		if (ppp != null)
		{
			spotBufIcon(ppp, target);
			// Only damage inside the rune's custom [min, max] window breaks through, and then a
			// new custom value is generated for the next check. Example: a window of 40 to 60 lets
			// 50 pass and stops 30.
			if (result >= Rune.getRuneCustomMinValue (Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE) && result <= Rune.getRuneCustomMaxValue (Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE))
			{
				// custom acts - break
				Rune.generateRuneCustomValue (Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE);
				addParticle ("EffectP_PainFreezeBreak");
			}
			else
			{
				// add particle
				if (bySkill != null) addParticle ("EffectP_PainFreeze");
				// Damage outside the window is absorbed completely; the freeze particle only plays
				// for skill hits.
				result		= 0;
				return result;
			}
		}
		
		// A negative total becomes 1, while exactly 0 is returned as 0.
		if (result < 0) result = 1;
		return result;
	}
}
