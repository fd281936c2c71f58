/*
 * Builds the stage data for one dungeon area and its stages by filling in a DungeonList instance
 * passed in by the caller. It writes defaults first, then a shared pool of layer events. A switch
 * on the dungeon ID overrides stage info and appends that stage's enemies, boss and extra events.
 * Some hidden stages throw away the shared pool and rebuild their event list. After the switch,
 * every ID, including unknown ones, gets rogue monsters and closing events. The order matters:
 * each case only overwrites what it sets, and the post-switch appends must come after any Clear()
 * in the cases.
 */
using UnityEngine;

public partial class DungeonList
{
	/// <summary>
	/// Mutates the given dungeon in place and returns nothing. It appends to eventList and
	/// enemyList without clearing them first, except in the H1 and H3 cases, so its results assume
	/// it runs on a freshly constructed instance.
	/// </summary>
	private static void setDungeonInfo_D8(DungeonList dungeon)
	{
		//set default param
		dungeon.subkeyName      = "UnknownStage";
		// These defaults survive for any ID whose case does not override them. The area entry
		// itself and IDs reaching default keep "UnknownStage", 3 events and 3 combats. Only H1
		// changes the event and combat counts.
		dungeon.adventureTime   = explore_speed_normal;
	    dungeon.eventNumber     = 3;
	    dungeon.combatNumber    = 3;
	    dungeon.backgroundID    = combatBackgroundID.COMBAT_BG_FOREST02;
	    
		//layer event initialize ===========================================================
        if(GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL)
        {
        	// The level check runs once, when this method runs. A player who reaches the maximum
        	// level later still finds this seller in a list that was already built.
        	dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_007, 2));
		}

        // This shared pool is added for every ID before the switch. Normal stages keep it and add
        // to its end. H1 and H3 clear it, so these entries never reach those two stages.
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_010, 2));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_CURSE_01,  2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04, 1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE , 1));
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
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_GOBLIN_MARAUDER, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_LIZARDMAN_THUG, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RANDOM_SELECT_001, 2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RANDOM_SELECT_002, 2));

		//dungeon initialize
		switch (dungeon.ID)
		{
			// The area entry only breaks. It keeps the defaults and the shared pool, sets no exp,
			// boss or scroll background, and still receives the rogues and closing events after
			// the switch.
			case dungeonID.DUNGEON_ID_D8:
				{
					break;
				}
			case dungeonID.STAGE_ID_D8S1:
				{
					//stage info
	                dungeon.subkeyName              = "D8_S1_Name";
                    // Exp climbs across the five normal stages: 1772, 1903, 2040, 2185, 2337.
                    dungeon.exp                     = 1772;
					dungeon.scrollBG                = scrollBGMap.DN_TroubledWild1;
					// Stages S1 to S5 read tripCostArray at indices 35 to 39 and double the value;
					// for example, S3 uses tripCostArray[37]*2. The hidden stages never assign
					// tripCost, so they keep whatever the instance already held.
					dungeon.tripCost                = tripCostArray[35]*2;

					//monster list
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON067_FLAME_SPIDER, 17, Monster.MonsterRank.MON_RANK_OVERLORD));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON069_POISON_SLIME, 18, Monster.MonsterRank.MON_RANK_OVERLORD));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON065_KILLER_SNAKE, 17, Monster.MonsterRank.MON_RANK_OVERLORD));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON086_DIRE_BEAR, 18, Monster.MonsterRank.MON_RANK_OVERLORD));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON174_CENTAUR,    30, Monster.MonsterRank.MON_RANK_NORMAL));
	                // The boss is stored as a MonsterList value rather than a Monster, so no
	                // number or rank goes with it here. The same centaur guard also shows up as an
	                // ordinary enemy in S4.
	                dungeon.boss = Monster.MonsterList.MON175_CENTAUR_GUARD;

					//LAYER EVENT==========
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_81  , 20));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_28  , 20));
					//=====================

					break;
				}
			case dungeonID.STAGE_ID_D8S2:
				{
					//stage info
	                dungeon.subkeyName = "D8_S2_Name";
                    dungeon.exp = 1903;
					dungeon.scrollBG = scrollBGMap.DN_TroubledWild0;
					dungeon.tripCost = tripCostArray[36]*2;

					//monster list
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON065_KILLER_SNAKE, 17, Monster.MonsterRank.MON_RANK_OVERLORD));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON125_DEVOURING_SNAIL, 18, Monster.MonsterRank.MON_RANK_LEADER));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON126_KILLER_MOSQUITO, 17, Monster.MonsterRank.MON_RANK_LEADER));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON130_LAMENT_TROLL, 18, Monster.MonsterRank.MON_RANK_ELITE));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON177_STING_SPIDER,    30, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.boss = Monster.MonsterList.MON176_CLEAVER_SPIDER;
	                
					//LAYER EVENT==========
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_81  , 8));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_82  , 8));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_RACE_008  , 20));
					//=====================

					break;
				}
			case dungeonID.STAGE_ID_D8S3:
				{
					//stage info
	                dungeon.subkeyName = "D8_S3_Name";
                    dungeon.exp = 2040;
					dungeon.scrollBG = scrollBGMap.DN_SpiderForest0;
					dungeon.tripCost = tripCostArray[37]*2;

					//monster list
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON060_WILL_O_THE_WISP      , 17, Monster.MonsterRank.MON_RANK_OVERLORD));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON110_SPECTER                          , 18, Monster.MonsterRank.MON_RANK_OVERLORD));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON115_SIN_FETUS                    , 17, Monster.MonsterRank.MON_RANK_LEADER));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON129_IMP                                  , 18, Monster.MonsterRank.MON_RANK_LEADER));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON195_WRAITH,    30, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.boss = Monster.MonsterList.MON196_DEATH_SPECTER;

					//LAYER EVENT==========
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_82  , 8));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_83  , 8));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_29  , 20));
					//=====================
					break;
				}
			case dungeonID.STAGE_ID_D8S4:
				{
					//stage info
	                dungeon.subkeyName = "D8_S4_Name";
                    dungeon.exp = 2185;
					dungeon.scrollBG = scrollBGMap.DN_TroubledWild3;
					dungeon.tripCost = tripCostArray[38]*2;

					//monster list
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON165_FILTHY_VULTURE,       17, Monster.MonsterRank.MON_RANK_LEADER));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON175_CENTAUR_GUARD,        18, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON177_STING_SPIDER,         17, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON170_WINGED_LIZARD,        18, Monster.MonsterRank.MON_RANK_ELITE));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON185_NOYLES_TIGER,         30, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.boss = Monster.MonsterList.MON181_DEVOURER;

					//LAYER EVENT==========
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_83  , 8));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_84  , 8));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_LEGEND_008  , 20));
					//=====================

					break;
				}
			case dungeonID.STAGE_ID_D8S5:
				{
					//stage info
	                dungeon.subkeyName = "D8_S5_Name";
                    dungeon.exp = 2337;
					dungeon.scrollBG = scrollBGMap.DN_SpiderForest3;
					dungeon.tripCost = tripCostArray[39]*2;

					//monster list
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON088_RESTLESS_SOUL,       17, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON090_MIND_DEMON,          18, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON102_SUCCUBUS,            17, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON194_RANCIDITY_SLIME,     18, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON192_DEMON,               30, Monster.MonsterRank.MON_RANK_NORMAL));
	                dungeon.boss = Monster.MonsterList.MON193_SUCCUBUS;

					//LAYER EVENT==========
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_84  , 8)); //  イベント名    分布
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_85  , 8));
	                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_008  , 20));
					//=====================

					break;
				}
			case dungeonID.STAGE_ID_D8H1:
				{
					//stage info
	                dungeon.subkeyName = "D8_H1_Name";
                    dungeon.exp = 1200;
					// H1 is the only case that changes the counts, to 4 events and 2 combats
					// instead of the 3 and 3 set as defaults.
					dungeon.eventNumber = 4;
					dungeon.combatNumber = 2;
					dungeon.scrollBG = scrollBGMap.DN_SpiderForest2;
					// Only the hidden stages assign dungeonType, and each uses one of three
					// map-shard stage types. Normal stages leave dungeonType untouched in this
					// method.
					dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;

					//monster list
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON177_STING_SPIDER ,      22, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON176_CLEAVER_SPIDER ,     22, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON067_FLAME_SPIDER ,     22, Monster.MonsterRank.MON_RANK_OVERLORD));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON179_BAD_EIGHT_FEET ,    34, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.boss = Monster.MonsterList.MON178_HIVE_SPIDER;

					//LAYER EVENT==========
					dungeon.eventList.Clear();
					dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_COCOON_01  , 1));
					dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_COCOON_01  , 2));
					dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_COCOON_01  , 3));
					dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_COCOON_01  , 4));
					//=====================

					break;
				}
			case dungeonID.STAGE_ID_D8H2:
				{
					//stage info
	                dungeon.subkeyName = "D8_H2_Name";
                    dungeon.exp = 1200;
					dungeon.scrollBG = scrollBGMap.DN_PaleSwamp4;
					dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;

					//monster list
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON127_LARVAL_PARASITE ,   22, Monster.MonsterRank.MON_RANK_LEADER));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON122_BANDIT ,            22, Monster.MonsterRank.MON_RANK_LEADER));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON190_BLOOD_FLOWER ,       22, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON180_HUMAN_ROBBER ,       34, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.boss = Monster.MonsterList.MON184_MUTANT_BEAR;
					break;
				}
			case dungeonID.STAGE_ID_D8H3:
				{
					//stage info
	                dungeon.subkeyName = "D8_H3_Name";
                    dungeon.exp = 1200;
					dungeon.scrollBG = scrollBGMap.DN_TroubledWild1;
					dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;

					//monster list
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON054_HARPY ,             22, Monster.MonsterRank.MON_RANK_OVERLORD));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON079_CROCODILE_OSTRICH , 22, Monster.MonsterRank.MON_RANK_LEADER));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON191_BITING_SEED ,       22, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON182_TEARING_PARROT ,    34, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.boss = Monster.MonsterList.MON186_HARPY_QUEEN;

					//LAYER EVENT==========
					dungeon.eventList.Clear();
					dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_RUNE_SLASH  , 100));
					addGeneralEvent(dungeon);
					break;
				}
			case dungeonID.STAGE_ID_D8H4:
				{
					//stage info
	                dungeon.subkeyName = "D8_H4_Name";
                    dungeon.exp = 1200;
					dungeon.scrollBG = scrollBGMap.DN_SpiderForest3;
					dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

					//monster list
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON124_DRYAD ,             25, Monster.MonsterRank.MON_RANK_LEADER));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON075_POISON_MYCONID ,    25, Monster.MonsterRank.MON_RANK_OVERLORD));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON035_MUSHROOM_CHIEF ,    25, Monster.MonsterRank.MON_RANK_OVERLORD));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON187_MYCONIDMASS ,       25, Monster.MonsterRank.MON_RANK_NORMAL));
					break;
				}
			case dungeonID.STAGE_ID_D8H5:
				{
					//stage info
	                dungeon.subkeyName = "D8_H5_Name";
                    dungeon.exp = 1200;
					dungeon.scrollBG = scrollBGMap.DN_TroubledWild0;
					dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

					//monster list
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON097_TREEFOLK ,          25, Monster.MonsterRank.MON_RANK_ELITE));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON113_MANEATING_PLANT ,   25, Monster.MonsterRank.MON_RANK_LEADER));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON195_WRAITH ,            25, Monster.MonsterRank.MON_RANK_NORMAL));
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON160_CRAZY_GREMLIN ,     25, Monster.MonsterRank.MON_RANK_ELITE));
					break;
				}
			default:
				{
					// An unrecognised ID only logs a message. The dungeon keeps the defaults and
					// the shared pool, and it still gets the rogues and closing events below, so
					// callers are not stopped by a bad ID.
					Debug.Log("UnknownStage: " + dungeon.ID);
					break;
				}
        }

        // The diamond rogue is added only when ChkRogueRecordBit returns false for this ID, so its
        // presence changes with saved state between calls.
        if (!GlobatData.ChkRogueRecordBit(dungeon.ID))
        {
            dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE    ,    5, Monster.MonsterRank.MON_RANK_NORMAL));
        }
        // The gold and shard rogues are appended for every ID, including the area entry and
        // unknown IDs, after the stage's own monster list.
        dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE    ,    3, Monster.MonsterRank.MON_RANK_NORMAL));
        dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_SHARD_ROGUE    ,    3, Monster.MonsterRank.MON_RANK_NORMAL));
        

		// The empty if-branch means every ID except H1 gets one more FEW_RESOURCE entry with 1.
		// Stages that kept the shared pool therefore end up holding two FEW_RESOURCE entries, one
		// from the pool and one from here.
		if(dungeon.ID == DungeonList.dungeonID.STAGE_ID_D8H1){}else{
            dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 1));
        }

        if (GlobatData.getDungeonProgress() > 8)
        {
            // The boss-select event needs the dungeon progress to be strictly above 8, so a
            // progress of 8 does not add it and 9 does. Its second argument is drawn from
            // rndValue(1,3) and cast to uint. No ID is excluded, so H1's rebuilt cocoon list can
            // also receive it.
            dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS08  , (uint)GlobatData.rndValue(1,3)));
        }
    }
}
