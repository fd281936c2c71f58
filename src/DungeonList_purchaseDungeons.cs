/*
 * Builds a fully populated DungeonList for one purchasable map, chosen by a purchaseDungeonID.
 * getPurchaseDungeon first writes shared defaults: adventure time, three event slots, three combat
 * slots, zero trip cost, the localization key and the purchase stage type. A switch then fills
 * each ID's background art, scroll background, base experience, event entries, enemy roster, boss
 * or target scene, rarity and difficulty, and some cases override the defaults. After the switch,
 * experience is tripled for every ID. For all IDs except PD_53 and PD_54, a dice roll may then
 * append extra monsters gated by player level. Each call returns a new object with its own lists,
 * so callers can change the result without affecting later calls.
 */
using UnityEngine;

using System.Collections.Generic;

public partial class DungeonList
{
    /// <summary>
    /// Static factory that never returns null. pd is created before the switch and returned at the
    /// end, even for an ID that no case handles, so callers always get an object whose two lists
    /// exist.
    /// </summary>
    public static DungeonList getPurchaseDungeon(purchaseDungeonID ID)
    {
        // A new instance on every call, so a returned dungeon shares no list or Monster object
        // with one built by an earlier call for the same ID.
        var pd = new DungeonList();
        // Both lists must exist before the switch, because every case, the level-conditional
        // branches and the bonus roll after the switch call Add on them directly.
        pd.enemyList = new List<Monster>();
        pd.eventList = new List<EventList>();
        // The normal exploration time comes from the shared explore_speed_normal. No case in the
        // switch writes adventureTime, so this value, or the test value below, is what the caller
        // receives.
        pd.adventureTime = explore_speed_normal;
		// When TEST_FLAG_BUY_MAP is set on the global data, every bought map gets adventureTime 5
		// in place of the normal speed, whatever the ID.
		if ( GlobatData.gv().TEST_FLAG_BUY_MAP )
		{
			pd.adventureTime = 5;
		}
		// Three events and three combats are the baseline. They are written before the switch so
		// that a case can override them, as PD_11 does (5 events, 0 combats) and PD_54 does (4
		// combats). Moving these lines below the switch would wipe those overrides.
		pd.eventNumber = 3;
		pd.combatNumber = 3;
		// Bought maps carry no trip cost, and no case changes it.
		pd.tripCost = 0;

		// Stored on the object so the code after the switch can tell which dungeon was built, as
		// the bonus-monster check does for PD_53 and PD_54.
		pd.purchaseID = ID;
		// The key is the enum member name plus a suffix, so STAGE_ID_PD_07 yields
		// "STAGE_ID_PD_07_NAME". Renaming an enum member changes the key, and the localization
		// data then needs a matching entry.
		pd.keyName = ID.ToString() + "_NAME";			//Enter the key name of dungeon name for localization.
		// Set before the switch, so even an unknown ID comes back typed as a purchase stage.
		pd.dungeonType = stageType.STAGE_TYPE_PURCHASE;

        // Logged on every request, including IDs that end in the error branch below.
        Debug.Log("getPurchaseDungeon: " + ID);

		// Each case sets background, scroll background, base exp (tripled later), events, enemies,
		// rarity and difficulty. Most cases name a boss. PD_18, 21, 28, 31, 35 and 38 set
		// targetScene to the combat screen instead, and PD_32 routes to the rune enhance forge.
		// PD_33 sets neither boss nor targetScene, leaving both at whatever the object starts
		// with. Across the cases rarity runs from 1 to 5 and difficulty from 1 to 6.
		switch( ID )
		{
            // PD_01 is the lowest tier, with rarity 1 and difficulty 1. Its base exp of 120
            // becomes 360 after the tripling at the end. The boss, the giant rat, is also one of
            // its regular enemies.
            case purchaseDungeonID.STAGE_ID_PD_01:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_BAR;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress3;
                pd.exp = 120;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01, 1));
				// PD_01 and PD_02 are the only cases that pass 2 as the second argument to a
				// FEW_RESOURCE entry; every other entry of that event passes 1.
				pd.eventList.Add (new EventList(EventList.EventID.EVENT_FEW_RESOURCE,2));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON001_RAT));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON002_GIANT_RAT));
                pd.boss = Monster.MonsterList.MON002_GIANT_RAT;
			    pd.mRarity = 1;
			    pd.mDifficulty = 1;
			break;

            case purchaseDungeonID.STAGE_ID_PD_02:
                // PD_02 mirrors PD_01's events and tier with a kobold roster. It gives 150 base
                // exp, 450 after tripling.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_WILDERNESS01;
			    pd.scrollBG = scrollBGMap.DN_GiantMountain2;
                pd.exp = 150;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01, 1));
				pd.eventList.Add (new EventList(EventList.EventID.EVENT_FEW_RESOURCE,2));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON010_KOBOLD));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON011_KOBOLD_PIONEER));
                pd.boss = Monster.MonsterList.MON011_KOBOLD_PIONEER;
			    pd.mRarity = 1;
			    pd.mDifficulty = 1;
			break;

            case purchaseDungeonID.STAGE_ID_PD_03:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_WILDERNESS02;
			    pd.scrollBG = scrollBGMap.DN_SpiderForest0;
                // PD_03 uses the same two event kinds as the first cases but with the third chest.
                // Its boss, the goblin warrior, is not among its regular enemies, which raises
                // difficulty to 4.
                pd.exp = 500;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03, 1));
				pd.eventList.Add (new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON036_GOBLIN_SCOUT));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON037_GOBLIN_SHAMAN));
                pd.boss = Monster.MonsterList.MON043_GOBLIN_WARRIOR;
			    pd.mRarity = 1;
			    pd.mDifficulty = 4;
			break;

            case purchaseDungeonID.STAGE_ID_PD_04:
                // PD_04 has a single regular enemy type, and the boss is that enemy's giant
                // variant.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_CAVE01;
			    pd.scrollBG = scrollBGMap.DN_SpiderForest2;
                pd.exp = 500;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03, 1));
				pd.eventList.Add (new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON027_CAVE_SPIDER));
                pd.boss = Monster.MonsterList.MON028_GIANT_CAVE_SPIDER;
			    pd.mRarity = 1;
			    pd.mDifficulty = 3;
			break;

            case purchaseDungeonID.STAGE_ID_PD_05:
                // PD_05 has the highest difficulty of the rarity-1 group (5) and the fourth
                // treasure chest.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_SWAMP;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp3;
                pd.exp = 600;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04, 1));
				pd.eventList.Add (new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON053_BITING_LEECH));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON072_BRAIN_LEECH));
                pd.boss = Monster.MonsterList.MON095_SWOOP_LEECH;
			    pd.mRarity = 1;
			    pd.mDifficulty = 5;
			break;

            case purchaseDungeonID.STAGE_ID_PD_06:
                // PD_06 fields three regular enemy types and a boss that is none of them.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_WILDERNESS03;
			    pd.scrollBG = scrollBGMap.DN_TroubledWild0;
                pd.exp = 600;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03, 1));
				pd.eventList.Add (new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON039_LION));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON038_CARTER_VULTURE));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON041_MOON_WOLF));
                pd.boss = Monster.MonsterList.MON049_WAR_BOAR;
			    pd.mRarity = 1;
			    pd.mDifficulty = 4;
			break;

            case purchaseDungeonID.STAGE_ID_PD_07:
                // PD_07 has only bats: the single regular enemy and the boss are the same monster.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_CAVE02;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine4;
                pd.exp = 600;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01, 1));
				pd.eventList.Add (new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON021_BAT));
                pd.boss = Monster.MonsterList.MON021_BAT;
			    pd.mRarity = 1;
			    pd.mDifficulty = 3;
			break;

            case purchaseDungeonID.STAGE_ID_PD_08:
                // PD_08 opens the rarity-2 group. Its events are NPC-driven rather than chests or
                // resources.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_ARENA;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress1;
                pd.exp = 800;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HISTORIAN,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,1));
				// The third seller event is added only while the player is strictly below
				// MAX_PLAYER_LEVEL. A player exactly at the maximum gets a two-entry event list
				// here.
				if ( GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL )
				{
					pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_005,1));
				}
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON014_VECTOR_MOSQUITO));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON011_KOBOLD_PIONEER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON012_GREEN_GREMLIN));
                pd.boss = Monster.MonsterList.MON018_AGED_GHOST;
			    pd.mRarity = 2;
			    pd.mDifficulty = 2;
			break;

            case purchaseDungeonID.STAGE_ID_PD_09:
                // PD_09 and PD_10 share exp 900, the same three events, familiars as first enemy,
                // rarity 2 and difficulty 5. They differ only in their second enemy and their
                // boss.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER02;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress4;
                pd.exp = 900;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON059_FAMILIARS));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON046_VOODOO_GOBLIN));
                pd.boss = Monster.MonsterList.MON090_MIND_DEMON;
			    pd.mRarity = 2;
			    pd.mDifficulty = 5;
			break;

            case purchaseDungeonID.STAGE_ID_PD_10:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_GiantMountain4;
                pd.exp = 900;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON059_FAMILIARS));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON076_DOOM_BAT));
                pd.boss = Monster.MonsterList.MON102_SUCCUBUS;
			    pd.mRarity = 2;
			    pd.mDifficulty = 5;
			break;
			
			// PD_11 adds no regular enemies and sets combatNumber to 0 and eventNumber to 5, with
			// one FEW_RESOURCE entry. It still names a boss. Its enemyList stays empty unless the
			// bonus roll after the switch appends monsters.
			case purchaseDungeonID.STAGE_ID_PD_11:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_DUNGEON;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 200;
				// These overrides hold only because the defaults were written before the switch
				// began.
				pd.eventNumber = 5;
				pd.combatNumber = 0;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
                pd.boss = Monster.MonsterList.MON999_GOLD_ROGUE;
			    pd.mRarity = 2;
			    pd.mDifficulty = 1;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_12:
                // PD_12 has two regular enemies and the mushroom chief as boss, at difficulty 3.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_CAVE03;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine2;
                pd.exp = 300;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON034_MUSHROOM_MAN));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON014_VECTOR_MOSQUITO));
                pd.boss = Monster.MonsterList.MON035_MUSHROOM_CHIEF;
			    pd.mRarity = 2;
			    pd.mDifficulty = 3;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_13:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_DUNGEON;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress3;
                pd.exp = 900;
               	// PD_13 is the first case with an HP trap event, paired with the fourth chest. The
               	// golem roster ends in a stone golem boss.
               	pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON051_FLESH_GOLEM));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON068_IRON_GOLEM));
                pd.boss = Monster.MonsterList.MON099_STONE_GOLEM;
			    pd.mRarity = 2;
			    pd.mDifficulty = 5;
			break;
			case purchaseDungeonID.STAGE_ID_PD_14:
                // PD_14 uses the same three events as PD_15, with a zombie roster and the assault
                // zombie as boss.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_RUIN;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress0;
                pd.exp = 900;
               	pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON081_EDEMA_ZOMBIE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON096_VENOM_ZOMBIE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON074_SPITE_CORPSE));
                pd.boss = Monster.MonsterList.MON098_ASSAULT_ZOMBIE;
			    pd.mRarity = 2;
			    pd.mDifficulty = 5;
			break;
			case purchaseDungeonID.STAGE_ID_PD_15:
                // PD_15 opens the rarity-3 group. Its base exp of 250 is lower than several
                // rarity-1 and rarity-2 maps.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_SWAMP;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp3;
                pd.exp = 250;
               	pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON003_SLIME));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON005_ACID_SLIME));
                pd.boss = Monster.MonsterList.MON093_METAL_SLIME;
			    pd.mRarity = 3;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_16:
                // PD_16 carries four events, including both altar kinds, and its boss is one of
                // its own regular enemies.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_STONE_WOOD;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine1;
                pd.exp = 250;
               	pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_RECOVERY_01,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON015_SANDWORM));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON066_BURROWING_WORM));
                pd.boss = Monster.MonsterList.MON066_BURROWING_WORM;
			    pd.mRarity = 3;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_17:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_WILDERNESS01;
			    pd.scrollBG = scrollBGMap.DN_GiantMountain2;
                pd.exp = 300;
				// Below MAX_PLAYER_LEVEL the player meets three seller events. At or above it, a
				// single FEW_RESOURCE entry takes their place, so the list is never empty. For
				// example, at exactly MAX_PLAYER_LEVEL eventList holds one entry.
				if ( GlobatData.playerLV() < GlobatData.MAX_PLAYER_LEVEL )
				{
					pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_005,1));
					pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_006,1));
					pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_007,1));
				}
				else
				{
					pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				}
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON010_KOBOLD));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON011_KOBOLD_PIONEER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON016_KOBOLD_THUG));
                pd.boss = Monster.MonsterList.MON073_GNOLL;
			    pd.mRarity = 3;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_18:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_MINE;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine4;
                pd.exp = 300;
				// PD_18 names no boss. It sets targetScene to the combat screen, with question,
				// monster-select and free-buffer events.
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_MON_SELECT_003,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FREE_BUFFER_01,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON017_GHOST));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON018_AGED_GHOST));
                pd.targetScene = GlobatData.sceneList.scene_CombatScreen;
			    pd.mRarity = 3;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_19:
                // PD_19's gray wolf boss is not one of its three regular enemies.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_MOUNTAIN;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine3;
                pd.exp = 500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON002_GIANT_RAT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON003_SLIME));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON004_BADGER));
                pd.boss = Monster.MonsterList.MON009_GRAY_WOLF;
			    pd.mRarity = 3;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_20:
                // PD_20 has the lowest base exp (100, or 300 after tripling) of PD_01 through
                // PD_44, with one event and one enemy type.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_BAR;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp1;
                pd.exp = 100;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON001_RAT));
                pd.boss = Monster.MonsterList.MON004_BADGER;
			    pd.mRarity = 3;
			    pd.mDifficulty = 1;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_21:
                // PD_21 follows the no-boss, combat-screen pattern, with an ENEMY_ADD event among
                // its four events.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_CAVE01;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine3;
                pd.exp = 300;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_008,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON012_GREEN_GREMLIN));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON013_GIANT_SNAIL));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON015_SANDWORM));
                pd.targetScene = GlobatData.sceneList.scene_CombatScreen;
			    pd.mRarity = 3;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_22:
                // PD_22 has four seller events, five adventurer enemy types and the knight as
                // boss.
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST01;
			    pd.scrollBG = scrollBGMap.DN_SpiderForest0;
                pd.exp = 900;
                pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_001,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_002,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_003,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON077_ADVENTURER_HUMAN));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON078_ADVENTURER_ELF));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON084_ADVENTURER_DWARF));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON085_ADVENTURER_ORC));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON091_ADVENTURER_PRIEST));
                pd.boss = Monster.MonsterList.MON092_ADVENTURE_KNIGHT;
			    pd.mRarity = 3;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_23:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_SWAMP;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp1;
                pd.exp = 250;
				// PD_23 is the first case that passes a second argument to the Monster constructor
				// (25 here). Some entries also pass a third argument, choosing a leader or elite
				// rank from MonsterRank.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON034_MUSHROOM_MAN, 25));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON005_ACID_SLIME, 25, Monster.MonsterRank.MON_RANK_LEADER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON019_TIKUI_SNAKE, 25, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON020_CANNIBAL_PLANT, 25, Monster.MonsterRank.MON_RANK_ELITE));

				pd.boss = Monster.MonsterList.MON035_MUSHROOM_CHIEF;
				// The list is cleared and the rune entry added before pd goes to addGeneralEvent,
				// so the rune entry is the first element at that call. The rune entry passes 100
				// as its second argument, where other entries in this method pass 1 or 2.
				pd.eventList.Clear();
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_HUNDRED_FIST,100));
				// addGeneralEvent receives the whole dungeon, not only the list. Moving the Clear
				// below this call would discard anything the call places in eventList.
				addGeneralEvent(pd);


			    pd.mRarity = 3;
			    pd.mDifficulty = 3;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_24:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_RUIN;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine4;
                pd.exp = 600;
				// PD_24 follows the same clear, rune entry, addGeneralEvent order as PD_23, with
				// the gambler strike rune and a ranked ghoul.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON026_GHOUL, 20, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON041_MOON_WOLF, 40));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON047_SKELETON_SOLDIER, 40));

				pd.boss = Monster.MonsterList.MON048_FESTER_LADY;
				pd.eventList.Clear();
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_GAMBLER_STRIKE,100));
				addGeneralEvent(pd);

				pd.mRarity = 3;
			    pd.mDifficulty = 4;
			break;

			case purchaseDungeonID.STAGE_ID_PD_25:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_STONE_WOOD;
			    pd.scrollBG = scrollBGMap.DN_TroubledWild4;
                pd.exp = 800;
				// PD_25 repeats the pattern with the time jump rune. PD_45 later reuses this exact
				// enemy roster.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON069_POISON_SLIME, 40));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON056_WINGED_BABOON));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON057_GIANT_BAT));
				pd.boss = Monster.MonsterList.MON070_EVIL_EYE;
				pd.eventList.Clear();
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_RUNE_TIME_JUMP,100));
				addGeneralEvent(pd);
			    pd.mRarity = 3;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_26:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_DUNGEON;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp2;
                pd.exp = 250;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
				// PD_26 is built from MON999 variants, with a weak rat and a gold rogue before a
				// shard rogue boss.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON999_WEAK_RAT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE));
				pd.boss = Monster.MonsterList.MON999_SHARD_ROGUE;

			    pd.mRarity = 3;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_27:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_WILDERNESS02;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress3;
                pd.exp = 250;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));

				// PD_27 opens the rarity-4 group. Shard and gold rogues are regular enemies, and
				// the diamond rogue is the boss.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON999_SHARD_ROGUE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE));

				pd.boss = Monster.MonsterList.MON999_DIAMOND_ROGUE;
			    pd.mRarity = 4;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_28:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_MINE;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine1;
                pd.exp = 500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_QUESTION_001,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				// PD_28 is a snake-only roster with no boss, sent to the combat screen.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON008_GREEN_SNAKE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON019_TIKUI_SNAKE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON065_KILLER_SNAKE));
    			pd.targetScene = GlobatData.sceneList.scene_CombatScreen;
			    pd.mRarity = 4;
			    pd.mDifficulty = 4;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_29:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST02;
			    pd.scrollBG = scrollBGMap.DN_TroubledWild0;
                pd.exp = 500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));

				// PD_29's boss, the crystal rat, also appears as its first regular enemy.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON031_CRYSTAL_RAT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON027_CAVE_SPIDER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON015_SANDWORM));

				pd.boss = Monster.MonsterList.MON031_CRYSTAL_RAT;
			    pd.mRarity = 4;
			    pd.mDifficulty = 3;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_30:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_STONE_WOOD;
			    pd.scrollBG = scrollBGMap.DN_SpiderForest3;
                pd.exp = 300;
				// PD_30 has a single chest event, with the goblin warrior boss also used by PD_03.
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON016_KOBOLD_THUG));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON036_GOBLIN_SCOUT));
				pd.boss = Monster.MonsterList.MON043_GOBLIN_WARRIOR;
			    pd.mRarity = 4;
			    pd.mDifficulty = 3;
			break;

			case purchaseDungeonID.STAGE_ID_PD_31:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_CAVE03;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine3;
                pd.exp = 500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_009,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				// PD_31 uses the same four events as PD_38 (resource, seller 009, white god, enemy
				// add), with a miner roster and no boss.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON024_UNDEAD_MINER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON025_SUFFERING_MINER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON032_MUTATION_MINER));
                pd.targetScene = GlobatData.sceneList.scene_CombatScreen;
			    pd.mRarity = 4;
			    pd.mDifficulty = 3;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_32:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_DUNGEON;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress3;
                pd.exp = 800;
				// PD_32 passes 999 to the iron golem and 40 to the flame spider. It sets no boss
				// and no events and routes to the rune enhance forge scene.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON068_IRON_GOLEM,999));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON067_FLAME_SPIDER,40));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON059_FAMILIARS));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON060_WILL_O_THE_WISP));
				pd.targetScene = GlobatData.sceneList.scene_RuneEnhanceForge;
			    pd.mRarity = 4;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_33:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_BAR;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress2;
                pd.exp = 800;
				// PD_33 has six ranked enemies and no events, and sets neither boss nor
				// targetScene. Both therefore keep the values the object started with.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON071_ORC_SOLDIER, 40));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON040_THIEF, 12, Monster.MonsterRank.MON_RANK_LEADER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON046_VOODOO_GOBLIN, 12, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON043_GOBLIN_WARRIOR, 12, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON042_OGRE, 12, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON034_MUSHROOM_MAN, 12, Monster.MonsterRank.MON_RANK_LEADER));
			    pd.mRarity = 4;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_34:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_DUNGEON;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress1;
                pd.exp = 250;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_004,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				// PD_34 opens the rarity-5 group. All three rogue variants are regular enemies,
				// and the diamond rogue doubles as boss.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON999_SHARD_ROGUE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON999_GOLD_ROGUE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON999_DIAMOND_ROGUE));
				pd.boss = Monster.MonsterList.MON999_DIAMOND_ROGUE;
			    pd.mRarity = 5;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_35:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_MINE;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine2;
                pd.exp = 500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
				// PD_35 is the only case that adds a LOOT_HALF event. It has no boss and targets
				// the combat screen.
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_LOOT_HALF,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON014_VECTOR_MOSQUITO));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON021_BAT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON013_GIANT_SNAIL));
    			pd.targetScene = GlobatData.sceneList.scene_CombatScreen;
			    pd.mRarity = 5;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_36:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_CAVE01;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				// PD_36 pairs two crystal creatures with the crystal eater boss at difficulty 5.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON031_CRYSTAL_RAT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON050_CRYSTAL_ANT));
				pd.boss = Monster.MonsterList.MON058_CRYSTAL_EATER;
			    pd.mRarity = 5;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_37:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_MOUNTAIN;
			    pd.scrollBG = scrollBGMap.DN_TroubledWild3;
                pd.exp = 300;
				// PD_37 has three chests and a god event. The gold rogue is both the only regular
				// enemy and the boss.
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_01,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_03,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_TREASURE_CHEST_04,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_YELLOW,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON999_GOLD_ROGUE));
				pd.boss = Monster.MonsterList.MON999_GOLD_ROGUE;
			    pd.mRarity = 5;
			    pd.mDifficulty = 2;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_38:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine3;
                pd.exp = 500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_NPC_SELLER_009,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON027_CAVE_SPIDER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON029_DEMON_RAT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON002_GIANT_RAT));
                pd.targetScene = GlobatData.sceneList.scene_CombatScreen;
			    pd.mRarity = 5;
			    pd.mDifficulty = 3;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_39:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_GiantMountain4;
                // PD_39 through PD_44 all give 1500 base exp (4500 after tripling) at difficulty
                // 6, with the same altar, second-altar and HP trap events. They differ in roster
                // and boss.
                pd.exp = 1500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON001_RAT, 30, Monster.MonsterRank.MON_RANK_LEADER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON002_GIANT_RAT, 30, Monster.MonsterRank.MON_RANK_LEADER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON023_SEWER_RAT, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON029_DEMON_RAT, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON103_CAT_SITH;
			    pd.mRarity = 5;
			    pd.mDifficulty = 6;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_40:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_OrcFortress4;
                pd.exp = 1500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				// PD_40 constructs every regular enemy without a second argument or rank.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON080_WARTS_APE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON082_WINGED_KING));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON086_DIRE_BEAR));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON087_LIZARD_BEAST));
				pd.boss = Monster.MonsterList.MON104_BEHEMOTH;
			    pd.mRarity = 5;
			    pd.mDifficulty = 6;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_41:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST02;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine1;
                pd.exp = 1500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				// PD_41 mixes a leader, an elite, one entry with only a second argument, and one
				// with neither.
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON020_CANNIBAL_PLANT, 30, Monster.MonsterRank.MON_RANK_LEADER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON035_MUSHROOM_CHIEF, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON075_POISON_MYCONID, 30));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON097_TREEFOLK));
				pd.boss = Monster.MonsterList.MON106_FLOWER_QUEEN;
			    pd.mRarity = 5;
			    pd.mDifficulty = 6;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_42:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST01;
			    pd.scrollBG = scrollBGMap.DN_SpiderForest2;
                pd.exp = 1500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON027_CAVE_SPIDER, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON028_GIANT_CAVE_SPIDER, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON063_BLADE_SPIDER, 30));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON067_FLAME_SPIDER, 30));
				pd.boss = Monster.MonsterList.MON107_SPIDER_QUEEN;
			    pd.mRarity = 5;
			    pd.mDifficulty = 6;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_43:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER02;
			    pd.scrollBG = scrollBGMap.DN_TroubledWild4;
                pd.exp = 1500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON074_SPITE_CORPSE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON081_EDEMA_ZOMBIE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON096_VENOM_ZOMBIE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON098_ASSAULT_ZOMBIE));
				pd.boss = Monster.MonsterList.MON105_ABOMINATION;
			    pd.mRarity = 5;
			    pd.mDifficulty = 6;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_44:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST02;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 1500;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON087_LIZARD_BEAST));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON125_DEVOURING_SNAIL));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON079_CROCODILE_OSTRICH, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON113_MANEATING_PLANT, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON133_ARCHELON;
			    pd.mRarity = 5;
			    pd.mDifficulty = 6;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_45:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST02;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                // PD_45 through PD_52 share base exp 10 (30 after tripling) and MON001_RAT as
                // boss. PD_45 reuses PD_25's roster, and PD_46 and PD_47 repeat PD_44's roster.
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON069_POISON_SLIME, 40));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON056_WINGED_BABOON));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON057_GIANT_BAT));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 3;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_46:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST02;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON087_LIZARD_BEAST));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON125_DEVOURING_SNAIL));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON079_CROCODILE_OSTRICH, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON113_MANEATING_PLANT, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_47:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_FOREST02;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON087_LIZARD_BEAST));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON125_DEVOURING_SNAIL));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON079_CROCODILE_OSTRICH, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON113_MANEATING_PLANT, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_48:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine2;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				// PD_48 through PD_52 add resource, white god and enemy-add entries on top of the
				// altar trio, giving six events each.
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				pd.enemyList.Add(new Monster (Monster.MonsterList.MON092_ADVENTURE_KNIGHT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON091_ADVENTURER_PRIEST));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON085_ADVENTURER_ORC, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON084_ADVENTURER_DWARF, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_49:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_MOUNTAIN;
			    pd.scrollBG = scrollBGMap.DN_TroubledWild0;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				// PD_49 draws on higher-numbered monsters: troll, vulture, and ranked bear and
				// giant.
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON130_LAMENT_TROLL));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON165_FILTHY_VULTURE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON120_GRIZZLY_BEAR, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON064_HILL_GIANT, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_50:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_CAVE02;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine3;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON067_FLAME_SPIDER));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON119_WRAITH_BAT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON096_VENOM_ZOMBIE, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON098_ASSAULT_ZOMBIE, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_51:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_RUIN;
			    pd.scrollBG = scrollBGMap.DN_AbandonedMine3;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON153_LIZARD_WARRIOR, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON156_GOBLIN_CAPTAIN, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON165_FILTHY_VULTURE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON174_CENTAUR));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 5;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_52:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTAR,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ALTARC,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_HP_TRAP,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_FEW_RESOURCE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_GOD_WHITE,1));
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_ENEMY_ADD,1));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON213_WATER_ELEMENTAL));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON214_FIRE_ELEMENTAL));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON166_ASH_SLIME, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON194_RANCIDITY_SLIME, 30, Monster.MonsterRank.MON_RANK_ELITE));
				pd.boss = Monster.MonsterList.MON001_RAT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 6;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_53:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 10;
				// PD_53 has one MEMORY_SEEKER_MSG event. Its three enemies pass 33, 33 and 34,
				// which sum to 100. This ID and PD_54 are excluded from the bonus roll after the
				// switch.
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_MEMORY_SEEKER_MSG,1));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON223_FRIGHTENED_RADISH, 33));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON224_MUSHROOM_WARRIOR, 33));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON225_BRUNO_ANT, 34));
				pd.boss = Monster.MonsterList.MON226_BRUNO_FLYING_ANT;
			    pd.mRarity = 5;
			    pd.mDifficulty = 3;
			break;
			
			case purchaseDungeonID.STAGE_ID_PD_54:
                pd.backgroundID = DungeonList.combatBackgroundID.COMBAT_BG_OUTSIDER01;
			    pd.scrollBG = scrollBGMap.DN_PaleSwamp4;
                pd.exp = 10;
				pd.eventList.Add(new EventList(EventList.EventID.EVENT_MEMORY_SEEKER_MSG,1));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON227_SCARED_RADISH));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON228_TUNNEL_CUB));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON226_BRUNO_FLYING_ANT));
				pd.enemyList.Add(new Monster(Monster.MonsterList.MON229_TUNNEL_BEAST));
				pd.boss = Monster.MonsterList.MON229_TUNNEL_BEAST;
			    pd.mRarity = 5;
			    pd.mDifficulty = 3;
				// Written after the other fields, this raises PD_54's combats from the default 3
				// to 4. Only PD_11 and PD_54 change combatNumber.
				pd.combatNumber = 4;
			break;

        	
		// An unknown ID is logged but neither throws nor returns early. The caller gets the
		// defaults with empty event and enemy lists and no case-specific fields. The exp tripling
		// and the bonus roll still run on it, so an invalid ID can come back holding only bonus
		// monsters.
		default:
			Debug.LogError( "Invalid purchaseDungeonID: " + ID );
		break;
		}
        // Applied to every result after the switch, so each case's exp is one third of what
        // callers see: 120 becomes 360, 1500 becomes 4500, 10 becomes 30. When editing a case,
        // write the pre-tripled figure.
        pd.exp *= 3;
        // The ID tests come first, and && stops at the first false operand, so dice100 is not
        // called at all for PD_53 or PD_54. For every other ID, the roll must exceed 50 to reach
        // the level checks.
        if (pd.purchaseID != purchaseDungeonID.STAGE_ID_PD_53 && 
            pd.purchaseID != purchaseDungeonID.STAGE_ID_PD_54 && 
            GlobatData.dice100() > 50)
        {
            // These are three separate ifs, not else-ifs, so the additions accumulate. Levels 30
            // to 34 add one monster, 35 to 39 add two, and 40 and above add all three; below 30
            // nothing is added even on a winning roll. For example, a level 37 player rolling 72
            // gets the giant myconid and the enormous skeleton appended.
            if (GlobatData.playerLV() >= 30)
            {
                // Each bonus monster is appended after the case's own enemies. Each one reads the
                // "drmap" value from the database separately and casts it to uint, so all three
                // share one value only if the stored value does not change between reads.
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON252_GIANT_MYCONID, (uint)GlobatData.getDBInt("drmap")));
            }
            if (GlobatData.playerLV() >= 35)
            {
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON253_ENORMOUS_SKELETON, (uint)GlobatData.getDBInt("drmap")));
            }
            if (GlobatData.playerLV() >= 40)
            {
                pd.enemyList.Add(new Monster(Monster.MonsterList.MON254_MUTANT_PYTHON, (uint)GlobatData.getDBInt("drmap")));
            }
        }

		// The same object built above is returned, with lists the caller now owns.
		return pd;
    }
}
