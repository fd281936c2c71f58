/*
 * Static persistence helpers on GlobatData that read and write game state: the Endless Tower
 * mission, gold ability levels, leaderboard counters, language, unlimited skills, redeemed present
 * codes, the maze ancient seal, potion slots and final cave progress. Most scalar values go
 * through EncryptedPlayerPrefs under key constants of the class, while owned skills and used codes
 * are whole arrays held by PlayerPrefsX. Several getters lazily create state on first read: the ET
 * mission and the ancient seal skill are rolled and saved when storage holds their "none" value.
 * Challenge combat setup and the back button stack only change fields reached through gv() and
 * persist nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public partial class GlobatData : MonoBehaviour {
	
	// Global Endless Tower Mission
	public static Mission getGlobalETMission() {
		Mission.MissionID id = (Mission.MissionID)EncryptedPlayerPrefs.GetInt(GLOBAL_ET_MISSION_ID);
		// When the stored ID equals MI_NONE a fresh mission is generated and saved first, so every
		// field below is re-read from storage rather than taken from the local id.
		if(id == Mission.MissionID.MI_NONE) {
			GlobatData.generateGlobalETMission();
		}
		
		Mission etMission = new Mission();
		etMission.ID = (Mission.MissionID)EncryptedPlayerPrefs.GetInt(GLOBAL_ET_MISSION_ID);
		etMission.monType = (Monster.MonsterType)EncryptedPlayerPrefs.GetInt(GLOBAL_ET_MISSION_MONTYPE);
		etMission.progress = (Mission.MissionProgress)EncryptedPlayerPrefs.GetInt(GLOBAL_ET_MISSION_PROGRESS);
		etMission.minFloor = EncryptedPlayerPrefs.GetInt(GLOBAL_ET_MISSION_MIN_FLOOR);
		etMission.maxFloor = EncryptedPlayerPrefs.GetInt(GLOBAL_ET_MISSION_MAX_FLOOR);
		// Each mission's localization keys come from its enum name, so a name N gives "N_name" and
		// "N_start_message"; renaming an ETMissionID member changes which text is looked up.
		Mission.ETMissionID etMissionID = (Mission.ETMissionID)etMission.ID;
		etMission.key_name = etMissionID.ToString() + "_name";
		etMission.key_start_message = etMissionID.ToString() + "_start_message";
		// The target and complete message keys are the same for every mission; only the name and
		// start message vary with the ID.
		etMission.key_target_message = "ETMI_001_target_message";
		etMission.key_complete_message = "ETMI_001_complete_message";
		etMission.key_ongoing_message = "ETmission_ongoing_message";
		return etMission;
	}
	
	/// <summary>
	/// Only the progress entry changes; ID, monster type and floor range keep their stored values.
	/// </summary>
	public static void changeGlobalETMissionProgress(Mission.MissionProgress p) {
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_PROGRESS, (int)p);
	}
	
	public static void generateGlobalETMission() {
		// A new mission always starts at MP_NO_MISSION, whatever the progress of the one it
		// replaces.
		Mission.ETMissionID newETMID = Mission.getETMissionID();
		Monster.MonsterType newETMtype = Mission.getETMissionMontype();
		Mission.MissionProgress newETMprogress = Mission.MissionProgress.MP_NO_MISSION;
		
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_ID, (int)newETMID);
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_MONTYPE, (int)newETMtype);
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_PROGRESS, (int)newETMprogress);
		// The floor window starts at the tower's current floor, e.g. current floor 10 stores min
		// 10 and a max of 10 plus rndValue(2, 4).
		int currentFloor = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_MIN_FLOOR, currentFloor);
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_MAX_FLOOR, currentFloor + rndValue(2, 4));
	}
	
	/// <summary>
	/// Only ID, monster type and progress are zeroed; the min and max floor entries keep their old
	/// values until the next generateGlobalETMission overwrites them.
	/// </summary>
	public static void clearGlobalETMission() {
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_ID, 0);
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_MONTYPE, 0);
		EncryptedPlayerPrefs.SetInt(GLOBAL_ET_MISSION_PROGRESS, 0);
	}

	/// <summary>
	/// Each object is checked for null separately so either can be missing without an exception;
	/// the other is still hidden.
	/// </summary>
	public static void hideDSToETBarLabel() {
		if(gv().label_ETmission_complete != null) {
			gv().label_ETmission_complete.SetActive(false);
		}
		if(gv().btn_ETmission_complete != null) {
			gv().btn_ETmission_complete.SetActive(false);
		}
	}
	
	//==========================================
	//Gold ability--------------------------------
	//==========================================
	public static int getGoldAbility(goldAbilityType type) {
		// With the test flag on, every type reports level 10 and storage isn't read at all.
		if(gv().TEST_FLAG_GOLD_ABILITY) {
			return 10;
		}
		
		if(type == goldAbilityType.GA_RED) {
			return (EncryptedPlayerPrefs.GetInt(GOLD_ABILITY_RED));
		}
		if(type == goldAbilityType.GA_BLUE) {
			return (EncryptedPlayerPrefs.GetInt(GOLD_ABILITY_BLUE));
		}
		if(type == goldAbilityType.GA_GREEN) {
			return (EncryptedPlayerPrefs.GetInt(GOLD_ABILITY_GREEN));
		}
		if(type == goldAbilityType.GA_PURPLE) {
			return (EncryptedPlayerPrefs.GetInt(GOLD_ABILITY_PURPLE));
		}
		if(type == goldAbilityType.GA_WHITE) {
			return (EncryptedPlayerPrefs.GetInt(GOLD_ABILITY_WHITE));
		}
		if(type == goldAbilityType.GA_YELLOW) {
			return (EncryptedPlayerPrefs.GetInt(GOLD_ABILITY_YELLOW));
		}
		if(type == goldAbilityType.GA_OLDGOD) {
			return (EncryptedPlayerPrefs.GetInt(GOLD_ABILITY_OLD_GOD));
		}
		
		// Reached only by a type outside the seven handled colours; it logs and reports level 0
		// instead of throwing.
		Debug.Log ("Invalid goldAbilityType: " + type );
		return 0;
	}
	
	/// <summary>
	/// Overwrites the stored level outright; an unhandled type only logs and nothing is written.
	/// </summary>
	public static void setGoldAbility(goldAbilityType type, int lv) {
		if(type == goldAbilityType.GA_RED) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_RED, lv);
		}
		else if(type == goldAbilityType.GA_BLUE) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_BLUE, lv);
		}
		else if(type == goldAbilityType.GA_GREEN) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_GREEN, lv);
		}
		else if(type == goldAbilityType.GA_PURPLE) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_PURPLE, lv);
		}
		else if(type == goldAbilityType.GA_WHITE) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_WHITE, lv);
		}
		else if(type == goldAbilityType.GA_YELLOW) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_YELLOW, lv);
		}
		else if(type == goldAbilityType.GA_OLDGOD) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_OLD_GOD, lv);
		}
		else {
			Debug.Log ("Invalid goldAbilityType: " + type );
		}
	}
	
	public static void addGoldAbility(goldAbilityType type, int amount) {
		// The base comes from getGoldAbility, so with the test flag on the base is 10 rather than
		// the stored level, e.g. amount 2 stores 12. There is no clamping of the sum.
		int originValue = getGoldAbility(type);
		
		if(type == goldAbilityType.GA_RED) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_RED, originValue + amount);
		}
		else if(type == goldAbilityType.GA_BLUE) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_BLUE, originValue + amount);
		}
		else if(type == goldAbilityType.GA_GREEN) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_GREEN, originValue + amount);
		}
		else if(type == goldAbilityType.GA_PURPLE) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_PURPLE, originValue + amount);
		}
		else if(type == goldAbilityType.GA_WHITE) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_WHITE, originValue + amount);
		}
		else if(type == goldAbilityType.GA_YELLOW) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_YELLOW, originValue + amount);
		}
		else if(type == goldAbilityType.GA_OLDGOD) {
			EncryptedPlayerPrefs.SetInt(GOLD_ABILITY_OLD_GOD, originValue + amount);
		}
		else {
			Debug.Log ("Invalid goldAbilityType: " + type );
		}
	}
	
	//=============================================
	// LeaderboardRecord
	//=============================================
	public static int getLeaderboardRecord(GameCenter.LeaderboardID lID) {
		// Most IDs map straight to one stored counter; monster kills and world stories are
		// computed by other methods instead, and any other ID reads as 0.
		switch(lID) {
		case GameCenter.LeaderboardID.LID_ADVENTURE_TIME:
			return EncryptedPlayerPrefs.GetInt(DB_LR_TOTAL_ADVENTURE_TIME);
			
		case GameCenter.LeaderboardID.LID_ARENA_DEATHMACH:
			return EncryptedPlayerPrefs.GetInt(ARENA_DM_HIGH_SCORE);
			
		case GameCenter.LeaderboardID.LID_ARENA_LADDER:
			return EncryptedPlayerPrefs.GetInt(ARENA_LADDER_HIGH_SCORE);
			
		case GameCenter.LeaderboardID.LID_ENDLESS_TOWER:
			return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_HIGH_SCORE);
			
		case GameCenter.LeaderboardID.LID_MONSTER_KILL:
			// getTotalMonsterKillNumber's result is cast to int before it is returned.
			return (int)getTotalMonsterKillNumber();

		case GameCenter.LeaderboardID.LID_GOD_GIFT_USED:
			return EncryptedPlayerPrefs.GetInt(DB_LR_TOTAL_GOD_GIFT_USED);
			
		case GameCenter.LeaderboardID.LID_SP_MONSTER_KILL:
			return EncryptedPlayerPrefs.GetInt(DB_LR_TOTAL_SP_MONSTER_KILL);
			
		case GameCenter.LeaderboardID.LID_MISSION_FINISH:
			return EncryptedPlayerPrefs.GetInt(DB_LR_TOTAL_MISSION_FINISH);
			
		case GameCenter.LeaderboardID.LID_SHARD_GOT:
			return EncryptedPlayerPrefs.GetInt(DB_LR_TOTAL_SHARD_GOT);
			
		case GameCenter.LeaderboardID.LID_CLICK_GOLD_GOT:
			return EncryptedPlayerPrefs.GetInt(DB_LR_TOTAL_CLICK_GOLD_GOT);
			
		case GameCenter.LeaderboardID.LID_TOTAL_WORLD_STORY:
			return getTotalWorldStoryNumber();
		
		case GameCenter.LeaderboardID.LID_TOTAL_DEAD:
			return EncryptedPlayerPrefs.GetInt(DB_LR_TOTAL_DEAD);
		
		default: return 0;
		}
	}
	
	/// <summary>
	/// Each handled ID is written to storage first and then reported to GameCenter with the same
	/// value. Only these seven IDs are handled; the arena, endless tower, monster kill and world
	/// story IDs fall through the switch, so they are neither stored nor reported here.
	/// </summary>
	public static void setLeaderboardRecord(GameCenter.LeaderboardID lID, int value) {
		switch(lID) {
		case GameCenter.LeaderboardID.LID_ADVENTURE_TIME:
			EncryptedPlayerPrefs.SetInt(DB_LR_TOTAL_ADVENTURE_TIME, value);
			GameCenter.gc_ReportScore(value, GameCenter.LeaderboardID.LID_ADVENTURE_TIME);
			break;
			
		case GameCenter.LeaderboardID.LID_GOD_GIFT_USED:
			EncryptedPlayerPrefs.SetInt(DB_LR_TOTAL_GOD_GIFT_USED, value);
			GameCenter.gc_ReportScore(value, GameCenter.LeaderboardID.LID_GOD_GIFT_USED);
			break;
			
		case GameCenter.LeaderboardID.LID_SP_MONSTER_KILL:
			EncryptedPlayerPrefs.SetInt(DB_LR_TOTAL_SP_MONSTER_KILL, value);
			GameCenter.gc_ReportScore(value, GameCenter.LeaderboardID.LID_SP_MONSTER_KILL);
			break;
			
		case GameCenter.LeaderboardID.LID_MISSION_FINISH:
			EncryptedPlayerPrefs.SetInt(DB_LR_TOTAL_MISSION_FINISH, value);
			GameCenter.gc_ReportScore(value, GameCenter.LeaderboardID.LID_MISSION_FINISH);
			break;
			
		case GameCenter.LeaderboardID.LID_SHARD_GOT:
			EncryptedPlayerPrefs.SetInt(DB_LR_TOTAL_SHARD_GOT, value);
			GameCenter.gc_ReportScore(value, GameCenter.LeaderboardID.LID_SHARD_GOT);
			break;
			
		case GameCenter.LeaderboardID.LID_CLICK_GOLD_GOT:
			EncryptedPlayerPrefs.SetInt(DB_LR_TOTAL_CLICK_GOLD_GOT, value);
			GameCenter.gc_ReportScore(value, GameCenter.LeaderboardID.LID_CLICK_GOLD_GOT);
			break;
			
		case GameCenter.LeaderboardID.LID_TOTAL_DEAD:
			EncryptedPlayerPrefs.SetInt(DB_LR_TOTAL_DEAD, value);
			Debug.Log("set LID_TOTAL_DEAD to "+value);
			GameCenter.gc_ReportScore(value, GameCenter.LeaderboardID.LID_TOTAL_DEAD);
			break;
		}
	}
	
	/// <summary>
	/// Read, add and write back, e.g. a stored 5 plus 3 stores and reports 8. Through
	/// setLeaderboardRecord, IDs it doesn't handle are left unchanged.
	/// </summary>
	public static void addLeaderboardRecord(GameCenter.LeaderboardID lID, int value) {
		int current = getLeaderboardRecord(lID);
		int newscore = current + value;
		setLeaderboardRecord(lID, newscore);
	}
	
	//===========================
	// Localize
	//===========================
	public static void setLocalizeLanguage (string lang) {
		// Any string that matches none of the four options below stores Language_NONE.
		localizeValue lv = localizeValue.Language_NONE;
		
		// Matching is exact and case-sensitive against the same four strings getLocalizeLanguage
		// returns, so its output can be passed back in unchanged.
		if (lang.Equals("繁中")) {
			lv = localizeValue.Language_CT;
		}
		else if (lang.Equals("简中")) {
			lv = localizeValue.Language_CS;
		}
		else if (lang.Equals("English")) {
			lv = localizeValue.Language_EN;
		}
		else if (lang.Equals("Russia")) {
			lv = localizeValue.Language_Russia;
		}
		Debug.Log("setLocalizeLanguage " +lv.ToString());
		EncryptedPlayerPrefs.SetInt(localize_language, (int)lv);
	}
	
	public static string getLocalizeLanguage () {
		// Language_NONE or any other unlisted stored value falls through to "Unknown".
		localizeValue lang = (localizeValue)EncryptedPlayerPrefs.GetInt(localize_language);
		
		if(lang == localizeValue.Language_CT) {
			return "繁中";
		}
		else if(lang == localizeValue.Language_CS) {
			return "简中";
		}
		else if(lang == localizeValue.Language_EN) {
			return "English";
		}
		else if(lang == localizeValue.Language_Russia) {
			return "Russia";
		}

		return "Unknown";
	}

	public static localizeValue getLocalizeValue () {
		// Returns the raw stored enum without the string mapping, so Language_NONE comes back as
		// it is.
		return (localizeValue)EncryptedPlayerPrefs.GetInt(localize_language);
	}
	
	//======================
	// unlimit skill database
	//======================
	public static UnlimitedSkill.UnlimitedSkillID getPlayerUnlimitedSkill() {
		// Holds the equipped skill; deleteUnlimitedSkill resets it to US_None when the equipped
		// skill is removed.
		return(UnlimitedSkill.UnlimitedSkillID)(EncryptedPlayerPrefs.GetInt(DB_US_CURRENT_SKILL));
	}
	
	public static void setPlayerUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID usID) {
		EncryptedPlayerPrefs.SetInt(DB_US_CURRENT_SKILL, (int)usID);
	}
	
	public static void setUnilimitedSkillCustomName(UnlimitedSkill.UnlimitedSkillID usID, string sName) {
		// The key is the skill's enum name, so renaming an UnlimitedSkillID member loses any name
		// saved under the old one.
		EncryptedPlayerPrefs.SetString(usID.ToString(), sName);
		Debug.Log("setUnilimitedSkillCustomName " + usID + "  " + sName);
	}
	
	public static string getUnilimitedSkillCustomName(UnlimitedSkill.UnlimitedSkillID usID) {
		
		return EncryptedPlayerPrefs.GetString(usID.ToString());
	}
	
	public static void setUnilimitedSkillEnhanceValue(UnlimitedSkill.UnlimitedSkillID usID, float value) {
		// The enhance value sits under the enum name plus "_EP", beside the custom name key.
		EncryptedPlayerPrefs.SetFloat(usID.ToString()+"_EP", value);
	}
	
	public static float getUnilimitedSkillEnhanceValue(UnlimitedSkill.UnlimitedSkillID usID) { 
		float tempValue = EncryptedPlayerPrefs.GetFloat(usID.ToString()+"_EP");
		// Logs on every read, so frequent calls fill the log.
		Debug.Log("[USEN] getUnilimitedSkillEnhanceValue " + usID + " = " + tempValue);
		return tempValue;
	}
	
	public static void setUnilimitedSkillEnhanceRuneNumber(UnlimitedSkill.UnlimitedSkillID usID, int value) {
		// The rune count sits under the enum name plus "_ER".
		EncryptedPlayerPrefs.SetInt(usID.ToString()+"_ER", value);
	}
	
	public static int getUnilimitedSkillEnhanceRuneNumber(UnlimitedSkill.UnlimitedSkillID usID) {
		return EncryptedPlayerPrefs.GetInt(usID.ToString()+"_ER");
	}
	
	public static List<UnlimitedSkill.UnlimitedSkillID> getOwnUnlimitedSkillArray() {
		int[] tempArray;
		// Every stored int is cast back to UnlimitedSkillID in its stored order; values are not
		// checked against the enum.
		tempArray = PlayerPrefsX.GetIntArray(DB_US_OWNED_SKILL);
		List<UnlimitedSkill.UnlimitedSkillID> returnArray = new List<UnlimitedSkill.UnlimitedSkillID>();
		for(int x=0; x<tempArray.Length; x++) {
			returnArray.Add ((UnlimitedSkill.UnlimitedSkillID)tempArray[x]);
		}
		return returnArray;
	}
	
	public static List<UnlimitedSkill.UnlimitedSkillID> getAllUnlimitedSkillArray() {
		// Builds the selection list for base IDs 1 to 8, each followed by its +200 and +400
		// variants when canBeEnhance allows, rotated so the equipped skill comes first. With
		// nothing equipped the order starts at 1: 1, 201, 401, 2, and so on.
		List<UnlimitedSkill.UnlimitedSkillID> returnArray = new List<UnlimitedSkill.UnlimitedSkillID>();
		
		Debug.Log("getPlayerUnlimitedSkill "+ getPlayerUnlimitedSkill());
		
		int idValue = (int)getPlayerUnlimitedSkill();
		
		if(idValue == 0) {
			idValue = 1;
			for(; idValue < 9; idValue++) {
				returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
				if(UnlimitedSkill.canBeEnhance((UnlimitedSkill.UnlimitedSkillID)idValue)){
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue+200);
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue+400);
					Debug.Log("getAllUnlimitedSkillArray add " + ((UnlimitedSkill.UnlimitedSkillID)(idValue+400)).ToString());
				}
			}
		}
		else {
			int storeIDValue = idValue;
			// A +400 variant is equipped, e.g. 403: the list is 403, then bases 4 to 8 and 1 to 2
			// with their variants, and lastly 3 and 203.
			if(idValue > 400) {
				returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
				// The equipped skill's base and +200 IDs are computed here but only appended at
				// the very end.
				UnlimitedSkill.UnlimitedSkillID magicValue = (UnlimitedSkill.UnlimitedSkillID)idValue-400;
				UnlimitedSkill.UnlimitedSkillID lastValue = (UnlimitedSkill.UnlimitedSkillID)(idValue-400+200);
				idValue = idValue - 400;
				storeIDValue = idValue;
				idValue++;
				for(; idValue < 9; idValue++) {
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
					if(UnlimitedSkill.canBeEnhance((UnlimitedSkill.UnlimitedSkillID)idValue)){
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 200);
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 400);
					}
				}
				idValue = 1;
				// Wraps around to the bases below the equipped one, so each base 1 to 8 appears
				// once.
				for(; idValue < storeIDValue; idValue++) {
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
					if(UnlimitedSkill.canBeEnhance((UnlimitedSkill.UnlimitedSkillID)idValue)){
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 200);
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 400);
					}
				}
				returnArray.Add(magicValue);
				returnArray.Add(lastValue);
			}
			else if (idValue > 200) {
				// A +200 variant is equipped, e.g. 203: the order is 203, 403, then bases 4 to 8
				// and 1 to 2 with variants, and finally base 3.
				returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
				// The matching +400 variant goes second, right after the equipped one.
				UnlimitedSkill.UnlimitedSkillID magicValue = (UnlimitedSkill.UnlimitedSkillID)idValue-200+400;
				returnArray.Add (magicValue);
				UnlimitedSkill.UnlimitedSkillID lastValue = (UnlimitedSkill.UnlimitedSkillID)(idValue-200);
				idValue = idValue - 200;
				storeIDValue = idValue;
				idValue++;
				for(; idValue < 9; idValue++) {
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
					if(UnlimitedSkill.canBeEnhance((UnlimitedSkill.UnlimitedSkillID)idValue)){
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 200);
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 400);
					}
				}
				idValue = 1;
				for(; idValue < storeIDValue; idValue++) {
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
					if(UnlimitedSkill.canBeEnhance((UnlimitedSkill.UnlimitedSkillID)idValue)){
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 200);
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 400);
					}
				}
				returnArray.Add(lastValue);
			}
			else {
				// A base skill is equipped, e.g. 3: the loop starts at 3, so 3, 203 and 403 come
				// first, then 4 to 8, then the wrap-around adds 1 and 2.
				for(; idValue < 9; idValue++) {
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
					if(UnlimitedSkill.canBeEnhance((UnlimitedSkill.UnlimitedSkillID)idValue)){
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 200);
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 400);
					}
				}
				idValue = 1;
				for(; idValue < storeIDValue; idValue++) {
					returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue);
					if(UnlimitedSkill.canBeEnhance((UnlimitedSkill.UnlimitedSkillID)idValue)){
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 200);
						returnArray.Add((UnlimitedSkill.UnlimitedSkillID)idValue + 400);
					}
				}
			}
		}

		Debug.Log("returnArray"+returnArray.Count);
		return returnArray;
	}
	
	public static bool checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID ID) {
		int[] tempArray;
		tempArray = PlayerPrefsX.GetIntArray(DB_US_OWNED_SKILL);
		// foreach converts each stored int to UnlimitedSkillID before comparing, so the match is
		// on the numeric value.
		foreach (UnlimitedSkill.UnlimitedSkillID oneID in tempArray){
			if(oneID == ID) return true;
		}
		return false;
	}
	
	public static void giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID ID) {
		int[] tempArray;
		tempArray = PlayerPrefsX.GetIntArray(DB_US_OWNED_SKILL);
		
		// An already owned skill returns here, so a repeat grant neither adds a duplicate nor
		// resets the custom name or the guide bit.
		foreach (UnlimitedSkill.UnlimitedSkillID oneID in tempArray){
			if(oneID == ID) return;
		}
		
		int[] resultArray = tempArray.AddItemToArray((int)ID);
		
		// The whole array is rewritten with the new ID included.
		PlayerPrefsX.SetIntArray(DB_US_OWNED_SKILL, resultArray);
		
		// On first grant the custom name is set to the skill's default name, so
		// getUnilimitedSkillCustomName has a value for every owned skill.
		setUnilimitedSkillCustomName(ID, UnlimitedSkill.getUnlimitedSkillByID(ID).name);
		
		// Sets the guide bit for a newly gained skill only on the first grant of a given ID.
		SetGameGuide04Bit(GameGuideList.GAME_GUIDE_GOT_NEW_USKILL);
	}
	
	public static void deleteUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID ID) {
		int[] tempArray;
		List<UnlimitedSkill.UnlimitedSkillID> tempList = new List<UnlimitedSkill.UnlimitedSkillID>();
		tempArray = PlayerPrefsX.GetIntArray(DB_US_OWNED_SKILL);
		// The equipped slot is cleared to US_None before removal, so no skill stays equipped once
		// it is no longer owned.
		if(getPlayerUnlimitedSkill() == ID){
			setPlayerUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_None);
		}
		// Every occurrence of the ID is dropped; an ID that isn't owned leaves the list as it was,
		// though it is still written back.
		foreach (UnlimitedSkill.UnlimitedSkillID oneID in tempArray){
			if(oneID == ID) continue;
			tempList.Add(oneID);
		}
		int[] ansArray = new int[tempList.Count];
		for(int x=0; x<tempList.Count; x++) {
			ansArray[x] =  (int)tempList[x];
		}
		// Only the owned list changes; the custom name, enhance value and rune count keys for the
		// removed skill stay in storage.
		PlayerPrefsX.SetIntArray(DB_US_OWNED_SKILL, ansArray);
	}
	
	//------------------------
	public static InterstitialAd RequestInterstitial() {
		//Make the request:
		string appID = "YOUR_AD_UNIT_ID";
		// Creates the interstitial for the given ad unit string and starts loading at once.
		InterstitialAd tempInterstitialAd = new InterstitialAd(appID);
		//send the request to load the ad
		AdRequest tempAdRequest;
		tempAdRequest = new AdRequest.Builder().Build();
		// LoadAd starts an asynchronous load, so the returned ad may not be ready yet; callers
		// should check that it has loaded before showing it.
		tempInterstitialAd.LoadAd(tempAdRequest);
		
		return tempInterstitialAd;
	}
	
    /// <summary>
    /// Records a redeemed code once; a code already in the list returns without rewriting storage.
    /// </summary>
    public static void addPublicPresentCodeIsUsed(string codeString) {
		string[] tempArray;
		tempArray = PlayerPrefsX.GetStringArray(DB_PREESENT_CODE_PUBLIC_USED_CODE);
		// Comparison is exact and case-sensitive.
		foreach (string oneString in tempArray){
			if(oneString.Equals(codeString)) return;
		}
		string[] resultArray = tempArray.AddItemToArray(codeString);
		PlayerPrefsX.SetStringArray(DB_PREESENT_CODE_PUBLIC_USED_CODE, resultArray);
		return;
	}
	
	/// <summary>
	/// Linear scan with the same exact match as addPublicPresentCodeIsUsed.
	/// </summary>
	public static bool checkPublicPresentCodeIsUsed(string codeString) {
		string[] tempArray;
		tempArray = PlayerPrefsX.GetStringArray(DB_PREESENT_CODE_PUBLIC_USED_CODE);
		foreach (string oneString in tempArray){
			if(oneString.Equals(codeString)) return true;
		}
		return false;
	}
	
	//====================================
	//Maze - ancen seal
	//====================================
	public static UnlimitedSkill.UnlimitedSkillID getAncientSealUS() {
		UnlimitedSkill.UnlimitedSkillID usID = (UnlimitedSkill.UnlimitedSkillID)EncryptedPlayerPrefs.GetInt(DB_US_FOR_ANCIENT_SEAL);
		// A stored US_None means no seal is active, so one is rolled now and saved together with
		// its crystal colour; later calls return the saved skill until resetAncientSealUS.
		if(usID == UnlimitedSkill.UnlimitedSkillID.US_None) {
			// The skill ID is drawn with rndValue(1, 5) and cast directly to UnlimitedSkillID.
			usID = (UnlimitedSkill.UnlimitedSkillID)rndValue(1, 5);
			EncryptedPlayerPrefs.SetInt(DB_US_FOR_ANCIENT_SEAL, (int)usID);
			
			// The crystal colour is rolled only in the same step as the skill, so the two stay
			// paired until the next reset.
			GodGift.GodGiftList crystalColor = GodGift.getAvailibleGodGiftLoot();
			EncryptedPlayerPrefs.SetInt(DB_CRYSTAL_FOR_ANCIENT_SEAL, (int)crystalColor);
		}
		return usID;
	}
	
	public static void resetAncientSealUS() {
		// Writing US_None makes the next getAncientSealUS roll a new skill and colour; the dungeon
		// entry is reset on its own by resetAncientSealDungeon.
		setAncientSealUS(UnlimitedSkill.UnlimitedSkillID.US_None);
	}
	
	private static void setAncientSealUS(UnlimitedSkill.UnlimitedSkillID usID) {
		EncryptedPlayerPrefs.SetInt(DB_US_FOR_ANCIENT_SEAL, (int)usID);
	}
	
	public static GodGift.GodGiftList getAncientSealColor() {
		// Only reads the saved colour and rolls none, so getAncientSealUS must run first to get a
		// colour paired with the current seal.
		GodGift.GodGiftList crystalColor = (GodGift.GodGiftList)EncryptedPlayerPrefs.GetInt(DB_CRYSTAL_FOR_ANCIENT_SEAL);
		return crystalColor;
	}
	
	public static int getAncientSealDungeon() {
		int dungeonID = EncryptedPlayerPrefs.GetInt(DB_DUNGEON_FOR_ANCIENT_SEAL);
		return dungeonID;
	}
	
	public static void setAncientSealDungeon(int dungeonID) {
		EncryptedPlayerPrefs.SetInt(DB_DUNGEON_FOR_ANCIENT_SEAL, dungeonID);
	}
	
	public static void resetAncientSealDungeon() {
		// The reset stores dungeon ID 0.
		setAncientSealDungeon(0);
	}
	
	//=========================================================
	// setChallengeData
	//=========================================================
	public static void setChallengeData(Monster.MonsterList COMBAT_VAR_TESTMONID, Monster.MonsterList COMBAT_VAR_PLAYERMONID) {
		// Sets the challenge flag and delegates with player level 1 and all six rune slots
		// RUNE_GEM_NONE at level 1; the full overload sets the flag again.
		gv().gChallengeCombatFlag					= true;
		setChallengeData(COMBAT_VAR_TESTMONID, COMBAT_VAR_PLAYERMONID, 1, 
						Rune.RuneGameList.RUNE_GEM_NONE, 
						Rune.RuneGameList.RUNE_GEM_NONE, 
						Rune.RuneGameList.RUNE_GEM_NONE, 
						Rune.RuneGameList.RUNE_GEM_NONE, 
						Rune.RuneGameList.RUNE_GEM_NONE, 
						Rune.RuneGameList.RUNE_GEM_NONE,
						1,
						1,
						1,
						1,
						1,
						1);
	}
	
	public static void setChallengeData(Monster.MonsterList COMBAT_VAR_TESTMONID, Monster.MonsterList COMBAT_VAR_PLAYERMONID, 
		int COMBAT_VAR_TESTPLAYER_LV, 
		Rune.RuneGameList COMBAT_RUNE_01,
		Rune.RuneGameList COMBAT_RUNE_02,
		Rune.RuneGameList COMBAT_RUNE_03,
		Rune.RuneGameList COMBAT_RUNE_04,
		Rune.RuneGameList COMBAT_RUNE_05,
		Rune.RuneGameList COMBAT_RUNE_06,
		int COMBAT_RUNE_01_LV,
		int COMBAT_RUNE_02_LV,
		int COMBAT_RUNE_03_LV,
		int COMBAT_RUNE_04_LV,
		int COMBAT_RUNE_05_LV,
		int COMBAT_RUNE_06_LV)  {
		
		// Copies every argument into the challenge fields in one pass; nothing is persisted, so
		// the values last only as long as those fields.
		gv().gChallengeCombatFlag					= true;
		gv().CHALLENGE_COMBAT_VAR_TESTMONID			= COMBAT_VAR_TESTMONID;
		gv().CHALLENGE_COMBAT_VAR_PLAYERMONID		= COMBAT_VAR_PLAYERMONID;
		gv().CHALLENGE_COMBAT_VAR_TESTPLAYER_LV		= COMBAT_VAR_TESTPLAYER_LV;
		gv().CHALLENGE_COMBAT_RUNE_01				= COMBAT_RUNE_01;
		gv().CHALLENGE_COMBAT_RUNE_01_LV			= COMBAT_RUNE_01_LV;
		gv().CHALLENGE_COMBAT_RUNE_02				= COMBAT_RUNE_02;
		gv().CHALLENGE_COMBAT_RUNE_02_LV			= COMBAT_RUNE_02_LV;
		gv().CHALLENGE_COMBAT_RUNE_03				= COMBAT_RUNE_03;
		gv().CHALLENGE_COMBAT_RUNE_03_LV			= COMBAT_RUNE_03_LV;
		gv().CHALLENGE_COMBAT_RUNE_04				= COMBAT_RUNE_04;
		gv().CHALLENGE_COMBAT_RUNE_04_LV			= COMBAT_RUNE_04_LV;
		gv().CHALLENGE_COMBAT_RUNE_05				= COMBAT_RUNE_05;
		gv().CHALLENGE_COMBAT_RUNE_05_LV			= COMBAT_RUNE_05_LV;
		gv().CHALLENGE_COMBAT_RUNE_06				= COMBAT_RUNE_06;
		gv().CHALLENGE_COMBAT_RUNE_06_LV			= COMBAT_RUNE_06_LV;
	}
	
	//==========================
	//	potionDB
	//==========================
	public static Potion.PotionID getCurrentPotion(int nth) {
		// Only slots 1 and 2 exist; any other nth returns None without reading storage.
		Potion.PotionID result = Potion.PotionID.None;
		if(nth == 1) {
			result = (Potion.PotionID)(EncryptedPlayerPrefs.GetInt(DB_POTION_01));
		}
		else if(nth == 2) {
			result = (Potion.PotionID)(EncryptedPlayerPrefs.GetInt(DB_POTION_02));
		}
		else {
			return Potion.PotionID.None;
		}
		
		return result;
	}
	
	public static void setCurrentPotion(int nth, Potion.PotionID pID) {
		// A slot number other than 1 or 2 is ignored and nothing is written.
		if(nth == 1) {
			EncryptedPlayerPrefs.SetInt(DB_POTION_01, (int)pID);
		}
		else if(nth == 2) {
			EncryptedPlayerPrefs.SetInt(DB_POTION_02, (int)pID);
		}
	}
	
	public static int getFinalCaveProgress() {
		// Read and written as a plain stored int with no range check.
		return EncryptedPlayerPrefs.GetInt(DB_FINAL_CAVE_STAGE);
	}
	
	public static void setFinalCaveProgress(int progress) {
		EncryptedPlayerPrefs.SetInt(DB_FINAL_CAVE_STAGE, progress);
	}
	
		
	//==========================
	//	Back Button Current
	//==========================
	public static void setCheckBackKeyOnOff(bool sw) {
		// Only sets gCheckBackKey; how it is acted on is outside these methods.
		gv().gCheckBackKey = sw;
	}
	
	public static void setCurBackBtnType(currentBackbtnType type) {
		DEBUG_LOG("setCurBackBtnType : "+type);
		// The current type is pushed onto the stack so switchToPreviousBackBtnType can restore it,
		// e.g. current A and requested B leaves the stack ending in A.
		gv().gPreviousBackbtnCurrent				= gv().gBackbtnCurrent;
		// gBackbtnCurrent stays BK_None here; the requested type is held in
		// gPreviousBackbtnCurrent when gv().setCurBackBtnType() is called.
		gv().gBackbtnCurrent						= currentBackbtnType.BK_None;
		
		DEBUG_LOG("gBackbtnStack.Add : "+ gv().gPreviousBackbtnCurrent);
		gv().gBackbtnStack.Add(gv().gPreviousBackbtnCurrent);
		gv().gPreviousBackbtnCurrent				= type;
		gv().setCurBackBtnType();
	}

	public static bool chkCurBackBtnType(currentBackbtnType myType) {
		// True only for an exact match, so while the current type is BK_None every other type
		// reports false.
		if(gv().gBackbtnCurrent == myType) {
			return true;
		}
		else {
			return false;
		}
	}
	
	public static void switchToPreviousBackBtnType() {
		// Pops the most recent entry as the current type, e.g. stack [A, B] makes B current and
		// leaves [A].
		if(gv().gBackbtnStack.Count != 0) {
			gv().gBackbtnCurrent						= gv().gBackbtnStack[gv().gBackbtnStack.Count-1];
			DEBUG_LOG("switchToPreviousBackBtnType : "+ gv().gBackbtnCurrent);
			gv().gBackbtnStack.RemoveAt(gv().gBackbtnStack.Count-1);
		}
		else {
			// An empty stack leaves the current type at BK_None instead of throwing.
			DEBUG_LOG("switchToPreviousBackBtnType : BK_None");
			gv().gBackbtnCurrent						= currentBackbtnType.BK_None;
		}
		
	}
}
