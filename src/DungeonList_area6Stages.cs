/*
 * Builds the configuration for every area 6 stage by filling in a DungeonList object passed to it;
 * no new object is created. It first sets defaults and a common event pool shared by all stages. A
 * switch on dungeon.ID then sets each stage's name key, exp, scroll background, enemy table, boss
 * and, for some stages, extra or replacement events. After the switch it adds gated rare monsters,
 * rogue monsters and closing events. The order matters: the common pool comes before the switch,
 * so the stages that call Clear drop it, while everything after the switch is added regardless of
 * stage.
 */
using UnityEngine;

public partial class DungeonList
{
/// <summary>
/// Expects dungeon.ID to be set already, because the ID picks the switch case and is checked again
/// twice outside the switch. The method only appends to enemyList and never clears it, so any
/// entries already in it stay. An ID with no case still gets the defaults, the common events and
/// the tail monsters.
/// </summary>
static private void setDungeonInfo_D6(DungeonList dungeon)
{
	// Only DUNGEON_ID_D6 and the default case keep this placeholder key; every stage case replaces
	// it.
	dungeon.subkeyName = "UnknownStage";
	// No case overrides this speed or the event and combat counts below, so all area 6 stages
	// share them.
	dungeon.adventureTime = DungeonList.explore_speed_normal;
	dungeon.eventNumber = 3;
	dungeon.combatNumber = 3;

	// No case changes the combat background; stages differ only in scrollBG.
	dungeon.backgroundID = combatBackgroundID.COMBAT_BG_SWAMP;

	// general event
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_007, 2));

	// The seller 007 event enters the pool only while the player is below the maximum level, so a
	// max-level player never gets it here.
	if (GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL )
	{
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_007, 2));
	}

	// These shared entries are added for every stage. D6H2, D6H4 and D6H5 later throw them away
	// with Clear.
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_010, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_CURSE_01, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04, 1));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01, 1));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE, 1));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW, 1));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001, 1));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_002, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_003, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 1));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_LOOT_HALF, 2));
	// EVENT_ENEMY_ADD is skipped only for D6S5; every other stage that keeps the pool has it.
	if (dungeon.ID != DungeonList.dungeonID.STAGE_ID_D6S5)
	{
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD, 2));
	}
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY, 2));

	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_GOBLIN_MARAUDER, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_WICKED_GNOLL, 2));

	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RANDOM_SELECT_001, 2));
	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RANDOM_SELECT_002, 2));

	// The numbers in each stage's base enemy table add up to 100. For example, D6S1 has 40+30+30
	// and D6H2 has 30+20+20+30. The gated and rogue monsters added after the switch come on top of
	// that 100.
	switch (dungeon.ID)
	{
	// The area entry itself sets no enemies, boss or stage fields. It only keeps the defaults and
	// the shared and tail additions.
	case DungeonList.dungeonID.DUNGEON_ID_D6:
		break;
	case DungeonList.dungeonID.STAGE_ID_D6S1:
		{
			dungeon.subkeyName = "D6_S1_Name";
			dungeon.exp = 1001;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp0;
			// The five main stages use consecutive trip cost indices, 25 through 29 for S1 through
			// S5. The hidden stages never set tripCost.
			dungeon.tripCost = tripCostArray[25];

			// original monster


			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON108_LIZARDMAN, 40, Monster.MonsterRank.MON_RANK_NORMAL)); 
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON079_CROCODILE_OSTRICH, 30, Monster.MonsterRank.MON_RANK_NORMAL)); 
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON080_WARTS_APE, 30, Monster.MonsterRank.MON_RANK_NORMAL)); 

			dungeon.boss = Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR;

			// general event
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_61, 20));
			// S1 gives map shard 61 a single value of 20. S2 to S5 each split 8 and 8 across two
			// consecutive shards, so each shard number shows up in two neighbouring stages.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_24, 20));
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6S2:
		{
			dungeon.subkeyName = "D6_S2_Name";
			dungeon.exp = 1093;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild0;
			dungeon.tripCost = tripCostArray[26];

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON112_SWAMP_SLIME, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON110_SPECTER, 30, Monster.MonsterRank.MON_RANK_NORMAL)); 
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON095_SWOOP_LEECH, 20, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON076_DOOM_BAT, 20, Monster.MonsterRank.MON_RANK_NORMAL)); 

			dungeon.boss = Monster.MonsterList.MON113_MANEATING_PLANT;
			// general event
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_61, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_62, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_RACE_006, 20));
		}
		break;

	case DungeonList.dungeonID.STAGE_ID_D6S3:
		{
			dungeon.subkeyName = "D6_S3_Name";
			dungeon.exp = 1190;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp1;
			dungeon.tripCost = tripCostArray[27];

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON110_SPECTER, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON108_LIZARDMAN, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON081_EDEMA_ZOMBIE, 20, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON112_SWAMP_SLIME, 20, Monster.MonsterRank.MON_RANK_NORMAL));

			dungeon.boss = Monster.MonsterList.MON111_BONE_MAGE;
			// general event
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_62, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_63, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_25, 20));
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6S4:
		{
			dungeon.subkeyName = "D6_S4_Name";
			dungeon.exp = 1293;
			dungeon.scrollBG = scrollBGMap.DN_OrcFortress4;
			dungeon.tripCost = tripCostArray[28];

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON114_GHOST_RAT, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON112_SWAMP_SLIME, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON065_KILLER_SNAKE, 20, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR, 20, Monster.MonsterRank.MON_RANK_NORMAL));

			dungeon.boss = Monster.MonsterList.MON115_SIN_FETUS;
			// general event
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_63, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_64, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_LEGEND_006, 20));
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6S5:
		{
			dungeon.subkeyName = "D6_S5_Name";
			dungeon.exp = 1403;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp2;
			dungeon.tripCost = tripCostArray[29];

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON116_LIZARD_ENCHANTER, 40, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON108_LIZARDMAN, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR, 30, Monster.MonsterRank.MON_RANK_NORMAL));

			dungeon.boss = Monster.MonsterList.MON117_HYDRA;
			// general event
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_64, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_65, 8));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_006, 20));
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6H1:
		{
			dungeon.subkeyName = "D6_H1_Name";
			dungeon.exp = 900;
			dungeon.scrollBG = scrollBGMap.DN_OrcFortress4;
			// D6H1 sets a target scene and no boss. It does not clear the events, so it keeps the
			// full shared pool.
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON118_BONE_GUARD, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON119_WRAITH_BAT, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			// Unlike the main stages, the hidden stages mix in ELITE-rank entries alongside NORMAL
			// ones.
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON047_SKELETON_SOLDIER, 20, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON111_BONE_MAGE, 20, Monster.MonsterRank.MON_RANK_NORMAL));

			dungeon.targetScene = GlobatData.sceneList.scene_RuneEnhanceForge;
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6H2:	   // lizard rune (warrior)
		{
			dungeon.subkeyName = "D6_H2_Name";
			dungeon.exp = 900;
			dungeon.scrollBG = scrollBGMap.DN_GiantMountain2;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON120_GRIZZLY_BEAR, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON073_GNOLL, 20, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON108_LIZARDMAN, 20, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON116_LIZARD_ENCHANTER, 30, Monster.MonsterRank.MON_RANK_NORMAL));

			dungeon.boss = Monster.MonsterList.MON121_LIZARD_SCOUT;

			// custom
			dungeon.eventList.Clear();
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_LEFT_RIGHT_PATH, 100));
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6H3:       // rogue rune (warrior)
		{
			dungeon.subkeyName = "D6_H3_Name";
			dungeon.exp = 900;
			dungeon.scrollBG = scrollBGMap.DN_SpiderForest0;

			// D6H3 sets no boss and does not clear the events, so like D6H1 it keeps the shared
			// pool plus the tail events.
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON122_BANDIT, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON031_CRYSTAL_RAT, 20, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON114_GHOST_RAT, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON029_DEMON_RAT, 20, Monster.MonsterRank.MON_RANK_ELITE));
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6H4:	  // lizard rune (mage)
		{
			dungeon.subkeyName = "D6_H4_Name";
			dungeon.exp = 900;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp3;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON124_DRYAD, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON113_MANEATING_PLANT, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON112_SWAMP_SLIME, 20, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON094_MIASMA_SLIME, 20, Monster.MonsterRank.MON_RANK_ELITE));

			dungeon.boss = Monster.MonsterList.MON125_DEVOURING_SNAIL;

			// custom
			dungeon.eventList.Clear();
			// The rune event is added first, and then addGeneralEvent rebuilds a general set in
			// place of the pool that was cleared. The tail block still adds its events afterwards,
			// because this ID is not D6H2.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_RUN, 100));
			DungeonList.addGeneralEvent(dungeon);
		}
		break;
	case DungeonList.dungeonID.STAGE_ID_D6H5:       // rogue rune (mage)
		{
			dungeon.subkeyName = "D6_H5_Name";
			dungeon.exp = 900;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp4;

			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;

			// original monster
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON126_KILLER_MOSQUITO, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON053_BITING_LEECH, 20, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON072_BRAIN_LEECH, 20, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON095_SWOOP_LEECH, 30, Monster.MonsterRank.MON_RANK_NORMAL));

			dungeon.boss = Monster.MonsterList.MON127_LARVAL_PARASITE;
			// custom
			dungeon.eventList.Clear();
			// Same sequence as D6H4: clear, add the stage's rune event, then call addGeneralEvent.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_BOOMERANG, 100));
			DungeonList.addGeneralEvent(dungeon);
		}
		break;
	default:
		// An unmatched ID is logged with its value, and setup goes on with the defaults, so the
		// stage is not rejected.
		Debug.Log("UnknownStage: " + dungeon.ID);
		break;
	}

	// Either the LV25 event flag being non-zero or checkPayMonster(20) returning true unlocks all
	// three monsters. Their value comes from getRareMonsterAppearProb(25), not from a fixed number
	// like the base table.
	if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER) != 0 || checkPayMonster(20) == true  )
	{
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON085_ADVENTURER_ORC, getRareMonsterAppearProb(25), Monster.MonsterRank.MON_RANK_NORMAL));
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON128_CURSED_HOUND, getRareMonsterAppearProb(25), Monster.MonsterRank.MON_RANK_NORMAL));
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON129_IMP, getRareMonsterAppearProb(25), Monster.MonsterRank.MON_RANK_NORMAL));
	}

	// The LV30 group works the same way with checkPayMonster(25) and getRareMonsterAppearProb(30).
	// Both groups can be added together.
	if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER) != 0 || checkPayMonster(25) == true )
	{
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON130_LAMENT_TROLL, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON092_ADVENTURE_KNIGHT, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON091_ADVENTURER_PRIEST, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
	}

	// The hell hound depends only on dungeon progress being above 6, not on the event flags,
	// though it shares the LV30 probability call.
	if (GlobatData.getDungeonProgress() > 6)
	{
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON131_HELL_HOUND, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
	}

	// bonus ML MIX
	if (GlobatData.ChkRogueRecordBit(dungeon.ID) == false)
	{
		// The diamond rogue is added only while ChkRogueRecordBit returns false for this stage ID,
		// so each stage has its own record check.
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE, 5, Monster.MonsterRank.MON_RANK_NORMAL)); // GM. rogue Boost
	}

	// The gold and shard rogues, at 3 each, are added to every stage, including the hidden ones
	// and the default case.
	dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL));	// rogue Gold
	dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_SHARD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL));	// rogue Shard

	// Every ID except D6H2 gets the closing events, which keeps D6H2's single-event list intact.
	if (dungeon.ID != DungeonList.dungeonID.STAGE_ID_D6H2)
	{
		// ster event =========
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 1));

		// Stages that kept the shared pool already have EVENT_FEW_RESOURCE from the list above, so
		// they end up with two entries for it.
		if (GlobatData.getDungeonProgress() > 6)		// until D6 complete
		{
			// The value for the boss-06 select event is drawn by rndValue(1, 3) once per call and
			// cast to uint, so it can differ each time a stage is built.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS06, (uint)GlobatData.rndValue(1, 3)));
		}
	}
}
}
