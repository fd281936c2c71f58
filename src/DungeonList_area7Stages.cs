/*
 * Fills one DungeonList with the data for area 7: the area dungeon itself, its five numbered
 * stages (S1–S5) and five hidden stages (H1–H5). The single method writes shared defaults and a
 * shared event pool first. A switch on the dungeon's ID then overwrites fields and appends
 * stage-specific enemies and events. A tail section then appends rogue monsters and extra events
 * to every ID. Because each phase builds on the lists left by the previous one, the order of the
 * phases decides the final contents.
 */
using UnityEngine;
using System.Collections.Generic; //for List

//持つべきデータ
//	ダンジョン名ID
//	目的エリアシーン
//	戦闘インターバル
//	戦闘回数
//	戦闘BGID
//	イベント回数
//	イベントID & 確率

//***Dungeon List***
public partial class DungeonList {
	
	/// <summary>
	/// Only appends to eventList and enemyList and never clears enemyList, so any entries the
	/// caller left there stay in front of the ones added here. Example for STAGE_ID_D7S2, with the
	/// player below max level, the rogue bit unset and progress at most 7: 24 shared events, 3
	/// stage events and 1 tail event give 28 events, and 5 stage monsters plus 3 rogues give 8
	/// enemies.
	/// </summary>
	static private void setDungeonInfo_D7(DungeonList dungeon)
	{
			// Defaults written before the switch; each stage case overwrites subkeyName, and some
			// cases also overwrite eventNumber and combatNumber, so an ID that reaches the default
			// branch keeps "UnknownStage" and these values.
			dungeon.subkeyName		 	= "UnknownStage";
			dungeon.adventureTime 	 	= explore_speed_normal;
			dungeon.eventNumber 	 	= 3;
			dungeon.combatNumber 	 	= 3;
			dungeon.backgroundID 	 	= combatBackgroundID.COMBAT_BG_FORTRESS;

			// This seller entry is added only while the player is below the level cap, so at max
			// level the shared pool has 23 entries instead of 24.
			if(GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL)
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_007	, 2) );
			// Shared event pool for every area 7 ID; the second argument is the per-event chance
			// named in the header notes, and D7H3 later discards this whole pool.
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_010	, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_FREE_CURSE_01	, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04, 1) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_HP_RECOVERY_01	, 1) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_GOD_WHITE		, 1) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_GOD_YELLOW		, 1) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_001	, 1) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_002	, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_003	, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_004	, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_HP_TRAP			, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_QUESTION_001		, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_FEW_RESOURCE		, 1) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_ALTAR			, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_ALTARC			, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_LOOT_HALF		, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_ENEMY_ADD		, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_HISTORIAN		, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY	, 2) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MON_GOBLIN_MARAUDER	, 2)	);
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MON_LIZARDMAN_THUG , 2)	);
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_RANDOM_SELECT_001, 2)	);
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_RANDOM_SELECT_002, 2)	);

			// Branches on the ID that the caller set before this call; the area dungeon itself and
			// any unlisted ID add nothing in the switch.
			switch(dungeon.ID)
			{
			//dungeon
			case dungeonID.DUNGEON_ID_D7:
				break;
			
			//stages
			case dungeonID.STAGE_ID_D7S1:
				// Numbered stages each pick their own trip cost from tripCostArray, using
				// consecutive indexes 30 to 34 for S1 to S5.
				dungeon.subkeyName			 = "D7_S1_Name";
				dungeon.exp					 = 1444;
				dungeon.scrollBG			 = scrollBGMap.DN_OrcFortress0;
				dungeon.tripCost			 = tripCostArray[30];
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON114_GHOST_RAT 			, 17, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON038_CARTER_VULTURE		, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON042_OGRE 					, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON043_GOBLIN_WARRIOR 		, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON165_FILTHY_VULTURE		, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON163_ORC_CHAMPION;
				// S1 adds only the first map shard (71); each later stage adds shard n with the
				// next one, so S2 to S5 overlap on shards 72, 73 and 74.
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_71 	, 20) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_26 , 20) );
				break;
			case dungeonID.STAGE_ID_D7S2:
				dungeon.subkeyName			 = "D7_S2_Name";
				dungeon.exp					 = 1480;
				dungeon.scrollBG			 = scrollBGMap.DN_PaleSwamp1;
				dungeon.tripCost			 = tripCostArray[31];
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON054_HARPY 				, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON056_WINGED_BABOON			, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON057_GIANT_BAT				, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON062_BLOOD_WOLF			, 18, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON159_DIRE_BOAR				, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON170_WINGED_LIZARD;
				// Both shard entries carry 8, so together they weigh 16 against the 20 of the
				// story-type event added after them.
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_71 	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_72 	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WS_RACE_007 , 20) );
				break;
			case dungeonID.STAGE_ID_D7S3:
				dungeon.subkeyName			 = "D7_S3_Name";
				dungeon.exp					 = 1598;
				dungeon.scrollBG			 = scrollBGMap.DN_OrcFortress1;
				dungeon.tripCost			 = tripCostArray[32];
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON071_ORC_SOLDIER 			, 17, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON108_LIZARDMAN				, 18, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR	, 17, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON041_MOON_WOLF				, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON153_LIZARD_WARRIOR		, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON162_ORC_LIEUTENANT;
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_72 	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_73 	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_27 , 20) );
				break;
			case dungeonID.STAGE_ID_D7S4:
				dungeon.subkeyName			 = "D7_S4_Name";
				dungeon.exp					 = 1723;
				dungeon.scrollBG			 = scrollBGMap.DN_OrcFortress3;
				dungeon.tripCost			 = tripCostArray[33];
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON069_POISON_SLIME			, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON051_FLESH_GOLEM			, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON068_IRON_GOLEM			, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON099_STONE_GOLEM			, 18, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON154_GOBLIN_TINKER			, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE;
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_73 	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_74 	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WS_LEGEND_007 	, 20) );
				break;
			case dungeonID.STAGE_ID_D7S5:
				dungeon.subkeyName			 = "D7_S5_Name";
				dungeon.exp					 = 1855;
				dungeon.scrollBG			 = scrollBGMap.DN_OrcFortress2;
				dungeon.tripCost			 = tripCostArray[34];
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON163_ORC_CHAMPION 			, 17, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON162_ORC_LIEUTENANT 		, 18, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON159_DIRE_BOAR 			, 17, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON123_MIDNIGHT_TROLL 		, 18, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON164_ORC_SHAMAN 			, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON161_ORC_GENERAL;
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_74 	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_75  	, 8) );
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WS_TRAVEL_007 	, 20) );
				break;
			case dungeonID.STAGE_ID_D7H1:
				// Hidden stages set a fixed exp of 1000 and a dungeonType, but assign no tripCost,
				// so tripCost keeps whatever value it held before this call.
				dungeon.subkeyName			 = "D7_H1_Name";
				dungeon.exp					 = 1000;
				dungeon.scrollBG			 = scrollBGMap.DN_OrcFortress1;
				dungeon.dungeonType			 = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;
				// Same five-slot enemy layout as the numbered stages: the numeric argument is 17,
				// 18, 17, 18, 30 by slot, with only the monster and rank varying.
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON083_DIRE_OGRE 			, 17, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON084_ADVENTURER_DWARF		, 18, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON064_HILL_GIANT 			, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON071_ORC_SOLDIER			, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON160_CRAZY_GREMLIN			, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON169_CRYSTAL_ASSAULTER;
				break;
			case dungeonID.STAGE_ID_D7H2:
				dungeon.subkeyName			 = "D7_H2_Name";
				dungeon.exp					 = 1000;
				dungeon.scrollBG			 = scrollBGMap.DN_SpiderForest0;
				dungeon.dungeonType			 = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON046_VOODOO_GOBLIN 		, 17, Monster.MonsterRank.MON_RANK_ELITE	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON036_GOBLIN_SCOUT			, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON037_GOBLIN_SHAMAN 		, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON043_GOBLIN_WARRIOR 		, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON156_GOBLIN_CAPTAIN 		, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON158_GOBLIN_OVERLORD;
				break;
			case dungeonID.STAGE_ID_D7H3:
				dungeon.subkeyName			 = "D7_H3_Name";
				dungeon.exp					 = 1000;
				dungeon.scrollBG			 = scrollBGMap.DN_GiantMountain3;
				dungeon.dungeonType			 = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON168_EVIL_FAMILIARS 		, 17, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON110_SPECTER				, 18, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON018_AGED_GHOST 			, 17, Monster.MonsterRank.MON_RANK_OVERLORD	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON088_RESTLESS_SOUL 		, 18, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON152_GHAST 				, 30, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				// The boss assignment stays above the event reset, since Clear below touches only
				// eventList and never the boss or enemies.
				dungeon.boss				 = Monster.MonsterList.MON167_RESENTMENT_AGGREGATE;
				//Event
				dungeon.eventList.Clear();
				// Runs after Clear, so D7H3 starts its events with only this entry at 100 before
				// addGeneralEvent appends its own entries; the tail additions after the switch
				// still follow.
				dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_RUNE_CRYSTAL_BLAST	, 100) );
				// Called only in this case, so no other area 7 ID receives addGeneralEvent's
				// entries from this method.
				addGeneralEvent(dungeon);
				break;
			case dungeonID.STAGE_ID_D7H4:
				dungeon.subkeyName			 = "D7_H4_Name";
				dungeon.exp					 = 1000;
				dungeon.scrollBG			 = scrollBGMap.DN_PaleSwamp2;
				dungeon.dungeonType			 = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;
				// D7H4 uses six enemy slots and a different numeric pattern from the others (16 in
				// five slots, 20 in the last).
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON099_STONE_GOLEM  			, 16, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON068_IRON_GOLEM			, 16, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE	, 16, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON154_GOBLIN_TINKER			, 16, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON999_GOBLIN_MARAUDER		, 16, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON166_ASH_SLIME				, 20, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.boss				 = Monster.MonsterList.MON155_GOBLIN_ENGINEER;
				break;
			case dungeonID.STAGE_ID_D7H5:
				dungeon.subkeyName			 = "D7_H5_Name";
				dungeon.exp					 = 1000;
				dungeon.scrollBG			 = scrollBGMap.DN_OrcFortress4;
				dungeon.dungeonType			 = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;
				// Overrides the defaults of 3 events and 3 combats with 6 events and 0 combats,
				// and sends the run to the combat result scene.
				dungeon.eventNumber			 = 6;
				dungeon.combatNumber		 = 0; //ここで戦闘は発生しない
				dungeon.targetScene			 = GlobatData.sceneList.scene_CombatResult;
				// No boss is assigned in this case, so boss keeps whatever value it held before
				// this call.
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON090_MIND_DEMON			, 17, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON102_SUCCUBUS				, 18, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON115_SIN_FETUS				, 17, Monster.MonsterRank.MON_RANK_LEADER	)	);
				dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON164_ORC_SHAMAN 			, 18, Monster.MonsterRank.MON_RANK_NORMAL	)	);
				break;
			default:
				// Logs the unmatched ID but still falls through to the tail section, so such an ID
				// gets the defaults, the shared pool and the rogues.
				Debug.Log("UnknownStage: " + dungeon.ID);
				break;
			}
		// Runs for every ID after the switch; the diamond rogue is appended only while the record
		// bit for this dungeon ID is still unset.
		if(!GlobatData.ChkRogueRecordBit(dungeon.ID))
			dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE, 5, Monster.MonsterRank.MON_RANK_NORMAL	)	);
		// Gold and shard rogues are appended unconditionally, after any stage monsters, so they
		// are always the last entries in enemyList.
		dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON999_GOLD_ROGUE	, 3, Monster.MonsterRank.MON_RANK_NORMAL	)	);
		dungeon.enemyList.Add( new Monster(Monster.MonsterList.MON999_SHARD_ROGUE	, 3, Monster.MonsterRank.MON_RANK_NORMAL	)	);

		// Appended after the switch, so it also survives the D7H3 Clear; for the other IDs the
		// list also holds the copy added in the shared pool.
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_FEW_RESOURCE	, 1) );
		
		// Added only once dungeon progress exceeds 7; its chance is drawn from
		// GlobatData.rndValue(1,3) on every call, so it can differ between setups of the same
		// stage.
		if(GlobatData.getDungeonProgress() > 7)
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS07, (uint)GlobatData.rndValue(1,3)) );
	}
}
