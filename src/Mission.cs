/*
 * Generates random missions and builds their display text. A regular mission is drawn in steps,
 * each taking the previous step's result: getMissionID picks an ID unlocked by player level,
 * getMissionLevel picks a difficulty allowed for that ID at that level, getMissionMonster picks a
 * target monster and rank from tables keyed by ID and difficulty, and getMissionLocation picks a
 * stage from dungeon progress held by GlobatData. The player-level gates in the first two steps
 * line up, and the monster tables cover every ID and difficulty pair the second step can return.
 * ET missions draw an ETMissionID, a monster type taken from the non-empty per-type lists in
 * GlobatData.gv(), and a monster of a given type. The message helpers read the current mission
 * from GlobatData and put the target's name into a localized template.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Instance fields describe one mission. The static members choose mission parts at random and
/// format mission text; they keep no state of their own and read everything from GlobatData.
/// </summary>
public class Mission{
	/// <summary>
	/// MI_NONE and MI_END bracket the real IDs; getMissionID only ever returns MI_001 to MI_025,
	/// and getMissionLevel has no case for either sentinel.
	/// </summary>
	public enum MissionID{
		MI_NONE = 0,
		MI_001,
		MI_002,
		MI_003,
		MI_004,
		MI_005,
		MI_006,
		MI_007,
		MI_008,
		MI_009,
		MI_010,
		MI_011,
		MI_012,
		MI_013,
		MI_014,
		MI_015,
		MI_016,
		MI_017,
		MI_018,
		MI_019,
		MI_020,
		MI_021,
		MI_022,
		MI_023,
		MI_024,
		MI_025,
		MI_END,
	};

	/// <summary>
	/// The values are not contiguous, so code compares members by name in switches and if-chains.
	/// An integer cast to MissionLevel that matches none of the eight falls to the default branches
	/// of the color and appear-value helpers.
	/// </summary>
	public enum MissionLevel{
		ML_EASY = 100,
		ML_NORMAL = 300,
		ML_HARD = 500,
		ML_EXPERT = 700,
		ML_MASTER = 1000,
		ML_SUPER = 1500,
		ML_NIGHTMARE = 3000,
		ML_HELL = 5000,
	};

	public enum MissionProgress{
		MP_NO_MISSION = 0,
		MP_ON_GOING,
		MP_COMPLETE,
		MP_FAIL
	};

	/// <summary>
	/// One RGBA color per level, returned by getMissionLevelColor. The hex codes in
	/// getMissionLevelColorString carry the same RGB values, so a change here must be copied there
	/// to keep text and UI colors matching.
	/// </summary>
	public static Color color_Easy = new Color32(255,255,255,255);
	public static Color color_Normal = new Color32(50, 146, 252,255);
	public static Color color_Hard = new Color32(71, 160, 65,255);
	public static Color color_Expert = new Color32(206, 197, 41,255);
	public static Color color_Master = new Color32(250, 192, 0,255);
	public static Color color_Super = new Color32(246, 111, 255,255);
	public static Color color_Nightmare = new Color32(100, 100, 100, 255);
	public static Color color_Hell = new Color32(177, 8, 7,255);


	/// <summary>
	/// ETMI_001 is pinned to 1 and ETMI_END must stay last: getETMissionID draws between those two
	/// bounds, so any ID inserted before ETMI_END joins the draw automatically.
	/// </summary>
	public enum ETMissionID{
		ETMI_NONE = 0,
		ETMI_001 = 1,
		ETMI_002,
		ETMI_003,
		ETMI_004,
		ETMI_005,
		ETMI_006,
		ETMI_007,
		ETMI_END,
	};
	/// <summary>
	/// Returns a bracketed hex color code for use in text. The eight level cases carry the same RGB
	/// as the static colors above; any other value gets "[4ADFE6]", which has no matching static
	/// color.
	/// </summary>
	public static string getMissionLevelColorString(MissionLevel level){
		switch(level){
		case MissionLevel.ML_EASY:
			return "[FFFFFF]";
		case MissionLevel.ML_NORMAL:
			return "[3292FC]"; // 50 146 252
		case MissionLevel.ML_HARD:
			return "[47A041]"; // 71 160 65
		case MissionLevel.ML_EXPERT:
			return "[CEC529]"; // 206,197,41
		case MissionLevel.ML_MASTER:
			return "[FAC000]"; // 250,192, 0
		case MissionLevel.ML_SUPER:
			return "[F66FFF]"; // 246,111,255
		case MissionLevel.ML_NIGHTMARE:
			return "[646464]"; // 100
		case MissionLevel.ML_HELL:
			return "[B10807]"; // 177 8 7
		default:
			return "[4ADFE6]";
		}
	}
	/// <summary>
	/// Same mapping as getMissionLevelColorString, but as a Color32. The static fields are Color
	/// and convert implicitly on return. An unlisted level falls back to color_Easy, not to the
	/// separate default used by the string version, so the two helpers disagree for values outside
	/// the enum.
	/// </summary>
	public static Color32 getMissionLevelColor(MissionLevel level){
		switch(level){
		case MissionLevel.ML_EASY:
			return color_Easy;
		case MissionLevel.ML_NORMAL:
			return color_Normal;
		case MissionLevel.ML_HARD:
			return color_Hard;
		case MissionLevel.ML_EXPERT:
			return color_Expert;
		case MissionLevel.ML_MASTER:
			return color_Master;
		case MissionLevel.ML_SUPER:
			return color_Super;
		case MissionLevel.ML_NIGHTMARE:
			return color_Nightmare;
		case MissionLevel.ML_HELL:
			return color_Hell;
		}
		
		return color_Easy;
	}
	
	public MissionID ID;
	public MissionLevel level;
	public DungeonList.dungeonID location;
	/// <summary>
	/// getMissionTargetMessage looks up this monster's name and puts it into the localized target
	/// text.
	/// </summary>
	public Monster.MonsterList targetMonster;
	public Monster.MonsterRank targetMonsterRank;
	public MissionProgress progress;
	/// <summary>
	/// Used by ET missions in place of targetMonster. getETMissionTargetMessage turns it into a
	/// localized type name through getMonTypeName.
	/// </summary>
	public Monster.MonsterType monType;
	/// <summary>
	/// The key_ fields are localization keys passed to Localization.Get. The target message
	/// template may hold a "{mon_name}" placeholder that both target-message helpers replace.
	/// </summary>
	public string key_name;
	public string key_start_message;
	public string key_target_message;
	public string key_complete_message;
	public string key_ongoing_message;
	public int minFloor;
	public int maxFloor;

	/// <summary>
	/// Builds the pool of mission IDs unlocked at the current player level, then returns one entry
	/// chosen by GlobatData.rndValue. Each tier adds to the lower ones: level 1 has only MI_001,
	/// level 6 has 15 IDs, level 11 has 20, and level 30 or above has all 25.
	/// </summary>
	public static MissionID getMissionID(){
		List<MissionID> inputDungeonList = new List<MissionID>();
		// The test flag skips the level gates entirely. getMissionLevel still offers MI_011 a
		// difficulty only at player level 30 or above.
		if(GlobatData.gv().TEST_FLAG_MISSION_TEST){
			return MissionID.MI_011;
		}
		// MI_001 is added before any gate, so the pool is never empty and the index draw below
		// always has a target.
		inputDungeonList.Add(MissionID.MI_001);
		// The lower gates use strict comparisons (above 1, 5 and 10), while the top gate is
		// inclusive at 30. These same thresholds appear in getMissionLevel and must stay in step
		// with it.
		if(GlobatData.playerLV() > 1){
			inputDungeonList.Add(MissionID.MI_002);			
			inputDungeonList.Add(MissionID.MI_003);			
			inputDungeonList.Add(MissionID.MI_005);
			inputDungeonList.Add(MissionID.MI_006);
			inputDungeonList.Add(MissionID.MI_007);
			inputDungeonList.Add(MissionID.MI_014);
			inputDungeonList.Add(MissionID.MI_015);			
			inputDungeonList.Add(MissionID.MI_016);
			inputDungeonList.Add(MissionID.MI_017);
			inputDungeonList.Add(MissionID.MI_018);
			inputDungeonList.Add(MissionID.MI_019);
			inputDungeonList.Add(MissionID.MI_020);
		}
		if(GlobatData.playerLV() > 5){
			inputDungeonList.Add(MissionID.MI_004);
			inputDungeonList.Add(MissionID.MI_008);
		}
		if(GlobatData.playerLV() > 10){
			inputDungeonList.Add(MissionID.MI_009);
			inputDungeonList.Add(MissionID.MI_012);
			inputDungeonList.Add(MissionID.MI_021);
			inputDungeonList.Add(MissionID.MI_024);
			inputDungeonList.Add(MissionID.MI_025);
		}
		if(GlobatData.playerLV() >= 30){
			inputDungeonList.Add(MissionID.MI_010);
			inputDungeonList.Add(MissionID.MI_011);
			inputDungeonList.Add(MissionID.MI_013);
			inputDungeonList.Add(MissionID.MI_022);
			inputDungeonList.Add(MissionID.MI_023);
		}
		// Picks an index between 0 and Count-1 through rndValue. For example, at level 6 the pool
		// holds 15 IDs, so the bounds passed are 0 and 14.
		MissionID ID = inputDungeonList[GlobatData.rndValue(0, inputDungeonList.Count-1)];
		return ID;
	}

	/// <summary>
	/// Builds the difficulties allowed for this ID at the current player level and returns one
	/// chosen by rndValue. The gates mirror getMissionID, so any ID that getMissionID unlocks by
	/// level gets at least one difficulty here. An ID with no case (MI_NONE, MI_END), or one passed
	/// before its gate is reached, leaves the list empty before the index draw.
	/// </summary>
	public static MissionLevel getMissionLevel(MissionID ID){
		List<MissionLevel> inputList = new List<MissionLevel>();

		switch(ID){
		// MI_001 tops out at HARD, whatever the player level.
		case MissionID.MI_001:
			inputList.Add(MissionLevel.ML_EASY);
			if(GlobatData.playerLV() > 5){
				inputList.Add(MissionLevel.ML_NORMAL);
			}
			if(GlobatData.playerLV() > 10){
				inputList.Add(MissionLevel.ML_HARD);
			}

			break;
		// The full ladder: a new difficulty every five levels, and at 30 or above both NIGHTMARE
		// and HELL. At player level 12, for example, the list is EASY, NORMAL and HARD, so three
		// candidates.
		case MissionID.MI_002:
		case MissionID.MI_003:
		case MissionID.MI_005:
		case MissionID.MI_006:
		case MissionID.MI_007:
		case MissionID.MI_014:
		case MissionID.MI_015:
		case MissionID.MI_016:
		case MissionID.MI_017:
		case MissionID.MI_018:
		case MissionID.MI_019:
		case MissionID.MI_020:
			inputList.Add(MissionLevel.ML_EASY);
			if(GlobatData.playerLV() > 5){
				inputList.Add(MissionLevel.ML_NORMAL);
			}
			if(GlobatData.playerLV() > 10){
				inputList.Add(MissionLevel.ML_HARD);
			}
			if(GlobatData.playerLV() > 15){
				inputList.Add(MissionLevel.ML_EXPERT);
			}
			if(GlobatData.playerLV() > 20){
				inputList.Add(MissionLevel.ML_MASTER);
			}
			if(GlobatData.playerLV() > 25){
				inputList.Add(MissionLevel.ML_SUPER);
			}
			if(GlobatData.playerLV() >= 30){
				inputList.Add(MissionLevel.ML_NIGHTMARE);
				inputList.Add(MissionLevel.ML_HELL);
			}
			break;
		// These IDs start at NORMAL, which matches their unlock above level 5 in getMissionID.
		// They never offer NIGHTMARE, and getMissionMonster has no NIGHTMARE branch for them.
		case MissionID.MI_004:
		case MissionID.MI_008:
			if(GlobatData.playerLV() > 5){
				inputList.Add(MissionLevel.ML_NORMAL);
			}
			if(GlobatData.playerLV() > 10){
				inputList.Add(MissionLevel.ML_HARD);
			}
			if(GlobatData.playerLV() > 15){
				inputList.Add(MissionLevel.ML_EXPERT);
			}
			if(GlobatData.playerLV() > 20){
				inputList.Add(MissionLevel.ML_MASTER);
			}
			if(GlobatData.playerLV() > 25){
				inputList.Add(MissionLevel.ML_SUPER);
			}
			if(GlobatData.playerLV() >= 30){
				inputList.Add(MissionLevel.ML_HELL);
			}
			break;
		// These start at HARD, matching their unlock above level 10, and also skip NIGHTMARE.
		case MissionID.MI_009:
		case MissionID.MI_021:
		case MissionID.MI_024:
		case MissionID.MI_025:
			if(GlobatData.playerLV() > 10){
				inputList.Add(MissionLevel.ML_HARD);
			}
			if(GlobatData.playerLV() > 15){
				inputList.Add(MissionLevel.ML_EXPERT);
			}
			if(GlobatData.playerLV() > 20){
				inputList.Add(MissionLevel.ML_MASTER);
			}
			if(GlobatData.playerLV() > 25){
				inputList.Add(MissionLevel.ML_SUPER);
			}
			if(GlobatData.playerLV() >= 30){
				inputList.Add(MissionLevel.ML_HELL);
			}			
			break;
		// MI_010 only ever runs at HELL, and getMissionMonster gives it monsters only for HELL.
		case MissionID.MI_010:
			if(GlobatData.playerLV() >= 30){
				inputList.Add(MissionLevel.ML_HELL);
			}			
			break;
		// NIGHTMARE only, from player level 30.
		case MissionID.MI_011:
		case MissionID.MI_013:
		case MissionID.MI_023:
			if(GlobatData.playerLV() >= 30){
				inputList.Add(MissionLevel.ML_NIGHTMARE);
			}
			break;
		// MI_012 offers only HARD and EXPERT, even at level 30 or above.
		case MissionID.MI_012:
			if(GlobatData.playerLV() > 10){
				inputList.Add(MissionLevel.ML_HARD);
			}
			if(GlobatData.playerLV() > 15){
				inputList.Add(MissionLevel.ML_EXPERT);
			}
			break;
		// Both top difficulties from level 30; getMissionMonster has a branch for each.
		case MissionID.MI_022:
			if(GlobatData.playerLV() >= 30){
				inputList.Add(MissionLevel.ML_NIGHTMARE);
				inputList.Add(MissionLevel.ML_HELL);
			}			
			break;
		}
		// rndValue gets 0 and Count-1 as bounds. The list must be non-empty here, which the gate
		// rules above guarantee for IDs picked by getMissionID.
		MissionLevel level = inputList[GlobatData.rndValue(0, inputList.Count-1)];
		return level;
	}

	/// <summary>
	/// Rebuilds the per-category, per-tier monster arrays on each call. It then gathers the
	/// candidates for this ID and difficulty as MissionMonster entries, each pairing a monster with
	/// a rank, and returns one chosen by rndValue. Because arrays are shared between branches,
	/// editing one array changes every ID and difficulty that uses it.
	/// </summary>
	public static MissionMonster getMissionMonster(MissionID ID, MissionLevel level){
		// 이지
		Monster.MonsterList[] monList_beast_easy = 
			{Monster.MonsterList.MON001_RAT, 
				Monster.MonsterList.MON002_GIANT_RAT, 
				Monster.MonsterList.MON004_BADGER, 
				Monster.MonsterList.MON006_WILD_DOG,
				Monster.MonsterList.MON007_HOUND, 
				Monster.MonsterList.MON008_GREEN_SNAKE,
				Monster.MonsterList.MON009_GRAY_WOLF
			};
		// 노말
		Monster.MonsterList[] monList_beast_normal = 
			{Monster.MonsterList.MON013_GIANT_SNAIL,
				Monster.MonsterList.MON014_VECTOR_MOSQUITO,
				Monster.MonsterList.MON021_BAT,
				Monster.MonsterList.MON015_SANDWORM,
				Monster.MonsterList.MON022_VAMPIRE_BAT,
				Monster.MonsterList.MON019_TIKUI_SNAKE,
				Monster.MonsterList.MON023_SEWER_RAT,
				Monster.MonsterList.MON027_CAVE_SPIDER
			};
		// 하드
		Monster.MonsterList[] monList_beast_hard = 
			{Monster.MonsterList.MON028_GIANT_CAVE_SPIDER,
				Monster.MonsterList.MON029_DEMON_RAT,
				Monster.MonsterList.MON072_BRAIN_LEECH,
				Monster.MonsterList.MON045_MOSQUITO,
				Monster.MonsterList.MON038_CARTER_VULTURE,
				Monster.MonsterList.MON039_LION 
			};
		// 익스퍼트
		Monster.MonsterList[] monList_beast_expert = 
			{Monster.MonsterList.MON041_MOON_WOLF,
				Monster.MonsterList.MON049_WAR_BOAR,
				Monster.MonsterList.MON053_BITING_LEECH,
				Monster.MonsterList.MON056_WINGED_BABOON,
				Monster.MonsterList.MON057_GIANT_BAT,
				Monster.MonsterList.MON061_DEMON_BADGER, 
				Monster.MonsterList.MON063_BLADE_SPIDER, 
				Monster.MonsterList.MON062_BLOOD_WOLF,
				Monster.MonsterList.MON065_KILLER_SNAKE, 
				Monster.MonsterList.MON066_BURROWING_WORM, 
				Monster.MonsterList.MON067_FLAME_SPIDER,
				Monster.MonsterList.MON076_DOOM_BAT,
				Monster.MonsterList.MON079_CROCODILE_OSTRICH,
				Monster.MonsterList.MON095_SWOOP_LEECH
			};
		// 마스터
		Monster.MonsterList[] monList_beast_master = 
			{ Monster.MonsterList.MON080_WARTS_APE,
				Monster.MonsterList.MON082_WINGED_KING,
				Monster.MonsterList.MON114_GHOST_RAT,
				Monster.MonsterList.MON120_GRIZZLY_BEAR,
				Monster.MonsterList.MON165_FILTHY_VULTURE
			};
		// 슈퍼
		Monster.MonsterList[] monList_beast_super = 
			{Monster.MonsterList.MON086_DIRE_BEAR,
				Monster.MonsterList.MON125_DEVOURING_SNAIL,
				Monster.MonsterList.MON126_KILLER_MOSQUITO,
				Monster.MonsterList.MON128_CURSED_HOUND,
				Monster.MonsterList.MON170_WINGED_LIZARD,
				Monster.MonsterList.MON159_DIRE_BOAR,
				Monster.MonsterList.MON198_GROSS_TICK
			};
		// 나이트메어
		Monster.MonsterList[] monList_beast_nightmare = 
			{Monster.MonsterList.MON087_LIZARD_BEAST,
				Monster.MonsterList.MON100_BLAZE_LION,
				Monster.MonsterList.MON131_HELL_HOUND,
				Monster.MonsterList.MON176_CLEAVER_SPIDER, 
				Monster.MonsterList.MON177_STING_SPIDER, 
				Monster.MonsterList.MON178_HIVE_SPIDER, 
				Monster.MonsterList.MON179_BAD_EIGHT_FEET, 
				Monster.MonsterList.MON181_DEVOURER, 
				Monster.MonsterList.MON182_TEARING_PARROT, 
				Monster.MonsterList.MON185_NOYLES_TIGER
			};
		// 헬
		Monster.MonsterList[] monList_beast_hell = 
			{Monster.MonsterList.MON186_HARPY_QUEEN,
				Monster.MonsterList.MON104_BEHEMOTH,
				Monster.MonsterList.MON133_ARCHELON,
				Monster.MonsterList.MON200_BLACKFEATHER_PARROT,
				Monster.MonsterList.MON135_WYVERN, 
				Monster.MonsterList.MON201_SEARING_SPIDER, 
				Monster.MonsterList.MON203_SABER_TOOTHED_TIGER, 
				Monster.MonsterList.MON204_PATHOGENER,
				
				Monster.MonsterList.MON208_CRYSTAL_CENTIPEDE,
				Monster.MonsterList.MON209_CRYSTAL_RAPTOR,

				Monster.MonsterList.MON220_OPPRESSIVE_WYRM,
				Monster.MonsterList.MON230_INCANTATION_TICK,
				Monster.MonsterList.MON231_POISON_BUD_TICK,
				Monster.MonsterList.MON232_SHELL_TICK,
				Monster.MonsterList.MON237_DOOM_BOAR,
				Monster.MonsterList.MON242_WYRM,
				Monster.MonsterList.MON245_CRYSTAL_ALLOSAURUS,
				Monster.MonsterList.MON247_CRYSTAL_SCORPION

			};

		// 나이트메어
		Monster.MonsterList[] monList_demon_nightmare = {
			Monster.MonsterList.MON090_MIND_DEMON,
			Monster.MonsterList.MON102_SUCCUBUS
		};
		// 헬
		Monster.MonsterList[] monList_demon_hell = {Monster.MonsterList.MON103_CAT_SITH, 
			Monster.MonsterList.MON105_ABOMINATION,
			Monster.MonsterList.MON192_DEMON,
			Monster.MonsterList.MON193_SUCCUBUS,
			Monster.MonsterList.MON207_NIGHT_DEMON,
			Monster.MonsterList.MON210_FOUL_FETUS,
			Monster.MonsterList.MON251_CHAOS_DAEMON
		};
		// 1단계
		Monster.MonsterList[] monList_human_easy = {Monster.MonsterList.MON036_GOBLIN_SCOUT,
			Monster.MonsterList.MON073_GNOLL,
			Monster.MonsterList.MON037_GOBLIN_SHAMAN,
			Monster.MonsterList.MON040_THIEF
		};
		// 2단계
		Monster.MonsterList[] monList_human_normal = {Monster.MonsterList.MON042_OGRE,
			Monster.MonsterList.MON043_GOBLIN_WARRIOR,
			Monster.MonsterList.MON046_VOODOO_GOBLIN,
			Monster.MonsterList.MON052_TROLL,
			Monster.MonsterList.MON044_GOBLIN_BOSS,
			Monster.MonsterList.MON077_ADVENTURER_HUMAN,
			Monster.MonsterList.MON078_ADVENTURER_ELF,
			Monster.MonsterList.MON064_HILL_GIANT,
			Monster.MonsterList.MON071_ORC_SOLDIER
		};
		// 3단계
		Monster.MonsterList[] monList_human_hard = {Monster.MonsterList.MON108_LIZARDMAN, 
			Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR,
			Monster.MonsterList.MON116_LIZARD_ENCHANTER,
			Monster.MonsterList.MON121_LIZARD_SCOUT, 
			Monster.MonsterList.MON122_BANDIT,
			Monster.MonsterList.MON171_WICKED_GNOLL
		};
		// 4단계
		Monster.MonsterList[] monList_human_expert = {Monster.MonsterList.MON083_DIRE_OGRE,
			Monster.MonsterList.MON084_ADVENTURER_DWARF,
			Monster.MonsterList.MON085_ADVENTURER_ORC, 
			Monster.MonsterList.MON123_MIDNIGHT_TROLL, 
			Monster.MonsterList.MON130_LAMENT_TROLL, 
			Monster.MonsterList.MON163_ORC_CHAMPION, 
			Monster.MonsterList.MON153_LIZARD_WARRIOR
		};
		// 5단계
		Monster.MonsterList[] monList_human_master = {Monster.MonsterList.MON156_GOBLIN_CAPTAIN,
			Monster.MonsterList.MON162_ORC_LIEUTENANT,
			Monster.MonsterList.MON172_LIZARDMAN_THUG,
			Monster.MonsterList.MON154_GOBLIN_TINKER,
			Monster.MonsterList.MON155_GOBLIN_ENGINEER, 
			Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE, 
			Monster.MonsterList.MON158_GOBLIN_OVERLORD,
			Monster.MonsterList.MON164_ORC_SHAMAN
		};
		// 6단계
		Monster.MonsterList[] monList_human_super = {Monster.MonsterList.MON101_CYCLOPS,
			Monster.MonsterList.MON091_ADVENTURER_PRIEST, 
			Monster.MonsterList.MON092_ADVENTURE_KNIGHT, 
			Monster.MonsterList.MON161_ORC_GENERAL, Monster.MonsterList.MON174_CENTAUR, Monster.MonsterList.MON175_CENTAUR_GUARD, Monster.MonsterList.MON199_OGRE_PATRIARCH, Monster.MonsterList.MON205_OMINOUS_OGRE, Monster.MonsterList.MON217_LIZARDMAN_SHAMAN, 
			Monster.MonsterList.MON222_ORC_EXILE,
			Monster.MonsterList.MON234_FROST_OGRE,
			Monster.MonsterList.MON235_GIANT,
			Monster.MonsterList.MON236_GIANT_MAGE,
			Monster.MonsterList.MON238_ORC_BERSERKER
		};

		// 이지
		Monster.MonsterList[] monList_magic_easy = {Monster.MonsterList.MON003_SLIME, Monster.MonsterList.MON005_ACID_SLIME, Monster.MonsterList.MON010_KOBOLD, Monster.MonsterList.MON011_KOBOLD_PIONEER};
		// 노말
		Monster.MonsterList[] monList_magic_normal = {Monster.MonsterList.MON012_GREEN_GREMLIN, Monster.MonsterList.MON016_KOBOLD_THUG, Monster.MonsterList.MON020_CANNIBAL_PLANT};
		// 하드
		Monster.MonsterList[] monList_magic_hard = {Monster.MonsterList.MON034_MUSHROOM_MAN, Monster.MonsterList.MON059_FAMILIARS, Monster.MonsterList.MON035_MUSHROOM_CHIEF, Monster.MonsterList.MON075_POISON_MYCONID,
			Monster.MonsterList.MON093_METAL_SLIME};
		// 익스퍼트
		Monster.MonsterList[] monList_magic_expert = {Monster.MonsterList.MON051_FLESH_GOLEM, Monster.MonsterList.MON054_HARPY,
			Monster.MonsterList.MON055_EVIL_GREMLIN,
			Monster.MonsterList.MON060_WILL_O_THE_WISP, 
			Monster.MonsterList.MON094_MIASMA_SLIME,
			Monster.MonsterList.MON069_POISON_SLIME, 
			Monster.MonsterList.MON068_IRON_GOLEM,
			Monster.MonsterList.MON070_EVIL_EYE
		};
		// 마스터
		Monster.MonsterList[] monList_magic_master = {Monster.MonsterList.MON112_SWAMP_SLIME,
			Monster.MonsterList.MON113_MANEATING_PLANT,
			Monster.MonsterList.MON124_DRYAD
		};
		// 슈퍼
		Monster.MonsterList[] monList_magic_super = {Monster.MonsterList.MON127_LARVAL_PARASITE,
			Monster.MonsterList.MON160_CRAZY_GREMLIN,
			Monster.MonsterList.MON166_ASH_SLIME,
			Monster.MonsterList.MON168_EVIL_FAMILIARS
		};
		// 나이트메어
		Monster.MonsterList[] monList_magic_nightmare = {Monster.MonsterList.MON097_TREEFOLK,
			Monster.MonsterList.MON099_STONE_GOLEM,
			Monster.MonsterList.MON088_RESTLESS_SOUL,
			Monster.MonsterList.MON190_BLOOD_FLOWER,
			Monster.MonsterList.MON191_BITING_SEED
		};
		// 헬

		Monster.MonsterList[] monList_magic_hell = {Monster.MonsterList.MON188_ENT,
			Monster.MonsterList.MON189_REAPER,
			Monster.MonsterList.MON106_FLOWER_QUEEN,
			Monster.MonsterList.MON107_SPIDER_QUEEN,

			Monster.MonsterList.MON202_FRANTIC_EYE,
			Monster.MonsterList.MON218_GLOW_SLIME,
			Monster.MonsterList.MON233_SHADOW_MAGGOT,
			Monster.MonsterList.MON239_MUDDY_SLIME,
			Monster.MonsterList.MON240_LAVA_SLIME,
			Monster.MonsterList.MON241_CHLORELLA_SLIME,

			Monster.MonsterList.MON246_CRYSTAL_PHASER,
			Monster.MonsterList.MON248_CRYSTAL_DASHER
		};
		// 이지
		Monster.MonsterList[] monList_undead_easy = {Monster.MonsterList.MON017_GHOST,
			Monster.MonsterList.MON018_AGED_GHOST, Monster.MonsterList.MON024_UNDEAD_MINER, Monster.MonsterList.MON025_SUFFERING_MINER, Monster.MonsterList.MON026_GHOUL
		};
		// 노말
		Monster.MonsterList[] monList_undead_normal = {Monster.MonsterList.MON030_CRUEL_FOREMAN,
			Monster.MonsterList.MON033_CURSED_GHOST,
			Monster.MonsterList.MON032_MUTATION_MINER,
			Monster.MonsterList.MON074_SPITE_CORPSE
		};
		// 하드
		Monster.MonsterList[] monList_undead_hard = {
			Monster.MonsterList.MON047_SKELETON_SOLDIER,
			Monster.MonsterList.MON048_FESTER_LADY
		};
		// 익스퍼트
		Monster.MonsterList[] monList_undead_expert = {Monster.MonsterList.MON081_EDEMA_ZOMBIE,
			Monster.MonsterList.MON096_VENOM_ZOMBIE,
			Monster.MonsterList.MON110_SPECTER,
			Monster.MonsterList.MON111_BONE_MAGE,
			Monster.MonsterList.MON118_BONE_GUARD, Monster.MonsterList.MON119_WRAITH_BAT
		};
		// 마스터
		Monster.MonsterList[] monList_undead_master = {Monster.MonsterList.MON098_ASSAULT_ZOMBIE,
			Monster.MonsterList.MON152_GHAST
		};
		// 슈퍼
		Monster.MonsterList[] monList_undead_super = {Monster.MonsterList.MON167_RESENTMENT_AGGREGATE,
			Monster.MonsterList.MON089_MUTATION_GHOUL,
			Monster.MonsterList.MON195_WRAITH,
			Monster.MonsterList.MON196_DEATH_SPECTER,
			Monster.MonsterList.MON197_SOUL_RIPPER,
			Monster.MonsterList.MON206_LICH,
			Monster.MonsterList.MON134_HELL_FLAME,
			Monster.MonsterList.MON243_HELL_WRAITH,
			Monster.MonsterList.MON244_ARCHLICH
		};

		// 몬스터 리스트
		Monster.MonsterList[] monList_human_monList_nm_hard = {Monster.MonsterList.MON036_GOBLIN_SCOUT,
			Monster.MonsterList.MON037_GOBLIN_SHAMAN
		};
		// The two monList_human_monList_nm arrays are used only by MI_012: the first for HARD and
		// the second for EXPERT.
		Monster.MonsterList[] monList_human_monList_nm_hell = {Monster.MonsterList.MON043_GOBLIN_WARRIOR, Monster.MonsterList.MON046_VOODOO_GOBLIN,
			Monster.MonsterList.MON044_GOBLIN_BOSS
		};
		
		// The monList_slime arrays are used only by MI_001. Their entries also appear in the beast
		// arrays, so the same monster can be a target under several IDs.
		Monster.MonsterList[] monList_slime_easy = {Monster.MonsterList.MON001_RAT, Monster.MonsterList.MON002_GIANT_RAT};
		Monster.MonsterList[] monList_slime_normal = {Monster.MonsterList.MON023_SEWER_RAT};
		Monster.MonsterList[] monList_slime_hard = {Monster.MonsterList.MON029_DEMON_RAT};
		// monList_all2 is used only by MI_010 at HELL.
		Monster.MonsterList[] monList_all2 = {Monster.MonsterList.MON104_BEHEMOTH,
			Monster.MonsterList.MON103_CAT_SITH,
			Monster.MonsterList.MON105_ABOMINATION,
			Monster.MonsterList.MON106_FLOWER_QUEEN,
			Monster.MonsterList.MON107_SPIDER_QUEEN,
			
			Monster.MonsterList.MON133_ARCHELON,
			
			Monster.MonsterList.MON173_TWISTED_GIANT,
			Monster.MonsterList.MON197_SOUL_RIPPER,
			Monster.MonsterList.MON220_OPPRESSIVE_WYRM,
			Monster.MonsterList.MON251_CHAOS_DAEMON
		};

		// The candidates for this call. A monster can appear twice with different ranks when two
		// tiers are combined.
		List<MissionMonster> inputList = new List<MissionMonster>();
		switch(ID){
		// MI_001 pairs the previous tier at ELITE rank with the current tier at NORMAL rank. At
		// NORMAL, for example, that gives 2 elite entries from monList_slime_easy plus 1 normal
		// entry from monList_slime_normal, so 3 candidates.
		case MissionID.MI_001:
			if(level == MissionLevel.ML_EASY){
				foreach(Monster.MonsterList monID in monList_slime_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_NORMAL){
				foreach(Monster.MonsterList monID in monList_slime_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_slime_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_HARD){
				foreach(Monster.MonsterList monID in monList_slime_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_slime_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}
			break;
		// The same elite-plus-normal ladder as MI_001, using the beast arrays through all eight
		// difficulties. At HARD, for example, 8 elite beast_normal entries plus 6 normal
		// beast_hard entries give 14 candidates.
		case MissionID.MI_002:
		case MissionID.MI_006:
			if(level == MissionLevel.ML_EASY){
				foreach(Monster.MonsterList monID in monList_beast_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_NORMAL){
				foreach(Monster.MonsterList monID in monList_beast_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_beast_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_HARD){
				foreach(Monster.MonsterList monID in monList_beast_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_beast_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_EXPERT){
				foreach(Monster.MonsterList monID in monList_beast_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_beast_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_MASTER){
				foreach(Monster.MonsterList monID in monList_beast_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_beast_master){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_SUPER){
				foreach(Monster.MonsterList monID in monList_beast_master){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_beast_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}else if(level == MissionLevel.ML_NIGHTMARE){
				foreach(Monster.MonsterList monID in monList_beast_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_beast_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}else if(level == MissionLevel.ML_HELL){
				foreach(Monster.MonsterList monID in monList_beast_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
				}
				foreach(Monster.MonsterList monID in monList_beast_hell){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}
			break;
		// All entries are NORMAL rank, mixing several categories per difficulty. The undead and
		// human arrays lag the beast and magic tier: HARD uses human_easy and undead_normal.
		// NIGHTMARE uses human_master. HELL combines five arrays for 18+7+12+9+14 = 60 candidates.
		case MissionID.MI_003:
		case MissionID.MI_005:
		case MissionID.MI_007:
		case MissionID.MI_014:
		case MissionID.MI_015:
		case MissionID.MI_016:
		case MissionID.MI_017:
		case MissionID.MI_018:
		case MissionID.MI_019:
		case MissionID.MI_020:
			if(level == MissionLevel.ML_EASY){
				foreach(Monster.MonsterList monID in monList_beast_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_NORMAL){
				foreach(Monster.MonsterList monID in monList_beast_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_HARD){
				foreach(Monster.MonsterList monID in monList_beast_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_EXPERT){
				foreach(Monster.MonsterList monID in monList_beast_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_MASTER){
				foreach(Monster.MonsterList monID in monList_beast_master){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_master){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_SUPER){
				foreach(Monster.MonsterList monID in monList_beast_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_master){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_NIGHTMARE){
				foreach(Monster.MonsterList monID in monList_human_master){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_beast_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_demon_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_HELL){
				foreach(Monster.MonsterList monID in monList_beast_hell){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_demon_hell){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_magic_hell){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}
			break;
		// Only undead and human arrays, again lagging one or more tiers behind the difficulty
		// name. There are no EASY or NIGHTMARE branches, and getMissionLevel never offers those
		// for these IDs.
		case MissionID.MI_004:
		case MissionID.MI_008:
			if(level == MissionLevel.ML_NORMAL){
				foreach(Monster.MonsterList monID in monList_undead_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_HARD){
				foreach(Monster.MonsterList monID in monList_human_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_EXPERT){
				foreach(Monster.MonsterList monID in monList_human_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_undead_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_MASTER){
				foreach(Monster.MonsterList monID in monList_undead_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_SUPER){
				foreach(Monster.MonsterList monID in monList_undead_master){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}else if(level == MissionLevel.ML_HELL){
				foreach(Monster.MonsterList monID in monList_undead_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_human_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}
			break;
		// Human arrays only, one array per difficulty, stepping from human_easy at HARD up to
		// human_super at HELL.
		case MissionID.MI_009:
		case MissionID.MI_021:
		case MissionID.MI_024:
		case MissionID.MI_025:
			if(level == MissionLevel.ML_HARD){
				foreach(Monster.MonsterList monID in monList_human_easy){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_EXPERT){
				foreach(Monster.MonsterList monID in monList_human_normal){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_MASTER){
				foreach(Monster.MonsterList monID in monList_human_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_SUPER){
				foreach(Monster.MonsterList monID in monList_human_expert){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}else if(level == MissionLevel.ML_HELL){
				foreach(Monster.MonsterList monID in monList_human_super){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}
			break;
		// MI_010 draws from monList_all2 at NORMAL rank.
		case MissionID.MI_010:
			if(level == MissionLevel.ML_HELL){
				foreach(Monster.MonsterList monID in monList_all2){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}
			break;
		// MI_011 and MI_023 share the two-entry monList_demon_nightmare array, so each draw is
		// between those two monsters.
		case MissionID.MI_011:
		case MissionID.MI_023:
			if(level == MissionLevel.ML_NIGHTMARE){
				foreach(Monster.MonsterList monID in monList_demon_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}
			break;
		// MI_012 reads the two monList_human_monList_nm arrays instead of the general human
		// arrays.
		case MissionID.MI_012:
			if(level == MissionLevel.ML_HARD){
				foreach(Monster.MonsterList monID in monList_human_monList_nm_hard){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}else if(level == MissionLevel.ML_EXPERT){
				foreach(Monster.MonsterList monID in monList_human_monList_nm_hell){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}
			break;
		// MI_013 uses only the beast nightmare array, while MI_022 at NIGHTMARE adds the demon
		// nightmare array to it.
		case MissionID.MI_013:
			if(level == MissionLevel.ML_NIGHTMARE){
				foreach(Monster.MonsterList monID in monList_beast_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
			}
			break;
		case MissionID.MI_022:
			if(level == MissionLevel.ML_NIGHTMARE){
				foreach(Monster.MonsterList monID in monList_beast_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_demon_nightmare){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}else if(level == MissionLevel.ML_HELL){
				foreach(Monster.MonsterList monID in monList_beast_hell){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}
				foreach(Monster.MonsterList monID in monList_demon_hell){
					inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_NORMAL));
				}	
			}
			break;
		}

		// Reached only for an ID and difficulty pair with no branch above, which getMissionLevel
		// does not produce. The error is logged and monList_beast_normal is added at ELITE rank,
		// so the draw below always has at least 8 candidates.
		if(inputList.Count == 0){
			Debug.LogError("No monsterList of "+ID+" "+level);
			foreach(Monster.MonsterList monID in monList_beast_normal){
				inputList.Add(new MissionMonster(monID, Monster.MonsterRank.MON_RANK_ELITE));
			}
		}
		// Index bounds are 0 and Count-1, as in the other pickers.
		MissionMonster m = inputList[GlobatData.rndValue(0, inputList.Count-1)];

		return m;
	}

	/// <summary>
	/// Collects the stages the player can reach in the first unlocked dungeons and returns one
	/// chosen by rndValue. Stage IDs are made by adding offsets to each dungeon's enum value, so
	/// DungeonList.dungeonID must keep each dungeon's stages at those fixed offsets after it. The
	/// difficulty only decides whether hidden stages count.
	/// </summary>
	public static DungeonList.dungeonID getMissionLocation(Mission.MissionLevel lv){
		List<DungeonList.dungeonID> inputList = new List<DungeonList.dungeonID>();
		DungeonList.dungeonID[] dungeonIDArray = 
		{	DungeonList.dungeonID.DUNGEON_ID_D1,
			DungeonList.dungeonID.DUNGEON_ID_D2,
			DungeonList.dungeonID.DUNGEON_ID_D3,
			DungeonList.dungeonID.DUNGEON_ID_D4,
			DungeonList.dungeonID.DUNGEON_ID_D5,
			DungeonList.dungeonID.DUNGEON_ID_D6,
			DungeonList.dungeonID.DUNGEON_ID_D7
		};
		// The number of dungeons to visit. The loop stops once count passes this value, so at most
		// the 7 listed dungeons are examined; a value of 0 visits none.
		int playerProgress = GlobatData.getDungeonProgress();
		int count = 1;
		// The test flag returns a fixed stage after the progress read, ignoring both progress and
		// difficulty.
		if(GlobatData.gv().TEST_FLAG_MISSION_TEST){
			return DungeonList.dungeonID.STAGE_ID_D3H5;
		}
		foreach(DungeonList.dungeonID dungeonID in dungeonIDArray){
			if(count > playerProgress){
				break;
			}
			DungeonList dungeon = DungeonList.getDungeon(dungeonID);
			string keyName = dungeon.keyName;
			// Per-dungeon progress flags read by the dungeon's keyName. Each of bits 2, 4, 8 and
			// 16 that is set adds the stage at offsets 1 to 4. For example, a value of 6 adds
			// dungeonID+1 and dungeonID+2.
			int progressValue = GlobatData.getStageProgress(keyName);
			if((progressValue & (int)2) != 0){
				inputList.Add(dungeonID + 1);
			}
			if((progressValue & (int)4) != 0){
				inputList.Add(dungeonID + 2);
			}
			if((progressValue & (int)8) != 0){
				inputList.Add(dungeonID + 3);
			}
			if((progressValue & (int)16) != 0){
				inputList.Add(dungeonID + 4);
			}
			// Offset 5 is added for every visited dungeon except the last one. With playerProgress
			// 3, for example, D1 and D2 add their +5 stage and D3 does not.
			if(playerProgress > count ){
				inputList.Add(dungeonID + 5);	
			}

			// Hidden stages count only for dungeons whose numeric ID is at least 23, and only when
			// the mission difficulty is NIGHTMARE or HELL. H1 to H4 add offsets 6 to 9 when found.
			if((int)dungeonID >= 23){
				if(lv == Mission.MissionLevel.ML_NIGHTMARE || lv == Mission.MissionLevel.ML_HELL){
					if(GlobatData.getHiddenStageFound(keyName, GlobatData.HiddenStageValue.H1)){
						inputList.Add(dungeonID + 6);	
					}
					if(GlobatData.getHiddenStageFound(keyName, GlobatData.HiddenStageValue.H2)){
						inputList.Add(dungeonID + 7);	
					}
					if(GlobatData.getHiddenStageFound(keyName, GlobatData.HiddenStageValue.H3)){
						inputList.Add(dungeonID + 8);	
					}
					if(GlobatData.getHiddenStageFound(keyName, GlobatData.HiddenStageValue.H4)){
						inputList.Add(dungeonID + 9);	
					}
					// H5 adds offset 10 except in D4 and D7.
					if(GlobatData.getHiddenStageFound(keyName, GlobatData.HiddenStageValue.H5) && (dungeonID != DungeonList.dungeonID.DUNGEON_ID_D4) && (dungeonID != DungeonList.dungeonID.DUNGEON_ID_D7)){
						inputList.Add(dungeonID + 10);	
					}
				}
			}

			count++;
		}
		Debug.Log("locationList count = " + inputList.Count);
		// With no candidates, for example when playerProgress is 0 or the only visited dungeon has
		// no flags set, the fixed stage STAGE_ID_D1S1 is returned.
		if(inputList.Count > 0){
			
			return inputList[GlobatData.rndValue(0, inputList.Count-1)];
		}else{
			return DungeonList.dungeonID.STAGE_ID_D1S1;
		}
	}

	/// <summary>
	/// Reads the current regular mission from GlobatData, localizes its target template, and
	/// replaces every "{mon_name}" with the target monster's name wrapped in "[A00000]" and "[-]".
	/// A template without the placeholder comes back unchanged apart from localization.
	/// </summary>
	public static string getMissionTargetMessage()
	{
		Mission m = GlobatData.getGlobalMission();
		
		string targetMessage = Localization.Get(m.key_target_message);
		string monName = Monster.getMonsterByID(m.targetMonster, true).name;
		{
			targetMessage = targetMessage.Replace("{mon_name}", "[A00000]"+monName+"[-]");
		}

		return targetMessage;
	}

	/// <summary>
	/// Returns the localized start text of the current regular mission without any substitution.
	/// </summary>
	public static string getMissionStartMesage()
	{
		Mission m = GlobatData.getGlobalMission();
		
		string targetMessage = Localization.Get(m.key_start_message);
		return targetMessage;
	}


	/// <summary>
	/// Returns a fixed value per pair of difficulties, falling from 100 to 70, 40 and 20 as
	/// difficulty rises. Any value outside the eight members gets 50.
	/// </summary>
	public static int getMissionMonsterAppearProb(MissionLevel lv)
	{
		switch(lv){
		case MissionLevel.ML_EASY:
		case MissionLevel.ML_NORMAL:
			return 100;
		case MissionLevel.ML_HARD:
		case MissionLevel.ML_EXPERT:
			return 70;
		case MissionLevel.ML_MASTER:
		case MissionLevel.ML_SUPER:
			return 40;
		case MissionLevel.ML_NIGHTMARE:
		case MissionLevel.ML_HELL:
			return 20;
		default:
			return 50;
		}
	}

	/// <summary>
	/// The bounds are 1 and ETMI_END-1. With ETMI_END at 8, rndValue gets 1 and 7, which covers
	/// ETMI_001 to ETMI_007 and never ETMI_NONE.
	/// </summary>
	public static ETMissionID getETMissionID(){
		int min = (int)ETMissionID.ETMI_001;
		int max = (int)ETMissionID.ETMI_END - 1;
		return (ETMissionID)GlobatData.rndValue(min, max);
	}


	/// <summary>
	/// Adds a type only when its global monster list has entries, in the order humanoid, beast,
	/// magic, undead, demon, and returns one chosen by rndValue. At least one of the five lists
	/// must be non-empty before the index draw.
	/// </summary>
	public static Monster.MonsterType getETMissionMontype(){
		List<Monster.MonsterType> typeArr = new List<Monster.MonsterType>();
		if(GlobatData.gv().gMonster_human_mon_list.Count > 0){
			typeArr.Add(Monster.MonsterType.MONSTER_TYPE_HUMANOID);
		}
		if(GlobatData.gv().gMonster_beast_list.Count > 0){
			typeArr.Add(Monster.MonsterType.MONSTER_TYPE_BEAST);
		}
		if(GlobatData.gv().gMonster_magic_list.Count > 0){
			typeArr.Add(Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE);
		}
		if(GlobatData.gv().gMonster_undead_list.Count > 0){
			typeArr.Add(Monster.MonsterType.MONSTER_TYPE_UNDEAD);
		}
		if(GlobatData.gv().gMonster_demon_list.Count > 0){
			typeArr.Add(Monster.MonsterType.MONSTER_TYPE_DEMON);
		}
		return typeArr[GlobatData.rndValue(0, typeArr.Count-1)];
	}

	/// <summary>
	/// Looks up a localization key by the type's integer value, so the array order (beast, magic
	/// creature, undead, humanoid, demon) must match the numbering of Monster.MonsterType. A value
	/// past the last entry logs an error and returns the beast key.
	/// </summary>
	public static string getMonTypeName(Monster.MonsterType type){
		string[] typeName = new string[]{"ETMI_MONSTER_TYPE_BEAST", "ETMI_MONSTER_TYPE_MAGIC_CREATURE", "ETMI_MONSTER_TYPE_UNDEAD", "ETMI_MONSTER_TYPE_HUMANOID", "ETMI_MONSTER_TYPE_DEMON"};
		if((int)type > (typeName.Length-1)){
			Debug.LogError("getMonTypeName type exceed array!");
			return typeName[0];
		}
		return typeName[(int)type];
	}

	/// <summary>
	/// Works like getMissionTargetMessage, but for the current ET mission, and substitutes the
	/// localized name of monType instead of a specific monster's name.
	/// </summary>
	public static string getETMissionTargetMessage()
	{
		Mission m = GlobatData.getGlobalETMission();
		
		string targetMessage = Localization.Get(m.key_target_message);
		string monName = Localization.Get(getMonTypeName(m.monType));
		targetMessage = targetMessage.Replace("{mon_name}", "[A00000]"+monName+"[-]");
		

		return targetMessage;
	}

	/// <summary>
	/// Returns a random entry from the global list for the given type. When that list is empty, it
	/// returns a fixed monster of that type, so this function works even for a type that
	/// getETMissionMontype would not pick.
	/// </summary>
	public static Monster.MonsterList getETMissionMonsterID(Monster.MonsterType type){
		switch(type){
		case Monster.MonsterType.MONSTER_TYPE_BEAST:
			if(GlobatData.gv().gMonster_beast_list.Count == 0){
				return Monster.MonsterList.MON001_RAT;
			}
			return GlobatData.gv().gMonster_beast_list[GlobatData.rndValue(0, GlobatData.gv().gMonster_beast_list.Count - 1)];
		case Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE:
			if(GlobatData.gv().gMonster_magic_list.Count == 0){
				return Monster.MonsterList.MON003_SLIME;
			}
			return GlobatData.gv().gMonster_magic_list[GlobatData.rndValue(0, GlobatData.gv().gMonster_magic_list.Count - 1)];
		case Monster.MonsterType.MONSTER_TYPE_HUMANOID:
			if(GlobatData.gv().gMonster_human_mon_list.Count == 0){
				return Monster.MonsterList.MON036_GOBLIN_SCOUT;
			}
			return GlobatData.gv().gMonster_human_mon_list[GlobatData.rndValue(0, GlobatData.gv().gMonster_human_mon_list.Count - 1)];
		case Monster.MonsterType.MONSTER_TYPE_UNDEAD:
			if(GlobatData.gv().gMonster_undead_list.Count == 0){
				return Monster.MonsterList.MON024_UNDEAD_MINER;
			}
			return GlobatData.gv().gMonster_undead_list[GlobatData.rndValue(0, GlobatData.gv().gMonster_undead_list.Count - 1)];
		case Monster.MonsterType.MONSTER_TYPE_DEMON:
			if(GlobatData.gv().gMonster_demon_list.Count == 0){
				return Monster.MonsterList.MON090_MIND_DEMON;
			}
			return GlobatData.gv().gMonster_demon_list[GlobatData.rndValue(0, GlobatData.gv().gMonster_demon_list.Count - 1)];
		}

		// A type outside the five cases logs an error and falls back to the ID of an arena monster
		// from Monster.getArenaMonster.
		Debug.LogError("Invalid getETMissionMonsterID type: " + type);
		return Monster.getArenaMonster(10, false).ID;
	}
}
