/*
 * Applies or reverts the combat side effects of a single buffer or debuffer on the player or the
 * enemy. check_DIR_Buffer is called with isAdd true when a buffer lands and false when it ends.
 * Most cases add a value to an ability and subtract the same value on removal, so each add must be
 * paired with one removal. Some cases store what they changed in fields that persist between
 * calls, such as the swift, pray, flicker, blood sacrifice, bloody destroy and shrink ray amounts,
 * and read them back when reverting. Other cases change enemy speed, max hp, skill levels or
 * global element flags, or spawn and tear down effect objects on buttons and the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Logic for things effect battle
public partial class sceneCtl_combat : MonoBehaviour
{
	/// <summary>
	/// Runs the effect of buf for target: with isAdd true it applies the effect, and with isAdd
	/// false it undoes it. Before the effect switch, an add also runs check_BUF_DEBUF_Buffer and
	/// may copy the buffer to the enemy, while a removal plays a vanish particle over the buffer's
	/// icon. Cases that keep state in fields read that state back on removal, so a removal is
	/// expected only after the matching add.
	/// </summary>
	public void check_DIR_Buffer(Buffer buf, Player target, bool casterIsPlayer, bool isAdd)
	{
		float add_value = 0f;
		// The caster of a debuffer is the side opposite its target. Adding passes the caster's
		// side as casterIsPlayer while expiry passes the owner's, so the target decides here.
		Player caster = ((target == player) ? enemy : player);
		if (isAdd)
		{
			// Every add goes through check_BUF_DEBUF_Buffer first, before any rune-specific change
			// below.
			check_BUF_DEBUF_Buffer(target, buf.ID);
			// When the player gains a buffer-group rune, each of the enemy's two copying runes
			// that is present gives the enemy the same buffer at the same level. With both
			// present, the enemy gets it twice. Buffers flagged isStillBuffer are not copied, and
			// spotBufIcon marks which enemy rune fired.
			if (target == player && Rune.runeIsBufferGroup(buf.ID))
			{
				Buffer temp_buf = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_JEALOUS_WORD);
				if (temp_buf != null && !buf.isStillBuffer)
				{
					addBufferToTarget(enemy, buf.ID, buf.LV);
					spotBufIcon(temp_buf, enemy);
				}
				Buffer tempBuf_1 = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DAP_ENERGY_ABSORPTION);
				if (tempBuf_1 != null && !buf.isStillBuffer)
				{
					addBufferToTarget(enemy, buf.ID, buf.LV);
					spotBufIcon(tempBuf_1, enemy);
				}
			}
		}
		if (!isAdd)
		{
			// On removal, find the icon button of this buffer so the vanish particle can appear at
			// its spot. IDs of 4000 and up are looked up in the debuffer list and 3000 to 3999 in
			// the buffer list. Lower IDs get no particle because targetBtns stays null.
			GameObject[] targetBtns = null;
			int index = 0;
			if ((int)buf.ID >= 4000)
			{
				targetBtns = getBtnArrayByBufList(target.debuf);
				// index ends as the count of entries before the first one with the same ID: for
				// list IDs 4001, 4005, 4002 and buf.ID 4005 it stops at 1. That count is then used
				// as the position in the button array built from the same list.
				foreach (Buffer searchBuf in target.debuf)
				{
					if (searchBuf.ID == buf.ID)
					{
						break;
					}
					index++;
					Debug.Log("searchBuf.ID = " + searchBuf.ID + "buf.ID = " + buf.ID + "idx = " + index);
				}
			}
			else if ((int)buf.ID >= 3000 && (int)buf.ID < 4000)
			{
				targetBtns = getBtnArrayByBufList(target.buf);
				foreach (Buffer searchBuf2 in target.buf)
				{
					if (searchBuf2.ID == buf.ID)
					{
						break;
					}
					index++;
				}
			}
			if (targetBtns != null)
			{
				// The vanish prefab is loaded from Resources on each removal; if the load returns
				// null, the particle is simply skipped.
				string particlePath = "Particle/Particle_BufferDisappear";
				GameObject particle = (GameObject)Resources.Load(particlePath);
				if (particle != null)
				{
					// The particle becomes a child of this controller's object and takes the
					// button's local position, not its world position.
					GameObject particleObj = NGUITools.AddChild(base.transform.gameObject, particle);
					particleObj.transform.localPosition = new Vector3(targetBtns[index].transform.localPosition.x, targetBtns[index].transform.localPosition.y, targetBtns[index].transform.localPosition.z);
				}
			}
		}
		// Cases fall into a few patterns. Ability shifts go through setAbilityValue, with the sign
		// of buf.probability flipping between add and removal. Enemy speed is multiplied and later
		// divided by the same factor. Other cases change max hp or skill levels, or spawn effect
		// objects on add and destroy them on removal. IDs with no case, and the empty cases, do
		// nothing here.
		switch (buf.ID)
		{
		case Rune.RuneGameList.RUNES_BUFFER_GREEN_HP:
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SELF_DESTRUCTION:
			if (isAdd)
			{
				displayWarningMessage(Localization.Get("Combat_MessageSelfDestruction"));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_LAVA_SHELL:
			if (isAdd)
			{
				// Each new lava shell gets a fresh break count from rndValue(5, 10); removal
				// leaves the count as it is.
				lavaShellBreakCount = GlobatData.rndValue(5, 10);
			}
			break;
		case Rune.RuneGameList.RUNEG_STONE_LIGHT_YELLOW:
		case Rune.RuneGameList.RUNEG_EYE_HUMAN_YELLOW:
		case Rune.RuneGameList.RUNEET_BUFFER_PRECISION:
		case Rune.RuneGameList.RUNEG_GOD_YELLOW_RED:
		case Rune.RuneGameList.RUNEG_GOD_YELLOW_PURPLE:
		case Rune.RuneGameList.RUNEG_GOD_YELLOW_WHITE:
		case Rune.RuneGameList.RUNEG_GOD_YELLOW_BLUE:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_BLOODY_FLOWER:
		case Rune.RuneGameList.RUNEG_GOD_ELDER_YELLOW:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE:
		case Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_YELLOW:
			// These buffs raise target hit rate by buf.probability on add and lower it by the same
			// amount on removal, so probability 15 gives +15, then -15.
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_PREY_TRIGGER:
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
			if (isAdd)
			{
				// Besides the hit rate shift, enemy speed is halved on add and doubled on removal,
				// whichever side the target is; speed 1 goes to 0.5 and back to 1.
				enemy.speed /= 2f;
			}
			else
			{
				enemy.speed *= 2f;
			}
			break;
		case Rune.RuneGameList.RUNEG_STONE_LIGHT_RED:
		case Rune.RuneGameList.RUNEG_EYE_HUMAN_RED:
		case Rune.RuneGameList.RUNEET_BUFFER_DRUBBING:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_SPRAWL:
		case Rune.RuneGameList.RUNEG_GOD_RED_GREEN:
		case Rune.RuneGameList.RUNEG_GOD_RED_PURPLE:
		case Rune.RuneGameList.RUNEG_GOD_RED_WHITE:
		case Rune.RuneGameList.RUNEG_GOD_RED_YELLOW:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE:
		case Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_RED:
			// Critical buffs follow the same add and subtract pattern as the hit rate group, on
			// ABILITY_CRITICAL.
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			break;
		case Rune.RuneGameList.RUNE_DEBUFFER_OTH_FLAW:
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			// Unlike the other critical cases, this one changes the caster's critical, which is
			// the side opposite the target as worked out above.
			setAbilityValue(caster, playerAbility.ABILITY_CRITICAL, add_value);
			break;
		case Rune.RuneGameList.RUNEG_STONE_LIGHT_BLUE:
		case Rune.RuneGameList.RUNEG_EYE_HUMAN_BLUE:
		case Rune.RuneGameList.RUNEET_BUFFER_SLEIGHT:
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING_EFFECT:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_SK_HIDE:
		case Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_BLUE:
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FLIGHT:
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_AUTOTOMY:
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			if (isAdd)
			{
				// Autotomy also halves the target's current hp on add, for example 300 to 150, and
				// removal does not restore it. The player display value is taken from player.hp
				// plus one before truncation, so 149.5 shows as 150.
				target.hp /= 2f;
				playerDisplayHP = (int)(player.hp + 1f);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SWIFT:
			// Swift ties hit rate to the opponent's dodge at the moment of adding, stored
			// separately for each side so both sides can hold it at once. The player branch reads
			// enemy.dodge and the enemy branch reads player.dodge.
			if (casterIsPlayer)
			{
				if (isAdd)
				{
					// Re-adding while an amount is still stored first takes the old amount off, so
					// hit rate never carries two copies. With dodge 15 and then 20, the target
					// goes +15, then -15 and +20.
					if (rune_swift_player_value != 0f)
					{
						add_value = 0f - rune_swift_player_value;
						setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
						rune_swift_player_value = 0f;
					}
					rune_swift_player_value = enemy.dodge;
					setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, rune_swift_player_value);
				}
				else
				{
					// Removal subtracts exactly the stored amount, even if the opponent's dodge
					// has changed since, then clears it so the next add starts from zero.
					setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, 0f - rune_swift_player_value);
					rune_swift_player_value = 0f;
				}
			}
			else if (isAdd)
			{
				if (rune_swift_enemy_value != 0f)
				{
					add_value = 0f - rune_swift_enemy_value;
					setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
					rune_swift_enemy_value = 0f;
				}
				rune_swift_enemy_value = player.dodge;
				setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, rune_swift_enemy_value);
			}
			else
			{
				setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, 0f - rune_swift_enemy_value);
				rune_swift_enemy_value = 0f;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LAUNCH:
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			break;
		case Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE:
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_VINE:
		case Rune.RuneGameList.RUNE_DEBUFFER_DUR_STATIC_SHOCK:
		case Rune.RuneGameList.RUNE_DEBUFFER_OTH_ANCIENT_FORCE:
			// Daze-type debuffers toggle the daze flag of whichever side is the target. On the
			// enemy, an add during a monster skill also cancels that skill: its cooldown is
			// refilled, it is marked as applied, and its icon and button are hidden.
			if (target == enemy)
			{
				setEnemyDazeFlag(buf.ID, isAdd);
				if (isAdd && monsterSkillAction)
				{
					currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
					monsterSkillAlreadyApply = true;
					clearSkillIcon();
					monsterSkillBtn.SetActive(false);
				}
			}
			else
			{
				setPlayerDazeFlag(buf.ID, isAdd);
			}
			break;
		case Rune.RuneGameList.RUNEG_GOD_PURPLE_RED:
		case Rune.RuneGameList.RUNEG_GOD_PURPLE_GREEN:
		case Rune.RuneGameList.RUNEG_GOD_PURPLE_YELLOW:
		case Rune.RuneGameList.RUNEG_GOD_PURPLE_BLUE:
		case Rune.RuneGameList.RUNEG_GOD_ELDER_PURPLE:
			// The purple god gifts act only when the enemy is the target; on the player they
			// change nothing here. Their add cancels a running monster skill the same way as the
			// daze group.
			if (target == enemy)
			{
				displayGodGiftPurpleDazeEffect(isAdd);
				if (isAdd && monsterSkillAction)
				{
					currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
					monsterSkillAlreadyApply = true;
					clearSkillIcon();
					monsterSkillBtn.SetActive(false);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_DEBUFFER_DUR_MYCONID_STEW:
		case Rune.RuneGameList.RUNE_DEBUFFER_DUR_CHARM:
		case Rune.RuneGameList.RUNE_DEBUFFER_DUR_ORGAN_CASSEROLE:
			// Food and bait dazes only clear their flags on removal; this method never sets those
			// flags.
			if (!isAdd)
			{
				sflg_foodDaze = false;
			}
			break;
		case Rune.RuneGameList.RUNE_DEBUFFER_DUR_BAIT:
			if (!isAdd)
			{
				sflg_baitDaze = false;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CURSED_SHIELD:
		case Rune.RuneGameList.RUNEG_STONE_LIGHT_WHITE:
		case Rune.RuneGameList.RUNEG_EYE_HUMAN_WHITE:
		case Rune.RuneGameList.RUNEET_BUFFER_DEFENSE:
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION_EFFECT:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_CARNIVOROUS_SEED:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_SK_DEFEND:
		case Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD:
		case Rune.RuneGameList.RUNES_BUFFER_LIZARD:
		case Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_WHITE:
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD:
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_BLOCK, add_value);
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_DISAPPEAR:
			if (!casterIsPlayer)
			{
				// Only when the enemy cast it does the monster image fade to alpha 0.3, going back
				// to fully opaque on removal. The dodge shift applies to either side.
				float disappearAlpha = (isAdd ? 0.3f : 1f);
				monsterImage.GetComponent<UITexture>().alpha = disappearAlpha;
			}
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			break;
		case Rune.RuneGameList.RUNEG_STONE_WIND_RED:
		case Rune.RuneGameList.RUNEG_STONE_BLESS_RED:
		case Rune.RuneGameList.RUNE_DEBUFFER_DIR_CRIPPLE_RAY:
		case Rune.RuneGameList.RUNE_DEBUFFER_HELL_CURSE:
		case Rune.RuneGameList.RUNEG_EYE_OUTSIDER_RED:
		case Rune.RuneGameList.RUNE_BUFFER_ECLOSION:
			// The sign is inverted here: adding lowers hit rate, dodge, critical and block by
			// buf.probability, and removal gives it back. Probability 10 means -10 on each stat
			// while active.
			add_value = (isAdd ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			setAbilityValue(target, playerAbility.ABILITY_BLOCK, add_value);
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_ULTRASONIC:
			if (isAdd)
			{
				// Ultrasonic halves enemy speed on add and doubles it on removal without touching
				// any ability.
				enemy.speed /= 2f;
			}
			else
			{
				enemy.speed *= 2f;
			}
			break;
		case Rune.RuneGameList.RUNES_BUFFER_NIGHTFALL:
			if (isAdd)
			{
				// Nightfall attaches a particle keyed by its own ID, halves enemy speed and calls
				// recoverySkill for the enemy. Removal drops the particle by that key and doubles
				// speed back.
				addParticleObjectToList("EffectP_NightFall", buf.ID);
				enemy.speed /= 2f;
				recoverySkill(Rune.RuneGameList.RUNES_BUFFER_NIGHTFALL, enemy);
			}
			else
			{
				removeParticleObjectFromList(buf.ID);
				enemy.speed *= 2f;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_FLINCH:
			if (isAdd)
			{
				enemy.speed *= 10f;
			}
			else
			{
				enemy.speed /= 10f;
			}
			// Right after the speed change, the monster skill countdown is recomputed as
			// monsterSkillCurrentCost times enemy.speed, so flinch's factor of ten stretches it:
			// cost 4 at speed 1 gives 4, and 40 while flinched.
			pressMonsterSkillBtn pressMonsterBtn = monsterSkillBtn.GetComponent<pressMonsterSkillBtn>();
			pressMonsterBtn.updateSkillCountDownTime((float)monsterSkillCurrentCost * enemy.speed);
			break;
		case Rune.RuneGameList.RUNEG_STONE_SKY_BLUE:
			if (isAdd)
			{
				enemy.speed *= 2f;
			}
			else
			{
				enemy.speed /= 2f;
			}
			// Same recomputation with a factor of two: cost 4 at speed 1 gives a countdown of 8
			// while this stone is active.
			pressMonsterSkillBtn pressMonsterBtn2 = monsterSkillBtn.GetComponent<pressMonsterSkillBtn>();
			pressMonsterBtn2.updateSkillCountDownTime((float)monsterSkillCurrentCost * enemy.speed);
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_RAGE:
			// Rage and magic hate only reset additionPower to zero when they end; adding rage just
			// shows a warning.
			if (!isAdd)
			{
				target.additionPower = 0;
			}
			else
			{
				displayWarningMessage(Localization.Get("Combat_MessageRage"));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MAGIC_HATE:
			if (!isAdd)
			{
				target.additionPower = 0;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BLOOD_SACRIFICE:
			Debug.Log("1 sflg_BloodSacrifice_enemy = " + sflg_BloodSacrifice_enemy);
			// Blood sacrifice heals the target by its missing hp, then takes the same amount back
			// as direct damage when it ends. Separate fields hold the enemy's and the player's
			// amounts, so removal reads the figure stored at add time.
			if (target == enemy)
			{
				if (isAdd)
				{
					// Example: maxHp 500 and hp 200 store 300 and heal 300; the later removal
					// deals 300 through directDamageTarget.
					sflg_BloodSacrifice_enemy = (int)(enemy.maxHp - enemy.hp);
					healTarget(enemy, (uint)sflg_BloodSacrifice_enemy, buf);
				}
				else
				{
					string message7 = Localization.Get("Combat_MessageRuneEffectGone");
					message7 = fillRuneNameInString(message7, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BLOOD_SACRIFICE);
					displayFloatingMessage(message7);
					Debug.Log("2 sflg_BloodSacrifice_enemy = " + sflg_BloodSacrifice_enemy);
					directDamageTarget(enemy, (uint)sflg_BloodSacrifice_enemy, null, buf);
				}
			}
			else if (isAdd)
			{
				sflg_BloodSacrifice_player = (int)(player.maxHp - player.hp);
				healTarget(player, (uint)sflg_BloodSacrifice_player, buf);
			}
			else
			{
				directDamageTarget(player, (uint)sflg_BloodSacrifice_player, null, buf);
			}
			break;
		case Rune.RuneGameList.RUNEET_BUFFER_TOUGH_GUY:
			if (isAdd)
			{
				if (!GlobatData.gv().isArenaSummonCombat)
				{
					// Tough guy raises enemy max hp by probability percent and refills hp; 20
					// turns 200 into 240. In arena summon fights nothing is added, and removal
					// does not divide.
					enemy.maxHp *= 1f + buf.probability / 100f;
					enemy.hp = enemy.maxHp;
				}
			}
			else if (!GlobatData.gv().isArenaSummonCombat)
			{
				// Removal divides by the same factor, so 240 goes back to 200. It then clamps hp
				// down to the new max and refreshes the enemy hp display.
				enemy.maxHp /= 1f + buf.probability / 100f;
				if (enemy.hp > enemy.maxHp)
				{
					enemy.hp = enemy.maxHp;
				}
				currentEnemyHPDisplayValue = (int)(enemy.hp + 1f);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_ABSORB:
			if (isAdd)
			{
				// Rune absorb and soul trade both roll runeAbsorbType from 1 to 6 onto the buffer
				// itself. Removal tears down the shared gEfectObj_runeAbsorb effect, giving its
				// particle half a second before destruction. It then clears the field, so a second
				// removal skips this step.
				buf.runeAbsorbType = GlobatData.rndValue(1, 6);
			}
			else if (gEfectObj_runeAbsorb != null)
			{
				gEfectObj_runeAbsorb.GetComponent<runeEffect_runeAbsorb>().destoryParticle();
				UnityEngine.Object.DestroyObject(gEfectObj_runeAbsorb, 0.5f);
				gEfectObj_runeAbsorb = null;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SOUL_TRADE:
			if (isAdd)
			{
				buf.runeAbsorbType = GlobatData.rndValue(1, 6);
			}
			else if (gEfectObj_runeAbsorb != null)
			{
				gEfectObj_runeAbsorb.GetComponent<runeEffect_runeAbsorb>().destoryParticle();
				UnityEngine.Object.DestroyObject(gEfectObj_runeAbsorb, 0.5f);
				gEfectObj_runeAbsorb = null;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMPERMANENCE_DAZE:
			if (isAdd)
			{
				string message = Localization.Get("Combat_MessageSpikeTrapDaze");
				message = fillRuneNameInString(message, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMPERMANENCE_DAZE);
				displayFloatingMessage(message);
				// This monster buffer adds a level 1 daze debuffer to the enemy, not to target.
				addBufferToTarget(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMPERMANENCE_HP:
			if (isAdd)
			{
				// Costs the enemy a share of max hp: maxHp 1000 and probability 10 pass -100 to
				// setEnemyHP. Nothing is refunded on removal.
				setEnemyHP(0f - enemy.maxHp * buf.probability / 100f);
			}
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_BLOODY_DESTROY:
			if (casterIsPlayer)
			{
				if (isAdd)
				{
					// Bloody destroy cuts max hp by a percentage and stores the cut in a field for
					// each side. maxHp 300 and probability 20 store 60 and leave a max of 240,
					// with hp clamped to it. Removal adds the 60 back to max hp but does not raise
					// hp.
					gBloodyDstroyHP = (int)(player.maxHp * (buf.probability / 100f));
					player.maxHp -= gBloodyDstroyHP;
					Debug.Log("RUNE_BUFFER_OTH_BLOODY_DESTROY player.maxHp = " + player.maxHp);
					if (player.hp > player.maxHp)
					{
						player.hp = player.maxHp;
					}
					playerDisplayHP = (int)(player.hp + 1f);
				}
				else
				{
					player.maxHp += gBloodyDstroyHP;
					playerDisplayHP = (int)(player.hp + 1f);
				}
			}
			else if (isAdd)
			{
				gBloodyDstroyEnemyHP = (int)(enemy.maxHp * (buf.probability / 100f));
				enemy.maxHp -= gBloodyDstroyEnemyHP;
				Debug.Log("RUNE_BUFFER_OTH_BLOODY_DESTROY enemy.maxHp = " + enemy.maxHp);
				if (enemy.hp > enemy.maxHp)
				{
					enemy.hp = enemy.maxHp;
				}
				currentEnemyHPDisplayValue = (int)(enemy.hp + 1f);
			}
			else
			{
				enemy.maxHp += gBloodyDstroyEnemyHP;
				currentEnemyHPDisplayValue = (int)(enemy.hp + 1f);
			}
			break;
		case Rune.RuneGameList.RUNES_BUFFER_CURSED_HEART:
			addCursedHeart(isAdd);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_LIGHT:
			// Each element core maps to one crystal colour and hands the add or removal to
			// add_Skill_Element_Ability.
			add_Skill_Element_Ability(buf, GlobatData.crystalType.CRYSTAL_WHITE, isAdd);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_EARTH:
			add_Skill_Element_Ability(buf, GlobatData.crystalType.CRYSTAL_YELLOW, isAdd);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WATER:
			add_Skill_Element_Ability(buf, GlobatData.crystalType.CRYSTAL_BLUE, isAdd);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_FIRE:
			add_Skill_Element_Ability(buf, GlobatData.crystalType.CRYSTAL_RED, isAdd);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WIND:
			add_Skill_Element_Ability(buf, GlobatData.crystalType.CRYSTAL_GREEN, isAdd);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_DARK:
			add_Skill_Element_Ability(buf, GlobatData.crystalType.CRYSTAL_PURPLE, isAdd);
			break;
		case Rune.RuneGameList.RUNEET_DEBUFFER_FRAGILE:
			if (isAdd)
			{
				if (!GlobatData.gv().isArenaSummonCombat)
				{
					// Fragile scales enemy max hp to probability percent and refills hp:
					// probability 50 takes 200 to 100, with hp at 100. Removal divides by the same
					// fraction, taking 100 back to 200, but leaves hp as it is. Arena summon
					// fights skip both steps.
					enemy.maxHp *= buf.probability / 100f;
					enemy.hp = enemy.maxHp;
					currentEnemyHPDisplayValue = (int)(enemy.hp + 1f);
				}
			}
			else if (!GlobatData.gv().isArenaSummonCombat)
			{
				enemy.maxHp /= buf.probability / 100f;
				currentEnemyHPDisplayValue = (int)(enemy.hp + 1f);
			}
			break;
		case Rune.RuneGameList.RUNE_DEBUFFER_UNSTABLE_GUNPOWDER:
			if (!isAdd)
			{
				// The gunpowder block count is only reset when the debuffer ends.
				unstableGunpowderBlockNumber = 0;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SPRINKLE_SAND:
			if (isAdd)
			{
				addSand();
			}
			else
			{
				removeSand();
			}
			break;
		case Rune.RuneGameList.RUNE_DEBUFFER_OTH_CHAOS_INJECTION:
			if (isAdd)
			{
				addChaosInjection();
			}
			else
			{
				removeChaosInjection();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_FLARE:
			if (isAdd)
			{
				addFlare();
			}
			else
			{
				removeFlare();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_VINE:
			// Vine lowers the player's dodge on add and raises it on removal. The add spawns power
			// minus one vines, so power 3 calls addVine(2).
			add_value = (isAdd ? (0f - buf.probability) : buf.probability);
			setAbilityValue(player, playerAbility.ABILITY_DODGE, add_value);
			if (isAdd)
			{
				addVine((int)(buf.power - 1f));
			}
			else
			{
				removeVine();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_FLASHBANG:
			// Flashbang lowers target hit rate while active and uses the same flare overlay as the
			// flare debuffer.
			add_value = (isAdd ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
			if (isAdd)
			{
				addFlare();
			}
			else
			{
				removeFlare();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB:
			if (isAdd)
			{
				addMagicBomb();
			}
			else
			{
				removeMagicBomb();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_ALCHEMY_VORTEX:
			if (isAdd)
			{
				addAlchemyVortex();
			}
			else
			{
				removeAlchemyVortex();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DISTURB:
			// Disturb plays the TweenScale of every QTE button forward on add and in reverse on
			// removal.
			foreach (GameObject disturbBtn in qteButtons)
			{
				TweenScale disturbTween = disturbBtn.GetComponent<TweenScale>();
				if (isAdd)
				{
					disturbTween.PlayForward();
				}
				else
				{
					disturbTween.PlayReverse();
				}
			}
			break;
		case Rune.RuneGameList.RUNE_DEBUFFER_DCN_WEAK:
			// Weak only matters from level 20. It multiplies enemy speed by 3 on add only when the
			// player cast it, and divides by 3 on removal only when the enemy is the target. Both
			// steps report through floating messages.
			if (buf.LV >= 20)
			{
				if (isAdd)
				{
					if (casterIsPlayer)
					{
						string message3 = Localization.Get("Combat_MessageWeakSlow");
						message3 = fillRuneNameInString(message3, buf.ID);
						displayFloatingMessage(message3);
						enemy.speed *= 3f;
					}
				}
				else if (target == enemy)
				{
					string message2 = Localization.Get("Combat_MessageRuneEffectGone");
					message2 = fillRuneNameInString(message2, buf.ID);
					displayFloatingMessage(message2);
					enemy.speed /= 3f;
				}
			}
			break;
		case Rune.RuneGameList.RUNEG_OTHER_BONE_YELLOW:
		case Rune.RuneGameList.RUNEG_STONE_DARK_YELLOW:
		case Rune.RuneGameList.RUNEG_EYE_BEAST_YELLOW:
		case Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION:
			// Debuffer groups invert the buffer pattern: the add subtracts buf.probability from
			// the stat, and removal adds it back.
			add_value = ((!isAdd) ? buf.probability : (0f - buf.probability));
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
			break;
		case Rune.RuneGameList.RUNEG_OTHER_TOOTH_RED:
		case Rune.RuneGameList.RUNEG_STONE_DARK_RED:
		case Rune.RuneGameList.RUNEG_EYE_BEAST_RED:
		case Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY:
			add_value = ((!isAdd) ? buf.probability : (0f - buf.probability));
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			break;
		case Rune.RuneGameList.RUNEG_OTHER_TOOTH_BLUE:
		case Rune.RuneGameList.RUNEG_STONE_DARK_BLUE:
		case Rune.RuneGameList.RUNEG_EYE_BEAST_BLUE:
		case Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN:
			add_value = ((!isAdd) ? buf.probability : (0f - buf.probability));
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			break;
		case Rune.RuneGameList.RUNEG_OTHER_BONE_WHITE:
		case Rune.RuneGameList.RUNEG_STONE_BLESS_WHITE:
		case Rune.RuneGameList.RUNEG_EYE_BEAST_WHITE:
		case Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK:
			add_value = ((!isAdd) ? buf.probability : (0f - buf.probability));
			setAbilityValue(target, playerAbility.ABILITY_BLOCK, add_value);
			break;
		case Rune.RuneGameList.RUNEG_STONE_SKY_YELLOW:
		case Rune.RuneGameList.RUNEG_EYE_OUTSIDER_YELLOW:
		case Rune.RuneGameList.RUNE_BUFFER_DIVINE_BLESS:
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_NOISE_AVERSION:
		case Rune.RuneGameList.RUNEG_STONE_WIND_YELLOW:
		case Rune.RuneGameList.RUNE_MON_BUFFER_DAP_BERSERKER:
			// These buffs move all four stats together by the same amount; probability 8 gives +8
			// to critical, hit rate, block and dodge.
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
			setAbilityValue(target, playerAbility.ABILITY_BLOCK, add_value);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS:
			// Bless acts only when the player cast it at level 20 or more. It then moves all four
			// stats and shows a message with <prob> replaced by the probability.
			if (casterIsPlayer && buf.LV >= 20)
			{
				add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
				setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
				setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
				setAbilityValue(target, playerAbility.ABILITY_BLOCK, add_value);
				setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
				if (isAdd)
				{
					string message4 = Localization.Get("Combat_MessageBlessAbility");
					message4 = fillRuneNameInString(message4, Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS);
					message4 = message4.Replace("<prob>", buf.probability.ToString());
					displayFloatingMessage(message4);
				}
				else
				{
					string message5 = Localization.Get("Combat_MessageRuneEffectGone");
					message5 = fillRuneNameInString(message5, Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS);
					displayFloatingMessage(message5);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_PUZZLE:
			break;
		case Rune.RuneGameList.RUNE_BUFFER_OTH_FLICKER_PLAYER:
			if (isAdd)
			{
				// Flicker rolls its amount once per add. When dice100 is above 60 the range is
				// power to probability, otherwise power to 100, so power 10 and probability 40
				// give 10 to 40 or 10 to 100. The roll is stored, so removal subtracts exactly the
				// same amount from all four stats.
				if (GlobatData.dice100() > 60)
				{
					gFLICKER_PLAYER = GlobatData.rndValue((int)buf.power, (int)buf.probability);
				}
				else
				{
					gFLICKER_PLAYER = GlobatData.rndValue((int)buf.power, 100);
				}
				add_value = gFLICKER_PLAYER;
			}
			else
			{
				add_value = 0f - gFLICKER_PLAYER;
			}
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_value);
			setAbilityValue(target, playerAbility.ABILITY_BLOCK, add_value);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_PRAY:
		{
			// Pray picks one of the four abilities at random on add and stores it for each side.
			// Removal reads that stored ability, so the probability is taken off the same stat it
			// was given to.
			playerAbility[] array = new playerAbility[4]
			{
				playerAbility.ABILITY_CRITICAL,
				playerAbility.ABILITY_HIT_RATE,
				playerAbility.ABILITY_BLOCK,
				playerAbility.ABILITY_DODGE
			};
			add_value = (isAdd ? buf.probability : (0f - buf.probability));
			if (casterIsPlayer)
			{
				if (isAdd)
				{
					prayPlayerAbility = array[GlobatData.rndValue(0, 3)];
				}
				setAbilityValue(target, prayPlayerAbility, add_value);
				break;
			}
			if (isAdd)
			{
				prayMonsterAbility = array[GlobatData.rndValue(0, 3)];
			}
			setAbilityValue(target, prayMonsterAbility, add_value);
			break;
		}
		case Rune.RuneGameList.RUNE_MON_BUFFER_GLUTTONY:
		{
			if (isAdd)
			{
				// Gluttony only shows something once, on add: a wind particle under gRoot, a sound
				// and a warning. Nothing is undone on removal.
				string windPath = "Particle/Particle_CenterWind";
				GameObject windParticle = (GameObject)Resources.Load(windPath);
				NGUITools.AddChild(gRoot, windParticle);
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_gluttony_wind);
				displayWarningMessage(Localization.Get("Combat_MessageGluttony"));
			}
			break;
		}
		case Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHADOW_MAGGOT:
			if (isAdd)
			{
				addAutotomyEffect();
			}
			else
			{
				removeAutotomyEffect();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BITTER_COLD:
			if (!isAdd)
			{
				// When bitter cold ends, the enemy's bitter cold damage is set to the buffer's
				// power.
				bitterColdDamage_Enemy = (int)buf.power;
			}
			break;
		case Rune.RuneGameList.RUNEG_STONE_DARK_WHITE:
			// These stones only switch a global element flag, which is true while active and false
			// once removed.
			GlobatData.gv().bElementEffectAdd_White = (isAdd ? true : false);
			break;
		case Rune.RuneGameList.RUNEG_STONE_DARK_PURPLE:
			GlobatData.gv().bElementEffectAdd_Purple = (isAdd ? true : false);
			break;
		case Rune.RuneGameList.RUNEG_STONE_LIGHT_GREEN:
			GlobatData.gv().bElementEffectAdd_Green = (isAdd ? true : false);
			break;
		case Rune.RuneGameList.RUNEG_STONE_SKY_RED:
			GlobatData.gv().bElementEffectAdd_Red = (isAdd ? true : false);
			break;
		case Rune.RuneGameList.RUNEG_STONE_BLESS_YELLOW:
			GlobatData.gv().bElementEffectAdd_Yellow = (isAdd ? true : false);
			break;
		case Rune.RuneGameList.RUNEG_STONE_BLESS_BLUE:
			GlobatData.gv().bElementEffectAdd_Blue = (isAdd ? true : false);
			break;
		case Rune.RuneGameList.RUNE_BUFFER_DARK_CLOUD:
		{
			if (isAdd)
			{
				// Dark cloud builds its panel under gRoot and hands it this controller. Removal
				// turns the cloud off, marks it removed and destroys the panel after two seconds.
				string path = "Screen_Combat/runeEffect/Panel_DarkCloud";
				GameObject darkCloudPanel = (GameObject)Resources.Load(path);
				darkCloudParticleObj = NGUITools.AddChild(gRoot, darkCloudPanel);
				darkCloudParticleObj.GetComponent<panel_darkCloud>().gameCTL = this;
				fIsDarkCloudIsRemoved = false;
			}
			else
			{
				darkCloudSwitch(false);
				fIsDarkCloudIsRemoved = true;
				if (darkCloudParticleObj != null)
				{
					UnityEngine.Object.DestroyObject(darkCloudParticleObj, 2f);
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_MON_BUFFER_MUSHROOM_FOG:
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			// The fog flag tracks isAdd. Its particle sits under the breath image, at a different
			// offset for the poison myconid, with widget depth one above the breath image so NGUI
			// draws it on top. On removal, the remove flag is set before mushroomFogSwitch(false),
			// and the particle is destroyed at once.
			gFlag_MushroomFog = isAdd;
			if (isAdd)
			{
				string path2 = "Particle/Particle_MushroomFog";
				GameObject particle2 = (GameObject)Resources.Load(path2);
				mushroomFogParticleObj = NGUITools.AddChild(monsterBreathImage.gameObject, particle2);
				if (enemy.ID == Monster.MonsterList.MON075_POISON_MYCONID)
				{
					mushroomFogParticleObj.transform.localPosition = new Vector3(0f, 275f, 0f);
				}
				else
				{
					mushroomFogParticleObj.transform.localPosition = new Vector3(90f, 160f, 0f);
				}
				mushroomFogParticleObj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
			}
			else
			{
				gFlag_MushroomFogIsRemove = true;
				mushroomFogSwitch(false);
				if (mushroomFogParticleObj != null)
				{
					UnityEngine.Object.DestroyObject(mushroomFogParticleObj);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_MYCONID_GAS:
			gFlag_MyconidGas = isAdd;
			if (isAdd)
			{
				// Myconid gas warns only if checkWarningIsDisplayed reports that this rune's
				// warning has not been shown. Its panel is keyed by the rune ID so removal can
				// find it.
				if (!checkWarningIsDisplayed(Rune.RuneGameList.RUNE_MON_BUFFER_MYCONID_GAS))
				{
					displayWarningMessage(Localization.Get("Combat_MessageMushroomFog"));
				}
				addParticleObjectToList("Panel_MyconidGas", Rune.RuneGameList.RUNE_MON_BUFFER_MYCONID_GAS, monsterImage.gameObject);
			}
			else
			{
				myconidGasSwitch(false);
				removeParticleObjectFromList(Rune.RuneGameList.RUNE_MON_BUFFER_MYCONID_GAS);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_BLOOD_EYE:
			if (isAdd)
			{
				addBloodHowlEffect();
			}
			else
			{
				removeBloodHowlEffect();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_RIP:
			sflg_RestInPeace = isAdd;
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_ALCHEMY_REVIVE:
			if (!isAdd)
			{
				alchemyIsDispel = true;
				// When alchemy revive is dispelled, the arcane blast's base probability becomes an
				// hp cap fraction. If the enemy has the imbalance debuffer, the enemy is cut to
				// that fraction and every enemy skill goes on full cooldown. Otherwise, the player
				// is cut, and a cooldown built from a level 1 arcane blast is added to the
				// player's skills.
				addParticle("EffectP_ArcaneBlast");
				Rune alchemyNegate = Rune.getBaseRune(Rune.RuneGameList.RUNE_MON_ATTACK_ARCANE_BLAST);
				float percent = (float)alchemyNegate.probability / 100f;
				if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_IMBALANCE))
				{
					// Only hp above the cap is removed: percent 0.3, maxHp 1000 and hp 800 pass
					// -500, leaving 300. Hp already at or below 300 is untouched.
					if (enemy.hp > enemy.maxHp * percent)
					{
						setEnemyHP(0f - (enemy.hp - enemy.maxHp * percent));
					}
					if (monsterSkillAction)
					{
						currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
						monsterSkillAlreadyApply = true;
						clearSkillIcon();
						monsterSkillBtn.SetActive(false);
					}
					if (enemy.skill01 != null)
					{
						enemy.skill01.coolDownCurrent = enemy.skill01.coolDownTotal;
					}
					if (enemy.skill02 != null)
					{
						enemy.skill02.coolDownCurrent = enemy.skill02.coolDownTotal;
					}
					if (enemy.skill03 != null)
					{
						enemy.skill03.coolDownCurrent = enemy.skill03.coolDownTotal;
					}
					if (enemy.skill04 != null)
					{
						enemy.skill04.coolDownCurrent = enemy.skill04.coolDownTotal;
					}
					if (enemy.skill05 != null)
					{
						enemy.skill05.coolDownCurrent = enemy.skill05.coolDownTotal;
					}
					if (enemy.skill06 != null)
					{
						enemy.skill06.coolDownCurrent = enemy.skill06.coolDownTotal;
					}
				}
				else
				{
					if (player.hp > player.maxHp * percent)
					{
						setPlayerHP(0f - (player.hp - player.maxHp * percent));
					}
					Skill alchemySkill = Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_ARCANE_BLAST, 1);
					addPlayerSkillCooddown(alchemySkill);
				}
			}
			break;
		case Rune.RuneGameList.RUNES_BUFFER_LICH_FORM:
			// Lich form caps player max hp at power when the max is higher, then clamps hp.
			// Removal does not restore the old max.
			if (isAdd && player.maxHp > buf.power)
			{
				player.maxHp = buf.power;
				if (player.hp > player.maxHp)
				{
					player.hp = player.maxHp;
				}
				playerDisplayHP = (int)(player.hp + 1f);
			}
			break;
		case Rune.RuneGameList.RUNEG_GOD_ELDER_GREEN:
			if (isAdd)
			{
				addParticleObjectToList("Particle_GodGiftElderGod_GreenBuf", Rune.RuneGameList.RUNEG_GOD_ELDER_GREEN);
			}
			else
			{
				removeParticleObjectFromList(Rune.RuneGameList.RUNEG_GOD_ELDER_GREEN);
			}
			break;
		case Rune.RuneGameList.RUNE_BUFFER_BLIND_FIGHT:
			if (isAdd)
			{
				string path3 = "Screen_Combat/runeEffect/Panel_BlindFight";
				GameObject temp3 = (GameObject)Resources.Load(path3);
				blindFightObj = NGUITools.AddChild(gRoot, temp3);
			}
			else if (blindFightObj != null)
			{
				blindFightObj.GetComponent<panel_blindFight>().destroyEffect();
			}
			break;
		case Rune.RuneGameList.RUNEG_EYE_MAGIC_GREEN:
		{
			// Adds five levels to the first rune of every player skill, or takes five away on
			// removal. The time jump, memory seeker and rune convert runes also reload
			// coolDownTotal from the enhanced rune at the new level, so their cooldown follows the
			// level.
			int addLv = ((!isAdd) ? (-5) : 5);
			Skill[] array2 = getPlayerAllSkill();
			foreach (Skill skill in array2)
			{
				if (skill != null)
				{
					skill.r1Lv += addLv;
					if (skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP || skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER || skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_RUNE_CONVERT)
					{
						skill.coolDownTotal = Rune.getEnhancedRune(skill.r1, skill.r1Lv).coolDown;
					}
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNEUS_BUFFER_COURAGEOUS:
		{
			// Works like the green eye, but the level step is buf.power truncated to an int.
			int addLv2 = (int)((!isAdd) ? (0f - buf.power) : buf.power);
			Skill[] array3 = getPlayerAllSkill();
			foreach (Skill skill2 in array3)
			{
				if (skill2 != null)
				{
					skill2.r1Lv += addLv2;
					if (skill2.r1 == Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP || skill2.r1 == Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER || skill2.r1 == Rune.RuneGameList.RUNE_COMPOSE_RUNE_CONVERT)
					{
						skill2.coolDownTotal = Rune.getEnhancedRune(skill2.r1, skill2.r1Lv).coolDown;
					}
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_FRENZY_CURSE:
			if (isAdd)
			{
				add_value = buf.probability;
			}
			else
			{
				add_value = 0f - buf.probability;
			}
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SEARCH_ENEMY:
			if (isAdd)
			{
				add_value = 0f - buf.probability;
			}
			else
			{
				add_value = buf.probability;
			}
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			// The rush warning shows only the first time, guarded by displayedSearchEnemy.
			if (isAdd && !displayedSearchEnemy)
			{
				displayedSearchEnemy = true;
				displayWarningMessage(Localization.Get("Combat_MessageRush"));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SHRINK_RAY:
			if (isAdd)
			{
				add_value = buf.probability;
			}
			else
			{
				add_value = 0f - buf.probability;
			}
			if (isAdd)
			{
				// Shrink ray deals the player's hp above power as damage and stores it for a later
				// heal. Hp 400 and power 100 store and deal 300, and removal heals 300 and then
				// clears the store. Hp at or under power stores 0. Dodge goes up on add and down
				// on removal.
				sflg_ShrinkRay_Player = (int)(player.hp - buf.power);
				if (sflg_ShrinkRay_Player < 0)
				{
					sflg_ShrinkRay_Player = 0;
				}
				directDamageTarget(player, (uint)sflg_ShrinkRay_Player, null, buf);
				setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			}
			else
			{
				healTarget(player, (uint)sflg_ShrinkRay_Player, buf);
				sflg_ShrinkRay_Player = 0;
				setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_OPPRESSION:
			if (isAdd)
			{
				// Oppression and capture share displayedCaptureWarning, so whichever warning shows
				// first suppresses the other.
				if (!displayedCaptureWarning)
				{
					displayedCaptureWarning = true;
					displayWarningMessage(Localization.Get("Combat_MessageOppression"));
				}
				GameObject[] array6 = skillButtons;
				foreach (GameObject btn2 in array6)
				{
					if (btn2.activeInHierarchy)
					{
						Rune.RuneGameList skillID = btn2.GetComponent<pressSkillBtn>().playerSkill.r1;
						// Marks each visible skill button whose rune cost is below power; with
						// power 5, a cost 4 rune is marked and a cost 5 rune is not.
						if ((float)Rune.getPlayerRune(skillID).cost < buf.power)
						{
							string path4 = "Screen_Combat/runeEffect/Panel_runeEffect_Oppression";
							GameObject effect = (GameObject)Resources.Load(path4);
							if (effect != null)
							{
								NGUITools.AddChild(btn2, effect);
							}
						}
					}
				}
			}
			else
			{
				GameObject[] array7 = skillButtons;
				foreach (GameObject btn in array7)
				{
					// Removal scans every skill button, visible or not, for the instantiated panel
					// carrying Unity's (Clone) suffix, and lets its inner container destroy the
					// effect.
					Transform parentEffectTran2 = btn.transform.FindChild("Panel_runeEffect_Oppression(Clone)");
					if (parentEffectTran2 != null)
					{
						GameObject effectParent2 = parentEffectTran2.FindChild("Container_runeEffect_Capture").gameObject;
						effectParent2.GetComponent<runeEffect_Capture>().destoryEffect();
					}
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_WEB:
		{
			if (isAdd)
			{
				if (!displayedWebWarning)
				{
					displayedWebWarning = true;
					displayWarningMessage(Localization.Get("Combat_MessageWEB"));
				}
				// Web covers power distinct QTE buttons chosen at random; each pick leaves the
				// candidate list, so no button gets two webs.
				int createCount = (int)buf.power;
				List<GameObject> btnList = new List<GameObject>();
				for (int i = 0; i < qteButtons.Length; i++)
				{
					btnList.Add(qteButtons[i]);
				}
				while (createCount > 0)
				{
					GameObject targetBtn = btnList[GlobatData.rndValue(0, btnList.Count - 1)];
					string path5 = "Screen_Combat/runeEffect/Panel_runeEffect_Web";
					GameObject effect2 = (GameObject)Resources.Load(path5);
					NGUITools.AddChild(targetBtn, effect2);
					btnList.Remove(targetBtn);
					createCount--;
				}
				break;
			}
			GameObject[] array8 = qteButtons;
			foreach (GameObject btn3 in array8)
			{
				Transform parentEffectTran3 = btn3.transform.FindChild("Panel_runeEffect_Web(Clone)");
				if (parentEffectTran3 != null)
				{
					GameObject effectParent3 = parentEffectTran3.FindChild("Container_runeEffect_Web").gameObject;
					effectParent3.GetComponent<runeEffect_Web>().destoryEffect();
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SUFFOCATION:
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_THORNS:
			if (isAdd)
			{
				if (!displayedThornWarning)
				{
					displayedThornWarning = true;
					displayWarningMessage(Localization.Get("Combat_MessageThrons"));
				}
				GameObject[] array9 = skillButtons;
				foreach (GameObject btn4 in array9)
				{
					if (btn4.activeInHierarchy)
					{
						string path6 = "Screen_Combat/runeEffect/Panel_runeEffect_Thorns";
						GameObject effect3 = (GameObject)Resources.Load(path6);
						if (effect3 != null)
						{
							GameObject effectParent4 = NGUITools.AddChild(btn4, effect3);
							float x;
							float y;
							// Thorns go on a random edge of the button. Half the time, x spreads
							// from 75 down to -75 with y at 50 or -50; otherwise x is 50 or -50
							// with y spread. Each thorn carries power as its damage.
							if (GlobatData.rndValue(1, 10) % 2 == 0)
							{
								x = 75 - GlobatData.rndValue(0, 150);
								y = ((GlobatData.rndValue(1, 10) % 2 == 0) ? (-50f) : 50f);
							}
							else
							{
								x = ((GlobatData.rndValue(1, 10) % 2 == 0) ? (-50f) : 50f);
								y = 75 - GlobatData.rndValue(0, 150);
							}
							GameObject effect4 = effectParent4.transform.FindChild("Container_runeEffect_Thorns").gameObject;
							effect4.GetComponent<runeEffect_Thorns>().damage = (int)buf.power;
							effectParent4.transform.localPosition = new Vector3(x, y, 0f);
						}
					}
				}
				break;
			}
			GameObject[] array10 = skillButtons;
			foreach (GameObject btn5 in array10)
			{
				Transform parentEffectTran4 = btn5.transform.FindChild("Panel_runeEffect_Thorns(Clone)");
				if (parentEffectTran4 != null)
				{
					GameObject effectParent5 = parentEffectTran4.FindChild("Container_runeEffect_Thorns").gameObject;
					effectParent5.GetComponent<runeEffect_Thorns>().destoryEffect();
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_RUNE_CURSE:
		{
			if (isAdd)
			{
				GameObject[] array11 = symbols.ToArray();
				foreach (GameObject symbol in array11)
				{
					// Rune curse tints every symbol red and tilts it by a random angle from 90 to
					// 270 degrees; removal restores white and no rotation.
					symbol.GetComponent<UISprite>().color = Color.red;
					symbol.transform.localRotation = Quaternion.Euler(0f, 0f, GlobatData.rndValue(90, 270));
				}
			}
			else
			{
				GameObject[] array12 = symbols.ToArray();
				foreach (GameObject symbol2 in array12)
				{
					symbol2.GetComponent<UISprite>().color = Color.white;
					symbol2.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE:
			if (isAdd)
			{
				// Capture marks only attack-group skills, and its warning shares the flag with
				// oppression.
				if (!displayedCaptureWarning)
				{
					displayedCaptureWarning = true;
					displayWarningMessage(Localization.Get("Combat_MessageCapture"));
				}
				GameObject[] array13 = skillButtons;
				foreach (GameObject btn6 in array13)
				{
					if (btn6.activeInHierarchy)
					{
						Rune.RuneGameList skillID2 = btn6.GetComponent<pressSkillBtn>().playerSkill.r1;
						if (Rune.runeIsAttackGroup(skillID2))
						{
							string path7 = "Screen_Combat/runeEffect/Panel_runeEffect_Capture";
							GameObject effect5 = (GameObject)Resources.Load(path7);
							if (effect5 != null)
							{
								NGUITools.AddChild(btn6, effect5);
							}
						}
					}
				}
			}
			else
			{
				GameObject[] array14 = skillButtons;
				foreach (GameObject btn7 in array14)
				{
					Transform parentEffectTran5 = btn7.transform.FindChild("Panel_runeEffect_Capture(Clone)");
					if (parentEffectTran5 != null)
					{
						GameObject effectParent6 = parentEffectTran5.FindChild("Container_runeEffect_Capture").gameObject;
						effectParent6.GetComponent<runeEffect_Capture>().destoryEffect();
					}
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DUEL:
			if (isAdd)
			{
				// Duel first strips all statuses on both sides and, if a combo is running, ends it
				// and restores the skill buttons. It then marks every visible non-attack skill
				// with the oppression panel, which is why its removal searches for that same
				// panel.
				removeBothSideAllStatusForDuel();
				if (duringCombo)
				{
					setDuringCombo(false);
					displaySkillBtn();
					disableQteButton();
					enableSkillButton();
				}
				if (!displayedDuelWarning)
				{
					displayedDuelWarning = true;
					displayWarningMessage(Localization.Get("Combat_MessageDuel"));
				}
				GameObject[] array15 = skillButtons;
				foreach (GameObject btn8 in array15)
				{
					if (btn8.activeInHierarchy)
					{
						Rune.RuneGameList skillID3 = btn8.GetComponent<pressSkillBtn>().playerSkill.r1;
						if (!Rune.runeIsAttackGroup(skillID3))
						{
							string path8 = "Screen_Combat/runeEffect/Panel_runeEffect_Oppression";
							GameObject effect6 = (GameObject)Resources.Load(path8);
							if (effect6 != null)
							{
								NGUITools.AddChild(btn8, effect6);
							}
						}
					}
				}
			}
			else
			{
				GameObject[] array16 = skillButtons;
				foreach (GameObject btn9 in array16)
				{
					Transform parentEffectTran6 = btn9.transform.FindChild("Panel_runeEffect_Oppression(Clone)");
					if (parentEffectTran6 != null)
					{
						GameObject effectParent7 = parentEffectTran6.FindChild("Container_runeEffect_Capture").gameObject;
						effectParent7.GetComponent<runeEffect_Capture>().destoryEffect();
					}
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_CATCH:
			// When catch ends while the enemy still holds flight, the target takes probability as
			// damage.
			if (!isAdd && Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FLIGHT))
			{
				damageTarget(false, target, (uint)buf.probability, null, buf);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_DRAGON_FEAR:
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_REVIVE:
			if (isAdd)
			{
				// Revive builds its effects in a coroutine. Removal asks each stored effect to
				// destroy itself after a delay, then empties the list right away.
				StartCoroutine(addReviveEffect());
				break;
			}
			foreach (GameObject effect7 in reviveEffectObjs)
			{
				effect7.GetComponent<runeEffect_Revive>().destoryEffectDelay();
			}
			reviveEffectObjs.Clear();
			break;
		case Rune.RuneGameList.RUNEG_EYE_OUTSIDER_BLUE:
			if (isAdd)
			{
				transformToRat(true);
			}
			else
			{
				transformToRat(false);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_VISION:
			if (isAdd)
			{
				StartCoroutine(addVisionEffect(true));
			}
			else
			{
				StartCoroutine(addVisionEffect(false));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_TRUE_SEEING:
			if (isAdd)
			{
				addTrueSeeingEffect(true);
			}
			else
			{
				addTrueSeeingEffect(false);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_RUNE_MANIPULATION:
			if (isAdd)
			{
				// Rune manipulation drops every player skill to level 1. Removal rebuilds each of
				// the six slots from the saved player skill data to recover its level.
				player.skill01.r1Lv = 1;
				player.skill02.r1Lv = 1;
				player.skill03.r1Lv = 1;
				player.skill04.r1Lv = 1;
				player.skill05.r1Lv = 1;
				player.skill06.r1Lv = 1;
			}
			else
			{
				player.skill01.r1Lv = Skill.composePlayerSkill(GlobatData.getPlayerSkill(1u)).r1Lv;
				player.skill02.r1Lv = Skill.composePlayerSkill(GlobatData.getPlayerSkill(2u)).r1Lv;
				player.skill03.r1Lv = Skill.composePlayerSkill(GlobatData.getPlayerSkill(3u)).r1Lv;
				player.skill04.r1Lv = Skill.composePlayerSkill(GlobatData.getPlayerSkill(4u)).r1Lv;
				player.skill05.r1Lv = Skill.composePlayerSkill(GlobatData.getPlayerSkill(5u)).r1Lv;
				player.skill06.r1Lv = Skill.composePlayerSkill(GlobatData.getPlayerSkill(6u)).r1Lv;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DOUBT_WORD:
			if (!isAdd)
			{
				resetQTEButtonIcon();
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_DAZE:
			if (isAdd)
			{
				string message6 = Localization.Get("Combat_MessageSpikeTrapDaze");
				message6 = fillRuneNameInString(message6, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_DAZE);
				displayFloatingMessage(message6);
				// Unlike the monster buffer version above, this adds the daze to target.
				addBufferToTarget(target, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_HP:
			if (isAdd)
			{
				// This uses current hp, not max hp: hp 400 and probability 25 pass -100 to
				// setPlayerHP.
				setPlayerHP(0f - player.hp * buf.probability / 100f);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_COOLDOWN:
		{
			if (!isAdd)
			{
				// The cooldown impermanence has no removal step; returning here skips nothing,
				// since the switch is the last statement.
				return;
			}
			Skill[] visibleSkillArray = getPlayerVisibleSkill();
			Skill[] allSkillArray = getPlayerAllSkill();
			Debug.Log("RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_COOLDOWN start");
			for (int cdSkillOffsetIndex = 0; cdSkillOffsetIndex < visibleSkillArray.Length; cdSkillOffsetIndex++)
			{
				Skill cdSkill = visibleSkillArray[cdSkillOffsetIndex];
				// Finds the visible skill's position in the full skill list by reference and uses
				// it to pick the matching entry from skillButtons.
				int allSkillIndex = 0;
				Skill[] array17 = allSkillArray;
				foreach (Skill skill3 in array17)
				{
					if (cdSkill == skill3)
					{
						break;
					}
					allSkillIndex++;
				}
				GameObject btn10 = skillButtons[allSkillIndex];
				// Puts the skill on its full cooldown and greys its button. The cooldown sprite's
				// material is rebuilt from the rune's cooldown image, packed into a 256 by 256
				// texture, and then the button's countdown starts.
				cdSkill.coolDownTotalTemp = cdSkill.coolDownTotal;
				cdSkill.coolDownCurrent = cdSkill.coolDownTotalTemp;
				UITexture mainTexture = btn10.transform.FindChild("btnTexture").GetComponent<UITexture>();
				pressSkillBtn btnData = btn10.GetComponent<pressSkillBtn>();
				mainTexture.color = Color.gray;
				UISprite spriteCoolDown = btn10.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
				string resPath = GlobatData.getRuneCoolDownImage(cdSkill.r1);
				Texture2D tex = (Texture2D)Resources.Load(resPath, typeof(Texture2D));
				Texture2D[] iconTextureArray = new Texture2D[1] { tex };
				Texture2D newCoolDownTexture = new Texture2D(256, 256);
				newCoolDownTexture.PackTextures(iconTextureArray, 1, 256);
				Material newMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
				newMaterial.mainTexture = newCoolDownTexture;
				spriteCoolDown.atlas.spriteMaterial = newMaterial;
				btnData.coolDownCount();
				// If this skill is the one driving the current combo, the combo is cut short. With
				// the hammer rune, the QTE buttons and symbols are cleared; any other skill is
				// sent back as if the return button were pressed.
				if (cdSkill == currentPlayerSkill && duringCombo)
				{
					Debug.Log("RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_COOLDOWN returnBtnClick");
					if (currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER)
					{
						disableQteButton();
						descreaseQteSymbols(0);
					}
					else
					{
						returnBtnClick();
					}
				}
			}
			Debug.Log("RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_COOLDOWN end");
			break;
		}
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_FREEZE:
		{
			if (!isAdd)
			{
				break;
			}
			List<GameObject> validBtnList = new List<GameObject>();
			GameObject[] array18 = skillButtons;
			foreach (GameObject frzBtn in array18)
			{
				// Candidates are visible skill buttons not already frozen. Up to four are picked
				// at random without repeats, fewer if fewer qualify, and the freeze warning
				// appears once, three seconds later.
				if (frzBtn.activeInHierarchy && frzBtn.transform.FindChild("Panel_runeEffect_Freeze(Clone)") == null)
				{
					validBtnList.Add(frzBtn);
				}
			}
			for (int btnIndex = 0; btnIndex < 4; btnIndex++)
			{
				if (validBtnList.Count > 0)
				{
					int pickIndex = GlobatData.rndValue(0, validBtnList.Count - 1);
					string path9 = "Screen_Combat/runeEffect/Panel_runeEffect_Freeze";
					GameObject effect8 = (GameObject)Resources.Load(path9);
					if (effect8 != null)
					{
						if (!displayedFreeze)
						{
							displayedFreeze = true;
							displayWarningMessageDelay(Localization.Get("Combat_MessageFreeze"), 3f);
						}
						NGUITools.AddChild(validBtnList[pickIndex], effect8);
					}
					validBtnList.RemoveAt(pickIndex);
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_BUFFER_DCN_SPELL_SPIKE:
		{
			// Spell spike raises the level of piercing, shield break and fireball skills among the
			// six slots by power, and lowers them by the same amount on removal. Each slot is
			// dereferenced, so all six must be set.
			Skill[] skillArr = new Skill[6] { player.skill01, player.skill02, player.skill03, player.skill04, player.skill05, player.skill06 };
			if (isAdd)
			{
				Skill[] array20 = skillArr;
				foreach (Skill skillData3 in array20)
				{
					if (skillData3.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_SPELL_PIERCING || skillData3.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_SK_SHIELD_BREAK || skillData3.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL)
					{
						skillData3.r1Lv += (int)buf.power;
					}
				}
			}
			else
			{
				Skill[] array21 = skillArr;
				foreach (Skill skillData4 in array21)
				{
					if (skillData4.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_SPELL_PIERCING || skillData4.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_SK_SHIELD_BREAK || skillData4.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL)
					{
						skillData4.r1Lv -= (int)buf.power;
					}
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_BUFFER_DCN_MARTIAL:
		{
			// Martial follows the same pattern for aim attack, duel blade and thump.
			Skill[] skillArr2 = new Skill[6] { player.skill01, player.skill02, player.skill03, player.skill04, player.skill05, player.skill06 };
			if (isAdd)
			{
				Skill[] array22 = skillArr2;
				foreach (Skill skillData5 in array22)
				{
					if (skillData5.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_SK_AIM_ATTACK || skillData5.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_DUEL_BLADE || skillData5.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_THUMP)
					{
						skillData5.r1Lv += (int)buf.power;
					}
				}
			}
			else
			{
				Skill[] array23 = skillArr2;
				foreach (Skill skillData6 in array23)
				{
					if (skillData6.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_SK_AIM_ATTACK || skillData6.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_DUEL_BLADE || skillData6.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_THUMP)
					{
						skillData6.r1Lv -= (int)buf.power;
					}
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_BUFFER_OTH_UNDEAD_POWER:
		{
			// Undead power follows the same pattern for ghost touch, undead slash and bone shield.
			Skill[] skillArr3 = new Skill[6] { player.skill01, player.skill02, player.skill03, player.skill04, player.skill05, player.skill06 };
			if (isAdd)
			{
				Skill[] array24 = skillArr3;
				foreach (Skill skillData7 in array24)
				{
					if (skillData7.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GHOST_TOUCH || skillData7.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_UNDEAD_SLASH || skillData7.r1 == Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD)
					{
						skillData7.r1Lv += (int)buf.power;
					}
				}
			}
			else
			{
				Skill[] array25 = skillArr3;
				foreach (Skill skillData8 in array25)
				{
					if (skillData8.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GHOST_TOUCH || skillData8.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_UNDEAD_SLASH || skillData8.r1 == Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD)
					{
						skillData8.r1Lv -= (int)buf.power;
					}
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_BUFFER_OTH_ENHANCE_BUFFER:
		{
			// Enhance buffer follows the same pattern for gaze, shield and arms lore.
			Skill[] skillArr4 = new Skill[6] { player.skill01, player.skill02, player.skill03, player.skill04, player.skill05, player.skill06 };
			if (isAdd)
			{
				Skill[] array26 = skillArr4;
				foreach (Skill skillData9 in array26)
				{
					if (skillData9.r1 == Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE || skillData9.r1 == Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD || skillData9.r1 == Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE)
					{
						skillData9.r1Lv += (int)buf.power;
					}
				}
			}
			else
			{
				Skill[] array27 = skillArr4;
				foreach (Skill skillData10 in array27)
				{
					if (skillData10.r1 == Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE || skillData10.r1 == Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD || skillData10.r1 == Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE)
					{
						skillData10.r1Lv -= (int)buf.power;
					}
				}
			}
			break;
		}
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_IMPRISONMENT:
			if (isAdd)
			{
				// The imprisonment particle is keyed by the buffer's ID so removal can find it.
				addParticleObjectToList("EffectP_Imprisonment", buf.ID);
			}
			else
			{
				removeParticleObjectFromList(buf.ID);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_TIME_STOP:
			// Time stop just mirrors isAdd into fTimeStop.
			fTimeStop = isAdd;
			break;
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FURIOUS:
		{
			// Furious raises critical and lowers hit rate by the same probability while active;
			// probability 20 means +20 and -20.
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			float add_hitRate = ((!isAdd) ? buf.probability : (0f - buf.probability));
			setAbilityValue(target, playerAbility.ABILITY_HIT_RATE, add_hitRate);
			break;
		}
		case Rune.RuneGameList.RUNE_MON_BUFFER_DIR_MURDEROUS_INSTINCT:
			// Murderous instinct raises critical and dodge together by probability, and removal
			// takes both back.
			add_value = ((!isAdd) ? (0f - buf.probability) : buf.probability);
			setAbilityValue(target, playerAbility.ABILITY_CRITICAL, add_value);
			setAbilityValue(target, playerAbility.ABILITY_DODGE, add_value);
			break;
		default:
			break;
		}
	}
}
