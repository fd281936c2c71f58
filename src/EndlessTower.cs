/*
 * Picks what an endless-tower stage contains: a stage ID, an optional rune effect for the stage,
 * rank-and-file monsters and a boss, each drawn at random from a candidate pool.
 * initEndlessMonster fills shared monster lists reached through GlobatData.gv(): one per crystal
 * color, one per monster type, and a combined list. It leaves out a fixed exclusion list and
 * monsters more than ten levels above the stored current floor. getEndlessMonster and
 * getEndlessBoss read those lists for many stage IDs, so they see whatever the last
 * initEndlessMonster run left there. The stage ID from getEndlessStage decides which pool the
 * monster and boss draws use. The boss draw stores its chosen index in the endless-tower DB and
 * reuses it, and test flags in GlobatData short-circuit several draws to fixed results.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

using System.Xml.Serialization;


/// <summary>
/// Has only static members and one constant; all state shared between calls sits in the GlobatData
/// lists and the endless-tower DB, so results depend on the order in which callers touch that
/// state.
/// </summary>
public class EndlessTower {
	
	/// <summary>
	/// Exclusive upper bound on the integer value of Monster.MonsterList scanned by
	/// initEndlessMonster, starting from MON001_RAT. IDs at or above it never enter any shared
	/// pool, though the fixed ID lists in getEndlessMonster and getEndlessBoss can still name them.
	/// </summary>
	private const int MONSTER_LIST_END = 278;
	
	
	/// <summary>
	/// Returns one rune effect for the whole stage. Below floor 10 it returns RUNE_GEM_NONE;
	/// otherwise it returns one of the 24 listed effects, chosen by an index from rndValue(0,
	/// list.Length-1). Past that check the floor plays no part, so floor 10 and floor 200 draw from
	/// the same pool.
	/// </summary>
	public static Rune.RuneGameList getEndlessStageEffect(int floor)
	{
		// The monster-rank test flag is checked before the floor, so even floor 1 gets TOUGH_GUY
		// while it is set.
		if ( GlobatData.gv().TEST_FLAG_MONSTER_RANK)
			return Rune.RuneGameList.RUNEET_BUFFER_TOUGH_GUY;
		if(floor < 10)
			return Rune.RuneGameList.RUNE_GEM_NONE;
		
		// Seven monster buffs, twelve RUNEET buffs and five debuffs. The index range follows
		// list.Length, so adding or removing an entry changes the odds of every other one.
		Rune.RuneGameList[] list = {
			
			Rune.RuneGameList.RUNE_MON_BUFFER_DUR_RECOVERY,
			Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT,
			Rune.RuneGameList.RUNE_MON_BUFFER_DCN_COUNTER_ATTACK,
			Rune.RuneGameList.RUNE_MON_BUFFER_DCN_MD_CRUEL,
			Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GAMBLER,
			Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SKELETON,
			Rune.RuneGameList.RUNE_MON_BUFFER_DAP_TOUGH,
			
			Rune.RuneGameList.RUNEET_BUFFER_TOUGH_GUY ,
			Rune.RuneGameList.RUNEET_BUFFER_REBIRTH,
			Rune.RuneGameList.RUNEET_BUFFER_PRECISION,
			Rune.RuneGameList.RUNEET_BUFFER_DEFENSE,
			Rune.RuneGameList.RUNEET_BUFFER_SLEIGHT,
			Rune.RuneGameList.RUNEET_BUFFER_DRUBBING,
			Rune.RuneGameList.RUNEET_BUFFER_CRAFTY,
			Rune.RuneGameList.RUNEET_BUFFER_VACANCY,
			Rune.RuneGameList.RUNEET_BUFFER_PROD,
			Rune.RuneGameList.RUNEET_BUFFER_FLAME,
			Rune.RuneGameList.RUNEET_BUFFER_HARDSKIN,
			Rune.RuneGameList.RUNEET_BUFFER_SPELLESS,
			
			
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK,
			Rune.RuneGameList.RUNEET_DEBUFFER_FRAGILE,
			
		};
		
		return 	list[GlobatData.rndValue(0,list.Length-1)];
	}
	
	/// <summary>
	/// Builds a pool of stage IDs and draws one. The integers 1 to 40 form the base pool, except
	/// 026, 018, 010 and 012, which get back in only under conditions: 026 when a random draw
	/// returns 1, 010 and 012 from floor 5 up, and 018 from floor 5 up on stage 5 only. Stage 5 of
	/// any floor divisible by 25 is then forced to 020. Example: floor 7, stage 5, with 026 added
	/// gives 36 + 4 = 40 entries; floor 3 without 026 gives 36.
	/// </summary>
	public static DungeonList.EndlessTowerDungeonID getEndlessStage(int floor,int stage)
	{
		// The same flag makes getEndlessMonster return MON999_WEAK_RAT, so while it is set the
		// fixed stage 030 only affects getEndlessBoss.
		if ( GlobatData.gv().TEST_FLAG_ENDLESS_STAGE)
			return DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_030;
		
		List<DungeonList.EndlessTowerDungeonID> list = new List<DungeonList.EndlessTowerDungeonID>();
		
		
		// The cast to the enum does not check for a named member. Every value from 1 to 40 except
		// the four skipped ones enters the pool, and getEndlessMonster and getEndlessBoss send any
		// ID without its own case to their default branch.
		for( int idx = 1; idx < 41; idx ++)
		{
			DungeonList.EndlessTowerDungeonID did = (DungeonList.EndlessTowerDungeonID)idx;
			if( did == DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_026
			   || did == DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_018
			   || did == DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_010
			   || did == DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_012
			   )
				continue;
			
			list.Add(did);
		}
		
		// 026 joins the pool only when this draw returns 1, so unlike the base entries it is not
		// always a candidate.
		if(GlobatData.rndValue(1,3) == 1)
			list.Add(DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_026);
		
		if(floor >= 5)
		{
			// 018 needs both conditions: floor 5 or higher and stage 5. Floor 4, stage 5 never
			// gets it.
			if(stage == 5)
				list.Add(DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_018);
			
			list.Add(DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_010);
			list.Add(DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_012);
		}
		
		// The draw happens even when the check below replaces its result, so every call uses up
		// one random value.
		DungeonList.EndlessTowerDungeonID stageID = list[GlobatData.rndValue(0,list.Count-1)];
		// Floor 0 also passes floor % 25 == 0. Example: floor 50, stage 5 becomes 020, while floor
		// 50, stage 4 keeps the drawn ID. getEndlessBoss tests the same condition to pick
		// MON149_DEATHBRINGER for 020, so the two checks must stay in step.
		if(floor % 25 == 0 && stage == 5)
			stageID = DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_020;
		
		return  stageID;
	}
	
	
	/// <summary>
	/// Computes a rune's level for a floor from the rune's base data. The result is the base level
	/// plus (floor − base level) × increase unit, with that product truncated to an int, then
	/// capped at the max level when the max is above zero. Example: base 10, unit 0.5, floor 31
	/// gives 10 + (int)10.5 = 20, and a max of 15 turns that into 15. When the base is zero or
	/// less, or the floor is not above the base, it returns 1 rather than the base level.
	/// </summary>
	public static int getEndlessBufLv(Rune.RuneGameList rID ,  int floor)
	{
		Rune rm = Rune.getBaseRune(rID);
		float lv = rm.monSkillBaseLv;
		
		// Both tests must hold: a rune with no positive base level stays at 1 on every floor, and
		// so does one whose base level is not yet below the floor.
		if(rm.monSkillBaseLv  < floor && rm.monSkillBaseLv  > 0)
		{
			// The cast truncates only the growth part. Example: floor 13, base 10, unit 0.4 gives
			// (int)1.2 = 1, so the level is 11.
			lv = lv + (int)((floor - rm.monSkillBaseLv) * rm.monSkillIncreaseLvUnit);
			
			// A max level of zero or less means no cap.
			if(lv > rm.monSkillMaxLv  && rm.monSkillMaxLv  > 0)
				lv = rm.monSkillMaxLv;
			
			return (int)lv;
		}
		return 1;
	}
	/// <summary>
	/// Rebuilds the shared monster pools. It clears all 13 lists, then scans every monster ID below
	/// MONSTER_LIST_END. Each monster that passes both filters joins at most one crystal list, at
	/// most one type list, and always the combined list. checkLevelFilter reads the stored current
	/// floor, so the pools reflect the floor stored at call time. getEndlessMonster and
	/// getEndlessBoss read the pools without rebuilding them.
	/// </summary>
	public static void initEndlessMonster()
	{
		// Clearing first keeps repeated calls from stacking duplicates; afterwards the lists hold
		// only what this scan adds.
		GlobatData.gv().gMonster_red_list.Clear();
		GlobatData.gv().gMonster_green_list.Clear();
		GlobatData.gv().gMonster_purple_list.Clear();
		GlobatData.gv().gMonster_white_list.Clear();
		GlobatData.gv().gMonster_yellow_list.Clear();
		GlobatData.gv().gMonster_blue_list.Clear();
		
		GlobatData.gv().gMonster_beast_list.Clear();
		GlobatData.gv().gMonster_humanoid_list.Clear();
		GlobatData.gv().gMonster_human_mon_list.Clear();
		GlobatData.gv().gMonster_magic_list.Clear();
		GlobatData.gv().gMonster_undead_list.Clear();
		GlobatData.gv().gMonster_demon_list.Clear();
		
		GlobatData.gv().gMonster_all_list.Clear();
		
		// Incrementing the enum walks every integer from MON001_RAT's value up to 277 and calls
		// getMonsterByID for each one.
		for (Monster.MonsterList idx = Monster.MonsterList.MON001_RAT; (int)idx < MONSTER_LIST_END; idx++)
		{
			// The && short-circuits, so checkLevelFilter only runs for IDs that checkMonsterFilter
			// lets through. An ID on the exclusion list goes to the else branch without a level
			// check.
			if (!checkMonsterFilter(idx) && !checkLevelFilter(idx))
			{
				Monster cm = Monster.getMonsterByID(idx);
				
				// A monster whose crystalType matches none of the six colors still goes on to the
				// type lists and the combined list below.
				if (cm.crystalType == GlobatData.crystalType.CRYSTAL_RED)
				{
					GlobatData.gv().gMonster_red_list.Add(idx);
				}
				
				else if (cm.crystalType == GlobatData.crystalType.CRYSTAL_GREEN)
				{
					GlobatData.gv().gMonster_green_list.Add(idx);
				}
				
				else if (cm.crystalType == GlobatData.crystalType.CRYSTAL_PURPLE)
				{
					GlobatData.gv().gMonster_purple_list.Add(idx);
				}
				else if (cm.crystalType == GlobatData.crystalType.CRYSTAL_WHITE)
				{
					GlobatData.gv().gMonster_white_list.Add(idx);
				}
				
				else if (cm.crystalType == GlobatData.crystalType.CRYSTAL_YELLOW)
				{
					GlobatData.gv().gMonster_yellow_list.Add(idx);
				}
				
				else if (cm.crystalType == GlobatData.crystalType.CRYSTAL_BLUE)
				{
					GlobatData.gv().gMonster_blue_list.Add(idx);
				}
				
				// Types other than these five join only the combined list.
				if (cm.Type == Monster.MonsterType.MONSTER_TYPE_BEAST)
				{
					GlobatData.gv().gMonster_beast_list.Add(idx);
				}
				else if (cm.Type == Monster.MonsterType.MONSTER_TYPE_HUMANOID)
				{
					GlobatData.gv().gMonster_humanoid_list.Add(idx);
					// The six adventurer IDs stay in the humanoid list but are kept out of
					// gMonster_human_mon_list.
					if ( idx != Monster.MonsterList.MON077_ADVENTURER_HUMAN &&
						idx != Monster.MonsterList.MON078_ADVENTURER_ELF &&
						idx != Monster.MonsterList.MON084_ADVENTURER_DWARF &&
						idx != Monster.MonsterList.MON085_ADVENTURER_ORC &&
						idx != Monster.MonsterList.MON091_ADVENTURER_PRIEST &&
						idx != Monster.MonsterList.MON092_ADVENTURE_KNIGHT)
						GlobatData.gv().gMonster_human_mon_list.Add(idx);
				}
				else if (cm.Type == Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE)
				{
					GlobatData.gv().gMonster_magic_list.Add(idx);
				}
				
				else if (cm.Type == Monster.MonsterType.MONSTER_TYPE_UNDEAD)
				{
					GlobatData.gv().gMonster_undead_list.Add(idx);
				}
				else if (cm.Type == Monster.MonsterType.MONSTER_TYPE_DEMON)
				{
					GlobatData.gv().gMonster_demon_list.Add(idx);
				}
				
				// Every monster that passes both filters lands here, whatever its crystal or type.
				// Stages 013, 014, 020 and 027 and the default branches of both draw methods use
				// this list.
				GlobatData.gv().gMonster_all_list.Add(idx);
			}
			else
			{
				// Reached by IDs rejected by either filter. Only demons and humanoids are handled
				// here; any other rejected ID is left out of every list.
				Monster cm = Monster.getMonsterByID(idx);
				if (cm.Type == Monster.MonsterType.MONSTER_TYPE_DEMON)
				{
					// A demon rejected only for its level still joins the demon list, while one
					// named in checkMonsterFilter stays out. Example: with current floor 5 the cap
					// is 15, so a level-20 demon not on the exclusion list joins
					// gMonster_demon_list but not gMonster_all_list.
					if (!checkMonsterFilter(idx))
						GlobatData.gv().gMonster_demon_list.Add(idx);
				}
				else if (cm.Type == Monster.MonsterType.MONSTER_TYPE_HUMANOID)
				{
					// Humanoids join the humanoid list here with no further check. A humanoid over
					// the level cap, or one on the exclusion list, still enters the pool for stage
					// 010.
					GlobatData.gv().gMonster_humanoid_list.Add(idx);
					// This branch keeps ten IDs out of gMonster_human_mon_list, four more than the
					// first branch.
					if ( idx != Monster.MonsterList.MON077_ADVENTURER_HUMAN &&
						idx != Monster.MonsterList.MON078_ADVENTURER_ELF &&
						idx != Monster.MonsterList.MON084_ADVENTURER_DWARF &&
						idx != Monster.MonsterList.MON085_ADVENTURER_ORC &&
						idx != Monster.MonsterList.MON091_ADVENTURER_PRIEST &&
						idx != Monster.MonsterList.MON092_ADVENTURE_KNIGHT &&
						idx != Monster.MonsterList.MON221_DWARF_WARRIOR &&
						idx != Monster.MonsterList.MON222_ORC_EXILE &&
						idx != Monster.MonsterList.MON249_BLOODLINES_ORC &&
						idx != Monster.MonsterList.MON250_WHITE_ELF_MAGE
						)
						GlobatData.gv().gMonster_human_mon_list.Add(idx);
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Returns true when mID is one of 12 fixed IDs, found by a linear scan. Its first nine entries
	/// are the whole list of checkNoRankMonsterList, so any ID that check accepts is accepted here
	/// too. SEEGUL_EMPEROR, MELANCHOLY_PRINCESS and HELL_FLAME are accepted only here.
	/// </summary>
	public static bool checkNoEnhanceMonsterList(Monster.MonsterList mID)
	{
		Monster.MonsterList[] list = {
			Monster.MonsterList.MON0999_MIMIC ,
			Monster.MonsterList.MON0999_LARGE_MIMIC ,
			Monster.MonsterList.MON0999_CRAZY_MIMIC ,
			
			Monster.MonsterList.MON999_OUTSIDER_WATCHER ,
			Monster.MonsterList.MON999_DIAMOND_ROGUE ,
			Monster.MonsterList.MON999_GOLD_ROGUE ,
			Monster.MonsterList.MON999_SHARD_ROGUE ,
			 
			Monster.MonsterList.MON139_OUTSIDER ,
			Monster.MonsterList.MON151_OUTSIDER_WALKER,
			
			Monster.MonsterList.MON999_SEEGUL_EMPEROR,
			Monster.MonsterList.MON999_MELANCHOLY_PRINCESS,
			
			Monster.MonsterList.MON134_HELL_FLAME
		};
		
		// The scan returns on the first match and otherwise falls through to false, so an ID
		// outside the array always gives false.
		foreach(Monster.MonsterList id in list)
		{
			if(id == mID)
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Runs the same linear test over nine IDs, the first nine of checkNoEnhanceMonsterList, and
	/// returns true on a match.
	/// </summary>
	public static bool checkNoRankMonsterList(Monster.MonsterList mID)
	{
		Monster.MonsterList[] list = {
			Monster.MonsterList.MON0999_MIMIC ,
			Monster.MonsterList.MON0999_LARGE_MIMIC ,
			Monster.MonsterList.MON0999_CRAZY_MIMIC ,
			
			Monster.MonsterList.MON999_OUTSIDER_WATCHER ,
			Monster.MonsterList.MON999_DIAMOND_ROGUE ,
			Monster.MonsterList.MON999_GOLD_ROGUE ,
			Monster.MonsterList.MON999_SHARD_ROGUE ,
			
			Monster.MonsterList.MON139_OUTSIDER ,
			Monster.MonsterList.MON151_OUTSIDER_WALKER
		};
		
		foreach(Monster.MonsterList id in list)
		{
			if(id == mID)
				return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Exclusion list for initEndlessMonster: returns true when mID appears in it. The array is
	/// rebuilt on every call, and initEndlessMonster calls this for each scanned ID, and a second
	/// time for some rejected demons. MON197_SOUL_RIPPER and MON252 to MON254 each appear twice;
	/// the scan stops at the first match, so the repeats don't change the result.
	/// </summary>
	public static bool checkMonsterFilter(Monster.MonsterList mID)
	{
		Monster.MonsterList[] list = {
			Monster.MonsterList.MON031_CRYSTAL_RAT ,
			Monster.MonsterList.MON050_CRYSTAL_ANT ,
			Monster.MonsterList.MON058_CRYSTAL_EATER ,
			Monster.MonsterList.MON169_CRYSTAL_ASSAULTER ,
			Monster.MonsterList.MON066_BURROWING_WORM ,
			Monster.MonsterList.MON093_METAL_SLIME ,
			Monster.MonsterList.MON0999_MIMIC ,
			Monster.MonsterList.MON0999_LARGE_MIMIC ,
			Monster.MonsterList.MON0999_CRAZY_MIMIC ,
			
			Monster.MonsterList.MON999_WEAK_RAT ,
			Monster.MonsterList.MON999_OUTSIDER_WATCHER ,
			Monster.MonsterList.MON999_EMPIRE_SOLDIER ,
			Monster.MonsterList.MON999_ORC_BANDIT ,
			Monster.MonsterList.MON999_GOBLIN_MARAUDER ,
			Monster.MonsterList.MON999_DIAMOND_ROGUE ,
			Monster.MonsterList.MON999_GOLD_ROGUE ,
			Monster.MonsterList.MON999_SHARD_ROGUE ,
			
			Monster.MonsterList.MON103_CAT_SITH ,
			Monster.MonsterList.MON104_BEHEMOTH ,
			Monster.MonsterList.MON105_ABOMINATION ,
			Monster.MonsterList.MON106_FLOWER_QUEEN ,
			Monster.MonsterList.MON107_SPIDER_QUEEN ,
			Monster.MonsterList.MON117_HYDRA ,
			Monster.MonsterList.MON139_OUTSIDER ,
			Monster.MonsterList.MON147_ENCHANTER ,
			Monster.MonsterList.MON149_DEATHBRINGER ,
			Monster.MonsterList.MON151_OUTSIDER_WALKER ,
			Monster.MonsterList.MON133_ARCHELON,
			Monster.MonsterList.MON173_TWISTED_GIANT ,
			Monster.MonsterList.MON999_SEEGUL_EMPEROR ,
			Monster.MonsterList.MON999_MELANCHOLY_PRINCESS ,
			
			Monster.MonsterList.MON138_ANCIENT_DEVIL ,
			Monster.MonsterList.MON999_ANIMATED_TIKUI ,
			Monster.MonsterList.MON999_SEAL_WATCHER ,
			Monster.MonsterList.MON187_MYCONIDMASS ,

			Monster.MonsterList.MON197_SOUL_RIPPER,

#region 類似合成
			Monster.MonsterList.MON183_ADULT_PARASITE,
			Monster.MonsterList.MON184_MUTANT_BEAR,
#endregion
#region サブボス並みの超高性能なので省く
			Monster.MonsterList.MON219_SHADOW_BLADER,
#endregion
#region 単体よりテーブルでくるすのうまみ大。「四元精霊」に置き換え
			Monster.MonsterList.MON211_LIGHT_ELEMENT,
			Monster.MonsterList.MON212_EARTH_ELEMENT,
			Monster.MonsterList.MON213_WATER_ELEMENTAL,
			Monster.MonsterList.MON214_FIRE_ELEMENTAL,
			Monster.MonsterList.MON215_WIND_ELEMENT,
			Monster.MonsterList.MON216_DARK_ELEMENTS,
#endregion
#region なんか効いてくるけど、やたら強い
			Monster.MonsterList.MON220_OPPRESSIVE_WYRM,
#endregion
#region サブボス並みの超高性能なので省く
			Monster.MonsterList.MON223_FRIGHTENED_RADISH,
#endregion
#region 小さすぎちゃんです。
			Monster.MonsterList.MON224_MUSHROOM_WARRIOR,
			Monster.MonsterList.MON225_BRUNO_ANT,
			Monster.MonsterList.MON226_BRUNO_FLYING_ANT,
			Monster.MonsterList.MON227_SCARED_RADISH,
#endregion
#region もう少しで出来そうです。
			Monster.MonsterList.MON228_TUNNEL_CUB,
			Monster.MonsterList.MON229_TUNNEL_BEAST,
			Monster.MonsterList.MON261_GREED_DEVIL,
			Monster.MonsterList.MON197_SOUL_RIPPER,
#endregion
			Monster.MonsterList.MON251_CHAOS_DAEMON,
			Monster.MonsterList.MON252_GIANT_MYCONID,
			Monster.MonsterList.MON253_ENORMOUS_SKELETON,
			Monster.MonsterList.MON254_MUTANT_PYTHON,
			Monster.MonsterList.MON255_NEFARIOUS_EYE,
			Monster.MonsterList.MON262_VARIED_TIKUI,
			Monster.MonsterList.MON263_VARIED_BLADER,
			Monster.MonsterList.MON264_FALLEN_EYE,
			Monster.MonsterList.MON265_OUTSIDER_RULER,
			Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH,
			Monster.MonsterList.MON267_VARIED_AJORAH,
			Monster.MonsterList.MON268_VICIOUS_COMPLEX,

			// サブボス用
			Monster.MonsterList.MON252_GIANT_MYCONID,
			Monster.MonsterList.MON253_ENORMOUS_SKELETON,
			Monster.MonsterList.MON254_MUTANT_PYTHON
		};
		
		foreach(Monster.MonsterList id in list)
		{
			if(id == mID)
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true when the monster's level is above the stored current floor plus 10. Example:
	/// floor 12 gives a cap of 22, so level 22 passes and level 23 is filtered. The DB is read on
	/// every call, so the cap follows whatever floor is stored at that moment.
	/// </summary>
	public static bool checkLevelFilter(Monster.MonsterList mID)
	{
		Monster cm = Monster.getMonsterByID(mID);
		
		int maxlv = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR) + 10;
		
		if(cm.level > maxlv)
			return true;
		
		return false;
	}
	
	
	/// <summary>
	/// Draws one regular monster for a stage. Each stage ID either copies one shared pool into a
	/// local list or adds fixed IDs. Fixed IDs skip both filters of initEndlessMonster, so stage
	/// 018's rogues appear even though checkMonsterFilter excludes them. IDs with no case here
	/// (025, 028, 029, 037, 040 and any other) use the combined list. Stages 013 and 014 share that
	/// pool but get the elite and overlord ranks after creation.
	/// </summary>
	public static Monster getEndlessMonster(DungeonList.EndlessTowerDungeonID stageID ,  int stageNumber , int floorNumber)
	{
		// Under the test flag every stage yields MON999_WEAK_RAT, and no pool is built.
		if ( GlobatData.gv().TEST_FLAG_ENDLESS_STAGE)
		{
			Monster testMon = Monster.getMonsterByID(Monster.MonsterList.MON999_WEAK_RAT,true);
			
			return testMon;
		}
		
		// IDs are copied into this local list, so the draw never changes the shared pools.
		List<Monster.MonsterList> list = new List<Monster.MonsterList>();
		
		switch (stageID)
		{
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_001:
			list.Add(Monster.MonsterList.MON001_RAT);
			break;
		//	炎熱
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_002:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_red_list)
			{
				list.Add(mID);
			}
			break;
			
			//	莫光
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_003:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_green_list)
			{
				list.Add(mID);
			}
			break;
			
			//	月華
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_004:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_purple_list)
			{
				list.Add(mID);
			}
			break;
			
			//	神威
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_005:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_white_list)
			{
				list.Add(mID);
			}
			break;
			
			//	煌星
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_006:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_yellow_list)
			{
				list.Add(mID);
			}
			break;
		//	蒼晶
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_007:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_blue_list)
			{
				list.Add(mID);
			}
			break;
		//	幻獣
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_008:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_beast_list)
			{
				list.Add(mID);
			}
			break;
		
			//	幻魔
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_009:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_magic_list)
			{
				list.Add(mID);
			}
			break;
			
			//	人魔
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_010:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_humanoid_list)
			{
				list.Add(mID);
			}
			break;
			
			//	不死
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_011:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_undead_list)
			{
				list.Add(mID);
			}
			break;
		//	妖魔
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_012:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_demon_list)
			{
				list.Add(mID);
			}
			break;
			//	精鋭異形
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_013:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
		//	魔王異形
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_014:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
						
		//	異形
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_015:
			list.Add(Monster.MonsterList.MON139_OUTSIDER);
			list.Add(Monster.MonsterList.MON150_SHIELD_BEAST);
			break;
			
			//	探索者
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_016:
			list.Add(Monster.MonsterList.MON077_ADVENTURER_HUMAN);
			list.Add(Monster.MonsterList.MON078_ADVENTURER_ELF);
			list.Add(Monster.MonsterList.MON084_ADVENTURER_DWARF);
			list.Add(Monster.MonsterList.MON085_ADVENTURER_ORC);
			list.Add(Monster.MonsterList.MON091_ADVENTURER_PRIEST);
			list.Add(Monster.MonsterList.MON092_ADVENTURE_KNIGHT);
			break;
			
			//	スライム
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_017:
			list.Add(Monster.MonsterList.MON003_SLIME );
			list.Add(Monster.MonsterList.MON005_ACID_SLIME );
			list.Add(Monster.MonsterList.MON069_POISON_SLIME );
			list.Add(Monster.MonsterList.MON094_MIASMA_SLIME );
			list.Add(Monster.MonsterList.MON112_SWAMP_SLIME );
			list.Add(Monster.MonsterList.MON194_RANCIDITY_SLIME );
			break;
		//	ローグ
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_018:
			list.Add(Monster.MonsterList.MON999_GOLD_ROGUE);
			list.Add(Monster.MonsterList.MON999_SHARD_ROGUE);
			break;
			
			//	オーク族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_019:
			list.Add(Monster.MonsterList.MON071_ORC_SOLDIER);
			list.Add(Monster.MonsterList.MON085_ADVENTURER_ORC);
			list.Add(Monster.MonsterList.MON999_ORC_BANDIT);
			list.Add(Monster.MonsterList.MON162_ORC_LIEUTENANT);
			list.Add(Monster.MonsterList.MON163_ORC_CHAMPION);
			list.Add(Monster.MonsterList.MON164_ORC_SHAMAN);
			break;
			
			//	最強ボス
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_020:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
			
			
			//	ラット族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_021:
			list.Add(Monster.MonsterList.MON001_RAT );
			list.Add(Monster.MonsterList.MON002_GIANT_RAT );
			list.Add(Monster.MonsterList.MON023_SEWER_RAT );
			list.Add(Monster.MonsterList.MON029_DEMON_RAT );
			list.Add(Monster.MonsterList.MON114_GHOST_RAT );
			list.Add(Monster.MonsterList.MON999_WEAK_RAT );
			break;
			
			//	ゴーレム族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_022:
			list.Add(Monster.MonsterList.MON051_FLESH_GOLEM );
			list.Add(Monster.MonsterList.MON068_IRON_GOLEM );
			list.Add(Monster.MonsterList.MON099_STONE_GOLEM );
			list.Add(Monster.MonsterList.MON154_GOBLIN_TINKER );
			list.Add(Monster.MonsterList.MON155_GOBLIN_ENGINEER );
			list.Add(Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE );
			break;
			
			//	菌類族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_023:
			list.Add(Monster.MonsterList.MON034_MUSHROOM_MAN );
			list.Add(Monster.MonsterList.MON035_MUSHROOM_CHIEF );
			list.Add(Monster.MonsterList.MON075_POISON_MYCONID );
			list.Add(Monster.MonsterList.MON124_DRYAD );
			list.Add(Monster.MonsterList.MON097_TREEFOLK );
			list.Add(Monster.MonsterList.MON191_BITING_SEED );
			list.Add(Monster.MonsterList.MON190_BLOOD_FLOWER );
			list.Add(Monster.MonsterList.MON188_ENT );
			list.Add(Monster.MonsterList.MON189_REAPER );
			break;
			
			//	トロール族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_024:
			list.Add(Monster.MonsterList.MON042_OGRE );
			list.Add(Monster.MonsterList.MON052_TROLL );
			list.Add(Monster.MonsterList.MON064_HILL_GIANT );
			list.Add(Monster.MonsterList.MON083_DIRE_OGRE );
			list.Add(Monster.MonsterList.MON123_MIDNIGHT_TROLL );
			list.Add(Monster.MonsterList.MON130_LAMENT_TROLL );
			break;
			
			//	魔術族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_026:
			list.Add(Monster.MonsterList.MON037_GOBLIN_SHAMAN );
			list.Add(Monster.MonsterList.MON046_VOODOO_GOBLIN );
			list.Add(Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR );
			list.Add(Monster.MonsterList.MON111_BONE_MAGE );
			list.Add(Monster.MonsterList.MON116_LIZARD_ENCHANTER );
			break;
		//	猛犬族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_027:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
			//	狛鳥族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_030:
			list.Add(Monster.MonsterList.MON006_WILD_DOG );
			list.Add(Monster.MonsterList.MON038_CARTER_VULTURE );
			list.Add(Monster.MonsterList.MON057_GIANT_BAT );
			list.Add(Monster.MonsterList.MON076_DOOM_BAT );
			list.Add(Monster.MonsterList.MON119_WRAITH_BAT );
			break;
			//	デーモン族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_031:
			list.Add(Monster.MonsterList.MON111_BONE_MAGE );
			list.Add(Monster.MonsterList.MON118_BONE_GUARD );
			list.Add(Monster.MonsterList.MON047_SKELETON_SOLDIER );
			list.Add(Monster.MonsterList.MON143_BONE_PILLAR );
			list.Add(Monster.MonsterList.MON110_SPECTER );
			break;
			//	スパイダー族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_032:
			list.Add(Monster.MonsterList.MON027_CAVE_SPIDER );
			list.Add(Monster.MonsterList.MON028_GIANT_CAVE_SPIDER );
			list.Add(Monster.MonsterList.MON063_BLADE_SPIDER );
			list.Add(Monster.MonsterList.MON067_FLAME_SPIDER );
			list.Add(Monster.MonsterList.MON176_CLEAVER_SPIDER );
			list.Add(Monster.MonsterList.MON177_STING_SPIDER );
			list.Add(Monster.MonsterList.MON178_HIVE_SPIDER );
			list.Add(Monster.MonsterList.MON179_BAD_EIGHT_FEET );
			break;
			//	幻獣
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_033:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_beast_list)
			{
				list.Add(mID);
			}
			break;
		//	不死族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_034:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_undead_list)
			{
				list.Add(mID);
			}
			break;
			//	ヘビ族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_035:
			list.Add(Monster.MonsterList.MON008_GREEN_SNAKE );
			list.Add(Monster.MonsterList.MON019_TIKUI_SNAKE );
			list.Add(Monster.MonsterList.MON065_KILLER_SNAKE );
			list.Add(Monster.MonsterList.MON038_CARTER_VULTURE );
			list.Add(Monster.MonsterList.MON087_LIZARD_BEAST );
			list.Add(Monster.MonsterList.MON079_CROCODILE_OSTRICH );
			break;
			
			//	ゴブリン族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_036:
			list.Add(Monster.MonsterList.MON046_VOODOO_GOBLIN );
			list.Add(Monster.MonsterList.MON043_GOBLIN_WARRIOR );
			list.Add(Monster.MonsterList.MON036_GOBLIN_SCOUT );
			list.Add(Monster.MonsterList.MON037_GOBLIN_SHAMAN );
			list.Add(Monster.MonsterList.MON154_GOBLIN_TINKER );
			list.Add(Monster.MonsterList.MON155_GOBLIN_ENGINEER );
			list.Add(Monster.MonsterList.MON156_GOBLIN_CAPTAIN );
			list.Add(Monster.MonsterList.MON158_GOBLIN_OVERLORD );
			break;
			
			//	盗賊
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_038:
			list.Add(Monster.MonsterList.MON040_THIEF );
			list.Add(Monster.MonsterList.MON016_KOBOLD_THUG );
			list.Add(Monster.MonsterList.MON999_EMPIRE_SOLDIER );
			list.Add(Monster.MonsterList.MON999_ORC_BANDIT );
			list.Add(Monster.MonsterList.MON122_BANDIT );
			list.Add(Monster.MonsterList.MON171_WICKED_GNOLL );
			list.Add(Monster.MonsterList.MON172_LIZARDMAN_THUG );
			break;
			
			//	イカレ族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_039:
			list.Add(Monster.MonsterList.MON045_MOSQUITO );
			list.Add(Monster.MonsterList.MON074_SPITE_CORPSE );
			list.Add(Monster.MonsterList.MON075_POISON_MYCONID );
			list.Add(Monster.MonsterList.MON089_MUTATION_GHOUL );
			list.Add(Monster.MonsterList.MON114_GHOST_RAT );
			break;
		default:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
		}
		
		// A stage whose shared list is empty, for example a crystal color with no monster under
		// the level cap, returns null instead of indexing an empty list.
		if (list.Count == 0)
			return null;
		
		// Unlike the boss draw, nothing is stored, so each call can return a different monster.
		Monster.MonsterList monID = list[GlobatData.rndValue(0,list.Count-1)];
		

		// The monster is created before any rank is applied, so the rank steps below change this
		// instance only.
		Monster cm = Monster.getMonsterByID(monID,true);
		
		//精鋭モブのステ上げ修正
		if (stageID == DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_013)
		{
			// Rank is the only difference between stages 013 and 014, since both draw from
			// gMonster_all_list.
			Monster.setMonsterRankByMission(cm, Monster.MonsterRank.MON_RANK_ELITE);
		}
		
		//魔王モブのステ上げ修正
		if (stageID == DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_014)
		{
			Monster.setMonsterRankByMission(cm, Monster.MonsterRank.MON_RANK_OVERLORD);
		}
		
		return cm;
	}
	
	/// <summary>
	/// Draws the boss for a stage. Its pools mostly differ from getEndlessMonster's. Stages 025 and
	/// 040 have cases only here; 028, 029, 037 and any other ID without a case use the combined
	/// list. Stage 020 gives MON149_DEATHBRINGER on stage 5 of floors divisible by 25, and
	/// otherwise one of ten fixed bosses. The chosen index is kept in the endless-tower DB, so
	/// later calls reuse it, and the result is marked with the endless-tower special type.
	/// </summary>
	public static Monster getEndlessBoss(DungeonList.EndlessTowerDungeonID stageID ,  int stageNumber , int floorNumber)
	{
		List<Monster.MonsterList> list = new List<Monster.MonsterList>();
		
		switch (stageID)
		{
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_001:
			list.Add(Monster.MonsterList.MON001_RAT);
			break;
			
		//	炎熱
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_002:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_red_list)
			{
				list.Add(mID);
			}
			break;
		//	莫光
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_003:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_green_list)
			{
				list.Add(mID);
			}
			break;
		//	月華
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_004:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_purple_list)
			{
				list.Add(mID);
			}
			break;
		//	神威
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_005:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_white_list)
			{
				list.Add(mID);
			}
			break;
		//	煌星
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_006:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_yellow_list)
			{
				list.Add(mID);
			}
			break;
			//	蒼晶
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_007:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_blue_list)
			{
				list.Add(mID);
			}
			break;
			
			//	幻獣
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_008:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_beast_list)
			{
				list.Add(mID);
			}
			break;
		//	幻魔
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_009:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_magic_list)
			{
				list.Add(mID);
			}
			break;
		//	人魔
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_010:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_humanoid_list)
			{
				list.Add(mID);
			}
			break;
		//	不死
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_011:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_undead_list)
			{
				list.Add(mID);
			}
			break;
		//	妖魔
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_012:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_demon_list)
			{
				list.Add(mID);
			}
			break;
		//	精鋭異形
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_013:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
		//	魔王異形
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_014:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
		//	異形
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_015:
			list.Add(Monster.MonsterList.MON151_OUTSIDER_WALKER);
			break;
		//	探索者
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_016:
			list.Add(Monster.MonsterList.MON077_ADVENTURER_HUMAN);
			list.Add(Monster.MonsterList.MON078_ADVENTURER_ELF);
			list.Add(Monster.MonsterList.MON084_ADVENTURER_DWARF);
			list.Add(Monster.MonsterList.MON085_ADVENTURER_ORC);
			list.Add(Monster.MonsterList.MON091_ADVENTURER_PRIEST);
			list.Add(Monster.MonsterList.MON092_ADVENTURE_KNIGHT);
			break;
		//	スライム
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_017:
			list.Add(Monster.MonsterList.MON003_SLIME );
			list.Add(Monster.MonsterList.MON005_ACID_SLIME );
			list.Add(Monster.MonsterList.MON069_POISON_SLIME );
			list.Add(Monster.MonsterList.MON094_MIASMA_SLIME );
			list.Add(Monster.MonsterList.MON112_SWAMP_SLIME );
			list.Add(Monster.MonsterList.MON194_RANCIDITY_SLIME );
			break;
		//	ローグ
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_018:
			list.Add(Monster.MonsterList.MON999_DIAMOND_ROGUE);
			break;
		//	オーク族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_019:
			list.Add(Monster.MonsterList.MON071_ORC_SOLDIER);
			list.Add(Monster.MonsterList.MON085_ADVENTURER_ORC);
			list.Add(Monster.MonsterList.MON999_ORC_BANDIT);
			list.Add(Monster.MonsterList.MON161_ORC_GENERAL);
			list.Add(Monster.MonsterList.MON162_ORC_LIEUTENANT);
			list.Add(Monster.MonsterList.MON163_ORC_CHAMPION );
			list.Add(Monster.MonsterList.MON164_ORC_SHAMAN );
			break;
		//	最強ボス
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_020:
			// Same condition that getEndlessStage uses to force stage 020.
			if(floorNumber % 25 == 0 && stageNumber == 5)
			{
				list.Add(Monster.MonsterList.MON149_DEATHBRINGER);
			}
			else
			{
				list.Add(Monster.MonsterList.MON103_CAT_SITH);
				list.Add(Monster.MonsterList.MON104_BEHEMOTH);
				list.Add(Monster.MonsterList.MON105_ABOMINATION);
				list.Add(Monster.MonsterList.MON106_FLOWER_QUEEN);
				list.Add(Monster.MonsterList.MON107_SPIDER_QUEEN);
				list.Add(Monster.MonsterList.MON117_HYDRA);
				list.Add(Monster.MonsterList.MON133_ARCHELON);
				list.Add(Monster.MonsterList.MON173_TWISTED_GIANT);
				list.Add(Monster.MonsterList.MON197_SOUL_RIPPER);
				list.Add(Monster.MonsterList.MON220_OPPRESSIVE_WYRM);
			}
			break;
			
		//	ラット族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_021:
			list.Add(Monster.MonsterList.MON103_CAT_SITH );
			list.Add(Monster.MonsterList.MON123_MIDNIGHT_TROLL );
			list.Add(Monster.MonsterList.MON130_LAMENT_TROLL );
			break;
		//	ゴーレム族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_022:
			list.Add(Monster.MonsterList.MON051_FLESH_GOLEM );
			list.Add(Monster.MonsterList.MON068_IRON_GOLEM );
			list.Add(Monster.MonsterList.MON099_STONE_GOLEM );
			list.Add(Monster.MonsterList.MON154_GOBLIN_TINKER );
			list.Add(Monster.MonsterList.MON155_GOBLIN_ENGINEER );
			list.Add(Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE );
			break;
		//	菌類族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_023:
			list.Add(Monster.MonsterList.MON106_FLOWER_QUEEN );
			list.Add(Monster.MonsterList.MON124_DRYAD );
			list.Add(Monster.MonsterList.MON097_TREEFOLK );
			list.Add(Monster.MonsterList.MON035_MUSHROOM_CHIEF );
			list.Add(Monster.MonsterList.MON191_BITING_SEED );
			list.Add(Monster.MonsterList.MON190_BLOOD_FLOWER );
			list.Add(Monster.MonsterList.MON188_ENT );
			list.Add(Monster.MonsterList.MON189_REAPER );
			break;
		//	トロール族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_024:
			list.Add(Monster.MonsterList.MON042_OGRE );
			list.Add(Monster.MonsterList.MON052_TROLL );
			list.Add(Monster.MonsterList.MON064_HILL_GIANT );
			list.Add(Monster.MonsterList.MON083_DIRE_OGRE );
			list.Add(Monster.MonsterList.MON123_MIDNIGHT_TROLL );
			list.Add(Monster.MonsterList.MON130_LAMENT_TROLL );
			break;
		//	キラー族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_025:
			list.Add(Monster.MonsterList.MON145_KILLER_JOKER );
			list.Add(Monster.MonsterList.MON143_BONE_PILLAR );
			list.Add(Monster.MonsterList.MON144_WATCHER );
			list.Add(Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE );
			break;
		//	魔術族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_026:
			list.Add(Monster.MonsterList.MON147_ENCHANTER);
			break;
		//	猛犬族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_027:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}
			break;
		//	狛鳥族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_030:
			list.Add(Monster.MonsterList.MON006_WILD_DOG );
			list.Add(Monster.MonsterList.MON038_CARTER_VULTURE );
			list.Add(Monster.MonsterList.MON057_GIANT_BAT );
			list.Add(Monster.MonsterList.MON076_DOOM_BAT );
			list.Add(Monster.MonsterList.MON119_WRAITH_BAT );
			break;
		//	デーモン族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_031:
			list.Add(Monster.MonsterList.MON140_HELL_BEAST );
			list.Add(Monster.MonsterList.MON141_DEATH_CLAW );
			break;
		//	スパイダー族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_032:
			list.Add(Monster.MonsterList.MON063_BLADE_SPIDER );
			list.Add(Monster.MonsterList.MON067_FLAME_SPIDER );
			list.Add(Monster.MonsterList.MON107_SPIDER_QUEEN );
			list.Add(Monster.MonsterList.MON176_CLEAVER_SPIDER );
			list.Add(Monster.MonsterList.MON177_STING_SPIDER );
			list.Add(Monster.MonsterList.MON178_HIVE_SPIDER );
			list.Add(Monster.MonsterList.MON179_BAD_EIGHT_FEET );
			break;
		//	幻獣
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_033:
			list.Add(Monster.MonsterList.MON100_BLAZE_LION );
			list.Add(Monster.MonsterList.MON120_GRIZZLY_BEAR );
			list.Add(Monster.MonsterList.MON131_HELL_HOUND );
			list.Add(Monster.MonsterList.MON104_BEHEMOTH );
			break;
		//	アンデット族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_034:
			list.Add(Monster.MonsterList.MON105_ABOMINATION );
			list.Add(Monster.MonsterList.MON146_EXECUTIONER );
			list.Add(Monster.MonsterList.MON098_ASSAULT_ZOMBIE );
			list.Add(Monster.MonsterList.MON096_VENOM_ZOMBIE );
			break;
		//	ヘビ族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_035:
			list.Add(Monster.MonsterList.MON117_HYDRA );
			list.Add(Monster.MonsterList.MON087_LIZARD_BEAST );
			list.Add(Monster.MonsterList.MON079_CROCODILE_OSTRICH );
			break;
		//	ゴブリン族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_036:
			list.Add(Monster.MonsterList.MON046_VOODOO_GOBLIN );
			list.Add(Monster.MonsterList.MON043_GOBLIN_WARRIOR );
			list.Add(Monster.MonsterList.MON044_GOBLIN_BOSS );
			list.Add(Monster.MonsterList.MON154_GOBLIN_TINKER );
			list.Add(Monster.MonsterList.MON155_GOBLIN_ENGINEER );
			list.Add(Monster.MonsterList.MON156_GOBLIN_CAPTAIN );
			list.Add(Monster.MonsterList.MON158_GOBLIN_OVERLORD );
			break;
		//	盗賊
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_038:
			list.Add(Monster.MonsterList.MON040_THIEF );
			list.Add(Monster.MonsterList.MON999_ORC_BANDIT );
			list.Add(Monster.MonsterList.MON122_BANDIT );
			list.Add(Monster.MonsterList.MON171_WICKED_GNOLL );
			list.Add(Monster.MonsterList.MON172_LIZARDMAN_THUG );
			break;
		//	イカレ族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_039:
			list.Add(Monster.MonsterList.MON074_SPITE_CORPSE );
			list.Add(Monster.MonsterList.MON089_MUTATION_GHOUL );
			list.Add(Monster.MonsterList.MON127_LARVAL_PARASITE );
			break;
		//	奇形種族
		case DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_040:
			list.Add(Monster.MonsterList.MON140_HELL_BEAST);
			list.Add(Monster.MonsterList.MON141_DEATH_CLAW);
			list.Add(Monster.MonsterList.MON145_KILLER_JOKER);
			list.Add(Monster.MonsterList.MON146_EXECUTIONER);
			list.Add(Monster.MonsterList.MON147_ENCHANTER);
			list.Add(Monster.MonsterList.MON148_CURSED_SOLDIER);
			list.Add(Monster.MonsterList.MON149_DEATHBRINGER);
			list.Add(Monster.MonsterList.MON150_SHIELD_BEAST);
			break;
		default:
			foreach (Monster.MonsterList mID in GlobatData.gv().gMonster_all_list)
			{
				list.Add(mID);
			}

			break;
		}
		
		// An empty pool returns null before the stored seed is read or written.
		if (list.Count == 0)
			return null;
		
		//同じボスが出たらマズイので、ボスの並びをランダムの種生成しておく
		Monster.MonsterList monID;
		// The stored value is an index into this call's list, not a monster ID. A stored 3 with
		// stage 019's seven-entry list gives MON161_ORC_GENERAL. If the stage changes, the same
		// index picks whatever sits at position 3 in the new list.
		int bossRnd = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_BOSS_RANDOM_SEED) ;
		
		// A stored -1, or an index past the end of the current list, starts a fresh draw. Example:
		// a stored 9 with a seven-entry list draws a new index and saves it.
		if(bossRnd == -1 || bossRnd > list.Count -1)
		{
			int seed = GlobatData.rndValue(0,list.Count-1);
			
			monID = list[seed];
			
			// Writing the index back makes later calls reuse it whenever their list has at least
			// that many entries.
			GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_BOSS_RANDOM_SEED	,seed);
		}
		else
			monID = list[bossRnd];
		

		// The test override comes after the seed is saved, so the stored index keeps the drawn
		// value while the boss becomes MON107_SPIDER_QUEEN.
		if ( GlobatData.gv().TEST_FLAG_MONSTER_RANK)
		{
			monID = Monster.MonsterList.MON107_SPIDER_QUEEN;
		}
		
		
		// Unlike getEndlessMonster, this call passes no second argument and sets no rank.
		Monster cm = Monster.getMonsterByID(monID);
		

		
		// Every boss from this method gets the MON_SP_ENDLESS_TOWER special type, including the
		// test-flag one.
		Monster.setMonsterSPType(cm, Monster.SpecialMonster.MON_SP_ENDLESS_TOWER);
		
		return cm;
	}
	
	
	
	
	
}
