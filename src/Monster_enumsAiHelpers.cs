/*
 * Chooses the skill a monster uses on its turn, and declares the monster enums. monsterAI_Test
 * rolls a random value, then may shuffle slots skill02 to skill06 with shuffleSkill and
 * SwapSkills. It returns the first ready skill whose rune suits the current monster and player,
 * asking ChkRecoverSkillCondition about recovery-group runes. If none qualifies, it falls back to
 * skill01. checkPlayerHasMagicAttack and checkPlayerCDRuneNumber scan the player's six skill
 * slots. No fields are shared: every method reads only the monster, player or array passed to it.
 */
using UnityEngine;

public partial class Monster : Player
{
    /// <summary>
    /// Returns true only for a recovery-group rune whose situation matches, so a cleanse or dispel
    /// is not wasted when there is nothing to remove. Any other rune, or a recovery rune with no
    /// matching case, falls through to false.
    /// </summary>
    private static bool ChkRecoverSkillCondition(Skill chkSkill, Monster monster, Player player)
    {
        if (Rune.runeIsRecoveryGroup(chkSkill.r1))
        {
            // Self-cleansing runes: worthwhile only while the monster carries at least one debuff.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE || chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION || chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_MYSTERY_MASTER)
            {
                if (Buffer.checkHasAnyDeBuffer(monster))
                    return true;
            }

            // Dispel-type runes: worthwhile only while the player has at least one buff to strip.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL || chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_DEVOUR_ENERGY ||
                chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE)
            {
                if (Buffer.checkHasAnyBuffer(player))
                    return true;
            }

            // Counts as both cases above, so either condition is enough.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_UNDEAD_HOWL)
            {
                if (Buffer.checkHasAnyDeBuffer(monster) || Buffer.checkHasAnyBuffer(player))
                    return true;
            }

            // Only useful against one specific debuff on the monster, not against debuffs in
            // general.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_PAIN_SUPPRESSION)
            {
                if (Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN))
                    return true;
            }

