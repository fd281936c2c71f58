/*
 * Stores player progress as integers in EncryptedPlayerPrefs, each under a key chosen from the
 * game ID or enum passed in: rogue stage flags, arena statistics and packed god gift values. Rogue
 * records use one key per dungeon, and each of its five stages owns one bit, which
 * SetRogueRecordBit sets and ChkRogueRecordBit tests. Arena records are read, overwritten or added
 * to one statistic at a time, and the two high-score statistics are also reported to a GameCenter
 * leaderboard. Each god gift keeps one int that holds a count in its low bits and six colour
 * unlock flags in bits 8 to 13. The count and colour methods all read that int first and write it
 * back through setGodGiftValue, so each one keeps the other's bits.
 */
using UnityEngine;

public partial class GlobatData 
{	
	/// <summary>
	/// Marks one stage of a dungeon as recorded by setting that stage's bit in the dungeon's shared
	/// integer.
	/// </summary>
	public static void SetRogueRecordBit( DungeonList.dungeonID dID )
	{
		string tempKey = getRogueRecordDBString( dID );
		// IDs that map to no dungeon key leave storage untouched.
		if( tempKey.Length == 0 )
			return ;
		
		// Reads the current value first so bits already set by other stages of the same dungeon
		// are kept when the new bit is ORed in.
		int iDbVaule = EncryptedPlayerPrefs.GetInt( tempKey );
		
		//每個鬼頭用5bit來記錄 1(10111)
		
		Debug.Log( "SetRogueRecordBit: " + dID );
		
		// The stage number picks the bit, and the dungeon number is ignored here because it
		// already chose the key: S1 is 1, S2 is 2, S3 is 4, S4 is 8 and S5 is 16. For example, a
		// stored 3 (S1 and S2 done) becomes 19 after STAGE_ID_D4S5.
		switch( dID )
		{
			case DungeonList.dungeonID.STAGE_ID_D1S1 	:
			case DungeonList.dungeonID.STAGE_ID_D2S1 	:
			case DungeonList.dungeonID.STAGE_ID_D3S1 	:
			case DungeonList.dungeonID.STAGE_ID_D4S1 	:
			case DungeonList.dungeonID.STAGE_ID_D5S1 	:
			case DungeonList.dungeonID.STAGE_ID_D6S1 	:
			case DungeonList.dungeonID.STAGE_ID_D7S1 	:
			case DungeonList.dungeonID.STAGE_ID_D8S1 	:
			case DungeonList.dungeonID.STAGE_ID_D9S1 	:
			case DungeonList.dungeonID.STAGE_ID_D10S1 	:
				iDbVaule |= 1;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S2 	:
			case DungeonList.dungeonID.STAGE_ID_D2S2 	:
			case DungeonList.dungeonID.STAGE_ID_D3S2 	:
			case DungeonList.dungeonID.STAGE_ID_D4S2 	:
			case DungeonList.dungeonID.STAGE_ID_D5S2 	:
			case DungeonList.dungeonID.STAGE_ID_D6S2 	:
			case DungeonList.dungeonID.STAGE_ID_D7S2 	:
			case DungeonList.dungeonID.STAGE_ID_D8S2 	:
			case DungeonList.dungeonID.STAGE_ID_D9S2 	:
			case DungeonList.dungeonID.STAGE_ID_D10S2 	:
				iDbVaule |= 2;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S3 	:
			case DungeonList.dungeonID.STAGE_ID_D2S3 	:
			case DungeonList.dungeonID.STAGE_ID_D3S3 	:
			case DungeonList.dungeonID.STAGE_ID_D4S3 	:
			case DungeonList.dungeonID.STAGE_ID_D5S3 	:
			case DungeonList.dungeonID.STAGE_ID_D6S3 	:
			case DungeonList.dungeonID.STAGE_ID_D7S3 	:
			case DungeonList.dungeonID.STAGE_ID_D8S3 	:
			case DungeonList.dungeonID.STAGE_ID_D9S3 	:
			case DungeonList.dungeonID.STAGE_ID_D10S3 	:
				iDbVaule |= 4;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S4 	:
			case DungeonList.dungeonID.STAGE_ID_D2S4 	:
			case DungeonList.dungeonID.STAGE_ID_D3S4 	:
			case DungeonList.dungeonID.STAGE_ID_D4S4 	:
			case DungeonList.dungeonID.STAGE_ID_D5S4 	:
			case DungeonList.dungeonID.STAGE_ID_D6S4 	:
			case DungeonList.dungeonID.STAGE_ID_D7S4 	:
			case DungeonList.dungeonID.STAGE_ID_D8S4 	:
			case DungeonList.dungeonID.STAGE_ID_D9S4 	:
			case DungeonList.dungeonID.STAGE_ID_D10S4 	:
				iDbVaule |= 8;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S5 	:
			case DungeonList.dungeonID.STAGE_ID_D2S5 	:
			case DungeonList.dungeonID.STAGE_ID_D3S5 	:
			case DungeonList.dungeonID.STAGE_ID_D4S5 	:
			case DungeonList.dungeonID.STAGE_ID_D5S5 	:
			case DungeonList.dungeonID.STAGE_ID_D6S5 	:
			case DungeonList.dungeonID.STAGE_ID_D7S5 	:
			case DungeonList.dungeonID.STAGE_ID_D8S5 	:
			case DungeonList.dungeonID.STAGE_ID_D9S5 	:
			case DungeonList.dungeonID.STAGE_ID_D10S5 	:
				iDbVaule |= 16;
				break;
			default:
				Debug.Log( "Invalid SetRogueRecordBit " + dID );
				return ;
		}
		
		// ORing a bit that is already set gives the same value, so recording the same stage twice
		// changes nothing.
		EncryptedPlayerPrefs.SetInt( tempKey, iDbVaule );	
	}
	
