/*
 * Builds the setup for every area-9 dungeon ID on the `DungeonList` instance it is given, and only
 * ever appends to that instance's lists. It first applies defaults shared by every ID and a common
 * weighted event pool. A switch on `dungeon.ID` then adds each stage's name key, exp, scroll
 * background, trip cost, enemies, boss and extra events. Last, it appends the rogue monsters and,
 * once dungeon progress passes 9, the guild-quest event and monsters. Because entries are added
 * with `Add`, calling it twice on the same instance would duplicate them. A stage's contents
 * therefore depend on the order: shared pool, then the case, then the trailing additions.
 */
using UnityEngine;

/******************************************
 * Dungeon List
 ******************************************/
public partial class DungeonList
{
    #region SetDungeonInfo Method

    // ダンジョン固有の情報
    // 属性1
    private static void setDungeonInfo_D9(DungeonList dungeon)
    {
        // 属性1
        dungeon.subkeyName = "UnknownStage";
        // These four defaults are set before the switch and no case overwrites them, so every
        // area-9 ID shares this speed, 3 events, 3 combats and the ruin combat background.
        dungeon.adventureTime = explore_speed_normal;
        dungeon.eventNumber = 3;
        dungeon.combatNumber = 3;
        // The ruin background is the combat background; the per-stage `scrollBG` set in each case
        // is a separate field.
        dungeon.backgroundID = combatBackgroundID.COMBAT_BG_RUIN;

        // The NPC seller 007 entry is offered only while the player is below the level cap. At
        // exactly `MAX_PLAYER_LEVEL` the test is false and the entry is skipped.
        if (GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL)
        {
            // Like most shared entries, this one uses a second argument of 2. The ones set to 1
            // stand out in this pool.
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_NPC_SELLER_007, 2));
        }
        // 17 free curse (1)
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_FREE_CURSE_01, 2));
        // 6
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_TREASURE_CHEST_04, 1));
        // 6
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_HP_RECOVERY_01, 1));

        // 4
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_GOD_WHITE, 1));
        // 4
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_GOD_YELLOW, 1));
        // 25
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_NPC_SELLER_002, 2));
        // 25
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_NPC_SELLER_003, 2));
        // 25
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_NPC_SELLER_004, 2));
        // 17 HP trap
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_HP_TRAP, 2));
        // 17 Question
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_QUESTION_001, 2));
        // 17 FEW RESOURCE
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_FEW_RESOURCE, 1));
        // 17 Altar
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_ALTAR, 2));
        // 17 Altar
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_ALTARC, 2));
        // 17 Loot
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_LOOT_HALF, 2));

        // 17 Enemy add
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_ENEMY_ADD, 2));
        // 17 Historian
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_HISTORIAN, 2));
        // 17 Unknown enemy
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_UNKNOWN_ENEMY, 2));
        // 17 Goblin marauder
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MON_GOBLIN_MARAUDER, 2));
        // 17 Lizardman thug
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MON_LIZARDMAN_THUG, 2));

        // 17 Random select
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_RANDOM_SELECT_001, 2 ));
        // 17 Random select
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_RANDOM_SELECT_002, 2 ));

        // Everything added above is common to all IDs, including unknown ones. The cases only
        // append stage-specific data, except `STAGE_ID_D9H2`, which clears the shared event pool
        // first.
        switch ( dungeon.ID )
        {
            // ダンジョン ID
            case dungeonID.DUNGEON_ID_D9:	// Tower - Royal Army
            // The area-level ID matches no stage, so it keeps the defaults. Its `subkeyName` stays
            // "UnknownStage", and it adds no stage enemies, boss or stage events. It still gets
            // the trailing rogue and progress-gated additions.
            break;

        // Stage 1 is the only regular stage with a single map shard, weighted 20. Stages 2 to 5
        // each use two shards at 8.
        case dungeonID.STAGE_ID_D9S1:   // Forgotten Forest（忘れられた森）
            dungeon.subkeyName = "D9_S1_Name";
            // Exp rises with each regular stage: 2372, 2531, 2697, 2872, 3054. The steps are +159,
            // +166, +175 and +182. Hidden stages use a flat 1000.
            dungeon.exp = 2372;
            dungeon.scrollBG = scrollBGMap.DN_SpiderForest3;

            // トリップ消費量
            dungeon.tripCost = tripCostArray[40] * 2;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON163_ORC_CHAMPION, 23, Monster.MonsterRank.MON_RANK_ELITE ) );
            // The second constructor argument for the first three enemies of each regular stage is
            // 23, 24, 23, and the fourth is 30. This pattern repeats in stages 1 to 5.
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON130_LAMENT_TROLL, 24, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON156_GOBLIN_CAPTAIN, 23, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON198_GROSS_TICK, 30, Monster.MonsterRank.MON_RANK_NORMAL ) );
            // The boss is stored as a monster ID only, separately from `enemyList`.
            dungeon.boss = Monster.MonsterList.MON199_OGRE_PATRIARCH;

            // 出現するイベント（同じものを何度も出すため重みで調整すること！）
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_91, 20 ) );		// 地図破片
            // Each regular stage adds one travel event at 10, numbered 071 to 075 to match stages
            // 1 to 5.
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_WS_TRAVEL_071, 10 ) );
            // The `break` keeps the stage-1 data from falling into stage 2. Every case ends the
            // same way, so no two stages combine.
            break;

        // From stage 2 the shard pairs overlap with the neighbouring stage. S2 uses 91+92, S3
        // 92+93, S4 93+94 and S5 94+95, so each middle shard drops in two stages.
        case dungeonID.STAGE_ID_D9S2:   // Desolate fortress（荒廃した砦）
            dungeon.subkeyName = "D9_S2_Name";
            dungeon.exp = 2531;
            dungeon.scrollBG = scrollBGMap.DN_OrcFortress0;

            // トリップ消費量
            dungeon.tripCost = tripCostArray[41] * 2;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON165_FILTHY_VULTURE, 23, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON180_HUMAN_ROBBER, 24, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON198_GROSS_TICK, 23, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON200_BLACKFEATHER_PARROT, 30, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.boss = Monster.MonsterList.MON135_WYVERN;

            // 出現するイベント（同じものを何度も出すため重みで調整すること！）
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_91, 8 ) );	// 地図の破片01
            // With 8 + 8, map shards total 16 here against 10 for the travel event, before the
            // shared pool is counted.
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_92, 8 ) );	// 地図の破片02
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_WS_TRAVEL_072, 10 ) );
            break;

        // Here the trip cost is assigned after the enemies, unlike the other stages. The fields
        // are independent, so the order has no effect.
        case dungeonID.STAGE_ID_D9S3:   // Pale Swamp（淡色の沼）
            dungeon.subkeyName = "D9_S3_Name";
            dungeon.exp = 2697;
            dungeon.scrollBG = scrollBGMap.DN_PaleSwamp0;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON175_CENTAUR_GUARD, 23, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON160_CRAZY_GREMLIN, 24, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON200_BLACKFEATHER_PARROT, 23, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON201_SEARING_SPIDER, 30, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.boss = Monster.MonsterList.MON202_FRANTIC_EYE;

            // トリップ消費量
            dungeon.tripCost = tripCostArray[42] * 2;

            // 出現するイベント（同じものを何度も出すため重みで調整すること！）
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_92, 8 ) );	// 地図の破片02
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_93, 8 ) );	// 地図の破片03
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_WS_TRAVEL_073, 10 ) );
            break;

        case dungeonID.STAGE_ID_D9S4:   // The exclusive stronghold（独占的な要塞）
            dungeon.subkeyName = "D9_S4_Name";
            dungeon.exp = 2872;
            // Stage 4 and stage 3 both use a Pale Swamp scroll background, with different variants
            // (0 and 3).
            dungeon.scrollBG = scrollBGMap.DN_PaleSwamp3;

            // トリップ消費量
            dungeon.tripCost = tripCostArray[43] * 2;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON162_ORC_LIEUTENANT, 23, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON159_DIRE_BOAR, 24, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON100_BLAZE_LION, 23, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON203_SABER_TOOTHED_TIGER, 30, Monster.MonsterRank.MON_RANK_NORMAL ) );
            // Each regular stage's boss differs from its listed enemies. `MON135_WYVERN`, stage
            // 2's boss, appears as a normal enemy in hidden stage 4.
            dungeon.boss = Monster.MonsterList.MON204_PATHOGENER;

            // 出現するイベント（同じものを何度も出すため重みで調整すること！）
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_93, 8 ) );	// 地図の破片03
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_94, 8 ) );	// 地図の破片04
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_WS_TRAVEL_074, 10 ) );
            break;

        case dungeonID.STAGE_ID_D9S5:   // Restless land（落ち着きのない土地）
            dungeon.subkeyName = "D9_S5_Name";
            dungeon.exp = 3054;
            // The stage-5 scroll background is the only use of the `TroubledWild` set in this
            // area.
            dungeon.scrollBG = scrollBGMap.DN_TroubledWild1;

            // トリップ消費量
            dungeon.tripCost = tripCostArray[44] * 2;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON195_WRAITH, 23, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON098_ASSAULT_ZOMBIE, 24, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON152_GHAST, 23, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON205_OMINOUS_OGRE, 30, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.boss = Monster.MonsterList.MON206_LICH;

            // 出現するイベント（同じものを何度も出すため重みで調整すること！）
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_94, 8 ) );	// 地図の破片04
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MAP_SHARD_95, 8 ) );	// 地図の破片05
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_WS_TRAVEL_075, 10 ) );

            // Stage 5 is the last regular stage. The cases below are hidden stages with no
            // `tripCost` assignment.
            break;

        // Hidden stages set `dungeonType`. The regular cases leave it at whatever value the
        // instance already holds.
        case dungeonID.STAGE_ID_D9H1:	// 森の影
            dungeon.subkeyName = "D9_H1_Name";
            dungeon.exp = 1000;
            dungeon.scrollBG = scrollBGMap.DN_SpiderForest0;
            // Hidden stage 1 uses `HIDDEN_1_MAP_SHARD`. H2 and H5 use `HIDDEN_5`, and H3 and H4
            // use `HIDDEN_3`.
            dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON192_DEMON, 25, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON101_CYCLOPS, 25, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON168_EVIL_FAMILIARS, 25, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON090_MIND_DEMON, 25, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.boss = Monster.MonsterList.MON207_NIGHT_DEMON;
            break;

        case dungeonID.STAGE_ID_D9H2:	// 砦の幻影
            dungeon.subkeyName = "D9_H2_Name";
            dungeon.exp = 1000;
            dungeon.scrollBG = scrollBGMap.DN_OrcFortress2;
            // H2 is the only stage whose event list is rebuilt, as shown below.
            dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON178_HIVE_SPIDER, 25, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON124_DRYAD, 25, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON097_TREEFOLK, 25, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON208_CRYSTAL_CENTIPEDE, 25, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.boss = Monster.MonsterList.MON210_FOUL_FETUS;

            // イベント：このダンジョンの出てくるイベントを上書き
            dungeon.eventList.Clear();
            // `Clear` runs after the shared pool was filled, so every shared entry is dropped for
            // H2, including seller 007. The rune event at 100 is added to an empty list and then
            // followed by `addGeneralEvent`.
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_RUNE_ALERT_EYE, 100 ) );
            // `addGeneralEvent` must follow `Clear`; called before it, its entries would be wiped
            // too. The trailing additions after the switch still apply to H2.
            addGeneralEvent( dungeon );

            break;

        // H3 lists three regular enemies, all at the overlord rank.
        case dungeonID.STAGE_ID_D9H3:	// 幻影都市
            dungeon.subkeyName = "D9_H3_Name";
            dungeon.exp = 1000;
            dungeon.scrollBG = scrollBGMap.DN_AbandonedMine3;
            dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON153_LIZARD_WARRIOR, 25, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR, 25, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON121_LIZARD_SCOUT, 25, Monster.MonsterRank.MON_RANK_OVERLORD ) );
            // H3 and H4 share the boss `MON217_LIZARDMAN_SHAMAN`.
            dungeon.boss = Monster.MonsterList.MON217_LIZARDMAN_SHAMAN;
            break;

        // H4 reuses stage 1's scroll background, `DN_SpiderForest3`.
        case dungeonID.STAGE_ID_D9H4:
            dungeon.subkeyName = "D9_H4_Name";
            dungeon.exp = 1000;
            dungeon.scrollBG = scrollBGMap.DN_SpiderForest3;
            dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON186_HARPY_QUEEN, 25, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON170_WINGED_LIZARD, 25, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON135_WYVERN, 25, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON209_CRYSTAL_RAPTOR, 25, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.boss = Monster.MonsterList.MON217_LIZARDMAN_SHAMAN;
            break;

        case dungeonID.STAGE_ID_D9H5:	// 現界の境目
            dungeon.subkeyName = "D9_H5_Name";
            dungeon.exp = 1000;
            dungeon.scrollBG = scrollBGMap.DN_OrcFortress4;
            dungeon.dungeonType = stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD;
            // H5 is the only case that sets `targetScene`, pointing it at `scene_RealityPool`.
            // This case assigns no boss and lists five enemies.
            dungeon.targetScene = GlobatData.sceneList.scene_RealityPool;

            // 出現する敵
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON176_CLEAVER_SPIDER, 20, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON131_HELL_HOUND, 20, Monster.MonsterRank.MON_RANK_LEADER ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON196_DEATH_SPECTER, 20, Monster.MonsterRank.MON_RANK_ELITE ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON218_GLOW_SLIME, 20, Monster.MonsterRank.MON_RANK_NORMAL ) );
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON134_HELL_FLAME, 20, Monster.MonsterRank.MON_RANK_NORMAL ) );
            break;

        default:
            // An ID not handled here is only logged. Execution continues, so the dungeon keeps the
            // defaults and still gets the shared events and rogues.
            Debug.Log("UnknownStage: " + dungeon.ID);
            break;

        }


        // ローグは
        // 毎回1体出現する。。
        // 金や酸素を持っている可能性がある
        if( !GlobatData.ChkRogueRecordBit( dungeon.ID ) )
        {
            // The diamond rogue is added only while the rogue record bit for this dungeon ID is
            // unset. It disappears from the list once `ChkRogueRecordBit` reports the bit as set.
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON999_DIAMOND_ROGUE, 5, Monster.MonsterRank.MON_RANK_NORMAL ) ); // 物凄く小さな確率で出る
        }
        // The gold and shard rogues are appended for every ID with no condition, after the stage
        // enemies.
        dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON999_GOLD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL ) ); // 小さな確率で出る
        dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON999_SHARD_ROGUE, 3, Monster.MonsterRank.MON_RANK_NORMAL ) ); // 小さな確率で出る

        // This `EVENT_FEW_RESOURCE` entry comes after the switch, so it survives H2's `Clear`. For
        // other IDs the list also keeps the earlier shared entry of the same ID.
        dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_FEW_RESOURCE, 1 ) );	// 気泡
        // ギルドクエスト後半、追加イベント
        if( GlobatData.getDungeonProgress() > 9 )
        {
            // The condition means progress 10 or more. The second argument is drawn from
            // `rndValue(1, 3)` on each call and cast to `uint`, so it can differ each time this
            // method runs.
            dungeon.eventList.Add( new EventList( EventList.EventID.EVENT_MON_SELECT_BOSS09, (uint)GlobatData.rndValue( 1, 3 ) ) ); // 密偵

            // ギルドクエスト後半、追加モンスター
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON221_DWARF_WARRIOR, 10, Monster.MonsterRank.MON_RANK_NORMAL ) ); // ギルド：ドワーフ戦士
            // Both guild monsters use 10 and the normal rank. They are added only under the same
            // progress condition as the event above.
            dungeon.enemyList.Add( new Monster( Monster.MonsterList.MON222_ORC_EXILE, 10, Monster.MonsterRank.MON_RANK_NORMAL ) ); // ギルド：オーク兵亡命者
        }
    }

    #endregion
}
