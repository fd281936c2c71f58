/*
 * Defines the numeric IDs for dungeons, stages, purchase stages, endless tower floors, combat
 * backgrounds, stage types and scrolling map backgrounds, and builds endless tower stage objects.
 * getEndlessTowerDungeon creates a fresh DungeonList and fills in fixed settings. It picks both
 * backgrounds from small arrays by taking the stage's enum value modulo the array length, and
 * applies any per-stage override. It then passes the object to AddEndlessEvent, which fills its
 * event list from the stage ID or, for most stages, from the current floor stored in GlobatData.
 * getCombatBackground turns a background ID into a string by indexing combatBackgroundArray with
 * the ID's integer value.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class DungeonList{

	/// <summary>
	/// Values are implicit and sequential. Each of D1 to D10 takes an 11-value block: the dungeon
	/// ID, five S stages, then five H stages. So the dungeon ID of Dn is 11*(n-1)+1; for example,
	/// DUNGEON_ID_D4 is 34 and STAGE_ID_D4H5 is 44. Inserting or removing an entry shifts every
	/// later implicit value up to the next explicit assignment, which would change any integer
	/// already stored or compared against.
	/// </summary>
	public enum dungeonID{
		DUNGEON_ID_NONE = 0,
		DUNGEON_ID_D1,
		STAGE_ID_D1S1,
		STAGE_ID_D1S2,
		STAGE_ID_D1S3,
		STAGE_ID_D1S4,
		STAGE_ID_D1S5,
		STAGE_ID_D1H1,
		STAGE_ID_D1H2,
		STAGE_ID_D1H3,
		STAGE_ID_D1H4,
		STAGE_ID_D1H5,
		
		//stage id starting with index 12
		DUNGEON_ID_D2,
		//stage2.1
		STAGE_ID_D2S1,
		//stage 2.2
		STAGE_ID_D2S2,
		//stage 2.3
		STAGE_ID_D2S3,
		//stage 2.4
		STAGE_ID_D2S4,
		STAGE_ID_D2S5,
		STAGE_ID_D2H1,
		STAGE_ID_D2H2,
		STAGE_ID_D2H3,
		STAGE_ID_D2H4,
		STAGE_ID_D2H5,
		//stage id starting with index 23
		DUNGEON_ID_D3,
		STAGE_ID_D3S1,
		STAGE_ID_D3S2,
		STAGE_ID_D3S3,
		STAGE_ID_D3S4,
		STAGE_ID_D3S5,
		STAGE_ID_D3H1,
		STAGE_ID_D3H2,
		STAGE_ID_D3H3,
		STAGE_ID_D3H4,
		STAGE_ID_D3H5,
		//stage id starting with index 34
		DUNGEON_ID_D4,
		STAGE_ID_D4S1,
		STAGE_ID_D4S2,
		STAGE_ID_D4S3,
		STAGE_ID_D4S4,
		STAGE_ID_D4S5,
		STAGE_ID_D4H1,
		STAGE_ID_D4H2,
		STAGE_ID_D4H3,
		STAGE_ID_D4H4,
		STAGE_ID_D4H5,
		//stage id starting with index 45
		DUNGEON_ID_D5,
		STAGE_ID_D5S1,
		STAGE_ID_D5S2,
		STAGE_ID_D5S3,
		STAGE_ID_D5S4,
		STAGE_ID_D5S5,
		STAGE_ID_D5H1,
		STAGE_ID_D5H2,
		STAGE_ID_D5H3,
		STAGE_ID_D5H4,
		STAGE_ID_D5H5,
		//stage id starting with index 56
		DUNGEON_ID_D6,
		STAGE_ID_D6S1,
		STAGE_ID_D6S2,
		STAGE_ID_D6S3,
		STAGE_ID_D6S4,
		STAGE_ID_D6S5,
		STAGE_ID_D6H1,
		STAGE_ID_D6H2,
		STAGE_ID_D6H3,
		STAGE_ID_D6H4,
		STAGE_ID_D6H5,
		
		//stage id starting with index 67
		DUNGEON_ID_D7,
		//stage7.1
		STAGE_ID_D7S1,
		//stage 7.2
		STAGE_ID_D7S2,
		//stage 7.3
		STAGE_ID_D7S3,
		//stage 7.4
		STAGE_ID_D7S4,
		STAGE_ID_D7S5,
		STAGE_ID_D7H1,
		STAGE_ID_D7H2,
		STAGE_ID_D7H3,
		STAGE_ID_D7H4,
		STAGE_ID_D7H5,
		
		//stage id starting with index 78
		DUNGEON_ID_D8,
		STAGE_ID_D8S1,
		STAGE_ID_D8S2,
		STAGE_ID_D8S3,
		STAGE_ID_D8S4,
		STAGE_ID_D8S5,
		STAGE_ID_D8H1,
		STAGE_ID_D8H2,
		STAGE_ID_D8H3,
		STAGE_ID_D8H4,
		STAGE_ID_D8H5,

		//stage id starting with index 89
		DUNGEON_ID_D9,
		STAGE_ID_D9S1,
		STAGE_ID_D9S2,
		STAGE_ID_D9S3,
		STAGE_ID_D9S4,
		STAGE_ID_D9S5,
		STAGE_ID_D9H1,
		STAGE_ID_D9H2,
		STAGE_ID_D9H3,
		STAGE_ID_D9H4,
		STAGE_ID_D9H5,
		
		//stage id starting with index 100
		DUNGEON_ID_D10,
		STAGE_ID_D10S1,
		STAGE_ID_D10S2,
		STAGE_ID_D10S3,
		STAGE_ID_D10S4,
		STAGE_ID_D10S5,
		STAGE_ID_D10H1,
		STAGE_ID_D10H2,
		STAGE_ID_D10H3,
		STAGE_ID_D10H4,
		STAGE_ID_D10H5,
	
		//stage id staring with 1000
		STAGE_ID_PDS_START = 1000,
		STAGE_ID_PDS1,
		STAGE_ID_PDS2,
		STAGE_ID_PDS3,
		STAGE_ID_PDS4,
		STAGE_ID_PDS5,
		STAGE_ID_PDS6,
		STAGE_ID_PDS7,
		STAGE_ID_PDS8,
		STAGE_ID_PDS9,
		STAGE_ID_PDS10,

		//stage id staring with 1100
		STAGE_ID_ENDLESS_TOWER_START = 1100,
		/// <summary>
		/// STAGE_ID_ETS1 is 1101, so the following DUNGEON_ID_D11 lands on 1102.
		/// </summary>
		STAGE_ID_ETS1,
		
		//stage id starting with index 1102
		DUNGEON_ID_D11,
		/// <summary>
		/// Unlike D1 to D10, D11 has only five S stages and no H stages, numbered 1103 to 1107, so
		/// the 11-value block formula does not apply here.
		/// </summary>
		STAGE_ID_D11S1,
		STAGE_ID_D11S2,
		STAGE_ID_D11S3,
		STAGE_ID_D11S4,
		STAGE_ID_D11S5,
	};
	
	/// <summary>
	/// A separate enum from dungeonID, so its values (0 to 54) overlap dungeonID values. Each PD_nn
	/// member's integer equals its two-digit suffix.
	/// </summary>
	public enum purchaseDungeonID{
		STAGE_ID_PD_NONE = 0,
		STAGE_ID_PD_01,
		STAGE_ID_PD_02,
		STAGE_ID_PD_03,
		STAGE_ID_PD_04,
		STAGE_ID_PD_05,
		STAGE_ID_PD_06,
		STAGE_ID_PD_07,
		STAGE_ID_PD_08,
		STAGE_ID_PD_09,
		STAGE_ID_PD_10,
		STAGE_ID_PD_11,
		STAGE_ID_PD_12,
		STAGE_ID_PD_13,
		STAGE_ID_PD_14,
		STAGE_ID_PD_15,
		STAGE_ID_PD_16,
		STAGE_ID_PD_17,
		STAGE_ID_PD_18,
		STAGE_ID_PD_19,
		STAGE_ID_PD_20,
		STAGE_ID_PD_21,
		STAGE_ID_PD_22,
		STAGE_ID_PD_23,
		STAGE_ID_PD_24,
		STAGE_ID_PD_25,
		STAGE_ID_PD_26,
		STAGE_ID_PD_27,
		STAGE_ID_PD_28,
		STAGE_ID_PD_29,
		STAGE_ID_PD_30,
		STAGE_ID_PD_31,
		STAGE_ID_PD_32,
		STAGE_ID_PD_33,
		STAGE_ID_PD_34,
		STAGE_ID_PD_35,
		STAGE_ID_PD_36,
		STAGE_ID_PD_37,
		STAGE_ID_PD_38,
		STAGE_ID_PD_39,
		STAGE_ID_PD_40,
		STAGE_ID_PD_41,
		STAGE_ID_PD_42,
		STAGE_ID_PD_43,
		STAGE_ID_PD_44,
		STAGE_ID_PD_45,
		STAGE_ID_PD_46,
		STAGE_ID_PD_47,
		STAGE_ID_PD_48,
		STAGE_ID_PD_49,
		STAGE_ID_PD_50,
		STAGE_ID_PD_51,
		STAGE_ID_PD_52,
		STAGE_ID_PD_53,
		STAGE_ID_PD_54,
	};
	
	/// <summary>
	/// Each member's integer equals its three-digit suffix: STAGE_001 is 1 and STAGE_040 is 40,
	/// with ENDLESS_TOWER_STAGE_END at 41. getEndlessTowerDungeon feeds these integers into its
	/// modulo picks, so renumbering changes which backgrounds a stage gets.
	/// </summary>
	public enum EndlessTowerDungeonID{
		ENDLESS_TOWER_STAGE_START = 0,
		ENDLESS_TOWER_STAGE_001,
		ENDLESS_TOWER_STAGE_002,
		ENDLESS_TOWER_STAGE_003,
		ENDLESS_TOWER_STAGE_004,
		ENDLESS_TOWER_STAGE_005,
		ENDLESS_TOWER_STAGE_006,
		ENDLESS_TOWER_STAGE_007,
		ENDLESS_TOWER_STAGE_008,
		ENDLESS_TOWER_STAGE_009,
		ENDLESS_TOWER_STAGE_010,
		ENDLESS_TOWER_STAGE_011,
		ENDLESS_TOWER_STAGE_012,
		ENDLESS_TOWER_STAGE_013,
		ENDLESS_TOWER_STAGE_014,
		ENDLESS_TOWER_STAGE_015,
		ENDLESS_TOWER_STAGE_016,
		ENDLESS_TOWER_STAGE_017,
		ENDLESS_TOWER_STAGE_018,
		ENDLESS_TOWER_STAGE_019,
		ENDLESS_TOWER_STAGE_020,
		ENDLESS_TOWER_STAGE_021,
		ENDLESS_TOWER_STAGE_022,
		ENDLESS_TOWER_STAGE_023,
		ENDLESS_TOWER_STAGE_024,
		ENDLESS_TOWER_STAGE_025,
		ENDLESS_TOWER_STAGE_026,
		ENDLESS_TOWER_STAGE_027,
		ENDLESS_TOWER_STAGE_028,
		ENDLESS_TOWER_STAGE_029,
		ENDLESS_TOWER_STAGE_030,
		ENDLESS_TOWER_STAGE_031,
		ENDLESS_TOWER_STAGE_032,
		ENDLESS_TOWER_STAGE_033,
		ENDLESS_TOWER_STAGE_034,
		ENDLESS_TOWER_STAGE_035,
		ENDLESS_TOWER_STAGE_036,
		ENDLESS_TOWER_STAGE_037,
		ENDLESS_TOWER_STAGE_038,
		ENDLESS_TOWER_STAGE_039,
		ENDLESS_TOWER_STAGE_040,
		ENDLESS_TOWER_STAGE_END,
	};
	
	/// <summary>
	/// Implicit values run from 0 (FORTRESS) to 23 (ET05). getCombatBackground uses the integer
	/// directly as an array index, so this order must match combatBackgroundArray entry for entry.
	/// </summary>
	public enum combatBackgroundID{
		COMBAT_BG_FORTRESS = 0,
		COMBAT_BG_CAVE01,
		COMBAT_BG_BAR,
		COMBAT_BG_DUNGEON,
		COMBAT_BG_ARENA,
		COMBAT_BG_WILDERNESS01,
		COMBAT_BG_WILDERNESS02,
		COMBAT_BG_WILDERNESS03,
		COMBAT_BG_MINE,
		COMBAT_BG_CAVE02,
		COMBAT_BG_FOREST01,
		COMBAT_BG_RUIN,
		COMBAT_BG_SWAMP,
		COMBAT_BG_MOUNTAIN,
		COMBAT_BG_FOREST02,
		COMBAT_BG_STONE_WOOD,
		COMBAT_BG_CAVE03,
		COMBAT_BG_OUTSIDER01,
		COMBAT_BG_OUTSIDER02,
		COMBAT_BG_ET01,
		COMBAT_BG_ET02,
		COMBAT_BG_ET03,
		COMBAT_BG_ET04,
		COMBAT_BG_ET05,
	};

	/// <summary>
	/// Values are explicit and skip 2 and 4, so casting an arbitrary int to this enum can yield a
	/// value with no named member.
	/// </summary>
	public enum stageType{
		STAGE_TYPE_NORMAL = 0,
		STAGE_TYPE_HIDDEN_1_MAP_SHARD = 1,
		STAGE_TYPE_HIDDEN_3_MAP_SHARD = 3,
		STAGE_TYPE_HIDDEN_5_MAP_SHARD = 5,
		STAGE_TYPE_PURCHASE = 6,
		STAGE_TYPE_ENDLESS_TOWER = 7,
		STAGE_TYPE_FINAL_CAVE = 8,
	};

	/// <summary>
	/// Thirty implicit values, 0 to 29, in six groups of five variants numbered 0 to 4.
	/// </summary>
	public enum scrollBGMap{
		DN_AbandonedMine0,
		DN_AbandonedMine1,
		DN_AbandonedMine2,
		DN_AbandonedMine3,
		DN_AbandonedMine4,
		DN_GiantMountain0,
		DN_GiantMountain1,
		DN_GiantMountain2,
		DN_GiantMountain3,
		DN_GiantMountain4,
		DN_OrcFortress0,
		DN_OrcFortress1,
		DN_OrcFortress2,
		DN_OrcFortress3,
		DN_OrcFortress4,
		DN_PaleSwamp0,
		DN_PaleSwamp1,
		DN_PaleSwamp2,
		DN_PaleSwamp3,
		DN_PaleSwamp4,
		DN_SpiderForest0,
		DN_SpiderForest1,
		DN_SpiderForest2,
		DN_SpiderForest3,
		DN_SpiderForest4,
		DN_TroubledWild0,
		DN_TroubledWild1,
		DN_TroubledWild2,
		DN_TroubledWild3,
		DN_TroubledWild4,
	};

	/// <summary>
	/// Appends to curDungeon.eventList and never clears it, so eventList must already exist, and
	/// calling twice duplicates every entry. It branches on endlessTowerStageID, which must
	/// therefore be set first. Stages 027, 029, 036, 037 and 038 each get a small fixed set of
	/// events. Every other stage gets one floor-dependent treasure chest plus the same 27 further
	/// events, 28 entries in all. Every EventList here is constructed with 1 as its second
	/// argument.
	/// </summary>
	private static void AddEndlessEvent(DungeonList curDungeon){
		// None of these fixed branches adds the floor-based chest. Stage 036 adds sellers 001 to
		// 003 but not 004.
		if(curDungeon.endlessTowerStageID == EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_027){
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_BLADE_TRAP,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FORZEN_TRAP,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_SAND_TRAP,1));
		}else if(curDungeon.endlessTowerStageID == EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_029){
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_02,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
		}else if(curDungeon.endlessTowerStageID == EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_036){
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_02,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_NPC_SELLER_001,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_NPC_SELLER_002,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_NPC_SELLER_003,1));
		}else if(curDungeon.endlessTowerStageID == EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_037){
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_WS,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_001_SECRET_DOOR,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
		}else if(curDungeon.endlessTowerStageID == EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_038){
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_ORC_BANDIT,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_005,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_EMPIRE_SOLDIER,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_WICKED_GNOLL,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_LIZARDMAN_THUG,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
		}
		else
		{
			// The chest tier comes from the saved current floor, not from the stage ID being
			// built. Floors above 15 give CHEST_04, 11 to 15 give CHEST_03, and 6 to 10 give
			// CHEST_02. Anything 5 or lower, including 0 or negative, gives CHEST_01. For example,
			// floor 12 fails the >15 test, passes >10, and yields CHEST_03.
			int floor = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
			if(floor>15)
				curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04,1));
			else if(floor>10)
				curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03,1));
			else if(floor>5)
				curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_02,1));
			else
				curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
			
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_LOOT_HALF,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_WS,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_GHOST_JELLYFISH,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_QUESTION_001,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_001_SECRET_DOOR,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_002_CAULDRON,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_NPC_SELLER_001,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_NPC_SELLER_002,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_NPC_SELLER_003,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_NPC_SELLER_004,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_008,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_009,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_CURSE_02,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_SAND_TRAP,1));	
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FORZEN_TRAP,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_BLADE_TRAP,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_GOLEM,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_003_BLOODALTAR,1));
			curDungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_004_CAULDRON2,1));
		}
	}
	
	/// <summary>
	/// Builds a new endless tower stage for the given ID. Every call returns a separate object with
	/// its own enemy and event lists.
	/// </summary>
	public static DungeonList getEndlessTowerDungeon(EndlessTowerDungeonID ID){
		//                                     0                                 1                                 2                                 3                                 4                                 5
		                  DungeonList.combatBackgroundID[] combatBackgroundIDArray = {combatBackgroundID.COMBAT_BG_DUNGEON,combatBackgroundID.COMBAT_BG_ET01,combatBackgroundID.COMBAT_BG_ET02,combatBackgroundID.COMBAT_BG_ET03,combatBackgroundID.COMBAT_BG_ET04,combatBackgroundID.COMBAT_BG_ET05};
		                   // The two arrays have different lengths (6 and 5), so the pair of
		                   // backgrounds a stage gets repeats every 30 stages. For example, stages
		                   // 001 and 031 get the same combination.
		                   DungeonList.scrollBGMap[] scrollBGIDArray = {scrollBGMap.DN_GiantMountain3,scrollBGMap.DN_OrcFortress1,scrollBGMap.DN_OrcFortress3,scrollBGMap.DN_OrcFortress4,scrollBGMap.DN_PaleSwamp1,};
		DungeonList newDungeon = new DungeonList();
		newDungeon.enemyList = new List<Monster>();
		newDungeon.eventList = new List<EventList>();
		newDungeon.adventureTime = explore_speed_et;
		// Defaults for every endless tower stage: three events, three combats, no trip cost and no
		// experience. The switch below may override the counts.
		newDungeon.eventNumber = 3;
		newDungeon.combatNumber = 3;
		newDungeon.tripCost = 0;
		newDungeon.endlessTowerStageID = ID;
		// An enum's ToString gives its member name, so stage 007 produces the key
		// "ENDLESS_TOWER_STAGE_007_NAME".
		newDungeon.subkeyName = ID.ToString() + "_NAME";
		newDungeon.dungeonType = stageType.STAGE_TYPE_ENDLESS_TOWER;
		newDungeon.exp = 0;
		// Taking the value modulo the array length keeps the index in range for the enum's 0 to 41
		// values. For example, stage 027 gives 27 % 6 = 3, which is COMBAT_BG_ET03. Stage 006
		// gives 0, which is COMBAT_BG_DUNGEON.
		newDungeon.backgroundID = combatBackgroundIDArray[((int)ID)%((combatBackgroundIDArray).Length)]; // the mod function is just in case I change something later
		// Same scheme over five entries. For example, stage 027 gives 27 % 5 = 2, which is
		// DN_OrcFortress3. Stage 005 gives 0, which is DN_GiantMountain3.
		newDungeon.scrollBG = scrollBGIDArray[((int)ID)%((scrollBGIDArray).Length)]; // the mod function is just in case I change something later
		
		// Only stage 028 overrides the counts, to one event and five combats. Stage 028 is not one
		// of AddEndlessEvent's fixed branches, so it still receives the full default event list.
		switch(ID){
		case EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_028:
			newDungeon.eventNumber = 1;
			newDungeon.combatNumber = 5;
			break;
		default:
			break;
		}
		
		// Must run after eventList is created and endlessTowerStageID is assigned, because
		// AddEndlessEvent appends to that list and branches on that field.
		AddEndlessEvent(newDungeon);
		return newDungeon;
	}
	
	/// <summary>
	/// Indexes combatBackgroundArray by the enum's integer value. For example, COMBAT_BG_ET01 reads
	/// index 19.
	/// </summary>
	public static string getCombatBackground(combatBackgroundID ID){
		return combatBackgroundArray[((int)ID)];
	}
	
}
