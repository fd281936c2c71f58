/*
 * Builds the data for one dungeon event from a numeric event identifier. getEventData maps an
 * EventID to a '#'-separated template of nine fields. parseEvent splits that template into an
 * EventData holding an action key, a title key, up to four localized messages with their keys, and
 * three text parameters. Some identifiers stand for a family and are swapped for a random member
 * before the lookup, and parseEvent replaces several parameters with values computed from
 * GlobatData or drawn through GlobatData.rndValue. Once all three parameters are final, each
 * message has its <p1>, <p2> and <p3> placeholders filled. getAltarEvent and getAltarStoleEvent
 * separately pick one of six colored altar identifiers.
 */
using System;

using UnityEngine;

using static Rune;
#pragma warning disable 1591
/// <summary>
/// Mostly a set of static lookups; an instance only pairs an EventID with an unsigned value given
/// to the constructor. getEventData is the entry point, and it returns null for identifiers that
/// have no template, so every caller has to check the result.
/// </summary>
public class EventList
{
	/// <summary>
	/// Event identifier stored by the constructor. The static methods never read it; they take the
	/// identifier as an argument instead.
	/// </summary>
	public EventList.EventID ID;

	/// <summary>
	/// Unsigned value stored beside ID by the constructor. Being a uint, it cannot hold a negative
	/// amount, and the constructor copies it without any range check.
	/// </summary>
	public uint appearProperbility;

