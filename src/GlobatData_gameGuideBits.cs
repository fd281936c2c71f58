/*
 * Keeps one-shot guide and unlock flags as single bits in eight integer slots of
 * EncryptedPlayerPrefs, one for each key from GANE_GUIDE_SWITCH_05 to GANE_GUIDE_SWITCH_12. Each
 * slot has a Set, a Clr and a Chk method, and each method maps a GameGuideList value to a bit
 * position from 0 to 7 through a switch, so a key carries at most eight flags. Set and Clr read
 * the stored int, change one bit and write the whole int back, while Chk only reads and masks.
 * None of these methods changes bits 8 to 31 of any stored int. The one link between slots is that
 * setting the slot 06 glory accessory flag also sets a flag in slot 05.
 */
using UnityEngine;

public partial class GlobatData {

	/// <summary>
	/// Turns on the given guide's bit in slot 05 by OR-ing its mask into the stored value. Calling
	/// it again for a bit that is already on changes nothing, but the key is still rewritten.
	/// </summary>
	public static void SetGameGuide05Bit( GameGuideList guide ) {
		// Reads the current flags first so the other seven bits survive the write below. Writing
		// only the new mask would wipe them.
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_05 );
		switch ( guide ) {
		case GameGuideList.BANSHEE_BOSS_INFO:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BANSHEE_STAGE_INFO:
			guideVal |= 1 << 1;
			break;
		case GameGuideList.BANSHEE_DIAMOND_01:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BANSHEE_DIAMOND_02:
			// Worked example: a stored value of 5 (bits 0 and 2) with BANSHEE_DIAMOND_02 becomes 5
			// | 8 = 13.
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_05_RAVEN_DIE_TRIGGER:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_05_RAVEN_DIE_FINISH:
			guideVal |= 1 << 5;
			break;
		case GameGuideList.BIT_05_NEW_ACC_SET_GLORY_CHECK:
			guideVal |= 1 << 6;
			break;
		case GameGuideList.BIT_05_RUNE_CIRCLE_MONSTER_APPEAR:
			guideVal |= 1 << 7;
			break;
		}
		// This write runs for every input, so a guide with no case here stores the value back
		// unchanged rather than skipping the write.
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_05, guideVal );
	}

	/// <summary>
	/// Turns off the guide's bit in slot 05 by AND-ing with the inverted mask, leaving every other
	/// bit as it was read.
	/// </summary>
	public static void ClrGameGuide05Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_05 );
		switch ( guide ) {
		case GameGuideList.BANSHEE_BOSS_INFO:
			// Worked example: ~(1 << 0) is all ones except bit 0, so a stored 13 becomes 13 & ~1 =
			// 12. Clearing a bit that is already clear leaves the value as it was.
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BANSHEE_STAGE_INFO:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BANSHEE_DIAMOND_01:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BANSHEE_DIAMOND_02:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_05_RAVEN_DIE_TRIGGER:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_05_RAVEN_DIE_FINISH:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_05_NEW_ACC_SET_GLORY_CHECK:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_05_RUNE_CIRCLE_MONSTER_APPEAR:
			guideVal &= ~( 1 << 7 );
			break;
		}
		// Writes back even when no case matched, which stores the same value again.
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_05, guideVal );
	}

	/// <summary>
	/// Reports whether the guide's bit is on in slot 05, reading the key without writing it.
	/// </summary>
	public static bool ChkGameGuide05Bit( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_05 );
		switch ( guide ) {
		case GameGuideList.BANSHEE_BOSS_INFO:
			// Masking reduces guideVal to either 0 or the bit's own value. For example, a stored
			// 12 with BANSHEE_STAGE_INFO gives 12 & 2 = 0, so the result is false.
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BANSHEE_STAGE_INFO:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BANSHEE_DIAMOND_01:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BANSHEE_DIAMOND_02:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_05_RAVEN_DIE_TRIGGER:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_05_RAVEN_DIE_FINISH:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_05_NEW_ACC_SET_GLORY_CHECK:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_05_RUNE_CIRCLE_MONSTER_APPEAR:
			guideVal &= ( 1 << 7 );
			break;
		}
		// Callers should pass one of the eight guides listed above. A guide with no case leaves
		// guideVal whole, so the result then shows only whether the stored value is nonzero at
		// all.
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns on one of eight guide bits in slot 06, using the same read, OR and write steps as slot
	/// 05.
	/// </summary>
	public static void SetGameGuide06Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_06 );
		switch ( guide ) {
		case GameGuideList.BIT_06_SKIN_WIZARD_COMPASS:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BIT_06_SKIN_WIZARD_POINTER:
			guideVal |= 1 << 1;
			break;
		case GameGuideList.BIT_06_SKIN_ELEGANT_COMPASS:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BIT_06_SKIN_ELEGANT_POINTER:
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_06_SKIN_QUAINT_COMPASS:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_06_SKIN_QUAINT_POINTER:
			guideVal |= 1 << 5;
			break;
		case GameGuideList.BIT_06_SKIN_ACC_01_GLORY:
			// Bit 6 has value 64, so a stored 0 becomes 64 for BIT_06_SKIN_ACC_01_GLORY.
			guideVal |= 1 << 6;
			// This guide also raises BIT_05_NEW_ACC_SET_GLORY_CHECK in slot 05. That call reads
			// and writes its own key and returns before slot 06 is written below, and guideVal
			// here has already been read from slot 06, so the two updates do not mix.
			SetGameGuide05Bit ( GameGuideList.BIT_05_NEW_ACC_SET_GLORY_CHECK );
			break;
		case GameGuideList.BIT_06_MEMORY_SEEKER_MAP:
			guideVal |= 1 << 7;
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_06, guideVal );
	}
	
	/// <summary>
	/// Turns off one slot 06 bit. Clearing BIT_06_SKIN_ACC_01_GLORY here does not clear the slot 05
	/// flag that SetGameGuide06Bit raised with it; that flag stays set unless ClrGameGuide05Bit is
	/// called.
	/// </summary>
	public static void ClrGameGuide06Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_06 );
		switch ( guide ) {
		case GameGuideList.BIT_06_SKIN_WIZARD_COMPASS:
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BIT_06_SKIN_WIZARD_POINTER:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BIT_06_SKIN_ELEGANT_COMPASS:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BIT_06_SKIN_ELEGANT_POINTER:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_06_SKIN_QUAINT_COMPASS:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_06_SKIN_QUAINT_POINTER:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_06_SKIN_ACC_01_GLORY:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_06_MEMORY_SEEKER_MAP:
			guideVal &= ~( 1 << 7 );
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_06, guideVal );
	}
	
	/// <summary>
	/// Checks a single slot 06 bit and never reads slot 05, so the linked glory check flag is only
	/// reported by ChkGameGuide05Bit.
	/// </summary>
	public static bool ChkGameGuide06Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_06 );
		switch ( guide ) {
		case GameGuideList.BIT_06_SKIN_WIZARD_COMPASS:
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BIT_06_SKIN_WIZARD_POINTER:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BIT_06_SKIN_ELEGANT_COMPASS:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BIT_06_SKIN_ELEGANT_POINTER:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_06_SKIN_QUAINT_COMPASS:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_06_SKIN_QUAINT_POINTER:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_06_SKIN_ACC_01_GLORY:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_06_MEMORY_SEEKER_MAP:
			guideVal &= ( 1 << 7 );
			break;
		}
		// Zero means the bit is off. Any nonzero remainder, which for a listed guide can only be
		// the mask itself, means on.
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns on a slot 07 bit. The six sigil skins use bits 0 to 5 and the two press hints use bits
	/// 6 and 7.
	/// </summary>
	public static void SetGameGuide07Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_07 );
		switch ( guide ) {
		case GameGuideList.BIT_07_SKIN_SIGIL_DISCERNMENT:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_GORGEOUS:
			guideVal |= 1 << 1;
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_CHAOS:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_CALM:
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_PROMISE:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_QUAINT:
			guideVal |= 1 << 5;
			break;
		case GameGuideList.BIT_07_PRESS_SKILL_HINT:
			guideVal |= 1 << 6;
			break;
		case GameGuideList.BIT_07_PRESS_MONSTER_SKILL_HINT:
			// Bit 7 is the highest bit used, with value 128, so all eight slot 07 flags together
			// make 255 in the low byte.
			guideVal |= 1 << 7;
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_07, guideVal );
	}
	
	/// <summary>
	/// Clears one slot 07 bit. The other 31 bits of the stored int, including the unused high ones,
	/// pass through the AND unchanged.
	/// </summary>
	public static void ClrGameGuide07Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_07 );
		switch ( guide ) {
		case GameGuideList.BIT_07_SKIN_SIGIL_DISCERNMENT:
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_GORGEOUS:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_CHAOS:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_CALM:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_PROMISE:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_QUAINT:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_07_PRESS_SKILL_HINT:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_07_PRESS_MONSTER_SKILL_HINT:
			guideVal &= ~( 1 << 7 );
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_07, guideVal );
	}
	
	/// <summary>
	/// Returns whether a slot 07 bit is on, using the same mask and zero-compare steps as the other
	/// Chk methods.
	/// </summary>
	public static bool ChkGameGuide07Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_07 );
		switch ( guide ) {
		case GameGuideList.BIT_07_SKIN_SIGIL_DISCERNMENT:
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_GORGEOUS:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_CHAOS:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_CALM:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_PROMISE:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_07_SKIN_SIGIL_QUAINT:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_07_PRESS_SKILL_HINT:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_07_PRESS_MONSTER_SKILL_HINT:
			guideVal &= ( 1 << 7 );
			break;
		}
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns on a slot 08 bit. The two new accessory set checks sit at bits 0 and 1 and the
	/// matching accessory skins at bits 2 and 3, and nothing here links them the way slot 06 links
	/// to slot 05.
	/// </summary>
	public static void SetGameGuide08Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_08 );
		switch ( guide ) {
		case GameGuideList.BIT_08_NEW_ACC_SET_ANCIENT_CHECK:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BIT_08_NEW_ACC_SET_GRANDMASTER_CHECK:
			guideVal |= 1 << 1;
			break;
		// Worked example: BIT_08_SKIN_ACC_02_ANCIENT is 1 << 2 = 4, so a stored 3 becomes 7.
		case GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER:
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_08_RUNE_CIRCLE2_MONSTER_APPEAR:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_08_RUNE_LIST_SUMMARY:
			guideVal |= 1 << 5;
			break;
		case GameGuideList.BIT_08_SKIN_PACKAGE_Conqueror:
			guideVal |= 1 << 6;
			break;
		case GameGuideList.BIT_08_SKIN_PACKAGE_Omniscient:
			guideVal |= 1 << 7;
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_08, guideVal );
	}
	
	/// <summary>
	/// Clears one slot 08 bit without touching bits set for other guides. Bits hold no count, so
	/// setting a bit twice and clearing it once leaves it off.
	/// </summary>
	public static void ClrGameGuide08Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_08 );
		switch ( guide ) {
		case GameGuideList.BIT_08_NEW_ACC_SET_ANCIENT_CHECK:
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BIT_08_NEW_ACC_SET_GRANDMASTER_CHECK:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_08_RUNE_CIRCLE2_MONSTER_APPEAR:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_08_RUNE_LIST_SUMMARY:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_08_SKIN_PACKAGE_Conqueror:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_08_SKIN_PACKAGE_Omniscient:
			guideVal &= ~( 1 << 7 );
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_08, guideVal );
	}
	
	/// <summary>
	/// Reads slot 08 and reports one bit, with no effect on storage.
	/// </summary>
	public static bool ChkGameGuide08Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_08 );
		switch ( guide ) {
		case GameGuideList.BIT_08_NEW_ACC_SET_ANCIENT_CHECK:
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BIT_08_NEW_ACC_SET_GRANDMASTER_CHECK:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_08_RUNE_CIRCLE2_MONSTER_APPEAR:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_08_RUNE_LIST_SUMMARY:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_08_SKIN_PACKAGE_Conqueror:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_08_SKIN_PACKAGE_Omniscient:
			guideVal &= ( 1 << 7 );
			break;
		}
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns on a slot 09 bit: six compass skins use bits 0 to 5 and two accessory skins use bits 6
	/// and 7.
	/// </summary>
	public static void SetGameGuide09Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_09 );
		switch ( guide ) {
		case GameGuideList.BIT_09_SKIN_STARLIGHT_COMPASS:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BIT_09_SKIN_FEATHER_COMPASS:
			guideVal |= 1 << 1;
			break;
		case GameGuideList.BIT_09_SKIN_CLAW_COMPASS:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BIT_09_SKIN_HAWKEYE_COMPASS:
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_09_SKIN_SKULL_COMPASS:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS:
			guideVal |= 1 << 5;
			break;
		case GameGuideList.BIT_09_SKIN_ACC_04_Hegemony:
			guideVal |= 1 << 6;
			break;
		case GameGuideList.BIT_09_SKIN_ACC_05_Mystic:
			// Bit 7 adds 128, so a slot with all eight flags on reads 255 in its low byte.
			guideVal |= 1 << 7;
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_09, guideVal );
	}
	
	/// <summary>
	/// Clears a slot 09 bit. For example, a stored 192 (bits 6 and 7) with
	/// BIT_09_SKIN_ACC_04_Hegemony gives 192 &amp; ~64 = 128.
	/// </summary>
	public static void ClrGameGuide09Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_09 );
		switch ( guide ) {
		case GameGuideList.BIT_09_SKIN_STARLIGHT_COMPASS:
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BIT_09_SKIN_FEATHER_COMPASS:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BIT_09_SKIN_CLAW_COMPASS:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BIT_09_SKIN_HAWKEYE_COMPASS:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_09_SKIN_SKULL_COMPASS:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_09_SKIN_ACC_04_Hegemony:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_09_SKIN_ACC_05_Mystic:
			guideVal &= ~( 1 << 7 );
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_09, guideVal );
	}
	
	/// <summary>
	/// Reports one slot 09 bit. The mask depends only on the enum value, and a slot 09 value
	/// appears in no other slot's switch, so it must be checked here and not through another slot's
	/// Chk method.
	/// </summary>
	public static bool ChkGameGuide09Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_09 );
		switch ( guide ) {
		case GameGuideList.BIT_09_SKIN_STARLIGHT_COMPASS:
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BIT_09_SKIN_FEATHER_COMPASS:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BIT_09_SKIN_CLAW_COMPASS:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BIT_09_SKIN_HAWKEYE_COMPASS:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_09_SKIN_SKULL_COMPASS:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_09_SKIN_ACC_04_Hegemony:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_09_SKIN_ACC_05_Mystic:
			guideVal &= ( 1 << 7 );
			break;
		}
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns on a slot 10 bit. The six pointer skins use the same bit positions as the compass
	/// skins in slot 09, followed by two sigil skins at bits 6 and 7.
	/// </summary>
	public static void SetGameGuide10Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_10 );
		switch ( guide ) {
		case GameGuideList.BIT_10_SKIN_STARLIGHT_POINTER:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BIT_10_SKIN_FEATHER_POINTER:
			guideVal |= 1 << 1;
			break;
		case GameGuideList.BIT_10_SKIN_CLAW_POINTER:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BIT_10_SKIN_HAWKEYE_POINTER:
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_10_SKIN_SKULL_POINTER:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_10_SKIN_SALAMANDER_POINTER:
			guideVal |= 1 << 5;
			break;
		case GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER:
			guideVal |= 1 << 6;
			break;
		case GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY:
			guideVal |= 1 << 7;
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_10, guideVal );
	}
	
	/// <summary>
	/// Clears one slot 10 bit with the inverted mask, keeping the rest of the stored value.
	/// </summary>
	public static void ClrGameGuide10Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_10 );
		switch ( guide ) {
		case GameGuideList.BIT_10_SKIN_STARLIGHT_POINTER:
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BIT_10_SKIN_FEATHER_POINTER:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BIT_10_SKIN_CLAW_POINTER:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BIT_10_SKIN_HAWKEYE_POINTER:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_10_SKIN_SKULL_POINTER:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_10_SKIN_SALAMANDER_POINTER:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY:
			guideVal &= ~( 1 << 7 );
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_10, guideVal );
	}
	
	/// <summary>
	/// Returns whether a slot 10 bit is on, without writing the key.
	/// </summary>
	public static bool ChkGameGuide10Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_10 );
		switch ( guide ) {
		case GameGuideList.BIT_10_SKIN_STARLIGHT_POINTER:
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BIT_10_SKIN_FEATHER_POINTER:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BIT_10_SKIN_CLAW_POINTER:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BIT_10_SKIN_HAWKEYE_POINTER:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_10_SKIN_SKULL_POINTER:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_10_SKIN_SALAMANDER_POINTER:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY:
			guideVal &= ( 1 << 7 );
			break;
		}
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns on a slot 11 bit. Like every Set method, it reads the key fresh on each call, so two
	/// calls in a row each see the other's write.
	/// </summary>
	public static void SetGameGuide11Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_11 );
		switch ( guide ) {
		case GameGuideList.BIT_11_RUNE_CIRCLE3_MONSTER_APPEAR:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BIT_11_D10H2_EVENT:
			guideVal |= 1 << 1;
			break;
		case GameGuideList.BIT_11_D10H2_DIAMOND:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BIT_11_D10H4_ELDER_GOD_GIFT:
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_11_D10H4_LICH:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_11_D10H4_DIAMOND:
			guideVal |= 1 << 5;
			break;
		case GameGuideList.BIT_11_FINAL_CAVE:
			guideVal |= 1 << 6;
			break;
		case GameGuideList.BIT_11_FIRST_ENTER_FINAL_CAVE:
			// BIT_11_FIRST_ENTER_FINAL_CAVE at bit 7 is separate from BIT_11_FINAL_CAVE at bit 6,
			// so setting one does not set the other.
			guideVal |= 1 << 7;
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_11, guideVal );
	}
	
	/// <summary>
	/// Clears one slot 11 bit and writes the value back even if no case matched.
	/// </summary>
	public static void ClrGameGuide11Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_11 );
		switch ( guide ) {
		case GameGuideList.BIT_11_RUNE_CIRCLE3_MONSTER_APPEAR:
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BIT_11_D10H2_EVENT:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BIT_11_D10H2_DIAMOND:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BIT_11_D10H4_ELDER_GOD_GIFT:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_11_D10H4_LICH:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_11_D10H4_DIAMOND:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_11_FINAL_CAVE:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_11_FIRST_ENTER_FINAL_CAVE:
			guideVal &= ~( 1 << 7 );
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_11, guideVal );
	}
	
	/// <summary>
	/// Returns whether a slot 11 bit is on, without writing the key.
	/// </summary>
	public static bool ChkGameGuide11Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_11 );
		switch ( guide ) {
		case GameGuideList.BIT_11_RUNE_CIRCLE3_MONSTER_APPEAR:
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BIT_11_D10H2_EVENT:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BIT_11_D10H2_DIAMOND:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BIT_11_D10H4_ELDER_GOD_GIFT:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_11_D10H4_LICH:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_11_D10H4_DIAMOND:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_11_FINAL_CAVE:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_11_FIRST_ENTER_FINAL_CAVE:
			guideVal &= ( 1 << 7 );
			break;
		}
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns on a slot 12 bit, the last slot handled by these methods.
	/// </summary>
	public static void SetGameGuide12Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_12 );
		switch ( guide ) {
		case GameGuideList.BIT_12_DEFEAT_AJORAH:
			guideVal |= 1 << 0;
			break;
		case GameGuideList.BIT_12_D11S2_STORY:
			guideVal |= 1 << 1;
			break;
		case GameGuideList.BIT_12_D11S3_STORY:
			guideVal |= 1 << 2;
			break;
		case GameGuideList.BIT_12_D11S4_STORY:
			guideVal |= 1 << 3;
			break;
		case GameGuideList.BIT_12_POTION_UI:
			guideVal |= 1 << 4;
			break;
		case GameGuideList.BIT_12_NEW_ACC:
			guideVal |= 1 << 5;
			break;
		// BIT_12_EMPTY_07 maps to bit 6 (value 64) and BIT_12_EMPTY_08 to bit 7 (value 128), the
		// same way as every other listed guide.
		case GameGuideList.BIT_12_EMPTY_07:
			guideVal |= 1 << 6;
			break;
		case GameGuideList.BIT_12_EMPTY_08:
			guideVal |= 1 << 7;
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_12, guideVal );
	}
	
	/// <summary>
	/// Clears a slot 12 bit. For example, a stored 48 (bits 4 and 5) with BIT_12_NEW_ACC gives 48
	/// &amp; ~32 = 16.
	/// </summary>
	public static void ClrGameGuide12Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_12 );
		switch ( guide ) {
		case GameGuideList.BIT_12_DEFEAT_AJORAH:
			guideVal &= ~( 1 << 0 );
			break;
		case GameGuideList.BIT_12_D11S2_STORY:
			guideVal &= ~( 1 << 1 );
			break;
		case GameGuideList.BIT_12_D11S3_STORY:
			guideVal &= ~( 1 << 2 );
			break;
		case GameGuideList.BIT_12_D11S4_STORY:
			guideVal &= ~( 1 << 3 );
			break;
		case GameGuideList.BIT_12_POTION_UI:
			guideVal &= ~( 1 << 4 );
			break;
		case GameGuideList.BIT_12_NEW_ACC:
			guideVal &= ~( 1 << 5 );
			break;
		case GameGuideList.BIT_12_EMPTY_07:
			guideVal &= ~( 1 << 6 );
			break;
		case GameGuideList.BIT_12_EMPTY_08:
			guideVal &= ~( 1 << 7 );
			break;
		}
		EncryptedPlayerPrefs.SetInt ( GANE_GUIDE_SWITCH_12, guideVal );
	}
	
	/// <summary>
	/// Returns whether a slot 12 bit is on, reading the key without writing it.
	/// </summary>
	public static bool ChkGameGuide12Bit ( GameGuideList guide ) {
		int guideVal = EncryptedPlayerPrefs.GetInt ( GANE_GUIDE_SWITCH_12 );
		switch ( guide ) {
		case GameGuideList.BIT_12_DEFEAT_AJORAH:
			guideVal &= ( 1 << 0 );
			break;
		case GameGuideList.BIT_12_D11S2_STORY:
			guideVal &= ( 1 << 1 );
			break;
		case GameGuideList.BIT_12_D11S3_STORY:
			guideVal &= ( 1 << 2 );
			break;
		case GameGuideList.BIT_12_D11S4_STORY:
			guideVal &= ( 1 << 3 );
			break;
		case GameGuideList.BIT_12_POTION_UI:
			guideVal &= ( 1 << 4 );
			break;
		case GameGuideList.BIT_12_NEW_ACC:
			guideVal &= ( 1 << 5 );
			break;
		case GameGuideList.BIT_12_EMPTY_07:
			guideVal &= ( 1 << 6 );
			break;
		case GameGuideList.BIT_12_EMPTY_08:
			guideVal &= ( 1 << 7 );
			break;
		}
		// This is the same zero test as in the other slots, so an unlisted guide returns whether
		// slot 12 holds any bit at all.
		if ( guideVal == 0 ) {
			return false;
		}
		return true;
	}
}
