using UnityEngine;

public partial class GlobatData
{
    
    /// <summary>
    /// Event keys in declaration order; the underlying int of each member follows its position, so
    /// inserting or reordering members changes the value of every later member.
    /// </summary>
    public enum eventDBValue
    {
        EV_GOBLIN_MARAUDER,              //Event 哥布林劫掠者
        EV_NEW_STORE_ITEM,               //即將上架 全新商品
        EV_LV10_NEW_MONSTER,             //新怪衝鋒部隊 LV10
        EV_LV15_NEW_MONSTER,             //新怪瘋狂軍團 LV15
        EV_LV20_NEW_MONSTER,             //新怪H極樂妖女 LV20
        EV_LV25_NEW_MONSTER,             //尚無新怪出現消息 LV25
        EV_LV30_NEW_MONSTER,             //尚無新怪出現消息 LV30

        EV_PAY_DIAMON_TOTAL_NUMBER,      //Event 累積儲值種㺟鑽石獎勵
        EV_PAY_DIAMON_MONSTER,           //翡翠怪獸的运气

        EV_SECLUDE_BAR_DIAMOND,          //隐居酒吧 鑽石價格設定
        EV_DEMON_RUN_DIAMOND,            //恶魔的驱赶 鑽石價格設定
        EV_COCOON_DIAMOND,               //幻境茧房 鑽石價格設定
        EV_CHALLENGE_DIAMOND,            //挑战模式 鑽石價格設定
        EV_REALPOOL_DIAMOND              //現實之淵 鑽石價格設定

    }

    /// <summary>
    /// Colour categories for gold abilities; the first six match the six crystal colours shown per
    /// rune, plus GA_OLDGOD.
    /// </summary>
    public enum goldAbilityType
    {
        GA_RED,
        GA_GREEN,
        GA_BLUE,
        GA_YELLOW,
        GA_WHITE,
        GA_PURPLE,
        GA_OLDGOD,
        GA_MAX_COUNT = 255 // the no-altar result of checkTriggerAddAbilityEvent
    }
    

    /// <summary>
    /// Language_NONE is zero, so a default-initialised field reads as no language chosen rather
    /// than as English.
    /// </summary>
    public enum localizeValue
    {
        Language_NONE,
        Language_EN,    //英語
        Language_CT,    //繁體中文
        Language_CS,    //簡體中文
        Language_Russia //俄語
    }

    public enum playerData
    {
        eEXPLORE_PLAYER_RANK    //玩家等級(EXP)
    }

    /// <summary>
    /// Scene identifiers; values are positional, so append new scenes at the end to keep existing
    /// values unchanged.
    /// </summary>
    public enum sceneList 
    {
        none,   // no target scene: the default of DungeonList.targetScene
        scene_CharacterSummary,
        scene_GameName,
        scene_Logo,
        scene_MainMenu,
        scene_StageSelect,
        scene_Adventure,
        scene_CombatScreen,
        scene_CombatResult,
        scene_Setting,
        scene_StoreList,
        scene_SubScene_IAP,
        scene_SubScene_BuyMap,
        scene_SubScene_Bar,
        scene_SubScene_RuneStore,
        scene_SubScene_Arena,
        scene_SubScene_LanguageSetting,
        scene_StoryScreen,
        scene_LoadingScreen,
        Scene_LadderArena,
        scene_SubScene_ArenaRank,
        scene_gameGuide,
        scene_runeTample,
        scene_RuneEnhanceForge,
        scene_GoldAbility,
        SubScene_UserManual,
        SubScene_Skin,
        Scene_CloudSave,
        scene_RealityPool,
        Scene_MountainHeart
    }

