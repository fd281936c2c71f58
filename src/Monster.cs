/*
 * Builds monsters for fights. Monster rows are read on first use from a text resource into a
 * static cache keyed by monster name. getMonsterByID turns a row into a monster, fills its six
 * skill slots and, when asked, applies the stage special type and a rank. getMonsterByStage and
 * getArenaMonster choose an ID from fixed lists, either by dungeon band or by a 20-entry window
 * that climbs with arena round and player rank. The arena path then builds the monster through
 * getMonsterByID and may raise its rank. Two other pickers keep drawing random IDs until one
 * passes a collection check and differs from a stored pick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


	public partial class Monster : Player
	{
		/// <summary>
		/// Only the entry fields monster, appearProperbility and minimumRank are set here.
		/// getMonsterByID relies on the defaults and leaves every other field to
		/// setMonsterByString.
		/// </summary>
		public Monster(Monster.MonsterList listItem, uint prob = 30, Monster.MonsterRank rank = Monster.MonsterRank.MON_RANK_NORMAL)
		{
			this.monster = listItem;
			this.appearProperbility = prob;
			this.minimumRank = rank;
		}

		/// <summary>
		/// The monster of that ID, built from its row of the monster table.
		/// </summary>
		public static Monster getMonsterByID(Monster.MonsterList id, bool flag = true)
		{
			// Resources/MonsterTable holds one '@'-separated row per monster in the column order of
			// setMonsterByString; rows are keyed by their keyname column and read once.
			if (Monster.monsterTable == null)
			{
				// The first call fills this cache and every later call shares it. Nothing in this
				// code clears or reloads it, so edits to the resource are not seen until the
				// static field is reset.
				Monster.monsterTable = new Dictionary<string, string>();
				foreach (string line in Resources.Load<TextAsset>("MonsterTable").text.Split('\n'))
				{
					// A line needs at least one '@' to count, so blank lines are skipped,
					// including the empty piece after a final newline. The stored row is the
					// trimmed line. When two rows share a first column, the later one overwrites
					// the earlier.
					string[] cells = line.Trim().Split('@');
					if (cells.Length > 1)
					{
						Monster.monsterTable[cells[0]] = line.Trim();
					}
				}
			}
			string row;
			// The key is the enum member's name, so a row's first column must spell the
			// MonsterList name exactly, for example MON001_RAT. An ID with no row throws rather
			// than returning a half-built monster.
			if (!Monster.monsterTable.TryGetValue(id.ToString(), out row))
			{
				throw new ArgumentException("getMonsterByID: no row for monster " + id);
			}
			// Built with the constructor defaults, so every monster made here carries
			// appearProperbility 30 and minimumRank MON_RANK_NORMAL until a caller changes them.
			Monster mon = new Monster(id);
			mon.setMonsterByString(id, row);
			// The table has no skill columns, so every slot holds the plain bite at level 1.
			mon.skill01 = Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1);
			mon.skill02 = Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1);
			mon.skill03 = Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1);
			mon.skill04 = Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1);
			mon.skill05 = Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1);
			mon.skill06 = Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1);
			// flag asks for the monster as it is met in a fight: the stage's special type first, then
			// a rank from the kill count. Without it the monster is its plain row, as the kill total,
			// the collection and the callers that set a rank themselves need it.
			if (flag)
			{
				Monster.setMonsterSPType(mon);
				Monster.setMonsterRank(mon);
			}
			return mon;
		}

		/// <summary>
		/// Returns only an ID, not a built monster. Dungeon values below 100 fall into bands of
		/// eleven (below 12, 12–22, and so on up to 89–99). Values 101–110 and 1103–1107 each get
		/// their own pool. Any other value, such as 100, 111–1102 or anything above 1107, falls
		/// back to the third pool. For example, dID 40 fails the tests against 12, 23 and 34,
		/// passes the one against 45, and draws from the fourth pool. Negative values pass the
		/// first test and use the first pool.
		/// </summary>
		public static Monster.MonsterList getMonsterByStage(DungeonList.dungeonID dID)
		{
			Monster.MonsterList[] array = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON001_RAT,
				Monster.MonsterList.MON002_GIANT_RAT,
				Monster.MonsterList.MON003_SLIME,
				Monster.MonsterList.MON004_BADGER,
				Monster.MonsterList.MON005_ACID_SLIME,
				Monster.MonsterList.MON006_WILD_DOG,
				Monster.MonsterList.MON007_HOUND,
				Monster.MonsterList.MON008_GREEN_SNAKE,
				Monster.MonsterList.MON010_KOBOLD
			};
			Monster.MonsterList[] array2 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON012_GREEN_GREMLIN,
				Monster.MonsterList.MON013_GIANT_SNAIL,
				Monster.MonsterList.MON014_VECTOR_MOSQUITO,
				Monster.MonsterList.MON015_SANDWORM,
				Monster.MonsterList.MON017_GHOST,
				Monster.MonsterList.MON019_TIKUI_SNAKE
			};
			Monster.MonsterList[] array3 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON021_BAT,
				Monster.MonsterList.MON022_VAMPIRE_BAT,
				Monster.MonsterList.MON023_SEWER_RAT,
				Monster.MonsterList.MON024_UNDEAD_MINER,
				Monster.MonsterList.MON025_SUFFERING_MINER,
				Monster.MonsterList.MON027_CAVE_SPIDER,
				Monster.MonsterList.MON029_DEMON_RAT,
				Monster.MonsterList.MON034_MUSHROOM_MAN
			};
			Monster.MonsterList[] array4 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON036_GOBLIN_SCOUT,
				Monster.MonsterList.MON037_GOBLIN_SHAMAN,
				Monster.MonsterList.MON038_CARTER_VULTURE,
				Monster.MonsterList.MON039_LION,
				Monster.MonsterList.MON040_THIEF,
				Monster.MonsterList.MON041_MOON_WOLF,
				Monster.MonsterList.MON042_OGRE,
				Monster.MonsterList.MON043_GOBLIN_WARRIOR,
				Monster.MonsterList.MON045_MOSQUITO,
				Monster.MonsterList.MON047_SKELETON_SOLDIER,
				Monster.MonsterList.MON049_WAR_BOAR
			};
			Monster.MonsterList[] array5 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON053_BITING_LEECH,
				Monster.MonsterList.MON055_EVIL_GREMLIN,
				Monster.MonsterList.MON056_WINGED_BABOON,
				Monster.MonsterList.MON057_GIANT_BAT,
				Monster.MonsterList.MON059_FAMILIARS,
				Monster.MonsterList.MON061_DEMON_BADGER,
				Monster.MonsterList.MON063_BLADE_SPIDER,
				Monster.MonsterList.MON065_KILLER_SNAKE,
				Monster.MonsterList.MON067_FLAME_SPIDER,
				Monster.MonsterList.MON069_POISON_SLIME
			};
			Monster.MonsterList[] array6 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON110_SPECTER,
				Monster.MonsterList.MON112_SWAMP_SLIME,
				Monster.MonsterList.MON114_GHOST_RAT,
				Monster.MonsterList.MON121_LIZARD_SCOUT,
				Monster.MonsterList.MON122_BANDIT
			};
			Monster.MonsterList[] array7 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON071_ORC_SOLDIER,
				Monster.MonsterList.MON162_ORC_LIEUTENANT,
				Monster.MonsterList.MON163_ORC_CHAMPION,
				Monster.MonsterList.MON154_GOBLIN_TINKER,
				Monster.MonsterList.MON156_GOBLIN_CAPTAIN
			};
			Monster.MonsterList[] array8 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON174_CENTAUR,
				Monster.MonsterList.MON175_CENTAUR_GUARD,
				Monster.MonsterList.MON176_CLEAVER_SPIDER,
				Monster.MonsterList.MON177_STING_SPIDER,
				Monster.MonsterList.MON182_TEARING_PARROT,
				Monster.MonsterList.MON185_NOYLES_TIGER,
				Monster.MonsterList.MON190_BLOOD_FLOWER,
				Monster.MonsterList.MON191_BITING_SEED
			};
			Monster.MonsterList[] array9 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON200_BLACKFEATHER_PARROT,
				Monster.MonsterList.MON201_SEARING_SPIDER,
				Monster.MonsterList.MON203_SABER_TOOTHED_TIGER,
				Monster.MonsterList.MON205_OMINOUS_OGRE,
				Monster.MonsterList.MON208_CRYSTAL_CENTIPEDE,
				Monster.MonsterList.MON209_CRYSTAL_RAPTOR
			};
			Monster.MonsterList[] array10 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON237_DOOM_BOAR,
				Monster.MonsterList.MON239_MUDDY_SLIME,
				Monster.MonsterList.MON231_POISON_BUD_TICK,
				Monster.MonsterList.MON247_CRYSTAL_SCORPION,
				Monster.MonsterList.MON232_SHELL_TICK,
				Monster.MonsterList.MON230_INCANTATION_TICK
			};
			Monster.MonsterList[] array11 = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON140_HELL_BEAST,
				Monster.MonsterList.MON141_DEATH_CLAW,
				Monster.MonsterList.MON142_GHOST_JELLYFISH,
				Monster.MonsterList.MON143_BONE_PILLAR,
				Monster.MonsterList.MON144_WATCHER,
				Monster.MonsterList.MON145_KILLER_JOKER,
				Monster.MonsterList.MON146_EXECUTIONER,
				Monster.MonsterList.MON147_ENCHANTER,
				Monster.MonsterList.MON148_CURSED_SOLDIER,
				Monster.MonsterList.MON150_SHIELD_BEAST
			};
			if ((int)dID < 12)
			{
				// Each pool is indexed with a draw between 0 and its length minus one. Adding or
				// removing entries in a pool needs no other change.
				return array[GlobatData.rndValue(0, array.Length - 1)];
			}
			if ((int)dID < 23)
			{
				return array2[GlobatData.rndValue(0, array2.Length - 1)];
			}
			if ((int)dID < 34)
			{
				return array3[GlobatData.rndValue(0, array3.Length - 1)];
			}
			if ((int)dID < 45)
			{
				return array4[GlobatData.rndValue(0, array4.Length - 1)];
			}
			if ((int)dID < 56)
			{
				return array5[GlobatData.rndValue(0, array5.Length - 1)];
			}
			if ((int)dID < 67)
			{
				return array6[GlobatData.rndValue(0, array6.Length - 1)];
			}
			if ((int)dID < 78)
			{
				return array7[GlobatData.rndValue(0, array7.Length - 1)];
			}
			if ((int)dID < 89)
			{
				return array8[GlobatData.rndValue(0, array8.Length - 1)];
			}
			if ((int)dID < 100)
			{
				return array9[GlobatData.rndValue(0, array9.Length - 1)];
			}
			if ((int)dID >= 101 && (int)dID <= 110)
			{
				return array10[GlobatData.rndValue(0, array10.Length - 1)];
			}
			if ((int)dID >= 1103 && (int)dID <= 1107)
			{
				return array11[GlobatData.rndValue(0, array11.Length - 1)];
			}
			return array3[GlobatData.rndValue(0, array3.Length - 1)];
		}

		/// <summary>
		/// Rejection sampling: each draw between 1 and 277 is cast to MonsterList and kept only if
		/// it passes checkHaveMonsterCollect and differs from the current soul drainer pick. The
		/// loop has no cap, so it returns only once such an ID exists and is drawn. If no ID in
		/// that range qualifies, the call never returns.
		/// </summary>
		public static Monster.MonsterList getSoulDrainerMonsterID()
		{
			Monster.MonsterList monsterList = (Monster.MonsterList)GlobatData.rndValue(1, 277);
			while (!GlobatData.checkHaveMonsterCollect(monsterList) || monsterList == GlobatData.getSoulDrainerMonster())
			{
				monsterList = (Monster.MonsterList)GlobatData.rndValue(1, 277);
			}
			return monsterList;
		}

		/// <summary>
		/// Same rejection loop as getSoulDrainerMonsterID, except that the excluded ID is the
		/// current life jewelry pick. It has the same need for at least one qualifying ID in 1–277.
		/// </summary>
		public static Monster.MonsterList getLifeJewelryMonsterID()
		{
			Monster.MonsterList monsterList = (Monster.MonsterList)GlobatData.rndValue(1, 277);
			while (!GlobatData.checkHaveMonsterCollect(monsterList) || monsterList == GlobatData.getLifeJewelryMonster())
			{
				monsterList = (Monster.MonsterList)GlobatData.rndValue(1, 277);
			}
			return monsterList;
		}

		public static Monster getArenaMonster(int round, bool isLadder)
		{
			// With the test flag on, the list, the window and the round-based promotion are all
			// skipped. The wild dog still gets its special type and kill-count rank because flag
			// is passed as true.
			if (GlobatData.gv().TEST_FLAG_ARENA_MONSTER_TEST)
			{
				return Monster.getMonsterByID(Monster.MonsterList.MON006_WILD_DOG, true);
			}
			// Selection works on position in this list, not on the IDs. Moving, inserting or
			// removing an entry changes which combinations of round and arena rank can meet it.
			Monster.MonsterList[] array = new Monster.MonsterList[]
			{
				Monster.MonsterList.MON001_RAT,
				Monster.MonsterList.MON002_GIANT_RAT,
				Monster.MonsterList.MON003_SLIME,
				Monster.MonsterList.MON004_BADGER,
				Monster.MonsterList.MON005_ACID_SLIME,
				Monster.MonsterList.MON006_WILD_DOG,
				Monster.MonsterList.MON007_HOUND,
				Monster.MonsterList.MON008_GREEN_SNAKE,
				Monster.MonsterList.MON010_KOBOLD,
				Monster.MonsterList.MON009_GRAY_WOLF,
				Monster.MonsterList.MON011_KOBOLD_PIONEER,
				Monster.MonsterList.MON012_GREEN_GREMLIN,
				Monster.MonsterList.MON013_GIANT_SNAIL,
				Monster.MonsterList.MON014_VECTOR_MOSQUITO,
				Monster.MonsterList.MON021_BAT,
				Monster.MonsterList.MON015_SANDWORM,
				Monster.MonsterList.MON017_GHOST,
				Monster.MonsterList.MON022_VAMPIRE_BAT,
				Monster.MonsterList.MON016_KOBOLD_THUG,
				Monster.MonsterList.MON018_AGED_GHOST,
				Monster.MonsterList.MON019_TIKUI_SNAKE,
				Monster.MonsterList.MON023_SEWER_RAT,
				Monster.MonsterList.MON020_CANNIBAL_PLANT,
				Monster.MonsterList.MON024_UNDEAD_MINER,
				Monster.MonsterList.MON025_SUFFERING_MINER,
				Monster.MonsterList.MON026_GHOUL,
				Monster.MonsterList.MON027_CAVE_SPIDER,
				Monster.MonsterList.MON028_GIANT_CAVE_SPIDER,
				Monster.MonsterList.MON029_DEMON_RAT,
				Monster.MonsterList.MON034_MUSHROOM_MAN,
				Monster.MonsterList.MON072_BRAIN_LEECH,
				Monster.MonsterList.MON999_EMPIRE_SOLDIER,
				Monster.MonsterList.MON030_CRUEL_FOREMAN,
				Monster.MonsterList.MON033_CURSED_GHOST,
				Monster.MonsterList.MON059_FAMILIARS,
				Monster.MonsterList.MON036_GOBLIN_SCOUT,
				Monster.MonsterList.MON045_MOSQUITO,
				Monster.MonsterList.MON073_GNOLL,
				Monster.MonsterList.MON032_MUTATION_MINER,
				Monster.MonsterList.MON035_MUSHROOM_CHIEF,
				Monster.MonsterList.MON037_GOBLIN_SHAMAN,
				Monster.MonsterList.MON038_CARTER_VULTURE,
				Monster.MonsterList.MON074_SPITE_CORPSE,
				Monster.MonsterList.MON039_LION,
				Monster.MonsterList.MON040_THIEF,
				Monster.MonsterList.MON075_POISON_MYCONID,
				Monster.MonsterList.MON093_METAL_SLIME,
				Monster.MonsterList.MON041_MOON_WOLF,
				Monster.MonsterList.MON042_OGRE,
				Monster.MonsterList.MON043_GOBLIN_WARRIOR,
				Monster.MonsterList.MON046_VOODOO_GOBLIN,
				Monster.MonsterList.MON047_SKELETON_SOLDIER,
				Monster.MonsterList.MON048_FESTER_LADY,
				Monster.MonsterList.MON049_WAR_BOAR,
				Monster.MonsterList.MON052_TROLL,
				Monster.MonsterList.MON053_BITING_LEECH,
				Monster.MonsterList.MON044_GOBLIN_BOSS,
				Monster.MonsterList.MON051_FLESH_GOLEM,
				Monster.MonsterList.MON054_HARPY,
				Monster.MonsterList.MON055_EVIL_GREMLIN,
				Monster.MonsterList.MON060_WILL_O_THE_WISP,
				Monster.MonsterList.MON077_ADVENTURER_HUMAN,
				Monster.MonsterList.MON094_MIASMA_SLIME,
				Monster.MonsterList.MON056_WINGED_BABOON,
				Monster.MonsterList.MON057_GIANT_BAT,
				Monster.MonsterList.MON999_ORC_BANDIT,
				Monster.MonsterList.MON061_DEMON_BADGER,
				Monster.MonsterList.MON063_BLADE_SPIDER,
				Monster.MonsterList.MON069_POISON_SLIME,
				Monster.MonsterList.MON078_ADVENTURER_ELF,
				Monster.MonsterList.MON062_BLOOD_WOLF,
				Monster.MonsterList.MON064_HILL_GIANT,
				Monster.MonsterList.MON065_KILLER_SNAKE,
				Monster.MonsterList.MON066_BURROWING_WORM,
				Monster.MonsterList.MON067_FLAME_SPIDER,
				Monster.MonsterList.MON068_IRON_GOLEM,
				Monster.MonsterList.MON070_EVIL_EYE,
				Monster.MonsterList.MON071_ORC_SOLDIER,
				Monster.MonsterList.MON076_DOOM_BAT,
				Monster.MonsterList.MON079_CROCODILE_OSTRICH,
				Monster.MonsterList.MON095_SWOOP_LEECH,
				Monster.MonsterList.MON108_LIZARDMAN,
				Monster.MonsterList.MON110_SPECTER,
				Monster.MonsterList.MON119_WRAITH_BAT,
				Monster.MonsterList.MON080_WARTS_APE,
				Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR,
				Monster.MonsterList.MON112_SWAMP_SLIME,
				Monster.MonsterList.MON118_BONE_GUARD,
				Monster.MonsterList.MON081_EDEMA_ZOMBIE,
				Monster.MonsterList.MON111_BONE_MAGE,
				Monster.MonsterList.MON113_MANEATING_PLANT,
				Monster.MonsterList.MON114_GHOST_RAT,
				Monster.MonsterList.MON116_LIZARD_ENCHANTER,
				Monster.MonsterList.MON115_SIN_FETUS,
				Monster.MonsterList.MON120_GRIZZLY_BEAR,
				Monster.MonsterList.MON121_LIZARD_SCOUT,
				Monster.MonsterList.MON122_BANDIT,
				Monster.MonsterList.MON124_DRYAD,
				Monster.MonsterList.MON171_WICKED_GNOLL,
				Monster.MonsterList.MON082_WINGED_KING,
				Monster.MonsterList.MON096_VENOM_ZOMBIE,
				Monster.MonsterList.MON123_MIDNIGHT_TROLL,
				Monster.MonsterList.MON125_DEVOURING_SNAIL,
				Monster.MonsterList.MON126_KILLER_MOSQUITO,
				Monster.MonsterList.MON127_LARVAL_PARASITE,
				Monster.MonsterList.MON128_CURSED_HOUND,
				Monster.MonsterList.MON129_IMP,
				Monster.MonsterList.MON165_FILTHY_VULTURE,
				Monster.MonsterList.MON999_GOBLIN_MARAUDER,
				Monster.MonsterList.MON083_DIRE_OGRE,
				Monster.MonsterList.MON163_ORC_CHAMPION,
				Monster.MonsterList.MON084_ADVENTURER_DWARF,
				Monster.MonsterList.MON159_DIRE_BOAR,
				Monster.MonsterList.MON160_CRAZY_GREMLIN,
				Monster.MonsterList.MON170_WINGED_LIZARD,
				Monster.MonsterList.MON085_ADVENTURER_ORC,
				Monster.MonsterList.MON153_LIZARD_WARRIOR,
				Monster.MonsterList.MON166_ASH_SLIME,
				Monster.MonsterList.MON086_DIRE_BEAR,
				Monster.MonsterList.MON097_TREEFOLK,
				Monster.MonsterList.MON098_ASSAULT_ZOMBIE,
				Monster.MonsterList.MON130_LAMENT_TROLL,
				Monster.MonsterList.MON152_GHAST,
				Monster.MonsterList.MON156_GOBLIN_CAPTAIN,
				Monster.MonsterList.MON162_ORC_LIEUTENANT,
				Monster.MonsterList.MON168_EVIL_FAMILIARS,
				Monster.MonsterList.MON172_LIZARDMAN_THUG,
				Monster.MonsterList.MON154_GOBLIN_TINKER,
				Monster.MonsterList.MON087_LIZARD_BEAST,
				Monster.MonsterList.MON099_STONE_GOLEM,
				Monster.MonsterList.MON155_GOBLIN_ENGINEER,
				Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE,
				Monster.MonsterList.MON158_GOBLIN_OVERLORD,
				Monster.MonsterList.MON164_ORC_SHAMAN,
				Monster.MonsterList.MON088_RESTLESS_SOUL,
				Monster.MonsterList.MON100_BLAZE_LION,
				Monster.MonsterList.MON131_HELL_HOUND,
				Monster.MonsterList.MON161_ORC_GENERAL,
				Monster.MonsterList.MON167_RESENTMENT_AGGREGATE,
				Monster.MonsterList.MON089_MUTATION_GHOUL,
				Monster.MonsterList.MON101_CYCLOPS,
				Monster.MonsterList.MON190_BLOOD_FLOWER,
				Monster.MonsterList.MON191_BITING_SEED,
				Monster.MonsterList.MON195_WRAITH,
				Monster.MonsterList.MON174_CENTAUR,
				Monster.MonsterList.MON175_CENTAUR_GUARD,
				Monster.MonsterList.MON177_STING_SPIDER,
				Monster.MonsterList.MON179_BAD_EIGHT_FEET,
				Monster.MonsterList.MON182_TEARING_PARROT,
				Monster.MonsterList.MON185_NOYLES_TIGER,
				Monster.MonsterList.MON178_HIVE_SPIDER,
				Monster.MonsterList.MON186_HARPY_QUEEN,
				Monster.MonsterList.MON181_DEVOURER,
				Monster.MonsterList.MON192_DEMON,
				Monster.MonsterList.MON193_SUCCUBUS,
				Monster.MonsterList.MON196_DEATH_SPECTER,
				Monster.MonsterList.MON090_MIND_DEMON,
				Monster.MonsterList.MON091_ADVENTURER_PRIEST,
				Monster.MonsterList.MON102_SUCCUBUS,
				Monster.MonsterList.MON092_ADVENTURE_KNIGHT,
				Monster.MonsterList.MON103_CAT_SITH,
				Monster.MonsterList.MON104_BEHEMOTH,
				Monster.MonsterList.MON105_ABOMINATION,
				Monster.MonsterList.MON106_FLOWER_QUEEN,
				Monster.MonsterList.MON107_SPIDER_QUEEN,
				Monster.MonsterList.MON117_HYDRA,
				Monster.MonsterList.MON198_GROSS_TICK,
				Monster.MonsterList.MON199_OGRE_PATRIARCH,
				Monster.MonsterList.MON200_BLACKFEATHER_PARROT,
				Monster.MonsterList.MON135_WYVERN,
				Monster.MonsterList.MON201_SEARING_SPIDER,
				Monster.MonsterList.MON202_FRANTIC_EYE,
				Monster.MonsterList.MON203_SABER_TOOTHED_TIGER,
				Monster.MonsterList.MON204_PATHOGENER,
				Monster.MonsterList.MON205_OMINOUS_OGRE,
				Monster.MonsterList.MON208_CRYSTAL_CENTIPEDE,
				Monster.MonsterList.MON209_CRYSTAL_RAPTOR,
				Monster.MonsterList.MON210_FOUL_FETUS,
				Monster.MonsterList.MON218_GLOW_SLIME,
				Monster.MonsterList.MON221_DWARF_WARRIOR,
				Monster.MonsterList.MON222_ORC_EXILE,
				Monster.MonsterList.MON133_ARCHELON,
				Monster.MonsterList.MON173_TWISTED_GIANT,
				Monster.MonsterList.MON217_LIZARDMAN_SHAMAN,
				Monster.MonsterList.MON197_SOUL_RIPPER,
				Monster.MonsterList.MON207_NIGHT_DEMON,
				Monster.MonsterList.MON206_LICH,
				Monster.MonsterList.MON220_OPPRESSIVE_WYRM,
				Monster.MonsterList.MON221_DWARF_WARRIOR,
				Monster.MonsterList.MON222_ORC_EXILE,
				Monster.MonsterList.MON230_INCANTATION_TICK,
				Monster.MonsterList.MON231_POISON_BUD_TICK,
				Monster.MonsterList.MON232_SHELL_TICK,
				Monster.MonsterList.MON233_SHADOW_MAGGOT,
				Monster.MonsterList.MON234_FROST_OGRE,
				Monster.MonsterList.MON235_GIANT,
				Monster.MonsterList.MON236_GIANT_MAGE,
				Monster.MonsterList.MON237_DOOM_BOAR,
				Monster.MonsterList.MON238_ORC_BERSERKER,
				Monster.MonsterList.MON239_MUDDY_SLIME,
				Monster.MonsterList.MON136_ORC_SOULPRIEST,
				Monster.MonsterList.MON240_LAVA_SLIME,
				Monster.MonsterList.MON241_CHLORELLA_SLIME,
				Monster.MonsterList.MON242_WYRM,
				Monster.MonsterList.MON243_HELL_WRAITH,
				Monster.MonsterList.MON244_ARCHLICH,
				Monster.MonsterList.MON245_CRYSTAL_ALLOSAURUS,
				Monster.MonsterList.MON246_CRYSTAL_PHASER,
				Monster.MonsterList.MON247_CRYSTAL_SCORPION,
				Monster.MonsterList.MON248_CRYSTAL_DASHER,
				Monster.MonsterList.MON249_BLOODLINES_ORC,
				Monster.MonsterList.MON250_WHITE_ELF_MAGE,
				Monster.MonsterList.MON251_CHAOS_DAEMON,
				Monster.MonsterList.MON269_BLOOD_ELEMENT
			};
			// Unlocked extras are appended after the fixed list. They lengthen it, and they can
			// only fall inside the window once it reaches the tail. Ladder fights can gain one
			// pair of extras and non-ladder fights the other, depending on the game-guide bits.
			if (isLadder && GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RUNE_CIRCLE_MONSTER_APPEAR))
			{
				array = array.AddItemToArray(Monster.MonsterList.MON999_ANIMATED_TIKUI);
				Debug.Log("Add MON999_ANIMATED_TIKUI to arena");
			}
			if (isLadder && GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
			{
				array = array.AddItemToArray(Monster.MonsterList.MON262_VARIED_TIKUI);
			}
			if (!isLadder && GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_CIRCLE2_MONSTER_APPEAR))
			{
				array = array.AddItemToArray(Monster.MonsterList.MON219_SHADOW_BLADER);
				Debug.Log("Add MON219_SHADOW_BLADER to arena");
			}
			if (!isLadder && GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
			{
				array = array.AddItemToArray(Monster.MonsterList.MON263_VARIED_BLADER);
			}
			// The window starts at round plus the stored arena player rank and is clamped so 20
			// entries always fit. For example, with a 200-entry list, round 5 and rank 10 give
			// start 15 and indices 15–34. A sum of 195 is clamped to 180, giving indices 180–199.
			int num = round + GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK);
			if (num > array.Length - 20)
			{
				num = array.Length - 20;
			}
			// Twenty consecutive positions start at num. Because of the clamp above, num + 19 is
			// at most the last index.
			int num2 = GlobatData.rndValue(num, num + 19);
			Monster.MonsterList monsterListID = array[num2];
			Monster monsterByID = Monster.getMonsterByID(monsterListID, true);
			// Only a monster still normal after the kill-count rank in getMonsterByID can be
			// promoted; a rank already given is kept. The promotion roll is drawn between 1 and
			// round. A roll above 40 gives overlord, above 25 leader, and above 10 elite. So if
			// the roll stays within 1..round, round 30 can give leader (26–30) or elite (11–25)
			// but never overlord, and round 10 or less leaves the monster normal.
			if (monsterByID.rank == Monster.MonsterRank.MON_RANK_NORMAL)
			{
				int num3 = GlobatData.rndValue(1, round);
				if (num3 > 40)
				{
					Monster.setMonsterRankByMission(monsterByID, Monster.MonsterRank.MON_RANK_OVERLORD);
				}
				else if (num3 > 25)
				{
					Monster.setMonsterRankByMission(monsterByID, Monster.MonsterRank.MON_RANK_LEADER);
				}
				else if (num3 > 10)
				{
					Monster.setMonsterRankByMission(monsterByID, Monster.MonsterRank.MON_RANK_ELITE);
				}
			}
			return monsterByID;
		}

		private const float ENDLESS_BOSS_BASE_HP = 800f;

		private const float ENDLESS_CHIEF_BASE_HP = 500f;

		private const float LEVEL_UP_HP = 2.5f;

		private const float HP_ADJUST_BASIS_LEVEL = 20f;

		private const float MON_BASE_HP = 12f;

		private const float MON_LEVEL_UP_HP = 5f;

		private const float MON_LEVEL_UP_HITRATE = 0.5f;

		private const float MON_LEVEL_UP_CRITICA = 0.1f;

		private const float MON_LEVEL_UP_DODGE = 0.5f;

		private const float MON_LEVEL_UP_BLOCKING = 0.1f;

		private const float MON_ADD_LEVEL_OVERLORD = 15f;

		private const float MON_ADD_LEVEL_LEADER = 10f;

		private const float MON_ADD_LEVEL_ELITE = 5f;

		public Monster.MonsterList ID;

		public int IQ;

		public Monster.MonsterType Type;

		public string name;

		public string keyname;

		public string subTypeName;

		public float speed;

		public uint gold;

		public uint shard;

		public uint crystal;

		public Rune.RuneGameList stillBuffer;

		public int stillBufferLv;

		public Monster.MonsterRank rank;

		public string appearLocation;

		/// <summary>
		/// Starts as an empty list rather than null, so code can add loot entries without a null
		/// check.
		/// </summary>
		public List<Rune.RuneGameList> loot = new List<Rune.RuneGameList>();

		public Monster.SpecialMonster spType;

		/// <summary>
		/// Set only by the constructor in the code here. getMonsterByID passes the same ID it looks
		/// up, so this matches the requested ID for every monster it builds.
		/// </summary>
		public Monster.MonsterList monster;

		public uint appearProperbility;

		public Monster.MonsterRank minimumRank;

		/// <summary>
		/// Holds row text keyed by its first column. It stays null until the first getMonsterByID
		/// call loads the MonsterTable resource.
		/// </summary>
		private static Dictionary<string, string> monsterTable;
	}
