using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security;
using System.Security.Cryptography;

/// <summary>
/// Globat data.
/// </summary>
public partial class GlobatData
{
	#region World Map

	/// <summary>
	/// Adds the monster killed.
	/// </summary>
	/// <param name='ID'>
	/// I.
	/// </param>
	public static void addMonsterKillNumber(Monster.MonsterList ID)
	{		
		int[] idArray;
		string dbKey;
		
		int index = 0;
		bool find = false;
		
		#region Normal monster
		{
			dbKey = GlobatData.getMonsterCollectDBKey(ID);
		
			idArray = PlayerPrefsX.GetIntArray(dbKey);
			
			foreach(Monster.MonsterList monsterID in idArray)
			{
				// The low 12 bits of each stored entry hold the monster ID and the bits above hold
				// its kill count. For example, ID 5 with 3 kills is stored as (3 << 12) | 5 =
				// 12293.
				int realID = (int)monsterID & 0xFFF;
				
				if (realID == (int)ID)
				{	
					find = true;
					break;
				}
							
				index++;
			}
			
			// Only monsters already in the collect array can have kills counted. An unknown ID is
			// logged and left unsaved.
			if (find == false)
			{
				Debug.LogError( "Can't find killed monster:" + ID );
				return;
			}
			
			// add 1 killed monster history.
			int number = idArray[index] >> 12;
			number++;
			number <<= 12;
			
			// The ID is ORed back into the low 12 bits so that later lookups, which mask with
			// 0xFFF, still find this entry.
			int saveMonsterID = (int)ID | number;
			idArray[index] = saveMonsterID;
			
			PlayerPrefsX.SetIntArray(dbKey, idArray);				
		}	
		#endregion
		
		// GameCenter total monster kill number.
		gv().monsterKillNumber = (gv().monsterKillNumber != 0) ? gv().monsterKillNumber + (uint)(Monster.getMonsterByID(ID, false).level) : getTotalMonsterKillNumber();
		GameCenter.gc_ReportScore((int)gv().monsterKillNumber, GameCenter.LeaderboardID.LID_MONSTER_KILL);		
	}
	
	/// <summary>
	/// Gets the monster kill number.
	/// </summary>
	/// <returns>
	/// The monster kill number.
	/// </returns>
	public static uint getMonsterKillNumber(Monster.MonsterList ID)
	{
		int[] idArray;
		string dbKey;
		
		#region Normal monster
		
	    	dbKey = GlobatData.getMonsterCollectDBKey(ID);
			idArray = PlayerPrefsX.GetIntArray(dbKey);	
		
			// The same packed layout applies here: mask with 0xFFF to match the ID, shift right by
			// 12 to read the count. A monster missing from the array reads as 0 kills.
			foreach(Monster.MonsterList monsterID in idArray)
			{
				int realID = (int)monsterID & 0xFFF;
				
				if (realID == (int)ID)
				{	
					uint number = ((uint)monsterID) >> 12;
					return number;
				}
			}
		#endregion
		
		return 0;
	}
	
	/// <summary>
	/// Gets the total monster killed number.
	/// </summary>
	/// <returns>
	/// The total monster kill number.
	/// </returns>
	public static uint getTotalMonsterKillNumber()
	{
		// A cached value of zero means "not yet computed", so a real total of zero is recomputed
		// on every call.
		if (gv().monsterKillNumber != 0)
			return gv().monsterKillNumber;
				
		uint total = 0;

		for( Monster.MonsterList i = Monster.MonsterList.MON001_RAT; i < Monster.MonsterList.MONSTER_COLLECT_END; i ++)
		{
			// Each monster counts as its kills times its level. For example, 4 kills of a level 3
			// monster add 12.
			total += (uint)((float)getMonsterKillNumber(i) * Monster.getMonsterByID(i, false).level);
		}

		gv().monsterKillNumber = total;
		return total;
	}
		
	/// <summary>
	/// CHecking For New MonsterCollect
	/// </summary>
	/// <param name='ID'>
	/// I.
	/// </param>
	/// <returns>
	/// Whether the monster is newly collected.
	/// </returns>
	public static bool checkNewMonsterCollect(Monster.MonsterList ID)
	{
		int[] monsterArray = PlayerPrefsX.GetIntArray(monster_collect_New);	
		
		foreach(Monster.MonsterList monsterID in monsterArray)
		{
			if (monsterID == ID)
				return true;
		}
		
		return false;
	}	
	
	/// <summary>
	/// Remove The new monsterCollect.
	/// </summary>
	/// <param name='ID'>
	/// I.
	/// </param>	
	public static void removeNewMonsterCollect(Monster.MonsterList ID)
	{
		int[] monsterArray = PlayerPrefsX.GetIntArray(monster_collect_New);		
		
		bool find = false;
		
		for(int i = 0; i < monsterArray.Length; i ++)
		{
			Monster.MonsterList monsterID = (Monster.MonsterList)monsterArray[i];
			
			if (monsterID == ID)
			{
				// Zero marks the removed slot so that the copy below can skip it. This relies on
				// no stored entry being 0.
				monsterArray[i] = 0;
				find = true;
				break;
			}
		}
		
		if (find == false)
			return;
		
		// The new array is one shorter because exactly one slot was marked. With [7, 9, 4] and 9
		// removed, the result is [7, 4].
		int[] newArray = new int[monsterArray.Length - 1];
		int n = 0;
		
		for(int i = 0; i < newArray.Length; i ++)
		{
			if (n > monsterArray.Length - 1)
			{
				Debug.LogError( "removeNewMonsterCollect: (n > runeArray.Length -1)" );
				return;
			}
				
			// When a marked slot is skipped, i is stepped back so the same target position is
			// filled from the next source entry.
			if (monsterArray[n] == 0)
			{
				n++;
				i--;
			}
			else
			{
				newArray[i] = monsterArray[n];
				n++;
			}
		}	
		
		PlayerPrefsX.SetIntArray(monster_collect_New, newArray);
	}	
	
	#endregion
	
	
	#region World Story

