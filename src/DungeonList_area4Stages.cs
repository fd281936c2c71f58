/*
 * Builds the setup of an area-4 dungeon or stage on the DungeonList object passed in, in three
 * passes. First it writes shared defaults and a common event pool. Next, a switch on dungeon.ID
 * fills in the name key, experience, background, cost or type, enemy pool, boss and stage events.
 * Last, it appends rare monsters, rogue monsters and late events that depend on saved progress and
 * flags read through GlobatData. The method only appends to enemyList and never clears it, so it
 * expects fresh lists, and calling it twice on one object would duplicate entries. Fields a case
 * does not assign keep whatever value the object already held.
 */
using UnityEngine;

public partial class DungeonList
{
	//***************************************************************************************
	// 던전 정보를 설정한다.
	//***************************************************************************************
	static void	setDungeonInfo_D4( DungeonList dungeon )
	{
		// 1스테이지 초기 셋팅.
		dungeon.subkeyName		= "UnknownStage";
		// These defaults apply to every area-4 ID, and the cases below override only what differs;
		// for example, D4H5 sets eventNumber and combatNumber back to 0.
		dungeon.adventureTime	= explore_speed_normal;
		dungeon.eventNumber		= 3;
		dungeon.combatNumber	= 3;
		dungeon.backgroundID	= DungeonList.combatBackgroundID.COMBAT_BG_WILDERNESS02;

		// 이벤트는 기본으로 다 넣는다.
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MON_SELECT_005, 2) );

		// 최대 레벨에 도달하지 않은 경우 이벤트를 넣는다.
		if( GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL )
		{
			// This seller is added only while the player is below MAX_PLAYER_LEVEL, so at the cap
			// it drops out of the pool and the other entries are unchanged.
			dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_NPC_SELLER_006, 2) );
		}
		// This is the common pool for every stage; stage-specific events added below use larger
		// second values such as 8, 4 or 100.
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_009,		2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_FREE_CURSE_01,			2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03,		1) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_HP_RECOVERY_01,		1) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_FREE_BUFFER_01,		1) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_GOD_WHITE,				1) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_GOD_YELLOW,			1) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_001,		1) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_002,		2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_003,		2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_NPC_SELLER_004,		2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_HP_TRAP,				2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_QUESTION_001,			2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_FEW_RESOURCE,			1) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_ALTAR,					2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_ALTARC,				2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_LOOT_HALF,				2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_ENEMY_ADD,				2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_HISTORIAN,				2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY,			2) );
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MON_ORC_BANDIT,		2) );
		
		// Each case adds its own name key, exp and enemies on top of the common setup, while the
		// area entry DUNGEON_ID_D4 keeps only the defaults.
		switch( dungeon.ID )
		{
		case DungeonList.dungeonID.DUNGEON_ID_D4:					// 잊혀진 숲.
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4S1:					// 수상한 숲 0.
			dungeon.subkeyName	= "D4_S1_Name";
			dungeon.exp			= 555;
			dungeon.scrollBG	= DungeonList.scrollBGMap.DN_SpiderForest0;
			
			// The tripCostArray indexes run 15 to 19 for D4S1 to D4S5 in order, so the array needs
			// at least 20 entries; the hidden stages leave tripCost untouched and set dungeonType
			// instead.
			dungeon.tripCost	= tripCostArray[15];
			// The second values of this stage's four base monsters add up to 100 (35+25+20+20),
			// and every stage here with base monsters keeps that total, e.g. D4S5 30+15+15+20+20
			// and D4H3 33+34+33; monsters appended after the switch raise the total.
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON036_GOBLIN_SCOUT,	35, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON016_KOBOLD_THUG,		25, Monster.MonsterRank.MON_RANK_ELITE ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON006_WILD_DOG,		20, Monster.MonsterRank.MON_RANK_ELITE ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON011_KOBOLD_PIONEER,	20, Monster.MonsterRank.MON_RANK_ELITE ) );
			dungeon.boss		= Monster.MonsterList.MON037_GOBLIN_SHAMAN;
			// Each of D4S1 to D4S5 adds two map shard events at 8 and one story event at 4, and
			// the shard numbers overlap between stages; for example, shard 43 is in both D4S1 and
			// D4S3.
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_41,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_43,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_08,	4) );
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4S2:					// 수상한 숲 1-1.
			dungeon.subkeyName	= "D4_S2_Name";
			dungeon.exp			= 595;
			dungeon.scrollBG	= DungeonList.scrollBGMap.DN_TroubledWild3;
			
			dungeon.tripCost	= tripCostArray[16];
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON038_CARTER_VULTURE,	35, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON036_GOBLIN_SCOUT,	25, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON009_GRAY_WOLF,		20, Monster.MonsterRank.MON_RANK_ELITE) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON008_GREEN_SNAKE,		20, Monster.MonsterRank.MON_RANK_ELITE ) );
			dungeon.boss		= Monster.MonsterList.MON039_LION;
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_42,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_44,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WS_RACE_004,			4) );
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4S3:					// 수상한 숲 1-2.
			dungeon.subkeyName	= "D4_S3_Name";
			dungeon.exp			= 80;
			dungeon.scrollBG	= DungeonList.scrollBGMap.DN_TroubledWild1;
			
			dungeon.tripCost	= tripCostArray[17];
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON040_THIEF,			35, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON038_CARTER_VULTURE,	25, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON036_GOBLIN_SCOUT,	20, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON007_HOUND,			20, Monster.MonsterRank.MON_RANK_ELITE ) );
			// This case assigns no boss and instead sets targetScene to the rune store scene.
			dungeon.targetScene	= GlobatData.sceneList.scene_SubScene_RuneStore;
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_43,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_45,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_09,	4) );
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4S4:					// 수상한 숲 2-1.
			dungeon.subkeyName	= "D4_S4_Name";
			dungeon.exp			= 636;
			dungeon.scrollBG	= DungeonList.scrollBGMap.DN_TroubledWild2;
			
			dungeon.tripCost	= tripCostArray[18];
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON041_MOON_WOLF,		35, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON040_THIEF,			25, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON037_GOBLIN_SHAMAN,	20, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON036_GOBLIN_SCOUT,	20, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.boss		= Monster.MonsterList.MON042_OGRE;
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_44,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_41,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WS_LEGEND_004,			4) );
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4S5:					// 수상한 숲 2-2.
			dungeon.subkeyName	= "D4_S5_Name";
			dungeon.exp			= 678;
			dungeon.scrollBG	= DungeonList.scrollBGMap.DN_GiantMountain2;
			
			dungeon.tripCost	= tripCostArray[19];
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON043_GOBLIN_WARRIOR,	30, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON041_MOON_WOLF,		15, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON039_LION,			15, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON037_GOBLIN_SHAMAN,	20, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON036_GOBLIN_SCOUT,	20, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.boss		= Monster.MonsterList.MON044_GOBLIN_BOSS;
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_45,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MAP_SHARD_42,			8) );
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_WS_TRAVEL_004,			4) );
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4H1:					// 고블린의 마을.
			dungeon.subkeyName		= "D4_H1_Name";
			dungeon.exp				= 600;
			dungeon.scrollBG		= DungeonList.scrollBGMap.DN_GiantMountain3;
			
			dungeon.dungeonType		= DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON037_GOBLIN_SHAMAN,	40, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON018_AGED_GHOST,		20, Monster.MonsterRank.MON_RANK_ELITE ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON045_MOSQUITO,		40, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.boss		= Monster.MonsterList.MON046_VOODOO_GOBLIN;
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4H2:					// 유령의 저택.
			dungeon.subkeyName		= "D4_H2_Name";
			dungeon.exp				= 600;
			dungeon.scrollBG		= DungeonList.scrollBGMap.DN_AbandonedMine4;
			
			dungeon.dungeonType		= DungeonList.stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON026_GHOUL,			20, Monster.MonsterRank.MON_RANK_ELITE ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON041_MOON_WOLF,		40, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON047_SKELETON_SOLDIER,40, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.boss		= Monster.MonsterList.MON048_FESTER_LADY;
			// Clear drops the whole common pool added above, including the seller that depends on
			// max level. This stage's events are then the rune gambler entry, what addGeneralEvent
			// adds, and the entries appended after the switch.
			dungeon.eventList.Clear();
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_RUNE_GAMBLER_STRIKE,	100) );
			addGeneralEvent( dungeon );
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4H3:					// 오크들의 요새.
			dungeon.subkeyName		= "D4_H3_Name";
			// D4H3 gives 2400 exp, four times the 600 of the other hidden stages.
			dungeon.exp				= 2400;
			dungeon.scrollBG		= DungeonList.scrollBGMap.DN_OrcFortress1;
			
			dungeon.dungeonType		= DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON036_GOBLIN_SCOUT,	33, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON037_GOBLIN_SHAMAN,	34, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON043_GOBLIN_WARRIOR,	33, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.boss		= Monster.MonsterList.MON049_WAR_BOAR;
			break;

		case DungeonList.dungeonID.STAGE_ID_D4H4:					// 정신착란 고블린들.
			dungeon.subkeyName		= "D4_H4_Name";
			dungeon.exp				= 600;
			dungeon.scrollBG		= DungeonList.scrollBGMap.DN_AbandonedMine3;
			
			dungeon.dungeonType		= DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON039_LION,			25, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON038_CARTER_VULTURE,	25, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON041_MOON_WOLF,		25, Monster.MonsterRank.MON_RANK_NORMAL ) );
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON050_CRYSTAL_ANT,		25, Monster.MonsterRank.MON_RANK_NORMAL ) );
			// Like D4S3, this case sets targetScene and no boss, but here the target is the combat
			// screen.
			dungeon.targetScene	= GlobatData.sceneList.scene_CombatScreen;
			break;
			
		case DungeonList.dungeonID.STAGE_ID_D4H5:					// 사그라다들의 소굴.
			dungeon.subkeyName		= "D4_H5_Name";
			// Both counts are zeroed and no base enemies are added, so this stage's enemy list
			// holds only what is appended after the switch, alongside the boss.
			dungeon.eventNumber		= 0;
			dungeon.combatNumber	= 0;
			dungeon.exp				= 600;
			dungeon.scrollBG		= DungeonList.scrollBGMap.DN_TroubledWild4;
			
			dungeon.dungeonType		= DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;
			dungeon.boss		= Monster.MonsterList.MON052_TROLL;
			break;
			
		default:
			// An unmatched ID only logs a message; the dungeon keeps the "UnknownStage" key and
			// the common pool and still gets the additions below.
			Debug.Log("UnknownStage: " + dungeon.ID);
			break;
		}
		
		// Rare monsters are appended only while this test flag is false. Each tier unlocks when
		// its event DB value is non-zero or checkPayMonster passes, with the paid threshold 5
		// below the tier: 10 pairs with 5, 15 with 10, and so on up to 30 with 25.
		if( GlobatData.gv().TEST_FLAG_COMPOSE_SKILL_NOCD == false )
		{
			if( GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER) != 0 || checkPayMonster(5) == true )
			{
				// getRareMonsterAppearProb receives the tier level, so all monsters in one tier
				// share a value. The tiers are checked independently, so the level-25 tier can be
				// present without the level-10 one.
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON075_POISON_MYCONID,			getRareMonsterAppearProb(10),	Monster.MonsterRank.MON_RANK_NORMAL ) );
			}
			if( GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER) != 0 || checkPayMonster(10) == true )
			{
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON077_ADVENTURER_HUMAN,		getRareMonsterAppearProb(15),	Monster.MonsterRank.MON_RANK_NORMAL ) );
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON078_ADVENTURER_ELF,			getRareMonsterAppearProb(15),	Monster.MonsterRank.MON_RANK_NORMAL ) );
			}
			if( GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER) != 0 || checkPayMonster(15) == true )
			{
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON082_WINGED_KING,				getRareMonsterAppearProb(20),	Monster.MonsterRank.MON_RANK_NORMAL ) );
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON084_ADVENTURER_DWARF,		getRareMonsterAppearProb(20),	Monster.MonsterRank.MON_RANK_NORMAL ) );
			}
			if( GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER) != 0 || checkPayMonster(20) == true )
			{
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON085_ADVENTURER_ORC,			getRareMonsterAppearProb(25),	Monster.MonsterRank.MON_RANK_NORMAL ) );
			}
			if( GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER) != 0 || checkPayMonster(25) == true )
			{
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON089_MUTATION_GHOUL,			getRareMonsterAppearProb(30),	Monster.MonsterRank.MON_RANK_NORMAL ) );
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON092_ADVENTURE_KNIGHT,		getRareMonsterAppearProb(30),	Monster.MonsterRank.MON_RANK_NORMAL ) );
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON091_ADVENTURER_PRIEST,		getRareMonsterAppearProb(30),	Monster.MonsterRank.MON_RANK_NORMAL ) );
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON101_CYCLOPS,					getRareMonsterAppearProb(30),	Monster.MonsterRank.MON_RANK_NORMAL ) );
			}
			
			// Apart from the tiers, progress above 4 adds the venom zombie, which uses the tier-20
			// value.
			if( GlobatData.getDungeonProgress() > 4 )
			{
				dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON096_VENOM_ZOMBIE, getRareMonsterAppearProb(20), Monster.MonsterRank.MON_RANK_NORMAL ) );
			}
		}
		
		// 기록이 없을 때만 생성. (다이아 로그)
		if( GlobatData.ChkRogueRecordBit(dungeon.ID) == false )
		{
			// The diamond rogue is added only while ChkRogueRecordBit reports no record for this
			// dungeon ID, at a value of 5 against 3 for the gold and shard rogues below.
			dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON999_DIAMOND_ROGUE,	5, Monster.MonsterRank.MON_RANK_NORMAL ) );
		}
		
		// 로그는 스테이지 변경시 일정 확률로 등장하도록 한다.
		dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON999_GOLD_ROGUE,		3, Monster.MonsterRank.MON_RANK_NORMAL ) );
		// The gold and shard rogues are added on every call, whatever the test flag or the records
		// say.
		dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON999_SHARD_ROGUE,		3, Monster.MonsterRank.MON_RANK_NORMAL ) );
		// For every stage except D4H2, this is a second FEW_RESOURCE entry, because one was
		// already added to the common pool; D4H2 cleared that first one.
		dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_FEW_RESOURCE,			1) );
		
		if( GlobatData.getDungeonProgress() > 5 )
		{
			// This event is added only once progress exceeds 5, so the thresholds stack: progress
			// 6 gives both this event and the venom zombie (if the test flag is false), while
			// progress 5 gives only the zombie. The value comes from rndValue(1, 3) cast to uint,
			// so it can differ between calls for the same stage.
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS04,	(uint)GlobatData.rndValue( 1, 3 )) );
		}
	}
}
