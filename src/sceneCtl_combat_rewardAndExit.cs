/*
 * Computes and shows the rewards after a combat victory, then routes the game to its next scene
 * once combat ends. displayCrystalParticle scales the enemy's gold, shard and crystal for stage
 * rarity, monster rank and potions. It rolls each drop, adds what drops to the running adventure
 * totals in GlobatData.gv(), lays out up to four loot icons and schedules the loot table.
 * greedDevilAppearCheck can flag a follow-up greed devil combat from large drops, which
 * normalCombatLevelTranslation reads later. exitCombat runs once per combat and picks the next
 * scene from the combat-mode flags; disableParticle and the display helpers are scheduled from it
 * and from the reward code by name through Invoke.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour
{
	/// <summary>
	/// Called with enemy, the loot widgets, the particle systems and the addition fields
	/// (additionGold, additionCrystal, additionShard) already set. Each drop that is shown adds its
	/// widget to lootedTransform and pushes lootDelayTime back, so the labels appear one after
	/// another.
	/// </summary>
	public void displayCrystalParticle ()
	{
		// A nonzero slot means a god gift was taken during this fight. It goes back into that
		// slot, and the local and global robbery state are both cleared so it cannot be returned
		// twice.
		if (robbedGodGiftSlot != 0) {
			GlobatData.setPlayerGodGift ((uint)robbedGodGiftSlot, GlobatData.gv ().gRobbedGodGift);
			string message = Localization.Get ("Combat_MessageRobBack");
			
			message = message.Replace ("{runename}", GodGift.getGodGiftName (GlobatData.gv ().gRobbedGodGift));
			GlobatData.gv ().gRobbedGodGift = GodGift.GodGiftList.GOD_GIFT_NONE;
			robbedGodGiftSlot = 0;
			GlobatData.gv ().gRobbedGodGiftSlot = 0;
			displayFloatingMessage (message);
		}
		
		// Red is the default, so an enemy crystal type not listed in the switch below still gets
		// the red material and sprite index 1.
		string crystalMaterialName = "Particle/Material/Crystal_Red";
		DungeonList currentStage = DungeonList.getDungeon (GlobatData.gv ().selectedStage);
		if (currentStage.mRarity != 0) {
			// Rarity adds 10% per level. For example, rarity 2 gives 20, then 120, then 1.2, so
			// 100 gold becomes 120. The uint casts drop the fraction.
			float plus = (int)currentStage.mRarity * 10;
			plus = 100 + plus;
			plus = plus / 100;

			enemy.gold = (uint)(enemy.gold * plus);
			enemy.shard = (uint)(enemy.shard * plus);
			enemy.crystal = (uint)(enemy.crystal * plus);
		}

		// The crystal count includes additionCrystal, but the particle emission further down
		// leaves it out. The label and the adventure totals use the full count.
		int crystal = (int)enemy.crystal;
		crystal += additionCrystal;
		// Rank bonuses are skipped on a return from the endless tower. A leader, for example, gets
		// gold times 1.25 plus 2 shards and 2 crystals.
		if (!GlobatData.gv ().isReturnFromEndlessTower) {
			if (enemy.rank == Monster.MonsterRank.MON_RANK_ELITE) {
				enemy.gold = (uint)(enemy.gold * 1.1f);
				enemy.shard += 1;
				crystal += 1;
			} else if (enemy.rank == Monster.MonsterRank.MON_RANK_LEADER) {
				enemy.gold = (uint)(enemy.gold * 1.25f);
				enemy.shard += 2;
				crystal += 2;
			} else if (enemy.rank == Monster.MonsterRank.MON_RANK_OVERLORD) {
				enemy.gold = (uint)(enemy.gold * 1.5f);
				enemy.shard += 3;
				crystal += 3;
			}
		}
		
		// Both potion bonuses read enemy.gold before additionGold is applied, so they share one
		// base. With 100 gold, RuneDrop_L adds 100 and RuneDrop_S adds 200, giving 400 if both are
		// active and additionGold started at 0.
		if (Potion.checkHasPotionEffect (Potion.PotionID.RuneDrop_L)) {
			additionGold += (int)enemy.gold;
			GlobatData.DEBUG_LOG ("RuneDrop_L:additionGold + " + enemy.gold);
		}
		
		if (Potion.checkHasPotionEffect (Potion.PotionID.RuneDrop_S)) {
			additionGold += (int)(enemy.gold * 2);
			GlobatData.DEBUG_LOG ("RuneDrop_S:additionGold + " + (enemy.gold * 2));
		}
		
		enemy.gold += (uint)additionGold;
		
		int lootCrystalSpriteIndex = 1;
		
		switch (enemy.originalCrystalType)
		{
		case GlobatData.crystalType.CRYSTAL_RED:
			lootCrystalSpriteIndex = 1;
			crystalMaterialName = "Particle/Material/Crystal_Red";
			break;
		case GlobatData.crystalType.CRYSTAL_GREEN:
			lootCrystalSpriteIndex = 2;
			crystalMaterialName = "Particle/Material/Crystal_Green";
			break;
		case GlobatData.crystalType.CRYSTAL_PURPLE:
			lootCrystalSpriteIndex = 3;
			crystalMaterialName = "Particle/Material/Crystal_Purple";
			break;
		case GlobatData.crystalType.CRYSTAL_WHITE:
			lootCrystalSpriteIndex = 4;
			crystalMaterialName = "Particle/Material/Crystal_White";
			break;
		case GlobatData.crystalType.CRYSTAL_YELLOW:
			lootCrystalSpriteIndex = 5;
			crystalMaterialName = "Particle/Material/Crystal_Yellow";
			break;
		case GlobatData.crystalType.CRYSTAL_BLUE:
			lootCrystalSpriteIndex = 6;
			crystalMaterialName = "Particle/Material/Crystal_Blue";
			break;
		}

		// The material must be assigned to particleCrystal before Emit is called, so the emitted
		// crystals take the colour of the enemy's crystal type.
		Material crystalMaterial = (Material)Resources.Load (crystalMaterialName);
		// This is the delay before the first loot label. Fights started by the add-enemy potion
		// use a shorter delay. Each shown item adds 0.25 s, so the second label comes at 4.75 s.
		float lootDelayTime = 4.5f;
		if (GlobatData.gv().isAddEnemyPotionCombat) {
			lootDelayTime = 2.5f;		
		}
		float lootDelayPlus = 0.25f;
		List<Transform> lootedTransform = new List<Transform> ();
		particleCrystal.renderer.material = crystalMaterial;
		if (enemy.gold > 0) {
			lootedTransform.Add (lootGold.transform);
			emitGoldParticle ((int)enemy.gold);
			lootGold.setLootLabel ((int)(enemy.gold), lootDelayTime);
			greedDevilAppearCheck ((int)enemy.gold, 0);
			// Gold is added to the adventure total only when it is positive, and the greed devil
			// check counts it as type 0.
			GlobatData.gv ().adventure_Gold += enemy.gold;
			lootDelayTime += lootDelayPlus;
		}


		// The purple gold ability raises the crystal chance as a percentage of the 50% base. An
		// ability value of 20 gives 50 + 10 = 60, so a dice100 roll of 60 or less drops crystals.
		float crystalBasePercentage = 50f;
		float percentageFromGoldPurple = crystalBasePercentage * (float)sceneCtl_goldAbility.getCurrentAbilityValue (GlobatData.goldAbilityType.GA_PURPLE) / (float)100;
		crystalBasePercentage += percentageFromGoldPurple;
		if (crystal > 0) {
			// Crystals from additionCrystal and crystallised special monsters bypass the roll.
			if (GlobatData.dice100 () <= crystalBasePercentage || additionCrystal != 0 || enemy.spType == Monster.SpecialMonster.MON_SP_CRYSTALLIED) {
				// With no god chosen (-1) no crystal is shown or added to the adventure totals, even
				// when the roll succeeds.
				if (GlobatData.getPlayerGod () != -1) {
					lootedTransform.Add (lootCrystal.transform);
					particleCrystal.Emit (crystal - additionCrystal);
					lootCrystal.setCrystalSprite (lootCrystalSpriteIndex);
					lootCrystal.setLootLabel (crystal, lootDelayTime);
					greedDevilAppearCheck (crystal, 2);
					lootDelayTime += lootDelayPlus;
					switch (enemy.originalCrystalType) {
						case GlobatData.crystalType.CRYSTAL_RED:
						GlobatData.gv ().adventure_Crystal_Red += (uint)crystal;
						break;
					case GlobatData.crystalType.CRYSTAL_GREEN:
						GlobatData.gv ().adventure_Crystal_Green += (uint)crystal;
						break;
					case GlobatData.crystalType.CRYSTAL_PURPLE:
						GlobatData.gv ().adventure_Crystal_Purple += (uint)crystal;
						break;
					case GlobatData.crystalType.CRYSTAL_WHITE:
						GlobatData.gv ().adventure_Crystal_White += (uint)crystal;
						break;
					case GlobatData.crystalType.CRYSTAL_YELLOW:
						GlobatData.gv ().adventure_Crystal_Yellow += (uint)crystal;
						break;
					case GlobatData.crystalType.CRYSTAL_BLUE:
						GlobatData.gv ().adventure_Crystal_Blue += (uint)crystal;
						break;
					}
				}
			}
		}
	
		// This flag marks a normal-stage fight that counts as first progress. It feeds only the
		// boss shard bonus below.
		bool enableFirstGameShardorbonus = false;
		if (GlobatData.gv ().stageType == DungeonList.stageType.STAGE_TYPE_NORMAL) {
			DungeonList currentDungeon = DungeonList.getDungeon (GlobatData.gv ().selectedStage);
			// The stage hex value is shifted left by one, which doubles it (3 becomes 6), before
			// it is compared with the saved stage progress.
			int currentDungeonHexValue = (int)GlobatData.gv ().currentStageHexValue << 1;
			if (GlobatData.gv ().isFinalStage) {
				// On the final stage the bonus needs the saved dungeon progress to equal this
				// dungeon's progress value and to be below 10.
				if (GlobatData.getDungeonProgress () == currentDungeon.dungeonProgressValue && GlobatData.getDungeonProgress () < 10) {
					enableFirstGameShardorbonus = true;
				}
			} else {
				if (GlobatData.getStageProgress (currentDungeon.keyName) <= currentDungeonHexValue) {
					enableFirstGameShardorbonus = true;
				}
			}
		}

		
		// The yellow gold ability lowers the threshold the roll must reach. A value of 10 gives
		// 70, so rolls of 70 or more drop shards.
		int shardBasePercentage = 80 - (int)sceneCtl_goldAbility.getCurrentAbilityValue (GlobatData.goldAbilityType.GA_YELLOW);
		// On the first boss fight before the rune-enhance guide bit is set, the bit is set here so
		// this fires once. The shard count is then forced to 3 plus additionShard whatever the
		// enemy carried.
		if (GlobatData.gv().isBossFight && !GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE))
		{
			GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE);
			// The enhance guide is switched on only while the dagger attack rune is still at level
			// 1.
			if ((Rune.getPlayerRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER).LV == 1) )
			{
				GlobatData.gv().gameGuide_RuneEnhance = true;
				GlobatData.ClrGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY);
			}
			enemy.shard = (uint)(3 + additionShard);
			lootedTransform.Add (lootShard.transform);
			particleShard.Emit ((int)enemy.shard);
			lootShard.setLootLabel ((int)enemy.shard, lootDelayTime);
			greedDevilAppearCheck ((int)enemy.shard, 1);
			GlobatData.gv ().adventure_Shard += enemy.shard;
			lootDelayTime += lootDelayPlus;
		} else {
			if (enemy.shard > 0 || additionShard > 0) {
				if (enableFirstGameShardorbonus && GlobatData.gv ().isBossFight) {
					
					// The equip guide is switched on only by this slime, and only if at least one
					// of the six skill slots is blank and none of them holds the bandage rune.
					if (!GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP) && enemy.ID == Monster.MonsterList.MON005_ACID_SLIME) {
						GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP);
						if (GlobatData.getPlayerSkill(1) == Rune.RuneGameList.BLANK || GlobatData.getPlayerSkill(2) == Rune.RuneGameList.BLANK || GlobatData.getPlayerSkill(3) == Rune.RuneGameList.BLANK
						   || GlobatData.getPlayerSkill(4) == Rune.RuneGameList.BLANK || GlobatData.getPlayerSkill(5) == Rune.RuneGameList.BLANK || GlobatData.getPlayerSkill(6) == Rune.RuneGameList.BLANK) {
							if (GlobatData.getPlayerSkill(1) != Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE && GlobatData.getPlayerSkill(2) != Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE
							    && GlobatData.getPlayerSkill(3) != Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE && GlobatData.getPlayerSkill(4) != Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE
							    && GlobatData.getPlayerSkill(5) != Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE && GlobatData.getPlayerSkill(6) != Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE) {
								GlobatData.gv().gameGuide_RuneEquip = true;
								GlobatData.ClrGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY);
							}
						}
					}
					// A first-progress boss kill replaces the rolled shard count with a fixed 2
					// plus additionShard.
					enemy.shard = (uint)(2 + additionShard);
					lootedTransform.Add (lootShard.transform);
					particleShard.Emit ((int)enemy.shard);
					lootShard.setLootLabel ((int)enemy.shard, lootDelayTime);
					greedDevilAppearCheck ((int)enemy.shard, 1);
					GlobatData.gv ().adventure_Shard += enemy.shard;
					lootDelayTime += lootDelayPlus;
				} else if (GlobatData.dice100 () >= shardBasePercentage || enemy.ID == Monster.MonsterList.MON999_SHARD_ROGUE 
					|| enemy.ID == Monster.MonsterList.MON051_FLESH_GOLEM || additionShard > 0) {
					enemy.shard += (uint)additionShard;
					lootedTransform.Add (lootShard.transform);
					particleShard.Emit ((int)enemy.shard);
					lootShard.setLootLabel ((int)enemy.shard, lootDelayTime);
					// Drops from the two guaranteed shard monsters are not counted toward the
					// greed devil.
					if (enemy.ID != Monster.MonsterList.MON999_SHARD_ROGUE && enemy.ID != Monster.MonsterList.MON051_FLESH_GOLEM) {
						greedDevilAppearCheck ((int)enemy.shard, 1);
					}
					GlobatData.gv ().adventure_Shard += enemy.shard;
					lootDelayTime += lootDelayPlus;
				} else {
					Debug.Log ("enemy.shard = " + enemy.shard);
				} 
			} else {
				Debug.Log ("enemy.shard = " + enemy.shard);
			}
		}
		

		// Only the first entry of the monster's loot list is kept. It is added to the enemy's loot
		// and to the adventure runes before the display chain below decides what icon to show.
		List<Rune.RuneGameList> monsterLoot = Monster.getMonsterLoot (enemy.ID, false);
		if (monsterLoot != null && monsterLoot.Count > 0) {
			enemy.loot.Add (monsterLoot [0]);
			GlobatData.gv ().adventure_Rune.Add (monsterLoot [0]);
		}


		// Only one branch of this chain runs. The endless tower symbol takes precedence, then the
		// seal watcher, then a rune icon when enemy.loot is non-empty, and otherwise a possible
		// god gift.
		if (GlobatData.gv ().isReturnFromEndlessTower
			&& GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE) >= 5
			&& GlobatData.dice100 () <= 15
			&& GlobatData.gv ().isBossFight
			) {
			GodGift.GodGiftList lootGodGift = GodGift.GodGiftList.ET_SAVE_SYMBOL;
			string spriteName = "Screen_CharacterSummary/祭物/ItemIcon256/" + GodGift.getGodGiftSpriteNameByID (lootGodGift);
			particleGodGift.renderer.material.mainTexture = (Texture2D)Resources.Load (spriteName, typeof(Texture2D));
			// The save symbol flag is set to 1 rather than incremented, so several drops in one
			// adventure still count as one.
			GlobatData.gv ().adventure_SaveSymbol = 1;
			this.lootGodGift.setGodGiftSprite (lootGodGift);
			
			lootedTransform.Add (this.lootGodGift.transform);
			particleGodGift.Emit (1);
			this.lootGodGift.setLootLabel (1, lootDelayTime);
			lootDelayTime += lootDelayPlus;
		}



		else if (enemy.ID == Monster.MonsterList.MON999_SEAL_WATCHER) {
			GodGift.GodGiftList lootGodGift = Monster.getMonsterGodGiftLoot (enemy);
			// A god gift drops only if it is not at its maximum count, was not already looted,
			// fewer than 3 gifts were taken this adventure, and, for the seal watcher,
			// isAttackWithUS holds.
			if (lootGodGift != GodGift.GodGiftList.GOD_GIFT_NONE && !GodGift.checkHasMaxNumberGodGift (lootGodGift) && !GlobatData.checkHaveLootGodGift (lootGodGift)
			    && GlobatData.gv ().adventure_GogGift.Count < 3 && isAttackWithUS) {
				string spriteName = "Screen_CharacterSummary/祭物/ItemIcon256/" + GodGift.getGodGiftSpriteNameByID (lootGodGift);
				particleGodGift.renderer.material.mainTexture = (Texture2D)Resources.Load (spriteName, typeof(Texture2D));
				GlobatData.gv ().adventure_GogGift.Add (lootGodGift);
				this.lootGodGift.setGodGiftSprite (lootGodGift);
				
				lootedTransform.Add (this.lootGodGift.transform);
				particleGodGift.Emit (1);
				this.lootGodGift.setLootLabel (1, lootDelayTime);
				lootDelayTime += lootDelayPlus;
			}

			// Both ancient seal states are reset after a seal watcher is defeated, whether or not
			// a gift dropped.
			GlobatData.resetAncientSealUS ();
			GlobatData.resetAncientSealDungeon ();
		} 

		else if (enemy.loot.Count > 0) {
			lootedTransform.Add (lootRune.transform);
			particleRune.Emit (1);
			lootRune.setLootLabel (1, lootDelayTime);
			lootDelayTime += lootDelayPlus;
		} else {
			GodGift.GodGiftList lootGodGift = Monster.getMonsterGodGiftLoot (enemy);
			if (lootGodGift != GodGift.GodGiftList.GOD_GIFT_NONE 
				&& !GodGift.checkHasMaxNumberGodGift (lootGodGift) 
				&& !GlobatData.checkHaveLootGodGift (lootGodGift) 
				&& GlobatData.gv ().adventure_GogGift.Count < 3) {
				string spriteName = "Screen_CharacterSummary/祭物/ItemIcon256/" + GodGift.getGodGiftSpriteNameByID (lootGodGift);
				particleGodGift.renderer.material.mainTexture = (Texture2D)Resources.Load (spriteName, typeof(Texture2D));
				GlobatData.gv ().adventure_GogGift.Add (lootGodGift);
				this.lootGodGift.setGodGiftSprite (lootGodGift);
				
				lootedTransform.Add (this.lootGodGift.transform);
				particleGodGift.Emit (1);
				this.lootGodGift.setLootLabel (1, lootDelayTime);
				lootDelayTime += lootDelayPlus;
			}
		}
		
		if (enemy.ID == Monster.MonsterList.MON999_DIAMOND_ROGUE) {
			lootedTransform.Add (lootDiamon.transform);
			particleDiamon.Emit (1);
			audio_manager.playUISoundClip (audio_manager.SoundList.UI_buy_gem_used);
			lootDiamon.setLootLabel (1, lootDelayTime);
			lootDelayTime += lootDelayPlus;
			GlobatData.gv ().adventure_Diamon += 1;
			// The rogue record bit is keyed by the current dungeon ID.
			GlobatData.SetRogueRecordBit (DungeonList.getDungeon (GlobatData.gv ().selectedStage).ID);
		}
		
		// Lucky chest and guide combats report only this enemy's gold, shard and exp, with every
		// crystal count set to zero. Other combats copy the running adventure totals.
		if (GlobatData.gv().isLuckyChestFight || GlobatData.gv().isGuideCombat) {
			GlobatData.gv ().combatLootGold = enemy.gold;
			GlobatData.gv ().combatLootShard = enemy.shard;
			GlobatData.gv ().combatLootEXP = (uint)enemy.exp;
			// crystal
			GlobatData.gv ().combatLoot_Crystal_Red = 0;
			GlobatData.gv ().combatLoot_Crystal_Green = 0;
			GlobatData.gv ().combatLoot_Crystal_Purple = 0;
			GlobatData.gv ().combatLoot_Crystal_White = 0;
			GlobatData.gv ().combatLoot_Crystal_Yellow = 0;
			GlobatData.gv ().combatLoot_Crystal_Blue = 0;
		} else {
			GlobatData.gv ().combatLootGold = GlobatData.gv ().adventure_Gold;
			GlobatData.gv ().combatLootShard = GlobatData.gv ().adventure_Shard;
			// Exp is added to the existing value only for the burrowing worm and the metal slime.
			// For other enemies combatLootEXP is left as it was.
			if (enemy.ID == Monster.MonsterList.MON066_BURROWING_WORM || enemy.ID == Monster.MonsterList.MON093_METAL_SLIME) {
				GlobatData.gv ().combatLootEXP += (uint)enemy.exp;
			}
			// crystal
			GlobatData.gv ().combatLoot_Crystal_Red = GlobatData.gv ().adventure_Crystal_Red;
			GlobatData.gv ().combatLoot_Crystal_Green = GlobatData.gv ().adventure_Crystal_Green;
			GlobatData.gv ().combatLoot_Crystal_Purple = GlobatData.gv ().adventure_Crystal_Purple;
			GlobatData.gv ().combatLoot_Crystal_White = GlobatData.gv ().adventure_Crystal_White;
			GlobatData.gv ().combatLoot_Crystal_Yellow = GlobatData.gv ().adventure_Crystal_Yellow;
			GlobatData.gv ().combatLoot_Crystal_Blue = GlobatData.gv ().adventure_Crystal_Blue;
		}
		
		
		// Icons are centred on x = 0. Two icons sit 240 apart, and three or four sit 180 apart.
		// With no loot or more than four items the method returns here, so nothing further is
		// shown or scheduled.
		float yPosition = 0;
		if (lootedTransform.Count == 1) {
			lootedTransform [0].localPosition = new Vector3 (0, yPosition, 0);		
		} else if (lootedTransform.Count == 2) {
			lootedTransform [0].localPosition = new Vector3 (-120, yPosition, 0);
			lootedTransform [1].localPosition = new Vector3 (120, yPosition, 0);
		} else if (lootedTransform.Count == 3) {
			lootedTransform [0].localPosition = new Vector3 (-180, yPosition, 0);
			lootedTransform [1].localPosition = new Vector3 (0, yPosition , 0);
			lootedTransform [2].localPosition = new Vector3 (180, yPosition, 0);
		}else if (lootedTransform.Count == 4) {
			lootedTransform [0].localPosition = new Vector3 (-270, yPosition, 0);
			lootedTransform [1].localPosition = new Vector3 (-90, yPosition, 0);
			lootedTransform [2].localPosition = new Vector3 (90, yPosition , 0);
			lootedTransform [3].localPosition = new Vector3 (270, yPosition, 0);
		}else {
			return;
		}
		
		// The Ajorah final combat shows loot after 6 s and a completed mission after 2 s. The worm
		// and metal slime also get the bonus exp message after 4 s.
		if(GlobatData.gv().isAjorahFinalCombat) {
			Invoke ("displayLoot",6);
		}else if (gMissionCompleteFlag) {
			Invoke ("displayLoot",2);
		} else if (enemy.ID == Monster.MonsterList.MON066_BURROWING_WORM 
		           || enemy.ID == Monster.MonsterList.MON093_METAL_SLIME) {
			Invoke ("displayBouneEXP",4);
			lootTable.SetActive (true);
		} else {
			lootTable.SetActive (true);
		}
	}
	
	/// <summary>
	/// The type argument selects the scale: 0 is gold, 1 is shard and 2 is crystal. This method
	/// only ever sets the greed devil flag to true; it never clears it.
	/// </summary>
	void greedDevilAppearCheck (int number, int type)
	{
		// 0 : gold , 1 : shard , 2 : crystal
		if (GlobatData.gv ().TEST_FLAG_COMBAT_SCENE) {
			GlobatData.gv ().isGreedDevilCombat = true;
		} else {
			if (type == 0) {
				if (number > 20000) {
					GlobatData.gv ().isGreedDevilCombat = true;
				} else {
					// Each tier rolls again. For example, 16000 gold first needs a roll below 70;
					// if that fails, it gets a second roll below 50 through the 10000 tier.
					if (number > 15000 && GlobatData.dice100 () < 70) {
						GlobatData.gv ().isGreedDevilCombat = true;
					} else if (number > 10000 && GlobatData.dice100 () < 50) {
						GlobatData.gv ().isGreedDevilCombat = true;
					}
				}
			} else if (type == 1) {
				if (number > 50) {
					GlobatData.gv ().isGreedDevilCombat = true;
				} else {
					if (number > 30 && GlobatData.dice100 () < 70) {
						GlobatData.gv ().isGreedDevilCombat = true;
					} else if (number > 20 && GlobatData.dice100 () < 50) {
						GlobatData.gv ().isGreedDevilCombat = true;
					}
				}
			} else if (type == 2) {
				if (number > 500) {
					GlobatData.gv ().isGreedDevilCombat = true;
				} else {
					if (number > 300 && GlobatData.dice100 () < 70) {
						GlobatData.gv ().isGreedDevilCombat = true;
					} else if (number > 250 && GlobatData.dice100 () < 50) {
						GlobatData.gv ().isGreedDevilCombat = true;
					}
				}
			}
		}
	}
	
	void displayBouneEXP ()
	{
		string message = Localization.Get ("Combat_MessageGotEXP");
		// F0 formats the exp with no decimal places before it replaces the <exp> placeholder.
		message = message.Replace ("<exp>", enemy.exp.ToString ("F0")); 
		GlobatData.displayCenterMessageDialog (message);
	}
	
	void displayLoot ()
	{
		lootTable.SetActive (true);
	}
	
	/// <summary>
	/// This hides every reward particle system. exitCombat schedules it after each scene transition
	/// is queued.
	/// </summary>
	void disableParticle ()
	{
		particleCrystal.gameObject.SetActive (false);
		particleGold.gameObject.SetActive (false);
		particleCopper.gameObject.SetActive (false);
		particleSilver.gameObject.SetActive (false);
		particleShard.gameObject.SetActive (false);
		particleRune.gameObject.SetActive (false);
		particleGodGift.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// The combatFinish guard lets this method run only once per combat, even if both sides fall or
	/// it is called again.
	/// </summary>
	void exitCombat (bool win)
	{
		if(combatFinish) { return; }
		combatFinish = true;
		Debug.Log("exitCombat : " + win);
		GlobatData.gv ().gStillBuffer_runeS_Bless = 0;
		stopAllItemForExitCombat (win);
		if (win) {
			GlobatData.gv().gChallengeCombatFlag = false;
			// Music stops and the rare and raise flags are cleared only for plain combats. Summon,
			// arena, endless mission and add-enemy potion fights keep them for the next fight in
			// the chain.
			if (!GlobatData.gv().isArenaFight && !GlobatData.gv().isSummonCombat && !GlobatData.gv().isEndlessMissionCombat && !GlobatData.gv().isAddEnemyPotionCombat) {
				audio_manager.stopBGM ();
				GlobatData.gv ().isRaiseCombat = false;
				GlobatData.gv ().isRareBossCombat = false;
				GlobatData.gv ().isRareMonsterCombat = false;
			}
			
			GlobatData.gv ().adventure_HP = playerDisplayHP;

			// The carried HP is capped at the player's maximum.
			if (GlobatData.gv ().adventure_HP > GlobatData.playerHP ()) {
				GlobatData.gv ().adventure_HP = GlobatData.playerHP ();
			}

			// The kill count and the special monster leaderboard are skipped when sflg_Dig_Success
			// is set.
			if (!sflg_Dig_Success) {
				GlobatData.addMonsterKillNumber(enemy.ID);

				if (enemy.spType != Monster.SpecialMonster.MON_SP_NONE || enemy.rank == Monster.MonsterRank.MON_RANK_OVERLORD) {
					GlobatData.addLeaderboardRecord(GameCenter.LeaderboardID.LID_SP_MONSTER_KILL, 1);
				}
			}

			if (GlobatData.gv ().isAjorahFinalCombat || GlobatData.gv ().TEST_FLAG_AJORAH_FINAL_COMBAT) {
				if(enemy.ID == Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH || enemy.ID == Monster.MonsterList.MON270_CLONE_AJORAH) {
					StartCoroutine(StartAjorahTalk01());
				}else if(enemy.ID == Monster.MonsterList.MON267_VARIED_AJORAH) {
					StartCoroutine(StartAjorahTalk02());
				}else if(enemy.ID == Monster.MonsterList.MON268_VICIOUS_COMPLEX) {
					StartCoroutine(StartAjorahTalk03());
				}
			}else {
				Invoke ("displayVictoryText", 1);
				// A summon fight restores the saved boss flag, enemy and buffers, then reloads the
				// combat screen so the interrupted fight resumes.
				if (GlobatData.gv ().isSummonCombat) {
					GlobatData.gv ().isBossFight = GlobatData.gv ().lastCombatIsBoss;
					GlobatData.gv ().combatEnemy = GlobatData.gv ().lastEnemy;
					GlobatData.gv ().adventure_HP = playerDisplayHP;
					GlobatData.gv ().adventureStillBuffer = GlobatData.gv ().lastStillBuffer;
					GlobatData.gv ().isSummonCombat = false;
					GlobatData.gv ().isReturnFromSummonCombat = true;
					
					string sceneName = GlobatData.getSceneName (GlobatData.sceneList.scene_CombatScreen);
					GlobatData.setLevelTranslation (1.5f, 0.25f, 0.5f, sceneName);
					
				} else if (GlobatData.gv ().isEndlessMissionCombat) {
					// The defeated monster is removed from the front of the queue. The next one,
					// if any, is fetched and enhanced before the combat screen reloads.
					GlobatData.gv ().endlessMissionMonster.RemoveAt (0);
					GlobatData.gv ().adventure_HP = playerDisplayHP;
					if (GlobatData.gv ().endlessMissionMonster.Count == 0) {
						GlobatData.gv ().isEndlessMissionCombat = false;
						audio_manager.stopBGM ();
						GlobatData.gv ().isRaiseCombat = false;
						GlobatData.gv ().isRareBossCombat = false;
						gMissionCompleteFlag = true;
						gETMissionCompleteFlag = true;
						// gMissionCompleteFlag was set just above, so the wait here is always 10 s
						// and particles are hidden after CRITICAL_HIT_COUNT_TIME.
						float waitTime = gMissionCompleteFlag ? 10 : 8;
						
						float waitTime2 = gMissionCompleteFlag ? CRITICAL_HIT_COUNT_TIME : 5;
						GlobatData.setLevelTranslation (waitTime, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_Adventure));
						Invoke ("disableParticle", waitTime2);
					} else {
						GlobatData.gv ().combatEnemy = Monster.getMonsterByID (GlobatData.gv ().endlessMissionMonster [0], true);
						Monster.enhanceEndlessMonster (GlobatData.gv ().combatEnemy);
						GlobatData.setLevelTranslation (3, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_CombatScreen));
						Invoke ("disableParticle", 2f);
					}
				}else if (GlobatData.gv ().isAddEnemyPotionCombat) {
					GlobatData.gv ().addEnemyPotionMonster.RemoveAt (0);
					GlobatData.gv ().adventure_HP = playerDisplayHP;
					float waitTime = gMissionCompleteFlag ? 10 : 8;
					
					float waitTime2 = gMissionCompleteFlag ? CRITICAL_HIT_COUNT_TIME : 5;
					if (GlobatData.gv ().addEnemyPotionMonster.Count == 0) {
						GlobatData.gv ().isAddEnemyPotionCombat = false;
						audio_manager.stopBGM ();
						GlobatData.setLevelTranslation (waitTime, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_Adventure));
						Invoke ("disableParticle", waitTime2);
					} else {
						// Moving on to another queued monster waits 2 s less than returning to the
						// adventure, which gives 6 s and 3 s when no mission is complete.
						waitTime -= 2;
						
						waitTime2 -= 2;
						
						GlobatData.gv ().combatEnemy = Monster.getMonsterByID (GlobatData.gv ().addEnemyPotionMonster [0], true);
						GlobatData.setLevelTranslation (waitTime, 0.5f, 0.5f, GlobatData.getSceneName (GlobatData.sceneList.scene_CombatScreen));
						Invoke ("disableParticle", waitTime2);
					}
				}else if (GlobatData.gv ().isLadderFight) {
					GlobatData.gv ().arenaRound++;
					GlobatData.gv ().ladderMonsterList.RemoveAt (0);
					
					// Every fifth ladder round raises the arena rank, restores full HP and returns
					// to the ladder arena. Other rounds fight the next listed monster with the HP
					// carried over.
					if (GlobatData.gv ().arenaRound % 5 == 0) {
						GlobatData.gv ().arenaRank += 1;
						GlobatData.gv ().adventure_HP = GlobatData.playerHP ();
						
						GlobatData.gv ().isArenaFight = true;
						GlobatData.setLevelTranslation (6, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.Scene_LadderArena));
						Invoke ("disableParticle", 3f);
					} else {
						GlobatData.gv ().combatEnemy = GlobatData.gv ().ladderMonsterList [0];
						GlobatData.gv ().adventure_HP = playerDisplayHP;
						GlobatData.gv ().isArenaFight = true;
						GlobatData.setLevelTranslation (3, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_CombatScreen));
						Invoke ("disableParticle", 2f);
					}
				} else if (GlobatData.gv ().isArenaFight) {
					GlobatData.gv ().arenaRound++;
					// Plain arena fights get their next monster from the incremented round number.
					GlobatData.gv ().combatEnemy = Monster.getArenaMonster (GlobatData.gv ().arenaRound, false);
					GlobatData.gv ().adventure_HP = playerDisplayHP;
					GlobatData.gv ().isArenaFight = true;
					GlobatData.setLevelTranslation (4, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_CombatScreen));
					Invoke ("disableParticle", 2f);
				} else {
					float waitTime = gMissionCompleteFlag ? 10 : 8;
					
					float waitTime2 = gMissionCompleteFlag ? CRITICAL_HIT_COUNT_TIME : 5;
					if (GlobatData.gv().isLuckyChestFight || GlobatData.gv().isGuideCombat) {
						Debug.Log ("GlobatData.gv ().combatLootEXP = " + GlobatData.gv ().combatLootEXP);
						GlobatData.setLevelTranslation (8, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_CombatResult));
					} else {
						// A test combat goes back to the main menu and returns early, so
						// disableParticle is not scheduled.
						if (GlobatData.gv().isTestCombat) {
							GlobatData.gv().isTestCombat = false;
							string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_MainMenu);
							GlobatData.setLevelTranslation(waitTime, 1.0f, 1.0f, sceneName);
							return;
						}
						// The transition starts 1 s before the wait time, at 7 s, or at 9 s when a
						// mission is complete.
						Invoke("normalCombatLevelTranslation", waitTime - 1f);
					}
					Invoke("disableParticle", waitTime2);
				}
			} 

		} else {
			// Losing in the endless tower records the near-dead state before the lose screen is
			// shown.
			if (GlobatData.gv ().isReturnFromEndlessTower) {
				GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_NEAR_DEAD, 1);
			}
			audio_manager.stopBGM ();
			if (!GlobatData.gv ().isArenaFight) {
				combatLosePlane.SetActive (true);
				GlobatData.addLeaderboardRecord(GameCenter.LeaderboardID.LID_TOTAL_DEAD, 1);
			} else {
				// Lucky chest fights reach this point only when isArenaFight is also set. They use
				// the normal lose screen and clear the lucky chest flag.
				if (GlobatData.gv().isLuckyChestFight) {
					GlobatData.gv().isLuckyChestFight = false;
					combatLosePlane.SetActive(true);
					GlobatData.addLeaderboardRecord(GameCenter.LeaderboardID.LID_TOTAL_DEAD, 1);
				}else{
					arenaCombatEndLabel.SetActive (true);
					GlobatData.setLevelTranslation (6, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_SubScene_ArenaRank));
				}
			}
		}
	}

	/// <summary>
	/// A pending greed devil flag takes precedence and starts another combat. Otherwise non-boss
	/// fights return to the adventure, and boss fights add the dungeon's exp to combatLootEXP
	/// before showing the result scene.
	/// </summary>
	public void normalCombatLevelTranslation(){
		if (GlobatData.gv().isGreedDevilCombat) {
			GlobatData.setLevelTranslation(1, 1.0f, 1.0f, GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen));
		}else if (!GlobatData.gv().isBossFight) {
			GlobatData.setLevelTranslation(1, 1.0f, 1.0f, GlobatData.getSceneName(GlobatData.sceneList.scene_Adventure));
		}else{
			GlobatData.gv().combatLootEXP += (uint)DungeonList.getDungeon(GlobatData.gv().selectedStage).exp;
			GlobatData.setLevelTranslation(1, 1.0f, 1.0f, GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult));
		}
	}

	

	
	public void dontContinue ()
	{
		DungeonList currentDungeon = DungeonList.getDungeon (GlobatData.gv ().selectedStage);
		if(GlobatData.gv().isReturnFromEndlessTower) {
			exitConfirmPanel.displayEndlessTowerExitConfirm();
		}else if(currentDungeon.ID >= DungeonList.dungeonID.STAGE_ID_D11S1 && (int)currentDungeon.ID <= 1107) {
			exitConfirmPanel.displayFinalCaveExitConfirm();
		} else {
			if (GlobatData.gv().isTestCombat) {
				GlobatData.gv().isTestCombat = false;
				string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_MainMenu);
				GlobatData.setLevelTranslation(0, 1.0f, 1.0f, sceneName);
				return;
			}
			// An arena fight that is not a lucky chest fight makes no transition here.
			if (!GlobatData.gv ().isArenaFight) {
				GlobatData.setLevelTranslation (0, 1.0f, 1.0f, GlobatData.getSceneName (GlobatData.sceneList.scene_StageSelect));
			} else {
				if(GlobatData.gv().isLuckyChestFight) {
					GlobatData.setLevelTranslation(0, 1.0f, 1.0f, GlobatData.getSceneName(GlobatData.sceneList.scene_StoreList));
				}
			}
		}
	}
}
