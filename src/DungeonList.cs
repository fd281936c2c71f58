/*
 * Builds the description of one stage (names, exploration time, event and combat counts, enemy and
 * event pools, boss, cost and backdrop) from a dungeonID. getDungeon creates a fresh instance with
 * defaults, then picks a filler by ID range: ten day blocks, purchased stages, the endless tower
 * stage and a final block. A day filler such as setDungeonInfo_D1 adds the day's shared events,
 * then per-stage content in a switch, then hidden monsters behind a random roll and progress
 * gates. Results depend on GlobatData state at call time (selections, event flags, player level,
 * progress, test and demo flags). Debug flags are applied last, so they override every filler.
 */
using UnityEngine;
using System.Collections.Generic;

///////////////////////////////////////////////////////////////
//地城
public partial class DungeonList
{
	//地城IDリスト
	public const dungeonID FINAL_STAGE = (dungeonID)101;//最終日目！
	/// <summary>
	/// 100 is also the lower bound of the Day10 range in getDungeon, so both this and FINAL_STAGE
	/// (101) take the D10 filler.
	/// </summary>
	public const dungeonID FINAL_REGION = (dungeonID)100;//最終地域！

	public const float explore_speed_normal = 24.0f;//通常の探索
	public const float explore_speed_et = 16.0f;//無限の塔の探索
	/// <summary>
	/// Copied into adventureTime; getDungeon replaces any filler's value with this one when either
	/// of its debug flags is set.
	/// </summary>
	public const float explore_speed_test = 5.0f;//デバッグモードの探索

	//地城ID
	public dungeonID ID;
	public purchaseDungeonID purchaseID;
	public EndlessTowerDungeonID endlessTowerStageID;

	//地城情報
	public string keyName;
	/// <summary>
	/// Purchased and endless tower stages get 0; IDs 1102–1107 get 10, the same as Day10.
	/// </summary>
	public int dungeonProgressValue;//進行度　day5なら5
	public string subkeyName;
	public float adventureTime;//探索時間

	public int exp;//獲得できる探索経験の値
	/// <summary>
	/// Fillers set these per day; the rush test flag in getDungeon replaces both with its
	/// configured intervals.
	/// </summary>
	public int eventNumber;//数
	public int combatNumber;//数
	public Monster.MonsterList boss;//ボスのIDを設定する
	public GlobatData.sceneList targetScene;//このダンジョンでのゴールのシーン
	public string goal;//目標

	//出現確率
	public uint combatProb;
	public uint goodEventProb;
	public uint badEventProb;

	//出現モンスターリスト
	public List<Monster> enemyList;
	public List<EventList> eventList;
	public combatBackgroundID backgroundID;

	public int mRarity;
	public int mDifficulty;
	/// <summary>
	/// D1S1 and DUNGEON_ID_D1 keep 0; D1S2 to D1S5 read tripCostArray at indices 1 to 4.
	/// </summary>
	public int tripCost;
	public stageType dungeonType;
	public scrollBGMap scrollBG;

	/// <summary>
	/// 58 entries indexed by stage order. Index 0 is 0 and indices 1–4 give 42, 47, 52 and 58. From
	/// index 5 each step adds 8, e.g. index 5 = 96 and index 6 = 104.
	/// </summary>
	private static int[] tripCostArray = {
		0,   42,   47,   52,   58,
		96,  104,  112,  120,  128,
		136, 144,  152,  160,  168,
		176, 184,  192,  200,  208,
		216, 224,  232,  240,  248,
		256, 264,  272,  280,  288,
		296, 304,  312,  320,  328,
		336, 344,  352,  360,  368,
		376, 384,  392,  400,  408,
		416, 424,  432,  440,  448,
		456, 464,  472,  480,  488,
		496, 504,  512
	};

	//背景
	private static string[] combatBackgroundArray = {
		"要塞810X426",
		"洞窟810X426",
		"酒館810X426",
		"地城810x426",
		"鬥場810x426",
		"孤地810x426",
		"曠野810x426",
		"荒野810x426",
		"礦坑810x426",
		"洞穴810x426",
		"密林810x426",
		"遺跡810x426",
		"沼澤810x426",
		"山路810x426",
		"森林810x426",
		"石林810x426",
		"岩洞810x426",
		"異界810X426",
		"異域810x426",
		"無盡01_810x426",
		"無盡02_810x426",
		"無盡03_810x426",
		"無盡04_810x426",
		"無盡05_810x426"
	};
	
