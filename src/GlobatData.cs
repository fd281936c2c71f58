/*
 * Central static store for the game: constants, the PlayerPrefs key names that save code reads and
 * writes, and helpers shared across scenes. gv() creates on first use a GameObject carrying the GV
 * component, an AudioSource for background music and the AudioListener, and caches it in the
 * static go and gGV fields. gameDataInit runs the startup pass over saved data. It sets the
 * encryption keys, picks the language, caps the player level, runs one-time rune repairs, and sets
 * up the god gift shop and the endless tower. It then resets progress when needed and finally sets
 * GV.gameInitDone. The rest are small helpers for inclusive random ranges, shuffling, waits that
 * ignore timeScale, logging and screen-size queries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GlobatData {
	public const float fixedUpdateInterval = 0.02f;	// 1 unity update is 0.02 second, so AI update also call 1 time 0.02f.
	public const int MAX_ENHANCE_LEVEL = 10;	//卡片最大強化等級
	
	public const int ORIGINAL_MAX_PLAYER_LEVEL = 45;	// 原本的最大等級
	/// <summary>
	/// Static rather than const because gameDataInit raises it to ORIGINAL_MAX_PLAYER_LEVEL plus
	/// the bonus level, so code that reads it before gameDataInit runs sees 45.
	/// </summary>
	public static int MAX_PLAYER_LEVEL = ORIGINAL_MAX_PLAYER_LEVEL;
	public const int CONTINUE_SHARDS = 5;	// cost of continue shards when player die in combat
	public const int MAX_DUNGEON_NUMBER = 10;	// 最大的洞穴數目
	public const int MAP_SHARD_COST = 10;	// 購買地圖需要花費的碎片數
	public const int MAP_GEM_COST = 1;		// 購買地圖需要花費的寶石數
	public const int MAX_PURCHASE_MAP_SLOT = 10;	// 最大可購買地圖數目
	public const int INITIAL_GOLD = 300;			// 剛開始遊戲時的起始金錢
	/// <summary>
	/// 999999999 still fits in an int, whose maximum is about 2.1 billion, so a resource clamped to
	/// it can be stored with PlayerPrefs.SetInt.
	/// </summary>
	public const int MAXIMUN_RESOURCE = 999999999; // 最大的資源現量

	public const int MAX_GOD_GIFT_COUNT = 10;	// 每次戰鬥最多可裝備的祭品數目
	public const int MAX_GOD_GIFT_SHOP_COUNT = 35;	// 祭品市集每日刷新的商品
	public const int MIN_GOD_GIFT_SHOP_COUNT = 5;	// 祭品市集每日刷新的最低商品數
	public const int SYMBOLS = 6;					// QTE符號的顏色數 (SymbolType 六色)
	public const int IAP_ASK_TYPE_SHARD = 2;		// 詢問購買的頁面: 0 寶石, 1 金錢, 2 碎片 (askIAPPanel)

	/// <summary>
	/// These color tags are static fields, not const, so other code can reassign them at runtime.
	/// </summary>
	public static string PLAYER_SELF_MSG_COLOR = "[400000]";
	public static string RED_COLOR = "[FF0000]";

	public const string UnityAdsId = "UNITY_ADS_ID_PLACEHOLDER"; // Zone ID for video
	
	public const string DB_CS_USERNAME = "dcsun"; // Username for DB work

	//////////////////////
	// DB PlayerPrefs key //
	//////////////////////

	/// Settings
	public const string localize_language = "lang"; 		// 設定的語言
	
	/// history chip
	public const string world_story_god = "wsg";			// 遊戲內建立的歷史碎片圖鑑（神）
	/// <summary>
	/// The string value is what gets stored, not the constant's name. Changing a value makes
	/// existing saves read as unset under the new key, and every value in this class has to stay
	/// distinct from every other.
	/// </summary>
	public const string world_story_geography = "wsy";		// 遊戲內建立的歷史碎片圖鑑（地理）
	public const string world_story_race = "wsr";			// 遊戲內建立的歷史碎片圖鑑（種族）
	public const string world_story_legend = "wsl";			// 遊戲內建立的歷史碎片圖鑑（傳說）
	public const string world_story_travel = "wst";			// 遊戲內建立的歷史碎片圖鑑（遊蕩者）
	public const string world_story_new = "wsnew";			// 遊戲內建立的歷史碎片圖鑑（NEW!）
	
	/// monster collect
	public const string monster_collect_Beast = "mcb";		// 遊戲內建立的怪物圖鑑（野獸）
	public const string monster_collect_MagicCreature = "mcm";	// 遊戲內建立的怪物圖鑑（魔法生物）
	public const string monster_collect_Undead = "mcu";		// 遊戲內建立的怪物圖鑑（不死系）
	public const string monster_collect_Humanoid = "mch";	// 遊戲內建立的怪物圖鑑（人型生物）
	public const string monster_collect_Demon = "mcd";		// 遊戲內建立的怪物圖鑑（惡魔）
	public const string monster_collect_New = "mcnew";		// 遊戲內建立的怪物圖鑑（NEW!）
	
	/// enhance rune
	public const string rune_attack_db = "rune_attack_db";	// 遊戲內建立的強化符卡DB（攻擊系）
	public const string rune_recovery_db = "rune_recovery_db";	// 遊戲內建立的強化符卡DB（恢復系）
	public const string rune_buffer_db = "rune_buffer_db";	// 遊戲內建立的強化符卡DB（增益系）
	public const string rune_debuffer_db = "rune_debuffer_db";	// 遊戲內建立的強化符卡DB（減益系）
	public const string rune_unique_db = "rune_unique_db";	// 遊戲內建立的強化符卡DB（特殊系）
	public const string rune_db_suffix01 = "sub01";					// Rune DB key 的副碼 1
	public const string rune_db_suffix02 = "sub02";					// Rune DB key 的副碼 2
	
	/// <summary>
	/// First of six keys for the equipped card slots of set one. The play_skill2_N keys below hold
	/// a second set, and player_skillset_num stores how many sets exist.
	/// </summary>
	public const string player_skill1 = "play_skill1";		// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡）
	public const string player_skill2 = "play_skill2";		// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡）
	public const string player_skill3 = "play_skill3";		// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡）
	public const string player_skill4 = "play_skill4";		// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡）
	public const string player_skill5 = "play_skill5";		// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡）
	public const string player_skill6 = "play_skill6";		// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡）
	public const string player_skillset_num = "play_skill_setnum";	// 遊戲內建立的技能裝備組數目
	public const string player_skill21 = "play_skill2_1";	// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡／第二組）
	public const string player_skill22 = "play_skill2_2";	// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡／第二組）
	public const string player_skill23 = "play_skill2_3";	// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡／第二組）
	public const string player_skill24 = "play_skill2_4";	// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡／第二組）
	public const string player_skill25 = "play_skill2_5";	// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡／第二組）
	public const string player_skill26 = "play_skill2_6";	// 遊戲內建立的技能卡DB（玩家戰鬥中裝備的符卡／第二組）

	public const string player_god_type = "pgt";			// 玩家使用的神之女神官類型

	/// Game Data
	public const string GAME_DATA_PLAYER_LEVEL  = "GAME_DATA_PLAYER_LEVEL";	// 玩家等級
	public const string GAME_DATA_PLAYER_EXP = "GAME_DATA_PLAYER_EXP";		// 玩家經驗值
	public const string GAME_DATA_GOLD = "GAME_DATA_GOLD";		// 玩家金錢
	public const string GAME_DATA_SHARD = "GAME_DATA_SHARD";	// 玩家碎片
	public const string GAME_DATA_GEM = "GAME_DATA_GEM";		// 玩家寶石
	public const string GAME_DATA_CRYSTAL_RED = "GD_CR";		// 玩家持有的紅色水晶數量
	public const string GAME_DATA_CRYSTAL_GREEN = "GD_CG";			// 玩家持有的綠色水晶數量
	public const string GAME_DATA_CRYSTAL_BLUE = "GD_CB";			// 玩家持有的藍色水晶數量
	public const string GAME_DATA_CRYSTAL_YELLOW = "GD_CY";			// 玩家持有的黃色水晶數量
	public const string GAME_DATA_CRYSTAL_WHITE = "GD_CW";			// 玩家持有的白色水晶數量
	public const string GAME_DATA_CRYSTAL_PURPLE = "GD_CP";			// 玩家持有的紫色水晶數量
	public const string GAME_PROCESS_DUNGEON_NUMBER = "GAME_PROCESS_DUNGEON_NUMBER";	// 遊戲進度到哪個世界
	public const string Purchase_Map_List = "PM_List";			// 購買過的地圖清單
	public const string SETTING_MUSIC = "musicSwitch";			// 音樂設定開關
	public const string SETTING_SOUND = "soundSwitch";			// 音效設定開關
	public const string SETTING_SKILLNAME = "skillNameSwitch";	// 技能畫面秀名稱設定開關
	/// <summary>
	/// Twelve guide keys follow. gameDataInit checks and sets individual flags through
	/// ChkGameGuide01Bit, ChkGameGuide03Bit and SetGameGuide03Bit.
	/// </summary>
	public const string GANE_GUIDE_SWITCH_01 = "game_guide_sw_01";	// 引導開關
	public const string GANE_GUIDE_SWITCH_02 = "game_guide_sw_02";
	public const string GANE_GUIDE_SWITCH_03 = "game_guide_sw_03";
	public const string GANE_GUIDE_SWITCH_04 = "game_guide_sw_04";
	public const string GANE_GUIDE_SWITCH_05 = "game_guide_sw_05";
	public const string GANE_GUIDE_SWITCH_06 = "game_guide_sw_06";
	public const string GANE_GUIDE_SWITCH_07 = "game_guide_sw_07";
	public const string GANE_GUIDE_SWITCH_08 = "game_guide_sw_08";
	public const string GANE_GUIDE_SWITCH_09 = "game_guide_sw_09";
	public const string GANE_GUIDE_SWITCH_10 = "game_guide_sw_10";
	public const string GANE_GUIDE_SWITCH_11 = "game_guide_sw_11";
	public const string GANE_GUIDE_SWITCH_12 = "game_guide_sw_12";
	/// <summary>
	/// One first-appearance flag per dungeon. The ten keys match MAX_DUNGEON_NUMBER.
	/// </summary>
	public const string GANE_ROGUE_APPEAR_D01 = "grad01";	// 破影者第一次出現標誌
	public const string GANE_ROGUE_APPEAR_D02 = "grad02";
	public const string GANE_ROGUE_APPEAR_D03 = "grad03";
	public const string GANE_ROGUE_APPEAR_D04 = "grad04";
	public const string GANE_ROGUE_APPEAR_D05 = "grad05";
	public const string GANE_ROGUE_APPEAR_D06 = "grad06";
	public const string GANE_ROGUE_APPEAR_D07 = "grad07";
	public const string GANE_ROGUE_APPEAR_D08 = "grad08";
	public const string GANE_ROGUE_APPEAR_D09 = "grad09";
	public const string GANE_ROGUE_APPEAR_D10 = "grad10";
	
	/// Arena Data
	public const string ARENA_LADDER_HIGH_SCORE = "al_hs";		// 階梯對戰最高總分
	public const string ARENA_LADDER_HIGH_KILL = "al_hk";		// 階梯對戰最高擊殺人數
	public const string ARENA_LADDER_HIGH_GOLD = "al_hg";		// 階梯對戰最高金幣產出
	public const string ARENA_DM_HIGH_SCORE = "ad_hs";			// 生死對戰最高總分
	public const string ARENA_DM_HIGH_KILL = "ad_hk";			// 生死對戰最高擊殺人數
	public const string ARENA_DM_HIGH_GOLD = "ad_hg";			// 生死對戰最高金幣產出
	public const string ARENA_TOTAL_GOLD = "at_tg";				// 所有對戰金幣總額
	public const string ARENA_TOTAL_KILL = "at_tk";				// 所有對戰殺人總數
	public const string ARENA_PLAYER_RANK = "a_pr";				// 玩家的對戰等級
	public const string ARENA_PLAYER_RANK_EXP = "a_pre";		// 玩家的對戰經驗值
	
	public const string EXPLORE_PLAYER_RANK = "e_pr";			// 玩家的探險地圖
	
	/// Global Mission
	public const string GLOBAL_MISSION_ID = "gm_i";				// 全球任務的ID
	public const string GLOBAL_MISSION_LEVEL = "gm_l";			// 全球任務的難度
	public const string GLOBAL_MISSION_LOCATION = "gm_loc";		// 全球任務的地點
	public const string GLOBAL_MISSION_MONSTER = "gm_m";		// 全球任務的怪物
	public const string GLOBAL_MISSION_MONSTER_RANK = "gm_mr";	// 全球任務的怪物RANK
	public const string GLOBAL_MISSION_PROGRESS = "gm_p";		// 全球任務的進度
	
	/// Global ET Mission
	public const string GLOBAL_ET_MISSION_ID = "getm_i";		// 全球迷宮任務的ID
	public const string GLOBAL_ET_MISSION_MONTYPE = "getm_mt";	// 全球迷宮任務的討伐怪物類型
	public const string GLOBAL_ET_MISSION_MIN_FLOOR = "getm_mif";	// 全球迷宮任務的最低層數
	public const string GLOBAL_ET_MISSION_MAX_FLOOR = "getm_maf";	// 全球迷宮任務的最高層數
	public const string GLOBAL_ET_MISSION_PROGRESS = "getm_p";	// 全球迷宮任務的進度
	
	/// Gold Gift
	public const string GOLD_ABILITY_RED = "ga_r";			// 金 之女神官的值
	public const string GOLD_ABILITY_GREEN = "ga_g";			// 銀 之女神官的值
	public const string GOLD_ABILITY_PURPLE = "ga_p";		// 錬 之女神官的值
	public const string GOLD_ABILITY_WHITE = "ga_w";			// 白 之女神官的值
	public const string GOLD_ABILITY_YELLOW = "ga_y";		// 疋 之女神官的值
	public const string GOLD_ABILITY_BLUE = "ga_b";			// 玄 之女神官的值
	public const string GOLD_ABILITY_OLD_GOD = "ga_og";		// 甴神 之女神官的值
	
	/// 源源不竭的寶藏
	public const string EV_DB_GOBLIN_MARAUDER = "evdb_gm";	// 哥布林追跡者能否出現旗標
	public const string EV_DB_NEW_STORE_ITEM = "evdb_nsi";	// 新商店出現道具 (1:藥水 2:符卡 )
	public const string EV_DB_LV10_NEW_MONSTER = "evdb_10nm";	// 出現哪個lv10新怪物圖鑑
	public const string EV_DB_LV15_NEW_MONSTER = "evdb_15nm";	// 出現哪個lv15新怪物圖鑑
	public const string EV_DB_LV20_NEW_MONSTER = "evdb_20nm";	// 出現哪個lv20新怪物圖鑑
	public const string EV_DB_LV25_NEW_MONSTER = "evdb_25nm";	// 出現哪個lv25新怪物圖鑑
	public const string EV_DB_LV30_NEW_MONSTER = "evdb_30nm";	// 出現哪個lv30新怪物圖鑑

	public const string EV_DB_PAY_DIAMON_TOTAL_NUMBER = "evdb_pdtn";	// 累積提供幾個寶石到黑暗泉
	public const string EV_DB_PAY_DIAMON_MONSTER = "evdb_pdnm";			// 出現哪隻怪物

	///幽鬼靈藥的瘋狂冒險
	public const string EV_DB_SECLUDE_BAR_DIAMOND = "evdb_sbd";	// 幽鬼隱居所 送幾個寶石
	public const string EV_DB_DEMON_RUN_DIAMOND = "evdb_drd";	// 惡魔的逃跑 送幾個寶石
	public const string EV_DB_COCOON_DIAMOND = "evdb_ccd";		// 甴神的繭 送幾個寶石
	public const string EV_DB_CHALLENGE_DIAMOND = "evdb_c2d";	// 到底誰贏了？ 送幾個寶石
	public const string EV_DB_REALPOOL_DIAMOND = "evdb_rd";		// 現實與泡影 送幾個寶石

	public const string EV_DB_BOUNS_HP = "evdb_bb01";			// 活力 (hp)
	public const string EV_DB_BOUNS_HIT_RATE = "evdb_bb02";		// 命中 (hitrates)
	public const string EV_DB_BOUNS_DODGE = "evdb_bb03";		// 躲閃 (evade)
	public const string EV_DB_BOUNS_CRITICAL = "evdb_bb04";		// 致命 (critRate)
	public const string EV_DB_BOUNS_BLOCK = "evdb_bb05";		// 防禦 (dcn)

	public const string EV_DB_BOUNS_LEVEL = "evdb_bblv";		// 經歷 (level)

	///神的祭壇
	public const string DB_GOD_GIFT_GOD_ELDER = "dgg_ge";		// 長老神
	public const string DB_GOD_GIFT_GOD_RED = "dgg_gr";			// 熱血神
	public const string DB_GOD_GIFT_GOD_GREEN = "dgg_gg";		// 翠綠神
	public const string DB_GOD_GIFT_GOD_PURPLE = "dgg_gp";		// 疾風神
	public const string DB_GOD_GIFT_GOD_WHITE = "dgg_gw";		// 純白神
	public const string DB_GOD_GIFT_GOD_YELLOW = "dgg_gy";		// 月曜神
	public const string DB_GOD_GIFT_GOD_BLUE = "dgg_gb";		// 瀧元神

	public const string DB_GOD_GIFT_EYE_HUMAN = "dgg_eh";		// 智慧人型的眼球
	public const string DB_GOD_GIFT_EYE_OUTSIDER = "dgg_eo";	    // 遠古外神的眼球
	public const string DB_GOD_GIFT_EYE_YINYANG = "dgg_ey";		// 陰陽元素的眼球
	public const string DB_GOD_GIFT_EYE_EVIL = "dgg_ee";		// 邪惡生物的眼球
	public const string DB_GOD_GIFT_EYE_PUPIL = "dgg_ep";		// 日食月蝕的眼球
	public const string DB_GOD_GIFT_EYE_BEAST = "dgg_eb";		// 狂暴野獸的眼球
	public const string DB_GOD_GIFT_EYE_MAGIC = "dgg_em";		// 滄浪魔法的眼球

	public const string DB_GOD_GIFT_STONE_SKY = "dgg_ss";		// 天明天暗的石頭
	public const string DB_GOD_GIFT_STONE_LIGHT = "dgg_sl";		// 閃耀光遠的石頭
	public const string DB_GOD_GIFT_STONE_BLESS = "dgg_sb";		// 賜福人的石頭
	public const string DB_GOD_GIFT_STONE_STAR = "dgg_st";		// 滿天星雲的石頭
	public const string DB_GOD_GIFT_STONE_WIND = "dgg_sw";		// 狂嘯的石頭
	public const string DB_GOD_GIFT_STONE_DARK = "dgg_sd";		// 黑洞的石頭

	public const string DB_GOD_GIFT_OTHER_BONE = "dgg_ob";		// 崇高的骨頭
	public const string DB_GOD_GIFT_OTHER_DRY_SKIN = "dgg_od";	// 乾巴巴的皮
	public const string DB_GOD_GIFT_OTHER_TOOTH = "dgg_ot";		// 褐色的牙齒
	public const string DB_GOD_GIFT_OTHER_FANGS = "dgg_of";		// 陷阱猛毒的尖牙

	/// <summary>
	/// Keys built from this prefix share the "dgg_e" start with the eye keys above. A suffix
	/// beginning with h, o, y, e, p, b or m would therefore land on an eye key.
	/// </summary>
	public const string DB_GOD_GIFT_EQUIP_PREFIX = "dgg_e";		// Prefix of Equiped God Gift Index

	/// <summary>
	/// Three shop slots, each with an item, count and price key. gameDataInit treats a value of 0
	/// from getGodGiftShopItem(1) as a shop that was never stocked and generates new goods.
	/// </summary>
	public const string DB_GOD_GIFT_SHOP_ITME_01 = "dgg_si1";	 // 祭品商店的道具1
	public const string DB_GOD_GIFT_SHOP_ITME_02 = "dgg_si2";	 // 祭品商店的道具2
	public const string DB_GOD_GIFT_SHOP_ITME_03 = "dgg_si3";	 // 祭品商店的道具3
	public const string DB_GOD_GIFT_SHOP_ITEM_COUNT_01 = "dgg_sic1";	 // 祭品商店的道具1數量
	public const string DB_GOD_GIFT_SHOP_ITEM_COUNT_02 = "dgg_sic2";	 // 祭品商店的道具2數量
	public const string DB_GOD_GIFT_SHOP_ITEM_COUNT_03 = "dgg_sic3";	 // 祭品商店的道具3數量
	public const string DB_GOD_GIFT_SHOP_ITEM_PRICE_01 = "dgg_sip1";	// 祭品商店的道具1的價格
	public const string DB_GOD_GIFT_SHOP_ITEM_PRICE_02 = "dgg_sip2";	// 祭品商店的道具2的價格
	public const string DB_GOD_GIFT_SHOP_ITEM_PRICE_03 = "dgg_sip3";	// 祭品商店的道具3的價格

	///無盡的試煉
	public const string DB_ENDLESS_TOWER_CURRENT_FLOOR = "det_cf";	// 無盡試煉目前層數
	public const string DB_ENDLESS_TOWER_CURRENT_STAGE = "det_cs";	// 無盡試煉目前層數的階段
	/// <summary>
	/// Five stage monster keys for the current endless floor. Each has a matching effect key with
	/// an "e" suffix below.
	/// </summary>
	public const string DB_ENDLESS_TOWER_STAGE_01 = "det_s01";		// 無盡試煉第一階段的怪物
	public const string DB_ENDLESS_TOWER_STAGE_02 = "det_s02";		// 無盡試煉第二階段的怪物
	public const string DB_ENDLESS_TOWER_STAGE_03 = "det_s03";		// 無盡試煉第三階段的怪物
	public const string DB_ENDLESS_TOWER_STAGE_04 = "det_s04";		// 無盡試煉第四階段的怪物
	public const string DB_ENDLESS_TOWER_STAGE_05 = "det_s05";		// 無盡試煉第五階段的怪物
	public const string DB_ENDLESS_TOWER_RESPAWN_FLOOR = "det_rf";	// 無盡試煉死亡時的層數
	public const string DB_ENDLESS_TOWER_CURRENT_SCORE = "det_csc";	// 無盡試煉本次分數
	public const string DB_ENDLESS_TOWER_HIGH_SCORE = "det_hsc";	// 無盡試煉最高分數
	/// <summary>
	/// Together with DB_ENDLESS_TOWER_RESPAWN_FLOOR, this decides where a run resumes after a
	/// combat death.
	/// </summary>
	public const string DB_ENDLESS_TOWER_SAVE_SYMBOL = "det_ss";	// 無盡試煉死亡返回地城的可選層數
	/// <summary>
	/// gameDataInit reads 1 here as "left the tower by dying". It restores the respawn floor and
	/// writes 0 back.
	/// </summary>
	public const string DB_ENDLESS_TOWER_NEAR_DEAD = "det_nd";	// 無盡迷宮是否因戰鬥死亡離開
	// 碎片效果
	public const string DB_ENDLESS_TOWER_STAGE_01_EFFECT = "det_s01e";	
	public const string DB_ENDLESS_TOWER_STAGE_02_EFFECT = "det_s02e";	
	public const string DB_ENDLESS_TOWER_STAGE_03_EFFECT = "det_s03e";	
	public const string DB_ENDLESS_TOWER_STAGE_04_EFFECT = "det_s04e";	
	public const string DB_ENDLESS_TOWER_STAGE_05_EFFECT = "det_s05e";
	/// <summary>
	/// Seed used for the floor 10 boss, so a stored seed can rebuild the same boss.
	/// </summary>
	public const string DB_ENDLESS_TOWER_BOSS_RANDOM_SEED = "det_brs";	// 無盡試煉FL10的隨機種子

	/// Extra 額外功能
	/// Skin DLC
	public const string DB_SKIN_MAP_CURSOR = "dsk_mc";				// 裝備中的地圖游標皮膚
	public const string DB_SKIN_MAP_CURSOR_MISSION = "dsk_mcm";		// 裝備中的地圖游標（任務）特效
	public const string DB_SKIN_COMPASS = "dsk_c";					// 裝備中的羅盤皮膚
	public const string DB_SKIN_FLOAT_POINTER = "dsk_fp";			// 裝備中的指標皮膚
	public const string DB_SKIN_SIGIL_BUTTON = "dsk_si";			// 裝備中的印記按鈕皮膚
	public const string DB_SKIN_DIALOG = "dsk_d";					// 裝備中的對話框皮膚
	/// <summary>
	/// Read and written through EncryptedPlayerPrefs, unlike most keys here, which go through
	/// PlayerPrefs or PlayerPrefsX.
	/// </summary>
	public const string DB_CURRENT_GAME_VERSION = "dcgv";			// 目前遊戲版本

	//
	//	Long Run
	//
	public const string DB_LR_TOTAL_ADVENTURE_TIME = "dlrtat";		// 一輪遊戲的總經過時數
	public const string DB_LR_TOTAL_GOD_GIFT_USED = "dlrtggu";		// 一輪遊戲的祭品使用總數
	public const string DB_LR_TOTAL_SP_MONSTER_KILL = "dlrtsmk";	// 一輪遊戲的特別怪物擊殺總數
	public const string DB_LR_TOTAL_MISSION_FINISH = "dlrtmf";		// 一輪遊戲的心領任務(除主線外)完成總數
	public const string DB_LR_TOTAL_SHARD_GOT = "dlrtsg";			// 一輪遊戲的碎片獲得總數
	public const string DB_LR_TOTAL_CLICK_GOLD_GOT = "dlrtcgg";		// 一輪遊戲的點擊產生黃金總數
	public const string DB_LR_TOTAL_DEAD = "dlrtd";					// 一輪遊戲的戰鬥死亡總次數

	// 新符卡系統
	public const string DB_US_OWNED_SKILL = "duos";					// 玩家已持有新符卡ID
	public const string DB_US_CURRENT_SKILL = "ducs";				// 玩家裝備中的新符卡ID

	public const string DB_US_FOR_ANCIENT_SEAL = "duas";			// 給予"古老的封印"活動時，是否已領過終極符卡

	// 擊殺多個地下城內的魔王入場石台
	public const string DB_DUNGEON_FOR_ANCIENT_SEAL = "ddas";		// 擊破地下城
	public const string DB_CRYSTAL_FOR_ANCIENT_SEAL = "dcas";		// 獲得水晶

	public const string DB_STORY_MON_SEEGUL_EMPEROR = "dsmse";		// 小故事怪物 - 志古爾.貝爾拉利德是否出現搜尋
	public const string DB_STORY_MON_MELANCHOLY_PRINCESS = "dsmmp";	// 小故事怪物 - 梅蘭寇莉公主是否出現搜尋

	// 禮物碼 
	public const string DB_PREESENT_CODE_PUBLIC_USED_CODE = "dpcpuc";// 禮物碼 - 急救包+抓取次數

	public const string DB_LAST_SELECT_REGION = "dlsr";				// 最後選取的區域

	//特殊怪物 靈魂吸噬體
	public const string DB_SOULDRAINER_MONSTER = "dsm";				// 靈魂吸噬體是否已殺

	//生命水晶
	public const string DB_LIFEJEWELRY_MONSTER = "dlm";				// 生命水晶是否已殺


	public const string DB_POTION_01 = "pot01";						// 強效生命藥水

	public const string DB_POTION_02 = "pot02";						// 生命靈藥

	// 水結晶洞窟的最後
	public const string DB_FINAL_CAVE_STAGE = "dfcs";				// 是否觸發最後劇情


	public const string DB_RARE_MONSTER_APPEAR_PROB = "drmap";			// 稀有怪出現機率


	
	/// <summary>
	/// go and gGV are set together inside gv() and are not written anywhere else in the code shown.
	/// Always go through gv() rather than reading gGV directly, since gGV stays null until gv()
	/// runs once.
	/// </summary>
	private static GameObject go;
	private static GV gGV;
	private static bool randomToggle;

	/// <summary>
	/// Lazily creates and returns the shared GV. The first call builds the object, and later calls
	/// return the cached component.
	/// </summary>
	public static GV gv() {
		// Unity's overloaded == also reports a destroyed GameObject as null, so a destroyed _GVO
		// is rebuilt here with fresh component state.
		if ( go == null ) {
			Debug.LogWarning("Can't find GV, create new one");
			go = new GameObject("_GVO");
			// The AudioSource is added before GV so it can be handed to bgmSource. Looping is
			// turned on because it plays background music.
			go.AddComponent<AudioSource>();
			go.AddComponent<GV>();
			go.GetComponent<GV>().bgmSource = go.GetComponent<AudioSource>();
			go.GetComponent<GV>().bgmSource.loop = true;
			// The aspect ratio is sampled only once, at creation, so a later resolution change
			// does not update is43ratio.
			go.GetComponent<GV>().is43ratio = checkIs43Aspect();
			go.AddComponent<AudioListener>(); // only one audio listener available
			// Assigning a tag that is not defined in the project's tag list throws in Unity, so
			// the "GV" tag must exist.
			go.tag = "GV";
			// gGV is cached before gameDataInit can run below. When gameDataInit calls gv() again,
			// go is already non-null, so it returns gGV instead of building a second object.
			gGV = go.GetComponent<GV>();
			if(gGV.TEST_FLAG_COMBAT_SCENE)
			{
				// Only the test combat-scene flag triggers data init from here. Normal start-up
				// calls gameDataInit elsewhere.
				gameDataInit(false);
				audio_manager.randomizeCombatBGM();
			}
		}
		
		return gGV;
	}

	// initial all game parameter when firt time run this game
	public static void gameDataInit(bool reset = false) {
		// With reset, the language is forced first because the stored language setting is erased
		// together with everything else.
		if(reset) {
			Localization.language = "繁中";
			PlayerPrefs.DeleteAll();
		}

		PlayerPrefs.SetInt("gold", 100); // WorldManager check it.
		// The encryption keys must be assigned before any EncryptedPlayerPrefs read or write.
		// getCurrentGameVersion and setCurrentGameVersion depend on this having run.
		EncryptedPlayerPrefs.keys = new string[5] {"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5"};
		// The localized font is loaded before Localization.language is set below.
		gv().loadLocalizeFont();
		// "Unknown" is treated as "no language stored yet", and the game falls back to Traditional
		// Chinese.
		if (getLocalizeLanguage() != "Unknown") {
			Localization.language = getLocalizeLanguage();
		} else {
			Localization.language = "繁中";
		}
		Debug.Log("gameDataInit lang = " + getLocalizeLanguage());

		// initial style
		giveStory(WorldStory.WorldStoryID.WS_GOD_001);
		
		// 特定歷史碎片
		giveStory(WorldStory.WorldStoryID.WS_GOD_038);	// 蘇蘭王國．賽古爾
		giveStory(WorldStory.WorldStoryID.WS_GOD_044);	// 蘇蘭王國．諾蘇狄魯斯

		// 最大玩家等級考慮獎勵
		MAX_PLAYER_LEVEL = ORIGINAL_MAX_PLAYER_LEVEL + (int)getBounsLevel();

		// 玩家等級過多的特別處理
		if(playerLV() > MAX_PLAYER_LEVEL) {
			// Example: with no bonus, the cap is 45. A saved level of 48 gives levelMinus 3, so
			// the player gets 3 gems and is set back to level 45.
			int levelMinus = (int)(playerLV() - MAX_PLAYER_LEVEL);
			addGem(levelMinus);			
			setPlayerLV(MAX_PLAYER_LEVEL);
			// EXP is set to one point below the level-up requirement, so the bar shows nearly full
			// without triggering a level gain.
			setPlayerEXP(Player.getLevelUpExp(MAX_PLAYER_LEVEL)-1);
		}

		/// 檢查是否是 版本 1.1.3A加入機器合成符卡檢查強化不超過最大等級的需處理
		if(!ChkGameGuide03Bit(GlobatData.GameGuideList.RUNE_EXCEED_MAX_LV_CHECK)) {
			SetGameGuide03Bit(GlobatData.GameGuideList.RUNE_EXCEED_MAX_LV_CHECK);
			Rune.RuneGameList[] checkRuneArray;
			checkRuneArray = getRuneArray(Rune.RuneGameList.RUNE_GROUP_1_ATTACK);
			checkAndFixRuneLV(checkRuneArray);
			checkRuneArray = getRuneArray(Rune.RuneGameList.RUNE_GROUP_3_RECOVERY);
			checkAndFixRuneLV(checkRuneArray);
			checkRuneArray = getRuneArray(Rune.RuneGameList.RUNE_GROUP_4_BUFFER);
			checkAndFixRuneLV(checkRuneArray);
			checkRuneArray = getRuneArray(Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER);
			checkAndFixRuneLV(checkRuneArray);
			checkRuneArray = getRuneArray(Rune.RuneGameList.RUNE_GROUP_6_COMPOSE);
			checkAndFixRuneLV(checkRuneArray);			
		}

		//
		//	祭品神商店的商品
		//
		if(getGodGiftShopItem(1) == 0) {
			// Stocks the god gift shop when slot 1 has no item.
			generateGodGiftShopItem();
		}

		//
		//	無盡迷宮判斷
		//
		if(getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR) == 0) {
			// A stored current floor of 0 means the tower data was never set. The game starts at
			// floor 1, stage 1 with zero scores and builds floor 1's monsters. Otherwise,
			// initEndlessMonster restores the existing run.
			Debug.Log("First set Endless Tower DB");
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR, 1);
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 1);
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE, 0);
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE, 0);
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR, 0);
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL, 0);
			generateEndlessTowerStage(1); // generate new endless stage
		} else {
			EndlessTower.initEndlessMonster();
		}
		// Recovery after dying in the tower, handled at the next init.
		if(getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_NEAR_DEAD) == 1) {
			int respawnFloor = getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR);
			// A non-zero respawn floor is restored. Example: dying on floor 7 with respawn floor 5
			// regenerates floor 5, sets the current floor to 5 and clears the respawn floor. Here
			// the score is kept.
			if(respawnFloor != 0) {	// 大於1時
				if(respawnFloor != getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR)) {
					generateEndlessTowerStage(respawnFloor);
				}
				setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR, respawnFloor);
				setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR, 0);
			} else {	// 等於0時，表示是死在第一層的情況
				if(getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR) != 1) {
					generateEndlessTowerStage(1);
				}
				setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR, 1);
				setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE, 0);
			}
			// Both paths restart at stage 1 and clear the near-dead flag, so this recovery runs
			// once per death.
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 1);
			setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_NEAR_DEAD, 0);
		}
		
		//
		// 預先登入Game Center服務（太耗時間可以等實際用到才執行，或是自行判斷是否日後登入）
		//
		if (PlayerPrefs.GetInt(GameCenter.DONT_LOGIN_PLAY_GAME_SERVICE) != 1) {
			GameCenter.gc_Authenticate ();
		}
		
		//
		// First Play: reset all progress in player prefs
		//
		if(!ChkGameGuide01Bit(GameGuideList.GAME_GUIDE_FIRST_PLAY) || reset) { // if Game Progress = false, reset game.
			// Fresh-state branch, taken when the first-play guide bit is unset or reset is true.
			// It runs after the shop and tower setup, so those values survive it.
			Debug.Log("Reset game data");
			
			// parameters first set
			setPlayerLV(0);
			// The player level starts at 0 while the explore rank starts at 1.
			setPlayerData(GlobatData.playerData.eEXPLORE_PLAYER_RANK, 1);
			setGold(0);
			setShard(0);
			setGem(0);
			setPlayerEXP(0);
			setPlayerGod(-1);
			// Clears normal progress, then hidden-stage progress, for every dungeon key in the
			// cloud-save list. After that, dungeon 1 is unlocked.
			foreach(string key in sceneCtl_cloudSave.DBString_DungeonInt) {
				clearStageProgress(key);
			}
			foreach(string key in sceneCtl_cloudSave.DBString_DungeonInt) {
				clearHiddenStageProgress(key);
			}
			setDungeonProgress(1); // stage 1 is avalib, initail state
			// Slot 6 gets the fist card, so the player starts with one equipped card.
			setPlayerSkill(6, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_FIST); // initial state is FIST
			SetMusicOnOff(true);
			SetSoundOnOff(true);
			SetOptionOnOff(true);
			
			//game guide
			gv().gameGuide_RuneEnhance = false;
			gv().gameGuide_RuneEquip = false;

			gv().isReturnFromExplore = false;	// test return from explore

			//無盡迷宮的內容
			gv().isReturnFromEndlessTower = false;
			gv().bEndlessTowerPassFloor = false;
			gv().bEndlessTowerPassStage = false;
	
			gv().isGoFromMapPurchase = false; // reset isGoFormMapPurchase to false
			
			// Clears the adventure counters that are used for achievement checks.
			clearAdventureProgress(); // clear Adventure Progress, for Achievement check

		}

		/// Test Flag
		if(gv().TEST_FLAG_GIVE_TEST_RUNE) {
			// Test-only grant of a fixed card set and 100 blue crystals, added on every init while
			// the flag is on.
			Debug.Log("TEST_FLAG_GIVE_TEST_RUNE");
			giveRune(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST);	// 百列拳
			giveRune(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM);	// 致命一擊
			giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BOARD_SWORD);	// 直劍
			giveRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MINOR);	// 輕傷處理
			
			giveRune(Rune.RuneGameList.RUNE_HEAL_HEL_HERB);	// 哥布林草藥
			giveRune(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE);	// 閉眼等死
			giveRune(Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION);	// 腐斃蟲
			giveRune(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED);	// 軟墊
			giveRune(Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE);	// 整理繃帶
			
			giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POWER_ATTACK);	// 猛力劈砍
			giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW);	// 魔力箭
			giveRune(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON);	// 低度毒
			giveRune(Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP);	// 地刺陷阱
			giveRune(Rune.RuneGameList.RUNE_DEBUFFER_DCN_WEAK);	// 虛弱

			giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);	// 短刃
			giveRune(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE);	// 賭金打
			giveRune(Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP);	// 時光跳躍

			addCrystal(GlobatData.crystalType.CRYSTAL_BLUE, 100);
						
		}
		if(gv().TEST_FLAG_INIT_STAGE) {
			// Test-only: unlocks up to dungeon 3, sets the first three dungeons to stage 30, and
			// opens hidden stages H1, H2, H3 and H5 of dungeon 3.
			Debug.Log("TEST_FLAG_INIT_STAGE");
			setDungeonProgress(3);
			setStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D1).keyName, 30);
			setStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D2).keyName, 30);
			setStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, 30);
			setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, HiddenStageValue.H1, (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H1).dungeonType);		
			setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, HiddenStageValue.H2, (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H2).dungeonType);		
			setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, HiddenStageValue.H3, (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H3).dungeonType);		
			setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, HiddenStageValue.H5, (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H5).dungeonType);		
		}

		//補丁: 符卡爐丟失修補
		if(getStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName) == 0)
			clearStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName);
		// D6, just above, and D7 through D10 here get the same repair on every init. A stored
		// progress of 0 is rewritten through clearStageProgress, the same call the fresh-state
		// branch uses.
		if(getStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName) == 0)
			clearStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName);
		if(getStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName) == 0)
			clearStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName);
		if(getStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName) == 0)
			clearStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName);
		if(getStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName) == 0)
			clearStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName);

		// Set only after every step above, so code that waits on gameInitDone sees a finished
		// init.
		gv().gameInitDone = true;
		
		getTotalMonsterKillNumber();
	}

	// 取得目前遊戲版本
	public static string getCurrentGameVersion() {
		// Relies on EncryptedPlayerPrefs.keys, so this is only meaningful after gameDataInit has
		// run.
		return EncryptedPlayerPrefs.GetString(DB_CURRENT_GAME_VERSION);
	}
	// 設定目前遊戲版本
	public static void setCurrentGameVersion(string versionString) {
		EncryptedPlayerPrefs.SetString(DB_CURRENT_GAME_VERSION, versionString);
	}
	
	//怪物圖鑑，調用怪物ID返回DB的key
	private static string getMonsterCollectDBKey(Monster.MonsterList monID) {
		Monster mon = Monster.getMonsterByID(monID, false);
		// Each monster type has its own collection key.
		if(mon.Type == Monster.MonsterType.MONSTER_TYPE_BEAST) {
			return GlobatData.monster_collect_Beast;
		}
		else if(mon.Type == Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE) {
			return GlobatData.monster_collect_MagicCreature;
		}
		else if(mon.Type == Monster.MonsterType.MONSTER_TYPE_UNDEAD) {
			return GlobatData.monster_collect_Undead;
		}
		else if(mon.Type == Monster.MonsterType.MONSTER_TYPE_HUMANOID) {
			return GlobatData.monster_collect_Humanoid;
		}
		else if(mon.Type == Monster.MonsterType.MONSTER_TYPE_DEMON) {
			return GlobatData.monster_collect_Demon;
		}
		// A type with no branch matches nothing, so the caller gets a null key.
		Debug.LogError("Invalid monID: " + monID);
		return null;
	}
	// 是否已獲得怪物的圖鑑資訊
	public static bool checkHaveMonsterCollect(Monster.MonsterList ID) {
		// The test flag makes every monster count as collected without touching the save.
		if(gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT) return true;

		//返回此怪物圖鑑資訊是否已存在DB中
		int[] array;
		string key = getMonsterCollectDBKey(ID);
		array = PlayerPrefsX.GetIntArray(key);
		foreach (Monster.MonsterList monColl in array) {
			// Only the low 12 bits are compared. Example: a stored 0x1023 matches ID 0x023, so any
			// higher bits in stored entries do not block a match.
			int temp = (int)monColl & 0xFFF;
			if(temp == (int)ID) {
				return true;
			}
		}
		return false;
	}
	// 紀錄怪物的圖鑑資訊
	public static void giveMonsterCollect(Monster.MonsterList ID) {
		////if already have this monster collect then don't record it
		int[] array;
		string key = getMonsterCollectDBKey(ID);
		array = PlayerPrefsX.GetIntArray(key);
		// Uses the same masked comparison as checkHaveMonsterCollect, so an ID already in its type
		// list is never added twice.
		foreach (Monster.MonsterList monColl in array) {
			int temp = (int)monColl & 0xFFF;
			if(temp == (int)ID) {
				return; // if found already have it;
			}
		}
		
		// ORing with 0 leaves the ID unchanged, so the stored entry equals the plain ID.
		int test = (int)ID | (int)(0x0);
		int[] newInts = array.AddItemToArray<int>(test);
		PlayerPrefsX.SetIntArray(key, newInts);
		int[] nArry;
		nArry = PlayerPrefsX.GetIntArray(GlobatData.monster_collect_New);
		// The ID is also appended to the NEW list. That happens only on the first record, because
		// duplicates returned above.
		newInts = nArry.AddItemToArray<int>((int)ID);
		PlayerPrefsX.SetIntArray(GlobatData.monster_collect_New, newInts);
	}

	//===========================
	// 亂數
	//===========================
	// min 到 max 之間的亂數，包含 max
	public static int rndValue(int min, int max) {
		return UnityEngine.Random.Range(min, max + 1);
	}
	// 1 到 100 的骰子
	public static int dice100() {
		return rndValue(1, 100);
	}
	// n 分之一的機率
	public static bool checkChance(int n) {
		return rndValue(1, n) == 1;
	}
	// 打亂陣列或List的順序
	public static void reshuffle<T>(IList<T> list) {
		for (int i = 0; i < list.Count; i++) {
			int r = rndValue(i, list.Count - 1);
			T tmp = list[i];
			list[i] = list[r];
			list[r] = tmp;
		}
	}
	public static void reshuffleList<T>(List<T> list) {
		reshuffle(list);
	}
	// 取到小數點以下兩位
	public static float Round(float value) {
		return Mathf.Round(value * 100f) / 100f;
	}

	//===========================
	// 不受timeScale影響的等待 (StartCoroutine 使用)
	//===========================
	public static IEnumerator WaitForRealTime(float delay) {
		float endTime = Time.realtimeSinceStartup + delay;
		while (Time.realtimeSinceStartup < endTime) {
			yield return null;
		}
	}
	/// <summary>
	/// Returns the same coroutine, so callers can use either name.
	/// </summary>
	public static IEnumerator WaitForRealSeconds(float delay) {
		return WaitForRealTime(delay);
	}

	//===========================
	// Debug
	//===========================
	public static void DEBUG_LOG(string msg) {
		Debug.Log(msg);
	}
	/// <summary>
	/// Only BK_Warning goes to the warning log. Every other level is logged as a plain message.
	/// </summary>
	public static void DEBUG_LOG(debugMessageLevel level, string msg) {
		if (level == debugMessageLevel.BK_Warning) {
			Debug.LogWarning(msg);
		} else {
			DEBUG_LOG(msg);
		}
	}

	//===========================
	// 畫面大小
	//===========================
	// 主選單以UI的寬高設定
	public static void setScreenSize(int width, int height) {
		// Goes through gv(), so calling this before GV exists creates it.
		gv().fScreenWidth = width;
		gv().fScreenHeight = height;
	}
	public static float getScreenWidth() {
		return gv().fScreenWidth;
	}
	public static float getScreenHeight() {
		return gv().fScreenHeight;
	}
	// 是否為4:3的螢幕 (長邊與短邊之比接近4:3，比3:2窄)
	public static bool checkIs43Aspect() {
		float ratio = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
		return ratio < 1.4f;
	}

}
