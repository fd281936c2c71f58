/*
 * Holds a combatant's current stats, buff and debuff lists and six skill slots, together with
 * static formulas that turn a level into base stats and experience thresholds.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player
{
    public float level;

    private const float BASE_HP = 50f;
    private const float LEVEL_UP_HP = 8f;
    public float maxHp;
    public float hp;

    private const float BASE_HITRATE = 11f;
    private const float LEVEL_UP_HITRATE = 1f;
    public float hitRate;

    private const float BASE_CRITICAL = 5f;
    private const float LEVEL_UP_CRITICA = 0.2f;
    public float critical;

    private const float LEVEL_UP_EXP = 100f;
    public float exp;

    private const float BASE_DODGE = 11f;
    private const float LEVEL_UP_DODGE = 1f;
    public float dodge;

    private const float BASE_BLOCKING = 5f;
    private const float LEVEL_UP_BLOCKING = 0.2f;
    public float blocking;

    public List<Buffer> buf;
    public List<Buffer> debuf;

    //skill set
    public Skill skill01;
    public Skill skill02;
    public Skill skill03;
    public Skill skill04;
    public Skill skill05;
    public Skill skill06;

    //crystalled status
    //Blood Force
    public GlobatData.crystalType crystalType;
    public GlobatData.crystalType originalCrystalType;

    public UnlimitedSkill ulSkill;
    public int additionPower;

    /// <summary>
    /// Level 0 is special-cased to 30. Otherwise HP grows by 8 times a triangular number: level 5
    /// gives 50 + 8*20/2 = 130, and level 1 gives 50.
    /// </summary>
    public static float getHpByLv(float a)
    {
        if (a == 0)
            return 30;
        else
            return (BASE_HP + LEVEL_UP_HP * ((a - 1) * a) / 2f);
    }

    /// <summary>
    /// Linear in level, so level 1 returns the base value and level 10 returns 20.
    /// </summary>
    public static float getHitRateByLv(float a)
    {
        return BASE_HITRATE + LEVEL_UP_HITRATE * (a - 1);
    }

    public static float getCriticalByLv(float a)
    {
        return BASE_CRITICAL + LEVEL_UP_CRITICA * (a - 1);
    }

    public static float getDodgebyByLv(float a)
    {
        return BASE_DODGE + LEVEL_UP_DODGE * (a - 1);
    }

    public static float getBlockingByLv(float a)
    {
        return BASE_BLOCKING + LEVEL_UP_BLOCKING * (a - 1);
    }

    /// <summary>
    /// Level 0 needs 90. Otherwise the cost is 100 per level plus half the sum of squares up to the
    /// level: level 8 gives 800 + 102 = 902.
    /// </summary>
    public static int getLevelUpExp(float currentLV)
    {
        float lv = currentLV;
        if (lv == 0)
            return 90;

        float exp = LEVEL_UP_EXP * lv + 0.5f * (lv * (lv + 1) * (2 * lv + 1)) / 6;
        float multiExp = 1f;

        // Levels 9–13 multiply by 1.2, rising in steps up to 1.8 for 24–29, then jumping to 5 for
        // 30–35 and 6 beyond.
        if (currentLV > 8)
        {
            if (currentLV < 14)
                multiExp = 1.2f;
            else if (currentLV < 19)
                multiExp = 1.4f;
            else if (currentLV < 24)
                multiExp = 1.6f;
            else if (currentLV < 30)
                multiExp = 1.8f;
            else if (currentLV < 36)
                multiExp = 5f;
            else
                multiExp = 6f;
        }

        // The cast truncates: level 10 gives 1192.5 * 1.2, returned as 1431.
        int result = (int)(exp * multiExp);
        return result;
    }
}