	/// <summary>
	/// Get database key of the story.
	/// </summary>
	/// <returns>
	/// The story database key.
	/// </returns>
	/// <param name='storyID'>
	/// Story I.
	/// </param>
	private static string getStoryDBKey(WorldStory.WorldStoryID storyID)
	{
		// Story IDs are grouped by thousands: 0-999 god, 1000-1999 geography, 2000-2999 race,
		// 3000-3999 legend, and 4000 or above travel. A negative ID is logged and yields a null
		// key.
		if ((int)storyID >= 4000)
			return world_story_travel;		
		else if ((int)storyID >= 3000)
			return world_story_legend;
		else if ((int)storyID >= 2000)	//including WS_RACE_001_GOLEM~WS_RACE_001_MURDLOC~WS_RACE_001_SMOKER
			return world_story_race;		
		else if ((int)storyID >= 1000)
			return world_story_geography;		
		else if ((int)storyID >= 0)
			return world_story_god;
		
		Debug.LogError( "Invalid storyID: " + storyID);
		return null;
	}
	
	/// <summary>
	/// Gets the story array.
	/// </summary>
	/// <returns>
	/// The story array.
	/// </returns>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static WorldStory.WorldStoryID[] getStoryArray(WorldStory.WorldStoryID type)
	{
		string dbKey = getStoryDBKey(type);
		
		int[] intArray = PlayerPrefsX.GetIntArray(dbKey);	
		
		WorldStory.WorldStoryID[] storyArray = new WorldStory.WorldStoryID[intArray.Length];
		
		for(int i = 0; i < storyArray.Length; i ++)
		{
			storyArray[i] = (WorldStory.WorldStoryID)intArray[i];
		} 
		
		return storyArray;
	}
	