    /// <summary>
    /// SIGIL_END is a count marker after the last real sigil, so new sigils go before it, and loops
    /// bounded by it pick them up.
    /// </summary>
    public enum sigilType
    {
        SIGIL_ORIGINAL,
        SIGIL_DISCERNMENT,   //週年慶73折
        SIGIL_GORGEOUS,      //秋ㄙ吉器
        SIGIL_CHAOS,
        SIGIL_CALM,
        SIGIL_PROMISE,       //LV20解鎖
        SIGIL_QUAINT,        //LV20解鎖
        SIGIL_GLORY,
        SIGIL_ANCIENT,
        SIGIL_GRANDMASTER,
        SIGIL_SHIMMER,       //LV25解鎖
        SIGIL_JEWELRY,       //LV25解鎖
        SIGIL_HEGEMONY,      //西方極樂20養成儀
        SIGIL_MYSTIC,
        SIGIL_END
    }

    //***********************************************
    //01.原始裝備 / 02.鐵秘裝備 / 03.極輝裝備
    //04.混沌裝備 / 05.恬靜裝備 / 06.信仰裝備
    //07.詩意裝備 / 08.榮耀裝備 / 09.上代裝備
    //10.大師裝備 / 11.閃光裝備 / 12.珠寶裝備
    //***********************************************
    public enum skinType
    {
        /// <summary>
        /// SKIN_END marks the count of skins; keep it last so ranges that stop at it still cover
        /// every real skin.
        /// </summary>
        SKIN_ORIGINAL,
        SKIN_BLADE,     //鐵秘    ->  LV40 紋章
        SKIN_CLASSIC,   //極輝    ->  LV35 紋章
        SKIN_KNIGHT,    
        SKIN_WIZARD,
        SKIN_ELEGANT,   //恬靜    ->  LV15 紋章
        SKIN_QUAINT,    //信仰    ->  LV20 紋章
        SKIN_ACC_GLORY,     //LV25 紋章
        SKIN_ACC_ANCIENT,   //LV30 紋章
        SKIN_ACC_GRANDMASTER, //LV35 紋章
        SKIN_STARLIGHT,     //LV25 紋章
        SKIN_FEATHER,       //富二代造型 辨別武器打印聖域 羽翼
        SKIN_CLAW,          //富二代造型 辨別武器打印聖域 爪子
        SKIN_HAWKEYE,       //富二代造型 辨別武器打印聖域 鷹眼
        SKIN_SKULL,         //富二代造型 辨別武器打印聖域 骷顱
        SKIN_SALAMANDER,    //富二代造型 辨別武器打印聖域 火神
        SKIN_ACC_HEGEMONY,  //LV20 西方極樂20養成儀
        SKIN_ACC_MYSTIC,    //LV40 紋章
        SKIN_END
    }

    /// <summary>
    /// UI elements whose look changes with the selected skin.
    /// </summary>
    public enum skinableUIType
    {
        UI_MAP_CURSOR,
        UI_MAP_MISSION_CURSOR,
        UI_FLOAT_POINTER,
        UI_COMPASS,
        UI_COMPASS_POINTER,
        UI_SIGIL_BTN,
        UI_DIALOG
    }

    /// <summary>
    /// Crystal and god colours in the order that the player god number and the colour arrays read
    /// them: red, green, blue, yellow, white, purple. CRYSTAL_NONE is the -1 stored when no god is
    /// chosen. Monster data names these members as text.
    /// </summary>
    public enum crystalType
    {
        CRYSTAL_NONE = -1,
        CRYSTAL_RED,
        CRYSTAL_GREEN,
        CRYSTAL_BLUE,
        CRYSTAL_YELLOW,
        CRYSTAL_WHITE,
        CRYSTAL_PURPLE
    }