	/// <summary>
	/// Reports whether a stage's bit is set in its dungeon's record, using the same bit table as
	/// SetRogueRecordBit; keep the two switches in step.
	/// </summary>
	public static bool ChkRogueRecordBit( DungeonList.dungeonID dID )
	{
		string tempKey = getRogueRecordDBString( dID );
		// An ID with no dungeon key counts as recorded and returns true.
		if( tempKey.Length == 0 )
			return true;
		
		// Stages of the first dungeon always report true without reading storage.
		if( dID == DungeonList.dungeonID.STAGE_ID_D1S1 || 
			dID == DungeonList.dungeonID.STAGE_ID_D1S2 || 
			dID == DungeonList.dungeonID.STAGE_ID_D1S3 || 
			dID == DungeonList.dungeonID.STAGE_ID_D1S4 || 
			dID == DungeonList.dungeonID.STAGE_ID_D1S5 )
		{
			return true;
		}
		
		int iDbVaule = EncryptedPlayerPrefs.GetInt( tempKey );
		
		// Masking with the stage's bit leaves either that bit or 0.
		switch( dID )
		{
			case DungeonList.dungeonID.STAGE_ID_D1S1 	:
			case DungeonList.dungeonID.STAGE_ID_D2S1 	:
			case DungeonList.dungeonID.STAGE_ID_D3S1 	:
			case DungeonList.dungeonID.STAGE_ID_D4S1 	:
			case DungeonList.dungeonID.STAGE_ID_D5S1 	:
			case DungeonList.dungeonID.STAGE_ID_D6S1 	:
			case DungeonList.dungeonID.STAGE_ID_D7S1 	:
			case DungeonList.dungeonID.STAGE_ID_D8S1 	:
			case DungeonList.dungeonID.STAGE_ID_D9S1 	:
			case DungeonList.dungeonID.STAGE_ID_D10S1 	:
				iDbVaule &= 1;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S2 	:
			case DungeonList.dungeonID.STAGE_ID_D2S2 	:
			case DungeonList.dungeonID.STAGE_ID_D3S2 	:
			case DungeonList.dungeonID.STAGE_ID_D4S2 	:
			case DungeonList.dungeonID.STAGE_ID_D5S2 	:
			case DungeonList.dungeonID.STAGE_ID_D6S2 	:
			case DungeonList.dungeonID.STAGE_ID_D7S2 	:
			case DungeonList.dungeonID.STAGE_ID_D8S2 	:
			case DungeonList.dungeonID.STAGE_ID_D9S2 	:
			case DungeonList.dungeonID.STAGE_ID_D10S2 	:
				iDbVaule &= 2;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S3 	:
			case DungeonList.dungeonID.STAGE_ID_D2S3 	:
			case DungeonList.dungeonID.STAGE_ID_D3S3 	:
			case DungeonList.dungeonID.STAGE_ID_D4S3 	:
			case DungeonList.dungeonID.STAGE_ID_D5S3 	:
			case DungeonList.dungeonID.STAGE_ID_D6S3 	:
			case DungeonList.dungeonID.STAGE_ID_D7S3 	:
			case DungeonList.dungeonID.STAGE_ID_D8S3 	:
			case DungeonList.dungeonID.STAGE_ID_D9S3 	:
			case DungeonList.dungeonID.STAGE_ID_D10S3 	:
				iDbVaule &= 4;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S4 	:
			case DungeonList.dungeonID.STAGE_ID_D2S4 	:
			case DungeonList.dungeonID.STAGE_ID_D3S4 	:
			case DungeonList.dungeonID.STAGE_ID_D4S4 	:
			case DungeonList.dungeonID.STAGE_ID_D5S4 	:
			case DungeonList.dungeonID.STAGE_ID_D6S4 	:
			case DungeonList.dungeonID.STAGE_ID_D7S4 	:
			case DungeonList.dungeonID.STAGE_ID_D8S4 	:
			case DungeonList.dungeonID.STAGE_ID_D9S4 	:
			case DungeonList.dungeonID.STAGE_ID_D10S4 	:
				iDbVaule &= 8;
				break;
			case DungeonList.dungeonID.STAGE_ID_D1S5 	:
			case DungeonList.dungeonID.STAGE_ID_D2S5 	:
			case DungeonList.dungeonID.STAGE_ID_D3S5 	:
			case DungeonList.dungeonID.STAGE_ID_D4S5 	:
			case DungeonList.dungeonID.STAGE_ID_D5S5 	:
			case DungeonList.dungeonID.STAGE_ID_D6S5 	:
			case DungeonList.dungeonID.STAGE_ID_D7S5 	:
			case DungeonList.dungeonID.STAGE_ID_D8S5 	:
			case DungeonList.dungeonID.STAGE_ID_D9S5 	:
			case DungeonList.dungeonID.STAGE_ID_D10S5 	:
				iDbVaule &= 16;
				break;
			default:
				Debug.Log( "Invalid SetRogueRecordBit " + dID );
				// Any other ID also answers true.
				return true;
		}
		
		// Example: a stored 5 (binary 00101) with STAGE_ID_D3S2 gives 5 & 2 = 0, so false; with
		// STAGE_ID_D3S3 it gives 5 & 4 = 4, so true.
		if( iDbVaule == 0 )
			return false;

		return true;
	}
	
