/*
 * Fills in a DungeonList entry for each stage of areas 2 and 3, based on its ID. Each setter first
 * writes shared defaults and a common event pool. A switch on dungeon.ID then adds the stage's
 * name, experience, scroll background, trip cost, enemy pool, boss and story events. After that,
 * extra enemies and events are appended according to event flags, checkPayMonster results, dungeon
 * progress and a random roll. Both setters only append to enemyList and eventList (apart from one
 * stage that clears its events), so the lists must already exist and any entries already in them
 * are kept.
 */
using UnityEngine;

public partial class DungeonList 
{
	/// <summary>
	/// Builds an area 2 entry in place on the given object. Shared values come first, then
	/// stage-specific values from the switch, then optional extras. Because everything after the
	/// switch is appended, the stage's own enemies always come before the optional ones in
	/// enemyList.
	/// </summary>
	private static void setDungeonInfo_D2(DungeonList dungeon)
	{
		// These defaults hold for any ID the switch leaves alone. That covers the area ID
		// DUNGEON_ID_D2 and any unknown ID, which keep the name "UnknownStage" and these timing
		// and count values.
		dungeon.subkeyName = "UnknownStage";
		dungeon.adventureTime = explore_speed_normal;
		dungeon.eventNumber = 3;
		dungeon.combatNumber = 3;
		dungeon.backgroundID = combatBackgroundID.COMBAT_BG_WILDERNESS03;
		// btn2_30690 = 보물상자 비율이 낮음
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01, 1));										// 보물상자(최초보상) - Chest
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01, 2));										// HP회복 - Fairy
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_01, 1));										// 공짜버프 - TibetMonk
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE, 2));												// 신흰색 - God_M
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW, 2));											// 신노란색 - God_W
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001, 2));										// 이벤트상점(물약)
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004, 2));										// 잡상인(파쇄석)
		// The mercenary seller entry is left out once the player has reached
		// GlobatData.MAX_PLAYER_LEVEL, so the pool size depends on the player's current level.
		if (GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL) {
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_005, 2));									// * 용병상인(레벨에 따라) - 마지막 레벨이 아님
		}
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP, 2));												// HP패널티 - Trap?
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001, 2));											// Unknown
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 2));											// 주변에 뭔가 있을 수도... - ? 로드스톤 파편
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR, 2));													// HP감소(1) + 턴기능 - A
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC, 2));												// 감옥 구출 모험가 - ALTARC
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_003, 2));										// * 선택전투
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN, 2));												// 역사학자
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY, 2));											// ??? Head 적한테 도망가는 이벤트

		// Each stage case overwrites the name and adds to the lists built above. No case removes
		// an earlier entry in area 2.
		switch (dungeon.ID)
		{
		// The area ID itself gets no exp, trip cost, enemies or boss from this switch. Only the
		// shared pool and the extras after the switch apply to it.
		case DungeonList.dungeonID.DUNGEON_ID_D2:
			break;
		case DungeonList.dungeonID.STAGE_ID_D2S1:
			dungeon.subkeyName = "D2_S1_Name";
			dungeon.exp = 236;
			dungeon.scrollBG = scrollBGMap.DN_SpiderForest0;
			// Area 2 stages S1 to S5 read tripCostArray[5] through [9] in order, so tripCostArray
			// needs at least 10 entries or this indexing throws.
			dungeon.tripCost = tripCostArray[5];
			// The numbers given with this stage's own enemies add up to 100 (40 + 30 + 30). D2S2,
			// D2S4 and D2S5 follow the same total, while D2S3 does not (999 + 60).
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON012_GREEN_GREMLIN, 40));										// 녹색 고블린 - MonsterFaceMob020
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON010_KOBOLD, 30));												// 코볼드 - MonsterFaceMob019
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON009_GRAY_WOLF, 30));											// 회색늑대 - Mob010
			dungeon.boss = Monster.MonsterList.MON013_GIANT_SNAIL;																	// 희귀 몬스터 - 거대 달팽이
			// Each S stage adds exactly one story event with the value 4, and it is a different
			// event for each stage.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_04, 4)); // [D2_S1]신 발견하기										
			break;
		case DungeonList.dungeonID.STAGE_ID_D2S2:
			dungeon.subkeyName = "D2_S2_Name";
			dungeon.exp = 258;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp0;
			dungeon.tripCost = tripCostArray[6];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON014_VECTOR_MOSQUITO, 40));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON008_GREEN_SNAKE, 30));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON005_ACID_SLIME, 30));
			dungeon.boss = Monster.MonsterList.MON015_SANDWORM;
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_RACE_002, 4));	// [D2_S2]이종족과 만나기	
			break;
		case DungeonList.dungeonID.STAGE_ID_D2S3:
			dungeon.subkeyName = "D2_S3_Name";
			// D2S3 departs from its neighbours: exp 80 instead of 236 to 323, no boss assignment,
			// and a targetScene of scene_runeTample. With no boss line here, boss keeps whatever
			// value the object already held.
			dungeon.exp = 80;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp2;
			dungeon.tripCost = tripCostArray[7];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON018_AGED_GHOST, 999));											// 늙은 망령 - 
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON012_GREEN_GREMLIN, 60));										// 녹색 고블린	-	MonsterFaceMob020
			dungeon.targetScene = GlobatData.sceneList.scene_runeTample;
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_LEGEND_002, 4));	// [D2_S3]레전드 몬스터 보기	
			break;
		case DungeonList.dungeonID.STAGE_ID_D2S4:
			dungeon.subkeyName = "D2_S4_Name";
			dungeon.exp = 281;
			dungeon.scrollBG = scrollBGMap.DN_OrcFortress0;
			dungeon.tripCost = tripCostArray[8];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON017_GHOST, 40));												// 망령 - Mob014
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON011_KOBOLD_PIONEER, 20));										// 코볼드파이어니어- MonsterFaceMob018
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON012_GREEN_GREMLIN, 20));										// 녹색 고블린 - MonsterFaceMob020
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON007_HOUND, 20));												// 사냥개 - MonsterFaceMob008
			dungeon.boss = Monster.MonsterList.MON016_KOBOLD_THUG;																	// 코볼드 불량배 - MonsterFaceMob025
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_05, 4)); // [D2_S4]두번째신 만나기											
			break;
		case DungeonList.dungeonID.STAGE_ID_D2S5:
			dungeon.subkeyName = "D2_S5_Name";
			dungeon.exp = 323;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp0;
			dungeon.tripCost = tripCostArray[9];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON019_TIKUI_SNAKE, 40));											// 티쿠이 뱀 - MonsterFaceMob155
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON008_GREEN_SNAKE, 30));											// 초록 뱀 - MonsterFaceMob009
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON015_SANDWORM, 30));											// 샌드웜
			dungeon.boss = Monster.MonsterList.MON020_CANNIBAL_PLANT;																// 희귀 몬스터
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_002, 4));	// [D2_S5]여행에대한 느낌	
			break;
		default:
			// An unmatched ID is only logged through Unity's Debug.Log. The entry is still
			// returned with the defaults, the shared pool and the extras below.
			Debug.Log("UnknownStage: " + dungeon.ID);
			break;
		}

		// The whole block of optional enemies, rogues included, is added only when
		// GlobatData.rndValue(1, 2) returns 2. On any other result this area 2 entry gets none of
		// them.
		if (GlobatData.rndValue(1, 2) == 2) {
			// Each tier opens if its event flag is nonzero or checkPayMonster passes. The
			// checkPayMonster argument runs 5 below the level in the flag name (LV10 pairs with 5,
			// LV30 with 25), and getRareMonsterAppearProb gets that level number.
			if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER) != 0 || checkPayMonster(5)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON073_GNOLL, getRareMonsterAppearProb(10)));				// 놀
			}
			if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER) != 0 || checkPayMonster(10)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON077_ADVENTURER_HUMAN, getRareMonsterAppearProb(15)));		// 모험가
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON078_ADVENTURER_ELF, getRareMonsterAppearProb(15)));		// 모험가 - 엘프
			}
			if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER) != 0 || checkPayMonster(15)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON080_WARTS_APE, getRareMonsterAppearProb(20)));				// 사마귀 원숭이
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON084_ADVENTURER_DWARF, getRareMonsterAppearProb(20)));		// 모험가 - 드워프
			}
			if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER) != 0 || checkPayMonster(20)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON085_ADVENTURER_ORC, getRareMonsterAppearProb(25)));		// 모험가 - 오크
			}
			if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER) != 0 || checkPayMonster(25)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON087_LIZARD_BEAST, getRareMonsterAppearProb(30)));			// 트리케라
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON092_ADVENTURE_KNIGHT, getRareMonsterAppearProb(30)));		// 모험가 - 기사
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON091_ADVENTURER_PRIEST, getRareMonsterAppearProb(30)));	// 모험가 - 사제
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON099_STONE_GOLEM, getRareMonsterAppearProb(30)));			// 스톤골램
			}

			// The miasma slime needs dungeon progress above 2. A progress of exactly 2 leaves it
			// out.
			if (GlobatData.getDungeonProgress() > 2) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON094_MIASMA_SLIME, getRareMonsterAppearProb(15)));		// 이기적인 슬라임
			}
		
		
			// The diamond rogue is added only while GlobatData.ChkRogueRecordBit is false for this
			// dungeon ID.
			if (!GlobatData.ChkRogueRecordBit(dungeon.ID)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE, 5));
			}

			// Gold and shard rogues have no condition of their own here. They still depend on the
			// random roll above.
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE, 3));
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_SHARD_ROGUE, 3));
		}
	


		// EVENT_FEW_RESOURCE was already added with 2 in the shared pool, so every area 2 entry
		// ends up with this ID twice, the second time with 1. This line sits outside the random
		// block.
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 1));

		// Above a progress of 5, a boss selection event is appended. Its value comes from
		// GlobatData.rndValue(1, 3), cast to uint, so it varies from one build of the entry to the
		// next.
		if (GlobatData.getDungeonProgress() > 5)
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS02, (uint) GlobatData.rndValue(1,3))); // 선택 전투 w/ Boss
	}
	

	
	/// <summary>
	/// Builds an area 3 entry in place. It follows the same layout as area 2, with two differences:
	/// its optional enemies are not behind a random roll, and hidden stages H1 to H5 are also
	/// handled.
	/// </summary>
	private static void setDungeonInfo_D3(DungeonList dungeon)
	{
		dungeon.subkeyName = "UnknownStage";
		dungeon.adventureTime = explore_speed_normal;
		dungeon.eventNumber = 3;
		dungeon.combatNumber = 3;
		// Every area 3 ID gets the mine combat background, hidden stages included. No case below
		// overrides it.
		dungeon.backgroundID = combatBackgroundID.COMBAT_BG_MINE;

		// The extra chest for D3H4 is added before the shared pool. The D3H4 case never clears the
		// list, so this entry stays at the front of its event list.
		if( dungeon.ID == dungeonID.STAGE_ID_D3H4 )
		{
			dungeon.eventList.Add( new EventList(EventList.EventID.EVENT_TREASURE_CHEST_02,10) );
		}
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_004, 2));										// 선택전투
		// This level gate matches the area 2 one. At the maximum player level, the second
		// mercenary seller is left out.
		if (GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL) {
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_006, 2));									// 용병상인2(레벨에 따라)
		}
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_008, 2));										// 물약상점
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03, 1));										// 보물상자(최초보상 아님)	- btn_16180 상자이벤트
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01, 1));										// HP회복패널티
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_01, 1));										// 공짜버프 - TibetMonk
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE, 2));												// 신흰색
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW, 1));											// 신노란색
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001, 2));										// 이벤트상점(물약)
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_002, 2));										// 이벤트상점(석판파편)
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_003, 2));										// 이벤트상점(라이선스파편)
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004, 2));					// 잡상인(파쇄석)
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP, 2));												// HP패널티 - Trap?
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001, 2));											// Unknown
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 2));											// ? 로드스톤 파편
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR, 2));													// HP감소(1) + 턴기능
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC, 2));												// 감옥 구출 모험가
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_LOOT_HALF, 2));												// 낡은목걸이단물
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD, 2));												// 불태우는 운동화
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN, 2));												// 역사학자
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY, 2));											// ???  Head 적한테 도망가는 이벤트
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_EMPIRE_SOLDIER, 2));									// 제국경비병

		// Stage cases S1 to S5 set a trip cost, while hidden cases H1 to H5 set a dungeonType
		// instead and assign no trip cost here.
		switch (dungeon.ID)
		{
		case DungeonList.dungeonID.DUNGEON_ID_D3:
			break;
		case DungeonList.dungeonID.STAGE_ID_D3S1:
			dungeon.subkeyName = "D3_S1_Name";
			dungeon.exp = 362;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine0;
			// Area 3 stages S1 to S5 read tripCostArray[10] through [14], so the array needs at
			// least 15 entries.
			dungeon.tripCost = tripCostArray[10];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON021_BAT, 40));													// 박쥐 - Mob031
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON017_GHOST, 30));												// 망령 - Mob014
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON019_TIKUI_SNAKE, 30));											// 티쿠이 뱀 - MonsterFaceMob155
			dungeon.boss = Monster.MonsterList.MON022_VAMPIRE_BAT;																	// 흡혈박쥐 - MonsterFaceMob157
			// Each S stage adds two map shard events with 10. Across S1 to S5, each of shards 1 to
			// 5 appears in exactly two stages (shard 1 in S1 and S4, shard 3 in S1 and S3).
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_01, 10));											// 지도파편1
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_03, 10));											// 지도파편3
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_06, 4)); // [D3_S1] 세번째신 만나기									
			break;
		case DungeonList.dungeonID.STAGE_ID_D3S2:
			dungeon.subkeyName = "D3_S2_Name";
			dungeon.exp = 401;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine1;
			dungeon.tripCost = tripCostArray[11];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON023_SEWER_RAT, 40));											// 하수구 쥐 - MonsterFaceMob013
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON021_BAT, 30));													// 박쥐 - Mob031
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON015_SANDWORM, 30));											// 샌드웜: 샌드웜 - MonsterFaceMob065
			dungeon.boss = Monster.MonsterList.MON024_UNDEAD_MINER;																	// 언데드 광부 - MonsterFaceMob026
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_02, 10));											// 지도파편2
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_04, 10));											// 지도파편4
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_RACE_003, 4));	// [D3_S2]다른 종족 만나기
			break;
		case DungeonList.dungeonID.STAGE_ID_D3S3:
			dungeon.subkeyName = "D3_S3_Name";
			dungeon.exp = 439;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine2;
			dungeon.tripCost = tripCostArray[12];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON025_SUFFERING_MINER, 40));										// 힘겨운 광부 - MonsterFaceMob035
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON018_AGED_GHOST, 30));											// 망령 - Mob014
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON022_VAMPIRE_BAT, 30));											// 박쥐 - Mob031
			dungeon.boss = Monster.MonsterList.MON026_GHOUL;																		// 구울 - MonsterFaceMob029
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_03, 10));											// 지도파편3
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_05, 10));											// 지도파편5
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_07, 4)); // [D3_S3]네번째신 만나기									
			break;
		case DungeonList.dungeonID.STAGE_ID_D3S4:
			dungeon.subkeyName = "D3_S4_Name";
			dungeon.exp = 477;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild4;
			dungeon.tripCost = tripCostArray[13];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON027_CAVE_SPIDER, 40));											// 동굴거미 - MonsterFaceMob166																
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON025_SUFFERING_MINER, 30));										// 힘겨운 광부 - MonsterFaceMob035
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON024_UNDEAD_MINER, 30));										// 언데드 광부 - MonsterFaceMob026
			dungeon.boss = Monster.MonsterList.MON028_GIANT_CAVE_SPIDER;															// 동굴거미대장(?) - MonsterFaceMob167
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_04, 10));											// 지도파편4
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_01, 10));											// 지도파편1
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_LEGEND_003, 4));	// [D3_S4]전설 몬스터 만나기
			break;
		case DungeonList.dungeonID.STAGE_ID_D3S5:
			dungeon.subkeyName = "D3_S5_Name";
			dungeon.exp = 515;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine4;
			dungeon.tripCost = tripCostArray[14];
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON029_DEMON_RAT, 40));											// 악마 쥐 - MonsterFaceMob045
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON026_GHOUL, 30));												// 구울 - MonsterFaceMob029
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON024_UNDEAD_MINER, 30));										// 언데드 광부 - MonsterFaceMob026
			dungeon.boss = Monster.MonsterList.MON030_CRUEL_FOREMAN;																// 악독한 현장감독 - MonsterFaceMob051
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_05, 10));											// 지도파편5
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_02, 10));											// 지도파편2
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_003, 4));									// [D3_S5]여행에대한 느낌	
			break;
		case DungeonList.dungeonID.STAGE_ID_D3H1:
			dungeon.subkeyName = "D3_H1_Name";
			dungeon.exp = 250;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine3;
			// Hidden stages give no tripCost, and none of them adds a story event.
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;

			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON021_BAT, 30));													// 박쥐 - Mob031
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON023_SEWER_RAT, 30));											// 하수구 쥐 - MonsterFaceMob013
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON029_DEMON_RAT, 40));											// 악마 쥐 - MonsterFaceMob045
			dungeon.boss = Monster.MonsterList.MON031_CRYSTAL_RAT;																	// 희귀 몬스터 
			break;
		case DungeonList.dungeonID.STAGE_ID_D3H2:
			dungeon.subkeyName = "D3_H2_Name";
			// D3H2 gives exp 1000, while the other hidden stages give 250.
			dungeon.exp = 1000;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine4;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;															// Dungeon 3 Hidden 2 = 지도 조각 stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON024_UNDEAD_MINER, 50));											// 언데드 광부 - MonsterFaceMob026
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON025_SUFFERING_MINER, 50));										// 힘겨운 광부 - MonsterFaceMob035
			dungeon.boss = Monster.MonsterList.MON032_MUTATION_MINER;																// 희귀 몬스터 - MonsterFaceMob047
			break;
		case DungeonList.dungeonID.STAGE_ID_D3H3:
			dungeon.subkeyName = "D3_H3_Name";
			dungeon.exp = 250;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine1;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON028_GIANT_CAVE_SPIDER, 40));									// 동굴거미대장(?) - MonsterFaceMob167
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON027_CAVE_SPIDER, 30));											// 동굴거미 - MonsterFaceMob166
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON022_VAMPIRE_BAT, 30));											// 박쥐 - Mob031
			// D3H3 assigns no boss and sends the stage to scene_CombatScreen through targetScene,
			// so boss keeps its prior value.
			dungeon.targetScene = GlobatData.sceneList.scene_CombatScreen;
			break;
		case DungeonList.dungeonID.STAGE_ID_D3H4:
			dungeon.subkeyName = "D3_H4_Name";
			dungeon.exp = 250;
			dungeon.scrollBG = scrollBGMap.DN_GiantMountain3;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON017_GHOST, 50));												// 망령 - Mob014
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON018_AGED_GHOST, 50));											// 늙은 망령 - MonsterFaceMob160
			dungeon.boss = Monster.MonsterList.MON033_CURSED_GHOST;																	// 희귀 몬스터
			break;
		case DungeonList.dungeonID.STAGE_ID_D3H5:
			dungeon.subkeyName = "D3_H5_Name";
			dungeon.exp = 250;
			dungeon.scrollBG = scrollBGMap.DN_PaleSwamp1;
			dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;

			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON034_MUSHROOM_MAN, 25));										// 버섯인간 - MonsterFaceMob135
			// The third Monster argument sets a rank. In this stage one enemy is a leader and two
			// are elite, while the mushroom man keeps the two-argument form.
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON005_ACID_SLIME, 25, Monster.MonsterRank.MON_RANK_LEADER));	// 산성 슬라임 - MonsterFaceMob004
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON019_TIKUI_SNAKE, 25, Monster.MonsterRank.MON_RANK_ELITE));		// 티쿠이 뱀 - MonsterFaceMob155
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON020_CANNIBAL_PLANT, 25, Monster.MonsterRank.MON_RANK_ELITE));	// 식인 식물 - MonsterFaceMob158
			dungeon.boss = Monster.MonsterList.MON035_MUSHROOM_CHIEF;																// 희귀 몬스터

			// Clear runs after the shared pool was added, so D3H5's events are the rune event,
			// whatever addGeneralEvent appends, and the additions made after this switch.
			dungeon.eventList.Clear();
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_HUNDRED_FIST, 100));																// 룬:100재

			addGeneralEvent(dungeon);
			break;
		default:
			Debug.Log("UnknownStage: " + dungeon.ID);
			break;
		}

		// Unlike area 2, these tiers are checked for every area 3 ID with no random roll. Unknown
		// IDs and the area ID get them too, using the same flag-to-checkPayMonster pairing (LV10
		// with 5, up to LV30 with 25).
		if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER) != 0 || checkPayMonster(5)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON074_SPITE_CORPSE, getRareMonsterAppearProb(10)));				// 원한에 싸인 주검
		}
		if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER) != 0 || checkPayMonster(10)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON077_ADVENTURER_HUMAN, getRareMonsterAppearProb(15)));		// 모험가
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON078_ADVENTURER_ELF, getRareMonsterAppearProb(15)));		// 모험가 - 엘프
		}
		if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER) != 0 || checkPayMonster(15)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON081_EDEMA_ZOMBIE, getRareMonsterAppearProb(20)));				// 족치 좀비
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON084_ADVENTURER_DWARF, getRareMonsterAppearProb(20)));		// 모험가 - 드워프
		}
		if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER) != 0 || checkPayMonster(20)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON085_ADVENTURER_ORC, getRareMonsterAppearProb(25)));		// 모험가 - 오크
		}
		if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER) != 0 || checkPayMonster(25)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON088_RESTLESS_SOUL, getRareMonsterAppearProb(30)));				// 변절한 사명인 - hprotest
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON092_ADVENTURE_KNIGHT, getRareMonsterAppearProb(30)));		// 모험가 - 기사
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON091_ADVENTURER_PRIEST, getRareMonsterAppearProb(30)));	// 모험가 - 사제
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON100_BLAZE_LION, getRareMonsterAppearProb(30)));			// 블라제 라이온
		}

		// The leech needs dungeon progress above 3, a higher bar than the area 2 slime's threshold
		// of 2.
		if (GlobatData.getDungeonProgress() > 3) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON095_SWOOP_LEECH, getRareMonsterAppearProb(20)));			// 덮쳐오는 거머리		
		}
		
		// As in area 2, the diamond rogue is skipped once this ID's rogue record bit is set. Gold
		// and shard rogues are always added here.
		if (!GlobatData.ChkRogueRecordBit(dungeon.ID)) {
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE, 5));
		}

		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE, 3));
		dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_SHARD_ROGUE, 3));

		// This second EVENT_FEW_RESOURCE entry is added after the switch, so even D3H5, whose list
		// was cleared, ends up with it.
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 1));

		// Above a progress of 5, area 3 appends EVENT_MON_SELECT_BOSS03, with its value again
		// drawn from GlobatData.rndValue(1, 3).
		if (GlobatData.getDungeonProgress() > 5)
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS03, (uint) GlobatData.rndValue(1,3))); // 선택 전투 
	}
}