            // Targets a capture debuffer that sits on the player's side, so the player is checked
            // here rather than the monster.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_CRUSH)
            {
                if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE))
                    return true;
            }

            // Unlike the other dual checks, this needs both sides to be debuffed at once.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK)
            {
                if (Buffer.checkHasAnyDeBuffer(player) && Buffer.checkHasAnyDeBuffer(monster))
                    return true;
            }

            // A player buff is enough, but a debuff on the monster counts only if it is not a
            // still-type debuff.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_EYE_OF_BLASPHEMY)
            {
                if (Buffer.checkHasAnyBuffer(player) || Buffer.checkHasAnyNonStillDeBuffer(monster))
                    return true;
            }

            // Checks for poison on the player, not on the monster.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED)
            {
                if (Buffer.checkHasAnyPoison(player))
                    return true;
            }

            // Each antidote tier matches exactly one poison tier on the monster. For example,
            // RUNE_RECOVERY_DIS_AD_STRONG looks for RUNE_TYPE_POISON_SERIOUS, not a STRONG type.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MINOR)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_POISON_MINOR, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_POISON_LESSER, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MEDIUM)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_POISON_MEDIUM, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_STRONG)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_POISON_SERIOUS, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_SUPER)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_POISON_DEADLY, true))
                    return true;
            }

            // The cure tiers repeat the antidote pattern with disease types. A monster with a
            // lesser disease therefore gets no use out of the minor or medium cure.
            if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_DISEASE_MINOR, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_LESSER)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_DISEASE_LESSER, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_DISEASE_MEDIUM, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_STRONG)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_DISEASE_SERIOUS, true))
                    return true;
            }
            else if (chkSkill.r1 == Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_SUPER)
            {
                if (Buffer.checkHasSpecificPoison(monster, Rune.RuneTypeList.RUNE_TYPE_DISEASE_DEADLY, true))
                    return true;
            }
        }

        // Reached for non-recovery runes and for recovery runes whose condition was not met.
        return false;
    }

    /// <summary>
    /// Each candidate is tried in shuffled order, so ties between eligible skills are broken at
    /// random rather than by slot. skill01 is never shuffled and acts as the default attack.
    /// </summary>
    private static Skill monsterAI_Test(Monster monster, Player player)
    {
        Skill currentSkill = monster.skill01;

        uint baseRate = 100;
        // If the roll exceeds baseRate, the monster skips the search and uses skill01. Lowering
        // baseRate makes the default skill more frequent.
        uint rndValue = (uint)GlobatData.rndValue(1, 100);

        if (baseRate < rndValue)
        {
            return currentSkill;
        }

        Skill[] skillArray = { monster.skill02, monster.skill03, monster.skill04, monster.skill05, monster.skill06 };
        // Nulls are dropped by shuffleSkill, so the result may be shorter than five.
        Skill[] skillArrayOutput = shuffleSkill(skillArray);

        foreach (Skill chkSkill in skillArrayOutput)
        {
            if (chkSkill == null)
                continue;

            // -1 marks a skill as ready. Any other value, including 0, means it is still cooling
            // down and is skipped.
            if (chkSkill.coolDownCurrent != -1)
                continue;

            if (chkSkill.r1 != Rune.RuneGameList.RUNE_00_NULL)
            {
                // The enhanced rune is fetched so that the heal check below compares against the
                // power at this rune level, not the base power.
                Rune cRune = Rune.getEnhancedRune(chkSkill.r1, chkSkill.r1Lv);

                // The rune groups are tested in this order, so a rune belonging to several groups
                // is judged by the first group that accepts it.
                if (Rune.runeIsHealGroup(chkSkill.r1))
                {
                    // A heal is chosen only when the missing HP exceeds the heal power. With maxHp
                    // 200, hp 150 and power 40, 50 > 40 picks it; at hp 170, 30 is not > 40 and
                    // the heal is skipped.
                    if (monster.maxHp - monster.hp > cRune.power)
                        return chkSkill;
                }

                if (Rune.runeIsDeBufferGroup(chkSkill.r1))
                {
                    // A debuff is not reapplied while the player already carries that same rune as
                    // a buffer.
                    if (!Buffer.checkHasBuffer(player, chkSkill.r1))
                        return chkSkill;
                }

                if (Rune.runeIsBufferGroup(chkSkill.r1))
                {
                    // Likewise, a self-buff is not recast while the monster already has it.
                    if (!Buffer.checkHasBuffer(monster, chkSkill.r1))
                        return chkSkill;
                }

                if (Rune.runeIsAttackGroup(chkSkill.r1))
                {
                    // Attack runes need no condition, so any ready attack ends the search.
                    return chkSkill;
                }

                if (Rune.runeIsRecoveryGroup(chkSkill.r1))
                {
                    if (ChkRecoverSkillCondition(chkSkill, monster, player))
                    {
                        return chkSkill;
                    }
                }
            }
        }
        // Reached when no shuffled skill was ready and suitable.
        return currentSkill;
    }

    /// <summary>
    /// Reports whether any non-null player skill has a base rune of the magical damage type. It
    /// uses the base rune, so rune level does not affect the answer.
    /// </summary>
    private static bool checkPlayerHasMagicAttack(Player player)
    {
        Skill[] skillArray = { player.skill01, player.skill02, player.skill03, player.skill04, player.skill05, player.skill06 };

        foreach (Skill chkSkill in skillArray)
        {
            if (chkSkill != null)
            {
                Rune cRune = Rune.getBaseRune(chkSkill.r1);
                if (cRune.Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Counts the player's skills with coolDownCurrent above 0. Ready skills (-1) and a value of 0
    /// are not counted; a player with three skills cooling down yields 3.
    /// </summary>
    private static int checkPlayerCDRuneNumber(Player player)
    {
        Skill[] skillArray = { player.skill01, player.skill02, player.skill03, player.skill04, player.skill05, player.skill06 };

        int CDRuneNumber = 0;

        foreach (Skill chkSkill in skillArray)
        {
            if (chkSkill != null)
            {
                if (chkSkill.coolDownCurrent > 0)
                    CDRuneNumber++;
            }
        }

        return CDRuneNumber;
    }

    /// <summary>
    /// Returns a new array holding only the non-null skills, in random order. The passed array
    /// itself is left in its original order.
    /// </summary>
    public static Skill[] shuffleSkill(Skill[] array)
    {
        // The first pass sizes the output; the counter is then reset and reused as the write index
        // for the copy.
        int mySkillLength = 0;

        foreach(Skill s in array)
        {
            if (s != null)
                mySkillLength++;
        }

        Skill[] mySkill = new Skill[mySkillLength];

        mySkillLength = 0;

        foreach(Skill s in array)
        {
            if (s != null)
            {
                mySkill[mySkillLength] = s;
                mySkillLength++;
            }
        }

        int length = mySkill.Length;

        for(int y=0; y<length; y++)
        {
            // Each step swaps slot y with a random index between y and x, so the window narrows
            // from both ends. With four skills, step 0 draws from 0..3 and step 1 from 1..2.
            int x = (length - y - 1);
            int position1 = GlobatData.rndValue(y, x);
            SwapSkills(mySkill, y, position1);
        }

        return mySkill;

    }

    /// <summary>
    /// Swaps two entries in place. Passing the same index twice leaves the array unchanged.
    /// </summary>
    private static void SwapSkills(Skill[] array, int position1, int position2)
    {
        Skill temp = array[position1];
        array[position1] = array[position2];
        array[position2] = temp;
    }

    /// <summary>
    /// Declaration order fixes the values, from 0 for beast to 5 for myconid.
    /// </summary>
    public enum MonsterType
    {
        MONSTER_TYPE_BEAST,
        MONSTER_TYPE_MAGIC_CREATURE,
        MONSTER_TYPE_UNDEAD,
        MONSTER_TYPE_HUMANOID,
        MONSTER_TYPE_DEMON,
        MONSTER_TYPE_MYCONID
    };

    /// <summary>
    /// MONSTER_COLLECT_START is 0 and MON001_RAT is set to 1; every later member counts up by one
    /// in declaration order. The number inside a name is therefore not its value: MON108_LIZARDMAN
    /// comes after the MON999 entries and is well above 108. Inserting or reordering members shifts
    /// the value of every member after that point.
    /// </summary>
    public enum MonsterList
    {
        MONSTER_COLLECT_START,
        MON001_RAT = 1,
        MON002_GIANT_RAT,
        MON003_SLIME,
        MON004_BADGER,
        MON005_ACID_SLIME,
        MON006_WILD_DOG,
        MON007_HOUND,
        MON008_GREEN_SNAKE,
        MON009_GRAY_WOLF,
        MON010_KOBOLD,
        MON011_KOBOLD_PIONEER,
        MON012_GREEN_GREMLIN,
        MON013_GIANT_SNAIL,
        MON014_VECTOR_MOSQUITO,
        MON015_SANDWORM,
        MON016_KOBOLD_THUG,
        MON017_GHOST,
        MON018_AGED_GHOST,
        MON019_TIKUI_SNAKE,
        MON020_CANNIBAL_PLANT,
        MON021_BAT,
        MON022_VAMPIRE_BAT,
        MON023_SEWER_RAT,
        MON024_UNDEAD_MINER,
        MON025_SUFFERING_MINER,
        MON026_GHOUL,
        MON027_CAVE_SPIDER,
        MON028_GIANT_CAVE_SPIDER,
        MON029_DEMON_RAT,
        MON030_CRUEL_FOREMAN,
        MON031_CRYSTAL_RAT,
        MON032_MUTATION_MINER,
        MON033_CURSED_GHOST,
        MON034_MUSHROOM_MAN,
        MON035_MUSHROOM_CHIEF,
        MON036_GOBLIN_SCOUT,
        MON037_GOBLIN_SHAMAN,
        MON038_CARTER_VULTURE,
        MON039_LION,
        MON040_THIEF,
        MON041_MOON_WOLF,
        MON042_OGRE,
        MON043_GOBLIN_WARRIOR,
        MON044_GOBLIN_BOSS,
        MON045_MOSQUITO,
        MON046_VOODOO_GOBLIN,
        MON047_SKELETON_SOLDIER,
        MON048_FESTER_LADY,
        MON049_WAR_BOAR,
        MON050_CRYSTAL_ANT,
        MON051_FLESH_GOLEM,
        MON052_TROLL,
        MON053_BITING_LEECH,
        MON054_HARPY,
        MON055_EVIL_GREMLIN,
        MON056_WINGED_BABOON,
        MON057_GIANT_BAT,
        MON058_CRYSTAL_EATER,
        MON059_FAMILIARS,
        MON060_WILL_O_THE_WISP,
        MON061_DEMON_BADGER,
        MON062_BLOOD_WOLF,
        MON063_BLADE_SPIDER,
        MON064_HILL_GIANT,
        MON065_KILLER_SNAKE,
        MON066_BURROWING_WORM,
        MON067_FLAME_SPIDER,
        MON068_IRON_GOLEM,
        MON069_POISON_SLIME,
        MON070_EVIL_EYE,
        MON071_ORC_SOLDIER,
        MON072_BRAIN_LEECH,
        MON073_GNOLL,
        MON074_SPITE_CORPSE,
        MON075_POISON_MYCONID,
        MON076_DOOM_BAT,
        MON077_ADVENTURER_HUMAN,
        MON078_ADVENTURER_ELF,
        MON079_CROCODILE_OSTRICH,
        MON080_WARTS_APE,
        MON081_EDEMA_ZOMBIE,
        MON082_WINGED_KING,
        MON083_DIRE_OGRE,
        MON084_ADVENTURER_DWARF,
        MON085_ADVENTURER_ORC,
        MON086_DIRE_BEAR,
        MON087_LIZARD_BEAST,
        MON088_RESTLESS_SOUL,
        MON089_MUTATION_GHOUL,
        MON090_MIND_DEMON,
        MON091_ADVENTURER_PRIEST,
        MON092_ADVENTURE_KNIGHT,
        MON093_METAL_SLIME,
        MON094_MIASMA_SLIME,
        MON095_SWOOP_LEECH,
        MON096_VENOM_ZOMBIE,
        MON097_TREEFOLK,
        MON098_ASSAULT_ZOMBIE,
        MON099_STONE_GOLEM,
        MON100_BLAZE_LION,
        MON101_CYCLOPS,
        MON102_SUCCUBUS,
        MON103_CAT_SITH,
        MON104_BEHEMOTH,
        MON105_ABOMINATION,
        MON106_FLOWER_QUEEN,
        MON107_SPIDER_QUEEN,

        //寶箱系
        MON0999_MIMIC,          //Dropper
        MON0999_LARGE_MIMIC,    //MID
        MON0999_CRAZY_MIMIC,    //SS

        /// <summary>
        /// Several MON999 entries sit between numbered ones and take sequential values like any
        /// other member.
        /// </summary>
        MON999_WEAK_RAT,

        MON999_OUTSIDER_WATCHER,
        MON999_EMPIRE_SOLDIER,

        MON999_ORC_BANDIT,
        MON999_GOBLIN_MARAUDER,
        MON999_DIAMOND_ROGUE,
        MON999_GOLD_ROGUE,
        MON999_SHARD_ROGUE,

        MON108_LIZARDMAN,
        MON109_LIZARD_WITCH_DOCTOR,
        MON110_SPECTER,
        MON111_BONE_MAGE,
        MON112_SWAMP_SLIME,
        MON113_MANEATING_PLANT,
        MON114_GHOST_RAT,
        MON115_SIN_FETUS,
        MON116_LIZARD_ENCHANTER,
        MON117_HYDRA,
        MON118_BONE_GUARD,

        MON119_WRAITH_BAT,
        MON120_GRIZZLY_BEAR,
        MON121_LIZARD_SCOUT,
        MON122_BANDIT,
        MON123_MIDNIGHT_TROLL,
        MON124_DRYAD,
        MON125_DEVOURING_SNAIL,
        MON126_KILLER_MOSQUITO,
        MON127_LARVAL_PARASITE,
        MON128_CURSED_HOUND,
        MON129_IMP,
        MON130_LAMENT_TROLL,
        MON131_HELL_HOUND,
        MON139_OUTSIDER,
        MON140_HELL_BEAST,
        MON141_DEATH_CLAW,
        MON142_GHOST_JELLYFISH,
        MON143_BONE_PILLAR,
        MON144_WATCHER,
        MON145_KILLER_JOKER,
        MON146_EXECUTIONER,
        MON147_ENCHANTER,
        MON148_CURSED_SOLDIER,
        MON149_DEATHBRINGER,
        MON150_SHIELD_BEAST,
        MON151_OUTSIDER_WALKER,
        MON999_SEEGUL_EMPEROR,
        MON999_MELANCHOLY_PRINCESS,

        MON152_GHAST,
        MON153_LIZARD_WARRIOR,
        MON154_GOBLIN_TINKER,
        MON155_GOBLIN_ENGINEER,
        MON156_GOBLIN_CAPTAIN,
        MON157_GOBLIN_WAR_MACHINE,
        MON158_GOBLIN_OVERLORD,
        MON159_DIRE_BOAR,
        MON160_CRAZY_GREMLIN,
        MON161_ORC_GENERAL,
        MON162_ORC_LIEUTENANT,
        MON163_ORC_CHAMPION,
        MON164_ORC_SHAMAN,
        MON165_FILTHY_VULTURE,
        MON166_ASH_SLIME,
        MON167_RESENTMENT_AGGREGATE,
        MON168_EVIL_FAMILIARS,
        MON169_CRYSTAL_ASSAULTER,
        MON170_WINGED_LIZARD,
        MON171_WICKED_GNOLL,
        MON172_LIZARDMAN_THUG,
        MON133_ARCHELON,
        MON173_TWISTED_GIANT,
        MON138_ANCIENT_DEVIL,
        MON174_CENTAUR,
        MON175_CENTAUR_GUARD,
        MON176_CLEAVER_SPIDER,
        MON177_STING_SPIDER,
        MON178_HIVE_SPIDER,
        MON179_BAD_EIGHT_FEET,
        MON180_HUMAN_ROBBER,

        MON181_DEVOURER,
        MON182_TEARING_PARROT,
        MON183_ADULT_PARASITE,
        MON184_MUTANT_BEAR,
        MON185_NOYLES_TIGER,
        MON186_HARPY_QUEEN,
        MON187_MYCONIDMASS,
        MON188_ENT,
        MON189_REAPER,
        MON190_BLOOD_FLOWER,
        MON191_BITING_SEED,
        MON192_DEMON,
        MON193_SUCCUBUS,
        MON194_RANCIDITY_SLIME,
        MON195_WRAITH,
        MON196_DEATH_SPECTER,
        MON197_SOUL_RIPPER,

        MON999_SEAL_WATCHER,
        MON999_ANIMATED_TIKUI,

        MON198_GROSS_TICK,
        MON199_OGRE_PATRIARCH,
        MON200_BLACKFEATHER_PARROT,
        MON135_WYVERN,
        MON201_SEARING_SPIDER,
        MON202_FRANTIC_EYE,
        MON203_SABER_TOOTHED_TIGER,
        MON204_PATHOGENER,
        MON205_OMINOUS_OGRE,
        MON206_LICH,
        MON207_NIGHT_DEMON,
        MON208_CRYSTAL_CENTIPEDE,
        MON209_CRYSTAL_RAPTOR,
        MON210_FOUL_FETUS,
        MON211_LIGHT_ELEMENT,
        MON212_EARTH_ELEMENT,
        MON213_WATER_ELEMENTAL,
        MON214_FIRE_ELEMENTAL,
        MON215_WIND_ELEMENT,
        MON216_DARK_ELEMENTS,
        MON217_LIZARDMAN_SHAMAN,
        MON218_GLOW_SLIME,
        MON134_HELL_FLAME,
        MON219_SHADOW_BLADER,
        MON220_OPPRESSIVE_WYRM,
        MON221_DWARF_WARRIOR,
        MON222_ORC_EXILE,
        MON223_FRIGHTENED_RADISH,
        MON224_MUSHROOM_WARRIOR,
        MON225_BRUNO_ANT,
        MON226_BRUNO_FLYING_ANT,
        MON227_SCARED_RADISH,
        MON228_TUNNEL_CUB,
        MON229_TUNNEL_BEAST,
        MON261_GREED_DEVIL,
        MON230_INCANTATION_TICK,
        MON231_POISON_BUD_TICK,
        MON232_SHELL_TICK,
        MON233_SHADOW_MAGGOT,
        MON234_FROST_OGRE,
        MON235_GIANT,
        MON236_GIANT_MAGE,
        MON237_DOOM_BOAR,
        MON238_ORC_BERSERKER,
        MON239_MUDDY_SLIME,
        MON136_ORC_SOULPRIEST,
        MON240_LAVA_SLIME,
        MON241_CHLORELLA_SLIME,
        MON242_WYRM,
        MON243_HELL_WRAITH,
        MON244_ARCHLICH,
        MON245_CRYSTAL_ALLOSAURUS,
        MON246_CRYSTAL_PHASER,
        MON247_CRYSTAL_SCORPION,
        MON248_CRYSTAL_DASHER,
        MON249_BLOODLINES_ORC,
        MON250_WHITE_ELF_MAGE,
        MON251_CHAOS_DAEMON,
        MON252_GIANT_MYCONID,
        MON253_ENORMOUS_SKELETON,
        MON254_MUTANT_PYTHON,
        MON255_NEFARIOUS_EYE,
        MON262_VARIED_TIKUI,
        MON263_VARIED_BLADER,
        MON264_FALLEN_EYE,
        MON265_OUTSIDER_RULER,
        MON266_HOLY_APOSTLE_AJORAH,
        MON267_VARIED_AJORAH,
        MON268_VICIOUS_COMPLEX,
        MON269_BLOOD_ELEMENT,
        /// <summary>
        /// Members declared after this marker have values above it, so they fall outside the
        /// MONSTER_COLLECT_START to MONSTER_COLLECT_END range.
        /// </summary>
        MONSTER_COLLECT_END,

        MON270_CLONE_AJORAH,
        MON271_GADRA,
        MON272_PAZZ,
        MON273_WARRE,
        MON274_SHAR,
        MON256_ECCENTRIC_WYRM,
        MON257_PAIN_BRINGER,
        MON258_PIT_LORD,
        MON259_INFERNO,
        MON260_HATRED_DEVIL,

        /// <summary>
        /// Last member, and therefore the highest value in the enum.
        /// </summary>
        MON999_TEST_MON
    };

    /// <summary>
    /// MON_SP_NONE is 0, the default value for an unset field of this type.
    /// </summary>
    public enum SpecialMonster
    {
        MON_SP_NONE,
        MON_SP_CRYSTALLIED,
        MON_SP_ENDLESS_TOWER
    };

    /// <summary>
    /// Values rise with rank, from 0 for normal to 3 for overlord, so ranks can be compared
    /// numerically.
    /// </summary>
    public enum MonsterRank 
    {
        MON_RANK_NORMAL,
        MON_RANK_ELITE,
        MON_RANK_LEADER,
        MON_RANK_OVERLORD
    };
}
