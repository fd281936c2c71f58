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
        GA_OLDGOD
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
}
