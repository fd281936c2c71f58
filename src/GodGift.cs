/*
 * Defines the catalogue of offering items, grouped into four numbered families (god, eye, stone,
 * other) plus two extra entries, and maps each item to its sprite name, rune, sound, localized
 * name, random shop price and crystal colour. The selection helpers build candidate lists from the
 * enum ranges or from fixed arrays and filter them against the holdings kept by GlobatData: the
 * stored per-item count plus what the six player slots hold. That combined count feeds the cap
 * check, which in turn drives the free-gift and loot pickers. All members are static; the only
 * state involved lives in GlobatData.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodGift
{
	/// <summary>
	/// Each family sits between a _START and an _END sentinel, and the real items fill the values
	/// strictly between them with no gaps. getETMissionGodGift walks these ranges with ++, and
	/// getGodGiftSound compares against the _START values, so a new item must take the next value
	/// inside its family's range and the _END value must move up with it. The sentinels themselves
	/// are not items: passing one to the lookup methods logs an error.
	/// </summary>
	public enum GodGiftList
	{
		GOD_GIFT_NONE = 0,
		
		/// <summary>
		/// God family: 101 to 106, one item per crystal colour. getGodGiftColor maps each of them
		/// to the matching crystalType.
		/// </summary>
		GOD_GIFT_GOD_START = 100,
		GOD_GIFT_GOD_RED = 101,			//101~106
		GOD_GIFT_GOD_GREEN = 102,
		GOD_GIFT_GOD_PURPLE = 103,
		GOD_GIFT_GOD_WHITE = 104,
		GOD_GIFT_GOD_YELLOW = 105,
		GOD_GIFT_GOD_BLUE = 106,
		GOD_GIFT_GOD_END = 107,
		
		GOD_GIFT_EYE_START = 200,
		GOD_GIFT_EYE_HUMAN = 201,		//201 人類
		GOD_GIFT_EYE_OUTSIDER = 202,	//202 異眼
		GOD_GIFT_EYE_YINYANG = 203,		//203 眼陰之陽
		GOD_GIFT_EYE_EVIL = 204,		//204 惡德知眼
		GOD_GIFT_EYE_PUPIL = 205,		//205 瞳眼
		GOD_GIFT_EYE_BEAST = 206,		//206 獸之眼
		GOD_GIFT_EYE_MAGIC = 207,		//207 魔物之眼
		GOD_GIFT_EYE_END = 208,
		
		GOD_GIFT_STONE_START = 300,
		GOD_GIFT_STONE_SKY = 301,		//301 天曉之石
		GOD_GIFT_STONE_LIGHT = 302,		//302 光律之石
		GOD_GIFT_STONE_BLESS = 303,		//303 助佑之石
		GOD_GIFT_STONE_STAR = 304,		//304 星斑之石
		GOD_GIFT_STONE_WIND = 305,		//305 風化之石
		GOD_GIFT_STONE_DARK = 306,		//306 暗晴之石
		GOD_GIFT_STONE_END = 307,
	
		GOD_GIFT_OTHER_START = 400,
		GOD_GIFT_OTHER_BONE = 401,		//401 小碎骨
		GOD_GIFT_OTHER_DRY_SKIN = 402,	//402 乾皮屑
		GOD_GIFT_OTHER_TOOTH = 403,		//403 尖牙
		GOD_GIFT_OTHER_FANGS = 404,		//404 獸齒
		GOD_GIFT_OTHER_END = 405,
			
		/// <summary>
		/// GOD_GIFT_END closes all four families. The two members after it fall outside every
		/// family range, so each method handles them separately or not at all.
		/// </summary>
		GOD_GIFT_END = 406,
		
		/// <summary>
		/// Has a sprite name but no rune mapping and no price. getGodGiftSound gives it the bone
		/// sound because 407 is greater than GOD_GIFT_OTHER_START.
		/// </summary>
		ET_SAVE_SYMBOL = 407,
		
		/// <summary>
		/// Sits outside the god range (101 to 106) but is still treated like a god gift wherever it
		/// is named explicitly: its sprite, its rune switch, its price tier and its sound override.
		/// </summary>
		GOD_GIFT_ELDER = 408,
	}

	/// <summary>
	/// Price tiers. A price is the tier base plus rndValue(0, RANGE) times the 500 step. For tier
	/// 01, a roll of 3 gives 1000 + 3 * 500 = 2500. How far the roll can go depends on whether
	/// rndValue includes its upper bound.
	/// </summary>
	private const int GOD_GIFT_PRICE_TIER_01 = 1000;
	private const int GOD_GIFT_PRICE_TIER_01_RANGE = 4;
	private const int GOD_GIFT_PRICE_TIER_02 = 2000;
	private const int GOD_GIFT_PRICE_TIER_02_RANGE = 6;
	private const int GOD_GIFT_PRICE_TIER_03 = 3000;
	private const int GOD_GIFT_PRICE_TIER_03_RANGE = 8;
	private const int GOD_GIFT_PRICE_TIER_04 = 4000;
	/// <summary>
	/// Besides pricing tier 04, this value (10) is also the ownership cap used by
	/// checkHasMaxNumberGodGift.
	/// </summary>
	private const int GOD_GIFT_PRICE_TIER_04_RANGE = 10;
	private const int GOD_GIFT_PRICE_TIER_05 = 10000;
	private const int GOD_GIFT_PRICE_TIER_05_RANGE = 16;
	private const int GOD_GIFT_PRICE_TIER_RANGE_UINT = 500;

	/// <summary>
	/// Returns the sprite name for an item. It covers every real item, GOD_GIFT_ELDER and
	/// ET_SAVE_SYMBOL. GOD_GIFT_NONE and the sentinel values reach the error log and return an
	/// empty string, which callers get instead of a sprite name.
	/// </summary>
	public static string getGodGiftSpriteNameByID(GodGiftList mID)
	{
		switch(mID)
		{
		case GodGiftList.GOD_GIFT_ELDER:			return "古神祭物";
		case GodGiftList.GOD_GIFT_GOD_RED:			return "古斯祭物";
		case GodGiftList.GOD_GIFT_GOD_GREEN:		return "努特祭物";
		case GodGiftList.GOD_GIFT_GOD_PURPLE:		return "莫絲祭物";
		case GodGiftList.GOD_GIFT_GOD_WHITE:		return "路克祭物";
		case GodGiftList.GOD_GIFT_GOD_YELLOW:		return "亞丁祭物";
		case GodGiftList.GOD_GIFT_GOD_BLUE:			return "卡其那祭物";
			
		case GodGiftList.GOD_GIFT_EYE_HUMAN:		return "人形眼";		
		case GodGiftList.GOD_GIFT_EYE_OUTSIDER:		return "異眼";			
		case GodGiftList.GOD_GIFT_EYE_YINYANG:		return "眼陰之陽";	
		case GodGiftList.GOD_GIFT_EYE_EVIL:			return "惡德知眼";	
		case GodGiftList.GOD_GIFT_EYE_PUPIL:		return "瞳眼";		
		case GodGiftList.GOD_GIFT_EYE_BEAST:		return "獸之眼";		
		case GodGiftList.GOD_GIFT_EYE_MAGIC:		return "魔物之眼";	
			
		case GodGiftList.GOD_GIFT_STONE_SKY:		return "天曉石";		
		case GodGiftList.GOD_GIFT_STONE_LIGHT:		return "光律石";		
		case GodGiftList.GOD_GIFT_STONE_BLESS:		return "助佑之石";	
		case GodGiftList.GOD_GIFT_STONE_STAR:		return "星班石";		
		case GodGiftList.GOD_GIFT_STONE_WIND:		return "風化之石";	
		case GodGiftList.GOD_GIFT_STONE_DARK:		return "暗晴之石";	
			
		case GodGiftList.GOD_GIFT_OTHER_BONE:		return "小碎骨";		
		case GodGiftList.GOD_GIFT_OTHER_DRY_SKIN:	return "乾皮屑";		
		case GodGiftList.GOD_GIFT_OTHER_TOOTH:		return "尖牙";			
		case GodGiftList.GOD_GIFT_OTHER_FANGS:		return "獸齒";	

		case GodGiftList.ET_SAVE_SYMBOL:			return "異界標記S1";
		}
		Debug.LogError("Invalid GodGiftList " + mID);
		return string.Empty;
	}

	/// <summary>
	/// Two-level lookup: the outer switch picks the item, the inner switch picks one of six crystal
	/// colours, giving 6 × 6 rune IDs per family. An unknown colour logs the item and colour and
	/// returns RUNE_GEM_NONE. An unknown item, including ET_SAVE_SYMBOL and GOD_GIFT_NONE, falls
	/// through to the outer log with the same fallback.
	/// </summary>
	public static Rune.RuneGameList getGodGiftRuneID(GodGiftList mID, GlobatData.crystalType cType)
	{
		switch(mID)
		{
		// GOD_GIFT_ELDER is listed first but behaves like the other god entries: one rune per
		// crystal colour.
		case GodGiftList.GOD_GIFT_ELDER:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_GOD_ELDER_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_GOD_ELDER_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_GOD_ELDER_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_GOD_ELDER_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_GOD_ELDER_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_GOD_ELDER_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		// The outer case names the god colour and the inner case the crystal colour. For example,
		// GOD_GIFT_GOD_RED with CRYSTAL_BLUE gives RUNEG_GOD_RED_BLUE. Only the RED_RED-style
		// diagonal entries are tested by checkGodColorMatchGift.
		case GodGiftList.GOD_GIFT_GOD_RED:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_GOD_RED_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_GOD_RED_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_GOD_RED_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_GOD_RED_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_GOD_RED_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_GOD_RED_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_GOD_GREEN:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_GOD_GREEN_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_GOD_GREEN_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_GOD_GREEN_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_GOD_GREEN_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_GOD_GREEN_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_GOD_GREEN_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_GOD_PURPLE:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_GOD_PURPLE_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_GOD_PURPLE_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_GOD_PURPLE_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_GOD_PURPLE_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_GOD_PURPLE_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_GOD_PURPLE_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_GOD_WHITE:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_GOD_WHITE_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_GOD_WHITE_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_GOD_WHITE_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_GOD_WHITE_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_GOD_WHITE_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_GOD_WHITE_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_GOD_YELLOW:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_GOD_YELLOW_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_GOD_YELLOW_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_GOD_YELLOW_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_GOD_YELLOW_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_GOD_YELLOW_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_GOD_YELLOW_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_GOD_BLUE:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_GOD_BLUE_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_GOD_BLUE_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_GOD_BLUE_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_GOD_BLUE_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_GOD_BLUE_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_GOD_BLUE_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
			
		// Eye, stone and other items follow the same six-colour pattern. Adding an item to the
		// enum without adding a block here sends it to the outer RUNE_GEM_NONE fallback.
		case GodGiftList.GOD_GIFT_EYE_HUMAN:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_EYE_HUMAN_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_EYE_HUMAN_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_EYE_HUMAN_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_EYE_HUMAN_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_EYE_HUMAN_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_EYE_HUMAN_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_EYE_OUTSIDER:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_EYE_OUTSIDER_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_EYE_OUTSIDER_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_EYE_OUTSIDER_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_EYE_OUTSIDER_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_EYE_OUTSIDER_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_EYE_YINYANG:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_EYE_YINYANG_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_EYE_YINYANG_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_EYE_YINYANG_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_EYE_YINYANG_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_EYE_YINYANG_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_EYE_YINYANG_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_EYE_EVIL:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_EYE_EVIL_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_EYE_EVIL_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_EYE_EVIL_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_EYE_EVIL_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_EYE_EVIL_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_EYE_EVIL_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_EYE_PUPIL:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_EYE_PUPIL_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_EYE_PUPIL_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_EYE_PUPIL_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_EYE_PUPIL_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_EYE_PUPIL_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_EYE_PUPIL_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_EYE_BEAST:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_EYE_BEAST_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_EYE_BEAST_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_EYE_BEAST_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_EYE_BEAST_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_EYE_BEAST_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_EYE_BEAST_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_EYE_MAGIC:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_EYE_MAGIC_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_EYE_MAGIC_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_EYE_MAGIC_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_EYE_MAGIC_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_EYE_MAGIC_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
			
		case GodGiftList.GOD_GIFT_STONE_SKY:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_STONE_SKY_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_STONE_SKY_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_STONE_SKY_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_STONE_SKY_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_STONE_SKY_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_STONE_SKY_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_STONE_LIGHT:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_STONE_LIGHT_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_STONE_LIGHT_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_STONE_LIGHT_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_STONE_LIGHT_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_STONE_LIGHT_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_STONE_LIGHT_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_STONE_BLESS:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_STONE_BLESS_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_STONE_BLESS_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_STONE_BLESS_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_STONE_BLESS_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_STONE_BLESS_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_STONE_BLESS_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_STONE_STAR:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_STONE_STAR_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_STONE_STAR_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_STONE_STAR_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_STONE_STAR_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_STONE_STAR_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_STONE_STAR_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_STONE_WIND:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_STONE_WIND_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_STONE_WIND_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_STONE_WIND_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_STONE_WIND_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_STONE_WIND_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_STONE_WIND_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_STONE_DARK:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_STONE_DARK_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_STONE_DARK_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_STONE_DARK_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_STONE_DARK_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_STONE_DARK_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_STONE_DARK_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
			
		case GodGiftList.GOD_GIFT_OTHER_BONE:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_OTHER_BONE_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_OTHER_BONE_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_OTHER_BONE_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_OTHER_BONE_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_OTHER_BONE_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_OTHER_BONE_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_OTHER_DRY_SKIN:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_OTHER_TOOTH:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_OTHER_TOOTH_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_OTHER_TOOTH_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_OTHER_TOOTH_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_OTHER_TOOTH_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_OTHER_TOOTH_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_OTHER_TOOTH_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		case GodGiftList.GOD_GIFT_OTHER_FANGS:
			switch (cType)
			{
			case GlobatData.crystalType.CRYSTAL_RED:	return Rune.RuneGameList.RUNEG_OTHER_FANGS_RED;
			case GlobatData.crystalType.CRYSTAL_GREEN:	return Rune.RuneGameList.RUNEG_OTHER_FANGS_GREEN;
			case GlobatData.crystalType.CRYSTAL_PURPLE:	return Rune.RuneGameList.RUNEG_OTHER_FANGS_PURPLE;
			case GlobatData.crystalType.CRYSTAL_WHITE:	return Rune.RuneGameList.RUNEG_OTHER_FANGS_WHITE;
			case GlobatData.crystalType.CRYSTAL_YELLOW:	return Rune.RuneGameList.RUNEG_OTHER_FANGS_YELLOW;
			case GlobatData.crystalType.CRYSTAL_BLUE:	return Rune.RuneGameList.RUNEG_OTHER_FANGS_BLUE;
			}
			Debug.LogError("Invalid GodGiftList " + mID + " type " + cType);
			return Rune.RuneGameList.RUNE_GEM_NONE;
		}
		Debug.LogError("Invalid GodGiftList " + mID);
		return Rune.RuneGameList.RUNE_GEM_NONE;
	}
	
	/// <summary>
	/// Resolves the rune ID and then asks Rune.getBaseRune for the rune object. A null result is
	/// logged and still returned, so callers must check for null. A bad item or colour can produce
	/// two log entries: one from getGodGiftRuneID and one here.
	/// </summary>
	public static Rune getGodGiftRune(GodGiftList mID, GlobatData.crystalType cType)
	{
		Rune.RuneGameList myRune = getGodGiftRuneID (mID, cType);
		Rune ret = Rune.getBaseRune(myRune);
		if (ret == null)
		{
			Debug.LogError("Invalid GodGiftList " + mID);
		}
		return ret;
	}
	
	/// <summary>
	/// Picks the sound by comparing the value against the _START markers from highest to lowest, so
	/// the first check that passes decides. For example, 305 fails "&gt; 400" and passes "&gt;
	/// 300", giving the stone sound. GOD_GIFT_NONE (0) and the god range reach the final else. A
	/// value exactly equal to a marker lands in the family below it: 400 gets the stone sound.
	/// </summary>
	public static audio_manager.SoundList getGodGiftSound(GodGiftList mID)
	{
		audio_manager.SoundList ret = audio_manager.SoundList.godGift_god;
		if (mID > GodGiftList.GOD_GIFT_OTHER_START)
		{
			ret = audio_manager.SoundList.godGift_bone;
		}
		else if (mID > GodGiftList.GOD_GIFT_STONE_START)
		{
			ret = audio_manager.SoundList.godGift_stone;
		}
		else if (mID > GodGiftList.GOD_GIFT_EYE_START)
		{
			ret = audio_manager.SoundList.godGift_eye;
		}
		else
		{
			ret = audio_manager.SoundList.godGift_god;
		}
		
		// GOD_GIFT_ELDER (408) would pass "> 400" and get the bone sound, so this override runs
		// after the chain to put it back to the god sound.
		if (mID == GodGiftList.GOD_GIFT_ELDER)
		{
			ret = audio_manager.SoundList.godGift_god;
		}
		return ret;
	}
	
	/// <summary>
	/// Builds the localization key from the enum member's name. For example, GOD_GIFT_EYE_HUMAN
	/// looks up "GOD_GIFT_EYE_HUMAN_NAME", so renaming an enum member also changes its key.
	/// </summary>
	public static string getGodGiftName(GodGiftList mID)
	{
		return Localization.Get(mID + "_NAME");
	}
	/// <summary>
	/// Rolls a new random price on every call, so two calls for the same item can return different
	/// values. Callers that need a stable price must store the result.
	/// </summary>
	public static int getGodGiftPrice(GodGiftList mID)
	{
		switch(mID)
		{
		// God gifts and GOD_GIFT_ELDER use the top tier: 10000 plus a roll of up to 16 steps of
		// 500.
		case GodGiftList.GOD_GIFT_ELDER:
		case GodGiftList.GOD_GIFT_GOD_RED:			
		case GodGiftList.GOD_GIFT_GOD_GREEN:				
		case GodGiftList.GOD_GIFT_GOD_PURPLE:			
		case GodGiftList.GOD_GIFT_GOD_WHITE:				
		case GodGiftList.GOD_GIFT_GOD_YELLOW:							
		case GodGiftList.GOD_GIFT_GOD_BLUE:			        return GOD_GIFT_PRICE_TIER_05 + GlobatData.rndValue (0, GOD_GIFT_PRICE_TIER_05_RANGE) * GOD_GIFT_PRICE_TIER_RANGE_UINT;
			
		// GOD_GIFT_EYE_HUMAN has its own return, but the formula is the same tier 04 formula used
		// by the four cases below it.
		case GodGiftList.GOD_GIFT_EYE_HUMAN:		    return GOD_GIFT_PRICE_TIER_04 + GlobatData.rndValue (0, GOD_GIFT_PRICE_TIER_04_RANGE) * GOD_GIFT_PRICE_TIER_RANGE_UINT;		
		case GodGiftList.GOD_GIFT_EYE_OUTSIDER:		    
		case GodGiftList.GOD_GIFT_EYE_YINYANG:	
		case GodGiftList.GOD_GIFT_EYE_BEAST:		    
		case GodGiftList.GOD_GIFT_EYE_MAGIC:		    return GOD_GIFT_PRICE_TIER_04 + GlobatData.rndValue (0, GOD_GIFT_PRICE_TIER_04_RANGE) * GOD_GIFT_PRICE_TIER_RANGE_UINT;	
					
		case GodGiftList.GOD_GIFT_STONE_SKY:		    
		case GodGiftList.GOD_GIFT_STONE_LIGHT:		    
		case GodGiftList.GOD_GIFT_STONE_BLESS:		    
		case GodGiftList.GOD_GIFT_STONE_STAR:		    
		case GodGiftList.GOD_GIFT_STONE_DARK:		    return GOD_GIFT_PRICE_TIER_03 + GlobatData.rndValue (0, GOD_GIFT_PRICE_TIER_03_RANGE) * GOD_GIFT_PRICE_TIER_RANGE_UINT;		
		
		// These two eyes and the wind stone are priced at tier 02, below their family mates in the
		// cases above.
		case GodGiftList.GOD_GIFT_EYE_EVIL:			
		case GodGiftList.GOD_GIFT_EYE_PUPIL:			
		case GodGiftList.GOD_GIFT_STONE_WIND:		    return GOD_GIFT_PRICE_TIER_02 + GlobatData.rndValue (0, GOD_GIFT_PRICE_TIER_02_RANGE) * GOD_GIFT_PRICE_TIER_RANGE_UINT;	
		
		case GodGiftList.GOD_GIFT_OTHER_BONE:		    
		case GodGiftList.GOD_GIFT_OTHER_DRY_SKIN:	    
		case GodGiftList.GOD_GIFT_OTHER_TOOTH:		    
		case GodGiftList.GOD_GIFT_OTHER_FANGS:		    return GOD_GIFT_PRICE_TIER_01 + GlobatData.rndValue (0, GOD_GIFT_PRICE_TIER_01_RANGE) * GOD_GIFT_PRICE_TIER_RANGE_UINT;		
		}
		// Anything not listed is logged and gets the tier 05 base, 10000, with no random roll.
		// This includes GOD_GIFT_NONE, ET_SAVE_SYMBOL and the sentinels.
		Debug.LogError("getGodGiftPrice: " + mID);
		return GOD_GIFT_PRICE_TIER_05;
	}

	/// <summary>
	/// Builds the list of every eye, stone and other item by walking each family from its _START +
	/// 1 up to its _END (exclusive). That gives 7 + 6 + 4 = 17 entries, and one is picked through
	/// rndValue. God gifts and GOD_GIFT_ELDER are never candidates. Holdings are not checked here,
	/// unlike getFreeGodGift.
	/// </summary>
	public static GodGiftList getETMissionGodGift ()
	{
		List<GodGiftList> mGift = new List<GodGiftList>();
		GodGiftList gID = GodGiftList.GOD_GIFT_GOD_START;
		
		gID = GodGiftList.GOD_GIFT_EYE_START;
		// The pre-increment in the initializer skips the _START sentinel, and the < _END test
		// stops before the closing sentinel.
		for(gID++; gID<GodGiftList.GOD_GIFT_EYE_END; gID++)
		{
			mGift.Add (gID);
		}
		
		gID = GodGiftList.GOD_GIFT_STONE_START;
		for(gID++; gID<GodGiftList.GOD_GIFT_STONE_END; gID++)
		{
			mGift.Add (gID);
		}
		
		gID = GodGiftList.GOD_GIFT_OTHER_START;
		for(gID++; gID<GodGiftList.GOD_GIFT_OTHER_END; gID++)
		{
			mGift.Add (gID);
		}
		// The index range is 0 to Count-1. This stays within the list only if rndValue returns
		// values within the bounds it is given.
		return mGift[GlobatData.rndValue(0, mGift.Count-1)];
	}
	
	/// <summary>
	/// Total held = the per-item count stored in GlobatData plus one for each of the six player
	/// slots (uid 1 to 6) holding this item. For example, a stored count of 4 plus two slots
	/// holding it gives 6.
	/// </summary>
	public static int checkTotalGodGiftCount (GodGiftList myGodGiftID)
	{
		int myPlayerPartnerCount = 0;
		// The loop starts at 1 and includes 6, so slot 0 is never read.
		for (uint uid = 1; uid <= 6; ++uid)
		{
			if (GlobatData.getPlayerGodGift(uid) == myGodGiftID)
			{
				myPlayerPartnerCount ++;
			}
		}
		return GlobatData.getGodGiftCount(myGodGiftID) + myPlayerPartnerCount;
	}
	
	/// <summary>
	/// Capped at 10, the tier 04 range constant. A total of 10 or more counts as maxed, and that
	/// item is then skipped by getFreeGodGift and getAvailibleGodGiftLoot.
	/// </summary>
	public static bool checkHasMaxNumberGodGift (GodGiftList myGodGiftID)
	{
		if (checkTotalGodGiftCount(myGodGiftID) >= GOD_GIFT_PRICE_TIER_04_RANGE)
		{
			return true;
		}
		return false;
	}
	
    /// <summary>
    /// Deterministic, not random: it returns the first entry in the fixed eye → stone → other order
    /// that is under the cap, is not filterID, and is not already marked as looted in GlobatData.
    /// If every entry fails, it returns GOD_GIFT_NONE. Passing GOD_GIFT_NONE as filterID excludes
    /// nothing, since that value is not in the array.
    /// </summary>
    public static GodGiftList getFreeGodGift(GodGiftList filterID)
	{
		// Holds the same 17 items that getETMissionGodGift derives from the enum ranges, but in a
		// hand-written array. An item added to the enum must also be added here, and the array
		// order sets the priority.
		GodGiftList[] mGift = {
			GodGiftList.GOD_GIFT_EYE_HUMAN,		            //201人類
			GodGiftList.GOD_GIFT_EYE_OUTSIDER,	            //202異眼
			GodGiftList.GOD_GIFT_EYE_YINYANG,		        //203眼陰之陽
			GodGiftList.GOD_GIFT_EYE_EVIL,		            //204惡德知眼
			GodGiftList.GOD_GIFT_EYE_PUPIL,		            //205瞳眼
			GodGiftList.GOD_GIFT_EYE_BEAST,		            //206獸之眼
			GodGiftList.GOD_GIFT_EYE_MAGIC,		            //207魔物之眼
			GodGiftList.GOD_GIFT_STONE_SKY,		            //301天曉之石
			GodGiftList.GOD_GIFT_STONE_LIGHT,		        //302光律之石
			GodGiftList.GOD_GIFT_STONE_BLESS,		        //303助佑之石
			GodGiftList.GOD_GIFT_STONE_STAR,		        //304星斑之石
			GodGiftList.GOD_GIFT_STONE_WIND,		        //305風化之石
			GodGiftList.GOD_GIFT_STONE_DARK,		        //306暗晴之石
			GodGiftList.GOD_GIFT_OTHER_BONE,		        //401小碎骨
			GodGiftList.GOD_GIFT_OTHER_DRY_SKIN,	        //402乾皮屑
			GodGiftList.GOD_GIFT_OTHER_TOOTH,		        //403尖牙
			GodGiftList.GOD_GIFT_OTHER_FANGS,		        //404獸齒
		};
		foreach (GodGiftList viableGiftID in mGift)
		{
			// The conditions are combined with &&, so the looted check runs only for items that
			// are under the cap and differ from filterID.
			if (checkHasMaxNumberGodGift(viableGiftID) == false && viableGiftID != filterID && GlobatData.checkHaveLootGodGift(viableGiftID)== false)
			{
				return viableGiftID;
			}
		}
		return GodGiftList.GOD_GIFT_NONE;
	}
    /// <summary>
    /// True only when the rune is a god rune whose crystal colour matches its own god colour, and
    /// that colour matches the index returned by getPlayerGod. The index-to-colour pairing used
    /// here is 0 red, 1 green, 2 blue, 3 yellow, 4 white, 5 purple. This differs from the enum
    /// order, so for example a player god of 2 matches only RUNEG_GOD_BLUE_BLUE. Any other rune,
    /// including the elder runes, returns false.
    /// </summary>
    public static bool checkGodColorMatchGift(Rune.RuneGameList rID)
    {
        if (rID == Rune.RuneGameList.RUNEG_GOD_RED_RED && GlobatData.getPlayerGod() == 0)
        {
            return true;
        }
        if (rID == Rune.RuneGameList.RUNEG_GOD_GREEN_GREEN && GlobatData.getPlayerGod() == 1)
        {
            return true;
        }
        if (rID == Rune.RuneGameList.RUNEG_GOD_PURPLE_PURPLE && GlobatData.getPlayerGod() == 5)
        {
            return true;
        }
        if (rID == Rune.RuneGameList.RUNEG_GOD_WHITE_WHITE && GlobatData.getPlayerGod() == 4)
        {
            return true;
        }
        if (rID == Rune.RuneGameList.RUNEG_GOD_YELLOW_YELLOW && GlobatData.getPlayerGod() == 3)
        {
            return true;
        }
        if (rID == Rune.RuneGameList.RUNEG_GOD_BLUE_BLUE && GlobatData.getPlayerGod() == 2)
        {
            return true;
        }
        return false;
    }
	/// <summary>
	/// Collects the six god gifts that are still under the cap and picks one through rndValue.
	/// GOD_GIFT_ELDER is never offered. If all six are capped, the list is empty and GOD_GIFT_NONE
	/// is returned before any index is rolled.
	/// </summary>
	public static GodGiftList getAvailibleGodGiftLoot()
	{
		List<GodGiftList> mGift = new List<GodGiftList>();
		// The list is built in the order red, blue, green, purple, white, yellow. Which gift a
		// given roll selects depends on this order and on which earlier entries were skipped.
		if (checkHasMaxNumberGodGift(GodGiftList.GOD_GIFT_GOD_RED) == false)
		{
			mGift.Add (GodGiftList.GOD_GIFT_GOD_RED);
		}
		if (checkHasMaxNumberGodGift(GodGiftList.GOD_GIFT_GOD_BLUE) == false)
		{
			mGift.Add (GodGiftList.GOD_GIFT_GOD_BLUE);
		}
		if (checkHasMaxNumberGodGift(GodGiftList.GOD_GIFT_GOD_GREEN) == false)
		{
			mGift.Add (GodGiftList.GOD_GIFT_GOD_GREEN);
		}
		if (checkHasMaxNumberGodGift(GodGiftList.GOD_GIFT_GOD_PURPLE) == false)
		{
			mGift.Add (GodGiftList.GOD_GIFT_GOD_PURPLE);
		}
		if (checkHasMaxNumberGodGift(GodGiftList.GOD_GIFT_GOD_WHITE) == false)
		{
			mGift.Add (GodGiftList.GOD_GIFT_GOD_WHITE);
		}
		if (checkHasMaxNumberGodGift(GodGiftList.GOD_GIFT_GOD_YELLOW) == false)
		{
			mGift.Add (GodGiftList.GOD_GIFT_GOD_YELLOW);
		}
		// Without this guard, Count-1 would be -1 and the list index below would have no valid
		// entry.
		if (mGift.Count == 0)
		{
			return GodGiftList.GOD_GIFT_NONE;
		}
		return mGift[GlobatData.rndValue(0, mGift.Count-1)];
	}
	/// <summary>
	/// Returns a crystal colour only for the six god gifts. Every other value, including
	/// GOD_GIFT_ELDER and GOD_GIFT_NONE, falls to the default and gets CRYSTAL_RED without any log,
	/// so a red result does not prove the input was the red god gift.
	/// </summary>
	public static GlobatData.crystalType getGodGiftColor(GodGiftList gID)
	{
		switch (gID)
		{
		case GodGiftList.GOD_GIFT_GOD_RED:			return GlobatData.crystalType.CRYSTAL_RED;
		case GodGiftList.GOD_GIFT_GOD_GREEN:		return GlobatData.crystalType.CRYSTAL_GREEN;
		case GodGiftList.GOD_GIFT_GOD_PURPLE:		return GlobatData.crystalType.CRYSTAL_PURPLE;
		case GodGiftList.GOD_GIFT_GOD_WHITE:		return GlobatData.crystalType.CRYSTAL_WHITE;
		case GodGiftList.GOD_GIFT_GOD_YELLOW:		return GlobatData.crystalType.CRYSTAL_YELLOW;
		case GodGiftList.GOD_GIFT_GOD_BLUE:			return GlobatData.crystalType.CRYSTAL_BLUE;
		default:	return GlobatData.crystalType.CRYSTAL_RED;
		}		
	}
}