    /// <summary>
    /// Guide and one-off flags. The BIT_NN_ prefix names the saved bit word a flag lives in; the
    /// Set/Chk/ClrGameGuideNNBit switches map each member to its key and bit.
    /// </summary>
    public enum GameGuideList
    {
        GAME_GUIDE_FIRST_PLAY,
        GAME_GUIDE_FIRST_ADVENTURE,
        GAME_GUIDE_SLIDE_SELECT_AREA,
        OPTION_GUIDE_CHARACTER,
        OPTION_GUIDE_BAR,
        OPTION_GUIDE_ARENA,
        OPTION_GUIDE_SETTING,
        OPTION_GUIDE_STORE,
        OPTION_GUIDE_MAIN_MENU,
        OPTION_GUIDE_RUNE_ENHANCE,
        OPTION_GUIDE_RUNE_EQUIP,
        OPTION_GUIDE_BAR_GIVE_DIAMOND,
        OPTION_GUIDE_BAR_GIVE_SHARD,
        OPTION_GUIDE_FB_SHARE_DIAMOND,
        AD_IS_REMOVED,
        HAS_RATE_GAME,
        RUNE_EXCEED_MAX_LV_CHECK,
        GAME_GUIDE_FIRST_GOD_GIFT,
        GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK,
        GAME_GUIDE_GOD_GIFT_SHOP_BTN_HINT,
        GAME_GUIDE_GOD_GIFT_USED_IN_COMBAT,
        GOBLIN_GIFT_GIVEN,
        BOUNS_ABILITY_DIAMOND,
        GAME_GUIDE_UNLIMITED_SKILL_CUSTOM_NAME,
        SKIN_BLADE_COMPASS,
        SKIN_BLADE_POINTER,
        SKIN_CLASSIC_COMPASS,
        SKIN_CLASSIC_POINTER,
        SKIN_KNIGHT_COMPASS,
        SKIN_KNIGHT_POINTER,
        GAME_GUIDE_GOT_NEW_USKILL,
        BIT_04_YELLOW_GOD_WEAPON,
        BANSHEE_BOSS_INFO,
        BANSHEE_STAGE_INFO,
        BANSHEE_DIAMOND_01,
        BANSHEE_DIAMOND_02,
        BIT_05_RAVEN_DIE_TRIGGER,
        BIT_05_RAVEN_DIE_FINISH,
        BIT_05_NEW_ACC_SET_GLORY_CHECK,
        BIT_05_RUNE_CIRCLE_MONSTER_APPEAR,
        BIT_06_SKIN_WIZARD_COMPASS,
        BIT_06_SKIN_WIZARD_POINTER,
        BIT_06_SKIN_ELEGANT_COMPASS,
        BIT_06_SKIN_ELEGANT_POINTER,
        BIT_06_SKIN_QUAINT_COMPASS,
        BIT_06_SKIN_QUAINT_POINTER,
        BIT_06_SKIN_ACC_01_GLORY,
        BIT_06_MEMORY_SEEKER_MAP,
        BIT_07_SKIN_SIGIL_DISCERNMENT,
        BIT_07_SKIN_SIGIL_GORGEOUS,
        BIT_07_SKIN_SIGIL_CHAOS,
        BIT_07_SKIN_SIGIL_CALM,
        BIT_07_SKIN_SIGIL_PROMISE,
        BIT_07_SKIN_SIGIL_QUAINT,
        BIT_07_PRESS_SKILL_HINT,
        BIT_07_PRESS_MONSTER_SKILL_HINT,
        BIT_08_NEW_ACC_SET_ANCIENT_CHECK,
        BIT_08_NEW_ACC_SET_GRANDMASTER_CHECK,
        BIT_08_SKIN_ACC_02_ANCIENT,
        BIT_08_SKIN_ACC_03_GRANDMASTER,
        BIT_08_RUNE_CIRCLE2_MONSTER_APPEAR,
        BIT_08_RUNE_LIST_SUMMARY,
        BIT_08_SKIN_PACKAGE_Conqueror,
        BIT_08_SKIN_PACKAGE_Omniscient,
        BIT_09_SKIN_STARLIGHT_COMPASS,
        BIT_09_SKIN_FEATHER_COMPASS,
        BIT_09_SKIN_CLAW_COMPASS,
        BIT_09_SKIN_HAWKEYE_COMPASS,
        BIT_09_SKIN_SKULL_COMPASS,
        BIT_09_SKIN_SALAMANDER_COMPASS,
        BIT_09_SKIN_ACC_04_Hegemony,
        BIT_09_SKIN_ACC_05_Mystic,
        BIT_10_SKIN_STARLIGHT_POINTER,
        BIT_10_SKIN_FEATHER_POINTER,
        BIT_10_SKIN_CLAW_POINTER,
        BIT_10_SKIN_HAWKEYE_POINTER,
        BIT_10_SKIN_SKULL_POINTER,
        BIT_10_SKIN_SALAMANDER_POINTER,
        BIT_10_SKIN_SIGIL_SHIMMER,
        BIT_10_SKIN_SIGIL_JEWELRY,
        BIT_11_RUNE_CIRCLE3_MONSTER_APPEAR,
        BIT_11_D10H2_EVENT,
        BIT_11_D10H2_DIAMOND,
        BIT_11_D10H4_ELDER_GOD_GIFT,
        BIT_11_D10H4_LICH,
        BIT_11_D10H4_DIAMOND,
        BIT_11_FINAL_CAVE,
        BIT_11_FIRST_ENTER_FINAL_CAVE,
        BIT_12_DEFEAT_AJORAH,
        BIT_12_D11S2_STORY,
        BIT_12_D11S3_STORY,
        BIT_12_D11S4_STORY,
        BIT_12_POTION_UI,
        BIT_12_NEW_ACC,
        BIT_12_EMPTY_07,
        BIT_12_EMPTY_08
    }