	/// <summary>
	/// The numeric values matter, not just the names. getEventData adds draws to 183 and 213 to
	/// reach question members, and parseEvent tests the ranges 134–157 and 213–243. Inserting,
	/// removing or renumbering members inside those blocks changes which events that arithmetic and
	/// those range checks reach. Values run from 0 to 290 without gaps, then restart at 1000 for
	/// the story block.
	/// </summary>
	public enum EventID
	{
		/// <summary>
		/// Heal event: for this identifier alone, parseEvent turns the template's field 4 into a
		/// share of playerHP() and stores it as Parameter02.
		/// </summary>
		EVENT_HP_RECOVERY_01 = 0,
		EVENT_GOD_WHITE = 1,
		EVENT_GOD_YELLOW = 2,
		EVENT_ENEMY_ADD = 3,
		/// <summary>
		/// This identifier and the next two have no case in getEventData, so asking for their data
		/// returns null rather than an EventData.
		/// </summary>
		EVENT_LOOT_HALF = 4,
		EVENT_FREE_BUFFER_01 = 5,
		EVENT_FREE_BUFFER_LIZARD = 6,
		EVENT_FREE_BUFFER_GOLEM = 7,
		EVENT_FREE_CURSE_01 = 8,
		EVENT_FREE_CURSE_02 = 9,
		EVENT_SAND_TRAP = 10,
		EVENT_FORZEN_TRAP = 11,
		EVENT_MEMORY_SEEKER_FIXED_DEBUF = 12,
		EVENT_MEMORY_SEEKER_MSG = 13,
		EVENT_MEMORY_SEEKER_PID53_END = 14,
		EVENT_MEMORY_SEEKER_PID54_END = 15,
		/// <summary>
		/// Four chest identifiers that differ only in the chest-type key placed in Parameter01.
		/// They share a title and description that are both randomized by key family.
		/// </summary>
		EVENT_TREASURE_CHEST_01 = 16,
		EVENT_TREASURE_CHEST_02 = 17,
		EVENT_TREASURE_CHEST_03 = 18,
		EVENT_TREASURE_CHEST_04 = 19,
		EVENT_NORMAL_COMBAT = 20,
		EVENT_MISSION_COMBAT = 21,
		EVENT_BOSS_FIGHT = 22,
		/// <summary>
		/// Ten seller events. Seller 002 gets a computed Parameter02 and seller 004 a random buff
		/// name; the rest copy their template numbers as text.
		/// </summary>
		EVENT_NPC_SELLER_001 = 23,
		EVENT_NPC_SELLER_002 = 24,
		EVENT_NPC_SELLER_003 = 25,
		EVENT_NPC_SELLER_004 = 26,
		EVENT_NPC_SELLER_005 = 27,
		EVENT_NPC_SELLER_006 = 28,
		EVENT_NPC_SELLER_007 = 29,
		EVENT_NPC_SELLER_008 = 30,
		EVENT_NPC_SELLER_009 = 31,
		EVENT_NPC_SELLER_010 = 32,
		/// <summary>
		/// ET seller 001 has its Parameter02 computed the same way as seller 002, from playerHP()
		/// and adventure_HP.
		/// </summary>
		EVENT_ET_NPC_SELLER_001 = 33,
		EVENT_ET_NPC_SELLER_002 = 34,
		EVENT_ET_NPC_SELLER_003 = 35,
		EVENT_ET_NPC_SELLER_004 = 36,
		/// <summary>
		/// EVENT_ALTARC and EVENT_ALTAR (44) have no template of their own. Only the colored
		/// members after each one are handled, and getAltarStoleEvent and getAltarEvent return
		/// those colored members.
		/// </summary>
		EVENT_ALTARC = 37,
		EVENT_ALTARC_GREEN = 38,
		EVENT_ALTARC_WHITE = 39,
		EVENT_ALTARC_RED = 40,
		EVENT_ALTARC_BLUE = 41,
		EVENT_ALTARC_YELLOW = 42,
		EVENT_ALTARC_PURPLE = 43,
		EVENT_ALTAR = 44,
		EVENT_ALTAR_GREEN = 45,
		EVENT_ALTAR_WHITE = 46,
		EVENT_ALTAR_RED = 47,
		EVENT_ALTAR_BLUE = 48,
		EVENT_ALTAR_YELLOW = 49,
		EVENT_ALTAR_PRUPLE = 50,
		/// <summary>
		/// Both trap identifiers receive a random amount in Parameter01, computed in parseEvent
		/// from the template percentage, playerHP() and adventure_HP.
		/// </summary>
		EVENT_HP_TRAP = 51,
		EVENT_BLADE_TRAP = 52,
		/// <summary>
		/// Rune events pass a rune path as literal text in Parameter01. Nothing here resolves that
		/// text to a RuneGameList member.
		/// </summary>
		EVENT_RUNE_HUNDRED_FIST = 53,
		EVENT_RUNE_GAMBLER_STRIKE = 54,
		EVENT_RUNE_TIME_JUMP = 55,
		EVENT_RUNE_RUN = 56,
		EVENT_RUNE_BOOMERANG = 57,
		EVENT_RUNE_CRYSTAL_BLAST = 58,
		EVENT_RUNE_RUNE_SLASH = 59,
		EVENT_RUNE_ALERT_EYE = 60,
		EVENT_RUNE_LIFE_ORB = 61,
		EVENT_ADVENTURE_MAP_001 = 62,
		EVENT_ADVENTURE_MAP_002 = 63,
		EVENT_ADVENTURE_MAP_RANDOM = 64,
		/// <summary>
		/// Eight cloister events that differ only in the key placed in Parameter01.
		/// </summary>
		EVENT_USKILL_EXCITED = 65,
		EVENT_USKILL_REBUKED = 66,
		EVENT_USKILL_SUFFERING = 67,
		EVENT_USKILL_Violent = 68,
		EVENT_USKILL_Unrestrained = 69,
		EVENT_USKILL_Peace = 70,
		EVENT_USKILL_Courageous = 71,
		EVENT_USKILL_Conflict = 72,
		EVENT_VOODOO_GOBLIN = 73,
		EVENT_GOBLINOVERLORD = 74,
		EVENT_RAT_TROLL = 75,
		EVENT_TROLL_TRADE = 76,
		EVENT_MIDNIGHT_TROLL_TEST = 77,
		EVENT_UNKNOWN_ENEMY = 78,
		EVENT_ORC_SHAMAN_DEMON_START = 79,
		EVENT_ORC_SHAMAN_DEMON_RUN = 80,
		EVENT_ORC_SHAMAN_DEMON_FIGHT = 81,
		EVENT_ORC_SHAMAN_DEMON_END = 82,
		EVENT_ORC_SHAMAN_DEMON_BEAT = 83,
		EVENT_ORC_SHAMAN_TEST_COMBAT = 84,
		EVENT_LIZARD_SHAMAN_ELEMENT = 85,
		EVENT_CHALLENGE_COMBAT = 86,
		EVENT_CHALLENGE_COMBAT_END = 87,
		EVENT_ENT_START = 88,
		EVENT_ENT_FIRST_CHANGE = 89,
		EVENT_ENT_CHANGE_TARGET = 90,
		EVENT_REAPER_START = 91,
		EVENT_REAPER_FIRST_CHANGE = 92,
		EVENT_REAPER_CHANGE_TARGET = 93,
		EVENT_END_LETTER = 94,
		EVENT_START_MESSAGE = 95,
		EVENT_FINAL_CAVE_ENTER = 96,
		EVENT_FINAL_CAVE_BOSS_FIGHT = 97,
		EVENT_FINAL_CAVE_AJORAH = 98,
		EVENT_FINAL_CAVE_AJORAH_AFTER_COMBAT = 99,
		EVENT_OLD_TOMB = 100,
		EVENT_SECLUDE_BAR = 101,
		EVENT_WEAPONRY = 102,
		EVENT_WEAPONRY_RESULT = 103,
		EVENT_LEFT_RIGHT_PATH = 104,
		EVENT_ROGUE_PRIEST = 105,
		EVENT_RAVEN_MSG = 106,
		EVENT_MELANCHOLY_PRINCESS = 107,
		EVENT_RUNE_CIRCLE_01_MAIN = 108,
		EVENT_RUNE_CIRCLE_01_SUB = 109,
		EVENT_RUNE_CIRCLE_02_MAIN = 110,
		EVENT_RUNE_CIRCLE_02_SUB = 111,
		EVENT_RUNE_CIRCLE_03_MAIN = 112,
		EVENT_RUNE_CIRCLE_03_SUB = 113,
		EVENT_RUNE_CIRCLE_END = 114,
		/// <summary>
		/// The three final-cave circle identifiers reuse exactly the templates of the matching MAIN
		/// circles 01–03.
		/// </summary>
		EVENT_RUNE_CIRCLE_01_FINAL_CAVE = 115,
		EVENT_RUNE_CIRCLE_02_FINAL_CAVE = 116,
		EVENT_RUNE_CIRCLE_03_FINAL_CAVE = 117,
		EVENT_ENEMY_GROUP = 118,
		EVENT_GOBLIN_GIFT = 119,
		EVENT_D10H2_HIDDEN_PASSAGE_FIRST = 120,
		EVENT_D10H2_HIDDEN_PASSAGE_SECOND = 121,
		EVENT_ET_GHOST_JELLYFISH = 122,
		EVENT_ET_SEEGUL_EMPEROR = 123,
		EVENT_WEIRD_GREED_SHRINE = 124,
		/// <summary>
		/// The five ancient altars and EVENT_HIDDEN_TREASURE share one template layout. They differ
		/// in the crystal key in field 5 and the value in field 4.
		/// </summary>
		EVENT_ALTAR_ANCIENT_CRITICAL = 125,
		EVENT_ALTAR_ANCIENT_BLOCK = 126,
		EVENT_ALTAR_ANCIENT_DODGE = 127,
		EVENT_ALTAR_ANCIENT_HITRATE = 128,
		EVENT_ALTAR_ANCIENT_LEFE = 129,
		EVENT_HIDDEN_TREASURE = 130,
		EVENT_RANDOM_SELECT_001 = 131,
		EVENT_RANDOM_SELECT_002 = 132,
		/// <summary>
		/// 133 lies just below the range that parseEvent tests with (int)eventID &gt; 133, so the
		/// draw over Parameter01 starts at EVENT_MON_SELECT_001. This marker has no template, and
		/// getEventData returns null for it.
		/// </summary>
		EVENT_MON_SELECT_START = 133,
		EVENT_MON_SELECT_001 = 134,
		EVENT_MON_SELECT_002 = 135,
		EVENT_MON_SELECT_003 = 136,
		EVENT_MON_SELECT_004 = 137,
		EVENT_MON_SELECT_005 = 138,
		EVENT_MON_SELECT_006 = 139,
		EVENT_MON_SELECT_007 = 140,
		EVENT_MON_SELECT_008 = 141,
		EVENT_MON_SELECT_009 = 142,
		EVENT_MON_SELECT_BOSS01 = 143,
		EVENT_MON_SELECT_BOSS02 = 144,
		EVENT_MON_SELECT_BOSS03 = 145,
		EVENT_MON_SELECT_BOSS04 = 146,
		EVENT_MON_SELECT_BOSS05 = 147,
		EVENT_MON_SELECT_BOSS06 = 148,
		EVENT_MON_SELECT_BOSS07 = 149,
		EVENT_MON_SELECT_BOSS08 = 150,
		EVENT_MON_SELECT_BOSS09 = 151,
		EVENT_MON_SELECT_BOSS10 = 152,
		EVENT_ET_SELECT_001_SECRET_DOOR = 153,
		EVENT_ET_SELECT_002_CAULDRON = 154,
		EVENT_ET_SELECT_003_BLOODALTAR = 155,
		/// <summary>
		/// Excluded by name from the numeric range draw in parseEvent. Its first two template
		/// parameters are rune names, which int.Parse would reject.
		/// </summary>
		EVENT_ET_SELECT_004_CAULDRON2 = 156,
		EVENT_ANCIENT_SEAL = 157,
		/// <summary>
		/// 158 is the exclusive upper bound (&lt; 158) of the select range, so EVENT_ANCIENT_SEAL
		/// at 157 is the last member drawn over. This marker has no template.
		/// </summary>
		EVENT_MON_SELECT_END = 158,
		/// <summary>
		/// Cocoon identifiers sit above the select range, so the zeros in their templates stay as
		/// plain text.
		/// </summary>
		EVENT_COCOON_01 = 159,
		EVENT_COCOON_02 = 160,
		EVENT_COCOON_03 = 161,
		EVENT_COCOON_04 = 162,
		EVENT_MON_EMPIRE_SOLDIER = 163,
		EVENT_MON_ORC_BANDIT = 164,
		EVENT_MON_GOBLIN_MARAUDER = 165,
		EVENT_MON_WICKED_GNOLL = 166,
		EVENT_MON_LIZARDMAN_THUG = 167,
		/// <summary>
		/// Never looked up directly. getEventData replaces it with one of the seven members that
		/// follow before the switch runs.
		/// </summary>
		EVENT_FEW_RESOURCE = 168,
		EVENT_FEW_RESOURCE_COIN = 169,
		EVENT_FEW_RESOURCE_RED = 170,
		EVENT_FEW_RESOURCE_GREEN = 171,
		EVENT_FEW_RESOURCE_BLUE = 172,
		EVENT_FEW_RESOURCE_PURPLE = 173,
		EVENT_FEW_RESOURCE_WHITE = 174,
		EVENT_FEW_RESOURCE_YELLOW = 175,
		/// <summary>
		/// Both diviner events have Parameter01 redrawn in parseEvent between their two template
		/// numbers.
		/// </summary>
		EVENT_DIVINER_COIN = 176,
		EVENT_DIVINER_SHARD = 177,
		EVENT_AVOID_ENEMY01 = 178,
		EVENT_AVOID_ENEMY02 = 179,
		EVENT_AVOID_ENEMY03 = 180,
		EVENT_AVOID_ENEMY04 = 181,
		EVENT_AVOID_ENEMY05 = 182,
		/// <summary>
		/// Also serves as a request for a random question. getEventData maps it to 183 plus a draw
		/// from 0 to 28, which can land on this member itself (draw 0) or on any member up to
		/// EVENT_QUESTION_029 (draw 28 gives 211).
		/// </summary>
		EVENT_QUESTION_001 = 183,
		EVENT_QUESTION_002 = 184,
		EVENT_QUESTION_003 = 185,
		EVENT_QUESTION_004 = 186,
		EVENT_QUESTION_005 = 187,
		EVENT_QUESTION_006 = 188,
		EVENT_QUESTION_007 = 189,
		EVENT_QUESTION_008 = 190,
		EVENT_QUESTION_009 = 191,
		EVENT_QUESTION_010 = 192,
		EVENT_QUESTION_011 = 193,
		EVENT_QUESTION_012 = 194,
		EVENT_QUESTION_013 = 195,
		EVENT_QUESTION_014 = 196,
		EVENT_QUESTION_015 = 197,
		EVENT_QUESTION_016 = 198,
		EVENT_QUESTION_017 = 199,
		EVENT_QUESTION_018 = 200,
		EVENT_QUESTION_019 = 201,
		EVENT_QUESTION_020 = 202,
		EVENT_QUESTION_021 = 203,
		EVENT_QUESTION_022 = 204,
		EVENT_QUESTION_023 = 205,
		EVENT_QUESTION_024 = 206,
		EVENT_QUESTION_025 = 207,
		EVENT_QUESTION_026 = 208,
		EVENT_QUESTION_027 = 209,
		EVENT_QUESTION_028 = 210,
		EVENT_QUESTION_029 = 211,
		/// <summary>
		/// 212 sits just past the highest result of the question draw, 211. It has no template.
		/// </summary>
		EVENT_QUESTION_END = 212,
		/// <summary>
		/// Likewise replaced by 213 plus a draw from 0 to 30, reaching EVENT_ET_QUESTION_031 at
		/// 243. parseEvent also treats every value from 213 to 243 as an ET question whose
		/// Parameter02 becomes a random buff name.
		/// </summary>
		EVENT_ET_QUESTION_001 = 213,
		EVENT_ET_QUESTION_002 = 214,
		EVENT_ET_QUESTION_003 = 215,
		EVENT_ET_QUESTION_004 = 216,
		EVENT_ET_QUESTION_005 = 217,
		EVENT_ET_QUESTION_006 = 218,
		EVENT_ET_QUESTION_007 = 219,
		EVENT_ET_QUESTION_008 = 220,
		EVENT_ET_QUESTION_009 = 221,
		EVENT_ET_QUESTION_010 = 222,
		EVENT_ET_QUESTION_011 = 223,
		EVENT_ET_QUESTION_012 = 224,
		EVENT_ET_QUESTION_013 = 225,
		EVENT_ET_QUESTION_014 = 226,
		EVENT_ET_QUESTION_015 = 227,
		EVENT_ET_QUESTION_016 = 228,
		EVENT_ET_QUESTION_017 = 229,
		EVENT_ET_QUESTION_018 = 230,
		EVENT_ET_QUESTION_019 = 231,
		EVENT_ET_QUESTION_020 = 232,
		EVENT_ET_QUESTION_021 = 233,
		EVENT_ET_QUESTION_022 = 234,
		EVENT_ET_QUESTION_023 = 235,
		EVENT_ET_QUESTION_024 = 236,
		EVENT_ET_QUESTION_025 = 237,
		EVENT_ET_QUESTION_026 = 238,
		EVENT_ET_QUESTION_027 = 239,
		EVENT_ET_QUESTION_028 = 240,
		EVENT_ET_QUESTION_029 = 241,
		EVENT_ET_QUESTION_030 = 242,
		EVENT_ET_QUESTION_031 = 243,
		/// <summary>
		/// 244 is the exclusive upper bound (&lt; 244) of the ET question range in parseEvent. It
		/// has no template.
		/// </summary>
		EVENT_ETQUESTION_END = 244,
		/// <summary>
		/// This marker and EVENT_MAP_SHARD_END bracket the shard block but have no templates, so
		/// getEventData returns null for both.
		/// </summary>
		EVENT_MAP_SHARD_START = 245,
		EVENT_MAP_SHARD_01 = 246,
		EVENT_MAP_SHARD_02 = 247,
		EVENT_MAP_SHARD_03 = 248,
		EVENT_MAP_SHARD_04 = 249,
		EVENT_MAP_SHARD_05 = 250,
		EVENT_MAP_SHARD_41 = 251,
		EVENT_MAP_SHARD_42 = 252,
		EVENT_MAP_SHARD_43 = 253,
		EVENT_MAP_SHARD_44 = 254,
		EVENT_MAP_SHARD_45 = 255,
		EVENT_MAP_SHARD_51 = 256,
		EVENT_MAP_SHARD_52 = 257,
		EVENT_MAP_SHARD_53 = 258,
		EVENT_MAP_SHARD_54 = 259,
		EVENT_MAP_SHARD_55 = 260,
		EVENT_MAP_SHARD_61 = 261,
		EVENT_MAP_SHARD_62 = 262,
		EVENT_MAP_SHARD_63 = 263,
		EVENT_MAP_SHARD_64 = 264,
		EVENT_MAP_SHARD_65 = 265,
		EVENT_MAP_SHARD_71 = 266,
		EVENT_MAP_SHARD_72 = 267,
		EVENT_MAP_SHARD_73 = 268,
		EVENT_MAP_SHARD_74 = 269,
		EVENT_MAP_SHARD_75 = 270,
		EVENT_MAP_SHARD_81 = 271,
		EVENT_MAP_SHARD_82 = 272,
		EVENT_MAP_SHARD_83 = 273,
		EVENT_MAP_SHARD_84 = 274,
		EVENT_MAP_SHARD_85 = 275,
		EVENT_MAP_SHARD_91 = 276,
		EVENT_MAP_SHARD_92 = 277,
		EVENT_MAP_SHARD_93 = 278,
		EVENT_MAP_SHARD_94 = 279,
		EVENT_MAP_SHARD_95 = 280,
		EVENT_MAP_SHARD_101 = 281,
		EVENT_MAP_SHARD_102 = 282,
		EVENT_MAP_SHARD_103 = 283,
		EVENT_MAP_SHARD_104 = 284,
		EVENT_MAP_SHARD_105 = 285,
		EVENT_MAP_SHARD_END = 286,
		/// <summary>
		/// No template in getEventData; this identifier and the three block markers after it all
		/// return null there.
		/// </summary>
		EVENT_SHRINE_DAMAGETOBUF = 287,
		/// <summary>
		/// Starts of the featured-dungeon event blocks, tested as consecutive ranges by
		/// eventHandlerIndex; their events follow each marker.
		/// </summary>
		EVENT_LURE_BEGIN = 288,
		EVENT_CAVE_BIND_BEGIN = 289,
		EVENT_SHIP_CROSSBOW_BEGIN = 290,
		/// <summary>
		/// Numbering restarts at 1000 here. This marker has no template, while every member after
		/// it has a case in getEventData.
		/// </summary>
		EVENT_WORLD_STORY_START = 1000,
		/// <summary>
		/// parseEvent ignores this template's first parameter and stores the result of
		/// WorldStory.getFreeWorldStory() in Parameter01. EVENT_ET_WS is treated the same way.
		/// </summary>
		EVENT_HISTORIAN = 1001,
		EVENT_ET_WS = 1002,
		EVENT_FINAL_CAVE_MSG = 1003,
		EVENT_WORLD_STORY_GOD_01 = 1004,
		EVENT_WORLD_STORY_GOD_02 = 1005,
		EVENT_WORLD_STORY_GOD_03 = 1006,
		EVENT_WORLD_STORY_GOD_04 = 1007,
		EVENT_WORLD_STORY_GOD_05 = 1008,
		EVENT_WORLD_STORY_GOD_06 = 1009,
		EVENT_WORLD_STORY_GOD_07 = 1010,
		EVENT_WORLD_STORY_GOD_08 = 1011,
		EVENT_WORLD_STORY_GOD_09 = 1012,
		EVENT_WORLD_STORY_GOD_10 = 1013,
		EVENT_WORLD_STORY_GOD_11 = 1014,
		EVENT_WORLD_STORY_GOD_12 = 1015,
		EVENT_WORLD_STORY_GOD_13 = 1016,
		EVENT_WORLD_STORY_GOD_14 = 1017,
		EVENT_WORLD_STORY_GOD_15 = 1018,
		EVENT_WORLD_STORY_GOD_16 = 1019,
		EVENT_WORLD_STORY_GOD_17 = 1020,
		EVENT_WORLD_STORY_GOD_18 = 1021,
		EVENT_WORLD_STORY_GOD_19 = 1022,
		EVENT_WORLD_STORY_GOD_20 = 1023,
		EVENT_WORLD_STORY_GOD_21 = 1024,
		EVENT_WORLD_STORY_GOD_22 = 1025,
		EVENT_WORLD_STORY_GOD_23 = 1026,
		EVENT_WORLD_STORY_GOD_24 = 1027,
		EVENT_WORLD_STORY_GOD_25 = 1028,
		EVENT_WORLD_STORY_GOD_26 = 1029,
		EVENT_WORLD_STORY_GOD_27 = 1030,
		EVENT_WORLD_STORY_GOD_28 = 1031,
		EVENT_WORLD_STORY_GOD_29 = 1032,
		EVENT_WORLD_STORY_GOD_30 = 1033,
		EVENT_WORLD_STORY_GOD_31 = 1034,
		EVENT_WORLD_STORY_GOD_32 = 1035,
		EVENT_WORLD_STORY_GOD_33 = 1036,
		EVENT_WORLD_STORY_GOD_34 = 1037,
		EVENT_WORLD_STORY_GOD_35 = 1038,
		EVENT_WORLD_STORY_GOD_36 = 1039,
		EVENT_WORLD_STORY_GOD_37 = 1040,
		EVENT_WORLD_STORY_GOD_38 = 1041,
		EVENT_WORLD_STORY_GOD_39 = 1042,
		EVENT_WORLD_STORY_GOD_40 = 1043,
		EVENT_WORLD_STORY_GOD_41 = 1044,
		EVENT_WORLD_STORY_GOD_42 = 1045,
		EVENT_WORLD_STORY_GOD_43 = 1046,
		/// <summary>
		/// Valued 1047, directly after GOD_43 at 1046. Its template passes the key WS_GOD_045.
		/// </summary>
		EVENT_WORLD_STORY_GOD_45 = 1047,
		/// <summary>
		/// Each geography member passes the story key numbered one lower. This one passes
		/// WS_GEOGRAPHY_000, and EVENT_WS_GEOGRAPHY_048 passes WS_GEOGRAPHY_047.
		/// </summary>
		EVENT_WS_GEOGRAPHY_001 = 1048,
		EVENT_WS_GEOGRAPHY_002 = 1049,
		EVENT_WS_GEOGRAPHY_003 = 1050,
		EVENT_WS_GEOGRAPHY_004 = 1051,
		EVENT_WS_GEOGRAPHY_005 = 1052,
		EVENT_WS_GEOGRAPHY_006 = 1053,
		EVENT_WS_GEOGRAPHY_007 = 1054,
		EVENT_WS_GEOGRAPHY_008 = 1055,
		EVENT_WS_GEOGRAPHY_009 = 1056,
		EVENT_WS_GEOGRAPHY_010 = 1057,
		EVENT_WS_GEOGRAPHY_011 = 1058,
		EVENT_WS_GEOGRAPHY_012 = 1059,
		EVENT_WS_GEOGRAPHY_013 = 1060,
		EVENT_WS_GEOGRAPHY_014 = 1061,
		EVENT_WS_GEOGRAPHY_015 = 1062,
		EVENT_WS_GEOGRAPHY_016 = 1063,
		EVENT_WS_GEOGRAPHY_017 = 1064,
		EVENT_WS_GEOGRAPHY_018 = 1065,
		EVENT_WS_GEOGRAPHY_019 = 1066,
		EVENT_WS_GEOGRAPHY_020 = 1067,
		EVENT_WS_GEOGRAPHY_021 = 1068,
		EVENT_WS_GEOGRAPHY_022 = 1069,
		EVENT_WS_GEOGRAPHY_023 = 1070,
		EVENT_WS_GEOGRAPHY_024 = 1071,
		EVENT_WS_GEOGRAPHY_025 = 1072,
		EVENT_WS_GEOGRAPHY_026 = 1073,
		EVENT_WS_GEOGRAPHY_027 = 1074,
		EVENT_WS_GEOGRAPHY_028 = 1075,
		EVENT_WS_GEOGRAPHY_029 = 1076,
		EVENT_WS_GEOGRAPHY_030 = 1077,
		EVENT_WS_GEOGRAPHY_031 = 1078,
		EVENT_WS_GEOGRAPHY_032 = 1079,
		EVENT_WS_GEOGRAPHY_033 = 1080,
		EVENT_WS_GEOGRAPHY_034 = 1081,
		EVENT_WS_GEOGRAPHY_035 = 1082,
		EVENT_WS_GEOGRAPHY_036 = 1083,
		EVENT_WS_GEOGRAPHY_037 = 1084,
		EVENT_WS_GEOGRAPHY_038 = 1085,
		EVENT_WS_GEOGRAPHY_039 = 1086,
		EVENT_WS_GEOGRAPHY_040 = 1087,
		EVENT_WS_GEOGRAPHY_041 = 1088,
		EVENT_WS_GEOGRAPHY_042 = 1089,
		EVENT_WS_GEOGRAPHY_043 = 1090,
		EVENT_WS_GEOGRAPHY_044 = 1091,
		EVENT_WS_GEOGRAPHY_045 = 1092,
		EVENT_WS_GEOGRAPHY_046 = 1093,
		EVENT_WS_GEOGRAPHY_047 = 1094,
		EVENT_WS_GEOGRAPHY_048 = 1095,
		EVENT_WS_FORCE_001 = 1096,
		EVENT_WS_FORCE_002 = 1097,
		EVENT_WS_FORCE_003 = 1098,
		EVENT_WS_FORCE_004 = 1099,
		EVENT_WS_FORCE_005 = 1100,
		EVENT_WS_FORCE_006 = 1101,
		EVENT_WS_FORCE_007 = 1102,
		EVENT_WS_FORCE_008 = 1103,
		EVENT_WS_FORCE_009 = 1104,
		EVENT_WS_FORCE_010 = 1105,
		EVENT_WS_FORCE_011 = 1106,
		EVENT_WS_FORCE_012 = 1107,
		EVENT_WS_FORCE_013 = 1108,
		EVENT_WS_FORCE_014 = 1109,
		EVENT_WS_FORCE_015 = 1110,
		EVENT_WS_FORCE_016 = 1111,
		EVENT_WS_FORCE_017 = 1112,
		EVENT_WS_FORCE_018 = 1113,
		EVENT_WS_FORCE_019 = 1114,
		EVENT_WS_FORCE_020 = 1115,
		EVENT_WS_FORCE_021 = 1116,
		EVENT_WS_FORCE_022 = 1117,
		EVENT_WS_FORCE_023 = 1118,
		EVENT_WS_FORCE_024 = 1119,
		EVENT_WS_FORCE_025 = 1120,
		EVENT_WS_FORCE_026 = 1121,
		EVENT_WS_FORCE_027 = 1122,
		EVENT_WS_FORCE_028 = 1123,
		EVENT_WS_FORCE_029 = 1124,
		EVENT_WS_FORCE_030 = 1125,
		EVENT_WS_FORCE_031 = 1126,
		EVENT_WS_FORCE_032 = 1127,
		EVENT_WS_FORCE_033 = 1128,
		EVENT_WS_FORCE_034 = 1129,
		EVENT_WS_FORCE_035 = 1130,
		EVENT_WS_RACE_001 = 1131,
		EVENT_WS_RACE_002 = 1132,
		EVENT_WS_RACE_003 = 1133,
		EVENT_WS_RACE_004 = 1134,
		EVENT_WS_RACE_005 = 1135,
		EVENT_WS_RACE_006 = 1136,
		EVENT_WS_RACE_007 = 1137,
		EVENT_WS_RACE_008 = 1138,
		EVENT_WS_RACE_009 = 1139,
		EVENT_WS_LEGEND_001 = 1140,
		EVENT_WS_LEGEND_002 = 1141,
		EVENT_WS_LEGEND_003 = 1142,
		EVENT_WS_LEGEND_004 = 1143,
		EVENT_WS_LEGEND_005 = 1144,
		EVENT_WS_LEGEND_006 = 1145,
		EVENT_WS_LEGEND_007 = 1146,
		EVENT_WS_LEGEND_008 = 1147,
		EVENT_WS_LEGEND_009 = 1148,
		EVENT_WS_LEGEND_010 = 1149,
		EVENT_WS_LEGEND_011 = 1150,
		EVENT_WS_LEGEND_012 = 1151,
		EVENT_WS_LEGEND_013 = 1152,
		EVENT_WS_TRAVEL_001 = 1153,
		EVENT_WS_TRAVEL_002 = 1154,
		EVENT_WS_TRAVEL_003 = 1155,
		EVENT_WS_TRAVEL_004 = 1156,
		EVENT_WS_TRAVEL_005 = 1157,
		EVENT_WS_TRAVEL_006 = 1158,
		EVENT_WS_TRAVEL_007 = 1159,
		EVENT_WS_TRAVEL_008 = 1160,
		EVENT_WS_TRAVEL_009 = 1161,
		EVENT_WS_TRAVEL_010 = 1162,
		EVENT_WS_TRAVEL_011 = 1163,
		EVENT_WS_TRAVEL_012 = 1164,
		EVENT_WS_TRAVEL_013 = 1165,
		EVENT_WS_TRAVEL_014 = 1166,
		EVENT_WS_TRAVEL_015 = 1167,
		EVENT_WS_TRAVEL_016 = 1168,
		EVENT_WS_TRAVEL_017 = 1169,
		EVENT_WS_TRAVEL_018 = 1170,
		EVENT_WS_TRAVEL_019 = 1171,
		EVENT_WS_TRAVEL_020 = 1172,
		EVENT_WS_TRAVEL_021 = 1173,
		EVENT_WS_TRAVEL_022 = 1174,
		EVENT_WS_TRAVEL_023 = 1175,
		EVENT_WS_TRAVEL_024 = 1176,
		EVENT_WS_TRAVEL_025 = 1177,
		EVENT_WS_TRAVEL_026 = 1178,
		EVENT_WS_TRAVEL_027 = 1179,
		EVENT_WS_TRAVEL_028 = 1180,
		EVENT_WS_TRAVEL_029 = 1181,
		EVENT_WS_TRAVEL_030 = 1182,
		EVENT_WS_TRAVEL_031 = 1183,
		EVENT_WS_TRAVEL_032 = 1184,
		EVENT_WS_TRAVEL_033 = 1185,
		EVENT_WS_TRAVEL_034 = 1186,
		EVENT_WS_TRAVEL_035 = 1187,
		EVENT_WS_TRAVEL_036 = 1188,
		EVENT_WS_TRAVEL_037 = 1189,
		EVENT_WS_TRAVEL_038 = 1190,
		EVENT_WS_TRAVEL_039 = 1191,
		EVENT_WS_TRAVEL_040 = 1192,
		EVENT_WS_TRAVEL_041 = 1193,
		EVENT_WS_TRAVEL_042 = 1194,
		EVENT_WS_TRAVEL_043 = 1195,
		EVENT_WS_TRAVEL_044 = 1196,
		EVENT_WS_TRAVEL_045 = 1197,
		EVENT_WS_TRAVEL_046 = 1198,
		EVENT_WS_TRAVEL_047 = 1199,
		EVENT_WS_TRAVEL_048 = 1200,
		EVENT_WS_TRAVEL_049 = 1201,
		EVENT_WS_TRAVEL_050 = 1202,
		EVENT_WS_TRAVEL_051 = 1203,
		EVENT_WS_TRAVEL_052 = 1204,
		EVENT_WS_TRAVEL_053 = 1205,
		EVENT_WS_TRAVEL_054 = 1206,
		EVENT_WS_TRAVEL_055 = 1207,
		EVENT_WS_TRAVEL_056 = 1208,
		/// <summary>
		/// Takes the next value, 1209, right after TRAVEL_056. The numbers in the names jump, but
		/// the values stay contiguous.
		/// </summary>
		EVENT_WS_TRAVEL_071 = 1209,
		EVENT_WS_TRAVEL_072 = 1210,
		EVENT_WS_TRAVEL_073 = 1211,
		EVENT_WS_TRAVEL_074 = 1212,
		EVENT_WS_TRAVEL_075 = 1213,
		EVENT_WS_TRAVEL_076 = 1214,
		EVENT_WS_TRAVEL_077 = 1215,
		EVENT_WS_TRAVEL_078 = 1216,
		EVENT_WS_TRAVEL_079 = 1217,
		EVENT_WS_TRAVEL_080 = 1218,
		EVENT_WS_TRAVEL_081 = 1219
	}

