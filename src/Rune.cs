/*
 * Holds one rune's stats and works out what they mean in play. Static helpers compute enhance
 * costs and turn power, probability or time into rounded effect values and localized text. They
 * also sort rune IDs into groups by numeric range and build runes from a text table that is loaded
 * once into a shared dictionary. getBaseRune, getPlayerRune and getEnhancedRune all build through
 * getRuneByID; the last two first turn a level of 0 into 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Rune
{
    public int runeNO;

    public Rune.RuneGameList ID;

    public uint LV;

    public Rune.RuneTypeList Type;

    public string keyName;

    public string name;

    public string soundName;

    public string Description;

    public uint cost;

    public uint currentCost;

    public float power;

    public float probability;

    public uint time;

    public uint timeInterval;

    public uint EnhanceBaseCost;

    public float EnhancePower;

    public float EnhanceProbability;

    public float EnhanceTime;

    public uint ShopPrice;

    public uint ItemLV;

    public float coolDown;

    public string animate_effect;

    public Color animate_color;

    public float animate_scale;

    public string animate_particle;

    public string buffer_message;

    public float default_red;

    public float default_green;

    public float default_blue;

    public float default_yellow;

    public float default_white;

    public float default_purple;

    public bool isLV20Unlock;

    public float monSkillBaseLv;

    public float monSkillIncreaseLvUnit;

    public float monSkillMaxLv;

    public const int MAX_RUNE_LV = 20;

    public const int MAX_UNIQUE_RUNE_LV = 5;

    private static Dictionary<string, int> rh;

    /// <summary>
    /// Shared by every lookup and filled on the first getRuneByID call, so it stays null until a
    /// rune is first built.
    /// </summary>
    private static Dictionary<string, string> runeTable;

    public Rune()
    {
    }

    /// <summary>
    /// Compose-group runes cost EnhanceBaseCost times LV, and other runes cost EnhanceBaseCost
    /// times (LV + 1). For base 100 at LV 3 that is 300 or 400. The math is uint, so a very large
    /// product wraps instead of failing.
    /// </summary>
    public uint getEnhanceCost()
    {
        if (Rune.runeIsComposeGroup(this.ID))
        {
            return this.EnhanceBaseCost * this.LV;
        }
        return this.EnhanceBaseCost + this.EnhanceBaseCost * this.LV;
    }

    /// <summary>
    /// Uses the same formula as getEnhanceCost but with a level from the caller in place of r.LV. A
    /// negative currentLV cast to uint becomes a huge multiplier.
    /// </summary>
    public static uint getRuneEnhanceCost(Rune r, int currentLV)
    {
        if (Rune.runeIsComposeGroup(r.ID))
        {
            return r.EnhanceBaseCost * (uint)currentLV;
        }
        return r.EnhanceBaseCost + r.EnhanceBaseCost * (uint)currentLV;
    }

    /// <summary>
    /// Only the first nonzero of EnhancePower, EnhanceProbability and EnhanceTime picks the stat.
    /// That stat is divided by 100, scaled by percent and rounded: power 250 at percent 40 gives
    /// 2.5 × 40 = 100. If all three are zero, the result is 0.
    /// </summary>
    public static float getAbilityEffectAddedValue(Rune rune, int percent)
    {
        float num = 0f;
        // These two compose runes always use power, skip the Enhance checks and return the scaled
        // value without rounding.
        if (rune.ID == Rune.RuneGameList.RUNE_COMPOSE_SOULDRAINER || rune.ID == Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE)
        {
            num = rune.power / 100f;
            num *= (float)percent;
            return num;
        }
        if (rune.EnhancePower != 0f)
        {
            num = rune.power / 100f;
        }
        else if (rune.EnhanceProbability != 0f)
        {
            num = rune.probability / 100f;
        }
        else if (rune.EnhanceTime != 0f)
        {
            num = rune.time / 100f;
        }
        num *= (float)percent;
        // At level 20 and above, the flaming arrow's value is also scaled by its probability: 100
        // with probability 50 becomes 50.
        if (rune.ID == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FLAMING_ARROW && rune.LV >= 20u)
        {
            num = num * rune.probability / 100f;
        }
        return Mathf.RoundToInt(num);
    }

    /// <summary>
    /// Returns 0 unless EnhanceTime is nonzero. For example, time 300 at percent 50 gives 3 × 50 =
    /// 150.
    /// </summary>
    public static float getAbilityEffectTimeValue(Rune rune, int percent)
    {
        float num = 0f;
        if (rune.EnhanceTime != 0f)
        {
            num = (float)rune.time / 100f;
        }
        num *= (float)percent;
        return Mathf.RoundToInt(num);
    }

    /// <summary>
    /// Works like getAbilityEffectTimeValue but for probability. It returns 0 unless
    /// EnhanceProbability is nonzero.
    /// </summary>
    public static float getAbilityEffectProbValue(Rune rune, int percent)
    {
        float num = 0f;
        if (rune.EnhanceProbability != 0f)
        {
            num = rune.probability / 100f;
        }
        num *= (float)percent;
        return Mathf.RoundToInt(num);
    }

    /// <summary>
    /// Checks the stats in the same order as getAbilityEffectAddedValue, but prints the per-hundred
    /// value with two decimals into the matching localized template. Time 150 shows as "1.50".
    /// </summary>
    public static string getAbilityEffect(Rune rune)
    {
        float num = 0f;
        if (rune.ID == Rune.RuneGameList.RUNE_COMPOSE_SOULDRAINER || rune.ID == Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE)
        {
            num = rune.power / 100f;
            string text = Localization.Get("AbilityEffect_PowerIncrease");
            return text.Replace("<power>", num.ToString("F2"));
        }
        if (rune.EnhancePower != 0f)
        {
            num = rune.power / 100f;
            // The flaming arrow's probability scaling is applied only in the power branch,
            // matching getAbilityEffectAddedValue.
            if (rune.ID == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FLAMING_ARROW && rune.LV >= 20u)
            {
                num = num * rune.probability / 100f;
            }
            string text = Localization.Get("AbilityEffect_PowerIncrease");
            return text.Replace("<power>", num.ToString("F2"));
        }
        if (rune.EnhanceProbability != 0f)
        {
            num = rune.probability / 100f;
            string text = Localization.Get("AbilityEffect_ProbabilityIncrease");
            return text.Replace("<prob>", num.ToString("F2"));
        }
        if (rune.EnhanceTime != 0f)
        {
            Debug.Log("rune.time = " + rune.time);
            num = rune.time / 100f;
            Debug.Log("effectValue = " + num);
            string text = Localization.Get("AbilityEffect_TimeIncrease");
            return text.Replace("<time>", num.ToString("F2"));
        }
        return Localization.Get("AbilityEffect_None");
    }

    /// <summary>
    /// Chooses the template by the same stat order, but fills the caller's value with no decimals
    /// into a "{value}" placeholder, not the tags used by getAbilityEffect.
    /// </summary>
    public static string getAbilityEffectValue(Rune rune, float value)
    {
        string text;
        if (rune.EnhancePower != 0f)
        {
            text = Localization.Get("AbilityEffectValue_PowerIncrease");
        }
        else if (rune.EnhanceProbability != 0f)
        {
            text = Localization.Get("AbilityEffectValue_ProbabilityIncrease");
        }
        else
        {
            if (!(rune.EnhanceTime != 0f))
            {
                return Localization.Get("AbilityEffect_None");
            }
            text = Localization.Get("AbilityEffectValue_TimeIncrease");
        }
        return text.Replace("{value}", value.ToString("F0"));
    }

    /// <summary>
    /// Every bound is exclusive. IDs of exactly 1, 1000, 2000, 3000 or 4000, and anything from
    /// 65535 through 536870912, fall through to RUNE_GEM_NONE. For example, 1500 maps to the heal
    /// group.
    /// </summary>
    public static Rune.RuneGameList getRuneType(Rune.RuneGameList ID)
    {
        if ((int)ID > 1 && (int)ID < 1000)
        {
            return Rune.RuneGameList.RUNE_GROUP_1_ATTACK;
        }
        if ((int)ID > 1000 && (int)ID < 2000)
        {
            return Rune.RuneGameList.RUNE_GROUP_2_HEAL;
        }
        if ((int)ID > 2000 && (int)ID < 3000)
        {
            return Rune.RuneGameList.RUNE_GROUP_3_RECOVERY;
        }
        if ((int)ID > 3000 && (int)ID < 4000)
        {
            return Rune.RuneGameList.RUNE_GROUP_4_BUFFER;
        }
        if ((int)ID > 4000 && (int)ID < 65535)
        {
            return Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER;
        }
        if ((int)ID > 536870912)
        {
            return Rune.RuneGameList.RUNE_GROUP_6_COMPOSE;
        }
        return Rune.RuneGameList.RUNE_GEM_NONE;
    }

    public static UI2DSpriteAnimationOnce getRuneAnimateScript(Rune.RuneGameList ID)
    {
        // The effect name always comes from the level 1 rune, so the animation does not change
        // with level.
        Rune baseRune = Rune.getBaseRune(ID);
        string path = "Animate/" + baseRune.animate_effect;
        GameObject gameObject = (GameObject)Resources.Load(path);
        // When a prefab is found, its component is returned from the loaded asset itself, not from
        // a spawned copy, and is null if the prefab lacks one.
        if (gameObject != null)
        {
            UI2DSpriteAnimationOnce component = gameObject.GetComponent<UI2DSpriteAnimationOnce>();
            return component;
        }
        // Without a prefab, a fresh script with a 0.25 hpChangeDelay is returned.
        UI2DSpriteAnimationOnce ui2DSpriteAnimationOnce = new UI2DSpriteAnimationOnce();
        ui2DSpriteAnimationOnce.hpChangeDelay = 0.25f;
        return ui2DSpriteAnimationOnce;
    }

    /// <summary>
    /// The rune of that ID at level lv, built from its row of the rune table.
    /// </summary>
    public static Rune getRuneByID(Rune.RuneGameList id, int lv)
    {
        // Resources/RuneTable holds one '@'-separated row per rune in the column order of
        // setRuneByString; rows are keyed by their keyName column and read once.
        if (Rune.runeTable == null)
        {
            Rune.runeTable = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("RuneTable").text.Split('\n'))
            {
                // Trim strips the '\r' that CRLF files leave on each line. Lines with fewer than
                // two cells, such as blank ones, are skipped, and a repeated key keeps its last
                // row.
                string[] cells = line.Trim().Split('@');
                if (cells.Length > 1)
                {
                    Rune.runeTable[cells[1]] = line.Trim();
                }
            }
        }
        string row;
        // Rows are matched by the enum member's name, so an ID with no named member or no row
        // throws.
        if (!Rune.runeTable.TryGetValue(id.ToString(), out row))
        {
            throw new ArgumentException("getRuneByID: no row for rune " + id);
        }
        Rune rune = new Rune();
        rune.setRuneByString((uint)id, row);
        // The row is the level 1 rune; applyEnhanceLv adds the Enhance columns for each level
        // above it.
        Rune.applyEnhanceLv(rune, lv);
        return rune;
    }

    public static Rune getBaseRune(Rune.RuneGameList ID)
    {
        return Rune.getRuneByID(ID, 1);
    }

    public static Rune getPlayerRune(Rune.RuneGameList ID)
    {
        // A stored level of 0 is read as level 1, so a rune is still built.
        int num = global::GlobatData.getRuneLv(ID);
        if (num == 0)
        {
            num = 1;
        }
        return Rune.getRuneByID(ID, num);
    }

    public static Rune getEnhancedRune(Rune.RuneGameList ID, int enhanceLv)
    {
        // Only 0 is raised to 1; a negative level is passed on to getRuneByID as it is.
        int num = enhanceLv;
        if (num == 0)
        {
            num = 1;
        }
        return Rune.getRuneByID(ID, num);
    }
}
