public partial class DungeonList
{
    static void setDungeonInfo_D10(DungeonList dungeon)
    {
        // Placeholder name kept only by DUNGEON_ID_D10 and by IDs that reach default; every stage
        // case replaces it with its own localization key.
        dungeon.subkeyName = "UnknownStage";
        dungeon.adventureTime = explore_speed_normal;
        dungeon.eventNumber = 3;
        dungeon.combatNumber = 3;
        dungeon.backgroundID = combatBackgroundID.COMBAT_BG_MOUNTAIN;
        // Seller 007 joins the base pool only while the player is below the level cap, so at max
        // level the list lacks it. H1 and H2 clear the list later, so there it is dropped at any
        // level.
        if (GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL)
        {
            dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_007, 2));
        }
		
        // Base event pool for every D10 ID. Each Add pairs an event ID with the number given as
        // second argument. H1 and H2 discard these entries with Clear, while H3, H4 and H5 keep
        // them.
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_CURSE_01, 2));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01, 1));
		
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW, 1));        
		
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_002, 2));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_003, 2));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004, 2));

        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP, 2));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001, 2));
        // FEW_RESOURCE is added here and again after the switch, so any ID whose list is not
        // cleared holds two entries for it.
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

        // Per-ID configuration. S1 to S5 differ in name, exp, scroll background, trip cost,
        // enemies, boss and map shard events. The H cases also set dungeonType and never touch
        // tripCost. A new stage ID needs its own case, or it falls to default and keeps only the
        // shared setup.
        switch (dungeon.ID)
        {
            // The dungeon-level ID adds nothing here but still receives the rogue enemies and
            // trailing events after the switch.
            case dungeonID.DUNGEON_ID_D10:
                break;

            case dungeonID.STAGE_ID_D10S1:
                dungeon.subkeyName = "D10_S1_Name";
                dungeon.exp = 3245;
                dungeon.scrollBG = scrollBGMap.DN_TroubledWild1;
                // Trip cost is twice a table entry; S1 to S5 read indices 45 to 49 in order, so S3
                // costs tripCostArray[47] * 2. Hidden stages leave tripCost as it was before the
                // call.
                dungeon.tripCost = tripCostArray[45] * 2;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON237_DOOM_BOAR, 23, Monster.MonsterRank.MON_RANK_NORMAL));
                // Each Monster entry takes a species, a number and a rank. The boss goes in
                // dungeon.boss, not in enemyList.
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON159_DIRE_BOAR, 24, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON160_CRAZY_GREMLIN, 23, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON180_HUMAN_ROBBER, 30, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.boss = Monster.MonsterList.MON238_ORC_BERSERKER;
                // S1 appends one map shard event (101) with 20. S2 to S5 instead add two
                // consecutive shard events with 8 each, moving up one per stage (101+102, 102+103,
                // 103+104, 104+105). Only S1 to S3 add a WS_TRAVEL event.
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_101, 20));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_076, 10));
                break;

            case dungeonID.STAGE_ID_D10S2:
                dungeon.subkeyName = "D10_S2_Name";
                dungeon.exp = 3444;
                dungeon.scrollBG = scrollBGMap.DN_TroubledWild3;
                dungeon.tripCost = tripCostArray[46] * 2;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON239_MUDDY_SLIME, 23, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON199_OGRE_PATRIARCH, 24, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON101_CYCLOPS, 23, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON064_HILL_GIANT, 30, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.boss = Monster.MonsterList.MON234_FROST_OGRE;
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_101, 8));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_102, 8));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_077, 10));
                break;

            case dungeonID.STAGE_ID_D10S3:
                dungeon.subkeyName = "D10_S3_Name";
                dungeon.exp = 3651;
                dungeon.scrollBG = scrollBGMap.DN_TroubledWild2;
                dungeon.tripCost = tripCostArray[47] * 2;

                // The four level-5 monsters join the pool only while isMeetRuneExploreAdventurer
                // is false; once it is true, S3 and H1 get only their regular enemies.
                if (!GlobatData.gv().isMeetRuneExploreAdventurer)   // rune 探索！冒険者
                {
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON271_GADRA, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON272_PAZZ, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON273_WARRE, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON274_SHAR, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                }

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON232_SHELL_TICK, 23, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON101_CYCLOPS, 24, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON064_HILL_GIANT, 23, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON173_TWISTED_GIANT, 30, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.boss = Monster.MonsterList.MON235_GIANT;
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_102, 8));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_103, 8));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_WS_TRAVEL_078, 10));
                break;

            case dungeonID.STAGE_ID_D10S4:
                dungeon.subkeyName = "D10_S4_Name";
                dungeon.exp = 3868;
                dungeon.scrollBG = scrollBGMap.DN_TroubledWild4;
                dungeon.tripCost = tripCostArray[48] * 2;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON139_OUTSIDER, 20, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON151_OUTSIDER_WALKER, 20, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON231_POISON_BUD_TICK, 20, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON214_FIRE_ELEMENTAL, 20, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON166_ASH_SLIME, 20, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.boss = Monster.MonsterList.MON240_LAVA_SLIME;
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_103, 8));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_104, 8));
                break;

            case dungeonID.STAGE_ID_D10S5:
                dungeon.subkeyName = "D10_S5_Name";
                dungeon.exp = 4093;
                dungeon.scrollBG = scrollBGMap.DN_GiantMountain4;
                dungeon.tripCost = tripCostArray[49] * 2;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON139_OUTSIDER, 20, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON151_OUTSIDER_WALKER, 20, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON233_SHADOW_MAGGOT, 20, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON146_EXECUTIONER, 20, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON202_FRANTIC_EYE, 20, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.boss = Monster.MonsterList.MON265_OUTSIDER_RULER;
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_104, 8));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MAP_SHARD_105, 8));
                break;

            case dungeonID.STAGE_ID_D10H1:
                dungeon.subkeyName = "D10_H1_Name";
                // Every hidden stage grants a flat 2000 exp, while S1 to S5 rise from 3245 to
                // 4093.
                dungeon.exp = 2000;
                dungeon.scrollBG = scrollBGMap.DN_GiantMountain3;
                // H1 and H5 use the 5-shard hidden type, H2 the 1-shard type, and H3 and H4 the
                // 3-shard type.
                dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;
                
                if (!GlobatData.gv().isMeetRuneExploreAdventurer)   // rune 探索！冒険者
                {
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON271_GADRA, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON272_PAZZ, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON273_WARRE, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                    dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON274_SHAR, 5, Monster.MonsterRank.MON_RANK_NORMAL));
                }

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON136_ORC_SOULPRIEST, 25, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON101_CYCLOPS, 25, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON168_EVIL_FAMILIARS, 25, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON090_MIND_DEMON, 25, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.boss = Monster.MonsterList.MON236_GIANT_MAGE;

                // Clear removes the whole base pool, including the level-dependent seller. H1's
                // events are then the rune life orb, whatever addGeneralEvent appends, and the
                // entries added after the switch. The order matters: calling addGeneralEvent
                // before Clear would lose what it added.
                dungeon.eventList.Clear();
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_LIFE_ORB, 100));
                addGeneralEvent(dungeon);
                break;

            case dungeonID.STAGE_ID_D10H2:
                dungeon.subkeyName = "D10_H2_Name";
                dungeon.exp = 2000;
                dungeon.scrollBG = scrollBGMap.DN_AbandonedMine2;
                dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;

                // H2 lists three enemies and assigns no boss, so dungeon.boss keeps whatever value
                // it held before this method ran.
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON232_SHELL_TICK, 33, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON231_POISON_BUD_TICK, 33, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON242_WYRM, 34, Monster.MonsterRank.MON_RANK_NORMAL));

                // H2 also replaces the base pool. Its list ends as these three events plus the
                // FEW_RESOURCE entry appended after the switch. It is the only ID excluded from
                // the BOSS10 block below.
                dungeon.eventList.Clear();
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01, 1));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP, 2));
                dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 2));
                break;

            case dungeonID.STAGE_ID_D10H3:
                dungeon.subkeyName = "D10_H3_Name";
                dungeon.exp = 2000;
                dungeon.scrollBG = scrollBGMap.DN_AbandonedMine4;
                dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON246_CRYSTAL_PHASER, 25, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON136_ORC_SOULPRIEST, 25, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON121_LIZARD_SCOUT, 25, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.boss = Monster.MonsterList.MON243_HELL_WRAITH;
                break;

            case dungeonID.STAGE_ID_D10H4:
                dungeon.subkeyName = "D10_H4_Name";
                dungeon.exp = 2000;
                dungeon.scrollBG = scrollBGMap.DN_PaleSwamp4;
                dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON230_INCANTATION_TICK, 25, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON170_WINGED_LIZARD, 25, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON135_WYVERN, 25, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON209_CRYSTAL_RAPTOR, 25, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.boss = Monster.MonsterList.MON244_ARCHLICH;
                break;

            case dungeonID.STAGE_ID_D10H5:
                dungeon.subkeyName = "D10_H5_Name";
                dungeon.exp = 2000;
                dungeon.scrollBG = scrollBGMap.DN_AbandonedMine1;
                dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;
                // Only H5 sets targetScene. Its boss is the same species as its last regular
                // enemy.
                dungeon.targetScene = GlobatData.sceneList.Scene_MountainHeart;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON241_CHLORELLA_SLIME, 33, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON248_CRYSTAL_DASHER, 33, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON245_CRYSTAL_ALLOSAURUS, 34, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.boss = Monster.MonsterList.MON245_CRYSTAL_ALLOSAURUS;
                break;

            default:
                // An unrecognised ID is only logged and the method carries on. The object keeps
                // the default name and base events and gets the shared rogue enemies, but no stage
                // enemies or boss.
                UnityEngine.Debug.Log("UnknownStage: " + dungeon.ID);
                break;
        }

        // The diamond rogue is added only while the record bit for this dungeon ID is clear; while
        // the bit is set, this method leaves it out.
        if (!GlobatData.ChkRogueRecordBit(dungeon.ID))
        {
            dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE, 5, Monster.MonsterRank.MON_RANK_NORMAL));
        }

        // Gold and shard rogues are added for every ID, including the dungeon-level one and
        // unknown ones.
        dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL));
        dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON999_SHARD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL));

        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 1));

        // Once the Ajorah game-guide bit is set, every ID except H2 gains the BOSS10 selection
        // event and two level-10 monsters. The event's number comes from GlobatData.rndValue(1,
        // 3), so it can differ between calls for the same stage.
        if (GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH) && dungeon.ID != dungeonID.STAGE_ID_D10H2)
        {
            dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_BOSS10, (uint)GlobatData.rndValue(1, 3)));
            dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON249_BLOODLINES_ORC, 10, Monster.MonsterRank.MON_RANK_NORMAL));
            dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON250_WHITE_ELF_MAGE, 10, Monster.MonsterRank.MON_RANK_NORMAL));
        }
    }

    /// <summary>
    /// Fills a DungeonList for dungeon 11 and its stages with the same steps as D10: defaults, one
    /// event pool, then a per-ID switch. Here every ID, including the dungeon-level and unknown
    /// ones, becomes STAGE_TYPE_FINAL_CAVE. There is no level check, no Clear, and nothing is added
    /// after the switch, so no rogue monsters appear.
    /// </summary>
    static void setDungeonInfo_D11(DungeonList dungeon)
    {
        dungeon.subkeyName = "UnknownStage";
        dungeon.adventureTime = explore_speed_normal;
        dungeon.eventNumber = 3;
        // Two combats per run instead of D10's three; the event count stays at 3.
        dungeon.combatNumber = 2;
        dungeon.backgroundID = combatBackgroundID.COMBAT_BG_CAVE02;
        // Every event in this pool is added with 1. No stage case adds or removes events, so S1 to
        // S5 share this exact list.
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_UNKNOWN_ENEMY, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RANDOM_SELECT_001, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_RANDOM_SELECT_002, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_GHOST_JELLYFISH, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_002_CAULDRON, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_SAND_TRAP, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_FORZEN_TRAP, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_BLADE_TRAP, 1));
        dungeon.eventList.Add(new EventList(EventList.EventID.EVENT_ET_SELECT_004_CAULDRON2, 1));

        // Set before the switch, so it also applies to DUNGEON_ID_D11 and to IDs that reach
        // default.
        dungeon.dungeonType = stageType.STAGE_TYPE_FINAL_CAVE;

        switch (dungeon.ID)
        {
            case dungeonID.DUNGEON_ID_D11:
                break;

            case dungeonID.STAGE_ID_D11S1:
                dungeon.subkeyName = "DFinal_S1_Name";
                // Final stages give 0 exp and cost 0 to enter. Every S case sets both values
                // itself, unlike D10's hidden stages, which leave tripCost untouched.
                dungeon.exp = 0;
                dungeon.scrollBG = scrollBGMap.DN_AbandonedMine1;
                dungeon.tripCost = 0;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON140_HELL_BEAST, 10, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON141_DEATH_CLAW, 10, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON142_GHOST_JELLYFISH, 10, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.boss = Monster.MonsterList.MON149_DEATHBRINGER;
                break;

            case dungeonID.STAGE_ID_D11S2:
                dungeon.subkeyName = "DFinal_S2_Name";
                dungeon.exp = 0;
                dungeon.scrollBG = scrollBGMap.DN_PaleSwamp4;
                dungeon.tripCost = 0;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON143_BONE_PILLAR, 10, Monster.MonsterRank.MON_RANK_ELITE));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON144_WATCHER, 10, Monster.MonsterRank.MON_RANK_ELITE));
                // S2 to S5 each add two enemies of a shared rank before the boss; only S1 and S5
                // mix in other combinations.
                dungeon.boss = Monster.MonsterList.MON262_VARIED_TIKUI;
                break;

            case dungeonID.STAGE_ID_D11S3:
                dungeon.subkeyName = "DFinal_S3_Name";
                dungeon.exp = 0;
                dungeon.scrollBG = scrollBGMap.DN_AbandonedMine4;
                dungeon.tripCost = 0;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON145_KILLER_JOKER, 10, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON146_EXECUTIONER, 10, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.boss = Monster.MonsterList.MON263_VARIED_BLADER;
                break;

            case dungeonID.STAGE_ID_D11S4:
                dungeon.subkeyName = "DFinal_S4_Name";
                dungeon.exp = 0;
                dungeon.scrollBG = scrollBGMap.DN_AbandonedMine3;
                dungeon.tripCost = 0;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON147_ENCHANTER, 10, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON148_CURSED_SOLDIER, 10, Monster.MonsterRank.MON_RANK_OVERLORD));
                dungeon.boss = Monster.MonsterList.MON264_FALLEN_EYE;
                break;

            case dungeonID.STAGE_ID_D11S5:
                dungeon.subkeyName = "DFinal_S5_Name";
                dungeon.exp = 0;
                dungeon.scrollBG = scrollBGMap.DN_AbandonedMine2;
                dungeon.tripCost = 0;

                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON150_SHIELD_BEAST, 10, Monster.MonsterRank.MON_RANK_LEADER));
                dungeon.enemyList.Add(new Monster(Monster.MonsterList.MON269_BLOOD_ELEMENT, 10, Monster.MonsterRank.MON_RANK_NORMAL));
                dungeon.boss = Monster.MonsterList.MON270_CLONE_AJORAH;
                break;

            default:
                // Unknown IDs are logged and get only the shared setup: no enemies, no boss and
                // the placeholder name.
                UnityEngine.Debug.Log("UnknownStage: " + dungeon.ID);
                break;
        }
    }

    /// <summary>
    /// Returns the localized name of a hidden stage. It turns a dungeon name key and H1 to H5 into
    /// a flat index into hiddenMapNameArray, with five slots per dungeon starting at D3. Only D3 to
    /// D10 are mapped.
    /// </summary>
    public static string getHiddenMapName(string dungeonKey, GlobatData.HiddenStageValue value)
    {
        // starting index of the dungeon H1
        int map = 0;

        // starting index of the hidden stage H1, H2, H3, H4, H5
        int startingIndex = 0;

        // Block start grows by 5 per dungeon. An unknown key logs an error and leaves map at 0, so
        // the lookup lands in the D3 block instead of stopping.
        switch (dungeonKey)
        {
            case "D3_Name": map = 0; break;
            case "D4_Name": map = 5; break;
            case "D5_Name": map = 10; break;
            case "D6_Name": map = 15; break;
            case "D7_Name": map = 20; break;
            case "D8_Name": map = 25; break;
            case "D9_Name": map = 30; break;
            case "D10_Name": map = 35; break;
            default: UnityEngine.Debug.LogError("Invalid dungeonKey: " + dungeonKey); break;
        }
        // H1 to H5 map to offsets 0 to 4. A value outside these cases leaves 0, the H1 slot.
        switch (value)
        {
            case GlobatData.HiddenStageValue.H1: startingIndex = 0; break;
            case GlobatData.HiddenStageValue.H2: startingIndex = 1; break;
            case GlobatData.HiddenStageValue.H3: startingIndex = 2; break;
            case GlobatData.HiddenStageValue.H4: startingIndex = 3; break;
            case GlobatData.HiddenStageValue.H5: startingIndex = 4; break;
        }

        // Example: "D5_Name" with H3 gives 10 + 2 = 12, so hiddenMapNameArray[12] goes to
        // Localization.Get. "D10_Name" with H5 gives 35 + 4 = 39, the highest index this method
        // can produce.
        return Localization.Get(hiddenMapNameArray[map + startingIndex]);
    }

    /// <summary>
    /// Finds the dungeonID of a hidden stage by arithmetic rather than a table. Each dungeon from
    /// D3 to D10 starts 11 values after the previous one, and H1 to H5 sit 6 to 10 past that start.
    /// </summary>
    public static dungeonID getHiddenMapID(string dungeonKey, GlobatData.HiddenStageValue value)
    {
        // starting index of the dungeon
        int map = 0;

        // offset of the hidden stage H1, H2, H3, H4, H5
        int startingIndex = 0;

        // Starts run 23, 34, and so on up to 100, a stride of 11. An unknown key logs an error and
        // keeps 0.
        switch (dungeonKey)
        {
            case "D3_Name": map = 23; break;
            case "D4_Name": map = 34; break;
            case "D5_Name": map = 45; break;
            case "D6_Name": map = 56; break;
            case "D7_Name": map = 67; break;
            case "D8_Name": map = 78; break;
            case "D9_Name": map = 89; break;
            case "D10_Name": map = 100; break;
            default: UnityEngine.Debug.LogError("Invalid dungeonKey: " + dungeonKey); break;
        }
        // With an unknown key, the result is just the offset, 6 to 10.
        switch (value)
        {
            case GlobatData.HiddenStageValue.H1: startingIndex = 6; break;
            case GlobatData.HiddenStageValue.H2: startingIndex = 7; break;
            case GlobatData.HiddenStageValue.H3: startingIndex = 8; break;
            case GlobatData.HiddenStageValue.H4: startingIndex = 9; break;
            case GlobatData.HiddenStageValue.H5: startingIndex = 10; break;
        }

        // The sum is cast to dungeonID with no range check. Example: "D10_Name" with H1 gives 100
        // + 6 = 106, and "D3_Name" with H5 gives 23 + 10 = 33. The result depends on the numeric
        // values of the dungeonID members, so changing those values changes which stage is
        // returned.
        return (dungeonID)(map + startingIndex);
    }
}