	/// <summary>
	/// Checks the have story.
	/// </summary>
	/// <returns>
	/// The have story.
	/// </returns>
	/// <param name='ID'>
	/// I.
	/// </param>
	public static bool checkHaveStory(WorldStory.WorldStoryID ID)
	{
		if (gv().TEST_FLAG_SHOW_ALL_WORLD_STORY == true)
			return true;	
		
		int[] storyArray;
		string dbKey = getStoryDBKey(ID);
		
		storyArray = PlayerPrefsX.GetIntArray(dbKey);
		
		foreach(WorldStory.WorldStoryID storyID in storyArray)
		{
			if (storyID == ID)
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Gives the story.
	/// </summary>
	/// <returns>
	/// The story.
	/// </returns>
	/// <param name='ID'>
	/// I.
	/// </param>	
	/// This function gives a delay time before add new world story.
	/// e.g.
	/// Popup the dialog after 3 seconds:
	/// StartCoroutine(GlobatData.giveStoryDelay(story, 3f));	
	public static IEnumerator giveStoryDelay(WorldStory.WorldStoryID ID, float delayTime)
    {
        // This runs as a coroutine, so it has to be started with StartCoroutine from a
        // MonoBehaviour for the wait to take effect.
        yield return new WaitForSeconds(delayTime);
		
		giveStory(ID);
    }	
	
	public static void deleteStory(WorldStory.WorldStoryID ID)
	{
		// The shorter array below assumes the story is present exactly once, so absence is checked
		// first.
		if (checkHaveStory(ID) == false)
		{
			Debug.LogError( "Doesn't have deleteRune: "+ ID );
			return;
		}
		
		int n = 0;
		
		string dbKey = getStoryDBKey(ID);
		int[] intArray = PlayerPrefsX.GetIntArray(dbKey);	
		
		int[] newArray = new int[intArray.Length - 1];
		
		for(int i = 0; i < intArray.Length; i ++)
		{
			if (intArray[i] != (int)ID)
			{
				newArray[n] = intArray[i];
				n++;
			}
		}
		
		PlayerPrefsX.SetIntArray(dbKey, newArray);
	}
	
	public static void giveStory(WorldStory.WorldStoryID ID)
	{
		int[] storyArray;
		string dbKey = getStoryDBKey(ID);
	
		storyArray = PlayerPrefsX.GetIntArray(dbKey);	
		
		// A story already owned is ignored, which keeps both the story list and the "new" list
		// free of duplicates.
		foreach(WorldStory.WorldStoryID storyID in storyArray)
		{
			if (storyID == ID)
				return;
		}

		int[] newArray = storyArray.AddItemToArray((int)ID);
		PlayerPrefsX.SetIntArray(dbKey, newArray);
		
		/// In World_story_new array, too.
		dbKey = world_story_new;
		
		int[] newWorldStoryArray = PlayerPrefsX.GetIntArray(dbKey);	
		
		int[] totalWorldStoryArray = newWorldStoryArray.AddItemToArray((int)ID);
		PlayerPrefsX.SetIntArray(dbKey, totalWorldStoryArray);		
		
		// GameCenter total world story number.
		gv().worldStoryNumber ++;
		GameCenter.gc_ReportScore(gv().worldStoryNumber, GameCenter.LeaderboardID.LID_TOTAL_WORLD_STORY);		
		
		// Some god stories are given without displaying the dialog.
		if (ID == WorldStory.WorldStoryID.WS_GOD_001 || ID == WorldStory.WorldStoryID.WS_GOD_038
			|| ID == WorldStory.WorldStoryID.WS_GOD_044 || 
			((int)ID > 11 && (int)ID <= 22))
			return;
		
		displayMessageDialog(Localization.Get("worldStoryAdded"));
	}		
	
	/// <summary>
	/// Checking For New WorldStory.
	/// </summary>
	/// <returns>
	/// True: the id of the is new world story.
	/// </returns>
	/// <param name='ID'>
	/// I worldstoryID.
	/// </param>	
	public static bool checkNewWorldStory(WorldStory.WorldStoryID ID)
	{
		int[] storyArray = PlayerPrefsX.GetIntArray(world_story_new);	
		
		foreach(WorldStory.WorldStoryID storyID in storyArray)
		{
			if (storyID == ID)
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Remove The new story.
	/// </summary>
	/// <param name='ID'>
	/// I.
	/// </param>	
	public static void removeNewWorldStory(WorldStory.WorldStoryID ID)
	{
		int[] storyArray = PlayerPrefsX.GetIntArray(world_story_new);		
		
		bool find = false;
		
		for(int i = 0; i < storyArray.Length; i ++)
		{
			WorldStory.WorldStoryID storyID = (WorldStory.WorldStoryID)storyArray[i];
			
			if (storyID == ID)
			{
				// Zero marks the removed slot, using the same compaction scheme as
				// removeNewMonsterCollect.
				storyArray[i] = 0;
				find = true;
				break;
			}
		}
		
		if (find == false)
			return;
		
		int[] newArray = new int[storyArray.Length - 1];
		int n = 0;
		
		for(int i = 0; i < newArray.Length; i ++)
		{
			if (n > storyArray.Length - 1)
			{
				Debug.LogError( "removeNewWorldStory: (n > runeArray.Length -1)" );
				return;
			}
				
			if (storyArray[n] == 0)
			{
				n++;
				i--;
			}
			else
			{
				newArray[i] = storyArray[n];
				n++;
			}
		}	
		
		PlayerPrefsX.SetIntArray(world_story_new, newArray);
	}
	
	/// <summary>
	/// Gets the total world story number.
	/// </summary>
	/// <returns>
	/// The total world story number.
	/// </returns>
	public static int getTotalWorldStoryNumber()
	{
		// Zero means not cached, as in getTotalMonsterKillNumber.
		if (gv().worldStoryNumber != 0)
			return gv().worldStoryNumber;
		
		int total = 0;
		
		// WS_GOD group.
		for(int i = 1; i < 46; i ++)
		{
			if (checkHaveStory((WorldStory.WorldStoryID)i) == true)
				total ++;
		}
		
		// WS_GEOGRAPHY group.
		for(int i = 1001; i < 1086; i ++)
		{
			if (checkHaveStory((WorldStory.WorldStoryID)i) == true)
				total ++;
		}	
		
		// WS_RACE group.
		for(int i = 2001; i < 2010; i ++)
		{
			if (checkHaveStory((WorldStory.WorldStoryID)i) == true)
				total ++;
		}		
		
		// WS_LEGEND group.
		for(int i = 3001; i < 3033; i ++)
		{
			if (checkHaveStory((WorldStory.WorldStoryID)i) == true)
				total ++;
		}	
		
		// WS_TRAVEL group.
		for(int i = 4001; i < 4111; i ++)
		{
			if (checkHaveStory((WorldStory.WorldStoryID)i) == true)
				total ++;
		}		
		
		return total;
	}

	#endregion
	
	#region Rune Crystal and Lv.
	
	/// <summary>
	/// Gets the rune DB.
	/// </summary>
	/// <returns>
	/// The rune DB.
	/// </returns>
	/// <param name='ID'>
	/// I.
	/// </param>
	private static string getRuneDBKey(Rune.RuneGameList runeID)
	{			
		// Rune IDs map to storage keys by range: 1-999 attack, 1000-2999 recovery, 3000-3999
		// buffer, 4000-65534 debuffer, and 1 << 29 or above unique. Any other value is logged and
		// yields a null key.
		if ((int)runeID >= 1 
		&& (int)runeID < 1000)							
			return rune_attack_db;		
		else if ((int)runeID >= 1000 
		&& (int)runeID < 3000)												
			return rune_recovery_db;	
		else if ((int)runeID >= 3000 
		&& (int)runeID < 4000)							
			return rune_buffer_db;
		else if ((int)runeID >= 4000 
		&& (int)runeID < 65535)							
			{
			return rune_debuffer_db;	
			}			
		else if ((int)runeID >= (1 << 29))							
			return rune_unique_db;	
		
		Debug.LogError( "Invalid rune ID: " + runeID);
		return null;
	}
	
	/// <summary>
	/// Gets the rune crystal.
	/// </summary>
	/// <returns>
	/// The rune crystal.
	/// </returns>
	/// <param name='ID'>
	/// I.
	/// </param>
	/// <param name='cType'>
	/// C type.
	/// </param>
	public static int getRuneCrystalPercentage(Rune.RuneGameList runeID, crystalType cType)
	{	
		bool find = false;
		
		#region We need not save down the original compose, let it disapper when levelup.
		
		// Attack versions of these composed runes share the stored crystal data of their compose
		// counterparts.
		if (runeID == Rune.RuneGameList.RUNE_ATTACK_GOD_FLAME_SWORD)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_GOD_FLAME_SWORD;

		if (runeID == Rune.RuneGameList.RUNE_ATTACK_GOD_EBONY_STAFF)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_GOD_EBONY_STAFF;
				
		if (runeID == Rune.RuneGameList.RUNE_ATTACK_GOD_DARKTOOTH)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_GOD_DARKTOOTH;
		
		if (runeID == Rune.RuneGameList.RUNE_ATTACK_GOD_SHINING_DAGGER)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_GOD_SHINING_DAGGER;
		
		if (runeID == Rune.RuneGameList.RUNE_ATTACK_GOD_LIGHTNING_BAYONET)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET;
		
		if (runeID == Rune.RuneGameList.RUNE_ATTACK_GOD_ROCKSHELL_AXE)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_GOD_ROCKSHELL_AXE;		
		
		if (runeID == Rune.RuneGameList.RUNE_ATTACK_GOD_RIPPLE_WARHAMMER)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_GOD_RIPPLE_WARHAMMER;						
		
		if (runeID == Rune.RuneGameList.RUNE_ATTACK_SOULDRAINER)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_SOULDRAINER;
		
		if (runeID == Rune.RuneGameList.RUNE_HEAL_LIFESOURCE)
			runeID = Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE;		
			
		#endregion
		
		string db_Main;
		string db_Sub01;
		string db_Sub02;		
		int[] runeArray;
		int[] crystallArray;		
		int[] crystall2Array;	
		
		int index = 0;
		int crystalPercentage = 0;
		
		#region Prepare data.
		
		// database key.
		db_Main = getRuneDBKey(runeID);			
		// The main key holds the rune IDs. The two suffixed keys hold parallel status arrays, so
		// index i in each belongs to the same rune.
		db_Sub01 = (db_Main + rune_db_suffix01);	
		db_Sub02 = (db_Main + rune_db_suffix02);
		
		// Prepar data.
		runeArray = PlayerPrefsX.GetIntArray(db_Main);
		crystallArray = PlayerPrefsX.GetIntArray(db_Sub01);		
		crystall2Array = PlayerPrefsX.GetIntArray(db_Sub02);		
		
		// Find the index of the rune ID.
		foreach(Rune.RuneGameList rune in runeArray)
		{
			if (rune == runeID)
			{	
				find = true;
				break;
			}

			index++;
		}
		
		#endregion
		
		if (find == false)
		{
			Debug.LogError( "getRuneCrystalPercentage: can't find rune " + runeID );
			return 0;
		}
		
		#region Get data.
		
		// Get data.
		switch(cType)
		{
		// Get crystall index 1 values.
		case crystalType.CRYSTAL_RED:		
		// In the first status array, bits 16-31 are the rune level, bits 8-15 are red and bits 0-7
		// are green. For example, 0x00013264 is level 1, red 0x32 (50) and green 0x64 (100).
		crystalPercentage = crystallArray[index];
		crystalPercentage &= 0xFF00;
		crystalPercentage >>= 8;
		break;
		
		case crystalType.CRYSTAL_GREEN:
		crystalPercentage = crystallArray[index];
		crystalPercentage &= 0x00FF;
		break;
		
		// Get crystall index 2 values.
		case crystalType.CRYSTAL_BLUE:		
		// In the second status array, blue is bits 24-31, yellow 16-23, white 8-15 and purple 0-7.
		crystalPercentage = crystall2Array[index];
		// Masking before the arithmetic shift keeps only the top byte. A blue value of 128 or more
		// would come back negative, because the sign bit is extended.
		crystalPercentage &= unchecked((int)0xFF000000);
		crystalPercentage >>= 24;
		break;
		
		case crystalType.CRYSTAL_YELLOW:
		crystalPercentage = crystall2Array[index];
		crystalPercentage &= 0x00FF0000;
		crystalPercentage >>= 16;
		break;

		case crystalType.CRYSTAL_WHITE:
		crystalPercentage = crystall2Array[index];
		crystalPercentage &= 0x0000FF00;
		crystalPercentage >>= 8;
		break;
		
		case crystalType.CRYSTAL_PURPLE:
		crystalPercentage = crystall2Array[index];
		crystalPercentage &= 0x000000FF;
		break;			
		}
		
		#endregion
		
		return crystalPercentage;
	}	
	
	/// <summary>
	/// Sets the rune crystal.
	/// </summary>
	/// <param name='runeID'>
	/// Rune I.
	/// </param>
	/// <param name='cType'>
	/// Crystal type.
	/// </param>
	/// <param name='setValue'>
	/// Set value.
	/// </param>
	public static void setRuneCrystalPercentage(Rune.RuneGameList runeID, crystalType cType ,int setValue)
	{	
		bool find = false;
		
		string db_Main;
		string db_Sub01;
		string db_Sub02;		
		int[] runeArray;
		int[] crystallArray;		
		int[] crystall2Array;	
		
		int index = 0;
		int crystalPercentage = 0;
		
		#region Prepare data.
		
		// database key.
		db_Main = getRuneDBKey(runeID);			
		db_Sub01 = (db_Main + rune_db_suffix01);	
		db_Sub02 = (db_Main + rune_db_suffix02);
		
		// Prepar data.
		runeArray = PlayerPrefsX.GetIntArray(db_Main);
		crystallArray = PlayerPrefsX.GetIntArray(db_Sub01);		
		crystall2Array = PlayerPrefsX.GetIntArray(db_Sub02);		
		
		// Find the index of the rune ID.
		foreach(Rune.RuneGameList rune in runeArray)
		{
			if (rune == runeID)
			{	
				find = true;
				break;
			}

			index++;
		}
		
		#endregion
		
		if (find == false)
		{
			Debug.LogError( "getRuneCrystalPercentage: can't find rune " + runeID );
			return;
		}
		
		#region Set data.
		
		// Set data.
		switch(cType)
		{
		// Get crystall index 1 values.
		case crystalType.CRYSTAL_RED:		
		// The new value is shifted into its byte, and the other bytes of the existing word are
		// kept through the mask. setValue is expected to fit in 0-255. Larger values spill into
		// the neighbouring fields.
		crystalPercentage = setValue << 8;			
		crystalPercentage |= (int)(crystallArray[index] & 0xFFFF00FF);	
		crystallArray[index] = crystalPercentage;
		PlayerPrefsX.SetIntArray(db_Sub01, crystallArray);
		break;
		
		case crystalType.CRYSTAL_GREEN:
		crystalPercentage = setValue;			
		crystalPercentage |= (int)(crystallArray[index] & 0xFFFFFF00);			
		crystallArray[index] = crystalPercentage;
		PlayerPrefsX.SetIntArray(db_Sub01, crystallArray);
		break;
		
		// Get crystall index 2 values.
		case crystalType.CRYSTAL_BLUE:		
		crystalPercentage = setValue << 24;
		crystalPercentage |= crystall2Array[index] & 0x00FFFFFF;
		crystall2Array[index] = crystalPercentage;
		PlayerPrefsX.SetIntArray(db_Sub02, crystall2Array);
		break;
		
		case crystalType.CRYSTAL_YELLOW:
		crystalPercentage = setValue << 16;
		crystalPercentage |= (int)(crystall2Array[index] & 0xFF00FFFF);
		crystall2Array[index] = crystalPercentage;
		PlayerPrefsX.SetIntArray(db_Sub02, crystall2Array);
		break;

		case crystalType.CRYSTAL_WHITE:
		crystalPercentage = setValue << 8;
		crystalPercentage |= (int)(crystall2Array[index] & 0xFFFF00FF);
		crystall2Array[index] = crystalPercentage;
		PlayerPrefsX.SetIntArray(db_Sub02, crystall2Array);
		break;
		
		case crystalType.CRYSTAL_PURPLE:
		crystalPercentage = setValue;
		crystalPercentage |= (int)(crystall2Array[index] & 0xFFFFFF00);
		crystall2Array[index] = crystalPercentage;
		PlayerPrefsX.SetIntArray(db_Sub02, crystall2Array);
		break;			
		
		default:
			Debug.LogError( "getRuneCrystalPercentage: can't find type " + cType );
			return;
		}
		
		#endregion
	}	
	
	/// <summary>
	/// Gets the rune lv.
	/// </summary>
	/// <returns>
	/// The rune lv.
	/// </returns>
	/// <param name='ID'>
	/// I.
	/// </param>
	public static int getRuneLv(Rune.RuneGameList runeID)
	{	
		#region Challenge Combat
		
		// During a challenge combat, levels come only from the six configured challenge runes. Any
		// other rune reads as level 0, and saved data is not consulted.
		if (gv().gChallengeCombatFlag == true)
		{
			if (runeID == gv().CHALLENGE_COMBAT_RUNE_01)
				return gv().CHALLENGE_COMBAT_RUNE_01_LV;
			else if (runeID == gv().CHALLENGE_COMBAT_RUNE_02)
				return gv().CHALLENGE_COMBAT_RUNE_02_LV;
			else if (runeID == gv().CHALLENGE_COMBAT_RUNE_03)
				return gv().CHALLENGE_COMBAT_RUNE_03_LV;
			else if (runeID == gv().CHALLENGE_COMBAT_RUNE_04)
				return gv().CHALLENGE_COMBAT_RUNE_04_LV;
			else if (runeID == gv().CHALLENGE_COMBAT_RUNE_05)
				return gv().CHALLENGE_COMBAT_RUNE_05_LV;
			else if (runeID == gv().CHALLENGE_COMBAT_RUNE_06)
				return gv().CHALLENGE_COMBAT_RUNE_06_LV;
			
			return 0;
		}
		
		#endregion
		
		bool find = false;
		
		string db_Main;
		string db_Sub01;		
		int[] runeArray;
		int[] statusArray;				
		
		int index = 0;
		int lv = 0;
		
		#region Prepare data.	
		
		// database key.
		db_Main = getRuneDBKey(runeID);			
		db_Sub01 = db_Main + rune_db_suffix01;	
		
		// Prepar data.
		runeArray = PlayerPrefsX.GetIntArray(db_Main);
		statusArray = PlayerPrefsX.GetIntArray(db_Sub01);		

		// Find the index of the rune ID.
		foreach(Rune.RuneGameList rune in runeArray)
		{
			if (rune == runeID)
			{	
				find = true;
				break;
			}

			index++;
		}
		#endregion
		
		if (find == false)
		{
			Debug.LogError( "getRuneLv: can't find rune " + runeID );
			return 0;
		}		
		
		// Get rune LV.
		lv = statusArray[index];
		// The level sits in the upper 16 bits of the first status array, above the red and green
		// crystal bytes.
		lv &= unchecked((int)0xFFFF0000);
		lv >>= 16;		
		// The bless bonus is added only to the level that is returned, never to the saved value.
		lv += gv().gStillBuffer_runeS_Bless;
		
		// Rune manipulation overrides everything else, including the bless bonus, and forces level
		// 1.
		if (gv().gRuneManipulation == 1)
			lv = 1;
		
		return lv;
	}		
	
	/// <summary>
	/// Sets the rune lv.
	/// </summary>
	/// <param name='ID'>
	/// I.
	/// </param>
	public static void setRuneLv(Rune.RuneGameList runeID, int level)
	{
		bool find = false;
		
		string db_Main;
		string db_Sub01;		
		int[] runeArray;
		int[] statusArray;				
		
		int index = 0;
		int lv = 0;		
		
		#region Prepare data.	
		
		// database key.
		db_Main = getRuneDBKey(runeID);			
		db_Sub01 = db_Main + rune_db_suffix01;	
		
		// Prepar data.
		runeArray = PlayerPrefsX.GetIntArray(db_Main);
		statusArray = PlayerPrefsX.GetIntArray(db_Sub01);	
		
		// Find the index of the rune ID.
		foreach(Rune.RuneGameList rune in runeArray)
		{
			if (rune == runeID)
			{	
				find = true;
				break;
			}

			index++;
		}
		#endregion
		
		if (find == false)
		{
			Debug.LogError( "setRuneLv: can't find rune " + runeID );
			return;
		}	
		
		// Set rune Lv.
		lv = statusArray[index];		
		// Only the upper 16 bits are replaced. The red and green crystal bytes in the lower 16
		// bits are kept.
		lv = (level << 16) + (lv & 0x0000FFFF);
		statusArray[index] = lv;
		PlayerPrefsX.SetIntArray(db_Sub01, statusArray);
	}	
	
	/// <summary>
	/// Adds the rune lv.
	/// </summary>
	/// <param name='runeID'>
	/// Rune I.
	/// </param>
	public static void addRuneLv(Rune.RuneGameList runeID)
	{
		int lv;
		
		// The read level includes the bless bonus and any manipulation override, so that adjusted
		// value is what gets saved plus one.
		lv = getRuneLv(runeID);
		lv++;
		
		setRuneLv(runeID, lv);
	}
	
	#endregion
	
	#region Rune Gem functions
	
	/// <summary>
	/// Gets the rune array.
	/// </summary>
	/// <returns>
	/// The rune array.
	/// </returns>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static Rune.RuneGameList[] getRuneArray(Rune.RuneGameList type)
	{
		string dbKey = getRuneDBKey(type);
		
		int[] intArray = PlayerPrefsX.GetIntArray(dbKey);	
		
		Rune.RuneGameList[] runeArray = new Rune.RuneGameList[intArray.Length];
		
		for(int i = 0; i < runeArray.Length; i ++)
		{
			runeArray[i] = (Rune.RuneGameList)intArray[i];
		} 
		
		return runeArray;
	}	
	
	/// <summary>
	/// Gets the exceed lv rune array.
	/// </summary>
	/// <returns>
	/// The exceed lv rune array.
	/// </returns>
	/// <param name='type'>
	/// Type.
	/// </param>
	/// <param name='lv'>
	/// Lv.
	/// </param>
	public static Rune.RuneGameList[] getExceedLvRuneArray(Rune.RuneGameList type, int lv)
	{
		string dbKey = getRuneDBKey(type);
		
		int[] intArray = PlayerPrefsX.GetIntArray(dbKey);	
		
		List<int> runeList = new List<int>();
		
		for(int i = 0; i < intArray.Length; i ++)
		{
			// Each check does a full lookup through getRuneLv, so the comparison uses the adjusted
			// level rather than the raw stored one.
			if (getRuneLv((Rune.RuneGameList)intArray[i]) >= lv)
				runeList.Add(intArray[i]);
		} 
		
		Rune.RuneGameList[] runeArray = new Rune.RuneGameList[runeList.Count];
		
		for(int i = 0; i < runeArray.Length; i ++)
		{
			runeArray[i] = (Rune.RuneGameList)runeList[i];
		} 
		
		return runeArray;
	}	

	/// <summary>
	/// Checks the have rune.
	/// </summary>
	/// <returns>
	/// The have rune.
	/// </returns>
	/// <param name='ID'>
	/// I.
	/// </param>
	public static bool checkHaveRuneGem(Rune.RuneGameList ID)
	{
		int[] runeArray;
		string dbKey = getRuneDBKey(ID);
		
		runeArray = PlayerPrefsX.GetIntArray(dbKey);
		
		foreach(Rune.RuneGameList runeID in runeArray)
		{
			if (runeID == ID)
				return true;
		}
		
		return false;
	}		
	
	/// <summary>
	/// Checks the have rune in loot array.
	/// </summary>
	/// <returns>
	/// The have loot rune gem.
	/// </returns>
	/// <param name='ID'>
	/// I.
	/// </param>
	public static bool checkHaveLootRuneGem(Rune.RuneGameList ID)
	{
		foreach( Rune.RuneGameList item in gv().adventure_Rune )
		{
			if (item == ID)
				return true;
		}
		
		return false;
	}
		
	/// <summary>
	/// Gives the rune to player.
	/// </summary>
	/// <param name='ID'>
	/// ID.
	/// </param>
	public static void giveRune(Rune.RuneGameList ID)
	{
		int[] runeArray;
		int[] statusArray01;
		int[] statusArray02;				
						
		string dbKey_rune = getRuneDBKey(ID);
		string dbKey_status01 = dbKey_rune + rune_db_suffix01;
		string dbKey_status02 = dbKey_rune + rune_db_suffix02;
			
		runeArray = PlayerPrefsX.GetIntArray(dbKey_rune);
		statusArray01 = PlayerPrefsX.GetIntArray(dbKey_status01);
		statusArray02 = PlayerPrefsX.GetIntArray(dbKey_status02);
		
		// Owning a rune twice is prevented, which keeps index lookups in the parallel arrays
		// unambiguous.
		foreach(Rune.RuneGameList runeID in runeArray)
		{
			if (runeID == ID)
				return;
		}
		
		int[] runeArray2 = runeArray.AddItemToArray((int)ID);
		// The initial status 0x10000 means level 1 with red and green crystals at 0. The second
		// status array starts at 0, with every crystal empty.
		int[] statusArray01_2 = statusArray01.AddItemToArray(0x10000);
		int[] statusArray02_2 = statusArray02.AddItemToArray(0x0);
				
		#region Save to Player data.
		
		// All three arrays are saved together so that they keep the same length and order.
		PlayerPrefsX.SetIntArray(dbKey_rune, runeArray2);
		PlayerPrefsX.SetIntArray(dbKey_status01, statusArray01_2);
		PlayerPrefsX.SetIntArray(dbKey_status02, statusArray02_2);
		#endregion		
		
		// Give 100% crystall to main god gem.
		if (ID == Rune.RuneGameList.RUNE_COMPOSE_GOD_FLAME_SWORD)
		{
			setRuneCrystalPercentage(ID, crystalType.CRYSTAL_RED, 100);
		}
		else if (ID == Rune.RuneGameList.RUNE_COMPOSE_GOD_EBONY_STAFF)
		{
			setRuneCrystalPercentage(ID, crystalType.CRYSTAL_GREEN, 100);
		}
		else if (ID == Rune.RuneGameList.RUNE_COMPOSE_GOD_DARKTOOTH)
		{
			setRuneCrystalPercentage(ID, crystalType.CRYSTAL_PURPLE, 100);
		}
		else if (ID == Rune.RuneGameList.RUNE_COMPOSE_GOD_SHINING_DAGGER)
		{
			setRuneCrystalPercentage(ID, crystalType.CRYSTAL_WHITE, 100);
		}
		else if (ID == Rune.RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET)
		{
			setRuneCrystalPercentage(ID, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
		}
		else if (ID == Rune.RuneGameList.RUNE_COMPOSE_GOD_ROCKSHELL_AXE)
		{
			setRuneCrystalPercentage(ID, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
		}
		else if (ID == Rune.RuneGameList.RUNE_COMPOSE_GOD_RIPPLE_WARHAMMER)
		{
			setRuneCrystalPercentage(ID, crystalType.CRYSTAL_BLUE, 100);
		}
	}		

	/// <summary>
	/// Deletes the rune.
	/// </summary>
	/// <param name='ID'>
	/// I.
	/// </param>
	public static void deleteRune(Rune.RuneGameList ID)
	{
		// The arrays below are shortened by one, so the rune has to be present exactly once.
		if (checkHaveRuneGem(ID) == false)
		{
			Debug.LogError( "Doesn't have deleteRune: "+ ID );
			return;
		}	
		
		#region Remove out of equip slot.
		
		// The rune is cleared from both skill sets in all six slots first, so that no equipped
		// slot refers to a deleted rune.
		for(uint i = 1; i <= 6; i ++)
		{
			if (getPlayerSkill(i, 1) == ID)
				setPlayerSkill(i, Rune.RuneGameList.RUNE_GEM_NONE, 1);
			
			if (getPlayerSkill(i, 2) == ID)
				setPlayerSkill(i, Rune.RuneGameList.RUNE_GEM_NONE, 2);			
		}
		
		#endregion
		
		int n = 0;
		
		int[] dbArray;
		int[] status01Array;
		int[] status02Array;	
		
		string dbKey_rune = getRuneDBKey(ID);
		string dbKey_status01 = dbKey_rune + rune_db_suffix01;
		string dbKey_status02 = dbKey_rune + rune_db_suffix02;		
		
		dbArray = PlayerPrefsX.GetIntArray(dbKey_rune);
		status01Array = PlayerPrefsX.GetIntArray(dbKey_status01);
		status02Array = PlayerPrefsX.GetIntArray(dbKey_status02);
		
		int[] newDBArray = new int[dbArray.Length - 1];
		int[] newStatus01Array = new int[dbArray.Length - 1];
		int[] newStatus02Array = new int[dbArray.Length - 1];	
		
		// The status entries are copied with the same index as the ID entry, which keeps the three
		// arrays aligned after removal.
		for(int i = 0; i < dbArray.Length; i ++)
		{
			if (dbArray[i] != (int)ID)
			{
				newDBArray[n] = dbArray[i];
				newStatus01Array[n] = status01Array[i];
				newStatus02Array[n] = status02Array[i];				
				
				n++;
			}
		}
		
		#region Save to Player data.
		
		PlayerPrefsX.SetIntArray(dbKey_rune, newDBArray);
		PlayerPrefsX.SetIntArray(dbKey_status01, newStatus01Array);
		PlayerPrefsX.SetIntArray(dbKey_status02, newStatus02Array);
		
		#endregion
	}
	
	#endregion

	#region Fix data

	/// <summary>
	/// Checks the and fix rune LV.
	/// </summary>
	private static void checkAndFixRuneLV(Rune.RuneGameList[] runeArray)
	{
		foreach(Rune.RuneGameList item in runeArray)
		{	
			Rune rune = Rune.getPlayerRune(item);
			
			// Compose-group runes are capped at level 5 and all others at level 20.
			if (Rune.runeIsComposeGroup(item) == true && rune.LV > 5)
			{	
				int gemCost = 0;
				
				// The refund sums the enhance cost of every level from the cap up to the current
				// level. For example, level 7 with a cap of 5 refunds the costs for n = 5 and n =
				// 6.
				for (int n = 5; (uint)n < rune.LV; n ++)
					gemCost += (int)Rune.getRuneEnhanceCost(rune, n);
				
				// The level is lowered before the refund is added, so each rune above its cap is
				// corrected once per call.
				setRuneLv(item, 5);
				addShard(gemCost);
				
				Debug.Log( rune.ID + "lv = " + rune.LV + ",give " + gemCost + "shard" );					
			}
			else if (rune.LV > 20)
			{
				int gemCost = 0;
				
				for (int n = 20; (uint)n < rune.LV; n ++)
					gemCost += (int)Rune.getRuneEnhanceCost(rune, n);
				
				setRuneLv(item, 20);
				addShard(gemCost);				
				
				Debug.Log( rune.ID + "lv = " + rune.LV + ",give " + gemCost + "shard" );				
			}
		}
	}
	
	#endregion
	
	#region Player data function.
	
	#region Rune Bouns
	/// <summary>
	/// Gets the bouns level.
	/// </summary>
	/// <returns>
	/// The bouns level.
	/// </returns>
	public static float getBounsLevel()
	{
		return EncryptedPlayerPrefs.GetFloat(EV_DB_BOUNS_LEVEL);
	}
	
	/// <summary>
	/// Sets the bouns level.
	/// </summary>
	/// <param name='amount'>
	/// Amount.
	/// </param>
	public static void setBounsLevel(float amount)
	{
		EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_LEVEL, amount);
		
		// The maximum player level follows the bonus, truncated to a whole number. For example, a
		// bonus of 2.7 raises it by 2.
		MAX_PLAYER_LEVEL = ORIGINAL_MAX_PLAYER_LEVEL + (int)amount;
	}
	
	/// <summary>
	/// Adds the bouns level.
	/// </summary>
	/// <param name='amount'>
	/// Amount.
	/// </param>
	public static void addBounsLevel(float amount)
	{
		float value = getBounsLevel();
		value += amount;
		
		setBounsLevel(value);
	}	
	
	/// <summary>
	/// Gets the bouns ability (float).
	/// </summary>
	/// <returns>
	/// The bouns ability.
	/// </returns>
	public static float getBounsAbility(GlobatData.characterAbility type)
	{
		switch (type)
		{
		case GlobatData.characterAbility.CH_ABILITY_HIT_RATE:
			return EncryptedPlayerPrefs.GetFloat(EV_DB_BOUNS_HIT_RATE);	

		case GlobatData.characterAbility.CH_ABILITY_DODGE:
			return EncryptedPlayerPrefs.GetFloat(EV_DB_BOUNS_DODGE);							
			
		case GlobatData.characterAbility.CH_ABILITY_CRITICAL:
			return EncryptedPlayerPrefs.GetFloat(EV_DB_BOUNS_CRITICAL);	
				
		case GlobatData.characterAbility.CH_ABILITY_BLOCK:
			return EncryptedPlayerPrefs.GetFloat(EV_DB_BOUNS_BLOCK);		
			
		case GlobatData.characterAbility.CH_ABILITY_HP:
			return EncryptedPlayerPrefs.GetFloat(EV_DB_BOUNS_HP);					
		}		
	
		Debug.Log( "Invalid BounsAbility type: " + type);
		return 0;
	}
	
	/// <summary>
	/// Sets the bouns ability.
	/// </summary>
	/// <param name='amount'>
	/// Amount.
	/// </param>
	public static void setBounsAbility(GlobatData.characterAbility type, float amount)
	{
		switch (type)
		{
		case GlobatData.characterAbility.CH_ABILITY_HIT_RATE:		
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_HIT_RATE, amount);
			break;
			
		case GlobatData.characterAbility.CH_ABILITY_DODGE:		
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_DODGE, amount);
			break;		
			
		case GlobatData.characterAbility.CH_ABILITY_CRITICAL:		
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_CRITICAL, amount);
			break;			
		
		case GlobatData.characterAbility.CH_ABILITY_BLOCK:		
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_BLOCK, amount);
			break;			
			
		case GlobatData.characterAbility.CH_ABILITY_HP:		
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_HP, amount);
			break;				
			
		default:
			Debug.Log( "Invalid BounsAbility type: " + type);
			break;
		}
	}	
	
