/*
 * Static audio helpers. Sound effects are loaded from Resources by category folder and handed to
 * playSound on the GlobatData.gv() object, and music is resolved to a Resources path for its BGM
 * player. Each effect category has its own enum whose member names are the asset file names, while
 * music uses an explicit enum-to-file switch. Each play method first checks the matching sound or
 * music toggle and returns when it is off. Combat music takes two steps: randomizeCombatBGM stores
 * one pick per combat type in gv() fields, and the playCombat methods later play whatever those
 * fields hold.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds only static members and nested enums, so it is used through the type name, as in
/// audio_manager.playBGM or audio_manager.SoundList.
/// </summary>
public class audio_manager
{
    #region BGM

    //Combat
    public static BGMList[] combatNormalAry = new[]{ BGMList.BGM_COMBAT_NORMAL01, BGMList.BGM_COMBAT_NORMAL02, BGMList.BGM_COMBAT_NORMAL03, BGMList.BGM_COMBAT_NORMAL04, BGMList.BGM_COMBAT_NORMAL05, BGMList.BGM_COMBAT_NORMAL06};
    /// <summary>
    /// The normal pool above and these boss, rare boss and mission pools are what
    /// randomizeCombatBGM picks from. Any track listed here also needs a case in getBGMFile, or it
    /// resolves to the bare "BGM/" path.
    /// </summary>
    public static BGMList[] combatBossAry = new[]{ BGMList.BGM_COMBAT_BOSS01, BGMList.BGM_COMBAT_BOSS02, BGMList.BGM_COMBAT_BOSS03 };
    /// <summary>
    /// A single-entry pool, so the only in-range index is 0 and every in-range pick is
    /// BGM_COMBAT_RARE_BOSS01.
    /// </summary>
    public static BGMList[] combatRareBossAry = new[]{ BGMList.BGM_COMBAT_RARE_BOSS01 };
    public static BGMList[] combatMissionAry = new[]{ BGMList.BGM_COMBAT_MISSION01, BGMList.BGM_COMBAT_MISSION02, BGMList.BGM_COMBAT_MISSION03, BGMList.BGM_COMBAT_MISSION04, BGMList.BGM_COMBAT_MISSION05};

    #endregion

    #region SE

    /// <summary>
    /// This class is not a MonoBehaviour, so the caller must run this through StartCoroutine on one
    /// of its own components. The sound toggle is checked after the delay, so switching sound off
    /// during the wait suppresses the sound.
    /// </summary>
    public static IEnumerator playUISoundClipDelay(SoundList snd, float delay)
    {
        // WaitForSeconds counts scaled time, so a Time.timeScale below 1 stretches the delay and a
        // timeScale of 0 holds it until time runs again.
        yield return new WaitForSeconds(delay);

        playUISoundClip(snd);
    }

    public static void playUISoundClip(SoundList snd, bool loop = false)
    {

        // The toggle is read before the load, so nothing is loaded from Resources while sound is
        // off.
        if (GlobatData.GetSoundOnOff() == false)
        {
            return;
        }

        // Enum ToString gives the member name, so SoundList.Logo_keyHit loads
        // Sound/UI/Logo_keyHit. Renaming a member without renaming its asset breaks that sound.
        string soundPath = "Sound/UI/" + snd.ToString();
        // Resources.Load returns null when no asset matches the path, and that null clip is handed
        // to playSound as is.
        AudioClip clip = (AudioClip)Resources.Load(soundPath, typeof(AudioClip));
        GlobatData.gv().playSound(clip);
    }


    /// <summary>
    /// Same delayed pattern as playUISoundClipDelay, ending in the rune sound loader; it also needs
    /// StartCoroutine from a MonoBehaviour.
    /// </summary>
    public static IEnumerator playRuneSoundClipDelay(RuneSoundList snd, float delay)
    {
        yield return new WaitForSeconds(delay);

        playRuneSoundClip(snd);
    }

    public static void playRuneSoundClip(RuneSoundList snd)
    {
        if (GlobatData.GetSoundOnOff() == false)
        {
            return;
        }

        // Rune effects live under Sound/Rune, e.g. RuneSoundList.hit_dagger loads
        // Sound/Rune/hit_dagger.
        string soundPath = "Sound/Rune/" + snd.ToString();
        AudioClip clip = (AudioClip)Resources.Load(soundPath, typeof(AudioClip));
        GlobatData.gv().playSound(clip);
    }

    /// <summary>
    /// Takes a raw file name rather than an enum, so nothing checks the name at compile time. A
    /// misspelt name only shows up as a null clip from Resources.Load.
    /// </summary>
    public static void playNPCSoundClip(string snd)
    {
        if (GlobatData.GetSoundOnOff() == false)
        {
            return;
        }

        string soundPath = "Sound/BarNPC/" + snd;
        AudioClip clip = (AudioClip)Resources.Load(soundPath, typeof(AudioClip));
        GlobatData.gv().playSound(clip);
    }

    public static void playMonsterSoundClip(MonsterSoundList snd)
    {

        if (GlobatData.GetSoundOnOff() == false)
        {
            return;
        }

        // Monster names go through ToString like the others, so the non-ASCII member names must
        // match the asset file names under Sound/Monster character for character.
        string soundPath = "Sound/Monster/" + snd.ToString();
        AudioClip clip = (AudioClip)Resources.Load(soundPath, typeof(AudioClip));
        GlobatData.gv().playSound(clip);
    }

    /// <summary>
    /// Delayed wrapper for event sounds. Like the UI version, it must be started with
    /// StartCoroutine by a MonoBehaviour.
    /// </summary>
    public static IEnumerator playEventSoundClipDelay(EventSoundList snd, float delay)
    {
        yield return new WaitForSeconds(delay);

        playEventSoundClip(snd);
    }

    public static void playEventSoundClip(EventSoundList snd)
    {
        if (GlobatData.GetSoundOnOff() == false)
        {
            return;
        }

        // Event sounds load from Sound/Event, e.g. EventSoundList.event_chestOpen loads
        // Sound/Event/event_chestOpen.
        string soundPath = "Sound/Event/" + snd.ToString();
        AudioClip clip = (AudioClip)Resources.Load(soundPath, typeof(AudioClip));
        GlobatData.gv().playSound(clip);
    }

    #endregion

    #region music flow

    /// <summary>
    /// Stores one random track per combat type in the gv() fields read by the four playCombat
    /// methods. It plays nothing itself and does not check the music toggle. It must run before
    /// those methods for them to have a track, and calling it again reshuffles all four picks at
    /// once.
    /// </summary>
    public static void randomizeCombatBGM()
    {
        // The range passed to rndValue is 0 to Length - 1. With six normal tracks that is
        // rndValue(0, 5), so adding a track to a pool array widens its range without other changes
        // here.
        GlobatData.gv().combatBGM_normal = combatNormalAry[GlobatData.rndValue(0, combatNormalAry.Length - 1)];
        GlobatData.gv().combatBGM_boss = combatBossAry[GlobatData.rndValue(0, combatBossAry.Length - 1)];
        GlobatData.gv().combatBGM_rareboss = combatRareBossAry[GlobatData.rndValue(0, combatRareBossAry.Length - 1)];
        GlobatData.gv().combatBGM_mission = combatMissionAry[GlobatData.rndValue(0, combatMissionAry.Length - 1)];
    }

    /// <summary>
    /// Plays the track last stored by randomizeCombatBGM. If these fields still hold noneMusic,
    /// getBGMFile has no case for it and the path is just "BGM/".
    /// </summary>
    public static void playCombatNormalBGM()
    {
        if (GlobatData.GetMusicOnOff() == false)
        {
            return;
        }

        string soundPath = getBGMFile(GlobatData.gv().combatBGM_normal);
        GlobatData.gv().playBGM(soundPath);
    }

    /// <summary>
    /// Same steps as playCombatNormalBGM, reading the boss pick stored by randomizeCombatBGM.
    /// </summary>
    public static void playCombatBossBGM()
    {
        if (GlobatData.GetMusicOnOff() == false)
        {
            return;
        }

        string soundPath = getBGMFile(GlobatData.gv().combatBGM_boss);
        GlobatData.gv().playBGM(soundPath);
    }

    /// <summary>
    /// Same steps again, reading the single-entry rare boss pick.
    /// </summary>
    public static void playCombatRareBossBGM()
    {
        if (GlobatData.GetMusicOnOff() == false)
        {
            return;
        }

        string soundPath = getBGMFile(GlobatData.gv().combatBGM_rareboss);
        GlobatData.gv().playBGM(soundPath);
    }

    /// <summary>
    /// Same steps, reading the mission pick; this too depends on randomizeCombatBGM having run
    /// first.
    /// </summary>
    public static void playCombatMissionBGM()
    {
        if (GlobatData.GetMusicOnOff() == false)
        {
            return;
        }

        string soundPath = getBGMFile(GlobatData.gv().combatBGM_mission);
        GlobatData.gv().playBGM(soundPath);
    }

    /// <summary>
    /// Music entry that may swap the requested track. While the selected stage has an ID from 1103
    /// to 1107, a dungeon explore request plays the final cave explore track instead. Any other
    /// track or stage passes through unchanged.
    /// </summary>
    public static void playBGM(BGMList bgm)
    {
        if (GlobatData.GetMusicOnOff() == false)
        {
            return;
        }

        // A null result skips the swap and plays the requested track.
        DungeonList selectedStage = DungeonList.getDungeon(GlobatData.gv().selectedStage);
        if (selectedStage != null)
        {
            int stageID = (int)selectedStage.ID;
            // Both bounds are inclusive. Stage 1105 with BGM_DUNGEON_EXPLORE plays
            // BGM/finalCaveExplore, while stage 1102 or 1108 plays BGM/dungeonExplore.
            if (stageID >= 1103 && stageID <= 1107 && bgm == BGMList.BGM_DUNGEON_EXPLORE)
            {
                bgm = BGMList.BGM_FINAL_CAVE_EXPLORE;
            }
        }
        
        // The path is resolved only after the stage check, so the swapped track is the one looked
        // up.
        string soundPath = getBGMFile(bgm);
        GlobatData.gv().playBGM(soundPath);
    }

    /// <summary>
    /// Skips the stage-based swap in playBGM and calls the gv() object's playDirectBGM instead of
    /// its playBGM.
    /// </summary>
    public static void playDirectBGM(BGMList bgm)
    {
        if (GlobatData.GetMusicOnOff() == false)
        {
            return;
        }

        string soundPath = getBGMFile(bgm);
        GlobatData.gv().playDirectBGM(soundPath);
    }

    /// <summary>
    /// Maps each track to its file under Resources/BGM. Member names are not used, so a member can
    /// be renamed freely, but each new member needs its own case here. Example:
    /// BGM_COMBAT_RARE_BOSS01 resolves to "BGM/Rare01".
    /// </summary>
    static string getBGMFile(BGMList bgm)
    {
        string soundPath = "BGM/";
        switch (bgm)
        {
            case BGMList.BGM_COMBAT_NORMAL01:
                soundPath += "battle01";
                break;
            case BGMList.BGM_COMBAT_NORMAL02:
                soundPath += "battle02";
                break;
            case BGMList.BGM_COMBAT_NORMAL03:
                soundPath += "battle03";
                break;
            case BGMList.BGM_COMBAT_NORMAL04:
                soundPath += "battle04";
                break;
            case BGMList.BGM_COMBAT_NORMAL05:
                soundPath += "battle05";
                break;
			case BGMList.BGM_COMBAT_NORMAL06:
				soundPath += "battle06";
				break;
            case BGMList.BGM_COMBAT_BOSS01:
                soundPath += "boss01";
                break;
            case BGMList.BGM_COMBAT_BOSS02:
                soundPath += "boss02";
                break;
            case BGMList.BGM_COMBAT_BOSS03:
                soundPath += "boss03";
                break;
            case BGMList.BGM_COMBAT_RARE_BOSS01:
                soundPath += "Rare01";
                break;
            case BGMList.BGM_COMBAT_RARE_BOSS02:
                soundPath += "Rare02";
                break;
            case BGMList.BGM_COMBAT_RARE_BOSS03:
                soundPath += "Rare03";
                break;
			case BGMList.BGM_COMBAT_MISSION01:
				soundPath += "Mission01";
				break;
			case BGMList.BGM_COMBAT_MISSION02:
				soundPath += "Mission02";
				break;
			case BGMList.BGM_COMBAT_MISSION03:
				soundPath += "Mission03";
				break;
			case BGMList.BGM_COMBAT_MISSION04:
				soundPath += "Mission04";
				break;
			case BGMList.BGM_COMBAT_MISSION05:
				soundPath += "Mission05";
				break;
            case BGMList.BGM_COMBAT_RESULT:
                soundPath += "game_maoudamashii_5_town19";
                break;
            case BGMList.BGM_MAIN_MENU:
                soundPath += "mainMenu";
                break;
            case BGMList.BGM_DUNGEON_EXPLORE:
                soundPath += "dungeonExplore";
                break;
            case BGMList.BGM_STAGE_SELECT:
                soundPath += "dungeonSelect";
                break;
            case BGMList.BGM_SHOP_MENU:
                soundPath += "shopMenu";
                break;
            case BGMList.BGM_GAME_TITLE:
                soundPath += "rcTitle";
                break;
            case BGMList.BGM_THE_GATE:
                soundPath += "theGate";
                break;
            case BGMList.BGM_BAR:
                soundPath += "bar";
                break;
            case BGMList.BGM_ARENA:
                soundPath += "arena";
                break;
            case BGMList.BGM_ENDLESS_TOWER:
                soundPath += "endlessTower";
                break;
            case BGMList.BGM_STORY_BOSS:
                soundPath += "StoryBoss01";
                break;
            case BGMList.BGM_FINAL_CAVE:
                soundPath += "finalCave";
                break;
            case BGMList.BGM_FINAL_CAVE_EXPLORE:
                soundPath += "finalCaveExplore";
                break;
            // An unmapped value, such as noneMusic, logs an error and still returns the folder
            // prefix "BGM/" alone. Callers pass that to the player unchanged.
            default:
                Debug.LogError("Invalid BGM: " + bgm);
                break;
        }

        return soundPath;
    }

    /// <summary>
    /// Unlike the play methods it ignores the music toggle, so music can be stopped even when music
    /// is switched off.
    /// </summary>
    public static void stopBGM()
    {
        GlobatData.gv().stopBGM();
    }

    #endregion

    //音樂列表
    public enum BGMList
    {
        /// <summary>
        /// Unity stores inspector-set enum fields, such as playBGM.BGM, by numeric value. Inserting
        /// a member shifts every later value and changes those saved choices; adding at the end
        /// keeps them.
        /// </summary>
        noneMusic,  // no track chosen yet: the default of the GV combat BGM fields

        //Game Flow
        BGM_MAIN_MENU,
        BGM_STAGE_SELECT,
        BGM_DUNGEON_EXPLORE,

        //Combat
        BGM_COMBAT_NORMAL01,
        BGM_COMBAT_NORMAL02,
        BGM_COMBAT_NORMAL03,
        BGM_COMBAT_NORMAL04,
        BGM_COMBAT_NORMAL05,
		BGM_COMBAT_NORMAL06,
        BGM_COMBAT_BOSS01,
        BGM_COMBAT_BOSS02,
        BGM_COMBAT_BOSS03,
        BGM_COMBAT_RARE_BOSS01,
        BGM_COMBAT_RARE_BOSS02,
        BGM_COMBAT_RARE_BOSS03,
		BGM_COMBAT_MISSION01,
		BGM_COMBAT_MISSION02,
		BGM_COMBAT_MISSION03,
		BGM_COMBAT_MISSION04,
		BGM_COMBAT_MISSION05,
        BGM_COMBAT_RESULT,

        //Others
        BGM_SHOP_MENU,
        BGM_GAME_TITLE,

        BGM_THE_GATE,
        BGM_BAR,
        BGM_ARENA,
        BGM_ENDLESS_TOWER,
        BGM_STORY_BOSS,
        BGM_FINAL_CAVE,
        BGM_FINAL_CAVE_EXPLORE,
    }

    //音效列表
    public enum EventSoundList
    {
        /// <summary>
        /// Each member name is the file name under Resources/Sound/Event. Renaming a member or its
        /// asset without the other leaves playEventSoundClip with a null clip.
        /// </summary>
        event_none,
        event_messageDisplay,
        event_nextPage,
        event_godBless,
        event_good,
        event_oldStone,
        event_npc,
        explore_event_happen2,
        event_chestFound,
        event_chestOpen,
		event_question,
		event_question_msg,
        event_chestLoot,
        event_WS_paper,
        event_WS_map,
        event_altar,
        event_npcseller01,
        event_map_shard_title,
        event_map_shard_got,
        event_fewresource,
        event_trap_hpdamage,
        event_trap_trigger,
        event_godWhite,
        event_godcurse,

        //--- Monster Event Flow ---
         event_dead_body,
         event_troll_rat,
         event_troll_trade,
         event_voodoo_goblin,
         event_monster_hill_giant,
         event_monster_hill_giant_snore,
        //--- FF ---

        event_runeForgeBegin,
        event_runeForgeHit,

        //BAR
        event_secludeBar,

        //--- Monster Event Flow ---
        event_goblin_marauder,
        event_empire_soldier,
        event_orc_bandit,
        event_rareBoss,
        //--- FF ---


        event_startmsg1,
        event_startmsg2,
        event_startmsg3,
        event_add_enemy,

        event_npcseller02,
        event_npcseller03,
        event_godYellow,

        event_rogue,
        event_npcseller04,
        event_fantic,
        event_historian,
        event_expnpc,
        event_npcseller08,

        event_unknown_enemy,
        event_monster_select,
        event_leftRightPathEvent,
        event_leftRightPathChoosed,
        event_bounsAbility,
        event_stoneChesetOpen,

        event_trollRun,
        //lonely
        event_rogue_priest01,
        event_rogue_priest02,
        event_rogue_priest03,
        event_rogue_priest04,
        event_faceask,

        event_cauldron,

        event_goblin_machine,

        event_diviner,

        event_MelancholyPrincess,

        event_storyboss,
        event_goblin_overlord,

        event_orcShaman,
        monster_footsteps,
        effect_demonhowl,
        event_gnoll,
        event_lizardmanthug,

        event_SealLoop1,
        event_SealLoop2,
        event_SealWrong,
        event_SealUnlock,
        event_SealAppear,
        event_rune_circle,

        //Event SE Update
        event_search01,
        event_search02,
        event_search03,
        event_search04,
        event_cocoon,
        event_fallen,
        event_nightDemon,
        event_memory,
        event_Ajorah_01,
        event_Ajorah_02,
        event_Ajorah_03,
        event_finalCaveEnter,
        event_boss_letter,
        event_Ajorah_Summon,
        event_Ajorah_final_talk,
        event_Ajorah_run,
    }

    //怪物出現 SE
    public enum MonsterSoundList
    {
        /// <summary>
        /// Member names, including their non-ASCII parts, are the file names under
        /// Resources/Sound/Monster.
        /// </summary>
        no_sound,
        m04老鼠,
        m14哥布林技法師類,
        m33擬態怪,
        m07食屍鬼類,
        m09盜賊,
        m24小惡魔,
        m35骷顱3,
        m37幽靈鬼魂1,
        m02蛛類2,

    }

    public enum RuneSoundList
    {
        /// <summary>
        /// Member names are file names under Resources/Sound/Rune, read through ToString in
        /// playRuneSoundClip.
        /// </summary>
        no_sound,
        hit_dagger,
        attack_dagger,
        hit_bite,
        hit_slash,
        heal_heal1,
        buffer_abilityUp,
        deBuff_abilityDown,
        attack_magic_arrow,
        hit_magic01,
        attack_flaming_arrow,
        attack_frost_bolt,
        attack_energyOrb,
        attack_energyArrow,
        attack_waterBlade,
        attack_powerAttack,
        hit_powerSlash,
        attack_interrupt,
        hit_fist,
        attack_yinyang,
        attack_SpellPiercing,
        recovery01,
        hit_dash,
        hit_unarmed,
        damage_thorns,
        effect_corpse,
        effect_corpse_appear,
        effect_web_click,
        hit_crystallized,
        hit_pickaxe,
        effect_gregarious,
        effect_summon_guard,
        hit_smallpoison,
        hit_flankAttack,
        buffer_sound2,
        hit_ghostTouch,
        hit_agingTouch,
        hit_shieldBreak,
        hit_claw,
        hit_ambush,
        hit_web,
        hit_rudeAttack,
        hit_daze,
        hit_bash,
        hit_thorn,
        hit_blessblade,
        hit_shortsword,
        hit_powerAttack,
        hit_hundredFist,
        effect_hundredFist,
        effect_roar,
        hit_mace,
        effect_goblin_mine,
        deBuff_bombAdd,
        effect_blasphemy,
        effect_gamble_strike_wait,
        effect_gamble_strike_choose,
        effect_gluttony,
        effect_gluttony_wind,
        hit_examine,
        effect_devilFetus,
        effect_escape,
        effect_escape_try,
        effect_selfDestruct,
        effect_outsiderTransfer,
        effect_timeJump,
        effect_greed,
        effect_possessed,
        attack_rockBlade,
        attack_clash,
        attack_revengeBlade,
        attack_voidBlast,
        attack_thump,
        hit_backstab,
        attack_rend,
        attack_acidSpit,
        hit_axe,
        attack_Whirlwind,
        attack_rush,

        attack_poisonBolt,
        hit_elementBolt,
        heal_SoulTearing,
        hit_megaPoison,
        hit_featherArrow,
        effect_WailOfBanshee,
        hit_DiseasesClaw,
        hit_RockThrowing,
        hit_VampireBite,
        effect_Cannibalize,

        hit_gamble_strike_success,
        hit_gamble_strike_fail,
        effect_crush,
        effect_PainSuppression,
        hit_spear,
        hit_spearThrow,
        effect_swarm,
        effect_bitterCold,
        effect_freeze,
        hit_FireBreath,
        hit_Frighten,
        effect_revive,
        hit_goldDart,
        effect_healSeedRemove,
        effect_healSeedAdd,
        effect_Mucus,
        hit_empty,
        effect_bufferAddFail,

        effect_trueSeeing,
        attack_cursedBlade,
        attack_us_excited,
        hit_us_excited,
        effect_usRebuked,
        effect_usSuffering,

        effect_runeAbsorb,
        effect_despairWord,

        hit_flameSword,
        hit_ebonyStaff,
        hit_darkTooth,
        hit_lightningBayonet,
        hit_rockshellAxe,
        hit_RippleWarhammer,
        effect_tornado,
        effect_burn,
        attack_deathray,
        hit_energyslash,
        hit_Skullsplitter,
        effect_bomb_jump,
        hit_ThunderClap,
        effect_goblinGrenade,
        effect_slimeSplit,
        effect_slimeSplitDie,
        effect_crystalBlast,
        effect_healpeace,
        effect_worship,
        hit_FrostBreath,
        effect_devourMove,
        effect_devil_laughing,
        effect_rob,
        effect_Vine,
        hit_runeSeal,
        effect_hundredFistShout,
        hit_Decapitate,

        effect_cursedHeart,
        effect_timeStop,
        attack_us_conflict,
        effect_dragonFear,
        attack_beaten,
        effect_dragonRoar,
        effect_crazy,
        attack_lifeOrb,

    }

    //音效列表
    public enum SoundList
    {
        /// <summary>
        /// Member names are file names under Resources/Sound/UI. This enum backs the public sound
        /// fields of particle_sound, playSoundDelay and playSoundOnClick, which Unity saves by
        /// numeric value. Inserting a member anywhere but the end shifts the saved choices of those
        /// components.
        /// </summary>
        main_menu_Character,
        main_menu_Advenure,
        main_menu_Setting,
        main_menu_Shop,
        UI_rune_list_select,
        UI_rune_list_unselect,
        UI_rune_list_inUse,
        UI_rune_list_btn_ok,
        UI_small_circle_button,
        UI_skill_button,
        UI_metal_btn_small,
        UI_metal_btn_big,
        UI_stage_btn,
        rune_symbol_btn,
        rune_symbol_btn_incorrect,
        explore_combat_normal,
        explore_event_happen,
        effect_combat_monster_dead,
        effect_combat_win,
        particle_gold,
        effect_combat_result_victory_symbol,
        effect_combat_result_levelup_symbol,
        effect_dungeon_explore_boss_appear,
        effect_dungeon_explore_boss_shake,
        main_menu_Arena,
        Logo_Appear,
        Logo_keyHit,
        UI_paper_short,
        UI_new_stage_appear,
        UI_arena_main,

        UI_gate_btn,
        UI_buy_map,
        UI_btn_buy_rune,
        UI_stage_btn_select,
        explore_event_happen2,
        main_menu_Character2,
        combatResult_gotRune,
        main_menu_Arena2,
        UI_btn_enhance,
        Btn_LuckyChest,
        effect_arena_combat_start,
        UI_rune_enhance,
        UI_bar_info,
        effect_lucky_chest_resource_label,
        gamble_symbol_shake,
        gamble_result_zero,
        gamble_result_half,
        gamble_result_double,

        combat_btn_block,
        combat_btn_critical,
        combatLose_burn,
        combatLose_music,
        effect_ladder_arena_monster_appear,
        effect_arena_rank_value_appear,
        effect_arena_score_appear,
        effect_arena_rank_new_record,
        exp_bar,
        effect_arena_rank_up,
        combat_btn_critical_appear,
        combat_btn_block_appear,
        effect_combat_monster_dead_large,
        effect_combat_monster_dead_small,
        combat_result_got_rune,
        main_menu_info,
        effect_dungeon_explore_rare_boss_appear,
        Btn_LuckyChestMimic,
        combatResult_gotLoot,
        UI_new_dungeon_appear,
        explore_stillBufferAdd,
        GameGuideStart,
        UI_world_story_add,
        UI_buy_gem,
        UI_buy_shard,
		dungeon_explore_tap_coin,
		clear_animate,
        Btn_god,
        crystal_drop,
        god_icon_scale,
        god_selected,
        combat_raise,
        combat_raise_wait,
        UI_skill_button_cancel,
        combat_dodge,
        effect_arena_db_update,
        map_shard_fall,
        map_shard_compose,
        map_shard_complete,
        map_shard_blink,
        map_shard_appear,
        UI_new_hidden_stage_appear,
        crystal_shard_hit_big,
        crystal_shard_hit_normal,
        mine_count_down,
        mine_end,
        mine_near_end,
        mine_start,
        mine_loot,
        UI_mission_info_btn,
        effect_combat_mission_complete,
        mission_monster_is_target,
        message_center_dialog,
        goldAbilityLvUp,
        UI_buy_gem_used,
        headphone_sound,
        elementApply,
        UI_explore_loot_btn,
        effect_rune_decompose1,
        effect_rune_decompose2,
        godGift_stone,
        godGift_god,
        godGift_eye,
        godGift_bone,
        godGift_Use,
        event_chestOpenBak,
        endlessTowerEnter,
        endlessTowerFail,
        main_menu_Leaderboard,
        us_qtesnd01,
        us_qtesnd02,
        us_qtesnd03,
        us_triggersnd01,
        us_triggersnd02,
        us_triggersnd03,
        us_titleFall,
        us_nameFall,
        us_start,
        us_namescroll,
        banshee_sigh,
        talkPanelStart,
        footstep01,
        footstep02,
        rune_symbol_Discernment,
        rune_symbol_Gorgeous,
        rune_symbol_Chaos,
        rune_symbol_Calm,
        rune_symbol_Promise,
        rune_symbol_Quaint,
        us_ehance,
        rune_symbol_Glory,
        combat_otherMessage,
        combat_warning_msg,
        UI_stage_map,
        rune_symbol_Ancient,
        rune_symbol_Grandmaster,
        realityPool_light,
        potion_make,
        potion_use,
        explore_drinkPotion,
        potion_makeBtn,
        rune_symbol_Hegemony,
        rune_symbol_Mystic,
        rune_symbol_Shimmer,
        rune_symbol_Jewelry,

        effect_dungeon_explore_final_boss_appear,
        final_combat_stronger_01,
        final_combat_stronger_02,
        final_combat_dead_03,
        combat_talk,





        /// <summary>
        /// Last member, so its value moves whenever a member is inserted above it.
        /// </summary>
        no_sound





    }
}