	/// <summary>
	/// The result of parseEvent, which sets every field. Each message field pairs a localization
	/// key with the text Localization.Get returned for it, and the &lt;p1&gt;–&lt;p3&gt;
	/// placeholders are already filled. Each call builds a new object.
	/// </summary>
	public class EventData
	{
		/// <summary>
		/// The concrete identifier after any random replacement in getEventData. This is not always
		/// the identifier the caller passed in, for example when the question and few-resource
		/// families are resolved.
		/// </summary>
		public EventList.EventID eventID;

		/// <summary>
		/// First template field, stored exactly as written with no localization.
		/// </summary>
		public string ActionStringKey;

		/// <summary>
		/// Holds a key, not display text. It is the second template field, possibly swapped by
		/// getRandomTitle for a numbered variant, and parseEvent never passes it through
		/// Localization.Get.
		/// </summary>
		public string TitleString;

		/// <summary>
		/// Localized text of MessageStringKey01 with its parameter placeholders filled.
		/// </summary>
		public string MessageString;

		/// <summary>
		/// Third template field, possibly swapped by getRandomDescription for a variant.
		/// MessageString is the localized text of this key.
		/// </summary>
		public string MessageStringKey01;

		/// <summary>
		/// Localized text of MessageStringKey02, the seventh template field, with placeholders
		/// filled.
		/// </summary>
		public string MessageString2;

		public string MessageStringKey02;

		/// <summary>
		/// Localized text of MessageStringKey03, the eighth template field, with placeholders
		/// filled.
		/// </summary>
		public string MessageString3;

		public string MessageStringKey03;

		/// <summary>
		/// Localized text of MessageStringKey04, the ninth template field, with placeholders
		/// filled.
		/// </summary>
		public string MessageString4;

		public string MessageStringKey04;

		/// <summary>
		/// By default the fourth template field. For several event groups, parseEvent overwrites it
		/// with a computed or randomly drawn number in text form.
		/// </summary>
		public string Parameter01;

		/// <summary>
		/// By default the fifth template field. For the events parseEvent singles out, it holds a
		/// computed HP amount or a randomly chosen RuneGameList name instead.
		/// </summary>
		public string Parameter02;

		/// <summary>
		/// The sixth template field. For EVENT_WEIRD_GREED_SHRINE, parseEvent first writes a random
		/// debuff name into that field.
		/// </summary>
		public string Parameter03;

		/// <summary>
		/// parseEvent sets this to 1 on every result.
		/// </summary>
		public int currentPage;
	}

	/// <summary>
	/// Stores the pair as given. Any EventID value and any weight, including 0, are accepted.
	/// </summary>
	public EventList(EventList.EventID listItem, uint prob)
	{
		this.ID = listItem;
		this.appearProperbility = prob;
	}