	/// <summary>
	/// Adds the bouns ability.
	/// </summary>
	/// <param name='amount'>
	/// Amount.
	/// </param>
	public static void addBounsAbility(GlobatData.characterAbility type, float amount)
	{
		// The current value is read first, so each add accumulates onto the stored float.
		float value = getBounsAbility(type);
		
		switch (type)
		{
		case GlobatData.characterAbility.CH_ABILITY_HIT_RATE:
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_HIT_RATE, value + amount);	
			break;
				
		case GlobatData.characterAbility.CH_ABILITY_DODGE:
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_DODGE, value + amount);			
			break;
			
		case GlobatData.characterAbility.CH_ABILITY_CRITICAL:
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_CRITICAL , value + amount);			
			break;

		case GlobatData.characterAbility.CH_ABILITY_BLOCK:
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_BLOCK, value + amount);			
			break;
			
		case GlobatData.characterAbility.CH_ABILITY_HP:
			EncryptedPlayerPrefs.SetFloat(EV_DB_BOUNS_HP , value + amount);			
			break;						
			
		default:
			Debug.Log( "Invalid BounsAbility type: " + type);
			break;
		}		
	}	
	#endregion
	
	#region Other play game data.
	
	/// <summary>
	/// Gets the last selected region.
	/// </summary>
	/// <returns>
	/// The last selected region.
	/// </returns>
	public static int getLastSelectedRegion()
	{
		return EncryptedPlayerPrefs.GetInt(DB_LAST_SELECT_REGION);
	}
	
	/// <summary>
	/// Sets the last selected region.
	/// </summary>
	/// <param name='value'>
	/// Value.
	/// </param>
	public static void setLastSelectedRegion(int value)
	{
		EncryptedPlayerPrefs.SetInt(DB_LAST_SELECT_REGION, value);
	}
	#endregion
	
	/// <summary>
	/// Get the full title.
	/// </summary>
	/// <returns>
	/// The player full title.
	/// </returns>
	public static string getPlayerFullTitle()
	{
		string title_01; 
		string title_02;
	
		// The arena rank is offset by one before the title lookup, so a stored rank of 0 asks for
		// title 1.
		title_01 = ArenaRank.getArenaPlayerTitle(GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK) + 1);
		title_02 = getPlayerTitle();
		
		return (title_01 + title_02);
	}

	/// <summary>
	/// Get the title.
	/// </summary>
	/// <returns>
	/// The player title.
	/// </returns>
	public static string getPlayerTitle()
	{
		int rank = getPlayerData(GlobatData.playerData.eEXPLORE_PLAYER_RANK);
		// The rank is formatted to three digits. For example, rank 7 looks up
		// "ExplorePlayerRankTitle007".
		string title = Localization.Get("ExplorePlayerRankTitle" + rank.ToString("d3"));
		
		return title;
	}
	
	/// <summary>
	/// Only the explore rank is supported. Any other type is logged and reads as 0.
	/// </summary>
	public static int getPlayerData(GlobatData.playerData type)
	{		
		switch(type)
		{
		case playerData.eEXPLORE_PLAYER_RANK:
			return EncryptedPlayerPrefs.GetInt(EXPLORE_PLAYER_RANK); 
			
		default:
			Debug.Log( "Invalid player data: " + type);	
			break;
		}
		
		return 0;
	}	
	
	/// <summary>
	/// Sets the player data.
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	/// <param name='amount'>
	/// Amount.
	/// </param>
	public static void setPlayerData(GlobatData.playerData type, int amount)
	{
		switch(type)
		{
		case playerData.eEXPLORE_PLAYER_RANK:
			EncryptedPlayerPrefs.SetInt(EXPLORE_PLAYER_RANK, amount); 
			break;
			
		default:
			Debug.Log( "Invalid player data: " + type);	
			break;
		}		
	}
	
	/// <summary>
	/// Adds the player data.
	/// </summary>
	/// <param name='value'>
	/// Value.
	/// </param>
	public static void addPlayerData(GlobatData.playerData type, int amount)
	{
		int i = getPlayerData(type);
		
		switch(type)
		{
		case playerData.eEXPLORE_PLAYER_RANK:
			EncryptedPlayerPrefs.SetInt(EXPLORE_PLAYER_RANK, i + amount); 			
			break;
			
		default:
			Debug.Log( "Invalid player data: " + type);	
			break;
		}		
	}
	
	
	/// <summary>
	/// Gets the player god type.
	/// </summary>
	public static int getPlayerGod()
	{
		return EncryptedPlayerPrefs.GetInt(player_god_type);
	}
	
	/// <summary>
	/// Sets the player god type.
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static void setPlayerGod(int type)
	{
		// Only god type 3 touches the yellow god weapon guide bit, which is set or cleared with
		// even odds. Other types leave it as it is.
		if( type == 3 )
		{
			if( rndValue( 1, 2 ) == 2 )		// 50%
			{
				/// 放棄點擊到寶箱的機會。
				ClrGameGuide04Bit( GlobatData.GameGuideList.BIT_04_YELLOW_GOD_WEAPON );
			}
			else
			{
				/// 給予點擊到寶箱的機會。
				SetGameGuide04Bit( GlobatData.GameGuideList.BIT_04_YELLOW_GOD_WEAPON );
			}
		}
		EncryptedPlayerPrefs.SetInt(player_god_type, type);
	}	
	
	public static float playerLV()
	{
		return EncryptedPlayerPrefs.GetFloat(GAME_DATA_PLAYER_LEVEL);
	}	
	
	public static void setPlayerLV(float amount)
	{	
		EncryptedPlayerPrefs.SetFloat(GAME_DATA_PLAYER_LEVEL, amount);
	}
	
	public static void addPlayerLV(float amount)
	{
		float value = playerLV();
		value += amount;

		EncryptedPlayerPrefs.SetFloat(GAME_DATA_PLAYER_LEVEL, value);
	}
	
	public static int playerEXP()
	{
		return EncryptedPlayerPrefs.GetInt(GAME_DATA_PLAYER_EXP);
	}	
	
	public static void setPlayerEXP(int amount)
	{
		EncryptedPlayerPrefs.SetInt(GAME_DATA_PLAYER_EXP, amount);
	}	
	#endregion		
}
