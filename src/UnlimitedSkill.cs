/*
 * Builds skill records from hard-coded '@'-separated strings and classifies skill IDs into three
 * tiers: normal (1–8), plus two tiers offset by 200 and by 400 that reuse the same base data.
 * getUnlimitedSkillByID is the only entry point that creates instances. It first parses the record
 * through setUnlimitedSkillByString. It then scales power and may drop one rune for the two higher
 * tiers, using either temporary values or stored per-skill values from GlobatData. The static
 * helpers do tier tests on the numeric enum ranges and roll random enhancement results.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnlimitedSkill
{
	/// <summary>
	/// The tiers rely on fixed offsets. The code computes base + 200 and base + 400 and subtracts
	/// 200, so the numbering must stay aligned across the three blocks.
	/// </summary>
	public enum UnlimitedSkillID
	{
		US_None = 0,
		US_Excited = 1,
		US_Rebuked = 2,
		US_Suffering = 3,
		US_Violent = 4,
		US_Unrestrained = 5,
		US_Peace = 6,
		US_Courageous = 7,
		US_Conflict = 8,
		US_END = 9, // 0x00000009
		UST_None = 200, // 0x000000C8
		TUS_Excited = 201, // 0x000000C9
		TUS_Rebuked = 202, // 0x000000CA
		TUS_Suffering = 203, // 0x000000CB
		TUS_Violent = 204, // 0x000000CC
		TUS_Unrestrained = 205, // 0x000000CD
		TUS_Peace = 206, // 0x000000CE
		TUS_Courageous = 207, // 0x000000CF
		TUS_Conflict = 208, // 0x000000D0
		UST_END = 209, // 0x000000D1
		USU_None = 400, // 0x00000190
		UUS_Excited = 401, // 0x00000191
		UUS_Rebuked = 402, // 0x00000192
		UUS_Suffering = 403, // 0x00000193
		UUS_Violent = 404, // 0x00000194
		UUS_Unrestrained = 405, // 0x00000195
		UUS_Peace = 406, // 0x00000196
		UUS_Courageous = 407, // 0x00000197
		UUS_Conflict = 408, // 0x00000198
		USU_END = 409, // 0x00000199
	}

	public UnlimitedSkillID usID;

	public string customName;

	public float power;

	public float probability;

	public uint time;

	public uint timeInterval;

	public int cost;

	public int titleType;

	/// <summary>
	/// These two lists are filled in parallel and trimmed together. Index i of the rune list is
	/// meant to pair with index i of the level list.
	/// </summary>
	public List<Rune.RuneGameList> neededRune = new List<Rune.RuneGameList>();

	public List<int> neededRuneLv = new List<int>();

	public string name;

	public string description;

	public static UnlimitedSkill getUnlimitedSkillByID(UnlimitedSkillID pUsID)
	{
		return getUnlimitedSkillByID(pUsID, false);
	}

	/// <summary>
	/// IDs with no case, such as US_None, come back with default fields, a null description and
	/// cost 0. With isTemp set, the GlobatData temporary multiplier and rune-decrease values are
	/// used instead of the stored per-skill ones.
	/// </summary>
	public static UnlimitedSkill getUnlimitedSkillByID(UnlimitedSkillID pUsID, bool isTemp)
	{
		UnlimitedSkill unlimitedSkill = new UnlimitedSkill();
		switch (pUsID)
		{
		case UnlimitedSkillID.US_Excited:
		case UnlimitedSkillID.TUS_Excited:
		case UnlimitedSkillID.UUS_Excited:
			// There are 18 fields in this order: localization key, power, probability, time,
			// timeInterval, titleType, six rune enum names and six rune levels.
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Excited" + "@" + "500" + "@" + "0" + "@" + "0" + "@" + "0" + "@" + "1" + "@" + "RUNE_BUFFER_DIR_SK_SHIELD" + "@" + "RUNE_ATTACK_EFT_SK_BLESS_BLADE" + "@" + "RUNE_DEBUFFER_DIR_PARRY" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0" + "@" + "0");
			break;
		case UnlimitedSkillID.US_Rebuked:
		case UnlimitedSkillID.TUS_Rebuked:
		case UnlimitedSkillID.UUS_Rebuked:
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Rebuked" + "@" + "300" + "@" + "0" + "@" + "10" + "@" + "0" + "@" + "2" + "@" + "RUNE_BUFFER_DCN_EXCITEMENT" + "@" + "RUNE_ATTACK_DMG_WP_LONG_SWORD" + "@" + "RUNE_BUFFER_OTH_CRITICAL_PROFICIENT" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0" + "@" + "0");
			break;
		case UnlimitedSkillID.US_Suffering:
		case UnlimitedSkillID.TUS_Suffering:
		case UnlimitedSkillID.UUS_Suffering:
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Suffering" + "@" + "35" + "@" + "0" + "@" + "40" + "@" + "2" + "@" + "2" + "@" + "RUNE_DEBUFFER_DUR_CORRUPTION" + "@" + "RUNE_BUFFER_DCN_MAM_MAGICFIELD" + "@" + "RUNE_DEBUFFER_DUR_DRAIN_LIFE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0" + "@" + "0");
			break;
		case UnlimitedSkillID.US_Violent:
		case UnlimitedSkillID.TUS_Violent:
		case UnlimitedSkillID.UUS_Violent:
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Violent" + "@" + "10" + "@" + "0" + "@" + "10" + "@" + "0" + "@" + "8" + "@" + "RUNE_ATTACK_DMG_YIN_YANG" + "@" + "RUNE_BUFFER_DIR_BATTLE_CRY" + "@" + "RUNE_ATTACK_EFT_SK_BASH" + "@" + "RUNE_COMPOSE_HUNDRED_FIST" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0");
			break;
		case UnlimitedSkillID.US_Unrestrained:
		case UnlimitedSkillID.TUS_Unrestrained:
		case UnlimitedSkillID.UUS_Unrestrained:
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Unrestrained" + "@" + "10" + "@" + "0" + "@" + "0" + "@" + "0" + "@" + "2" + "@" + "RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY" + "@" + "RUNE_ATTACK_DMG_DUEL_BLADE" + "@" + "RUNE_COMPOSE_BOOMERANG" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0" + "@" + "0");
			break;
		case UnlimitedSkillID.US_Peace:
		case UnlimitedSkillID.TUS_Peace:
		case UnlimitedSkillID.UUS_Peace:
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Peace" + "@" + "100" + "@" + "0" + "@" + "0" + "@" + "0" + "@" + "10" + "@" + "RUNE_BUFFER_DCN_EXCITEMENT" + "@" + "RUNE_BUFFER_DCN_ENPOWER_SPELL" + "@" + "RUNE_BUFFER_DAP_REGENERATE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0" + "@" + "0");
			break;
		case UnlimitedSkillID.US_Courageous:
		case UnlimitedSkillID.TUS_Courageous:
		case UnlimitedSkillID.UUS_Courageous:
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Courageous" + "@" + "2" + "@" + "0" + "@" + "30" + "@" + "0" + "@" + "7" + "@" + "RUNE_BUFFER_DCN_SPELL_SPIKE" + "@" + "RUNE_BUFFER_DCN_MARTIAL" + "@" + "RUNE_BUFFER_OTH_OVERWHELM" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0" + "@" + "0");
			break;
		case UnlimitedSkillID.US_Conflict:
		case UnlimitedSkillID.TUS_Conflict:
		case UnlimitedSkillID.UUS_Conflict:
			unlimitedSkill.setUnlimitedSkillByString(pUsID, "US_Conflict" + "@" + "600" + "@" + "0" + "@" + "0" + "@" + "0" + "@" + "1" + "@" + "RUNE_ATTACK_DMG_MG_FIRE_SPEAR" + "@" + "RUNES_BUFFER_ARCANE_MASTER" + "@" + "RUNE_ATTACK_DMG_MG_FROST_BOLT" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "RUNE_GEM_NONE" + "@" + "1" + "@" + "1" + "@" + "1" + "@" + "0" + "@" + "0" + "@" + "0");
			break;
		}
		// This test is true for both higher tiers. Normal skills keep their parsed power and runes
		// unchanged.
		if (pUsID > UnlimitedSkillID.UST_None)
		{
			if (isTemp)
			{
				unlimitedSkill.power *= GlobatData.gv().tempUSEnhancePowerValue;
				if (GlobatData.gv().tempUSEnhanceRuneDecreaseNumber != 0)
				{
					// A nonzero decrease value drops the first rune and its level together, so the
					// two lists stay paired.
					unlimitedSkill.neededRune.RemoveAt(0);
					unlimitedSkill.neededRuneLv.RemoveAt(0);
				}
			}
			else
			{
				Debug.Log("[USEN] " + pUsID + " origin power = " + unlimitedSkill.power);
				unlimitedSkill.power *= GlobatData.getUnilimitedSkillEnhanceValue(pUsID);
				Debug.Log("[USEN] " + pUsID + " enhance power = " + unlimitedSkill.power);
				if (GlobatData.getUnilimitedSkillEnhanceRuneNumber(pUsID) != 0)
				{
					unlimitedSkill.neededRune.RemoveAt(0);
					unlimitedSkill.neededRuneLv.RemoveAt(0);
				}
			}
		}
		// Cost is taken after any rune removal, so an enhanced skill that lost a rune costs one
		// less.
		unlimitedSkill.cost = unlimitedSkill.neededRune.Count;
		// Rounding happens before <power> is substituted, so the description shows the integer
		// value. For example, US_Violent's power of 10 times a multiplier of 1.15 gives 11.5,
		// which becomes 12.
		unlimitedSkill.power = (float)Math.Ceiling(unlimitedSkill.power);
		if (unlimitedSkill.description != null)
		{
			unlimitedSkill.description = unlimitedSkill.description.Replace("<power>", unlimitedSkill.power.ToString());
		}
		return unlimitedSkill;
	}

	/// <summary>
	/// The ID range checks below must test USU_None before UST_None. Ultimate IDs are also greater
	/// than UST_None, so the reverse order would give them the wrong header. &lt;power&gt; is left
	/// in the description for the caller to fill in after enhancement. Enum.Parse and the numeric
	/// parses throw on a bad or missing field.
	/// </summary>
	private void setUnlimitedSkillByString(UnlimitedSkillID pUsID, string excelString)
	{
		string[] array = excelString.Split('@');
		int num = 0;
		usID = pUsID;
		name = Localization.Get(array[num]);
		if (pUsID > UnlimitedSkillID.USU_None)
		{
			name = Localization.Get("Uskill_Header_Ultimate") + name;
		}
		else if (pUsID > UnlimitedSkillID.UST_None)
		{
			name = Localization.Get("Uskill_Header_Ultra") + name;
		}
		// The description key is the name key plus "_D". For example, "US_Peace" looks up
		// "US_Peace_D".
		description = Localization.Get(array[num] + "_D");
		num++;
		power = float.Parse(array[num]);
		num++;
		probability = float.Parse(array[num]);
		num++;
		time = uint.Parse(array[num]);
		num++;
		timeInterval = uint.Parse(array[num]);
		num++;
		titleType = int.Parse(array[num]);
		num++;
		for (int i = 0; i < 6; i++)
		{
			Rune.RuneGameList runeGameList = (Rune.RuneGameList)(int)Enum.Parse(typeof(Rune.RuneGameList), array[num]);
			// Entries that parse to enum value 0 are skipped, so the rune list holds only nonzero
			// runes and may be shorter than six.
			if (runeGameList != 0)
			{
				neededRune.Add(runeGameList);
			}
			num++;
		}
		for (int j = 0; j < 6; j++)
		{
			int item = int.Parse(array[num]);
			// Zero levels are skipped the same way. The six level fields line up with the six rune
			// fields.
			if (item != 0)
			{
				neededRuneLv.Add(item);
			}
			num++;
		}
		description = description.Replace("<time>", time.ToString());
		description = description.Replace("<probability>", probability.ToString());
		description = description.Replace("<timeInterval>", timeInterval.ToString());
		customName = GlobatData.getUnilimitedSkillCustomName(usID);
	}

	public static string getUSTitleByType(int type)
	{
		// "D2" pads to two digits, so type 7 looks up "Uskill_Title_07".
		string str = type.ToString("D2");
		return Localization.Get("Uskill_Title_" + str);
	}

	public static bool canBeEnhance(UnlimitedSkillID sID)
	{
		// Only None and IDs above USU_None return false. Normal and middle-tier IDs, including the
		// END markers, return true.
		if (sID > UnlimitedSkillID.USU_None || sID == UnlimitedSkillID.US_None)
		{
			return false;
		}
		return true;
	}

	public static bool checkIsSameTypeUS(UnlimitedSkillID myID, UnlimitedSkillID baseTypeID)
	{
		Debug.Log("checkIsSameTypeUS myID = " + myID + ", baseTypeID = " + baseTypeID);
		// This only matches when baseTypeID is a normal-tier ID. For example, US_Peace (6) matches
		// 6, 206 and 406.
		if (myID == baseTypeID || myID == baseTypeID + 200 || myID == baseTypeID + 400)
		{
			return true;
		}
		return false;
	}

	public static bool checkIsNormalUS(UnlimitedSkillID myID)
	{
		// US_None (0) also counts as normal here.
		if (myID < UnlimitedSkillID.US_END)
		{
			return true;
		}
		return false;
	}

	public static bool checkIsTrueUS(UnlimitedSkillID myID)
	{
		// This covers 201–208 and excludes both markers.
		if (myID > UnlimitedSkillID.UST_None && myID < UnlimitedSkillID.UST_END)
		{
			return true;
		}
		return false;
	}

	public static bool checkIsUltraUS(UnlimitedSkillID myID)
	{
		// This covers every value above 400, including USU_END.
		if (myID > UnlimitedSkillID.USU_None)
		{
			return true;
		}
		return false;
	}

	public static int checkNeedRuneDescrease(UnlimitedSkillID sID)
	{
		// The result is 1 when the roll is below 10, otherwise 0. The ID argument does not affect
		// the outcome.
		int probValue = GlobatData.rndValue(1, 100);
		if (probValue < 10)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// The result lies in a per-skill range [num, num2]. decreaseRune == 1 selects the first pair,
	/// and any other value selects the second. IDs without a case leave both bounds at 0, so the
	/// method returns 0.
	/// </summary>
	public static float checkPowerIncrease(UnlimitedSkillID sID, int decreaseRune)
	{
		float num = 0.0f;
		float num2 = 0.0f;
		float num3 = 0.0f;
		float num4 = 0.0f;
		float num5 = 0.0f;
		float a = 1f;
		float probValue = GlobatData.rndValue(1, 100);
		switch (sID)
		{
		case UnlimitedSkillID.TUS_Excited:
			if (decreaseRune == 1)
			{
				num = 1.2f;
				num2 = 2f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.UUS_Excited:
			// Ultimate-tier bounds are scaled by the stored enhance value of the same skill's
			// middle-tier ID (ID minus 200).
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			else
			{
				num = 2f;
				num2 = 4f;
			}
			break;
		case UnlimitedSkillID.TUS_Rebuked:
			if (decreaseRune == 1)
			{
				num = 1.2f;
				num2 = 2f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.UUS_Rebuked:
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.2f;
				num2 = 2f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.TUS_Suffering:
			if (decreaseRune == 1)
			{
				num = 1.2f;
				num2 = 2f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.UUS_Suffering:
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			else
			{
				num = 2f;
				num2 = 3f;
			}
			break;
		case UnlimitedSkillID.TUS_Violent:
			if (decreaseRune == 1)
			{
				num = 1.1f;
				num2 = 1.5f;
			}
			else
			{
				num = 1.5f;
				num2 = 2f;
			}
			break;
		case UnlimitedSkillID.UUS_Violent:
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.2f;
				num2 = 1.6f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.TUS_Unrestrained:
			if (decreaseRune == 1)
			{
				num = 1.2f;
				num2 = 2f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.UUS_Unrestrained:
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			else
			{
				num = 2f;
				num2 = 4f;
			}
			break;
		case UnlimitedSkillID.TUS_Peace:
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			else
			{
				num = 2f;
				num2 = 4f;
			}
			break;
		case UnlimitedSkillID.UUS_Peace:
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			else
			{
				num = 2f;
				num2 = 5f;
			}
			break;
		case UnlimitedSkillID.TUS_Courageous:
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.UUS_Courageous:
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			else
			{
				num = 2f;
				num2 = 4f;
			}
			break;
		case UnlimitedSkillID.TUS_Conflict:
			if (decreaseRune == 1)
			{
				num = 1.2f;
				num2 = 2f;
			}
			else
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			break;
		case UnlimitedSkillID.UUS_Conflict:
			a = GlobatData.getUnilimitedSkillEnhanceValue(sID - 200);
			if (decreaseRune == 1)
			{
				num = 1.5f;
				num2 = 2.5f;
			}
			else
			{
				num = 2f;
				num2 = 4f;
			}
			break;
		}
		num *= a;
		num2 *= a;
		// The first roll sets a cap, and a lower roll gives a higher cap. Take TUS_Excited with
		// decreaseRune 0, which gives the range 1.5–2.5 and a step of 0.01. A roll of 50 gives 1.5
		// + 0.01 × 53 = 2.03. A roll of 1 gives 2.52, which is clamped to 2.5.
		num4 = (num2 - num) / 100f;
		num3 = num + num4 * (103f - probValue);
		if (num3 > num2)
		{
			num3 = num2;
		}
		Debug.Log("probValue1 = " + probValue + " tempMaxEnhancePower = " + num3);
		probValue = GlobatData.rndValue(1, 100);
		// The second roll picks a point between the lower bound and that cap. With a cap of 2.03
		// and a roll of 40, the step is 0.0053 and the result is 1.5 + 0.212 = 1.712.
		num4 = (num3 - num) / 100f;
		num5 = num + num4 * probValue;
		Debug.Log("probValue2 = " + probValue + " returnValue = " + num5);
		return num5;
	}
}
