/*
 * Picks the skill a monster uses on its turn, through a set of static per-monster selectors plus
 * monsterAI_General. Most selectors follow the same path. skill01 is the default. A roll from
 * GlobatData.rndValue(1,100) is compared with the monster's IQ, and a roll above IQ returns
 * skill01 at once. Otherwise a candidate array is built from fixed slots plus slots added by HP or
 * buff conditions, passed through shuffleSkill, and walked in the returned order. The first skill
 * with coolDownCurrent of -1 whose rune passes its group checks is returned, and skill01 is the
 * result when none does. Two selectors read and clear the combat controller's fMon_hundredFist
 * flag, and one increments a shared turn counter in GlobatData.gv().
 */
using System;
using System.Text;

public partial class Monster
	: Player
{
	/// <summary>
	/// Gives skill05 a place among the candidates only once the monster has lost some health; rune
	/// checks favour debuffs not yet on the player, then buffs not yet on the monster, then
	/// attacks.
	/// </summary>
	private static Skill monsterAI_MON186_HARPY_QUEEN(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;

		// The IQ gate: with IQ 70, a roll of 85 returns skill01 and a roll of 40 goes on to the
		// selection loop, so a higher IQ reaches the rune checks more often.
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
		
		// skill05 is left out here and only added below, so it is never picked while health is at
		// or above the threshold.
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill06 };
  		// Strict comparison: with maxHp 1000, hp 899 adds skill05 and hp 900 does not.
  		if (monster.hp < monster.maxHp * 0.9f)
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill05);
		}
		
		// The loop walks this returned order and stops at the first match, so the order decides
		// which of several usable skills is taken.
		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		foreach(Skill targetSkill in shuffleSkills)
		{
			// A skill counts as usable only when coolDownCurrent is exactly -1; any other value
			// skips it.
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			// Skills with no rune in r1 are never picked by the loop; a candidate that passes no
			// check is also skipped rather than returned.
			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				// A debuff rune is taken only while checkHasBuffer reports that rune absent on the
				// player, so an existing effect is not stacked.
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				// A buff rune is taken only while the same rune is absent on the monster itself.
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				// Attack runes need no extra condition and are taken as soon as they come up in
				// the shuffled order.
				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}
	
		// Reached when every candidate is on cooldown, has no rune, or fails its group checks.
		return resultSkill;	
	}	
	
	/// <summary>
	/// Candidates skip skill02; skill06 joins only when the player, not the monster, is below 90%
	/// health.
	/// </summary>
	private static Skill monsterAI_MON193_SUCCUBUS(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
		
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);		

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}	
		
		Skill[] arrSkill = new Skill[] { monster.skill01, monster.skill03, monster.skill04, monster.skill05 };
  		// With player maxHp 500, hp 449 adds skill06 and hp 450 does not.
  		if (player.hp < player.maxHp * 0.9f)
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill06);
		}
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}

	/// <summary>
	/// skill05 is an emergency choice taken below a third of health before the IQ roll is looked
	/// at, so a low roll cannot block it. The loop checks buffs before debuffs and also allows
	/// recovery runes.
	/// </summary>
	private static Skill monsterAI_MON196_DEATH_SPECTER(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		// The roll is drawn before the emergency check, so it is consumed even when skill05 is
		// returned.
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);		

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03, monster.skill04 };
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		// With maxHp 900 the threshold is 300.0: hp 299 with skill05 ready returns it; at 300 or
		// with skill05 on cooldown the normal path follows.
		if (monster.hp < (monster.maxHp / 3.0f) && monster.skill05.coolDownCurrent == -1)
		{
			return monster.skill05;
		}
		
		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				// Recovery runes also need ChkRecoverSkillCondition to approve this skill for this
				// monster and player.
				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}

	/// <summary>
	/// While the monster carries either disease debuff it tries skill04, then skill05, before the
	/// IQ roll; if both are cooling down it falls through to the normal selection over skill01 to
	/// skill03.
	/// </summary>
	private static Skill monsterAI_MON189_REAPER(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;

		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);
	
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03 };
		
		// Either of the two disease runes triggers the same branch.
		if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE) || Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE)) {
			// skill04 has priority; skill05 is tried only when skill04 is not ready.
			if (monster.skill04.coolDownCurrent == -1) {
				return monster.skill04;
			} else if (monster.skill05.coolDownCurrent == -1) {
				return monster.skill05;			
			}
		}
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}

	/// <summary>
	/// Disease handling in three steps before the IQ roll: minor disease with skill06 ready returns
	/// skill06, then either disease tries skill04 and skill05 in that order, and only then does the
	/// normal selection over skill01 to skill03 run.
	/// </summary>
	private static Skill monsterAI_MON188_ENT(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		// This check runs first, so under minor disease skill06 wins over skill04 and skill05
		// whenever it is ready.
		if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE) && monster.skill06.coolDownCurrent == -1) {
			return monster.skill06;
		}
	
		// Reached under minor disease only when skill06 is cooling down.
		if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE)) {
			if (monster.skill04.coolDownCurrent == -1) {
				return monster.skill04;
			} else if (monster.skill05.coolDownCurrent == -1) {
				return monster.skill05;			
			}
		} else if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE)) {
			if (monster.skill04.coolDownCurrent == -1) {
				return monster.skill04;
			} else if (monster.skill05.coolDownCurrent == -1) {
				return monster.skill05;			
			}
		}
		
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03 };

		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}
	
	/// <summary>
	/// The plain form of the pattern: a fixed set of skill01 to skill03, buffs checked before
	/// debuffs, and recovery runes allowed after attacks.
	/// </summary>
	private static Skill monsterAI_MON201_SEARING_SPIDER(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;

		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03 };
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}

	/// <summary>
	/// After the IQ gate passes, low health forces skill02; the rest choose among skill01, skill03
	/// and skill04.
	/// </summary>
	private static Skill monsterAI_MON204_PATHOGENER(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);		

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill03, monster.skill04 };
		
		// No cooldown check is made on skill02 here. With maxHp 1000 the cut-off is 400.0, so hp
		// 399 returns skill02.
		if (monster.hp < monster.maxHp * 0.4f)
        {
            return monster.skill02;
        }
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}	

	/// <summary>
	/// skill04 joins the candidates only while the player has any buff, as reported by
	/// Buffer.checkHasAnyBuffer.
	/// </summary>
	private static Skill monsterAI_MON205_OMINOUS_OGRE(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;

		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03 };
		
		if (Buffer.checkHasAnyBuffer(player))
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill04);
		}
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}	
	
	/// <summary>
	/// Three conditional slots: skill04 when the monster is below half health and behind the player
	/// in hp, skill05 when the monster carries any debuff or the player any buff, and skill06 when
	/// the player has any buff. The loop checks attack and recovery before buffs, debuffs and
	/// heals.
	/// </summary>
	private static Skill monsterAI_MON206_LICH(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
 
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03 };
		
		// Both conditions must hold: with maxHp 1000 and hp 450, skill04 is added only if the
		// player's hp is above 450.
		if (monster.hp < monster.maxHp * 0.5f && monster.hp < player.hp)
        {
			arrSkill = arrSkill.AddItemToArray(monster.skill04);
        }
		
		// When the player has a buff this adds skill05, and the next check also adds skill06.
		if (Buffer.checkHasAnyDeBuffer(monster) || Buffer.checkHasAnyBuffer(player))
        {
			arrSkill = arrSkill.AddItemToArray(monster.skill05);
        }
		
		if (Buffer.checkHasAnyBuffer(player))
        {
			arrSkill = arrSkill.AddItemToArray(monster.skill06);
        }
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				// The rune is looked up at the skill's level so that the heal check below compares
				// missing health with the leveled power.
				Rune targetRune = Rune.getEnhancedRune(targetSkill.r1, targetSkill.r1Lv);

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player)) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				// A heal is chosen only when missing health exceeds the rune's power: maxHp 1000,
				// hp 700 and power 250 gives 300 > 250, so it is picked; with power 300 it is not.
				if (Rune.runeIsHealGroup(targetSkill.r1) && (monster.maxHp - monster.hp > targetRune.power)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}	
	
	/// <summary>
	/// Below half health, a ready skill02 is returned at once once the IQ gate passes. In the loop,
	/// buff runes are taken only while still below half health, and attacks come before debuffs.
	/// </summary>
	private static Skill monsterAI_MON208_CRYSTAL_CENTIPEDE(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
	
		// With maxHp 800 the limit is 400.0; hp 399 with skill02 ready returns skill02.
		if (monster.hp < monster.maxHp*0.5f && monster.skill02.coolDownCurrent == -1) 
		{
			return monster.skill02;
		}
		
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill03, monster.skill04, monster.skill05  };
	
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				// The extra hp condition means buff skills are passed over while health is at or
				// above half.
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1)) && (monster.hp < monster.maxHp*0.5f)) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}

	/// <summary>
	/// skill03 joins only while the monster carries the hide buff. Below a third of health a ready
	/// skill02 is returned before the IQ roll, and the loop allows buffs, debuffs, attacks and
	/// recovery.
	/// </summary>
	private static Skill monsterAI_MON246_CRYSTAL_PHASER(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill04, monster.skill05 };
		
		if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_HIDE))
        {
			arrSkill = arrSkill.AddItemToArray(monster.skill03);
        }

		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
 		// This runs before the IQ gate, so the low-health skill02 is used whatever the roll.
 		if (monster.hp < (monster.maxHp / 3.0f) && monster.skill02.coolDownCurrent == -1)
		{
			return monster.skill02;
		}

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}

	/// <summary>
	/// A ready skill03 is taken below half health before the IQ roll; otherwise the loop chooses
	/// among skill01, skill02 and skill04 to skill06.
	/// </summary>
	private static Skill monsterAI_MON255_NEFARIOUS_EYE(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);
		
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill04, monster.skill05, monster.skill06 };

		Skill[] shuffleSkills = shuffleSkill(arrSkill);
	
		// With maxHp 600, hp 299 and a ready skill03 returns skill03; hp 300 goes on to the IQ
		// gate.
		if (monster.hp < monster.maxHp*0.5f && monster.skill03.coolDownCurrent == -1) 
		{
			return monster.skill03;
		}
		
		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}

		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}	


	/// <summary>
	/// When the player's first skill rune differs from the monster's first skill rune, skill05 is
	/// returned before any other logic, with no cooldown or IQ check. Otherwise the flow matches
	/// the crystal centipede: a low-health skill02 and buffs allowed only below half health.
	/// </summary>
	private static Skill monsterAI_MON134_HELL_FLAME(Monster monster, Player player)
	{
		// Compares r1 of skill01 on both sides; equal runes let the normal selection run.
		if (player.skill01.r1 != monster.skill01.r1) { 
			return monster.skill05;
		}
		
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
	
		// maxHp / 2.0f and the 0.5f factor below give the same threshold, so both low-health rules
		// switch on together.
		if (monster.hp < (monster.maxHp / 2.0f) && monster.skill02.coolDownCurrent == -1) 
		{
			return monster.skill02;
		}
		
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill03, monster.skill04 };
	
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1)) && (monster.hp < (monster.maxHp*0.5f))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}	


	/// <summary>
	/// skill05 is never a candidate. The loop gives attack and recovery runes priority over buffs,
	/// debuffs and heals, and heals use the same missing-health test as the lich.
	/// </summary>
	private static Skill monsterAI_MON999_SEEGUL_EMPEROR(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);
		
		// The array is built before the IQ gate, but the shuffle happens only after the gate
		// passes.
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill06 };

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}

		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {

				Rune targetRune = Rune.getEnhancedRune(targetSkill.r1, targetSkill.r1Lv);

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}

				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player)) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				// Missing health must be larger than the leveled rune power, so a heal is not
				// wasted on a nearly full monster.
				if (Rune.runeIsHealGroup(targetSkill.r1) && (monster.maxHp - monster.hp > targetRune.power)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}	

	/// <summary>
	/// When hp is below the fixed value of 300 and the self-destruction buff is absent, skill03 is
	/// returned before anything else; the buff check keeps this from repeating once it is active.
	/// </summary>
	private static Skill monsterAI_MON999_GOBLIN_MARAUDER(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;

		// The threshold is an absolute hp value, not a share of maxHp, and skill03's cooldown is
		// not checked.
		if ( monster.hp < 300 && (!Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SELF_DESTRUCTION))) {
			// Logs through Unity's Debug.Log each time this branch is taken.
			UnityEngine.Debug.Log ("monsterAI_MON999_GOBLIN_MARAUDER skill03");
			return monster.skill03;
		}

		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);
		
		// skill03 is kept out of the normal candidates, so it is reached only through the branch
		// above.
		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill04, monster.skill05 };
		
		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);
		
		foreach(Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}

	/// <summary>
	/// A set fMon_hundredFist flag on the combat controller forces skill06 when it is ready and
	/// clears the flag, so the request is honoured once. If skill06 is cooling down the flag stays
	/// set and is tried again on a later call.
	/// </summary>
	private static Skill monsterAI_MON219_SHADOW_BLADER(Monster monster, Player player, sceneCtl_combat controlScript) {
		Skill resultSkill = monster.skill01;

		// This check comes before the IQ roll, so the flagged skill06 is not subject to IQ.
		if (controlScript.fMon_hundredFist && monster.skill06.coolDownCurrent == -1) {
			// Clearing the flag before returning makes the next call follow the normal path unless
			// something sets the flag again.
			controlScript.fMon_hundredFist = false;
			return monster.skill06;
		}

		uint rateFluctuation = (uint)GlobatData.rndValue(1, 100);

		if ((uint)monster.IQ < rateFluctuation) {
			return resultSkill;
		}

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03, monster.skill05 };
		// skill04 is offered only while the player has any buff.
		if (Buffer.checkHasAnyBuffer(player))
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill04);
		}
		
		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		foreach (Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					return targetSkill;
				}
			}
		}

		return resultSkill;	
	}

	/// <summary>
	/// skill03 joins the candidates while the monster has the murderous-instinct buff, and skill05
	/// while the player has any buff.
	/// </summary>
	private static Skill monsterAI_MON222_ORC_EXILE(Monster monster, Player player) {
		Skill resultSkill = monster.skill01;
		// The roll is taken first but compared only after the candidates are shuffled; a roll
		// above IQ still returns skill01.
		uint rateFluctuation = (uint)GlobatData.rndValue(1, 100);

		Skill[] arrSkill = new Skill[] { monster.skill01, monster.skill02, monster.skill04, monster.skill06 };
		if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_MURDEROUS_INSTINCT))
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill03);
		}
		if (Buffer.checkHasAnyBuffer(player))
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill05);
		}

		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		if ((uint)monster.IQ < rateFluctuation) {
			return resultSkill;
		}

		foreach (Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(monster, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(player, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsAttackGroup(targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player))
				{
					return targetSkill;
				}
			}
		}

		return resultSkill;
	}

	/// <summary>
	/// If the player's capture debuff has a CurrentDuration above 18 and skill03 is ready, skill03
	/// is returned before the IQ roll; otherwise the usual selection runs, with skill04 added when
	/// the player has any buff.
	/// </summary>
	private static Skill monsterAI_MON235_GIANT(Monster monster, Player player) {
		Skill resultSkill = monster.skill01;
		uint rateFluctuation = (uint)GlobatData.rndValue(1, 100);

		Skill[] arrSkill = new Skill[] { monster.skill01, monster.skill02, monster.skill05, monster.skill06 };
		
		// getBuffer returns null when no capture debuff is on the player, and the null check skips
		// the whole branch.
		Buffer captureBuf = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE);
		if (captureBuf != null) {
			// Logs the remaining duration at the normal debug level each time the debuff is found.
			GlobatData.DEBUG_LOG(GlobatData.debugMessageLevel.BK_Normal, "captureBuf.CurrentDuration = " + captureBuf.CurrentDuration);
			// Strict comparison: a duration of 19 qualifies and 18 does not. With skill03 on
			// cooldown the method carries on below.
			if (captureBuf.CurrentDuration > 18) {

				if (monster.skill03.coolDownCurrent == -1) {
					return monster.skill03;
				}
			}
		}
		
		if (Buffer.checkHasAnyBuffer(player))
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill04);
		}

		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		if ((uint)monster.IQ < rateFluctuation) {
			return resultSkill;
		}

		foreach (Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(monster, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(player, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsAttackGroup(targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player))
				{
					return targetSkill;
				}
			}
		}

		return resultSkill;
	}

	/// <summary>
	/// Only two fixed candidates; skill03 is added below half health, for example below 250.0 with
	/// maxHp 500.
	/// </summary>
	private static Skill monsterAI_MON241_CHLORELLA_SLIME(Monster monster, Player player) {
		Skill resultSkill = monster.skill01;
		uint rateFluctuation = (uint)GlobatData.rndValue(1, 100);

		Skill[] arrSkill = new Skill[] { monster.skill01, monster.skill02};
		if (monster.hp < monster.maxHp *0.5f)
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill03);
		}

		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		if ((uint)monster.IQ < rateFluctuation) {
			return resultSkill;
		}

		foreach (Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(monster, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(player, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsAttackGroup(targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player))
				{
					return targetSkill;
				}
			}
		}

		return resultSkill;	
	}

	/// <summary>
	/// skill06 is offered below a third of health or once the global turn counter has reached 10,
	/// and the counter is incremented on every call.
	/// </summary>
	private static Skill monsterAI_MON261_GREED_DEVIL(Monster monster, Player player) {
		Skill resultSkill = monster.skill01;
		uint rateFluctuation = (uint)GlobatData.rndValue(1, 100);

		Skill[] arrSkill = new Skill[] { monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05 };
		// The counter is read before this call's increment, so the call that raises it from 9 to
		// 10 still leaves skill06 out, and the next call includes it.
		if (monster.hp < monster.maxHp / 3.0f || GlobatData.gv().gGreedDevilCombatTurn >= 10)
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill06);
		}

		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		// The increment comes before the IQ gate, so calls that fall back to skill01 are still
		// counted.
		GlobatData.gv().gGreedDevilCombatTurn++;
		
		if ((uint)monster.IQ < rateFluctuation) {
			return resultSkill;
		}

		foreach (Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(monster, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(player, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsAttackGroup(targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player))
				{
					return targetSkill;
				}
			}
		}

		return resultSkill;
	}

	/// <summary>
	/// Counts the player's god gifts in slots 1 to 6; if any is set and health is below 75%, a
	/// ready skill04 is returned before the IQ roll. skill06 joins the candidates below 30% health.
	/// </summary>
	private static Skill monsterAI_MON266_HOLY_APOSTLE_AJORAH(Monster monster, Player player) {
		Skill resultSkill = monster.skill01;
		uint rateFluctuation = (uint)GlobatData.rndValue(1, 100);

		Skill[] arrSkill = new Skill[] { monster.skill01, monster.skill02, monster.skill03, monster.skill05 };

		int count = 0;
		// Only whether count is above zero is used later, so one gift is enough to enable skill04.
		for (uint i = 1; i <= 6; i++) {
			if (GlobatData.getPlayerGodGift(i) != 0) {
				count++;
			}
		}
		// With maxHp 1000, hp 740, one gift and skill04 ready, skill04 is returned; hp 750 or no
		// gifts skips this.
		if (monster.hp < monster.maxHp * 0.75f && count > 0 && monster.skill04.coolDownCurrent == -1) {
			return monster.skill04;
		}
		// With maxHp 1000 the threshold is 300.0, so hp 299 adds skill06.
		if (monster.hp < monster.maxHp * 0.3f)
		{
			arrSkill = arrSkill.AddItemToArray(monster.skill06);
		}

		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		if ((uint)monster.IQ < rateFluctuation) {
			return resultSkill;
		}

		foreach (Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(monster, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && !Buffer.checkHasBuffer(player, targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsAttackGroup(targetSkill.r1))
				{
					return targetSkill;
				}
				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player))
				{
					return targetSkill;
				}
			}
		}

		return resultSkill;
	}

	/// <summary>
	/// Follows the same fMon_hundredFist handling as the shadow blader, then chooses among skill01
	/// to skill05 with debuffs checked first.
	/// </summary>
	private static Skill monsterAI_MON999_ANIMATED_TIKUI(Monster monster, Player player, sceneCtl_combat controlScript)
	{
		Skill resultSkill = monster.skill01;

		if (controlScript.fMon_hundredFist && monster.skill06.coolDownCurrent == -1) {
			controlScript.fMon_hundredFist = false;
			return monster.skill06;
		}

		uint rateFluctuation = (uint)GlobatData.rndValue(1, 100);

		if ((uint)monster.IQ < rateFluctuation) {
			return resultSkill;
		}

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05 };

		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		foreach (Skill targetSkill in shuffleSkills)
		{
			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1)))
				{
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1)))
				{
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1))
				{
					return targetSkill;
				}
			}
		}

		return resultSkill;
	}

	/// <summary>
	/// Fallback selector using all six slots. It skips null slots, limits choices to attack runes
	/// while the duel buff is on the monster, and checks heal, debuff, buff, attack and recovery
	/// runes in that order.
	/// </summary>
	private static Skill monsterAI_General(Monster monster, Player player)
	{
		Skill resultSkill = monster.skill01;
	
		uint rateFluctuation = (uint)GlobatData.rndValue(1,100);		

		if ((uint)monster.IQ < rateFluctuation)
		{
			return resultSkill;
		}

		Skill[] arrSkill = new Skill[]{ monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05, monster.skill06 };
	
		Skill[] shuffleSkills = shuffleSkill(arrSkill);

		foreach(Skill targetSkill in shuffleSkills)
		{
			// Unlike the per-monster selectors, this one tolerates empty skill slots, so a monster
			// with fewer than six skills can use it.
			if (targetSkill == null) {
				continue;
			}

			if (targetSkill.coolDownCurrent != -1)
			{
				continue;
			}

			// Under the duel buff every non-attack skill is skipped before the rune checks, so
			// only attacks or the skill01 fallback remain.
			if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DUEL)) {
				if (!Rune.runeIsAttackGroup(targetSkill.r1))
					continue;
			}

			if (targetSkill.r1 != Rune.RuneGameList.NEW_ABILITY_NONE) {
				// The leveled rune provides the power used by the heal test just below.
				Rune targetRune = Rune.getEnhancedRune(targetSkill.r1, targetSkill.r1Lv);

				// Same missing-health test as the lich: maxHp 1000, hp 600 and power 300 give 400
				// > 300, so the heal is chosen.
				if (Rune.runeIsHealGroup(targetSkill.r1) && (monster.maxHp - monster.hp > targetRune.power)) {
					return targetSkill;
				}

				if (Rune.runeIsDeBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(player, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsBufferGroup(targetSkill.r1) && (!Buffer.checkHasBuffer(monster, targetSkill.r1))) {
					return targetSkill;
				}

				if (Rune.runeIsAttackGroup(targetSkill.r1)) {
					// Blood bolt is passed over when the monster's hp is at or below its power;
					// with power 120, hp 120 skips it and hp 121 allows it.
					if (targetSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT) {
						Rune tempRune = Rune.getEnhancedRune(targetSkill.r1, targetSkill.r1Lv);
						if (monster.hp <= tempRune.power) {
							// Skipping moves on to the next shuffled skill instead of falling back
							// immediately.
							continue;
						}
					}
					return targetSkill;
				}

				if (Rune.runeIsRecoveryGroup(targetSkill.r1) && ChkRecoverSkillCondition(targetSkill, monster, player)) {
					return targetSkill;
				}
			}
		}
	
		return resultSkill;	
	}
}