    /// <summary>
    /// Back-button states kept on gBackbtnStack; BK_None is the default.
    /// </summary>
    public enum currentBackbtnType
    {
        BK_None,
        BK_LevelTransfer,
        BK_DialogDismiss,
        BK_ConfirmWindowDismiss,
        BK_IAPAskDismiss,
        BK_UIBack01,
        BK_UIBack02,
        BK_MonsterBook,
        BK_MonsterBookBack,
        BK_WorldStoryBack
    }

    /// <summary>
    /// Hidden stages as bit flags, one bit per stage, as the map shard events store them (1, 2, 4,
    /// 8, 16).
    /// </summary>
    public enum HiddenStageValue
    {
        NONE_FOUND = 0,
        H1 = 0x01,
        H2 = 0x02,
        H3 = 0x04,
        H4 = 0x08,
        H5 = 0x10
    }

    /// <summary>
    /// Stage bit of a dungeon: stage n is 1 << (n - 1), so shifting left by one gives the next stage.
    /// </summary>
    public enum HexValue
    {
        HEXVALUE_02 = 0x02
    }

    public enum characterAbility
    {
        CH_ABILITY_HIT_RATE,
        CH_ABILITY_DODGE,
        CH_ABILITY_CRITICAL,
        CH_ABILITY_BLOCK,
        CH_ABILITY_HP
    }

    public enum endlessTowerDB
    {
        ENDLESS_TOWER_CURRENT_FLOOR,
        ENDLESS_TOWER_CURRENT_STAGE,
        ENDLESS_TOWER_RESPAWN_FLOOR,
        ENDLESS_TOWER_CURRENT_SCORE,
        ENDLESS_TOWER_HIGH_SCORE,
        ENDLESS_TOWER_SAVE_SYMBOL,
        ENDLESS_TOWER_NEAR_DEAD,
        ENDLESS_TOWER_BOSS_RANDOM_SEED
    }

    public enum arenaData
    {
        eARENA_LADDER_HIGH_SCORE,
        eARENA_LADDER_HIGH_KILL,
        eARENA_LADDER_HIGH_GOLD,
        eARENA_DM_HIGH_SCORE,
        eARENA_DM_HIGH_KILL,
        eARENA_DM_HIGH_GOLD,
        eARENA_TOTAL_GOLD,
        eARENA_TOTAL_KILL,
        eARENA_PLAYER_RANK,
        eARENA_PLAYER_RANK_EXP
    }

    /// <summary>
    /// Kinds of the path nodes in gEventTypeList; the same numbers as sceneCtl_dungeonExplore.eventType.
    /// </summary>
    public enum NodeEventType
    {
        NET_combat = 1,
        NET_event
    }

    /// <summary>
    /// Ask types of displayIAPAskMessageDialog (0 gems, 1 gold, 2 shards).
    /// </summary>
    public enum DisplayMessageIndex
    {
        no_gold = 1
    }

    public enum debugMessageLevel
    {
        BK_Normal,
        BK_Warning
    }
}
