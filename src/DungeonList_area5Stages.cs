/*
 * Configures a DungeonList object for area 5 in three passes. First it sets defaults and appends a
 * pool of events that every stage shares. Next, a switch on dungeon.ID fills in the stage's name
 * key, exp, scroll background and enemies, plus a trip cost and boss for regular stages or a stage
 * type for hidden ones. Last, it appends rare monsters and rogues that depend on global flags,
 * progress and records. Apart from D5H4, which clears eventList, the method only appends to
 * enemyList and eventList, so anything already in them is kept.
 */
using UnityEngine;

public partial class DungeonList
{
	/// <summary>
	/// Static helper that works on the passed instance rather than on this, and keys everything off
	/// dungeon.ID, which must already be set.
	/// </summary>
	static void setDungeonInfo_D5(DungeonList dungeon)
	{
		// Placeholder name that stays when the switch sets no name: for DUNGEON_ID_D5 and for any
		// unmatched ID.
		dungeon.subkeyName = "UnknownStage";
		// No case below overrides adventureTime, eventNumber, combatNumber or backgroundID, so all
		// area-5 stages share these four values.
		dungeon.adventureTime = explore_speed_normal;
		dungeon.eventNumber = 3;
		dungeon.combatNumber = 3;
		dungeon.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_WILDERNESS02;
		// Shared event pool added before the switch, so hidden stages receive it too; only D5H4
		// discards it.
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_006, 2));
		// This seller entry is added only while the player's level is below
		// GlobatData.MAX_PLAYER_LEVEL.
		if (GlobatData.playerLV()<GlobatData.MAX_PLAYER_LEVEL)
		{
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_007, 2));
		}
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_010, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_CURSE_01, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04, 1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01, 1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_01, 1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001, 1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_002, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_003, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP, 2));

		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_LOOT_HALF, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_GOBLIN_MARAUDER, 2));
		// Each case adds stage-specific entries on top of the shared pool built above.
		switch(dungeon.ID)
		{
		// The area entry keeps the defaults: no name key, exp, enemies or boss from here, but it
		// still gets the rare monsters and rogues added after the switch.
		case dungeonID.DUNGEON_ID_D5:
			break;
			
		// Regular stages S1 to S5 follow one pattern: exp rises from 722 to 916, tripCostArray is
		// read at indexes 20 to 24, enemy numbers are 50/25/25 (sum 100), and two map-shard events
		// (6 each) plus one story event (4) are added.
		case dungeonID.STAGE_ID_D5S1:
			dungeon.subkeyName = "D5_S1_Name";
			dungeon.exp = 722;
			dungeon.scrollBG = scrollBGMap.DN_SpiderForest3;
			// tripCostArray needs at least 25 elements, because S5 reads index 24; a shorter array
			// throws IndexOutOfRangeException.
			dungeon.tripCost = tripCostArray[20];
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON053_BITING_LEECH, 50, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON038_CARTER_VULTURE, 25, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON039_LION, 25, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.boss = Monster.MonsterList.MON054_HARPY;
			// Map shards 51 to 55 are spread so each appears in exactly two regular stages: 51 in
			// S1/S4, 52 in S2/S5, 53 in S1/S3, 54 in S2/S4, 55 in S3/S5.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_51, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_53, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_10, 4));
			break;
			
		case dungeonID.STAGE_ID_D5S2:
			dungeon.subkeyName = "D5_S2_Name";
			dungeon.exp = 768;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp3;
			dungeon.tripCost = tripCostArray[21];
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON055_EVIL_GREMLIN, 50, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON040_THIEF, 25, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON043_GOBLIN_WARRIOR, 25, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.boss = Monster.MonsterList.MON056_WINGED_BABOON;
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_52, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_54, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_RACE_005, 4));
			break;
			
		case dungeonID.STAGE_ID_D5S3:
			dungeon.subkeyName = "D5_S3_Name";
			dungeon.exp = 816;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine1;
			dungeon.tripCost = tripCostArray[22];
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON057_GIANT_BAT, 50, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON028_GIANT_CAVE_SPIDER, 25, Monster.MonsterRank.MON_RANK_LEADER));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON021_BAT, 25, Monster.MonsterRank.MON_RANK_LEADER));
			dungeon.boss = Monster.MonsterList.MON058_CRYSTAL_EATER;
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_53, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_55, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_23, 4));
			break;
			
		case dungeonID.STAGE_ID_D5S4:
			dungeon.subkeyName = "D5_S4_Name";
			dungeon.exp = 836;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp4;
			dungeon.tripCost = tripCostArray[23];
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON059_FAMILIARS, 50, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON018_AGED_GHOST, 25, Monster.MonsterRank.MON_RANK_LEADER));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON033_CURSED_GHOST, 25, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.boss = Monster.MonsterList.MON060_WILL_O_THE_WISP;
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_54, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_51, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_LEGEND_005, 4));
			break;
			
		case dungeonID.STAGE_ID_D5S5:
			dungeon.subkeyName = "D5_S5_Name";
			dungeon.exp = 916;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild4;
			dungeon.tripCost = tripCostArray[24];
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON061_DEMON_BADGER, 50, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON042_OGRE, 25, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON041_MOON_WOLF, 25, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.boss = Monster.MonsterList.MON062_BLOOD_WOLF;
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_55, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_52, 6));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_005, 4));
			break;
			
		// Hidden stages set dungeonType instead of tripCost; regular stages leave dungeonType at
		// whatever value it already held.
		case dungeonID.STAGE_ID_D5H1:
			dungeon.subkeyName = "D5_H1_Name";
			dungeon.exp = 800;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild3;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON063_BLADE_SPIDER, 40, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON055_EVIL_GREMLIN, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON053_BITING_LEECH, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			// D5H1 sets no boss; it names a scene to go to instead.
			dungeon.targetScene = GlobatData.sceneList.scene_SubScene_RuneStore;
			break;
			
		case dungeonID.STAGE_ID_D5H2:
			dungeon.subkeyName = "D5_H2_Name";
			// D5H2 gives 100 exp, while the other hidden stages give 800.
			dungeon.exp = 100;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild1;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON065_KILLER_SNAKE, 40, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON054_HARPY, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON061_DEMON_BADGER, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.boss = Monster.MonsterList.MON066_BURROWING_WORM;
			break;
			
		case dungeonID.STAGE_ID_D5H3:
			dungeon.subkeyName = "D5_H3_Name";
			dungeon.exp = 800;
			dungeon.scrollBG = scrollBGMap.DN_OrcFortress3;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;
			
			// The first entry here carries 999, while the other three carry 40, 30 and 30.
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON068_IRON_GOLEM, 999, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON067_FLAME_SPIDER, 40, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON059_FAMILIARS, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON060_WILL_O_THE_WISP, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			// Like D5H1, this stage has no boss and sets targetScene.
			dungeon.targetScene = GlobatData.sceneList.scene_RuneEnhanceForge;
			break;
			
		case dungeonID.STAGE_ID_D5H4:
			dungeon.subkeyName = "D5_H4_Name";
			dungeon.exp = 800;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild4;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;
			
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON069_POISON_SLIME, 40, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON056_WINGED_BABOON, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON057_GIANT_BAT, 30, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.boss = Monster.MonsterList.MON070_EVIL_EYE;
			
			// Clearing drops every shared event added before the switch, including the level-gated
			// seller. The events appended after the switch are still added, so D5H4 ends with the
			// time-jump event, whatever addGeneralEvent adds, and those later entries.
			dungeon.eventList.Clear();
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_TIME_JUMP, 100));
			addGeneralEvent(dungeon);
			break;
			
		case dungeonID.STAGE_ID_D5H5:
			dungeon.subkeyName = "D5_H5_Name";
			dungeon.exp = 800;
			dungeon.scrollBG = scrollBGMap.DN_OrcFortress2;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;
			
			// Numbers here total 100: 40 for the first entry plus five entries of 12.
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON071_ORC_SOLDIER, 40, Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON040_THIEF, 12, Monster.MonsterRank.MON_RANK_LEADER));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON046_VOODOO_GOBLIN, 12, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON043_GOBLIN_WARRIOR, 12, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON042_OGRE, 12, Monster.MonsterRank.MON_RANK_ELITE));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON034_MUSHROOM_MAN, 12, Monster.MonsterRank.MON_RANK_LEADER));
			break;
			
		// An unknown ID is logged but not rejected; the dungeon keeps its defaults and still
		// receives the shared pool and the rare entries below.
		default:
			Debug.Log("UnknownStage: "+dungeon.ID);
			break;
		}

		// Five independent tiers follow. Each opens when its EV_LVxx flag is nonzero or
		// checkPayMonster gets a value 5 below xx, and it passes xx to getRareMonsterAppearProb.
		// Tiers add up rather than replace each other: with all five open, 1+2+2+1+4 = 10 rare
		// monsters are appended.
		if ((GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER) != 0) || checkPayMonster(5)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON076_DOOM_BAT, getRareMonsterAppearProb(10), Monster.MonsterRank.MON_RANK_NORMAL));
		}
		// Example: the level-15 flag, or checkPayMonster(10), adds two monsters with
		// getRareMonsterAppearProb(15).
		if ((GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER) != 0) || checkPayMonster(10)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON077_ADVENTURER_HUMAN, getRareMonsterAppearProb(15), Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON078_ADVENTURER_ELF, getRareMonsterAppearProb(15), Monster.MonsterRank.MON_RANK_NORMAL));
		}
		if ((GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER) != 0) || checkPayMonster(15)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON083_DIRE_OGRE, getRareMonsterAppearProb(20), Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON084_ADVENTURER_DWARF, getRareMonsterAppearProb(20), Monster.MonsterRank.MON_RANK_NORMAL));
		}
		if ((GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER) != 0) || checkPayMonster(20)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON085_ADVENTURER_ORC, getRareMonsterAppearProb(25), Monster.MonsterRank.MON_RANK_NORMAL));
		}
		if ((GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER) != 0) || checkPayMonster(25)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON090_MIND_DEMON, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON092_ADVENTURE_KNIGHT, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON091_ADVENTURER_PRIEST, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON102_SUCCUBUS, getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
		}
		
		// The same progress test (> 5) also gates the boss-select event at the end.
		if (GlobatData.getDungeonProgress() > 5)
		{
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON097_TREEFOLK, getRareMonsterAppearProb(20), Monster.MonsterRank.MON_RANK_NORMAL));
		}
		// The diamond rogue is added only while this stage's bit in the rogue record is unset; the
		// test uses dungeon.ID, so each stage is checked on its own.
		if (!GlobatData.ChkRogueRecordBit(dungeon.ID))
		{
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE, 5, Monster.MonsterRank.MON_RANK_NORMAL));
		}
		// Gold and shard rogues are added unconditionally at 3 each, for every ID including
		// unmatched ones.
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL));
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_SHARD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL));
		// Stages that keep the shared pool now hold EVENT_FEW_RESOURCE twice; for D5H4 this is its
		// only copy.
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
		if (GlobatData.getDungeonProgress() > 5)
		{
			// The number comes from GlobatData.rndValue(1,3) cast to uint, so it can differ each
			// time the method runs for the same stage.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS05, (uint)GlobatData.rndValue(1,3)));
		}
	}
}