	/// <summary>
	/// 40 keys, five per group from D3 to D10 in order, so group g, entry h sits at (g-3)*5 +
	/// (h-1); for example D4_H2 is at 6.
	/// </summary>
	private static string[] hiddenMapNameArray = {
		"D3_H1_Name",
		"D3_H2_Name",
		"D3_H3_Name",
		"D3_H4_Name",
		"D3_H5_Name",
		"D4_H1_Name",
		"D4_H2_Name",
		"D4_H3_Name",
		"D4_H4_Name",
		"D4_H5_Name",
		"D5_H1_Name",
		"D5_H2_Name",
		"D5_H3_Name",
		"D5_H4_Name",
		"D5_H5_Name",
		"D6_H1_Name",
		"D6_H2_Name",
		"D6_H3_Name",
		"D6_H4_Name",
		"D6_H5_Name",
		"D7_H1_Name",
		"D7_H2_Name",
		"D7_H3_Name",
		"D7_H4_Name",
		"D7_H5_Name",
		"D8_H1_Name",
		"D8_H2_Name",
		"D8_H3_Name",
		"D8_H4_Name",
		"D8_H5_Name",
		"D9_H1_Name",
		"D9_H2_Name",
		"D9_H3_Name",
		"D9_H4_Name",
		"D9_H5_Name",
		"D10_H1_Name",
		"D10_H2_Name",
		"D10_H3_Name",
		"D10_H4_Name",
		"D10_H5_Name"
	};

	/// <summary>
	/// Leaves every field at its default, with both lists null; getDungeon is the path that creates
	/// the lists.
	/// </summary>
	public DungeonList() {}
	