	/// <summary>
	/// Resolves a family identifier to a concrete member, then maps the identifier to its template
	/// and passes both to parseEvent. Identifiers without a case fall to default and return null;
	/// these include the block markers, the three combat identifiers, EVENT_ALTARC and EVENT_ALTAR.
	/// Each call builds a new EventData and may make several random draws, so two calls with the
	/// same identifier can give different titles, messages and parameters.
	/// </summary>
	public static EventList.EventData getEventData(EventList.EventID eventID)
	{
		// Question family: asking for the first question picks any one of the 29.
		if (eventID == EventList.EventID.EVENT_QUESTION_001)
		{
			// 29 is the size of the block EVENT_QUESTION_001..029. A draw from 0 to 28 plus 183
			// spans exactly 183..211. Example: a draw of 10 gives 193, which is
			// EVENT_QUESTION_011.
			int num = 29;
			int num2 = GlobatData.rndValue(0, num - 1);
			eventID = (EventList.EventID)(num2 + 183);
		}
		// Checked after the question remap. That remap never produces 213, so the two replacements
		// cannot chain into each other.
		if (eventID == EventList.EventID.EVENT_ET_QUESTION_001)
		{
			// 31 matches the block EVENT_ET_QUESTION_001..031. A draw of 30 gives 243, which is
			// EVENT_ET_QUESTION_031.
			int num3 = 31;
			int num4 = GlobatData.rndValue(0, num3 - 1);
			eventID = (EventList.EventID)(num4 + 213);
		}
		// Replaces the family identifier with the coin event or one of the six crystal colors,
		// chosen by array index.
		if (eventID == EventList.EventID.EVENT_FEW_RESOURCE)
		{
			EventList.EventID[] array = new EventList.EventID[]
			{
				EventList.EventID.EVENT_FEW_RESOURCE_COIN,
				EventList.EventID.EVENT_FEW_RESOURCE_RED,
				EventList.EventID.EVENT_FEW_RESOURCE_GREEN,
				EventList.EventID.EVENT_FEW_RESOURCE_BLUE,
				EventList.EventID.EVENT_FEW_RESOURCE_PURPLE,
				EventList.EventID.EVENT_FEW_RESOURCE_WHITE,
				EventList.EventID.EVENT_FEW_RESOURCE_YELLOW
			};
			// The upper bound passed is the last valid index, 6, so the draw spans the whole
			// array.
			eventID = array[GlobatData.rndValue(0, array.Length - 1)];
		}
		// Every template below has nine '#'-separated fields: action, title, first message, three
		// parameters, then three more message keys, with '-' filling unused slots. parseEvent
		// indexes up to field 8, so a shorter string would throw IndexOutOfRangeException.
		switch (eventID)
		{
		// Field 4 is 40. parseEvent scales it into a share of playerHP() and stores the result as
		// Parameter02.
		case EventList.EventID.EVENT_HP_RECOVERY_01:
			return EventList.parseEvent("evact_find#evtitle_AncientRuins#evmsg_GoddessStatue#-#40#-#evmsg_GoddessStatue_sub#-#-", eventID);
		case EventList.EventID.EVENT_GOD_WHITE:
			return EventList.parseEvent("evact_find#evtitle_AncientRuins#evmsg_GodStatueWhite#-#-#-#evmsg_GodStatueWhite2#-#-", eventID);
		case EventList.EventID.EVENT_GOD_YELLOW:
			return EventList.parseEvent("evact_find#evtitle_AncientRuins#evmsg_GodStatueYellow#-#-#-#evmsg_GodStatueYellow2#-#-", eventID);
		case EventList.EventID.EVENT_ENEMY_ADD:
			return EventList.parseEvent("evact_trigger#evtitle_alertTrap#evmsg_GodStatueBadWhite#-#-#-#evmsg_GodStatueBadWhite2#-#-", eventID);
		case EventList.EventID.EVENT_LOOT_HALF:
			return EventList.parseEvent("evact_encounter#evtitle_Rogue#evmsg_GodStatueBadYellow#-#-#-#evmsg_GodStatueBadYellow2#-#-", eventID);
		case EventList.EventID.EVENT_FREE_BUFFER_01:
			return EventList.parseEvent("evact_find#evtitle_AncientRuins#evmsg_GoddessStatue2#-#-#-#evmsg_GoddessStatue2_sub#-#-", eventID);
		case EventList.EventID.EVENT_FREE_BUFFER_LIZARD:
			return EventList.parseEvent("evact_find#evtitle_AncientAltar#evmsg_GodStatueAncient#-#-#-#evmsg_GoddessStatue2_sub#-#-", eventID);
		case EventList.EventID.EVENT_FREE_BUFFER_GOLEM:
			// Parameters can carry names rather than numbers, such as the rune name in field 4
			// here. They go into the parameters as text; only the events parseEvent singles out
			// have their parameters parsed as numbers.
			return EventList.parseEvent("evact_find#evtitle_BrokenGolem#evmsg_BrokenGolem#-#RUNE_MON_BUFFER_DAP_CONSTRUCT_BODY#-#evmsg_GoddessStatue2_sub#-#-", eventID);
		case EventList.EventID.EVENT_FREE_CURSE_01:
			// Both curse events get their Parameter02 replaced in parseEvent by one of four random
			// debuff names. The template's '-' in that slot is discarded.
			return EventList.parseEvent("evact_encounter#evtitle_Fanatic#evmsg_Fanatic#-#-#-#evmsg_Fanatic_Curse#-#-", eventID);
		case EventList.EventID.EVENT_FREE_CURSE_02:
			return EventList.parseEvent("evact_feel#evtitle_Trap#evmsg_CurseTrap#-#-#-#ev_etquestion_effect#-#-", eventID);
		case EventList.EventID.EVENT_SAND_TRAP:
			return EventList.parseEvent("evact_feel#evtitle_Trap#evmsg_SandTrap#-#RUNE_MON_DEBUFFER_DIR_SPRINKLE_SAND#-#ev_etquestion_effect#-#-", eventID);
		case EventList.EventID.EVENT_FORZEN_TRAP:
			return EventList.parseEvent("evact_feel#evtitle_Trap#evmsg_FreezeTrap#-#RUNE_MON_DEBUFFER_DUR_FREEZE#-#ev_etquestion_effect#-#-", eventID);
		case EventList.EventID.EVENT_MEMORY_SEEKER_FIXED_DEBUF:
			return EventList.parseEvent("evact_feel#evtitle_Absentminded#evmsg_MemorySeekerStartBuf#-#RUNE_DEBUFFER_DIR_DISPLACEMENT#-#evmsg_MemorySeekerFixedDebuf#-#-", eventID);
		case EventList.EventID.EVENT_MEMORY_SEEKER_MSG:
			return EventList.parseEvent("evact_feel#evtitle_SomeoneConsciousness#evmsg_MemorySeekerMsgStart#-#RUNE_DEBUFFER_DIR_DISPLACEMENT#-#evmsg_MemorySeekerMsg#-#-", eventID);
		case EventList.EventID.EVENT_MEMORY_SEEKER_PID53_END:
			// Parameter01 is 1 and Parameter03 is a stage key. Neither is computed; both reach the
			// messages exactly as written.
			return EventList.parseEvent("evact_feel#evtitle_MemoryOfSomeone#evmsg_MemorySeekerMsgEndA01#1#-#STAGE_ID_PD_54#-#-#evmsg_AdventureMap2", eventID);
		case EventList.EventID.EVENT_MEMORY_SEEKER_PID54_END:
			// The first parameter is the literal text
			// Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER, and parseEvent keeps it as text.
			return EventList.parseEvent("evact_feel#evtitle_MemoryOfSomeone#evmsg_MemorySeekerMsgEndB01#Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER#-#-#evmsg_MemorySeekerMsgEndBRune#-#-", eventID);
		case EventList.EventID.EVENT_TREASURE_CHEST_01:
			// The title key evtitle_Chest is swapped for one of five variants, and evmsg_Chest for
			// one of three.
			return EventList.parseEvent("evact_find#evtitle_Chest#evmsg_Chest#chestType_Chest01#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_TREASURE_CHEST_02:
			return EventList.parseEvent("evact_find#evtitle_Chest#evmsg_Chest#chestType_Chest02#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_TREASURE_CHEST_03:
			return EventList.parseEvent("evact_find#evtitle_Chest#evmsg_Chest#chestType_Chest03#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_TREASURE_CHEST_04:
			return EventList.parseEvent("evact_find#evtitle_Chest#evmsg_Chest#chestType_Chest04#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_HP_TRAP:
			// This template and the blade trap's carry a percentage in field 3 (10 here, 30
			// there), which parseEvent turns into a random amount. evmsg_Trap is also swapped for
			// one of five variants.
			return EventList.parseEvent("evact_feel#evtitle_Trap#evmsg_Trap#10#-#-#evmsg_TrapSecond#-#-", eventID);
		case EventList.EventID.EVENT_BLADE_TRAP:
			return EventList.parseEvent("evact_feel#evtitle_Trap#evmsg_BladeTrap#30#-#-#evmsg_TrapSecond#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_HUNDRED_FIST:
			// The rune events below pass the same kind of literal rune path as Parameter01, each
			// with its own pair of message keys.
			return EventList.parseEvent("evact_find#evtitle_AdventureBody#evmsg_AdventureBody#Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST#-#-#evmsg_AdventureBody2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_GAMBLER_STRIKE:
			return EventList.parseEvent("evact_find#evtitle_AdventureBody#evmsg_Adventure02Body#Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE#-#-#evmsg_Adventure02Body2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_TIME_JUMP:
			return EventList.parseEvent("evact_find#evtitle_AdventureBody#evmsg_Adventure03Body#Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP#-#-#evmsg_Adventure03Body2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_RUN:
			return EventList.parseEvent("evact_find#evtitle_RogueBody#evmsg_Adventure04Body#Rune.RuneGameList.RUNE_COMPOSE_RUN#-#-#evmsg_Adventure04Body2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_BOOMERANG:
			return EventList.parseEvent("evact_find#evtitle_ReflectLight#evmsg_Adventure05Body#Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG#-#-#evmsg_Adventure05Body2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CRYSTAL_BLAST:
			return EventList.parseEvent("evact_find#evtitle_DeadOrcShaman#evmsg_Adventure06Body#Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST#-#-#evmsg_Adventure06Body2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_RUNE_SLASH:
			return EventList.parseEvent("evact_find#evtitle_BladeMarks#evmsg_Adventure07Body#Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH#-#-#evmsg_Adventure07Body2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_ALERT_EYE:
			return EventList.parseEvent("evact_find#evtitle_DeadWood#evmsg_Adventure08Body#Rune.RuneGameList.RUNE_COMPOSE_EYE_OF_ALERT#-#-#evmsg_Adventure08Body2#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_LIFE_ORB:
			return EventList.parseEvent("evact_find#evtitle_StrangeCorpse#evmsg_Adventure09Body#Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB#-#-#evmsg_Adventure09Body2#-#-", eventID);
		case EventList.EventID.EVENT_ADVENTURE_MAP_001:
			// The map events fill every parameter and message slot. A number, a message key and a
			// stage key become Parameter01 to Parameter03 as text.
			return EventList.parseEvent("evact_find#evtitle_AdventureMap#evmsg_RuneAwakenMap01#4#evmsg_RuneAwakenMap#STAGE_ID_PD_45#evmsg_RuneAwakenMap02#evmsg_RuneAwakenMap03#evmsg_AdventureMap2", eventID);
		case EventList.EventID.EVENT_ADVENTURE_MAP_002:
			return EventList.parseEvent("evact_find#evtitle_LeatherNote#evmsg_MemorySeekerMap01#4#evmsg_MemorySeekerMap#STAGE_ID_PD_53#evmsg_MemorySeekerMap02#evmsg_MemorySeekerMap03#evmsg_AdventureMap2", eventID);
		case EventList.EventID.EVENT_ADVENTURE_MAP_RANDOM:
			return EventList.parseEvent("evact_find#evtitle_ScholarBody#evmsg_D10H3Map01#4#evmsg_D10H3Map#STAGE_ID_PD_53#evmsg_D10H3Map02#evmsg_D10H3Map03#evmsg_AdventureMap2", eventID);
		case EventList.EventID.EVENT_USKILL_EXCITED:
			// The eight cloister templates share their messages and differ only in the key in
			// field 3.
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Excited#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_USKILL_REBUKED:
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Rebuked#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_USKILL_SUFFERING:
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Suffering#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_USKILL_Violent:
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Violent#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_USKILL_Unrestrained:
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Unrestrained#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_USKILL_Peace:
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Peace#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_USKILL_Courageous:
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Courageous#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_USKILL_Conflict:
			return EventList.parseEvent("evact_arrival#evtitle_Cloister#evmsg_Cloister01#US_Conflict#-#-#evmsg_Cloister02#-#-", eventID);
		case EventList.EventID.EVENT_VOODOO_GOBLIN:
			// All three parameters are literal numbers copied as text; parseEvent does not parse
			// any of them for this event.
			return EventList.parseEvent("evact_arrival#evtitle_VoodooAltar#evmsg_VoodooAltar01#5#10#20#evmsg_VoodooAltar02#evmsg_VoodooAltar03#-", eventID);
		case EventList.EventID.EVENT_GOBLINOVERLORD:
			// The title field holds a key of another form, which getRandomTitle returns unchanged
			// because it matches no family.
			return EventList.parseEvent("evact_encounter#M158#evmsg_goblinoverlord01#-#-#-#evmsg_goblinoverlord02#evmsg_goblinoverlordOption01#evmsg_goblinoverlordOption02", eventID);
		case EventList.EventID.EVENT_RAT_TROLL:
			return EventList.parseEvent("evact_encounter#evtitle_RatGroup#evmsg_RatGroup01#-#-#-#evmsg_RatGroup02#-#-", eventID);
		case EventList.EventID.EVENT_TROLL_TRADE:
			return EventList.parseEvent("evact_encounter#evtitle_Troll#evmsg_Troll01#-#-#-#evmsg_Troll02#evmsg_Troll03#-", eventID);
		case EventList.EventID.EVENT_MIDNIGHT_TROLL_TEST:
			return EventList.parseEvent("evact_encounter#evtitle_MidnightTroll#evmsg_MidNightTroll01#-#-#-#evmsg_MidNightTroll02#evmsg_MidNightTroll031#evmsg_MidNightTroll032", eventID);
		case EventList.EventID.EVENT_UNKNOWN_ENEMY:
			return EventList.parseEvent("evact_encounter#evtitle_unknownEnemy#evmsg_unknownEnemy#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ORC_SHAMAN_DEMON_START:
			return EventList.parseEvent("evact_encounter#M164#evmsg_orcShamanDemonStart#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ORC_SHAMAN_DEMON_RUN:
			return EventList.parseEvent("evact_encounter#M164#evmsg_orcShamanDemon01#5#evmsg_orcShamanDemon#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ORC_SHAMAN_DEMON_FIGHT:
			return EventList.parseEvent("evact_encounter#evtitle_unknownEnemy#evmsg_orcShamanDemonFight#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ORC_SHAMAN_DEMON_END:
			return EventList.parseEvent("evact_arrival#evtitle_SpaceRift#evmsg_orcShamanDemonEnd#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ORC_SHAMAN_DEMON_BEAT:
			return EventList.parseEvent("evact_beat#M138#evmsg_orcShamanDemonFightEnd#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ORC_SHAMAN_TEST_COMBAT:
			// Field 3 is a number copied as text; this identifier falls outside every computed
			// branch in parseEvent.
			return EventList.parseEvent("evact_encounter#M164#evmsg_summonCombat01#3000#-#-#evmsg_summonCombat02#evmsg_summonCombat03#evmsg_summonCombat04", eventID);
		case EventList.EventID.EVENT_LIZARD_SHAMAN_ELEMENT:
			return EventList.parseEvent("evact_encounter#M217#evmsgLizardShamanElement01#150#-#-#evmsgLizardShamanElement02#evmsgLizardShamanElement03#evmsgLizardShamanElement04", eventID);
		case EventList.EventID.EVENT_CHALLENGE_COMBAT:
			return EventList.parseEvent("evact_listen#evtitle_MysteriousVoice#evmsgChallengeCombat01#-#-#-#evmsgChallengeCombat02#evmsgChallengeCombat03#evmsgChallengeCombat04", eventID);
		case EventList.EventID.EVENT_CHALLENGE_COMBAT_END:
			return EventList.parseEvent("evact_listen#evtitle_MysteriousVoice#evmsgChallengeCombat08#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ENT_START:
			return EventList.parseEvent("evact_encounter#evtitle_Ent#evmsg_Ent_01_#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ENT_FIRST_CHANGE:
			return EventList.parseEvent("evact_encounter#evtitle_Ent#evmsg_Ent_02_#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ENT_CHANGE_TARGET:
			return EventList.parseEvent("evact_encounter#evtitle_Ent#evmsg_Ent_03_#10#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_REAPER_START:
			return EventList.parseEvent("evact_encounter#evtitle_Reaper#evmsg_Reaper_01_#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_REAPER_FIRST_CHANGE:
			return EventList.parseEvent("evact_encounter#evtitle_Reaper#evmsg_Reaper_02_#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_REAPER_CHANGE_TARGET:
			return EventList.parseEvent("evact_encounter#evtitle_Reaper#evmsg_Reaper_03_#2000#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_END_LETTER:
			return EventList.parseEvent("evact_find#evtitle_SealLetter#evmsg_EndLetter01#evmsg_EndLetter#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_START_MESSAGE:
			// Every field is '-'. The keys and parameters are '-', and the messages are whatever
			// Localization.Get returns for '-'.
			return EventList.parseEvent("-#-#-#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_FINAL_CAVE_ENTER:
			return EventList.parseEvent("evact_appear2#evtitle_SpaceTwist#evmsg_FinalCaveEnter#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_FINAL_CAVE_BOSS_FIGHT:
			return EventList.parseEvent("-#-#-#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_FINAL_CAVE_AJORAH:
			return EventList.parseEvent("evact_encounter#evtitle_Ajorah#evmsg_Ajorah01#4#evmsg_Ajorah#-#-#-#-", eventID);
		case EventList.EventID.EVENT_FINAL_CAVE_AJORAH_AFTER_COMBAT:
			return EventList.parseEvent("evact_encounter#evtitle_Ajorah#evmsg_AjorahAfterCombat#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_OLD_TOMB:
			return EventList.parseEvent("evact_arrival#evtitle_AncientTomb#evmsgAncientTomb01#-#-#-#evmsgAncientTomb02#-#-", eventID);
		case EventList.EventID.EVENT_SECLUDE_BAR:
			return EventList.parseEvent("evact_arrival#evtitle_SecludeBar#evmsg_SecludeBar#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WEAPONRY:
			return EventList.parseEvent("evact_arrival#D7_H4_Name#evmsgWeaponryMsg01#-#-#-#evmsgWeaponryMsg02#evmsgWeaponryMsg03#-", eventID);
		case EventList.EventID.EVENT_WEAPONRY_RESULT:
			return EventList.parseEvent("evact_arrival#D7_H4_Name#evmsgWeaponryMsg01#10#-#-#evmsgWeaponryMsg02#evmsgWeaponryMsg03#-", eventID);
		case EventList.EventID.EVENT_LEFT_RIGHT_PATH:
			return EventList.parseEvent("evact_arrival#evtitle_CrossRoad#evmsg_CrossRoad#-#-#-#evmsg_CrossRoad2#evmsg_CrossRoad3#-", eventID);
		case EventList.EventID.EVENT_ROGUE_PRIEST:
			return EventList.parseEvent("evact_encounter#evtitle_RoguePriest#evmsg_RoguePriest01#8#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_RAVEN_MSG:
			return EventList.parseEvent("evact_find#evtitle_AdventureBody#evmsgRavenMsg01#9#evmsgRavenMsg#-#-#-#-", eventID);
		case EventList.EventID.EVENT_MELANCHOLY_PRINCESS:
			return EventList.parseEvent("evact_encounter#M999_13#evmsgMelancholyPrincessStart#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN:
			// Circle MAIN templates carry two messages; SUB and END templates carry one.
			return EventList.parseEvent("evact_find#evtitle_MagicCircle01#evmsg_MagicCircle_01_01A#-#-#-#evmsg_MagicCircle_01_01B#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_01_SUB:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle01#evmsg_MagicCircle_01_02#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_END:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle01#evmsg_MagicCircle_CombatBack_#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle02#evmsg_MagicCircle_02_01A#-#-#-#evmsg_MagicCircle_02_01B#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_02_SUB:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle02#evmsg_MagicCircle_02_02#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle03#evmsg_MagicCircle_03_01A#-#-#-#evmsg_MagicCircle_03_01B#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_03_SUB:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle03#evmsg_MagicCircle_03_02#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle01#evmsg_MagicCircle_01_01A#-#-#-#evmsg_MagicCircle_01_01B#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle02#evmsg_MagicCircle_02_01A#-#-#-#evmsg_MagicCircle_02_01B#-#-", eventID);
		case EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE:
			return EventList.parseEvent("evact_find#evtitle_MagicCircle03#evmsg_MagicCircle_03_01A#-#-#-#evmsg_MagicCircle_03_01B#-#-", eventID);
		case EventList.EventID.EVENT_ENEMY_GROUP:
			// Zeros in the parameter slots are copied as text. Only identifiers in the select
			// range 134–157 have such zeros parsed.
			return EventList.parseEvent("evact_encounter#evtitle_EnemyGroup#evmsg_EnemyGroup01#0#0#0#evmsg_EnemyGroup02#evmsg_EnemyGroup04#evmsg_EnemyGroup03", eventID);
		case EventList.EventID.EVENT_GOBLIN_GIFT:
			return EventList.parseEvent("evact_encounter#evtitle_GoblinGift#evmsg_GoblinGift01#0#0#0#evmsg_GoblinGift02#evmsg_GoblinGift03#-", eventID);
		case EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_FIRST:
			return EventList.parseEvent("evact_find#evtitle_HiddenPassage#evmsgHiddenPassage01_01#0#0#0#evmsgHiddenPassage01_02#evmsgHiddenPassage01_03#-", eventID);
		case EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_SECOND:
			return EventList.parseEvent("evact_find#evtitle_HiddenPassage#evmsgHiddenPassage02_01#0#0#0#evmsgHiddenPassage02_02#-#-", eventID);
		case EventList.EventID.EVENT_ET_GHOST_JELLYFISH:
			return EventList.parseEvent("evact_feel#evtitle_GhostJellyfish#evmsg_GhostJellyfish#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ET_SEEGUL_EMPEROR:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsgSeegulEmperor01#-#-#-#evmsgSeegulEmperorYes#evmsgSeegulEmperorChoose#evmsgSeegulEmperorNo", eventID);
		case EventList.EventID.EVENT_WEIRD_GREED_SHRINE:
			// Field 5 is '-' in the template, but parseEvent overwrites that field with a random
			// debuff name before it becomes Parameter03.
			return EventList.parseEvent("evact_find#evtitle_WeirdShrine#evmsgWeirdShrineStart#-#-#-#ev_etquestion_effect#-#-", eventID);
		case EventList.EventID.EVENT_ALTAR_ANCIENT_CRITICAL:
			// Field 4 can be a decimal such as 0.2. It stays text, because parseEvent never parses
			// Parameter02 for these altars.
			return EventList.parseEvent("evact_find#evtitle_AncientAltar#evmsg_AncientAltar#100#0.2#CRYSTAL_NAME_RED#evmsg_CrystalForGod#evmsg_CrystalForGodResult#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_ANCIENT_BLOCK:
			return EventList.parseEvent("evact_find#evtitle_AncientAltar#evmsg_AncientAltar#100#0.2#CRYSTAL_NAME_WHITE#evmsg_CrystalForGod#evmsg_CrystalForGodResult#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_ANCIENT_DODGE:
			return EventList.parseEvent("evact_find#evtitle_AncientAltar#evmsg_AncientAltar#100#1#CRYSTAL_NAME_BLUE#evmsg_CrystalForGod#evmsg_CrystalForGodResult#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_ANCIENT_HITRATE:
			return EventList.parseEvent("evact_find#evtitle_AncientAltar#evmsg_AncientAltar#100#1#CRYSTAL_NAME_YELLOW#evmsg_CrystalForGod#evmsg_CrystalForGodResult#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_ANCIENT_LEFE:
			return EventList.parseEvent("evact_find#evtitle_AncientAltar#evmsg_AncientAltar#100#100#CRYSTAL_NAME_GREEN#evmsg_CrystalForGod#evmsg_CrystalForGodResult#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_HIDDEN_TREASURE:
			return EventList.parseEvent("evact_find#evtitle_HiddenTreasure#evmsg_HiddenTreasure#100#3#CRYSTAL_NAME_PURPLE#evmsg_CrystalForGod#evmsg_HiddenTreasureResult#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_RANDOM_SELECT_001:
			// Here fields 3 and 4 are message keys, not numbers. They are copied unlocalized into
			// Parameter01 and Parameter02.
			return EventList.parseEvent("evact_find#evtitle_MysteriousMechanism#evmsg_MysteriousMechanismStart#evmsg_MysteriousMechanismOpt#evmsg_MysteriousMechanismResult#-#-#-#-", eventID);
		case EventList.EventID.EVENT_RANDOM_SELECT_002:
			return EventList.parseEvent("evact_find#evtitle_StrangeDevice#evmsg_StrangeDeviceStart#evmsg_StrangeDeviceOpt#evmsg_StrangeDeviceResult#-#-#-#-", eventID);
		case EventList.EventID.EVENT_MON_SELECT_001:
			// Select events give a range in fields 3 and 4. parseEvent replaces Parameter01 with a
			// draw between them, while Parameter02 keeps the upper value. Example: 1500 and 2500
			// give a Parameter01 drawn within those bounds and a Parameter02 of 2500.
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect01#evmsg_MonSelect01_01#1500#2500#MON064_HILL_GIANT#evmsg_MonSelect01_02#evmsg_MonSelect01_03#evmsg_MonSelect01_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_002:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect02#evmsg_MonSelect02_01#50#150#MON009_GRAY_WOLF#evmsg_MonSelect02_02#evmsg_MonSelect02_03#evmsg_MonSelect02_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_003:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect03#evmsg_MonSelect03_01#1#4#MON018_AGED_GHOST#evmsg_MonSelect02_02#evmsg_MonSelect03_03#evmsg_MonSelect03_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_004:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect04#evmsg_MonSelect04_01#150#300#MON026_GHOUL#evmsg_MonSelect02_02#evmsg_MonSelect04_03#evmsg_MonSelect04_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_005:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect05#evmsg_MonSelect05_01#3#6#MON040_THIEF#evmsg_MonSelect05_02#evmsg_MonSelect05_03#evmsg_MonSelect05_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_006:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect06#evmsg_MonSelect06_01#300#500#MON060_WILL_O_THE_WISP#evmsg_MonSelect06_02#evmsg_MonSelect06_03#evmsg_MonSelect06_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_007:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect07#evmsg_MonSelect07_01#4#7#MON129_IMP#evmsg_MonSelect07_02#evmsg_MonSelect07_03#evmsg_MonSelect07_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_008:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect08#evmsg_MonSelect08_01#500#700#MON143_BONE_PILLAR#evmsg_MonSelect08_02#evmsg_MonSelect08_03#evmsg_MonSelect08_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_009:
			return EventList.parseEvent("evact_encounter#evtitle_MonSelect09#evmsg_MonSelect09_01#6#10#MON144_WATCHER#evmsg_MonSelect09_02#evmsg_MonSelect09_03#evmsg_MonSelect09_04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS01:
			// Boss selects pass 0 and 0, so their range draw is made with equal bounds.
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON103_CAT_SITH#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS02:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON104_BEHEMOTH#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS03:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON105_ABOMINATION#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS04:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON106_FLOWER_QUEEN#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS05:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON107_SPIDER_QUEEN#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS06:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON133_ARCHELON#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS07:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON173_TWISTED_GIANT#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS08:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON197_SOUL_RIPPER#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS09:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON220_OPPRESSIVE_WYRM#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_MON_SELECT_BOSS10:
			return EventList.parseEvent("evact_encounter#evtitle_BossEnemy#evmsg_BossEnemy01#0#0#MON251_CHAOS_DAEMON#evmsg_BossEnemy02#evmsg_BossEnemy03#evmsg_BossEnemy04", eventID);
		case EventList.EventID.EVENT_ET_SELECT_001_SECRET_DOOR:
			// Falls inside the select range as well, with bounds 0 and 0.
			return EventList.parseEvent("evact_find#evtitle_SecretDoor#evmsg_et_select_01#0#0#MON009_GRAY_WOLF#evmsg_et_select_02#evmsg_et_select_03#evmsg_et_select_04", eventID);
		case EventList.EventID.EVENT_ET_SELECT_002_CAULDRON:
			// The template's 0 and 40 never reach the draw. parseEvent first sets both parameters
			// to half of adventure_HP, so the range draw gets equal bounds.
			return EventList.parseEvent("evact_find#evtitle_Cauldron#evmsg_et_select02_01#0#40#MON009_GRAY_WOLF#evmsg_et_select02_02#evmsg_et_select02_03#evmsg_et_select02_04", eventID);
		case EventList.EventID.EVENT_ET_SELECT_003_BLOODALTAR:
			// Both parameters become adventure_HP minus 1, replacing the 0 and 40 written here.
			return EventList.parseEvent("evact_find#evtitle_BloodAltar#evmsg_et_select03_01#0#40#MON009_GRAY_WOLF#evmsg_et_select03_02#evmsg_et_select03_03#evmsg_et_select03_03", eventID);
		case EventList.EventID.EVENT_ET_SELECT_004_CAULDRON2:
			// Fields 3 and 4 hold rune names, which is why this identifier is excluded from the
			// numeric range draw in parseEvent.
			return EventList.parseEvent("evact_find#evtitle_Cauldron#evmsg_et_select04_01#RUNE_BUFFER_OTH_FOCUS#RUNE_DEBUFFER_OTH_SLOW#MON009_GRAY_WOLF#evmsg_et_select04_02#evmsg_et_select04_03#evmsg_et_select04_04", eventID);
		case EventList.EventID.EVENT_ANCIENT_SEAL:
			// Last member of the select range, at 157, with bounds 0 and 0.
			return EventList.parseEvent("evact_find#evtitle_AncientSeals#evmsgAncientSealStartMsg01#0#0#0#evmsgAncientSealStartMsg02#evmsg_CurseNothing#-", eventID);
		case EventList.EventID.EVENT_COCOON_01:
			return EventList.parseEvent("evact_find#evtitle_Cocoon01#evmsg_Cocoon_01#0#0#0#evmsg_Cocoon_Ask#-#-", eventID);
		case EventList.EventID.EVENT_COCOON_02:
			return EventList.parseEvent("evact_find#evtitle_Cocoon02#evmsg_Cocoon_02#0#0#0#evmsg_Cocoon_Ask#-#-", eventID);
		case EventList.EventID.EVENT_COCOON_03:
			return EventList.parseEvent("evact_find#evtitle_Cocoon03#evmsg_Cocoon_03#0#0#0#evmsg_Cocoon_Ask#-#-", eventID);
		case EventList.EventID.EVENT_COCOON_04:
			return EventList.parseEvent("evact_find#evtitle_Cocoon04#evmsg_Cocoon_04#0#0#0#evmsg_Cocoon_Ask#-#-", eventID);
		case EventList.EventID.EVENT_MON_EMPIRE_SOLDIER:
			// The pay-enemy events all use evmsg_PayEnemy03_03 as their eighth field. Their other
			// message keys follow each event's own number.
			return EventList.parseEvent("evact_encounter#evtitle_PayEnemy01#evmsg_PayEnemy01_01#-#-#-#evmsg_PayEnemy01_02#evmsg_PayEnemy03_03#evmsg_PayEnemy01_04", eventID);
		case EventList.EventID.EVENT_MON_ORC_BANDIT:
			return EventList.parseEvent("evact_encounter#evtitle_PayEnemy02#evmsg_PayEnemy02_01#-#-#-#evmsg_PayEnemy02_02#evmsg_PayEnemy03_03#evmsg_PayEnemy02_04", eventID);
		case EventList.EventID.EVENT_MON_GOBLIN_MARAUDER:
			return EventList.parseEvent("evact_encounter#evtitle_PayEnemy03#evmsg_PayEnemy03_01#-#-#-#evmsg_PayEnemy03_02#evmsg_PayEnemy03_03#evmsg_PayEnemy03_04", eventID);
		case EventList.EventID.EVENT_MON_WICKED_GNOLL:
			return EventList.parseEvent("evact_encounter#evtitle_PayEnemy04#evmsg_PayEnemy04_01#-#-#-#evmsg_PayEnemy04_02#evmsg_PayEnemy03_03#evmsg_PayEnemy04_04", eventID);
		case EventList.EventID.EVENT_MON_LIZARDMAN_THUG:
			return EventList.parseEvent("evact_encounter#evtitle_PayEnemy05#evmsg_PayEnemy05_01#-#-#-#evmsg_PayEnemy05_02#evmsg_PayEnemy03_03#evmsg_PayEnemy05_04", eventID);
		case EventList.EventID.EVENT_FEW_RESOURCE_COIN:
			// Field 3 is the upper bound of a random amount: 50 for coins and 3 for each crystal
			// color. parseEvent draws Parameter01 with 1 as the lower bound. The description key
			// is swapped for one of five variants here and one of four for the crystal events.
			return EventList.parseEvent("evact_find#evtitle_FewResource#evmsg_FewRes#50#-#-#evmsg_FewResCoin#-#-", eventID);
		case EventList.EventID.EVENT_FEW_RESOURCE_RED:
			return EventList.parseEvent("evact_find#evtitle_FewResource#evmsg_FewResNoCoin#3#-#-#evmsg_FewResRedCrystal#-#-", eventID);
		case EventList.EventID.EVENT_FEW_RESOURCE_GREEN:
			return EventList.parseEvent("evact_find#evtitle_FewResource#evmsg_FewResNoCoin#3#-#-#evmsg_FewResGreenCrystal#-#-", eventID);
		case EventList.EventID.EVENT_FEW_RESOURCE_BLUE:
			return EventList.parseEvent("evact_find#evtitle_FewResource#evmsg_FewResNoCoin#3#-#-#evmsg_FewResBlueCrystal#-#-", eventID);
		case EventList.EventID.EVENT_FEW_RESOURCE_PURPLE:
			return EventList.parseEvent("evact_find#evtitle_FewResource#evmsg_FewResNoCoin#3#-#-#evmsg_FewResPrupleCrystal#-#-", eventID);
		case EventList.EventID.EVENT_FEW_RESOURCE_WHITE:
			return EventList.parseEvent("evact_find#evtitle_FewResource#evmsg_FewResNoCoin#3#-#-#evmsg_FewResWhiteCrystal#-#-", eventID);
		case EventList.EventID.EVENT_FEW_RESOURCE_YELLOW:
			return EventList.parseEvent("evact_find#evtitle_FewResource#evmsg_FewResNoCoin#3#-#-#evmsg_FewResYellowCrystal#-#-", eventID);
		case EventList.EventID.EVENT_DIVINER_COIN:
			// Diviner templates give a range: 1000 to 3000 here and 15 to 30 for shards.
			// parseEvent replaces Parameter01 with a draw between the two numbers.
			return EventList.parseEvent("evact_find#evtitle_DivinerTreasure#evmsg_DivinerTreasure#1000#3000#-#evmsg_FewResCoin#-#-", eventID);
		case EventList.EventID.EVENT_DIVINER_SHARD:
			return EventList.parseEvent("evact_find#evtitle_DivinerTreasure#evmsg_DivinerTreasure#15#30#-#evmsg_FewResShard#-#-", eventID);
		case EventList.EventID.EVENT_AVOID_ENEMY01:
			// The avoid-enemy events differ only in their second message key.
			return EventList.parseEvent("ev_title_empty#evtitle_enemy#ev_avoid_enemy1#-#-#-#ev_avoid_enemy2#-#-", eventID);
		case EventList.EventID.EVENT_AVOID_ENEMY02:
			return EventList.parseEvent("ev_title_empty#evtitle_enemy#ev_avoid_enemy1#-#-#-#ev_avoid_enemy3#-#-", eventID);
		case EventList.EventID.EVENT_AVOID_ENEMY03:
			return EventList.parseEvent("ev_title_empty#evtitle_enemy#ev_avoid_enemy1#-#-#-#ev_avoid_enemy4#-#-", eventID);
		case EventList.EventID.EVENT_AVOID_ENEMY04:
			return EventList.parseEvent("ev_title_empty#evtitle_enemy#ev_avoid_enemy1#-#-#-#ev_avoid_enemy5#-#-", eventID);
		case EventList.EventID.EVENT_AVOID_ENEMY05:
			return EventList.parseEvent("ev_title_empty#evtitle_enemy#ev_avoid_enemy1#-#-#-#ev_avoid_enemy6#-#-", eventID);
		case EventList.EventID.EVENT_QUESTION_001:
			// Question templates put 1, 2 or 3 in Parameter01 and 1 in Parameter02 as text. Values
			// 183–211 fall in no computed branch, so neither parameter is parsed.
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_001#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_002:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#3#1#-#ev_question_002#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_003:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_003#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_004:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_004#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_005:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#3#1#-#ev_question_005#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_006:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_006#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_007:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_007#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_008:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#3#1#-#ev_question_008#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_009:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_009#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_010:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_010#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_011:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#3#1#-#ev_question_011#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_012:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_012#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_013:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_013#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_014:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#3#1#-#ev_question_014#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_015:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_015#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_016:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_016#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_017:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#3#1#-#ev_question_017#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_018:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_018#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_019:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_019#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_020:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_020#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_021:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_021#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_022:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_022#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_023:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_023#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_024:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#3#1#-#ev_question_024#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_025:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_025#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_026:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_026#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_027:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_027#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_028:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#2#1#-#ev_question_028#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_QUESTION_029:
			return EventList.parseEvent("evact_find#evtitle_Statue#evmsg_Statue#1#1#-#ev_question_029#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_001:
			// ET questions keep the template number in Parameter01. Their Parameter02 '-' is
			// replaced in parseEvent by one of four random buff names, because their values lie in
			// 213..243.
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_001#evmsg_GoddessStatue2_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_002:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_002#evmsg_GoddessStatue3_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_003:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_003#evmsg_GoddessStatue4_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_004:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_004#evmsg_GoddessStatue5_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_005:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_005#evmsg_GoddessStatue6_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_006:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_006#evmsg_GoddessStatue7_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_007:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_007#evmsg_GoddessStatue8_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_008:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_008#evmsg_GoddessStatue9_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_009:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_009#evmsg_GoddessStatue10_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_010:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_010#evmsg_GoddessStatue11_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_011:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_011#evmsg_GoddessStatue12_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_012:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_012#evmsg_GoddessStatue13_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_013:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_013#evmsg_GoddessStatue14_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_014:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_014#evmsg_GoddessStatue15_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_015:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_015#evmsg_GoddessStatue16_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_016:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_016#evmsg_GoddessStatue17_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_017:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_017#evmsg_GoddessStatue18_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_018:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_018#evmsg_GoddessStatue19_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_019:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_019#evmsg_GoddessStatue20_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_020:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_020#evmsg_GoddessStatue21_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_021:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_021#evmsg_GoddessStatue22_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_022:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_022#evmsg_GoddessStatue23_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_023:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_023#evmsg_GoddessStatue24_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_024:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_024#evmsg_GoddessStatue25_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_025:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_025#evmsg_GoddessStatue26_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_026:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_026#evmsg_GoddessStatue26_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_027:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_027#evmsg_GoddessStatue26_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_028:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#3#-#-#evet_question_028#evmsg_GoddessStatue26_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_029:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#1#-#-#evet_question_029#evmsg_GoddessStatue26_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_030:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_030#evmsg_GoddessStatue26_sub#-", eventID);
		case EventList.EventID.EVENT_ET_QUESTION_031:
			return EventList.parseEvent("evact_find#evtitle_FaceAsk#evmsg_FaceAsk#2#-#-#evet_question_031#evmsg_GoddessStatue26_sub#-", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_001:
			// Seller templates place two numbers in fields 3 and 4 and the text 'gold' or 'shard'
			// in field 5. All three are copied as text unless parseEvent overrides them.
			return EventList.parseEvent("evact_encounter#evtitle_Potion#evmsg_Potion#100#50#gold#evmsg_Potion2#evmsg_GoddessStatue_sub#evmsg_PotionNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_002:
			// The 50 in field 4 is discarded: parseEvent sets Parameter02 to playerHP() minus
			// adventure_HP, truncated. EVENT_ET_NPC_SELLER_001 is handled the same way.
			return EventList.parseEvent("evact_encounter#evtitle_Healer#evmsg_Healer#500#50#gold#evmsg_Healer2#evmsg_GoddessStatue_sub#evmsg_HealerNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_003:
			return EventList.parseEvent("evact_encounter#evtitle_Mage#evmsg_Mage#500#50#gold#evmsg_Mage2#evmsg_MageTransfer#evmsg_MageNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_004:
			// The 50 in field 4 is replaced by a random buff name, the same pick the ET questions
			// use.
			return EventList.parseEvent("evact_encounter#evtitle_Mystic#evmsg_Mystic#200#50#gold#evmsg_Mystic2#evmsg_GoddessStatue2_sub#evmsg_MysticNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_005:
			return EventList.parseEvent("evact_encounter#evtitle_EXPNPC#evmsg_EXPNPC#300#150#gold#evmsg_EXPNPC2#evmsg_EXPGain#evmsg_EXPNPCNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_006:
			return EventList.parseEvent("evact_encounter#evtitle_EXPNPC#evmsg_EXPNPC#600#300#gold#evmsg_EXPNPC2#evmsg_EXPGain#evmsg_EXPNPCNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_007:
			return EventList.parseEvent("evact_encounter#evtitle_EXPNPC#evmsg_EXPNPC#1200#600#gold#evmsg_EXPNPC2#evmsg_EXPGain#evmsg_EXPNPCNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_008:
			// The hunter events put a monster key in field 4, which reaches Parameter02 as text.
			return EventList.parseEvent("evact_encounter#evtitle_Hunter#evmsg_Hunter#400#MON031_CRYSTAL_RAT#gold#evmsg_Hunter2_01#evmsg_Hunter3#evmsg_HunterNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_009:
			return EventList.parseEvent("evact_encounter#evtitle_Hunter#evmsg_Hunter#800#MON050_CRYSTAL_ANT#gold#evmsg_Hunter2_01#evmsg_Hunter3#evmsg_HunterNothing", eventID);
		case EventList.EventID.EVENT_NPC_SELLER_010:
			return EventList.parseEvent("evact_encounter#evtitle_Hunter#evmsg_Hunter#1200#MON058_CRYSTAL_EATER#gold#evmsg_Hunter2_01#evmsg_Hunter3#evmsg_HunterNothing", eventID);
		case EventList.EventID.EVENT_ET_NPC_SELLER_001:
			return EventList.parseEvent("evact_encounter#evtitle_SellMachine#evmsg_SellMachine#1000#50#gold#evmsg_SellMachine2#evmsg_GoddessStatue_sub#evmsg_SellMachineNothing", eventID);
		case EventList.EventID.EVENT_ET_NPC_SELLER_002:
			return EventList.parseEvent("evact_find#evtitle_SellMachine2#evmsg_SellMachine02#10#1#shard#evmsg_SellMachine02_2#evmsg_GotSaveSymbol#evmsg_SellMachine02_Nothing", eventID);
		case EventList.EventID.EVENT_ET_NPC_SELLER_003:
			return EventList.parseEvent("evact_encounter#evtitle_GoblinGuide#evmsg_SellMachine03#1000#1#gold#evmsg_SellMachine03_2#evmsg_GoblinGuideBuy#evmsg_SellMachine03_Nothing", eventID);
		case EventList.EventID.EVENT_ET_NPC_SELLER_004:
			return EventList.parseEvent("evact_encounter#evtitle_Diviner#evmsg_SellMachine04#15#1#shard#evmsg_SellMachine04_2#evmsg_SellMachine04Buy#evmsg_SellMachine04_Nothing", eventID);
		case EventList.EventID.EVENT_ALTARC_GREEN:
			// The six ALTARC colors differ only in their first message key; getAltarStoleEvent
			// returns one of these six.
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_AltarC01#1#-#shard#evmsg_AltarCSecond#evmsg_Curse#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTARC_WHITE:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_AltarC02#1#-#shard#evmsg_AltarCSecond#evmsg_Curse#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTARC_RED:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_AltarC03#1#-#shard#evmsg_AltarCSecond#evmsg_Curse#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTARC_BLUE:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_AltarC04#1#-#shard#evmsg_AltarCSecond#evmsg_Curse#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTARC_YELLOW:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_AltarC05#1#-#shard#evmsg_AltarCSecond#evmsg_Curse#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTARC_PURPLE:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_AltarC06#1#-#shard#evmsg_AltarCSecond#evmsg_Curse#evmsg_CurseNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_GREEN:
			// The six ALTAR colors likewise differ only in their first message key; getAltarEvent
			// returns one of these six.
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_Altar01#1#-#shard#evmsg_AltarSecond#evmsg_GoddessStatue2_sub#evmsg_AltarNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_WHITE:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_Altar02#1#-#shard#evmsg_AltarSecond#evmsg_GoddessStatue2_sub#evmsg_AltarNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_RED:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_Altar03#1#-#shard#evmsg_AltarSecond#evmsg_GoddessStatue2_sub#evmsg_AltarNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_BLUE:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_Altar04#1#-#shard#evmsg_AltarSecond#evmsg_GoddessStatue2_sub#evmsg_AltarNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_YELLOW:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_Altar05#1#-#shard#evmsg_AltarSecond#evmsg_GoddessStatue2_sub#evmsg_AltarNothing", eventID);
		case EventList.EventID.EVENT_ALTAR_PRUPLE:
			return EventList.parseEvent("evact_find#evtitle_Altar#evmsg_Altar06#1#-#shard#evmsg_AltarSecond#evmsg_GoddessStatue2_sub#evmsg_AltarNothing", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_01:
			// Map shard templates pass an area name key as Parameter01. The five shards of each
			// group pass 1, 2, 4, 8 and 16 in turn as Parameter02. Shards 01–05 use D3_Name, and
			// the later groups use D4_Name through D10_Name.
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D3_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_02:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D3_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_03:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D3_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_04:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D3_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_05:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D3_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_41:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D4_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_42:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D4_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_43:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D4_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_44:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D4_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_45:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D4_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_51:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D5_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_52:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D5_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_53:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D5_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_54:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D5_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_55:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D5_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_61:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D6_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_62:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D6_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_63:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D6_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_64:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D6_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_65:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D6_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_71:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D7_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_72:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D7_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_73:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D7_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_74:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D7_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_75:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D7_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_81:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D8_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_82:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D8_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_83:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D8_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_84:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D8_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_85:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D8_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_91:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D9_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_92:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D9_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_93:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D9_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_94:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D9_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_95:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D9_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_101:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D10_Name#1#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_102:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D10_Name#2#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_103:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D10_Name#4#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_104:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D10_Name#8#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_MAP_SHARD_105:
			return EventList.parseEvent("evact_find#evtitle_HiddenMap01#evmsg_HiddenMap01#D10_Name#16#-#evmsg_HiddenMap02#-#-", eventID);
		case EventList.EventID.EVENT_HISTORIAN:
			// The '-' in field 3 is replaced in parseEvent by the value from
			// WorldStory.getFreeWorldStory().
			return EventList.parseEvent("evact_encounter#evtitle_Historian#evmsg_Historian#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_ET_WS:
			// Uses the OldScroll title and description, so both get random variants. Like the
			// historian event, its Parameter01 comes from getFreeWorldStory.
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_FINAL_CAVE_MSG:
			return EventList.parseEvent("-#-#-#-#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_01:
			// World-story events pass a story key in Parameter01. The OldStone title is swapped
			// for one of three variants and the description for one of four.
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_001#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_02:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_002#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_03:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_003#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_04:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_004#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_05:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_005#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_06:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_006#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_07:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_007#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_08:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_008#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_09:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_009#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_10:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_010#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_11:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_011#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_12:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_012#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_13:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_013#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_14:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_014#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_15:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_015#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_16:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_016#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_17:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_017#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_18:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_018#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_19:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_019#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_20:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_020#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_21:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_021#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_22:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_022#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_23:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_023#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_24:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_024#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_25:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_025#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_26:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_026#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_27:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_027#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_28:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_028#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_29:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_029#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_30:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_030#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_31:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_031#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_32:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_032#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_33:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_033#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_34:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_034#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_35:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_035#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_36:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_036#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_37:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_037#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_38:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_038#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_39:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_039#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_40:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_040#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_41:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_041#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_42:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_042#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_43:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_043#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WORLD_STORY_GOD_45:
			return EventList.parseEvent("evact_find#evtitle_OldStone#evmsg_OldStone#WS_GOD_045#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_001:
			// Geography members pass the key numbered one lower, so 001 passes WS_GEOGRAPHY_000.
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_000#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_002:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_001#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_003:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_002#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_004:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_003#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_005:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_004#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_006:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_005#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_007:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_006#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_008:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_007#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_009:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_008#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_010:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_009#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_011:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_010#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_012:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_011#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_013:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_012#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_014:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_013#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_015:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_014#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_016:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_015#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_017:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_016#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_018:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_017#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_019:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_018#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_020:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_019#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_021:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_020#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_022:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_021#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_023:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_022#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_024:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_023#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_025:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_024#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_026:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_025#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_027:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_026#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_028:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_027#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_029:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_028#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_030:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_029#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_031:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_030#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_032:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_031#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_033:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_032#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_034:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_033#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_035:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_034#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_036:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_035#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_037:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_036#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_038:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_037#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_039:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_038#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_040:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_039#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_041:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_040#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_042:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_041#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_043:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_042#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_044:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_043#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_045:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_044#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_046:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_045#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_047:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_046#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_GEOGRAPHY_048:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_GEOGRAPHY_047#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_001:
			// Force events reuse the OldMap title and description, with key numbers that match the
			// member numbers.
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_001#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_002:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_002#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_003:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_003#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_004:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_004#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_005:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_005#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_006:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_006#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_007:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_007#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_008:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_008#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_009:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_009#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_010:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_010#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_011:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_011#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_012:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_012#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_013:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_013#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_014:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_014#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_015:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_015#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_016:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_016#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_017:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_017#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_018:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_018#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_019:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_019#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_020:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_020#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_021:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_021#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_022:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_022#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_023:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_023#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_024:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_024#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_025:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_025#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_026:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_026#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_027:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_027#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_028:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_028#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_029:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_029#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_030:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_030#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_031:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_031#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_032:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_032#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_033:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_033#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_034:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_034#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_FORCE_035:
			return EventList.parseEvent("evact_find#evtitle_OldMap#evmsg_OldMap#WS_FORCE_035#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_001:
			// Race events use the OldDocument title and description families, each randomized.
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_001#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_002:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_002#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_003:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_003#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_004:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_004#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_005:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_005#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_006:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_006#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_007:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_007#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_008:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_008#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_RACE_009:
			return EventList.parseEvent("evact_find#evtitle_OldDocument#evmsg_OldDocument#WS_RACE_009#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_001:
			// Legend events use the OldScroll families, the same ones EVENT_ET_WS uses.
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_001#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_002:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_002#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_003:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_003#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_004:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_004#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_005:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_005#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_006:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_006#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_007:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_007#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_008:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_008#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_009:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_009#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_010:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_010#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_011:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_011#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_012:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_012#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_LEGEND_013:
			return EventList.parseEvent("evact_find#evtitle_OldScroll#evmsg_OldScroll#WS_LEGEND_013#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_001:
			// Travel events use the OldPage families. Their keys keep the member numbers,
			// including the jump from 056 to 071.
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_001#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_002:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_002#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_003:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_003#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_004:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_004#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_005:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_005#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_006:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_006#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_007:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_007#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_008:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_008#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_009:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_009#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_010:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_010#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_011:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_011#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_012:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_012#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_013:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_013#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_014:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_014#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_015:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_015#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_016:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_016#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_017:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_017#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_018:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_018#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_019:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_019#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_020:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_020#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_021:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_021#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_022:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_022#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_023:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_023#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_024:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_024#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_025:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_025#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_026:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_026#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_027:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_027#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_028:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_028#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_029:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_029#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_030:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_030#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_031:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_031#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_032:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_032#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_033:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_033#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_034:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_034#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_035:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_035#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_036:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_036#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_037:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_037#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_038:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_038#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_039:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_039#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_040:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_040#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_041:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_041#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_042:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_042#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_043:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_043#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_044:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_044#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_045:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_045#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_046:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_046#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_047:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_047#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_048:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_048#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_049:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_049#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_050:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_050#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_051:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_051#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_052:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_052#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_053:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_053#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_054:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_054#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_055:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_055#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_056:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_056#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_071:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_071#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_072:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_072#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_073:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_073#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_074:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_074#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_075:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_075#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_076:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_076#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_077:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_077#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_078:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_078#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_079:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_079#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_080:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_080#-#-#-#-#-", eventID);
		case EventList.EventID.EVENT_WS_TRAVEL_081:
			return EventList.parseEvent("evact_find#evtitle_OldPage#evmsg_OldPage#WS_TRAVEL_081#-#-#-#-#-", eventID);
		// Reached by every identifier without a template; no EventData is built.
		default:
			return null;
		}
	}

	/// <summary>
	/// Turns one template into an EventData in a fixed order: split, copy keys, resolve
	/// Parameter01, resolve Parameter02, run the two range draws that read both, set Parameter03
	/// and the extra messages, then fill placeholders. Later steps read what earlier steps wrote,
	/// and &lt;p1&gt;–&lt;p3&gt; are filled only after all three parameters are final. int.Parse
	/// and float.Parse throw on text they cannot read, so a numeric branch must never receive a
	/// key.
	/// </summary>
	private static EventList.EventData parseEvent(string eventString, EventList.EventID eventID)
	{
		// '-' placeholders survive the split as ordinary fields, so every position stays fixed
		// even when a slot is unused.
		string[] array = eventString.Split(new char[]
		{
			'#'
		});
		EventList.EventData eventData = new EventList.EventData();
		eventData.eventID = eventID;
		eventData.ActionStringKey = array[0];
		// The title is randomized only for recognized key families, and the result is stored as a
		// key, not as localized text.
		eventData.TitleString = EventList.getRandomTitle(array[1]);
		// The chosen variant key is stored first and localized on the next line, so
		// MessageStringKey01 and MessageString always refer to the same entry.
		eventData.MessageStringKey01 = EventList.getRandomDescription(array[2]);
		eventData.MessageString = global::Localization.Get(eventData.MessageStringKey01);
		// Random amount for the seven few-resource events, with field 3 as the top of the draw.
		if (eventID == EventList.EventID.EVENT_FEW_RESOURCE_COIN || eventID == EventList.EventID.EVENT_FEW_RESOURCE_BLUE || eventID == EventList.EventID.EVENT_FEW_RESOURCE_RED || eventID == EventList.EventID.EVENT_FEW_RESOURCE_GREEN || eventID == EventList.EventID.EVENT_FEW_RESOURCE_PURPLE || eventID == EventList.EventID.EVENT_FEW_RESOURCE_YELLOW || eventID == EventList.EventID.EVENT_FEW_RESOURCE_WHITE)
		{
			// Example: EVENT_FEW_RESOURCE_COIN passes 50, so Parameter01 is a draw with bounds 1
			// and 50. Each crystal event passes 3, giving bounds 1 and 3.
			int num = GlobatData.rndValue(1, int.Parse(array[3]));
			eventData.Parameter01 = num.ToString();
			// Writes the drawn amount to the Unity console.
			UnityEngine.Debug.Log("returnEvent.Parameter01 = " + eventData.Parameter01);
		}
		else if (eventID == EventList.EventID.EVENT_HP_TRAP || eventID == EventList.EventID.EVENT_BLADE_TRAP)
		{
			// Field 3 is a percentage: 10 gives 0.1 and 30 gives 0.3.
			float num2 = float.Parse(array[3]) / 100f;
			// Scaled by playerHP() and truncated by the int cast. A playerHP() of 200 with 30
			// gives 60.
			int num3 = (int)((float)GlobatData.playerHP() * num2);
			// Random amount between 1 and the scaled value, for example rndValue(1, 60) for the
			// blade trap above.
			num3 = GlobatData.rndValue(1, num3);
			// Clamps against adventure_HP so the amount stays below it. With adventure_HP at 40, a
			// draw of 45 becomes 39 and a draw of 20 is kept.
			if ((float)num3 >= GlobatData.gv().adventure_HP)
			{
				// The int cast truncates a fractional adventure_HP before 1 is subtracted, so 40.7
				// gives 39.
				num3 = (int)GlobatData.gv().adventure_HP - 1;
			}
			eventData.Parameter01 = num3.ToString();
		}
		else if (eventID == EventList.EventID.EVENT_HISTORIAN || eventID == EventList.EventID.EVENT_ET_WS)
		{
			// The template's field 3 is '-' for both events and is not used.
			eventData.Parameter01 = WorldStory.getFreeWorldStory().ToString();
		}
		else
		{
			// Every other event takes field 3 verbatim, whether it holds a number or a key.
			eventData.Parameter01 = array[3];
		}
		// Parameter02 chain: the first matching branch wins, and the final else copies field 4.
		if (eventID == EventList.EventID.EVENT_HP_RECOVERY_01)
		{
			// Field 4 is 40 in the template, giving 0.4. With playerHP() at 250, Parameter02
			// becomes 100.
			float num4 = float.Parse(array[4]) / 100f;
			int num5 = (int)((float)GlobatData.playerHP() * num4);
			eventData.Parameter02 = num5.ToString();
		}
		else if (eventID == EventList.EventID.EVENT_ET_SELECT_002_CAULDRON)
		{
			// Half of adventure_HP, truncated, so 75 gives 37. It is written to both parameters,
			// discarding the template's 0 and 40, so the later range draw for this identifier
			// (154) gets 37 and 37.
			int num6 = (int)(GlobatData.gv().adventure_HP / 2f);
			eventData.Parameter01 = num6.ToString();
			eventData.Parameter02 = num6.ToString();
		}
		else if (eventID == EventList.EventID.EVENT_ET_SELECT_003_BLOODALTAR)
		{
			// adventure_HP minus 1, truncated, so 30.5 gives 29. It is also written to both
			// parameters, so the range draw for this identifier (155) gets equal bounds too.
			int num7 = (int)(GlobatData.gv().adventure_HP - 1f);
			eventData.Parameter01 = num7.ToString();
			eventData.Parameter02 = num7.ToString();
		}
		else if (eventID == EventList.EventID.EVENT_NPC_SELLER_002 || eventID == EventList.EventID.EVENT_ET_NPC_SELLER_001)
		{
			// Difference between playerHP() and adventure_HP, truncated toward zero: 200 and 130.5
			// give 69.
			int num8 = (int)((float)GlobatData.playerHP() - GlobatData.gv().adventure_HP);
			eventData.Parameter02 = num8.ToString();
		}
		else if (eventID == EventList.EventID.EVENT_NPC_SELLER_004 || ((int)eventID >= 213 && (int)eventID < 244))
		{
			// Seller 004 and every ET question (values 213 to 243) get a random buff name. Draws
			// 1, 2 and 3 pick the first three cases; any other result, 4 included, falls to
			// default.
			int num9 = GlobatData.rndValue(1, 4);
			switch (num9)
			{
			case 1:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_DIR_SK_AIM.ToString();
				break;
			case 2:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_DIR_SK_DEFEND.ToString();
				break;
			case 3:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_DIR_SK_EVADE.ToString();
				break;
			default:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE.ToString();
				break;
			}
		}
		else if (eventID == EventList.EventID.EVENT_FREE_CURSE_01 || eventID == EventList.EventID.EVENT_FREE_CURSE_02)
		{
			// Same shape for the two curse events, choosing among four debuff names. Default
			// covers 4 and any result outside 1–3.
			int num10 = GlobatData.rndValue(1, 4);
			switch (num10)
			{
			case 1:
				eventData.Parameter02 = RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION.ToString();
				break;
			case 2:
				eventData.Parameter02 = RuneGameList.RUNE_DEBUFFER_DIR_PARRY.ToString();
				break;
			case 3:
				eventData.Parameter02 = RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN.ToString();
				break;
			default:
				eventData.Parameter02 = RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK.ToString();
				break;
			}
		}
		else if (eventID == EventList.EventID.EVENT_WEIRD_GREED_SHRINE)
		{
			// Pairs a buff with a matching debuff. The buff goes to Parameter02, and the debuff
			// overwrites field 5 of the split array, which becomes Parameter03 further down. The
			// overwrite must stay before that read, or Parameter03 would be the template's '-'.
			int num11 = GlobatData.rndValue(1, 4);
			switch (num11)
			{
			case 1:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_OTH_CRITICAL_PROFICIENT.ToString();
				array[5] = RuneGameList.RUNE_DEBUFFER_HELL_CURSE.ToString();
				break;
			case 2:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_DAP_HASTE.ToString();
				array[5] = RuneGameList.RUNE_DEBUFFER_OTH_SLOW.ToString();
				break;
			case 3:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION.ToString();
				array[5] = RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE.ToString();
				break;
			default:
				eventData.Parameter02 = RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION.ToString();
				array[5] = RuneGameList.RUNE_DEBUFFER_OTH_RUNE_DESTRUCTION.ToString();
				break;
			}
		}
		else
		{
			// Default: field 4 verbatim.
			eventData.Parameter02 = array[4];
		}
		// Runs after both parameters are set, because it reads both.
		if (eventID == EventList.EventID.EVENT_DIVINER_COIN || eventID == EventList.EventID.EVENT_DIVINER_SHARD)
		{
			// Example: EVENT_DIVINER_COIN has 1000 and 3000, so Parameter01 becomes a draw with
			// those bounds while Parameter02 stays 3000.
			int num12 = GlobatData.rndValue(int.Parse(eventData.Parameter01), int.Parse(eventData.Parameter02));
			eventData.Parameter01 = num12.ToString();
		}
		// Covers 134 to 157 except 156: the nine monster selects, the ten boss selects, the first
		// three ET selects and EVENT_ANCIENT_SEAL. EVENT_ET_SELECT_004_CAULDRON2 is skipped
		// because its parameters are rune names that int.Parse would reject with a
		// FormatException.
		if ((int)eventID > 133 && (int)eventID < 158 && eventID != EventList.EventID.EVENT_ET_SELECT_004_CAULDRON2)
		{
			int num13 = int.Parse(eventData.Parameter01);
			int num14 = int.Parse(eventData.Parameter02);
			// Parameter01 becomes a draw between the two values and Parameter02 keeps the upper
			// one. For EVENT_MON_SELECT_002 the bounds are 50 and 150.
			int num15 = GlobatData.rndValue(num13, num14);
			eventData.Parameter01 = num15.ToString();
			UnityEngine.Debug.Log("returnEvent.Parameter01 = " + eventData.Parameter01);
		}
		// Read only at this point, after the shrine branch may have replaced field 5.
		eventData.Parameter03 = array[5];
		// Each extra message is looked up by its raw key. Unlike the title and the first message,
		// these keys are never randomized.
		eventData.MessageString2 = global::Localization.Get(array[6]);
		eventData.MessageStringKey02 = array[6];
		eventData.MessageString3 = global::Localization.Get(array[7]);
		eventData.MessageStringKey03 = array[7];
		eventData.MessageString4 = global::Localization.Get(array[8]);
		eventData.MessageStringKey04 = array[8];
		// Placeholders are filled last, so every message sees the final Parameter01–03, including
		// the random and computed values.
		eventData.MessageString = EventList.fillStringParameter(eventData.MessageString, eventData);
		eventData.MessageString2 = EventList.fillStringParameter(eventData.MessageString2, eventData);
		eventData.MessageString3 = EventList.fillStringParameter(eventData.MessageString3, eventData);
		eventData.MessageString4 = EventList.fillStringParameter(eventData.MessageString4, eventData);
		eventData.currentPage = 1;
		return eventData;
	}

	/// <summary>
	/// Replaces every occurrence of &lt;p1&gt;, &lt;p2&gt; and &lt;p3&gt; with the matching
	/// parameter, in that order. A message 'Lose &lt;p1&gt; HP' with Parameter01 '39' becomes 'Lose
	/// 39 HP'. Because the replacements run one after another, a parameter whose text itself
	/// contained '&lt;p2&gt;' or '&lt;p3&gt;' would be filled again by a later step.
	/// </summary>
	private static string fillStringParameter(string originString, EventList.EventData returnEvent)
	{
		originString = originString.Replace("<p1>", returnEvent.Parameter01);
		originString = originString.Replace("<p2>", returnEvent.Parameter02);
		originString = originString.Replace("<p3>", returnEvent.Parameter03);
		return originString;
	}

	/// <summary>
	/// Maps a family title key to one of its numbered variants, picked by drawing an array index.
	/// Any other key is returned unchanged, so templates can also use fixed keys. Seven families
	/// are recognized: Chest and Trap with five variants each, and OldStone, OldMap, OldScroll,
	/// OldDocument and OldPage with three each.
	/// </summary>
	private static string getRandomTitle(string key)
	{
		if (string.Equals(key, "evtitle_Chest"))
		{
			string[] array = new string[]
			{
				"evtitle_Chest01",
				"evtitle_Chest02",
				"evtitle_Chest03",
				"evtitle_Chest04",
				"evtitle_Chest05"
			};
			// Bounds 0 and 4, the first and last index of the five chest titles.
			return array[GlobatData.rndValue(0, array.Length - 1)];
		}
		if (string.Equals(key, "evtitle_OldStone"))
		{
			string[] array2 = new string[]
			{
				"evtitle_OldStone01",
				"evtitle_OldStone02",
				"evtitle_OldStone03"
			};
			return array2[GlobatData.rndValue(0, array2.Length - 1)];
		}
		if (string.Equals(key, "evtitle_OldMap"))
		{
			string[] array3 = new string[]
			{
				"evtitle_OldMap01",
				"evtitle_OldMap02",
				"evtitle_OldMap03"
			};
			return array3[GlobatData.rndValue(0, array3.Length - 1)];
		}
		if (string.Equals(key, "evtitle_OldScroll"))
		{
			string[] array4 = new string[]
			{
				"evtitle_OldScroll01",
				"evtitle_OldScroll02",
				"evtitle_OldScroll03"
			};
			return array4[GlobatData.rndValue(0, array4.Length - 1)];
		}
		if (string.Equals(key, "evtitle_OldDocument"))
		{
			string[] array5 = new string[]
			{
				"evtitle_OldDocument01",
				"evtitle_OldDocument02",
				"evtitle_OldDocument03"
			};
			return array5[GlobatData.rndValue(0, array5.Length - 1)];
		}
		if (string.Equals(key, "evtitle_OldPage"))
		{
			string[] array6 = new string[]
			{
				"evtitle_OldPage01",
				"evtitle_OldPage02",
				"evtitle_OldPage03"
			};
			return array6[GlobatData.rndValue(0, array6.Length - 1)];
		}
		if (string.Equals(key, "evtitle_Trap"))
		{
			string[] array7 = new string[]
			{
				"evtitle_Trap01",
				"evtitle_Trap02",
				"evtitle_Trap03",
				"evtitle_Trap04",
				"evtitle_Trap05"
			};
			return array7[GlobatData.rndValue(0, array7.Length - 1)];
		}
		// Fallback for every unlisted key, including '-' and keys of other forms.
		return key;
	}

	/// <summary>
	/// Same scheme for the first message key. OldStone, OldMap, OldScroll, OldDocument and OldPage
	/// have four variants each, Chest has three, FewRes five, FewResNoCoin four and Trap five; any
	/// other key passes through unchanged.
	/// </summary>
	private static string getRandomDescription(string key)
	{
		if (string.Equals(key, "evmsg_OldStone"))
		{
			string[] array = new string[]
			{
				"evmsg_OldStone01",
				"evmsg_OldStone02",
				"evmsg_OldStone03",
				"evmsg_OldStone04"
			};
			return array[GlobatData.rndValue(0, array.Length - 1)];
		}
		if (string.Equals(key, "evmsg_OldMap"))
		{
			string[] array2 = new string[]
			{
				"evmsg_OldMap01",
				"evmsg_OldMap02",
				"evmsg_OldMap03",
				"evmsg_OldMap04"
			};
			return array2[GlobatData.rndValue(0, array2.Length - 1)];
		}
		if (string.Equals(key, "evmsg_OldScroll"))
		{
			string[] array3 = new string[]
			{
				"evmsg_OldScroll01",
				"evmsg_OldScroll02",
				"evmsg_OldScroll03",
				"evmsg_OldScroll04"
			};
			return array3[GlobatData.rndValue(0, array3.Length - 1)];
		}
		if (string.Equals(key, "evmsg_OldDocument"))
		{
			string[] array4 = new string[]
			{
				"evmsg_OldDocument01",
				"evmsg_OldDocument02",
				"evmsg_OldDocument03",
				"evmsg_OldDocument04"
			};
			return array4[GlobatData.rndValue(0, array4.Length - 1)];
		}
		if (string.Equals(key, "evmsg_OldPage"))
		{
			string[] array5 = new string[]
			{
				"evmsg_OldPage01",
				"evmsg_OldPage02",
				"evmsg_OldPage03",
				"evmsg_OldPage04"
			};
			return array5[GlobatData.rndValue(0, array5.Length - 1)];
		}
		if (string.Equals(key, "evmsg_Chest"))
		{
			string[] array6 = new string[]
			{
				"evmsg_Chest01",
				"evmsg_Chest02",
				"evmsg_Chest03"
			};
			return array6[GlobatData.rndValue(0, array6.Length - 1)];
		}
		if (string.Equals(key, "evmsg_FewRes"))
		{
			string[] array7 = new string[]
			{
				"evmsg_FewRes1",
				"evmsg_FewRes2",
				"evmsg_FewRes3",
				"evmsg_FewRes4",
				"evmsg_FewRes5"
			};
			return array7[GlobatData.rndValue(0, array7.Length - 1)];
		}
		// The no-coin family is the FewRes list without its first entry, so the crystal events
		// never show evmsg_FewRes1 while the coin event can.
		if (string.Equals(key, "evmsg_FewResNoCoin"))
		{
			string[] array8 = new string[]
			{
				"evmsg_FewRes2",
				"evmsg_FewRes3",
				"evmsg_FewRes4",
				"evmsg_FewRes5"
			};
			return array8[GlobatData.rndValue(0, array8.Length - 1)];
		}
		// Only EVENT_HP_TRAP uses evmsg_Trap. The blade trap's evmsg_BladeTrap passes through
		// unchanged.
		if (string.Equals(key, "evmsg_Trap"))
		{
			string[] array9 = new string[]
			{
				"evmsg_Trap1",
				"evmsg_Trap2",
				"evmsg_Trap3",
				"evmsg_Trap4",
				"evmsg_Trap5"
			};
			return array9[GlobatData.rndValue(0, array9.Length - 1)];
		}
		// Fallback for every unlisted key, which is returned as given.
		return key;
	}

	/// <summary>
	/// Draws from 1 to 6 and returns the matching altar color: 1 green, 2 white, 3 red, 4 blue, 5
	/// yellow, 6 purple. Any other result falls to default, which is yellow, so the method always
	/// returns a member that getEventData has a template for.
	/// </summary>
	public static EventList.EventID getAltarEvent()
	{
		// Writes a line to the Unity console on every call.
		UnityEngine.Debug.Log("getAltarEvent");
		int num = GlobatData.rndValue(1, 6);
		switch (num)
		{
		case 1:
			return EventList.EventID.EVENT_ALTAR_GREEN;
		case 2:
			return EventList.EventID.EVENT_ALTAR_WHITE;
		case 3:
			return EventList.EventID.EVENT_ALTAR_RED;
		case 4:
			return EventList.EventID.EVENT_ALTAR_BLUE;
		case 5:
			return EventList.EventID.EVENT_ALTAR_YELLOW;
		case 6:
			return EventList.EventID.EVENT_ALTAR_PRUPLE;
		// Catches any draw outside 1–6.
		default:
			return EventList.EventID.EVENT_ALTAR_YELLOW;
		}
	}

	/// <summary>
	/// Same mapping for the ALTARC members, whose templates use the curse messages instead of the
	/// altar ones. Any draw outside 1–6 also gives yellow.
	/// </summary>
	public static EventList.EventID getAltarStoleEvent()
	{
		// Writes a line to the Unity console on every call.
		UnityEngine.Debug.Log("getAltarStoleEvent");
		int num = GlobatData.rndValue(1, 6);
		switch (num)
		{
		case 1:
			return EventList.EventID.EVENT_ALTARC_GREEN;
		case 2:
			return EventList.EventID.EVENT_ALTARC_WHITE;
		case 3:
			return EventList.EventID.EVENT_ALTARC_RED;
		case 4:
			return EventList.EventID.EVENT_ALTARC_BLUE;
		case 5:
			return EventList.EventID.EVENT_ALTARC_YELLOW;
		case 6:
			return EventList.EventID.EVENT_ALTARC_PURPLE;
		default:
			return EventList.EventID.EVENT_ALTARC_YELLOW;
		}
	}
}
#pragma warning restore 1591
