/*
 * Builds and scales monsters for the game. setMonsterByString fills a monster's stats from one
 * '@'-separated record, overrides some of them for special monsters (rogues, mimics and a few
 * others whose values follow the player), and fills in default loot. The remaining static helpers
 * adjust an existing monster afterwards. Rank upgrades, crystallized variants and endless-tower
 * enhancement all go through adjustMonsterForAddedLv, which raises level, max HP, skills and stats
 * together. The gold, EXP and crystal-type lookups support both steps. Many helpers read shared
 * game state through GlobatData, such as player stats, the selected stage, the tower floor and
 * kill counts, so results depend on that state when they are called.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Monster : Player {

    //------ create Monster -------
    private void setMonsterByString(MonsterList monID, string excelString)
    {
        // 先用@分割字串
        string[] excelArray = excelString.Split('@');
        // The record is read strictly in order through i: key name, level, max HP, hit rate,
        // critical, evasion, block, speed, EXP, gold, shard, crystal, IQ, monster type, crystal
        // type, type group, location. A missing field makes the indexing throw, and a value that
        // fails to parse also throws.
        int i = 0;
        ID = monID;
        keyname = excelArray[i++];
        level = float.Parse(excelArray[i++]); // LV
        maxHp = Mathf.CeilToInt(float.Parse(excelArray[i++])); // Health Point
        // The three rogue IDs set max HP to half the player's HP whatever the record says. The
        // parsed value is still read first, so that i stays aligned with the later fields.
        if (monID == MonsterList.MON999_DIAMOND_ROGUE || monID == MonsterList.MON999_GOLD_ROGUE || monID == MonsterList.MON999_SHARD_ROGUE)
        {
            maxHp = GlobatData.playerHP() / 2f;//Half health point of player
        }
        hitRate = float.Parse(excelArray[i++]); // Accuracy / hitrate
        critical = float.Parse(excelArray[i++]); // Critical hit
        dodge = float.Parse(excelArray[i++]); // Evasion
        blocking = float.Parse(excelArray[i++]); // Block
        // Mimics copy the player's combat stats as well as half the player's HP. This runs after
        // all four stats are parsed, so it overwrites them.
        if (monID == MonsterList.MON0999_MIMIC || monID == MonsterList.MON0999_LARGE_MIMIC || monID == MonsterList.MON0999_CRAZY_MIMIC)
        {
            maxHp = GlobatData.playerHP() / 2f;//Half health point of player
            hitRate = GlobatData.playerHitRate();
            critical = GlobatData.playerCritical();
            dodge = GlobatData.playerDodge();
            blocking = GlobatData.playerBlocking();
        }
        speed = float.Parse(excelArray[i++]); // Move speed
        exp = float.Parse(excelArray[i++]); // EXP
        gold = uint.Parse(excelArray[i++]); // Default gold
        if (monID == MonsterList.MON999_GOLD_ROGUE)
        {
            // Gold rogue gold scales with player level, for example level 8 gives 8 * 50 = 400.
            // The check at 82 skips it later because gold is no longer zero.
            gold = (uint)GlobatData.playerLV() * 50;
        }
        shard = uint.Parse(excelArray[i++]); // Default crystal
        if (monID == MonsterList.MON999_SHARD_ROGUE)
        {
            // Integer division, then clamped to 1 through 5. Player level 1 gives 0, raised to 1.
            // Level 7 gives 3. Level 12 gives 6, capped at 5.
            shard = (uint)GlobatData.playerLV() / 2;
            if (shard == 0) shard = 1;
            if (shard >= 5) { shard = 5; }
        }
        crystal = uint.Parse(excelArray[i++]); // Special crystal
        IQ = int.Parse(excelArray[i++]);
        // Any IQ below 95 is replaced by 90, so the stored values are 90 or 95 and above.
        if (IQ < 95) IQ = 90;


        // Enum.Parse needs the exact enum member name in these two fields and throws otherwise.
        Type = (MonsterType)System.Enum.Parse(typeof(MonsterType), excelArray[i++]);
        crystalType = (GlobatData.crystalType)System.Enum.Parse(typeof(GlobatData.crystalType), excelArray[i++]);

        // These two monsters take the crystal type opposite the player's god, overriding the
        // record.
        if (monID == MonsterList.MON020_CANNIBAL_PLANT || monID == MonsterList.MON022_VAMPIRE_BAT)
        {
            crystalType = getOppositeCrystalType(GlobatData.getPlayerGod());
        }
        if (monID == MonsterList.MON999_SEAL_WATCHER)
            crystalType = GlobatData.gv().sealMonsterColor;

        subTypeName = Localization.Get(excelArray[i++]); // Type group
        appearLocation = Localization.Get(excelArray[i++]); //封印主要出沒地點

        // Both the display name and the type strings are localized from keys in the record.
        name = Localization.Get(keyname);
        hp = 0; // Current HP

        // Default loot only applies to monsters outside this list. Each amount is filled only when
        // the record left it at zero, and each has its own rogue exclusion.
        if (monID != MonsterList.MON0999_MIMIC && monID != MonsterList.MON0999_LARGE_MIMIC && monID != MonsterList.MON0999_CRAZY_MIMIC && monID != MonsterList.MON999_WEAK_RAT && monID != MonsterList.MON999_DIAMOND_ROGUE)
        {
            // Shard amount
            if (shard == 0 && monID != MonsterList.MON999_GOLD_ROGUE)
            {
                if (level <= 5)
                {
                    shard = 1;
                }
                else
                {
                    // Monsters above level 5 with no shard in the record get a random 1 to 2
                    // shards.
                    shard = (uint)GlobatData.rndValue(1, 2);
                }
            }
            if (gold == 0 && monID != MonsterList.MON999_SHARD_ROGUE)
            {
                // Level is truncated to int for the gold table, which adds its own random spread.
                gold = getDefaultGoldBtMonsterLV((int)level);
            }
            // Crystal amount
            if (crystal == 0 && monID != MonsterList.MON999_SHARD_ROGUE && monID != MonsterList.MON999_GOLD_ROGUE)
            {
                if (level <= 5)
                {
                    crystal = 1;
                }
                else
                {
                    crystal = (uint)GlobatData.rndValue(1, 5);
                }
                // The bonus reads the GA_PURPLE ability value. Each full MON_ADD_LEVEL_LEADER of
                // that value adds one to the upper bound of an extra random crystal roll. Below
                // one full step, no bonus is added.
                float blueEnergy = sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_PURPLE);
                int addCrystalLevel = (int)(blueEnergy / MON_ADD_LEVEL_LEADER);
                if (addCrystalLevel >= 1)
                {
                    crystal += (uint)GlobatData.rndValue(1, addCrystalLevel);
                }
            }
        }
    }

    /// <summary>
    /// Only stores the buffer rune and its level. adjustMonsterForAddedLv later scales that level
    /// when the monster levels up.
    /// </summary>
    private static void setMonsterStillBuf(Monster mon, Rune.RuneGameList bufID, int bufLV)
    {
        mon.stillBuffer = bufID;
        mon.stillBufferLv = bufLV;
    }

    /// <summary>
    /// playerGod is the int form of a crystal type, with -1 meaning no god. Types pair up as red
    /// and blue, green and yellow, white and purple. Both no god and any unlisted value fall back
    /// to red.
    /// </summary>
    public static GlobatData.crystalType getOppositeCrystalType(int playerGod)
    {
        if (playerGod == -1)
        {
            return GlobatData.crystalType.CRYSTAL_RED;
        }
        else
        {
            GlobatData.crystalType type = (GlobatData.crystalType)playerGod;
            if (type == GlobatData.crystalType.CRYSTAL_RED)
            {
                return GlobatData.crystalType.CRYSTAL_BLUE;
            }
            else if (type == GlobatData.crystalType.CRYSTAL_BLUE)
            {
                return GlobatData.crystalType.CRYSTAL_RED;
            }
            else if (type == GlobatData.crystalType.CRYSTAL_GREEN)
            {
                return GlobatData.crystalType.CRYSTAL_YELLOW;
            }
            else if (type == GlobatData.crystalType.CRYSTAL_YELLOW)
            {
                return GlobatData.crystalType.CRYSTAL_GREEN;
            }
            else if (type == GlobatData.crystalType.CRYSTAL_WHITE)
            {
                return GlobatData.crystalType.CRYSTAL_PURPLE;
            }
            else if (type == GlobatData.crystalType.CRYSTAL_PURPLE)
            {
                return GlobatData.crystalType.CRYSTAL_WHITE;
            }
            else
            {
                return GlobatData.crystalType.CRYSTAL_RED;
            }
        }
    }

    public static GlobatData.crystalType getRandomCrystalType()
    {

        // The number is cast straight to the crystal enum, so the result depends on the enum's
        // declared order.
        int crystalTypeRnd = GlobatData.rndValue(0, 5);
        GlobatData.crystalType crystalType = (GlobatData.crystalType)crystalTypeRnd;
        return crystalType;
    }

    /// <summary>
    /// Target HP grows with the triangular number of the floor. Floor 4 gives (3 * 4) / 2 = 6, so
    /// base + 6 * LEVEL_UP_HP. The boss base applies only when stage is 5 and isBoss is set,
    /// otherwise the chief base. A random amount up to the gap to the monster's current max HP is
    /// subtracted. The result is scaled by monster level over HP_ADJUST_BASIS_LEVEL and floored at
    /// the current max HP, so the return never lowers HP. Each call draws anew, so two calls with
    /// the same inputs can differ.
    /// </summary>
    public static float getEndlessMonsterHpByFloor(float floot, float stage, bool isBoss, Monster mon)
    {
        float endlessHp;

        if (stage == 5 && isBoss)
        {
            endlessHp = ENDLESS_BOSS_BASE_HP + LEVEL_UP_HP * ((floot - 1) * floot) / 2;
        }
        else
        {
            endlessHp = ENDLESS_CHIEF_BASE_HP + LEVEL_UP_HP * ((floot - 1) * floot) / 2;
        }
        float hpDiff = endlessHp - mon.maxHp;

        endlessHp -= GlobatData.rndValue(0, (int)hpDiff);
        endlessHp *= (mon.level / HP_ADJUST_BASIS_LEVEL);

        if (endlessHp < mon.maxHp)
        {
            endlessHp = mon.maxHp;
        }

        return endlessHp;
    }

    /// <summary>
    /// Only in the listed stages, and only when the player has a god and the monster can
    /// crystallize, does the monster become crystallized. Everywhere else spType is reset to none.
    /// The boost matches the MON_SP_CRYSTALLIED branch of the overload below.
    /// </summary>
    private static void setMonsterSPType(Monster mon)
    {
        DungeonList dungeon = DungeonList.getDungeon(GlobatData.gv().selectedStage);

        if (dungeon.ID == DungeonList.dungeonID.STAGE_ID_D3H1 ||
            dungeon.ID == DungeonList.dungeonID.STAGE_ID_D4H4 ||
            dungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_19 ||
            dungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_29 ||
            dungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_36 ||
            dungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_38
            )
        {
            if (GlobatData.getPlayerGod() != -1 && chkCanCrystallized(mon))
            {
                // The first skill is rebuilt two levels higher. This assumes skill01 is set, since
                // its fields are read directly.
                mon.skill01 = Skill.getMonsterSkill(mon.skill01.r1, mon.skill01.r1Lv + 2);
                mon.maxHp = mon.maxHp * 1.5f;
                mon.hitRate = mon.hitRate * 1.2f;
                mon.dodge = mon.dodge * 1.2f;
                mon.critical = mon.critical * 1.2f;
                mon.blocking = mon.blocking * 1.2f;
                mon.spType = SpecialMonster.MON_SP_CRYSTALLIED;
                // Crystal loot is tripled, and the localized prefix is put in front of the already
                // localized name.
                mon.crystal = mon.crystal * 3;
                mon.name = Localization.Get("MONSTER_SP_CRYSTALLIZED") + mon.name;
            }
            else
            {
                mon.spType = SpecialMonster.MON_SP_NONE;
            }
        }
        else
        {
            mon.spType = SpecialMonster.MON_SP_NONE;
        }
    }

    /// <summary>
    /// Ordinary endless-tower scaling. The monster's level target is half the current floor, with a
    /// minimum of 1. A monster already at or above that level keeps its level, but HP and loot are
    /// still reset.
    /// </summary>
    public static void enhanceEndlessMonster(Monster mon)
    {
        if (EndlessTower.checkNoEnhanceMonsterList(mon.ID)) return;

        float endlessTowerFloor = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
        float endlessTowerStage = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);
        endlessTowerFloor /= 2;

        if (endlessTowerFloor <= 0) endlessTowerFloor = 1;

        if (endlessTowerFloor > mon.level)
        {
            // addSkill and addEndlessSkill are both false here, so leveling adds no new skills.
            adjustMonsterForAddedLv(mon, (int)(endlessTowerFloor - mon.level), false, false);
        }

        if (mon.maxHp < getEndlessMonsterHpByFloor(endlessTowerFloor, endlessTowerStage, false, mon))
        {
            // The HP target uses isBoss false, so the chief base applies even on stage 5.
            mon.maxHp = getEndlessMonsterHpByFloor(endlessTowerFloor, endlessTowerStage, false, mon);
        }

        if (mon.ID != MonsterList.MON999_DIAMOND_ROGUE && mon.ID != MonsterList.MON999_SHARD_ROGUE && mon.ID != MonsterList.MON999_GOLD_ROGUE)
        {
            // All loot except the rogues' is replaced. Gold is a 1 to 50 roll. A second roll below
            // 15 gives 1 shard and 2 crystals, below 50 only the shard, below 85 only the
            // crystals, and higher gives neither.
            mon.gold = (uint)GlobatData.rndValue(1, 50);
            mon.shard = 0;
            mon.crystal = 0;
            int roll = GlobatData.rndValue(1, 100);
            if (roll < 15)
            {
                mon.shard = 1;
                mon.crystal = 2;
            }
            else if (roll < 50)
            {
                mon.shard = 1;
            }
            else if (roll < 85)
            {
                mon.crystal = 2;
            }
        }
    }

    /// <summary>
    /// Applies a special type chosen by the caller. Crystallized applies the same boost as the
    /// stage-based version, but without its stage or monster checks. Endless-tower makes a stronger
    /// floor monster. Any other type changes nothing.
    /// </summary>
    public static void setMonsterSPType(Monster mon, SpecialMonster type)
    {
        if (type == SpecialMonster.MON_SP_CRYSTALLIED)
        {
            mon.skill01 = Skill.getMonsterSkill(mon.skill01.r1, mon.skill01.r1Lv + 2);
            mon.maxHp = mon.maxHp * 1.5f;
            mon.hitRate = mon.hitRate * 1.2f;
            mon.dodge = mon.dodge * 1.2f;
            mon.critical = mon.critical * 1.2f;
            mon.blocking = mon.blocking * 1.2f;
            mon.spType = SpecialMonster.MON_SP_CRYSTALLIED;
            mon.crystal = mon.crystal * 3;
            mon.name = Localization.Get("MONSTER_SP_CRYSTALLIZED") + mon.name;
        }
        else if (type == SpecialMonster.MON_SP_ENDLESS_TOWER)
        {
            if (EndlessTower.checkNoEnhanceMonsterList(mon.ID)) return;

            float endlessTowerFloor = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
            float endlessTowerStage = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);
            // Unlike enhanceEndlessMonster, the level target here is the full floor plus
            // MON_ADD_LEVEL_LEADER, with no halving. addEndlessSkill lets leveling add skills.
            if (endlessTowerFloor + MON_ADD_LEVEL_LEADER > mon.level)
            {
                adjustMonsterForAddedLv(mon, (int)((endlessTowerFloor + MON_ADD_LEVEL_LEADER) - mon.level), false, true);
            }

            // isBoss true, so on stage 5 the boss base HP is used.
            if (mon.maxHp < getEndlessMonsterHpByFloor(endlessTowerFloor, endlessTowerStage, true, mon))
            {
                mon.maxHp = getEndlessMonsterHpByFloor(endlessTowerFloor, endlessTowerStage, true, mon);
            }
            mon.spType = SpecialMonster.MON_SP_ENDLESS_TOWER;
            mon.name = Localization.Get("MONSTER_SP_ENDLESS_TOWER") + mon.name;
            // Same roll bands as the normal endless monster, but with larger amounts: 50 to 150
            // gold, 3 shards and 6 crystals.
            mon.gold = (uint)GlobatData.rndValue(50, 150);
            mon.shard = 0;
            mon.crystal = 0;
            int roll = GlobatData.rndValue(1, 100);
            if (roll < 15)
            {
                mon.shard = 3;
                mon.crystal = 6;
            }
            else if (roll < 50)
            {
                mon.shard = 3;
            }
            else if (roll < 85)
            {
                mon.crystal = 6;
            }
        }
    }

    /// <summary>
    /// The crystal-themed monsters are never crystallized. Every other ID may be.
    /// </summary>
    private static bool chkCanCrystallized(Monster mon)
    {
        if (
            mon.ID == MonsterList.MON031_CRYSTAL_RAT ||
            mon.ID == MonsterList.MON050_CRYSTAL_ANT ||
            mon.ID == MonsterList.MON058_CRYSTAL_EATER ||
            mon.ID == MonsterList.MON169_CRYSTAL_ASSAULTER
            )
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same list as chkCanCrystallized plus MON134_HELL_FLAME. These monsters always keep their
    /// base rank.
    /// </summary>
    private static bool chkCanIncreaseRank(MonsterList mID)
    {
        if (
            mID == MonsterList.MON031_CRYSTAL_RAT ||
            mID == MonsterList.MON050_CRYSTAL_ANT ||
            mID == MonsterList.MON058_CRYSTAL_EATER ||
            mID == MonsterList.MON169_CRYSTAL_ASSAULTER ||
            mID == MonsterList.MON134_HELL_FLAME
            )
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Level-based HP curve, used only as a difference between two levels. For example
    /// getMonHpByLv(7) - getMonHpByLv(4) = 5 * 42 / 3 - 5 * 12 / 3 = 70 - 20 = 50.
    /// </summary>
    public static float getMonHpByLv(float a)
    {
        return MON_BASE_HP + 5 * ((a - 1) * a) / 3;
    }

    /// <summary>
    /// Raises a skill to fit the monster's current level. The gain is (level - rune base level) *
    /// increase unit, truncated, and capped at the rune's max level when that max is above 0. For
    /// example rune level 2, base 10, monster level 16, unit 0.5 gives 2 + 3 = 5. The original
    /// skill comes back unchanged when the rune's base level is 0 or not below the monster level,
    /// or when the gain is nothing. A null skill comes back null.
    /// </summary>
    public static Skill adjustMonSkillLv(Skill monSkill, Monster mon)
    {
        Skill retSkill = monSkill;
        if (retSkill != null)
        {
            float monSkillLvUp = retSkill.r1Lv;
            Rune baseRune = Rune.getBaseRune(retSkill.r1);
            if (baseRune.monSkillBaseLv < mon.level && baseRune.monSkillBaseLv > 0)
            {
                monSkillLvUp = monSkillLvUp +
                    (int)((mon.level - baseRune.monSkillBaseLv) * baseRune.monSkillIncreaseLvUnit);

                if (monSkillLvUp > baseRune.monSkillMaxLv && baseRune.monSkillMaxLv > 0)
                {
                    monSkillLvUp = baseRune.monSkillMaxLv;
                }

                if (monSkillLvUp > retSkill.r1Lv)
                {
                    return Skill.getMonsterSkill(retSkill.r1, (int)monSkillLvUp);
                }
                else
                {
                    return monSkill;
                }
            }
            else
            {
                return monSkill;
            }
        }
        else
        {
            return null;
        }
    }

    public static void adjustMonsterForAddedLv(Monster mon, int addedLv, bool addSkill, bool addEndlessSkill)
    {
        // Pool for extra skills granted on level-up. Energy field appears twice, so it has two
        // entries to be drawn by index.
        List<Skill> mobSKArray = new List<Skill>();
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_HEAL_HEL_HEAL_MASTER, 1));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW, 5));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION, 10));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION, 10));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD, 1));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD, 1));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH, 5));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE, 1));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ROAR, 1));
        mobSKArray.Add(Skill.getMonsterSkill(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_SOUL_TEARING, 1));

        // The HP gain is the curve difference between the old and new level, so it must be
        // computed before level is changed.
        float hpDiff = getMonHpByLv(mon.level + addedLv) - getMonHpByLv(mon.level);
        mon.maxHp = mon.maxHp + hpDiff;
        mon.level = mon.level + addedLv;
        // Skills are adjusted after level is raised, since adjustMonSkillLv reads mon.level.
        mon.skill01 = adjustMonSkillLv(mon.skill01, mon);
        mon.skill02 = adjustMonSkillLv(mon.skill02, mon);
        mon.skill03 = adjustMonSkillLv(mon.skill03, mon);
        mon.skill04 = adjustMonSkillLv(mon.skill04, mon);
        mon.skill05 = adjustMonSkillLv(mon.skill05, mon);
        mon.skill06 = adjustMonSkillLv(mon.skill06, mon);

        // The still buffer scales the same way as skills, but without the positive checks on base
        // and max level, and it is only ever raised, never lowered.
        if (mon.stillBuffer != Rune.RuneGameList.NULL)
        {
            int monStillBufferLvUp = mon.stillBufferLv;
            Rune baseRune = Rune.getBaseRune(mon.stillBuffer);
            if (baseRune.monSkillBaseLv < mon.level)
            {
                monStillBufferLvUp = monStillBufferLvUp +
                    (int)((mon.level - baseRune.monSkillBaseLv) * baseRune.monSkillIncreaseLvUnit);

                if (monStillBufferLvUp > baseRune.monSkillMaxLv)
                {
                    monStillBufferLvUp = (int)baseRune.monSkillMaxLv;
                }

                if (mon.stillBufferLv < monStillBufferLvUp)
                {
                    mon.stillBufferLv = monStillBufferLvUp;
                }
            }
        }

        // Flat per-level gains. Ten added levels give +5 hit rate and evasion and +1 critical and
        // block.
        mon.hitRate = mon.hitRate + addedLv * 0.5f;
        mon.dodge = mon.dodge + addedLv * 0.5f;
        mon.critical = mon.critical + addedLv * 0.1f;
        mon.blocking = mon.blocking + addedLv * 0.1f;

        // Leveling always sets IQ to 100, above the 90 floor set when the monster is built.
        mon.IQ = 100;

        // Gold is raised to the table value for the new level if it is below it. Shard rogues keep
        // theirs.
        if (mon.ID != MonsterList.MON999_SHARD_ROGUE && mon.gold < getDefaultGoldBtMonsterLV((int)mon.level))
        {
            mon.gold = getDefaultGoldBtMonsterLV((int)mon.level);
        }

        if (addSkill)
        {
            if (mon.skill06 == null)
            {
                // Extra skills only fill empty slots. A monster that already has skill06 keeps it.
                mon.skill06 = mobSKArray[GlobatData.rndValue(0, mobSKArray.Count - 1)];
            }
            // The skill06 value is removed from the pool before the possible skill05 draw.
            mobSKArray.Remove(mon.skill06);

            // Rank upgrades give leaders and overlords a fifth skill, based on the enum's order.
            if (mon.rank >= MonsterRank.MON_RANK_LEADER)
            {
                if (mon.skill05 == null)
                {
                    mon.skill05 = mobSKArray[GlobatData.rndValue(0, mobSKArray.Count - 1)];
                }
            }
        }
        else if (addEndlessSkill)
        {
            if (mon.skill06 == null)
            {
                mon.skill06 = mobSKArray[GlobatData.rndValue(0, mobSKArray.Count - 1)];
            }
            mobSKArray.Remove(mon.skill06);

            // In the endless tower, a fifth skill is added only above floor 50.
            if (GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR) > 50)
            {
                if (mon.skill05 == null)
                {
                    mon.skill05 = mobSKArray[GlobatData.rndValue(0, mobSKArray.Count - 1)];
                }
            }
        }
    }

    /// <summary>
    /// Applies a rank and its level bonus: overlord adds MON_ADD_LEVEL_OVERLORD, leader adds
    /// MON_ADD_LEVEL_LEADER and elite adds 5. It does nothing for monsters that cannot rank up,
    /// already have a special type, or are on the tower's no-rank list. The rank-up path passes
    /// addSkill, so rank-based extra skills apply.
    /// </summary>
    public static void setMonsterRankByMission(Monster mon, MonsterRank rank) {
        float monMissionLevelUp = 0;

        // Cannot increase rank
        if (!chkCanIncreaseRank(mon.ID))
        {
            return;
        }

        // Monster already special, no need to increase rank
        if (mon.spType != SpecialMonster.MON_SP_NONE)
        {
            return;
        }

        // Endless tower special monster cannot be leveled up
        if (EndlessTower.checkNoRankMonsterList(mon.ID))
        {
            return;
        }

        if (rank == MonsterRank.MON_RANK_OVERLORD)
        {
            monMissionLevelUp = MON_ADD_LEVEL_OVERLORD;
            mon.rank = MonsterRank.MON_RANK_OVERLORD;
        }
        else if (rank == MonsterRank.MON_RANK_LEADER)
        {
            monMissionLevelUp = MON_ADD_LEVEL_LEADER;
            mon.rank = MonsterRank.MON_RANK_LEADER;
        }
        else if (rank == MonsterRank.MON_RANK_ELITE)
        {
            monMissionLevelUp = 5;
            mon.rank = MonsterRank.MON_RANK_ELITE;
        }

        // A rank value other than the three handled leaves the level bonus at 0, so nothing
        // changes.
        if (monMissionLevelUp != 0)
        {
            adjustMonsterForAddedLv(mon, (int)monMissionLevelUp, true, false);
        }
    }

    /// <summary>
    /// Picks a rank from how many of this monster the player has killed. Above 30 kills gives 30%
    /// elite. Above 70 gives 20% elite and 30% leader. Above 140 gives 30% elite, 25% leader and
    /// 15% overlord.
    /// </summary>
    private static void setMonsterRank(Monster mon)
    {
        // Cannot increase rank
        if (!chkCanIncreaseRank(mon.ID))
        {
            return;
        }

        uint monKillNumber = GlobatData.getMonsterKillNumber(mon.ID);
        int monKillRankBase = 30;
        int monKillRankIncrease1 = 70;
        int monKillRankIncrease2 = 140;

        int monElitePercent = 0;
        int monLeaderPercent = 0;
        int monOverlordPercent = 0;

        // The goblin marauder goes by kill count alone: 2 or more kills makes it elite, 4 or more
        // leader, 6 or more overlord. A chance of 1000 exceeds the 0 to 100 range asked of the
        // roll.
        if (mon.ID == MonsterList.MON999_GOBLIN_MARAUDER)
        {
            if (monKillNumber >= 6)
            {
                monOverlordPercent = 1000;
            }
            else if (monKillNumber >= 4)
            {
                monLeaderPercent = 1000;
            }
            else if (monKillNumber >= 2)
            {
                monElitePercent = 1000;
            }
            else
            {
                monElitePercent = 0;
                monLeaderPercent = 0;
                monOverlordPercent = 0;
            }
        }
        else if (mon.ID == MonsterList.MON999_DIAMOND_ROGUE || mon.ID == MonsterList.MON0999_MIMIC || mon.ID == MonsterList.MON0999_LARGE_MIMIC || mon.ID == MonsterList.MON0999_CRAZY_MIMIC)
        {
            monElitePercent = 0;
            monLeaderPercent = 0;
            monOverlordPercent = 0;
        }
        else if (monKillNumber > monKillRankIncrease2)
        {
            monElitePercent = 30;
            monLeaderPercent = 25;
            monOverlordPercent = 15;
        }
        else if (monKillNumber > monKillRankIncrease1)
        {
            monElitePercent = 20;
            monLeaderPercent = 30;
            monOverlordPercent = 0;
        }
        else if (monKillNumber > monKillRankBase)
        {
            monElitePercent = 30;
            monLeaderPercent = 0;
            monOverlordPercent = 0;
        }
        else
        {
            monElitePercent = 0;
            monLeaderPercent = 0;
            monOverlordPercent = 0;
        }

        // Chances stack into bands in the order overlord, leader, elite. With 100 kills (0, 30,
        // 20), a roll below 30 makes a leader, 30 to 49 an elite, and anything higher leaves the
        // rank as is.
        int roll = GlobatData.rndValue(0, 100);
        if (roll < monOverlordPercent)
        {
            setMonsterRankByMission(mon, Monster.MonsterRank.MON_RANK_OVERLORD);
        }
        else if (roll < monOverlordPercent + monLeaderPercent)
        {
            setMonsterRankByMission(mon, Monster.MonsterRank.MON_RANK_LEADER);
        }
        else if (roll < monOverlordPercent + monLeaderPercent + monElitePercent)
        {
            setMonsterRankByMission(mon, Monster.MonsterRank.MON_RANK_ELITE);
        }
    }

    /// <summary>
    /// Localized display name for each rank. An unknown value is logged as an error and returns
    /// null.
    /// </summary>
    public static string getMonsterRankString(MonsterRank rank)
    {
        switch (rank)
        {
            case MonsterRank.MON_RANK_NORMAL: return Localization.Get("MONSTER_RANK_NORMAL");
            case MonsterRank.MON_RANK_ELITE: return Localization.Get("MONSTER_RANK_ELITE");
            case MonsterRank.MON_RANK_LEADER: return Localization.Get("MONSTER_RANK_LEADER");
            case MonsterRank.MON_RANK_OVERLORD: return Localization.Get("MONSTER_RANK_LORD");
            default:
                Debug.LogError("Invalid getMonsterRankString: " + rank);
                return null;
        }
    }

    public static string getMonsterTypeString(MonsterType type)
    {
        switch (type)
        {
            case MonsterType.MONSTER_TYPE_BEAST: return Localization.Get("MONSTER_TYPE_BEAST");
            case MonsterType.MONSTER_TYPE_MAGIC_CREATURE: return Localization.Get("MONSTER_TYPE_MAGIC_CREATURE");
            case MonsterType.MONSTER_TYPE_UNDEAD: return Localization.Get("MONSTER_TYPE_UNDEAD");
            case MonsterType.MONSTER_TYPE_HUMANOID: return Localization.Get("MONSTER_TYPE_HUMANOID");
            case MonsterType.MONSTER_TYPE_DEMON: return Localization.Get("MONSTER_TYPE_DEMON");
            default:
                Debug.LogError("Invalid getMonsterTypeString: " + type);
                return null;
        }
    }

    /// <summary>
    /// Returns a fixed, unlocalized string for each crystal type, and null with an error log for an
    /// unknown type.
    /// </summary>
    public static string getMonsterCrystalString(GlobatData.crystalType type)
    {
        switch (type)
        {
            case GlobatData.crystalType.CRYSTAL_RED: return "戰鬥結晶按鍵-點選";
            case GlobatData.crystalType.CRYSTAL_GREEN: return "自然結晶按鍵-點選";
            case GlobatData.crystalType.CRYSTAL_PURPLE: return "虛無結晶按鍵-點選";
            case GlobatData.crystalType.CRYSTAL_WHITE: return "平衡結晶按鍵-點選";
            case GlobatData.crystalType.CRYSTAL_YELLOW: return "幸運結晶按鍵-點選";
            case GlobatData.crystalType.CRYSTAL_BLUE: return "智慧結晶按鍵-點選";
            default:
                Debug.LogError("Invalid getMonsterCrystalString: " + type);
                return null;
        }
    }

    /// <summary>
    /// EXP is half the table entry for the level, using 1-based indexing. Level 1 gives 85 / 2 = 42
    /// by integer division. Levels past 39 get the last entry as is.
    /// </summary>
    public static uint getDefaultEXPByMonsterLV(int lv)
    {
        uint[] monsterMoneyAbility = new uint[]
        {
            85, 96, 107, 118, 129, 141, 161, 181, 200, 219, 239, 258, 277, 297, 318, 339, 361, 384, 408, 418,
            458, 501, 546, 595, 647, 702, 760, 822, 888, 957, 1030, 1108, 1189, 1275, 1366, 1461, 1560, 1665, 1775, 1889 };

        if (lv > monsterMoneyAbility.Length - 1)
        {
            return (monsterMoneyAbility[monsterMoneyAbility.Length - 1]);
        }

        uint retExp = monsterMoneyAbility[lv - 1];

        return (retExp / 2);
    }

    /// <summary>
    /// Gold for a level, 1-based, with a random spread of up to a tenth of the base in either
    /// direction. Level 10 has base 120, so the spread is up to 12 either way. Levels past 49 get
    /// the last entry with no spread.
    /// </summary>
    public static uint getDefaultGoldBtMonsterLV(int lv)
    {
        uint[] monsterMoneyAbility = new uint[]
        {
            40, 56, 64, 72, 80, 88, 96, 104, 112, 120, 128, 136, 144, 152, 160, 168, 176, 184, 192, 200,
            208, 216, 224, 232, 240, 248, 256, 264, 272, 280, 288, 296, 304, 312, 320, 328, 336, 344, 352, 360,
            368, 376, 384, 392, 400, 408, 416, 424, 432, 440 };

        if (lv > monsterMoneyAbility.Length - 1)
        {
            return (monsterMoneyAbility[monsterMoneyAbility.Length - 1]);
        }

        uint retGold = monsterMoneyAbility[lv - 1];
        int rnd = (int)retGold / 10;
        rnd = GlobatData.rndValue(0, rnd);
        // An odd second roll makes the spread negative.
        if (GlobatData.rndValue(1, 10) % 2 != 0)
        {
            rnd *= -1;
        }

        return (uint)(retGold + rnd);
    }

    /// <summary>
    /// Adds the rune to the loot list only if it is not already in the adventure rune list.
    /// Duplicates within lootArray itself are not checked.
    /// </summary>
    private static void addLootObject(List<Rune.RuneGameList> lootArray, Rune.RuneGameList runeID)
    {
        bool isValueExisted = false;
        foreach (Rune.RuneGameList rid in GlobatData.gv().adventure_Rune)
        {
            if (rid == runeID)
            {
                isValueExisted = true;
                break;
            }
        }

        if (!isValueExisted)
        {
            lootArray.Add(runeID);
        }
    }
}