	/// <summary>
	/// Always returns a non-null instance. Unknown IDs log a warning and get Day1 content rather
	/// than failing. The purchase and tower branches replace the instance built here with the one
	/// their helper returns.
	/// </summary>
	public static DungeonList getDungeon(dungeonID ID) {		
		DungeonList dungeon = new DungeonList();
		dungeon.ID = ID;

		dungeon.enemyList = new List<Monster>();
		dungeon.eventList = new List<EventList>();

		dungeon.dungeonType = stageType.STAGE_TYPE_NORMAL;
		dungeon.mDifficulty = 0;
		dungeon.mRarity = 0;
		dungeon.scrollBG = scrollBGMap.DN_AbandonedMine0;
		
		// Each day block spans 11 IDs: day n covers 11(n-1)+1 to 11n. For example, ID 50 lies in
		// 45..55, giving D5_Name and progress 5; Day10 instead stretches from 100 up to 999.
		if ((int)ID >= 1 && (int)ID < 12){			//Day1
			dungeon.keyName = "D1_Name";
			dungeon.dungeonProgressValue = 1;
			setDungeonInfo_D1(dungeon);
		} else if((int)ID >= 12 && (int)ID < 23){	//Day2
			dungeon.keyName = "D2_Name";
			dungeon.dungeonProgressValue = 2;
			setDungeonInfo_D2(dungeon);
		} else if((int)ID >= 23 && (int)ID < 34){	//Day3
			dungeon.keyName = "D3_Name";
			dungeon.dungeonProgressValue = 3;
			setDungeonInfo_D3(dungeon);
		} else if((int)ID >= 34 && (int)ID < 45){	//Day4
			dungeon.keyName = "D4_Name";
			dungeon.dungeonProgressValue = 4;
			setDungeonInfo_D4(dungeon);
		} else if((int)ID >= 45 && (int)ID < 56){	//Day5
			dungeon.keyName = "D5_Name";
			dungeon.dungeonProgressValue = 5;
			setDungeonInfo_D5(dungeon);
		} else if((int)ID >= 56 && (int)ID < 67){	//Day6
			dungeon.keyName = "D6_Name";
			dungeon.dungeonProgressValue = 6;
			setDungeonInfo_D6(dungeon);
		} else if((int)ID >= 67 && (int)ID < 78){	//Day7
			dungeon.keyName = "D7_Name";
			dungeon.dungeonProgressValue = 7;
			setDungeonInfo_D7(dungeon);
		} else if((int)ID >= 78 && (int)ID < 89){	//Day8
			dungeon.keyName = "D8_Name";
			dungeon.dungeonProgressValue = 8;
			setDungeonInfo_D8(dungeon);
		} else if((int)ID >= 89 && (int)ID < 100){	//Day9
			dungeon.keyName = "D9_Name";
			dungeon.dungeonProgressValue = 9;
			setDungeonInfo_D9(dungeon);
		} else if((int)ID >= 100 && (int)ID < 1000){	//Day10
			dungeon.keyName = "D10_Name";
			dungeon.dungeonProgressValue = 10;
			setDungeonInfo_D10(dungeon);
		} else if((int)ID >= 1001 && (int)ID <= 1010){

			// A non-zero selected purchase stage wins over the ID. Otherwise ID-1001 indexes the
			// purchase map: ID 1003 reads index 2 and needs at least 3 entries.
			if((int)GlobatData.gv().selectedPurchaseStage != 0) {
				dungeon = getPurchaseDungeon(GlobatData.gv().selectedPurchaseStage);
			}
			else {
				purchaseDungeonID[] mapArray = GlobatData.getPurchaseMapArray();
				if(mapArray.Length > (int)ID - 1001) {
					dungeon = getPurchaseDungeon(mapArray[(int)ID - 1001]);
				} else {
					// On a short map only an error is logged, and the fresh instance with its
					// defaults continues without any filler.
					Debug.LogError("mapArray.Length = " + mapArray.Length);
				}
			}
			
			// Set after either lookup, so it overrides whatever getPurchaseDungeon put there.
			dungeon.dungeonProgressValue = 0;
			dungeon.subkeyName = string.Empty;			
		} else if(ID == dungeonID.STAGE_ID_ETS1) {
			///////////////////////////////////
			//	無限の塔！
			dungeon = getEndlessTowerDungeon(GlobatData.gv().selectedEndlessTowerStage);
			// The tower content comes from the selected tower stage; ID only chooses this branch.
			dungeon.dungeonProgressValue = 0;
			dungeon.keyName = "EndlessTower_Name";
		} else if ((int)ID >= 1102 && (int)ID <= 1107){
			// The six IDs 1102–1107 share one name key and progress 10; setDungeonInfo_D11 tells
			// them apart.
			dungeon.keyName = "DFinal_Name";
			dungeon.dungeonProgressValue = 10;
			setDungeonInfo_D11(dungeon);
		} else {//エラー
			Debug.LogWarning("getDungeon fail: " + ID);
			// The unmatched ID is kept, so the D1 filler's switch hits its default case and only
			// the shared and hidden content is added.
			dungeon.keyName = "D1_Name";
			dungeon.dungeonProgressValue = 1;
			setDungeonInfo_D1(dungeon);
		}
		
		//デバックモード
		if(GlobatData.gv().TEST_FLAG_ENABLE_DEBUG_FUNCTION) {
			// Applied after every branch, so it also shortens purchased and tower stages.
			dungeon.adventureTime = explore_speed_test;
		}
		if(GlobatData.gv().TEST_FLAG_RUSH_DUNGEON) {
			// Checked after the flag above, so when both are set this also replaces the combat and
			// event counts.
			dungeon.adventureTime = explore_speed_test;
			dungeon.combatNumber = GlobatData.gv().TEST_VAR_RUSH_DUNGEON_COMBAT_INTERVAL;
			dungeon.eventNumber  = GlobatData.gv().TEST_VAR_RUSH_DUNGEON_EVENT_INTERVAL;
		}
		
		return dungeon;
	}
	