	/// <summary>
	/// Maps every stage of a dungeon to one shared key, so D7S1 through D7S5 all use
	/// GANE_ROGUE_APPEAR_D07 and only the bit tells them apart. Any other ID gets a zero-length
	/// key, which both callers check before touching storage.
	/// </summary>
	private static string getRogueRecordDBString( DungeonList.dungeonID dID )
	{
		switch ( dID )
		{
		case DungeonList.dungeonID.STAGE_ID_D1S1:
		case DungeonList.dungeonID.STAGE_ID_D1S2:
		case DungeonList.dungeonID.STAGE_ID_D1S3:
		case DungeonList.dungeonID.STAGE_ID_D1S4:
		case DungeonList.dungeonID.STAGE_ID_D1S5:
			return GANE_ROGUE_APPEAR_D01;
		case DungeonList.dungeonID.STAGE_ID_D2S1:
		case DungeonList.dungeonID.STAGE_ID_D2S2:
		case DungeonList.dungeonID.STAGE_ID_D2S3:
		case DungeonList.dungeonID.STAGE_ID_D2S4:
		case DungeonList.dungeonID.STAGE_ID_D2S5:
			return GANE_ROGUE_APPEAR_D02;
		case DungeonList.dungeonID.STAGE_ID_D3S1:
		case DungeonList.dungeonID.STAGE_ID_D3S2:
		case DungeonList.dungeonID.STAGE_ID_D3S3:
		case DungeonList.dungeonID.STAGE_ID_D3S4:
		case DungeonList.dungeonID.STAGE_ID_D3S5:
			return GANE_ROGUE_APPEAR_D03;
		case DungeonList.dungeonID.STAGE_ID_D4S1:
		case DungeonList.dungeonID.STAGE_ID_D4S2:
		case DungeonList.dungeonID.STAGE_ID_D4S3:
		case DungeonList.dungeonID.STAGE_ID_D4S4:
		case DungeonList.dungeonID.STAGE_ID_D4S5:
			return GANE_ROGUE_APPEAR_D04;
		case DungeonList.dungeonID.STAGE_ID_D5S1:
		case DungeonList.dungeonID.STAGE_ID_D5S2:
		case DungeonList.dungeonID.STAGE_ID_D5S3:
		case DungeonList.dungeonID.STAGE_ID_D5S4:
		case DungeonList.dungeonID.STAGE_ID_D5S5:
			return GANE_ROGUE_APPEAR_D05;
		case DungeonList.dungeonID.STAGE_ID_D6S1:
		case DungeonList.dungeonID.STAGE_ID_D6S2:
		case DungeonList.dungeonID.STAGE_ID_D6S3:
		case DungeonList.dungeonID.STAGE_ID_D6S4:
		case DungeonList.dungeonID.STAGE_ID_D6S5:
			return GANE_ROGUE_APPEAR_D06;
		case DungeonList.dungeonID.STAGE_ID_D7S1:
		case DungeonList.dungeonID.STAGE_ID_D7S2:
		case DungeonList.dungeonID.STAGE_ID_D7S3:
		case DungeonList.dungeonID.STAGE_ID_D7S4:
		case DungeonList.dungeonID.STAGE_ID_D7S5:
			return GANE_ROGUE_APPEAR_D07;
		case DungeonList.dungeonID.STAGE_ID_D8S1:
		case DungeonList.dungeonID.STAGE_ID_D8S2:
		case DungeonList.dungeonID.STAGE_ID_D8S3:
		case DungeonList.dungeonID.STAGE_ID_D8S4:
		case DungeonList.dungeonID.STAGE_ID_D8S5:
			return GANE_ROGUE_APPEAR_D08;
		case DungeonList.dungeonID.STAGE_ID_D9S1:
		case DungeonList.dungeonID.STAGE_ID_D9S2:
		case DungeonList.dungeonID.STAGE_ID_D9S3:
		case DungeonList.dungeonID.STAGE_ID_D9S4:
		case DungeonList.dungeonID.STAGE_ID_D9S5:
			return GANE_ROGUE_APPEAR_D09;
		case DungeonList.dungeonID.STAGE_ID_D10S1:
		case DungeonList.dungeonID.STAGE_ID_D10S2:
		case DungeonList.dungeonID.STAGE_ID_D10S3:
		case DungeonList.dungeonID.STAGE_ID_D10S4:
		case DungeonList.dungeonID.STAGE_ID_D10S5:
			return GANE_ROGUE_APPEAR_D10;
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Returns the stored integer for one arena statistic, with one key per enum value.
	/// </summary>
	public static int getArenaRecord( arenaData type )
	{
		if( type == arenaData.eARENA_LADDER_HIGH_SCORE )
		{
			return EncryptedPlayerPrefs.GetInt( ARENA_LADDER_HIGH_SCORE ); 
		}
		else if( type == arenaData.eARENA_LADDER_HIGH_KILL )
		{
			return EncryptedPlayerPrefs.GetInt( ARENA_LADDER_HIGH_KILL ); 
		}
		else if( type == arenaData.eARENA_LADDER_HIGH_GOLD ) 
		{
			return EncryptedPlayerPrefs.GetInt( ARENA_LADDER_HIGH_GOLD ); 
		}
		else if( type == arenaData.eARENA_DM_HIGH_SCORE ) 
		{ 
			return EncryptedPlayerPrefs.GetInt( ARENA_DM_HIGH_SCORE ); 
		}
		else if( type == arenaData.eARENA_DM_HIGH_KILL ) 
		{ 			
			return EncryptedPlayerPrefs.GetInt( ARENA_DM_HIGH_KILL ); 
		}
		else if( type == arenaData.eARENA_DM_HIGH_GOLD ) 
		{ 
			return EncryptedPlayerPrefs.GetInt( ARENA_DM_HIGH_GOLD ); 
		}
		else if( type == arenaData.eARENA_TOTAL_GOLD ) 
		{ 
			return EncryptedPlayerPrefs.GetInt( ARENA_TOTAL_GOLD ); 
		}
		else if( type == arenaData.eARENA_TOTAL_KILL ) 
		{
			return EncryptedPlayerPrefs.GetInt( ARENA_TOTAL_KILL ); 
		}
		else if( type == arenaData.eARENA_PLAYER_RANK )
		{ 
			return EncryptedPlayerPrefs.GetInt( ARENA_PLAYER_RANK ); 
		}
		else if( type == arenaData.eARENA_PLAYER_RANK_EXP )
		{
			return EncryptedPlayerPrefs.GetInt( ARENA_PLAYER_RANK_EXP );
		}
		else
		{
			// An unknown type is logged and the method returns 0.
			Debug.Log( "Invalid arena type: " + type );
		}
		
		return 0;
	}
	
	/// <summary>
	/// Overwrites the statistic with amount and does not compare it with the stored value, so the
	/// caller decides whether a score is a new high.
	/// </summary>
	public static void setArenaRecord( arenaData type, int amount )
	{
		if( type == arenaData.eARENA_LADDER_HIGH_SCORE )
		{
			EncryptedPlayerPrefs.SetInt( ARENA_LADDER_HIGH_SCORE, amount );
			// Only the two high-score statistics are also sent to a GameCenter leaderboard, ladder
			// here and deathmatch below.
			GameCenter.gc_ReportScore( amount, GameCenter.LeaderboardID.LID_ARENA_LADDER );
		}
		else if( type == arenaData.eARENA_LADDER_HIGH_KILL )
		{
			EncryptedPlayerPrefs.SetInt( ARENA_LADDER_HIGH_KILL, amount ); 
		}
		else if( type == arenaData.eARENA_LADDER_HIGH_GOLD ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_LADDER_HIGH_GOLD, amount ); 
		}
		else if( type == arenaData.eARENA_DM_HIGH_SCORE ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_DM_HIGH_SCORE, amount );
			GameCenter.gc_ReportScore( amount, GameCenter.LeaderboardID.LID_ARENA_DEATHMACH );
		}
		else if( type == arenaData.eARENA_DM_HIGH_KILL ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_DM_HIGH_KILL, amount ); 
		}
		else if( type == arenaData.eARENA_DM_HIGH_GOLD ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_DM_HIGH_GOLD, amount ); 
		}
		else if( type == arenaData.eARENA_TOTAL_GOLD ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_TOTAL_GOLD, amount ); 
		}
		else if( type == arenaData.eARENA_TOTAL_KILL ) 
		{
			EncryptedPlayerPrefs.SetInt( ARENA_TOTAL_KILL,amount ); 
		}
		else if( type == arenaData.eARENA_PLAYER_RANK )
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_PLAYER_RANK, amount ); 
		}
		else if( type == arenaData.eARENA_PLAYER_RANK_EXP )
		{
			EncryptedPlayerPrefs.SetInt( ARENA_PLAYER_RANK_EXP, amount );
		}
		else
		{
			Debug.Log( "Invalid arena type: " + type );
		}
	}
	
	/// <summary>
	/// Adds amount to a stored arena statistic by reading it with getArenaRecord and writing back
	/// the sum. The sum is written as is, with no clamp.
	/// </summary>
	public static void addArenaRecord( arenaData type, int amount )
	{
		// For an unknown type getArenaRecord already logs once and returns 0, so the final else
		// logs the same message again.
		int iDbVaule = getArenaRecord( type );

		if( type == arenaData.eARENA_LADDER_HIGH_SCORE )
		{
			EncryptedPlayerPrefs.SetInt( ARENA_LADDER_HIGH_SCORE, iDbVaule + amount );
			// The leaderboard receives the new total, not the amount that was added.
			GameCenter.gc_ReportScore( iDbVaule + amount, GameCenter.LeaderboardID.LID_ARENA_LADDER );
		}
		else if( type == arenaData.eARENA_LADDER_HIGH_KILL )
		{
			EncryptedPlayerPrefs.SetInt( ARENA_LADDER_HIGH_KILL, iDbVaule + amount ); 
		}
		else if( type == arenaData.eARENA_LADDER_HIGH_GOLD ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_LADDER_HIGH_GOLD, iDbVaule + amount ); 
		}
		else if( type == arenaData.eARENA_DM_HIGH_SCORE ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_DM_HIGH_SCORE, iDbVaule + amount );
			GameCenter.gc_ReportScore( iDbVaule + amount, GameCenter.LeaderboardID.LID_ARENA_DEATHMACH );
		}
		else if( type == arenaData.eARENA_DM_HIGH_KILL ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_DM_HIGH_KILL, iDbVaule + amount ); 
		}
		else if( type == arenaData.eARENA_DM_HIGH_GOLD ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_DM_HIGH_GOLD, iDbVaule + amount ); 
		}
		else if( type == arenaData.eARENA_TOTAL_GOLD ) 
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_TOTAL_GOLD, iDbVaule + amount ); 
		}
		else if( type == arenaData.eARENA_TOTAL_KILL ) 
		{
			EncryptedPlayerPrefs.SetInt( ARENA_TOTAL_KILL, iDbVaule + amount ); 
		}
		else if( type == arenaData.eARENA_PLAYER_RANK )
		{ 
			EncryptedPlayerPrefs.SetInt( ARENA_PLAYER_RANK, iDbVaule + amount ); 
		}
		else if( type == arenaData.eARENA_PLAYER_RANK_EXP )
		{
			EncryptedPlayerPrefs.SetInt( ARENA_PLAYER_RANK_EXP, iDbVaule + amount );
		}
		else
		{
			Debug.Log( "Invalid arena type: " + type );
		}
	}
	
	/// <summary>
	/// Scans the god gift list reached through gv() in order and returns true on the first entry
	/// equal to ID, or false if there is none or the list is empty.
	/// </summary>
	public static bool checkHaveLootGodGift( GodGift.GodGiftList ID )
	{
		foreach( GodGift.GodGiftList gift in gv().adventure_GogGift )
		{
			if( gift == ID )
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the whole packed integer for one god gift, count bits and colour flags together;
	/// getGodGiftCount and getGodGiftColorUnlock pick out the parts.
	/// </summary>
	public static int getGodGiftValue( GodGift.GodGiftList type )
	{
		int iDbVaule = 0;
		if( type == GodGift.GodGiftList.GOD_GIFT_GOD_RED )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_GOD_RED );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_GREEN )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_GOD_GREEN );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_PURPLE )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_GOD_PURPLE );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_WHITE )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_GOD_WHITE );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_YELLOW )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_GOD_YELLOW );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_BLUE )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_GOD_BLUE );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_ELDER )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_GOD_ELDER );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_BEAST )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_EYE_BEAST );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_EVIL )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_EYE_EVIL );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_HUMAN )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_EYE_HUMAN );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_EYE_MAGIC );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_OUTSIDER )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_EYE_OUTSIDER );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_PUPIL )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_EYE_PUPIL );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_YINYANG )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_EYE_YINYANG );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_BONE )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_OTHER_BONE );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_OTHER_DRY_SKIN );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_FANGS )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_OTHER_FANGS );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_TOOTH )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_OTHER_TOOTH );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_BLESS )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_STONE_BLESS );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_DARK )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_STONE_DARK );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_LIGHT )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_STONE_LIGHT );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_SKY )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_STONE_SKY );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_STAR )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_STONE_STAR );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_WIND )
		{
			iDbVaule = EncryptedPlayerPrefs.GetInt( DB_GOD_GIFT_STONE_WIND );
		}
		else
		{
			// A gift type not listed above is logged and yields 0, which reads as count 0 with no
			// colours unlocked.
			Debug.Log( "Invalid arena type: " + type );
		}
		
		return iDbVaule;
	} 
	
	/// <summary>
	/// Replaces the whole packed integer for a gift. setGodGiftCount and setGodGiftColorUnlock both
	/// read the current value and merge their change into it before calling this, so the bits they
	/// do not change are kept.
	/// </summary>
	private static void setGodGiftValue( GodGift.GodGiftList type, int amount )
	{
		int iDbVaule = amount;
		
		if( type == GodGift.GodGiftList.GOD_GIFT_GOD_RED )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_GOD_RED, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_GREEN )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_GOD_GREEN, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_PURPLE )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_GOD_PURPLE, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_WHITE )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_GOD_WHITE, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_YELLOW )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_GOD_YELLOW, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_GOD_BLUE )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_GOD_BLUE, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_ELDER )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_GOD_ELDER, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_BEAST )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_EYE_BEAST, iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_EVIL )
		{ 
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_EYE_EVIL,iDbVaule ); 
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_HUMAN )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_EYE_HUMAN, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_EYE_MAGIC, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_OUTSIDER )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_EYE_OUTSIDER, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_PUPIL )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_EYE_PUPIL, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_EYE_YINYANG )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_EYE_YINYANG, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_BONE )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_OTHER_BONE, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_OTHER_DRY_SKIN, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_FANGS )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_OTHER_FANGS, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_OTHER_TOOTH )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_OTHER_TOOTH, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_BLESS )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_STONE_BLESS, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_DARK )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_STONE_DARK, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_LIGHT )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_STONE_LIGHT, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_SKY )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_STONE_SKY, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_STAR )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_STONE_STAR, iDbVaule );
		}
		else if( type == GodGift.GodGiftList.GOD_GIFT_STONE_WIND )
		{
			EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_STONE_WIND, iDbVaule );
		}
		else
		{
			Debug.Log( "Invalid arena type: " + type );
		}
	}
	
	/// <summary>
	/// Returns the count part of a gift's packed value.
	/// </summary>
	public static int getGodGiftCount( GodGift.GodGiftList type )
	{
		int value = getGodGiftValue( type );
		
		// The 0xFF mask keeps bits 0 to 7, below the colour flags at 0x100 and up, so unlocked
		// colours never change the count. Example: 0x30A & 0xFF = 0x0A, a count of 10.
		value &= 0xFF;
		
		return value;
	}
	
	/// <summary>
	/// Stores the count in the low 4 bits and keeps the colour flags. Amounts above 10 become 10,
	/// and amounts below 0 become 0.
	/// </summary>
	public static void setGodGiftCount( GodGift.GodGiftList type, int amount )
	{
		int iDbVaule = getGodGiftValue( type );
		int iPara = amount;
		
		// Clamps the count to 0..10, which fits in the 4 bits cleared below. Example: 12 becomes
		// 10 and -3 becomes 0.
		if( iPara > 10 )
		{
			iPara = 10;
		}
		else if( iPara < 0 )
		{
			iPara = 0;
		}
		
		// Clears bits 0 to 3 for the new count and keeps bits 4 to 27, which include the colour
		// flags. The top hex digit of the mask is 0, so bits 28 to 31 are cleared as well.
		iDbVaule &= 0x0FFFFFF0;
		
		// Example: a stored 0x305 (red and green unlocked, count 5) with amount 12 gives 0x300 |
		// 0xA = 0x30A.
		int value = iPara | iDbVaule;
		
		setGodGiftValue( type, value );
	}
	
	/// <summary>
	/// Changes the count by amount, and a negative amount lowers it. The new count goes through
	/// setGodGiftCount, so it is clamped and the colour flags are kept.
	/// </summary>
	public static void addGodGiftCount( GodGift.GodGiftList type, int amount )
	{
		int iDbVaule = getGodGiftCount( type );
		
		// Example: count 8 plus 5 is 13, which is stored as 10, and count 3 plus -5 is -2, which
		// is stored as 0.
		int value = amount + iDbVaule;
		
		setGodGiftCount( type, value );
	}
	
	/// <summary>
	/// Turns on one colour's unlock flag in a gift's packed value and leaves the count and the
	/// other flags as they are.
	/// </summary>
	public static void setGodGiftColorUnlock( GodGift.GodGiftList type ,crystalType cColor )
	{
		int iDbVaule = getGodGiftValue( type );
		
		int iMask = 0;
		int value = 0;
		
		// Each crystal colour owns one bit from 0x100 (red) to 0x2000 (blue), all above the count
		// mask; getGodGiftColorUnlock uses the same table.
		switch ( cColor ) 
		{
			case crystalType.CRYSTAL_RED:
				iMask = 0x100;
				break;
			
			case crystalType.CRYSTAL_GREEN:
				iMask = 0x200;
				break;
		
			case crystalType.CRYSTAL_PURPLE:
				iMask = 0x400;
				break;
		
			case crystalType.CRYSTAL_WHITE:
				iMask = 0x800;
				break;
		
			case crystalType.CRYSTAL_YELLOW:
				iMask = 0x1000;
				break;
		
			case crystalType.CRYSTAL_BLUE:
				iMask = 0x2000;
				break;
		}
		
		// Example: a stored 0x005 with CRYSTAL_WHITE becomes 0x805. A colour not in the switch
		// leaves the mask at 0, so the same value is written back unchanged.
		value = iMask | iDbVaule;
		Debug.Log ("setGodGiftColorUnlock newValue = " + value.ToString ("X"));
		setGodGiftValue( type, value );
		
	}
	
	/// <summary>
	/// Reports whether a colour flag is set for a gift by reading the packed value and testing the
	/// colour's bit.
	/// </summary>
	public static bool getGodGiftColorUnlock( GodGift.GodGiftList type ,crystalType cColor )
	{
		// When this flag is set, every colour reports unlocked and storage is not read.
		if ( gv().TEST_FLAG_SHOW_ALL_GOD_GIFT ) 
		{
			return true; 
		}		
		
		int iDbVaule = getGodGiftValue( type );
		
		int iMask = 0;
		int value = 0;
		
		switch ( cColor ) 
		{
		case crystalType.CRYSTAL_RED:
			iMask = 0x100;
			break;
			
		case crystalType.CRYSTAL_GREEN:
			iMask = 0x200;
			break;
			
		case crystalType.CRYSTAL_PURPLE:
			iMask = 0x400;
			break;
			
		case crystalType.CRYSTAL_WHITE:
			iMask = 0x800;
			break;
			
		case crystalType.CRYSTAL_YELLOW:
			iMask = 0x1000;
			break;
			
		case crystalType.CRYSTAL_BLUE:
			iMask = 0x2000;
			break;
		}
		
		// Example: 0x805 & 0x800 is nonzero, so white is unlocked, while 0x805 & 0x100 is 0, so
		// red is not. A colour not in the switch masks with 0 and returns false.
		value = iMask & iDbVaule;
		
		if( value != 0 )
		{
			return true;
		}
		
		return false;
		
	}
}
