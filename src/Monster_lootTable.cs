public partial class Monster : Player{
    /// <summary>
    /// Builds the rune table for one monster and, unless getAllLoot is set, rolls its drop. It
    /// returns null only when the monster has no runes and getAllLoot is false. Otherwise it
    /// returns a list that may be empty, and it never includes a rune the player already owns.
    /// </summary>
    public  static System.Collections.Generic.List<Rune.RuneGameList> getMonsterLoot(Monster.MonsterList ID, bool getAllLoot)
    {
        // The table is rebuilt on every call, so nothing carries over between kills. The
        // getAllLoot path and the MON999_WEAK_RAT shortcut both hand this same list back to the
        // caller, while every other path returns list2 instead.
        System.Collections.Generic.List<Rune.RuneGameList> runeGemList = new System.Collections.Generic.List<Rune.RuneGameList>();
        // This holds the rolled drop and is the value returned on the normal path. runeGemList is
        // only the monster's table.
        System.Collections.Generic.List<Rune.RuneGameList> list2 = new System.Collections.Generic.List<Rune.RuneGameList>();
        // The drop roll is taken once per call, before the table is known, and also when
        // getAllLoot is set. It is compared as num <= seedProb, so a smaller roll is better.
        int num = GlobatData.rndValue(1, 100);
        // This is the default pass threshold for every monster. Cases below may replace it, and so
        // may a rune-drop potion later on.
        int seedProb = 5;
        // Each case lists the monster's runes in a fixed order that the roll logic depends on.
        // Entry 0 is the boss's first-time guaranteed drop and the single rune of a normal
        // monster. Entries 1 and up are the boss's random pool. A listed case with no Add, or an
        // ID with no case at all, leaves the table empty.
        switch (ID)
        {
            // This has the same rune as MON001_RAT, but the check after the switch gives this
            // monster a guaranteed drop while the dagger is not yet owned.
            case Monster.MonsterList.MON999_WEAK_RAT:
                // Ownership is checked per rune, not per monster. Owning the dagger from either
                // this monster or MON001_RAT ends this monster's guaranteed drop, and from then on
                // it rolls like any other single-rune monster.
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
                break;
            // One entry makes this a Count == 1 table. With no potion, the dagger drops only when
            // num <= 5 and the dagger is not yet owned. For example, a roll of 4 gives the dagger
            // and a roll of 6 gives an empty list.
            case Monster.MonsterList.MON001_RAT:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
                break;
            // With an empty table, this monster yields null from the roll path and an empty list
            // when getAllLoot is set.
            case Monster.MonsterList.MON002_GIANT_RAT:
                break;
            // RUNE_DEBUFFER_DUR_CORRUPTION is also entry 1 of MON005_ACID_SLIME's table. Once it
            // is owned from either monster, a passing roll here yields an empty list, and so does
            // the acid slime's pool when it picks index 1.
            case Monster.MonsterList.MON003_SLIME:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION);
                break;
            case Monster.MonsterList.MON004_BADGER:
                break;
            // Three entries make this a boss table. The bandage rune at index 0 is the guaranteed
            // drop while unowned. After that, a passing roll picks corruption at index 1 or aim
            // attack at index 2.
            case Monster.MonsterList.MON005_ACID_SLIME:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_AIM_ATTACK);
                break;
            // RUNE_BUFFER_DIR_SK_AIM is also entry 0 of MON009_GRAY_WOLF. Getting it here removes
            // the gray wolf's first-time drop.
            case Monster.MonsterList.MON006_WILD_DOG:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM);
                break;
            // Both pool runes of this table appear elsewhere. The magic arrow is entry 0 of
            // MON013_GIANT_SNAIL, and power attack is MON010_KOBOLD's single rune. If the player
            // owns them from those monsters, a passing roll here can give nothing.
            case Monster.MonsterList.MON007_HOUND:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POWER_ATTACK);
                break;
            case Monster.MonsterList.MON008_GREEN_SNAKE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON);
                break;
            // Worked case: if aim is already owned from MON006_WILD_DOG, the first-time test is
            // false on the first kill. The kill then goes straight to the roll, and a pass picks
            // spike trap or aim attack.
            case Monster.MonsterList.MON009_GRAY_WOLF:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_AIM_ATTACK);
                break;
            // Power attack is also index 2 of MON007_HOUND, so owning it from either source ends
            // this monster's loot.
            case Monster.MonsterList.MON010_KOBOLD:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POWER_ATTACK);
                break;
            case Monster.MonsterList.MON011_KOBOLD_PIONEER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DCN_WEAK);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS);
                break;
            // This rune is also index 1 of MON009_GRAY_WOLF's pool.
            case Monster.MonsterList.MON012_GREEN_GREMLIN:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP);
                break;
            case Monster.MonsterList.MON013_GIANT_SNAIL:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW);
                break;
            // RUNE_DEBUFFER_DCN_WEAK is also index 1 of MON011_KOBOLD_PIONEER's pool.
            case Monster.MonsterList.MON014_VECTOR_MOSQUITO:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DCN_WEAK);
                break;
            case Monster.MonsterList.MON015_SANDWORM:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SLASH);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK);
                break;
            // The magic field at index 0 appears in no other case here, so only this monster can
            // grant it. Bless at index 1 is shared with MON011_KOBOLD_PIONEER and
            // MON022_VAMPIRE_BAT.
            case Monster.MonsterList.MON016_KOBOLD_THUG:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MAGICFIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_INTERRUPT);
                break;
            // Slow also appears in MON013_GIANT_SNAIL, MON020_CANNIBAL_PLANT and
            // MON027_CAVE_SPIDER. The first of these to give it makes it owned for all of them.
            case Monster.MonsterList.MON017_GHOST:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW);
                break;
            // Ghost touch is also index 1 of MON030_CRUEL_FOREMAN's pool.
            case Monster.MonsterList.MON018_AGED_GHOST:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GHOST_TOUCH);
                break;
            case Monster.MonsterList.MON019_TIKUI_SNAKE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON);
                break;
            // Entry 0 here, the bless blade, is unique to this table. Both pool runes are shared:
            // slow with several monsters, and the short sword with MON028_GIANT_CAVE_SPIDER and
            // MON032_MUTATION_MINER.
            case Monster.MonsterList.MON020_CANNIBAL_PLANT:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BLESS_BLADE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);
                break;
            case Monster.MonsterList.MON021_BAT:
                break;
            // The herb rune at index 1 is also MON041_MOON_WOLF's single rune and index 2 of
            // MON032_MUTATION_MINER.
            case Monster.MonsterList.MON022_VAMPIRE_BAT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE);
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_HERB);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS);
                break;
            case Monster.MonsterList.MON023_SEWER_RAT:
                break;
            // The minor cure at index 0 is granted on every kill until it is owned. Excitement at
            // index 1 and interrupt at index 2 form the later pool.
            case Monster.MonsterList.MON024_UNDEAD_MINER:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_INTERRUPT);
                break;
            case Monster.MonsterList.MON025_SUFFERING_MINER:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK);
                break;
            case Monster.MonsterList.MON026_GHOUL:
                // This monster has two runes, not three. It still takes the boss branches, which
                // are chosen by Count > 1.
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL);
                // Leather armor at index 1 and the lesser antidote at index 2 make up the random
                // pool. Leather armor is also index 2 of MON039_LION.
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_LEATHER_ARMOR);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER);
                break;
            case Monster.MonsterList.MON027_CAVE_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW);
                break;
            // The fluster rune at index 0 is unique to this table. The short sword and lesser
            // poison in the pool both have other sources.
            case Monster.MonsterList.MON028_GIANT_CAVE_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_FLUSTER);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON);
                break;
            case Monster.MonsterList.MON029_DEMON_RAT:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK);
                break;
            case Monster.MonsterList.MON030_CRUEL_FOREMAN:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GHOST_TOUCH);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION);
                break;
            case Monster.MonsterList.MON031_CRYSTAL_RAT:
                break;
            // All three entries of this table also drop from other monsters. A player who already
            // owns the short sword gets no first-time drop here, even on the first kill.
            case Monster.MonsterList.MON032_MUTATION_MINER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_INTERRUPT);
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_HERB);
                break;
            case Monster.MonsterList.MON033_CURSED_GHOST:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FLAMING_ARROW);
                break;
            // Restore is also index 1 of MON115_SIN_FETUS.
            case Monster.MonsterList.MON034_MUSHROOM_MAN:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE);
                break;
            case Monster.MonsterList.MON035_MUSHROOM_CHIEF:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_SPELLFIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING);
                break;
            case Monster.MonsterList.MON036_GOBLIN_SCOUT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_DEFEND);
                break;
            // The shield field is also the single rune of MON059_FAMILIARS and MON110_SPECTER.
            // Flare is MON129_IMP's single rune.
            case Monster.MonsterList.MON037_GOBLIN_SHAMAN:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_PLAYER_DEBUFFER_DIR_FLARE);
                break;
            case Monster.MonsterList.MON038_CARTER_VULTURE:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_SHIELD_BREAK);
                break;
            case Monster.MonsterList.MON039_LION:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FLAMING_ARROW);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_LEATHER_ARMOR);
                break;
            // The blade trap is also index 2 of MON049_WAR_BOAR.
            case Monster.MonsterList.MON040_THIEF:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_BLADE_TRAP);
                break;
            case Monster.MonsterList.MON041_MOON_WOLF:
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_HERB);
                break;
            // The mace at index 1 is also index 2 of MON044_GOBLIN_BOSS, so one monster's drop can
            // empty the other's pool pick.
            case Monster.MonsterList.MON042_OGRE:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_MACE);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DELAYED_PAIN);
                break;
            case Monster.MonsterList.MON043_GOBLIN_WARRIOR:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING);
                break;
            // Lesser poison at index 1 is shared with MON028_GIANT_CAVE_SPIDER.
            case Monster.MonsterList.MON044_GOBLIN_BOSS:
                runeGemList.Add(Rune.RuneGameList.RUNE_PLAYER_BUFFER_DIR_GOBLIN_BOMB);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_MACE);
                break;
            // The gaze rune is also MON057_GIANT_BAT's single rune.
            case Monster.MonsterList.MON045_MOSQUITO:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE);
                break;
            case Monster.MonsterList.MON046_VOODOO_GOBLIN:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_RUNEFIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MEDIUM);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL);
                break;
            // The bone shield has the most sources among these cases. It is also entry 0 of
            // MON070_EVIL_EYE and MON111_BONE_MAGE, and the single rune of MON081_EDEMA_ZOMBIE and
            // MON098_ASSAULT_ZOMBIE.
            case Monster.MonsterList.MON047_SKELETON_SOLDIER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD);
                break;
            // Dispel is also entry 0 of MON109_LIZARD_WITCH_DOCTOR. The energy field is shared
            // with MON060_WILL_O_THE_WISP and MON131_HELL_HOUND.
            case Monster.MonsterList.MON048_FESTER_LADY:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL);
                break;
            // Haste is also index 1 of MON060_WILL_O_THE_WISP and the single rune of
            // MON076_DOOM_BAT.
            case Monster.MonsterList.MON049_WAR_BOAR:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_COUNTER_ATTACK);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_BLADE_TRAP);
                break;
            case Monster.MonsterList.MON050_CRYSTAL_ANT:
                break;
            case Monster.MonsterList.MON051_FLESH_GOLEM:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_UNDEAD_SLASH);
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_WOUNDS);
                break;
            case Monster.MonsterList.MON052_TROLL:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_SMASH_FIST);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DAP_REGENERATE);
                break;
            // Drain life is also index 2 of MON113_MANEATING_PLANT.
            case Monster.MonsterList.MON053_BITING_LEECH:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE);
                break;
            // Retribution is also index 2 of MON030_CRUEL_FOREMAN. The energy invert is also index
            // 1 of MON113_MANEATING_PLANT.
            case Monster.MonsterList.MON054_HARPY:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_YIN_YANG);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT);
                break;
            case Monster.MonsterList.MON055_EVIL_GREMLIN:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POISON_DAGGER);
                break;
            case Monster.MonsterList.MON056_WINGED_BABOON:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_CHAIN_ARMOR);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_FOCUS);
                break;
            case Monster.MonsterList.MON057_GIANT_BAT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE);
                break;
            case Monster.MonsterList.MON058_CRYSTAL_EATER:
                break;
            case Monster.MonsterList.MON059_FAMILIARS:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD);
                break;
            case Monster.MonsterList.MON060_WILL_O_THE_WISP:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD);
                break;
            case Monster.MonsterList.MON061_DEMON_BADGER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY);
                break;
            // The medium disease cure at index 1 is also index 1 of MON052_TROLL.
            case Monster.MonsterList.MON062_BLOOD_WOLF:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FROST_BOLT);
                break;
            case Monster.MonsterList.MON063_BLADE_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_BLITZ);
                break;
            // Every entry here has a single-rune source elsewhere: bash from
            // MON077_ADVENTURER_HUMAN, the vampire sword from MON083_DIRE_OGRE, and the revenge
            // blade from MON088_RESTLESS_SOUL.
            case Monster.MonsterList.MON064_HILL_GIANT:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_VAMPIRE_SWORD);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE);
                break;
            case Monster.MonsterList.MON065_KILLER_SNAKE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON);
                break;
            case Monster.MonsterList.MON066_BURROWING_WORM:
                break;
            case Monster.MonsterList.MON067_FLAME_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_CRITICAL_PROFICIENT);
                break;
            // Clash at index 2 is also MON082_WINGED_KING's single rune.
            case Monster.MonsterList.MON068_IRON_GOLEM:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_GOBLIN_ROCKET);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BOARD_SWORD);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_CLASH);
                break;
            case Monster.MonsterList.MON069_POISON_SLIME:
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_POTION);
                break;
            // The water blade and spell piercing in this pool are also single runes of
            // MON089_MUTATION_GHOUL and MON090_MIND_DEMON.
            case Monster.MonsterList.MON070_EVIL_EYE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_WATER_BLADE);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_SPELL_PIERCING);
                break;
            case Monster.MonsterList.MON071_ORC_SOLDIER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_DUEL_BLADE);
                break;
            case Monster.MonsterList.MON072_BRAIN_LEECH:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_FOCUS);
                break;
            case Monster.MonsterList.MON073_GNOLL:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POISON_DAGGER);
                break;
            case Monster.MonsterList.MON074_SPITE_CORPSE:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_CRITICAL_PROFICIENT);
                break;
            case Monster.MonsterList.MON075_POISON_MYCONID:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON);
                break;
            case Monster.MonsterList.MON076_DOOM_BAT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE);
                break;
            case Monster.MonsterList.MON077_ADVENTURER_HUMAN:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH);
                break;
            case Monster.MonsterList.MON078_ADVENTURER_ELF:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_BLITZ);
                break;
            case Monster.MonsterList.MON079_CROCODILE_OSTRICH:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BLOODTHIRSTY);
                break;
            case Monster.MonsterList.MON080_WARTS_APE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FURIOUS);
                break;
            case Monster.MonsterList.MON081_EDEMA_ZOMBIE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD);
                break;
            case Monster.MonsterList.MON082_WINGED_KING:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_CLASH);
                break;
            case Monster.MonsterList.MON083_DIRE_OGRE:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_VAMPIRE_SWORD);
                break;
            case Monster.MonsterList.MON084_ADVENTURER_DWARF:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BATTLE_AXE);
                break;
            case Monster.MonsterList.MON085_ADVENTURER_ORC:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_DUEL_BLADE);
                break;
            case Monster.MonsterList.MON086_DIRE_BEAR:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_THUMP);
                break;
            case Monster.MonsterList.MON087_LIZARD_BEAST:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_RECOIL);
                break;
            case Monster.MonsterList.MON088_RESTLESS_SOUL:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE);
                break;
            case Monster.MonsterList.MON089_MUTATION_GHOUL:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_WATER_BLADE);
                break;
            case Monster.MonsterList.MON090_MIND_DEMON:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_SPELL_PIERCING);
                break;
            case Monster.MonsterList.MON091_ADVENTURER_PRIEST:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_MYSTERY_MASTER);
                break;
            case Monster.MonsterList.MON092_ADVENTURE_KNIGHT:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BASTARD_SWORD);
                break;
            // An empty table: every kill on the roll path logs and returns null.
            case Monster.MonsterList.MON093_METAL_SLIME:
                break;
            case Monster.MonsterList.MON094_MIASMA_SLIME:
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_POTION);
                break;
            case Monster.MonsterList.MON095_SWOOP_LEECH:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE);
                break;
            case Monster.MonsterList.MON096_VENOM_ZOMBIE:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED);
                break;
            case Monster.MonsterList.MON097_TREEFOLK:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_STRONG);
                break;
            case Monster.MonsterList.MON098_ASSAULT_ZOMBIE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD);
                break;
            case Monster.MonsterList.MON099_STONE_GOLEM:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_SCALE_MAIL);
                break;
            case Monster.MonsterList.MON100_BLAZE_LION:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MYSTERYFIELD);
                break;
            case Monster.MonsterList.MON101_CYCLOPS:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_THUMP);
                break;
            case Monster.MonsterList.MON102_SUCCUBUS:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_HALLUCINATION);
                break;
            case Monster.MonsterList.MON103_CAT_SITH:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_WHIRLWIND);
                break;
            case Monster.MonsterList.MON104_BEHEMOTH:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION);
                break;
            case Monster.MonsterList.MON105_ABOMINATION:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_VOID_BLAST);
                break;
            case Monster.MonsterList.MON106_FLOWER_QUEEN:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_RUNE_DOMINANCE);
                break;
            case Monster.MonsterList.MON107_SPIDER_QUEEN:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_POISON_BOLT);
                break;
            case Monster.MonsterList.MON108_LIZARDMAN:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SPEAR);
                break;
            // Worked case for a two-entry table. When rndValue(1, 2) returns 1 or 2, Math.Min
            // clamps the index to Count - 1, which is 1. So once dispel is owned, a passing roll
            // can only offer the energy arrow.
            case Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ARROW);
                break;
            case Monster.MonsterList.MON110_SPECTER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD);
                break;
            case Monster.MonsterList.MON111_BONE_MAGE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITTER_COLD);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FROST_ARMOR);
                break;
            case Monster.MonsterList.MON112_SWAMP_SLIME:
                break;
            case Monster.MonsterList.MON113_MANEATING_PLANT:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FURIOUS);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE);
                break;
            case Monster.MonsterList.MON114_GHOST_RAT:
                break;
            case Monster.MonsterList.MON115_SIN_FETUS:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_RECOIL);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MYSTERYFIELD);
                break;
            case Monster.MonsterList.MON116_LIZARD_ENCHANTER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ROCK_BLADE);
                break;
            // Mystery master at index 2 is also the single rune of MON091_ADVENTURER_PRIEST.
            case Monster.MonsterList.MON117_HYDRA:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_AAP_COMBO);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FIRE_BREATH);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_MYSTERY_MASTER);
                break;
            case Monster.MonsterList.MON118_BONE_GUARD:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_BREAST_PLATE);
                break;
            case Monster.MonsterList.MON119_WRAITH_BAT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_CRITICAL_PROFICIENT);
                break;
            case Monster.MonsterList.MON120_GRIZZLY_BEAR:
                break;
            case Monster.MonsterList.MON121_LIZARD_SCOUT:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SPEAR);
                break;
            case Monster.MonsterList.MON122_BANDIT:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SCIMITAR);
                break;
            // Broken body is shared with MON061_DEMON_BADGER, and the spiked shield with index 2
            // of MON163_ORC_CHAMPION.
            case Monster.MonsterList.MON123_MIDNIGHT_TROLL:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DAP_SPIKED_SHIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_BATTLE_CRY);
                break;
            case Monster.MonsterList.MON124_DRYAD:
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_MANDRAKE_ROOT);
                break;
            case Monster.MonsterList.MON125_DEVOURING_SNAIL:
                runeGemList.Add(Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE);
                break;
            case Monster.MonsterList.MON126_KILLER_MOSQUITO:
                break;
            // Hallucination at index 0 is also MON102_SUCCUBUS's single rune, so owning it from
            // there skips the first-time drop here. Feed at index 1 has further sources.
            case Monster.MonsterList.MON127_LARVAL_PARASITE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_HALLUCINATION);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED);
                runeGemList.Add(Rune.RuneGameList.RUNES_BUFFER_COMBAT_MASTER);
                break;
            case Monster.MonsterList.MON128_CURSED_HOUND:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DAP_RETURN);
                break;
            case Monster.MonsterList.MON129_IMP:
                runeGemList.Add(Rune.RuneGameList.RUNE_PLAYER_DEBUFFER_DIR_FLARE);
                break;
            case Monster.MonsterList.MON130_LAMENT_TROLL:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BASTARD_SWORD);
                break;
            case Monster.MonsterList.MON131_HELL_HOUND:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD);
                break;
            case Monster.MonsterList.MON133_ARCHELON:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_RUNE_DESTRUCTION);
                break;
            case Monster.MonsterList.MON138_ANCIENT_DEVIL:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_HELL_CURSE);
                break;
            // MON139 through MON146 form a run of empty cases. Each of them returns null on the
            // roll path.
            case Monster.MonsterList.MON139_OUTSIDER:
                break;
            case Monster.MonsterList.MON140_HELL_BEAST:
                break;
            case Monster.MonsterList.MON141_DEATH_CLAW:
                break;
            case Monster.MonsterList.MON142_GHOST_JELLYFISH:
                break;
            case Monster.MonsterList.MON143_BONE_PILLAR:
                break;
            case Monster.MonsterList.MON144_WATCHER:
                break;
            case Monster.MonsterList.MON145_KILLER_JOKER:
                break;
            case Monster.MonsterList.MON146_EXECUTIONER:
                break;
            // The energy orb here is the same rune that MON999_MELANCHOLY_PRINCESS gives.
            case Monster.MonsterList.MON147_ENCHANTER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ORB);
                break;
            case Monster.MonsterList.MON148_CURSED_SOLDIER:
                break;
            // The rune sword is also MON999_SEEGUL_EMPEROR's single rune.
            case Monster.MonsterList.MON149_DEATHBRINGER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_RUNE_SWORD);
                break;
            case Monster.MonsterList.MON150_SHIELD_BEAST:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_HOLYFIELD);
                break;
            case Monster.MonsterList.MON152_GHAST:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_SK_MEDITATION);
                break;
            case Monster.MonsterList.MON153_LIZARD_WARRIOR:
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_MANDRAKE_ROOT);
                break;
            case Monster.MonsterList.MON154_GOBLIN_TINKER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB_PLAYER);
                break;
            case Monster.MonsterList.MON155_GOBLIN_ENGINEER:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_PLAYER_DISTURB);
                break;
            case Monster.MonsterList.MON156_GOBLIN_CAPTAIN:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_DEFEND_STANCE);
                break;
            case Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_OVERLOAD);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DUR_COLLAPSE);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_RECYCLE);
                break;
            case Monster.MonsterList.MON158_GOBLIN_OVERLORD:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_OVERWHELM);
                break;
            case Monster.MonsterList.MON159_DIRE_BOAR:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_SUPER);
                break;
            case Monster.MonsterList.MON160_CRAZY_GREMLIN:
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_UNSTABLE_POTION);
                break;
            case Monster.MonsterList.MON161_ORC_GENERAL:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GREAT_AXE);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_ENERGY_SLASH);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MARTIAL);
                break;
            // The breast plate at index 0 is also MON118_BONE_GUARD's single rune.
            case Monster.MonsterList.MON162_ORC_LIEUTENANT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_BREAST_PLATE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_PLAYER_ENERGY_FEEDBACK);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_HEL_CHRONIC_POTION);
                break;
            // Swift is also MON174_CENTAUR's single rune and entry 0 of MON238_ORC_BERSERKER.
            case Monster.MonsterList.MON163_ORC_CHAMPION:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_SPELL_SPIKE);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SWIFT);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DAP_SPIKED_SHIELD);
                break;
            case Monster.MonsterList.MON164_ORC_SHAMAN:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_HOLYFIELD);
                break;
            case Monster.MonsterList.MON165_FILTHY_VULTURE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BLOODTHIRSTY);
                break;
            case Monster.MonsterList.MON166_ASH_SLIME:
                break;
            case Monster.MonsterList.MON167_RESENTMENT_AGGREGATE:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_UNDEAD_HOWL);
                break;
            case Monster.MonsterList.MON168_EVIL_FAMILIARS:
                break;
            case Monster.MonsterList.MON169_CRYSTAL_ASSAULTER:
                break;
            case Monster.MonsterList.MON170_WINGED_LIZARD:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_POISON);
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_WORSHIP);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DETERIORATION);
                break;
            // MON171_WICKED_GNOLL and MON172_LIZARDMAN_THUG have no case in this switch. They fall
            // out with an empty table and return null on the roll path.
            case Monster.MonsterList.MON173_TWISTED_GIANT:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FORCE_STRIKE);
                break;
            case Monster.MonsterList.MON174_CENTAUR:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SWIFT);
                break;
            case Monster.MonsterList.MON175_CENTAUR_GUARD:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_STRONG);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PLATE_ARMOR);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_BUF_CENTAUR_AMULET);
                break;
            // Strike back at index 1 is also MON237_DOOM_BOAR's single rune.
            case Monster.MonsterList.MON176_CLEAVER_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_DOUBLE_EDGED_SWORD);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DOG_STRIKE_BACK);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_SNIPER_EYE);
                break;
            case Monster.MonsterList.MON177_STING_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_THORN_CURSE);
                break;
            case Monster.MonsterList.MON178_HIVE_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_POISON_BLOOD);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_IMPACT);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BARKSKIN);
                break;
            case Monster.MonsterList.MON179_BAD_EIGHT_FEET:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON);
                break;
            case Monster.MonsterList.MON180_HUMAN_ROBBER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_BONE_DAGGER);
                break;
            case Monster.MonsterList.MON181_DEVOURER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_SPRAWL);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_AUTOTOMY);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_BLK_TREANT_FORCE);
                break;
            case Monster.MonsterList.MON182_TEARING_PARROT:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_INTIMIDATE);
                break;
            case Monster.MonsterList.MON183_ADULT_PARASITE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_MURDEROUS_INSTINCT);
                break;
            case Monster.MonsterList.MON184_MUTANT_BEAR:
                break;
            case Monster.MonsterList.MON185_NOYLES_TIGER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_NAMELESS_RUNE);
                break;
            case Monster.MonsterList.MON186_HARPY_QUEEN:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FANATICISM);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ENHANCE_BUFFER);
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_FOUNTAIN_OF_LIFE);
                break;
            case Monster.MonsterList.MON187_MYCONIDMASS:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_STICKY_INGREDIENT);
                break;
            // A threshold of 200 is above any roll from 1 to 100, so this single rune passes the
            // roll until it is owned. The potion blocks below can still overwrite this value.
            case Monster.MonsterList.MON189_REAPER:
                seedProb = 200;
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_SEED_OF_CORRUPTION);
                break;
            // This uses the same raised threshold as MON189_REAPER. The order of cases has no
            // effect.
            case Monster.MonsterList.MON188_ENT:
                // The raised threshold only matters on the roll path. With getAllLoot set, this
                // case's table is returned before seedProb is read.
                seedProb = 200;
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_TEAR_OF_NATURE);
                break;
            case Monster.MonsterList.MON190_BLOOD_FLOWER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_BLOODY_FLOWER);
                break;
            case Monster.MonsterList.MON191_BITING_SEED:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DIR_CARNIVOROUS_SEED);
                break;
            case Monster.MonsterList.MON192_DEMON:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_BAIT);
                break;
            case Monster.MonsterList.MON193_SUCCUBUS:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_WAIL_OF_BANSHEE);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_CURSE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_DUR_CHARM);
                break;
            case Monster.MonsterList.MON194_RANCIDITY_SLIME:
                break;
            case Monster.MonsterList.MON195_WRAITH:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_TWIST_ENERGY);
                break;
            // Neurasthenia at index 2 is also MON209_CRYSTAL_RAPTOR's single rune.
            case Monster.MonsterList.MON196_DEATH_SPECTER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_UNDEAD_POWER);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_DIVINEFIELD);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_NEURASTHENIA);
                break;
            case Monster.MonsterList.MON197_SOUL_RIPPER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_SOUL_ABSORB_PLAYER);
                break;
            case Monster.MonsterList.MON198_GROSS_TICK:
                break;
            case Monster.MonsterList.MON199_OGRE_PATRIARCH:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_PRECISION_SHOT);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_FLUCTUATION);
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK);
                break;
            // Endless is also MON233_SHADOW_MAGGOT's single rune.
            case Monster.MonsterList.MON200_BLACKFEATHER_PARROT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ENDLESS);
                break;
            case Monster.MonsterList.MON135_WYVERN:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_SPELL_CHARGE);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_CHARGE);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_BLOCK_CHARGE);
                break;
            case Monster.MonsterList.MON201_SEARING_SPIDER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_BLOODY_DESTROY);
                break;
            case Monster.MonsterList.MON202_FRANTIC_EYE:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_BUFFER_ENCHANTMENT);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_DEBUFFER_DOMINATE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE);
                break;
            case Monster.MonsterList.MON203_SABER_TOOTHED_TIGER:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_PRECISE_STRIKE);
                break;
            case Monster.MonsterList.MON204_PATHOGENER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_POISONOUS_GLANDS_PLAYER);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DAP_POISON_SHELL_PLAYER);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SLIPPERY_ENTRAILS);
                break;
            // Ogre power is also entry 0 of MON234_FROST_OGRE. Owning it from this monster removes
            // the frost ogre's first-time drop.
            case Monster.MonsterList.MON205_OMINOUS_OGRE:
                runeGemList.Add(Rune.RuneGameList.RUNES_BUFFER_OGRE_POWER);
                break;
            case Monster.MonsterList.MON206_LICH:
                runeGemList.Add(Rune.RuneGameList.RUNES_BUFFER_LICH_FORM);
                runeGemList.Add(Rune.RuneGameList.RUNES_BUFFER_ARCANE_MASTER);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_BLAST);
                break;
            case Monster.MonsterList.MON207_NIGHT_DEMON:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_SWORD_DANCE);
                break;
            // Feed is shared with MON096_VENOM_ZOMBIE and index 1 of MON127_LARVAL_PARASITE.
            case Monster.MonsterList.MON208_CRYSTAL_CENTIPEDE:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED);
                break;
            case Monster.MonsterList.MON209_CRYSTAL_RAPTOR:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_NEURASTHENIA);
                break;
            case Monster.MonsterList.MON210_FOUL_FETUS:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_CRYING);
                break;
            // Each of the six element monsters gives its own element core rune, and none of these
            // cores appears in another case.
            case Monster.MonsterList.MON211_LIGHT_ELEMENT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_LIGHT);
                break;
            case Monster.MonsterList.MON212_EARTH_ELEMENT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_EARTH);
                break;
            case Monster.MonsterList.MON213_WATER_ELEMENTAL:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WATER);
                break;
            case Monster.MonsterList.MON214_FIRE_ELEMENTAL:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_FIRE);
                break;
            case Monster.MonsterList.MON215_WIND_ELEMENT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WIND);
                break;
            case Monster.MonsterList.MON216_DARK_ELEMENTS:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_DARK);
                break;
            case Monster.MonsterList.MON217_LIZARDMAN_SHAMAN:
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEAL_TOTEM);
                break;
            case Monster.MonsterList.MON218_GLOW_SLIME:
                break;
            case Monster.MonsterList.MON134_HELL_FLAME:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_FLICKER_PLAYER);
                break;
            // MON219_SHADOW_BLADER has no case here, so it leaves the switch with an empty table.
            case Monster.MonsterList.MON220_OPPRESSIVE_WYRM:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DRAGON_FEAR);
                break;
            case Monster.MonsterList.MON221_DWARF_WARRIOR:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_SWORD_DANCE);
                break;
            // The energy slash is also index 1 of MON161_ORC_GENERAL. MON223 through MON229 have
            // no case and fall out with an empty table.
            case Monster.MonsterList.MON222_ORC_EXILE:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_ENERGY_SLASH);
                break;
            case Monster.MonsterList.MON230_INCANTATION_TICK:
                break;
            case Monster.MonsterList.MON231_POISON_BUD_TICK:
                break;
            case Monster.MonsterList.MON232_SHELL_TICK:
                break;
            case Monster.MonsterList.MON233_SHADOW_MAGGOT:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_OTH_ENDLESS);
                break;
            case Monster.MonsterList.MON234_FROST_OGRE:
                runeGemList.Add(Rune.RuneGameList.RUNES_BUFFER_OGRE_POWER);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_BLK_POWER_STRENGTH);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_WRATH_OF_OGRE);
                break;
            // Rune destruction at index 1 is also MON133_ARCHELON's single rune.
            case Monster.MonsterList.MON235_GIANT:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_OTH_RUNE_DESTRUCTION);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER);
                break;
            case Monster.MonsterList.MON236_GIANT_MAGE:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEBUFFER_ABSORPTION);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_ARCANE_SPEAR);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_INSIGHT_BOOK);
                break;
            case Monster.MonsterList.MON237_DOOM_BOAR:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DOG_STRIKE_BACK);
                break;
            case Monster.MonsterList.MON238_ORC_BERSERKER:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SWIFT);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_NEGATIVE_SLASH);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_POSITIVE_SLASH);
                break;
            case Monster.MonsterList.MON239_MUDDY_SLIME:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_BLIND_FIGHT);
                break;
            case Monster.MonsterList.MON136_ORC_SOULPRIEST:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_PRAY);
                break;
            case Monster.MonsterList.MON240_LAVA_SLIME:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_FORGED_HAMMER);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_ENEMY_LURE);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_SHIELD_SMASH);
                break;
            case Monster.MonsterList.MON241_CHLORELLA_SLIME:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_SUPER);
                break;
            case Monster.MonsterList.MON242_WYRM:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_GLOWER);
                runeGemList.Add(Rune.RuneGameList.RUNE_HEAL_HEL_DRAGON_BLOOD);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_UNSTABLE_GUNPOWDER);
                break;
            // The hell curse at index 1 is also MON138_ANCIENT_DEVIL's single rune.
            case Monster.MonsterList.MON243_HELL_WRAITH:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_ECLOSION);
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_HELL_CURSE);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_TIME_BOOK);
                break;
            // The energy shock at index 0 is also index 2 of MON199_OGRE_PATRIARCH. Getting it
            // there first skips this monster's first-time drop.
            case Monster.MonsterList.MON244_ARCHLICH:
                runeGemList.Add(Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK);
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_EFT_IMPLOSION);
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_VICIOUS_BOOK);
                break;
            case Monster.MonsterList.MON245_CRYSTAL_ALLOSAURUS:
                runeGemList.Add(Rune.RuneGameList.RUNES_BUFFER_CRYSTAL_BODY);
                break;
            case Monster.MonsterList.MON246_CRYSTAL_PHASER:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_FIELD_ENHANCEMENT);
                break;
            case Monster.MonsterList.MON247_CRYSTAL_SCORPION:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_SNIPER);
                break;
            case Monster.MonsterList.MON248_CRYSTAL_DASHER:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_BOLA);
                break;
            case Monster.MonsterList.MON249_BLOODLINES_ORC:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_BLOODY_BLADE);
                break;
            case Monster.MonsterList.MON250_WHITE_ELF_MAGE:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_BREEDING);
                break;
            case Monster.MonsterList.MON251_CHAOS_DAEMON:
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_HAUNT);
                break;
            // Another run of empty cases, MON252 through MON267, that return null on the roll
            // path.
            case Monster.MonsterList.MON252_GIANT_MYCONID:
                break;
            case Monster.MonsterList.MON253_ENORMOUS_SKELETON:
                break;
            case Monster.MonsterList.MON254_MUTANT_PYTHON:
                break;
            case Monster.MonsterList.MON255_NEFARIOUS_EYE:
                break;
            case Monster.MonsterList.MON261_GREED_DEVIL:
                break;
            case Monster.MonsterList.MON262_VARIED_TIKUI:
                break;
            case Monster.MonsterList.MON263_VARIED_BLADER:
                break;
            case Monster.MonsterList.MON264_FALLEN_EYE:
                break;
            case Monster.MonsterList.MON265_OUTSIDER_RULER:
                break;
            case Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH:
                break;
            case Monster.MonsterList.MON267_VARIED_AJORAH:
                break;
            case Monster.MonsterList.MON268_VICIOUS_COMPLEX:
                runeGemList.Add(Rune.RuneGameList.RUNE_BUFFER_DARK_CLOUD);
                runeGemList.Add(Rune.RuneGameList.RUNE_MON_BUFFER_SANCTITY);
                runeGemList.Add(Rune.RuneGameList.RUNE_COMPOSE_RUNE_CONVERT);
                break;
            case Monster.MonsterList.MON269_BLOOD_ELEMENT:
                runeGemList.Add(Rune.RuneGameList.RUNE_DEBUFFER_ZOMBIE_SICKNESS);
                break;
            case Monster.MonsterList.MON151_OUTSIDER_WALKER:
                break;
            case Monster.MonsterList.MON999_MELANCHOLY_PRINCESS:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ORB);
                break;
            case Monster.MonsterList.MON999_SEEGUL_EMPEROR:
                runeGemList.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_RUNE_SWORD);
                // IDs without a case leave the switch with runeGemList still empty. These include
                // the MON0999 entries, several MON999 entries and those declared after
                // MONSTER_COLLECT_END.
                break;
        }
        // This is tested before the empty-table check, so getAllLoot returns the table even when
        // it is empty, never null. It skips the roll, the ownership checks and potion use.
        if (getAllLoot)
        {
            // The table is returned in its fixed case order and may include runes the player
            // already owns. rndValue has still been called once for num.
            return runeGemList;
        }
        // Callers on the roll path must handle null here, as distinct from an empty list meaning
        // "rolled, nothing dropped".
        if (runeGemList.Count == 0)
        {
            // Only the roll path logs this. It fires on every kill of an empty-table monster, for
            // example each MON002_GIANT_RAT kill.
            UnityEngine.Debug.Log("No loot for monsterID " + ID);
            return null;
        }
        // While the dagger is unowned, this returns the whole table (the dagger alone) with no
        // roll. Potion effects are neither checked nor consumed. Once the dagger is owned, this
        // monster falls through to the normal single-rune roll.
        if (ID == Monster.MonsterList.MON999_WEAK_RAT && !GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER))
        {
            // This returns runeGemList itself rather than list2, so the rune does not go through
            // addLootObject on this path.
            return runeGemList;
        }
        // Entry 0 is the candidate for both the boss first-time drop and the single-rune drop, so
        // reordering a case's Adds changes which rune is guaranteed.
        Rune.RuneGameList item = runeGemList[0];
        // The logged seedProb is the monster's own value from the switch, before any potion
        // replaces it. A potion-assisted drop of a normal monster still logs 5 here.
        UnityEngine.Debug.Log("Monster " + ID + ", loot: " + item + ", lootProb/seedProb = " + num + "/" + seedProb);
        // The potion is consumed only when the roll is under its threshold; on a higher roll it
        // stays active for a later kill. When it applies, seedProb is replaced, not raised, so a
        // monster whose own threshold is higher than the potion's would end with the lower one.
        if (Potion.checkHasPotionEffect(Potion.PotionID.RuneDrop_L) && num < Potion.RUNE_DROP_DICE_LESSER)
        {
            GlobatData.DEBUG_LOG("I have RuneDrop_L!");
            // The potion test is num < threshold, while the later drop test is num <= seedProb. A
            // roll equal to the potion value neither applies nor consumes the potion, and any roll
            // that does apply it also passes the drop test.
            seedProb = Potion.RUNE_DROP_DICE_LESSER;
            // The potion is cleared before the method knows whether a rune will be given. For
            // example, a single-rune monster whose rune is owned still uses up the potion and
            // returns an empty list.
            Potion.clearPotionEffect(Potion.PotionID.RuneDrop_L);
        }
        // This is checked after RuneDrop_L. If both potions apply, both are consumed and
        // RUNE_DROP_DICE_STRONG is the threshold left in force.
        if (Potion.checkHasPotionEffect(Potion.PotionID.RuneDrop_S) && num < Potion.RUNE_DROP_DICE_STRONG)
        {
            GlobatData.DEBUG_LOG("I have RuneDrop_S!");
            // As with the lesser potion, num is below this new seedProb, so the roll passes num <=
            // seedProb unless the first-time branch takes the kill.
            seedProb = Potion.RUNE_DROP_DICE_STRONG;
            Potion.clearPotionEffect(Potion.PotionID.RuneDrop_S);
        }
        // A boss with entry 0 unowned gets it on every kill, whatever the roll. Potions may
        // already have been consumed above even though the roll is not used.
        if (runeGemList.Count > 1 && !GlobatData.checkHaveRuneGem(item))
        {
            // This test comes before the roll, so num and seedProb do not matter for an unowned
            // entry 0. A roll of 100 still gives it.
            GlobatData.DEBUG_LOG("Boss first time drop");
            // Only entry 0 is added on this kill. The pool entries are not offered at the same
            // time.
            addLootObject(list2, item);
        }
        else if (num <= seedProb)
        {
            GlobatData.DEBUG_LOG("lootProb <= seedProb");
            // An owned single rune gives nothing and falls to the else branch's log, returning an
            // empty list.
            if (runeGemList.Count == 1 && !GlobatData.checkHaveRuneGem(item))
            {
                // With seedProb 5 and no potion, only rolls at or below 5 reach this branch. A
                // single unowned rune is then added.
                GlobatData.DEBUG_LOG("normal monster, only one loot");
                addLootObject(list2, item);
            }
            else if (runeGemList.Count > 1)
            {
                // A boss table gets here only once entry 0 is owned, because an unowned entry 0
                // was taken by the first-time branch.
                GlobatData.DEBUG_LOG("boss, three loot");
                // Worked case for a three-entry table: rndValue(1, 2) gives 1 or 2, and Min with
                // Count - 1 = 2 leaves it unchanged, so index 1 or 2 is picked. Entry 0 is not a
                // candidate here.
                int index = System.Math.Min(GlobatData.rndValue(1, 2), runeGemList.Count - 1);
                // If the picked rune is already owned, the kill gives nothing. There is no reroll
                // to the other entry.
                if (!GlobatData.checkHaveRuneGem(runeGemList[index]))
                {
                    addLootObject(list2, runeGemList[index]);
                }
            }
            else
            {
                // This is reached only when the table holds one rune and it is owned, because an
                // empty table returned null earlier and Count > 1 took the branch above. The
                // message matches the empty-table log, but list2 comes back empty instead of null.
                UnityEngine.Debug.Log("No loot for monsterID " + ID);
            }
        }
        // This is empty when the roll failed or the chosen rune was owned, and holds at most one
        // rune.
        return list2;
    }
}