	/// <summary>
	/// Appends a shared pool of 17 events. List.Add keeps duplicates, so calling it twice or with
	/// overlapping filler entries repeats events.
	/// </summary>
	static private void addGeneralEvent(DungeonList dungeon) {
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN,			2));	//歴史学者
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,	1));	//宝箱
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01,		1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_01,		1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,			2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,		 	1));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001,		2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_002,		2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_003,		2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,		2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,			2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001,		2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,		2));	//身近なイベント
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,				2));	//祭壇
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,				2));	//祭壇C(恵み)
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_LOOT_HALF,			2));
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,			2));
	}

	/// <summary>
	/// True only when the paid-monster event flag is non-zero and the player level reaches lv. For
	/// example, lv 10 needs level 10 or more.
	/// </summary>
	static private bool checkPayMonster(int lv) {
		if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_PAY_DIAMON_MONSTER) != 0 && GlobatData.playerLV() >= lv) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns 2 plus how far the player is above baseLV, capped at 7. For baseLV 10, player level
	/// 12 gives 4 and level 20 gives 12, which is capped to 7.
	/// </summary>
	static private uint getRareMonsterAppearProb(int baseLV) {
		// A base at or above the level cap always yields 7, whatever the player's level.
		if(baseLV >= GlobatData.MAX_PLAYER_LEVEL)
			return 7;
		
		int bonus = 2 + (int)GlobatData.playerLV() - baseLV;
		if(bonus > 7) {
			bonus = 7;
		}
		// When the player is more than two levels below, e.g. level 5 against base 10 (bonus -3),
		// the value becomes 2.
		if(bonus < 0) {
			bonus = 2;
		}
		return (uint)bonus;
	}

	/// <summary>
	/// Order matters: defaults first, then shared events, then the stage switch, then the
	/// hidden-monster roll, then the trailing events. The demo path returns from the middle and
	/// skips the last two steps.
	/// </summary>
	static private void setDungeonInfo_D1(DungeonList dungeon) {
		dungeon.subkeyName = "UnknownStage";
		dungeon.adventureTime = explore_speed_normal;
		dungeon.eventNumber = 3;
		dungeon.combatNumber = 3;
		// These defaults apply to every D1 ID and may be changed by the matching case below.
		dungeon.backgroundID = combatBackgroundID.COMBAT_BG_WILDERNESS01;
		
		//イベント
		if(dungeon.ID != dungeonID.STAGE_ID_D1S1){
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN,				2));	//歴史学者
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,	1));	//宝箱
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01,		2));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_01,		2));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,			2));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,			2));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001,		2));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,		2));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001,		2));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,		2));	//身近なイベント
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,				2));	//祭壇
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,				2));	//祭壇C(恵み)
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_002,		2));
		}
		
		switch (dungeon.ID) {
		// Adds nothing beyond the defaults and shared events, leaving exp and tripCost at 0.
		case dungeonID.DUNGEON_ID_D1:
			break;
		case dungeonID.STAGE_ID_D1S1:
			dungeon.subkeyName = "D1_S1_Name";
			dungeon.exp = 50;
			dungeon.tripCost = 0;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild1;
			// This test branch does not return, so the boss, the stage events after the if/else
			// and the hidden-monster roll are still added afterwards.
			if(GlobatData.gv().TEST_FLAG_TEST_DUNGEON_CONTENT) {
				dungeon.exp = 1;
				dungeon.eventNumber = 2;
				dungeon.combatNumber = 2;
				dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_RACE_001,			1));
				dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_GOBLIN_MARAUDER,	2000));
				// Adds the extra enemy only while the rune-explore adventurer has not been met.
				if(!GlobatData.gv().isMeetRuneExploreAdventurer) {
					dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON273_WARRE,				500, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}
			else {
				// The demo path replaces the counts and both pools with one of two fixed sets
				// chosen by demoType; demoType 1 picks the first set, and any other value picks
				// the second.
				if(GlobatData.gv().TEST_FLAG_FOR_SHOW_DEMO) {
					dungeon.eventNumber = 3;
					dungeon.combatNumber = 3;
					dungeon.enemyList.Clear();
					dungeon.eventList.Clear();
					
					if(GlobatData.gv().demoType == 1) {
						//モンスター
						dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON004_BADGER,	500, Monster.MonsterRank.MON_RANK_NORMAL));//アナグマ
						dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON007_HOUND,		500, Monster.MonsterRank.MON_RANK_NORMAL));//ハウンド
						dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON006_WILD_DOG,	500, Monster.MonsterRank.MON_RANK_NORMAL));//野犬
						
						//イベント
						dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01,		4));
						dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001,		3));
						dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,	1));//宝箱

						dungeon.boss = Monster.MonsterList.MON009_GRAY_WOLF;
					}
					else {
						//モンスター
						dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON020_CANNIBAL_PLANT,	500, Monster.MonsterRank.MON_RANK_NORMAL));
						dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON026_GHOUL,			500, Monster.MonsterRank.MON_RANK_NORMAL));//グール
						dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON031_CRYSTAL_RAT,		500, Monster.MonsterRank.MON_RANK_NORMAL));
						//イベント
						dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN,					4));//歴史学者
						dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_EMPIRE_SOLDIER,			3));//帝国兵
						dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_002_CAULDRON,		1));
												
						dungeon.boss = Monster.MonsterList.MON035_MUSHROOM_CHIEF;
					}
					
					// Returning here skips the boss below, the stage events, the hidden monsters
					// and the trailing events, so a demo stage has exactly the three enemies and
					// three events set above.
					return;
				}
				//モンスター
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON001_RAT,		50, Monster.MonsterRank.MON_RANK_NORMAL));//ラット
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON004_BADGER,	50, Monster.MonsterRank.MON_RANK_NORMAL));//アナグマ
			}
			// Reached by both the normal path and the test-content path.
			dungeon.boss = Monster.MonsterList.MON002_GIANT_RAT;	//ギガントラット
			//イベント
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_02,		4)); //世界物語
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01,			4));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_01,			4));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001,			4));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001,				3));
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,		1));	//宝箱
			break;
		case dungeonID.STAGE_ID_D1S2:
			dungeon.subkeyName = "D1_S2_Name";
			dungeon.exp = 126;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild0;
			// Index 1 gives 42.
			dungeon.tripCost = tripCostArray[1];
			//モンスター
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON003_SLIME,		40, Monster.MonsterRank.MON_RANK_NORMAL));//スライム
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON004_BADGER,	40, Monster.MonsterRank.MON_RANK_NORMAL));//アナグマ
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON001_RAT,		20, Monster.MonsterRank.MON_RANK_NORMAL));//ラット
			dungeon.boss = Monster.MonsterList.MON005_ACID_SLIME;	//エシッドスライム
			//イベント
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_RACE_001,				4));
			break;
		case dungeonID.STAGE_ID_D1S3:
			dungeon.subkeyName = "D1_S3_Name";
			dungeon.exp = 170;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild3;
			dungeon.tripCost = tripCostArray[2];
			//モンスター
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_WEAK_RAT,		3,  Monster.MonsterRank.MON_RANK_NORMAL));//ラット
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON006_WILD_DOG,		37, Monster.MonsterRank.MON_RANK_NORMAL));//野犬
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON003_SLIME,			30, Monster.MonsterRank.MON_RANK_NORMAL));//スライム
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON004_BADGER,		30, Monster.MonsterRank.MON_RANK_NORMAL));//アナグマ
			dungeon.boss = Monster.MonsterList.MON007_HOUND;		//ハウンド
			//イベント
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WORLD_STORY_GOD_03,		4)); //世界物語
			break;
		case dungeonID.STAGE_ID_D1S4:
			dungeon.subkeyName = "D1_S4_Name";
			dungeon.exp = 192;
			dungeon.scrollBG = scrollBGMap.DN_TroubledWild4;
			dungeon.tripCost = tripCostArray[3];
			//モンスター
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_WEAK_RAT,		3, Monster.MonsterRank.MON_RANK_NORMAL));//ラット
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON008_GREEN_SNAKE,	37, Monster.MonsterRank.MON_RANK_NORMAL));//グリーンポイズンスネーク
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON006_WILD_DOG,		30, Monster.MonsterRank.MON_RANK_NORMAL));//野犬
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON002_GIANT_RAT,		30, Monster.MonsterRank.MON_RANK_NORMAL));//ギガントラット
			dungeon.boss = Monster.MonsterList.MON009_GRAY_WOLF;	//ウルフ／GrayWolf
			//イベント
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_LEGEND_001,			4));
			break;
		case dungeonID.STAGE_ID_D1S5:
			dungeon.subkeyName = "D1_S5_Name";
			dungeon.exp = 214;
			dungeon.scrollBG = scrollBGMap.DN_AbandonedMine0;
			dungeon.tripCost = tripCostArray[4];
			//モンスター
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON010_KOBOLD,		40, Monster.MonsterRank.MON_RANK_NORMAL));//コボルド
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON008_GREEN_SNAKE,	30, Monster.MonsterRank.MON_RANK_NORMAL));//グリーンポイズンスネーク
			dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON005_ACID_SLIME,	30, Monster.MonsterRank.MON_RANK_NORMAL));//エシッドスライム
			dungeon.boss = Monster.MonsterList.MON011_KOBOLD_PIONEER;//コボルド・パイオニア
			//イベント
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_001,				4));
			break;
			
		default:
			// Leaves the defaults and shared events in place. This is also the path taken by
			// out-of-range IDs forwarded by getDungeon.
			Debug.Log("UnknownStage: " + dungeon.ID);
			break;
		}
		
		//隠れモンスター
		if(GlobatData.rndValue(1, 2) == 2) {//50%
			// Each tier opens either through its event flag or through the paid check at a level
			// five below the tier. For example, the 15 tier opens with EV_LV15_NEW_MONSTER or with
			// checkPayMonster(10).
			if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER) != 0 || checkPayMonster(5))
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON072_BRAIN_LEECH,			getRareMonsterAppearProb(10), Monster.MonsterRank.MON_RANK_NORMAL));//ブレインリーチ
			if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER) != 0 || checkPayMonster(10)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON077_ADVENTURER_HUMAN,		getRareMonsterAppearProb(15), Monster.MonsterRank.MON_RANK_NORMAL));//アドベンチャー_ヒューマン
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON078_ADVENTURER_ELF,		getRareMonsterAppearProb(15), Monster.MonsterRank.MON_RANK_NORMAL));//アドベンチャー_エルフ
			}
			if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER) != 0 || checkPayMonster(15)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON079_CROCODILE_OSTRICH,		getRareMonsterAppearProb(20), Monster.MonsterRank.MON_RANK_NORMAL));
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON084_ADVENTURER_DWARF,		getRareMonsterAppearProb(20), Monster.MonsterRank.MON_RANK_NORMAL));//アドベンチャー_ドワーフ
			}
			if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER) != 0 || checkPayMonster(20))
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON085_ADVENTURER_ORC,		getRareMonsterAppearProb(25), Monster.MonsterRank.MON_RANK_NORMAL));//アドベンチャー_オーク
			if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER) != 0 || checkPayMonster(25)) {
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON086_DIRE_BEAR,				getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON092_ADVENTURE_KNIGHT,		getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));//アドベンチャー_ナイト
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON091_ADVENTURER_PRIEST,		getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));//アドベンチャー_プリースト
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON098_ASSAULT_ZOMBIE,		getRareMonsterAppearProb(30), Monster.MonsterRank.MON_RANK_NORMAL));//アサルトゾンビ
			}
			// The metal slime needs overall dungeon progress above 1 and uses the level-10 base
			// for its value.
			if(GlobatData.getDungeonProgress() > 1)
				dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON093_METAL_SLIME,			getRareMonsterAppearProb(10), Monster.MonsterRank.MON_RANK_NORMAL));//メタルスライム
		}
		// Added for every D1 ID except the demo path, so a stage that already listed this event
		// holds it twice.
		dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,				1));//身近なイベント
		if(GlobatData.getDungeonProgress() > 5) {
			// Only after progress 5; the numeric value is drawn from rndValue(1, 3) on each call,
			// so repeated builds of the same stage can differ.
			dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS01,			(uint)GlobatData.rndValue(1, 3)));
		}
	}
}
