/*
 * Maps game identifiers to the strings that other code loads or shows, and stores player settings.
 * Three rune methods turn a rune's keyName into an image path under Image_Rune for its pressed,
 * cooldown and collect states, each using an ordered chain of substring tests. Other helpers give
 * monster image paths, Unity scene names and crystal or treasure sprite names. The remaining
 * methods persist on/off settings, and one-time guide and unlock flags packed as eight bits in
 * each of four integers, through EncryptedPlayerPrefs. goToCombatResultScreen copies adventure
 * loot into the combat-result fields before it starts the scene change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class GlobatData {

	//取得符文貼圖 最後一個返回值為 rune_template  PS. 查表請至 "Rune"裡尋找 keyName  
	public static string getRunePressedImage(Rune.RuneGameList runeID)
	{
		// Every branch below tests only the base rune's keyName, so two rune IDs that share a
		// keyName always get the same image.
		Rune rune = Rune.getBaseRune(runeID);
		
		// The chain is order-sensitive because the first Contains that matches wins, and keys are
		// tested for substrings, not equality. The owner suffixes are tested first, so a key
		// holding both "_Player" and a later pattern such as "GoblinBomb" takes this branch.
		if(rune.keyName.Contains("_Player") == true)
		{	
			// Remove(IndexOf) drops everything from the first "_Player" onward, including any text
			// after it. A key "Abc_Player_2" becomes "Abc", giving
			// "Image_Rune/pressed/rune_Abc_p".
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_Player"));
			return "Image_Rune/pressed/rune_" + str + "_p";
		}	
		else if(rune.keyName.Contains("_Mon") == true)
		{	
			// This is reached only when "_Player" is absent. It matches any "_Mon" substring, so a
			// longer word that starts with "_Mon" is cut at the same point.
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_Mon"));
			return "Image_Rune/pressed/rune_" + str + "_p";
		}
		else if(rune.keyName.Contains("_XX") == true)
		{	
			// "_XX" is stripped like the other two suffixes, so owner variants of one rune share
			// one pressed image.
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_XX"));
			return "Image_Rune/pressed/rune_" + str + "_p";
		}
		else if(rune.keyName.Contains("runeS_Bless") == true)
		{	
			// From here on each branch returns a fixed path, whatever else the key contains. Every
			// key containing "runeS_Bless" maps to the same file.
			return "Image_Rune/pressed/runeS_Bless_p";
		}
		else if(rune.keyName.Contains("runeS_BufPotion") == true)
		{	
			return "Image_Rune/pressed/runeS_BufPotion_p";
		}
		else if(rune.keyName.Contains("runeS_Curse") == true)
		{	
			return "Image_Rune/pressed/runeS_Curse_p";
		}
		else if(rune.keyName.Contains("runeS_DebufPotion") == true)
		{	
			return "Image_Rune/pressed/runeS_DebufPotion_p";
		}
		else if(rune.keyName.Contains("DelayedPain") == true)
		{	
			return "Image_Rune/pressed/rune_DelayedPain_p";
		}
		else if(rune.keyName.Contains("GoblinBomb") == true)
		{	
			return "Image_Rune/pressed/rune_GoblinBomb_p";
		}
		else if(rune.keyName.Contains("BitterCold") == true)
		{	
			// Every key containing "BitterCold" maps to the "_Attack" image, whichever variant it
			// is.
			return "Image_Rune/pressed/rune_BitterCold_Attack_p";
		}
		else if(rune.keyName.Contains("runeG_redbuf") == true)
		{	
			// The runeG_ colour keys return images from the normal folder with no "_p" suffix, so
			// their pressed look matches their unpressed one. Buff and debuff tests don't overlap,
			// because "runeG_redbuf" is not a substring of "runeG_reddebuf".
			return "Image_Rune/normal/runeS_GodGood_Red";
		}
		else if(rune.keyName.Contains("runeG_greenbuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Green";
		}
		else if(rune.keyName.Contains("runeG_purplebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Purple"; 
		}
		else if(rune.keyName.Contains("runeG_whitebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_White"; 
		}
		else if(rune.keyName.Contains("runeG_yellowbuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Yellow"; 
		}
		else if(rune.keyName.Contains("runeG_bluebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Blue";
		}
		else if(rune.keyName.Contains("runeG_reddebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Red";
		}
		else if(rune.keyName.Contains("runeG_greendebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Green";
		}
		else if(rune.keyName.Contains("runeG_purpledebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Purple";
		}
		else if(rune.keyName.Contains("runeG_whitedebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_White";
		}
		else if(rune.keyName.Contains("runeG_yellowdebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Yellow";
		}
		else if(rune.keyName.Contains("runeG_bluedebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Blue";
		}
		else if(rune.keyName.Contains("BoneResurrection") == true)
		{	
			return "Image_Rune/pressed/rune_BoneResurrection_p";
		}
		else if(rune.keyName.Contains("UndeadMaster") == true)
		{	
			return "Image_Rune/pressed/rune_UndeadMaster_p";
		}		
		//♦專屬荒野復甦
		else if(rune.keyName.Contains("DeadRising") == true)
		{	
			// Keys containing "DeadRising" get their own fixed image path. Because the match is a
			// substring test, the key doesn't need to equal "DeadRising" exactly.
			return "Image_Rune/pressed/rune_DeadRising_p";
		}
		//♦取得機件修復符文
		else if(rune.keyName.Contains("DeviceRepair") == true)
		{	
			return "Image_Rune/pressed/rune_DeviceRepair_p";
		}
		else if(rune.keyName.Contains("DesperateReturn") == true)
		{	
			return "Image_Rune/pressed/rune_DesperateReturn_p";
		}
		else if(rune.keyName.Contains("runeUS_") == true)	
		{
			// Every key containing "runeUS_" shares one image, unless an earlier branch already
			// matched it.
			return "Image_Rune/pressed/runeUS_Img_p";
		}
		else if(rune.keyName.Contains("Impermanence") == true)	
		{
			return "Image_Rune/pressed/rune_Impermanence_p";
		}		
		else if(rune.keyName.Contains("HundredFist") == true)	
		{
			return "Image_Rune/pressed/rune_HundredFist_p";
		}
		else
		{
			// The fallback uses the whole keyName unchanged. A key "Abc" gives
			// "Image_Rune/pressed/rune_Abc_p", so a new rune needs only a file with that name,
			// unless its key contains one of the patterns above.
			string tmp = "Image_Rune/pressed/rune_" + rune.keyName + "_p";			
			return tmp;
		}
	}	
	
	//取得符文冷卻貼圖 最後一個返回值為 rune_template  PS. 查表請至 "Rune"裡尋找 keyName
	public static string getRuneCoolDownImage(Rune.RuneGameList runeID)
	{
		// This mirrors getRunePressedImage with the same branch order but uses the coolDown folder
		// and a "_c" suffix. A branch added to one method usually needs its twin in the others.
		Rune rune = Rune.getBaseRune(runeID);
		
		// As in the pressed method, the owner suffixes are checked first and cut from their first
		// occurrence. "Abc_Mon" becomes "Image_Rune/coolDown/rune_Abc_c".
		if(rune.keyName.Contains("_Player") == true)
		{	
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_Player"));
			return "Image_Rune/coolDown/rune_" + str + "_c";
		}	
		else if(rune.keyName.Contains("_Mon") == true)
		{	
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_Mon"));
			return "Image_Rune/coolDown/rune_" + str + "_c";
		}
		else if(rune.keyName.Contains("_XX") == true)
		{	
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_XX"));
			return "Image_Rune/coolDown/rune_" + str + "_c";
		}
		else if(rune.keyName.Contains("runeS_Bless") == true)
		{	
			return "Image_Rune/coolDown/runeS_Bless_c";
		}
		else if(rune.keyName.Contains("runeS_BufPotion") == true)
		{	
			return "Image_Rune/coolDown/runeS_BufPotion_c";
		}
		else if(rune.keyName.Contains("runeS_Curse") == true)
		{	
			return "Image_Rune/coolDown/runeS_Curse_c";
		}
		else if(rune.keyName.Contains("runeS_DebufPotion") == true)
		{	
			return "Image_Rune/coolDown/runeS_DebufPotion_c";
		}
		else if(rune.keyName.Contains("DelayedPain") == true)
		{	
			return "Image_Rune/coolDown/rune_DelayedPain_c";
		}
		else if(rune.keyName.Contains("GoblinBomb") == true)
		{	
			return "Image_Rune/coolDown/rune_GoblinBomb_c";
		}
		else if(rune.keyName.Contains("BitterCold") == true)
		{	
			return "Image_Rune/coolDown/rune_BitterCold_Attack_c";
		}
		else if(rune.keyName.Contains("runeG_redbuf") == true)
		{	
			// Unlike the pressed method, the runeG_ colour keys here stay in the coolDown folder
			// with a "_c" suffix, so each colour needs a dedicated cooldown file.
			return "Image_Rune/coolDown/runeS_GodGood_Red_c";
		}
		else if(rune.keyName.Contains("runeG_greenbuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodGood_Green_c";
		}
		else if(rune.keyName.Contains("runeG_purplebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodGood_Purple_c"; 
		}
		else if(rune.keyName.Contains("runeG_whitebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodGood_White_c"; 
		}
		else if(rune.keyName.Contains("runeG_yellowbuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodGood_Yellow_c"; 
		}
		else if(rune.keyName.Contains("runeG_bluebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodGood_Blue_c";
		}
		else if(rune.keyName.Contains("runeG_reddebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodBad_Red_c";
		}
		else if(rune.keyName.Contains("runeG_greendebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodBad_Green_c";
		}
		else if(rune.keyName.Contains("runeG_purpledebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodBad_Purple_c";
		}
		else if(rune.keyName.Contains("runeG_whitedebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodBad_White_c";
		}
		else if(rune.keyName.Contains("runeG_yellowdebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodBad_Yellow_c";
		}
		else if(rune.keyName.Contains("runeG_bluedebuf") == true)
		{	
			return "Image_Rune/coolDown/runeS_GodBad_Blue_c";
		}
		else if(rune.keyName.Contains("BoneResurrection") == true)
		{	
			return "Image_Rune/coolDown/rune_BoneResurrection_c";
		}
		else if(rune.keyName.Contains("UndeadMaster") == true)
		{	
			return "Image_Rune/coolDown/rune_UndeadMaster_c";
		}
		//♦專屬荒野復甦
		else if(rune.keyName.Contains("DeadRising") == true)
		{	
			return "Image_Rune/coolDown/rune_DeadRising_c";
		}
		//♦取得機件修復符文
		else if(rune.keyName.Contains("DeviceRepair") == true)
		{	
			return "Image_Rune/coolDown/rune_DeviceRepair_c";
		}
		else if(rune.keyName.Contains("DesperateReturn") == true)
		{	
			return "Image_Rune/coolDown/rune_DesperateReturn_c";
		}
		else if(rune.keyName.Contains("runeUS_") == true)	
		{
			// All "runeUS_" keys share one cooldown image.
			return "Image_Rune/coolDown/runeUS_Img_c";
		}
		else if(rune.keyName.Contains("Impermanence") == true)	
		{
			return "Image_Rune/coolDown/rune_Impermanence_c";
		}		
		else if(rune.keyName.Contains("HundredFist") == true)	
		{
			return "Image_Rune/coolDown/rune_HundredFist_c";
		}
		else
		{
			// The fallback builds the path from the full keyName. A key "Abc" gives
			// "Image_Rune/coolDown/rune_Abc_c".
			string tmp = "Image_Rune/coolDown/rune_" + rune.keyName + "_c";
			return tmp;
		}
	}	
	
	//取得符文顯示貼圖(未按押狀態) 最後一個返回值為 rune_template  PS. 查表請至 "Rune"裡尋找 keyName
	public static string getRuneCollectImage(Rune.RuneGameList runeID)
	{
		// This follows the same ordered substring chain with the collect folder and a "_w" suffix.
		// It adds branches for the Fate and runeS_God keys that the other two methods don't have.
		Rune rune = Rune.getBaseRune(runeID);
		
		if(rune.keyName.Contains("_Player") == true)
		{	
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_Player"));
			// The owner suffix is cut the same way. "Abc_XX" would give
			// "Image_Rune/collect/rune_Abc_w".
			return "Image_Rune/collect/rune_" + str + "_w";
		}	
		else if(rune.keyName.Contains("_Mon") == true)
		{	
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_Mon"));
			return "Image_Rune/collect/rune_" + str + "_w";
		}
		else if(rune.keyName.Contains("_XX") == true)
		{	
			string str = rune.keyName.Remove(rune.keyName.IndexOf("_XX"));
			return "Image_Rune/collect/rune_" + str + "_w";
		}
		else if(rune.keyName.Contains("runeS_Bless") == true)
		{	
			return "Image_Rune/collect/runeS_Bless_w";
		}
		else if(rune.keyName.Contains("runeS_BufPotion") == true)
		{	
			return "Image_Rune/collect/runeS_BufPotion_w";
		}
		else if(rune.keyName.Contains("runeS_Curse") == true)
		{	
			return "Image_Rune/collect/runeS_Curse_w";
		}
		else if(rune.keyName.Contains("runeS_DebufPotion") == true)
		{	
			return "Image_Rune/collect/runeS_DebufPotion_w";
		}
		else if(rune.keyName.Contains("runeS_BufFate") == true)
		{
			// The BufFate and DeBufFate keys get fixed collect images here. In the pressed and
			// cooldown methods they fall through to later branches or the fallback.
			return "Image_Rune/collect/runeS_BufFate_w";
		}
		else if(rune.keyName.Contains("runeS_DeBufFate" ) == true)
		{
			return "Image_Rune/collect/runeS_DeBufFate_w";
		}
		else if(rune.keyName.Contains("runeS_God") == true)
		{
			// Any key containing "runeS_God" keeps its full keyName in the path. This branch comes
			// before the runeG_ branches, which it doesn't overlap since those keys start with
			// "runeG_".
			return "Image_Rune/collect/" + rune.keyName + "_w";
		}
		else if(rune.keyName.Contains("DelayedPain") == true)
		{	
			return "Image_Rune/collect/rune_DelayedPain_w";
		}
		else if(rune.keyName.Contains("GoblinBomb") == true)
		{	
			return "Image_Rune/collect/rune_GoblinBomb_W";
		}
		else if(rune.keyName.Contains("BitterCold") == true)
		{	
			return "Image_Rune/collect/rune_BitterCold_Attack_w";
		}
		else if(rune.keyName.Contains("runeG_redbuf") == true)
		{	
			// The runeG_ colour keys reuse the normal-folder images, as in the pressed method, not
			// collect-folder files.
			return "Image_Rune/normal/runeS_GodGood_Red";
		}
		else if(rune.keyName.Contains("runeG_greenbuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Green";
		}
		else if(rune.keyName.Contains("runeG_purplebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Purple"; 
		}
		else if(rune.keyName.Contains("runeG_whitebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_White"; 
		}
		else if(rune.keyName.Contains("runeG_yellowbuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Yellow"; 
		}
		else if(rune.keyName.Contains("runeG_bluebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodGood_Blue";
		}
		else if(rune.keyName.Contains("runeG_reddebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Red";
		}
		else if(rune.keyName.Contains("runeG_greendebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Green";
		}
		else if(rune.keyName.Contains("runeG_purpledebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Purple";
		}
		else if(rune.keyName.Contains("runeG_whitedebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_White";
		}
		else if(rune.keyName.Contains("runeG_yellowdebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Yellow";
		}
		else if(rune.keyName.Contains("runeG_bluedebuf") == true)
		{	
			return "Image_Rune/normal/runeS_GodBad_Blue";
		}
		else if(rune.keyName.Contains("BoneResurrection") == true)
		{	
			return "Image_Rune/collect/rune_BoneResurrection_w";
		}
		else if(rune.keyName.Contains("UndeadMaster") == true)
		{	
			return "Image_Rune/collect/rune_UndeadMaster_w";
		}
		//♦專屬荒野復甦
		else if(rune.keyName.Contains("DeadRising") == true)
		{	
			return "Image_Rune/collect/rune_DeadRising_w";
		}
		//♦取得機件修復符文
		else if(rune.keyName.Contains("DeviceRepair") == true)
		{	
			return "Image_Rune/collect/rune_DeviceRepair_w";
		}
		else if(rune.keyName.Contains("DesperateReturn") == true)
		{	
			return "Image_Rune/collect/rune_DesperateReturn_w";
		}
		else if(rune.keyName.Contains("runeUS_") == true)	
		{
			return "Image_Rune/collect/runeUS_Img_w";
		}
		else if(rune.keyName.Contains("Impermanence") == true)	
		{
			return "Image_Rune/collect/rune_Impermanence_w";
		}		
		else if(rune.keyName.Contains("HundredFist") == true)	
		{
			return "Image_Rune/collect/rune_HundredFist_w";
		}
		else
		{
			// The fallback builds the collect path from the full keyName. A key "Abc" gives
			// "Image_Rune/collect/rune_Abc_w".
			string tmp = "Image_Rune/collect/rune_" + rune.keyName + "_w";
			return tmp;
		}
	}
	
	//取得怪物貼圖
	public static string getMonsterImage(Monster mon)
	{
		// The default path is the monster's keyname under Image_Monster. Two IDs are redirected to
		// another monster's image file.
		string path = "Image_Monster/" + mon.keyname;
		if(mon.ID == Monster.MonsterList.MON999_WEAK_RAT)
			path = "Image_Monster/M001";
		else if(mon.ID == Monster.MonsterList.MON270_CLONE_AJORAH)
			path = "Image_Monster/M266";		
		// This is a separate if, not part of the chain above, so it is checked after any redirect
		// and its path replaces whatever was chosen.
		if(mon.ID == Monster.MonsterList.MON999_SEAL_WATCHER)
		{
			// The file index is the crystal type's integer value plus one. A crystalType whose
			// value is 0 gives "Image_Monster/M999_14_1".
			path = "Image_Monster/M999_14_" + ((int)mon.crystalType + 1).ToString();
			// This logs every time the path is resolved for this monster.
			Debug.Log("getMonsterImage = " + path);
		}
		return path;
	}
	
	//依enum 取得 scene name
	public static string getSceneName(GlobatData.sceneList scene)
	{
		// Maps the scene enum to the scene name string used to load it. The names don't always
		// follow the enum names: scene_Setting gives "SettingScreen" and scene_runeTample gives
		// "SubScene_RuneTemple".
		switch(scene)
		{
		case sceneList.scene_CharacterSummary: return "CharacterSummary";
		case sceneList.scene_GameName: return "GameName";
		case sceneList.scene_Logo: return "Logo";
		case sceneList.scene_MainMenu: return "MainMenu";
		case sceneList.scene_StageSelect: return "StageSelect";
		case sceneList.scene_Adventure: return "Adventure";
		case sceneList.scene_CombatScreen: return "CombatScreen";
		case sceneList.scene_CombatResult: return "CombatResult";
		case sceneList.scene_Setting: return "SettingScreen";
		case sceneList.scene_StoreList: return "StoreList";
		case sceneList.scene_SubScene_IAP: return "SubScene_IAP";
		case sceneList.scene_SubScene_BuyMap: return "SubScene_BuyMap";
		case sceneList.scene_SubScene_Bar: return "SubScene_Bar";
		case sceneList.scene_SubScene_Arena: return "SubScene_Arena";
		case sceneList.scene_StoryScreen: return "StoryScreen";
		case sceneList.scene_SubScene_RuneStore: return "SubScene_RuneStore";
		case sceneList.scene_SubScene_LanguageSetting: return "SubScene_LanguageSetting";
		case sceneList.scene_LoadingScreen: return "LoadingScreen";
			case sceneList.Scene_LadderArena: return "Scene_LadderArena";
			case sceneList.scene_SubScene_ArenaRank: return "SubScene_ArenaRank";
			case sceneList.scene_gameGuide: return "Scene_GameGuide";
			case sceneList.scene_runeTample: return "SubScene_RuneTemple";
			case sceneList.scene_RuneEnhanceForge: return "Scene_RuneEnhanceForge";
			case sceneList.scene_GoldAbility: return "Scene_GoldAbility";
			case sceneList.SubScene_UserManual: return "SubScene_UserManual";
			case sceneList.SubScene_Skin: return "SubScene_Skin";
			case sceneList.Scene_CloudSave: return "Scene_CloudSave";
            case sceneList.scene_RealityPool: return "scene_RealityPool";
            case sceneList.Scene_MountainHeart: return "Scene_MountainHeart";
		// An enum value with no case yields an empty string instead of an error, so a new scene
		// must be added here to be reachable by name.
		default: return string.Empty;
		}
	}
	public static void goToCombatResultScreen()
	{	
		// The experience is added to combatLootEXP, while the fields below are overwritten. Any
		// EXP already held stays and this dungeon's exp (cast to uint) is added on top. The
		// dungeon is looked up from selectedStage.
		gv().combatLootEXP += (uint)DungeonList.getDungeon(gv().selectedStage).exp;
		// Gold, shard and the six crystal counts are copied from the adventure totals, replacing
		// earlier combat loot values.
		gv().combatLootGold = gv().adventure_Gold;
		gv().combatLootShard = gv().adventure_Shard;
		gv().combatLoot_Crystal_Red = gv().adventure_Crystal_Red;
		gv().combatLoot_Crystal_Green = gv().adventure_Crystal_Green;
		gv().combatLoot_Crystal_Purple = gv().adventure_Crystal_Purple;
		gv().combatLoot_Crystal_White = gv().adventure_Crystal_White;
		gv().combatLoot_Crystal_Yellow = gv().adventure_Crystal_Yellow;
		gv().combatLoot_Crystal_Blue = gv().adventure_Crystal_Blue;		

        // The background music is stopped before the scene change starts.
        audio_manager.stopBGM();
        // isBossFight is set to true on every call, before the result scene is loaded.
        gv().isBossFight =  true;
		// The result scene is looked up through getSceneName, so renaming that scene only needs
		// the mapping above changed.
		string scene = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult);		
		setLevelTranslation(0f,0.5f,0.5f,scene);
	}
	
	//能力值結晶圖案
	public static string getResourceSpriteName(Chest.treasureType type)
	{
		// Returns the sprite name for a treasure type. The six crystal names must stay identical
		// to those in getCrystalSpriteName, since both refer to the same sprites.
		switch(type)
		{
		case Chest.treasureType.treasureType_Gold:
			return "錢幣圖示";							
		case Chest.treasureType.treasureType_Shard:
			return "符文圖示";
		case Chest.treasureType.treasureType_Diamon:
			return "寶石圖示";
		case Chest.treasureType.treasureType_Crystal_Red:
			return "火結晶";
		case Chest.treasureType.treasureType_Crystal_Green:
			return "木結晶";
		case Chest.treasureType.treasureType_Crystal_Purple:
			return "闇結晶";
		case Chest.treasureType.treasureType_Crystal_White:
			return "光結晶";
		case Chest.treasureType.treasureType_Crystal_Yellow:
			return "土結晶";
		case Chest.treasureType.treasureType_Crystal_Blue:
			return "水結晶";
		}	
		// A treasure type with no case gets an empty sprite name and no log message.
		return string.Empty;
	}
	
	//能力值結晶圖案
	public static string getCrystalSpriteName(GlobatData.crystalType type)
	{
		switch(type)
		{
		case GlobatData.crystalType.CRYSTAL_RED:
			return "火結晶";
		case GlobatData.crystalType.CRYSTAL_GREEN:
			return "木結晶";
		case GlobatData.crystalType.CRYSTAL_PURPLE:
			return "闇結晶";
		case GlobatData.crystalType.CRYSTAL_WHITE:
			return "光結晶";
		case GlobatData.crystalType.CRYSTAL_YELLOW:
			return "土結晶";
		case GlobatData.crystalType.CRYSTAL_BLUE:
			return "水結晶";
		}
		// Unlike getResourceSpriteName, an unknown crystal type is logged as an error and falls
		// back to the red crystal sprite, so callers always get a usable name.
		Debug.LogError("Invalid crystalType " + type);
		return "火結晶";
	}	

	//結晶顏色的名稱 (CRYSTAL_NAME_RED ... CRYSTAL_NAME_BLUE)
	public static string getColorStringByCrystalType(GlobatData.crystalType type)
	{
		// Builds a localization key from the enum name by removing "CRYSTAL_". CRYSTAL_RED becomes
		// "CRYSTAL_NAME_RED", so every crystal enum member needs a matching localization entry.
		return Localization.Get("CRYSTAL_NAME_" + type.ToString().Replace("CRYSTAL_", ""));
	}
	
	//=================================playerPrefs=========================
	//
	//背景音樂
	public static void SetMusicOnOff(bool sw){		
		// Music on is stored as 1 and off as 0 under SETTING_MUSIC.
		if(sw == true)
			EncryptedPlayerPrefs.SetInt(SETTING_MUSIC,1);
		else
			EncryptedPlayerPrefs.SetInt(SETTING_MUSIC,0);
	}
	public static bool GetMusicOnOff(){
		// Any stored value other than 0 reads as on, so only a stored 0 means off.
		int result = EncryptedPlayerPrefs.GetInt(SETTING_MUSIC);
		if(result == 0)
		{
			return false;
		}else
		{
			return true;
		}
	}
	//音效
	public static void SetSoundOnOff(bool sw)
	{
		// Sound is stored under its own key, SETTING_SOUND, with the same 1/0 encoding as music.
		if(sw == true)
			EncryptedPlayerPrefs.SetInt(SETTING_SOUND,1);
		else
			EncryptedPlayerPrefs.SetInt(SETTING_SOUND,0);
	}
	public static bool GetSoundOnOff(){
		// Any nonzero value means sound is on.
		int result = EncryptedPlayerPrefs.GetInt(SETTING_SOUND);
		if(result == 0)
		{
			return false;
		}else
		{
			return true;
		}
	}	
	//說明顯示
	public static void SetOptionOnOff(bool sw){
		// This on/off setting is stored under SETTING_SKILLNAME, with 1 for on and 0 for off.
		if(sw == true)
			EncryptedPlayerPrefs.SetInt(SETTING_SKILLNAME,1);
		else
			EncryptedPlayerPrefs.SetInt(SETTING_SKILLNAME,0);
	}
	public static bool GetOptionOnOff(){		
		// Any nonzero value under SETTING_SKILLNAME reads as on.
		int result = EncryptedPlayerPrefs.GetInt(SETTING_SKILLNAME);
		if(result == 0)
		{
			return false;
		}else
		{
			return true;
		}
	}
	
	//================================遊戲導覽 第一頁==================
	//設定遊戲導覽 1~8 bit On
	public static void SetGameGuide01Bit(GlobatData.GameGuideList guide)
	{
		// Page one packs eight one-time flags into one stored integer, one bit each from 0x01 to
		// 0x80. The method reads the integer, ORs in the bit and writes it back, so setting a flag
		// twice changes nothing.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_01);
		switch(guide)
		{
		case GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY:
			bits = bits | 0x01;
			break;
		case GlobatData.GameGuideList.GAME_GUIDE_FIRST_ADVENTURE:
			bits = bits | 0x02;
			break;
		case GlobatData.GameGuideList.GAME_GUIDE_SLIDE_SELECT_AREA:
			bits = bits | 0x04;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_CHARACTER:
			bits = bits | 0x08;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_BAR:
			bits = bits | 0x10;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_ARENA:
			bits = bits | 0x20;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_SETTING:
			bits = bits | 0x40;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_STORE:
			bits = bits | 0x80;
			break;			
		}
		// The value is written back even when the guide has no case on this page, leaving the
		// stored bits unchanged.
		EncryptedPlayerPrefs.SetInt(GANE_GUIDE_SWITCH_01, bits);
	}	
	//確認遊戲導覽 1~8 bit On
	public static bool ChkGameGuide01Bit(GlobatData.GameGuideList guide)
	{
		// The check masks the stored integer with the guide's bit. With stored bits 0x05,
		// SLIDE_SELECT_AREA gives 0x05 & 0x04 = 0x04, so true, while FIRST_ADVENTURE gives 0x05 &
		// 0x02 = 0, so false.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_01);
		switch(guide) 
		{
		case GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY:
			bits = bits & 0x01;
			break;
		case GlobatData.GameGuideList.GAME_GUIDE_FIRST_ADVENTURE:
			bits = bits & 0x02;
			break;
		case GlobatData.GameGuideList.GAME_GUIDE_SLIDE_SELECT_AREA:
			bits = bits & 0x04;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_CHARACTER:
			bits = bits & 0x08;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_BAR:
			bits = bits & 0x10;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_ARENA:
			bits = bits & 0x20;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_SETTING:
			bits = bits & 0x40;
			break;
		case GlobatData.GameGuideList.OPTION_GUIDE_STORE:
			bits = bits & 0x80;
			break;			
		}
		// A guide value with no case on this page skips masking, so the result is true whenever
		// any bit of this page is set.
		if(bits == 0)
			return false;
		return true;
	}
	
	//================================遊戲導覽 第二頁==================
	//設定遊戲導覽 1~8 bit On
	public static void SetGameGuide02Bit(GlobatData.GameGuideList guide)
	{
		// Page two uses the same bit layout under GANE_GUIDE_SWITCH_02. Besides guide flags it
		// also holds the ad-removed and rated-game states, so these are cleared only if the whole
		// integer is rewritten.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_02);
		switch(guide)
		{
		//選擇地圖選單
		case GlobatData.GameGuideList.OPTION_GUIDE_MAIN_MENU:
			bits = bits | 0x01;
			break;
		//符文強化
		case GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE:
			bits = bits | 0x02;
			break;
		//角色符文配置
		case GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP:
			bits = bits | 0x04;
			break;
		//聖杯贈予頭像按鈕
		case GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_DIAMOND:
			bits = bits | 0x08;
			break;
		//聖杯贈予結晶按鈕
		case GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_SHARD:
			bits = bits | 0x10;
			break;
		//fb分享符文獲得視窗
		case GlobatData.GameGuideList.OPTION_GUIDE_FB_SHARE_DIAMOND:
			bits = bits | 0x20;
			break;
		//廣告是否去除
		case GlobatData.GameGuideList.AD_IS_REMOVED:
			bits = bits | 0x40;
			break;
		//評分訊息
		case GlobatData.GameGuideList.HAS_RATE_GAME:
			bits = bits | 0x80;
			break;			
		}
		// The OR result is stored back, so setting the ad-removed bit, 0x40, never disturbs the
		// other seven flags.
		EncryptedPlayerPrefs.SetInt(GANE_GUIDE_SWITCH_02, bits);
	}	
	//確認遊戲導覽 1~8 bit On
	public static bool ChkGameGuide02Bit(GlobatData.GameGuideList guide)
	{
		// Returns true only if this guide's bit is set on page two. A value with no case here
		// returns true whenever any page-two bit is set.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_02);
		switch(guide) 
		{
		//選擇地圖選單
		case GlobatData.GameGuideList.OPTION_GUIDE_MAIN_MENU:
			bits = bits & 0x01;
			break;
		//符文強化
		case GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE:
			bits = bits & 0x02;
			break;
		//角色符文配置
		case GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP:
			bits = bits & 0x04;
			break;
		//聖杯贈予頭像按鈕
		case GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_DIAMOND:
			bits = bits & 0x08;
			break;
		//聖杯贈予結晶按鈕
		case GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_SHARD:
			bits = bits & 0x10;
			break;
		//fb分享符文獲得視窗
		case GlobatData.GameGuideList.OPTION_GUIDE_FB_SHARE_DIAMOND:
			bits = bits & 0x20;
			break;
		//廣告是否去除
		case GlobatData.GameGuideList.AD_IS_REMOVED:
			bits = bits & 0x40;
			break;
		//評分訊息
		case GlobatData.GameGuideList.HAS_RATE_GAME:
			bits = bits & 0x80;
			break;			
		}
		if(bits == 0)
			return false;
		return true;
	}
	
	//================================遊戲導覽 第三頁==================
	//設定遊戲導覽 1~8 bit On
	public static void SetGameGuide03Bit(GlobatData.GameGuideList guide)
	{
		// Page three stores its flags under GANE_GUIDE_SWITCH_03 with the same read, OR and write
		// pattern. Each guide value belongs to exactly one page, so calling the wrong page's
		// setter leaves every bit as it was.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_03);
		switch(guide)
		{
		//符文過載等級
		case GlobatData.GameGuideList.RUNE_EXCEED_MAX_LV_CHECK:
			bits = bits | 0x01;
			break;
		//第一次取得goblin禮物
		case GlobatData.GameGuideList.GAME_GUIDE_FIRST_GOD_GIFT:
			bits = bits | 0x02;
			break;
		//解鎖哥布林禮物商店(第一次通過10-3)
		case GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK:
			bits = bits | 0x04;
			break;
		//按鈕連結(第一次驚嘆號提示)
		case GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_BTN_HINT:
			bits = bits | 0x08;
			break;
		//第一次使用哥布林禮物(隨機冒險畫面)
		case GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_USED_IN_COMBAT:
			bits = bits | 0x10;
			break;
		//第一次於Boss戰首次取得物品
		case GlobatData.GameGuideList.GOBLIN_GIFT_GIVEN:
			bits = bits | 0x20;
			break;	
		//通關10-3後第一次顯示獎勵對話框
		case GlobatData.GameGuideList.BOUNS_ABILITY_DIAMOND:
			bits = bits | 0x40;
			break;	
		//第一次提升技能上限之技能(隨機冒險畫面)
		case GlobatData.GameGuideList.GAME_GUIDE_UNLIMITED_SKILL_CUSTOM_NAME:
			bits = bits | 0x80;
			break;				
		}
		// This writes the updated page-three integer back, with any new bit ORed in.
		EncryptedPlayerPrefs.SetInt(GANE_GUIDE_SWITCH_03, bits);
	}	
	//確認遊戲導覽 1~8 bit On
	public static bool ChkGameGuide03Bit(GlobatData.GameGuideList guide)
	{
		// The check masks with the guide's bit on page three. With stored bits 0x30,
		// GOBLIN_GIFT_GIVEN (0x20) reads true and GAME_GUIDE_GOD_GIFT_USED_IN_COMBAT (0x10) also
		// reads true.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_03);
		switch(guide) 
		{
		//符文過載等級
		case GlobatData.GameGuideList.RUNE_EXCEED_MAX_LV_CHECK:
			bits = bits & 0x01;
			break;
		//第一次取得goblin禮物
		case GlobatData.GameGuideList.GAME_GUIDE_FIRST_GOD_GIFT:
			bits = bits & 0x02;
			break;
		//解鎖哥布林禮物商店(第一次通過10-3)
		case GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK:
			bits = bits & 0x04;
			break;
		//一般商店內的哥布林禮物商店按鈕出現(第一次驚嘆號提示)
		case GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_BTN_HINT:
			bits = bits & 0x08;
			break;
		//第一次使用哥布林禮物(隨機冒險畫面)
		case GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_USED_IN_COMBAT:
			bits = bits & 0x10;
			break;
		//第一次於Boss戰首次取得物品
		case GlobatData.GameGuideList.GOBLIN_GIFT_GIVEN:
			bits = bits & 0x20;
			break;	
		//通關10-3後第一次顯示獎勵對話框
		case GlobatData.GameGuideList.BOUNS_ABILITY_DIAMOND:
			bits = bits & 0x40;
			break;	
		//第一次提升技能上限之技能(隨機冒險畫面)
		case GlobatData.GameGuideList.GAME_GUIDE_UNLIMITED_SKILL_CUSTOM_NAME:
			bits = bits & 0x80;
			break;					
		}
		if(bits == 0)
			return false;
		return true;
	}
	//================================遊戲導覽 第四頁==================
	//設定遊戲導覽 1~8 bit On
	public static void SetGameGuide04Bit(GlobatData.GameGuideList guide)
	{
		// Page four holds skin flags and two notice flags under GANE_GUIDE_SWITCH_04. It is the
		// only page with a clear method among these helpers.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_04);
		switch(guide) 
		{
		case GlobatData.GameGuideList.SKIN_BLADE_COMPASS:
			bits = bits | 0x01;
			break;
		case GlobatData.GameGuideList.SKIN_BLADE_POINTER:
			bits = bits | 0x02;
			break;
		case GlobatData.GameGuideList.SKIN_CLASSIC_COMPASS:
			bits = bits | 0x04;
			break;
		case GlobatData.GameGuideList.SKIN_CLASSIC_POINTER:
			bits = bits | 0x08;
			break;
		case GlobatData.GameGuideList.SKIN_KNIGHT_COMPASS:
			bits = bits | 0x10;
			break;
		case GlobatData.GameGuideList.SKIN_KNIGHT_POINTER:
			bits = bits | 0x20;
			break;	
		//取得新的聖遺物要提示
		case GlobatData.GameGuideList.GAME_GUIDE_GOT_NEW_USKILL:
			bits = bits | 0x40;
			break;	
		//BOSS揹包的取得武器指示
		case GlobatData.GameGuideList.BIT_04_YELLOW_GOD_WEAPON:
			bits = bits | 0x80;
			break;					
		}
		// The updated integer is stored back under the page-four key.
		EncryptedPlayerPrefs.SetInt(GANE_GUIDE_SWITCH_04, bits);
	}	
	//確認遊戲導覽 1~8 bit On
	public static bool ChkGameGuide04Bit(GlobatData.GameGuideList guide)
	{
		// Returns true only if this guide's bit is set on page four. A value with no case returns
		// true whenever any page-four bit is set.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_04);
		switch(guide) 
		{
		case GlobatData.GameGuideList.SKIN_BLADE_COMPASS:
			bits = bits & 0x01;
			break;
		case GlobatData.GameGuideList.SKIN_BLADE_POINTER:
			bits = bits & 0x02;
			break;
		case GlobatData.GameGuideList.SKIN_CLASSIC_COMPASS:
			bits = bits & 0x04;
			break;
		case GlobatData.GameGuideList.SKIN_CLASSIC_POINTER:
			bits = bits & 0x08;
			break;
		case GlobatData.GameGuideList.SKIN_KNIGHT_COMPASS:
			bits = bits & 0x10;
			break;
		case GlobatData.GameGuideList.SKIN_KNIGHT_POINTER:
			bits = bits & 0x20;
			break;	
		//取得新的聖遺物要提示
		case GlobatData.GameGuideList.GAME_GUIDE_GOT_NEW_USKILL:
			bits = bits & 0x40;
			break;	
		//BOSS揹包的取得武器指示
		case GlobatData.GameGuideList.BIT_04_YELLOW_GOD_WEAPON:
			bits = bits & 0x80;
			break;					
		}
		if(bits == 0)
			return false;
		return true;
	}
	//clear遊戲導覽 1~8 bit off
	public static void ClrGameGuide04Bit(GlobatData.GameGuideList guide)
	{
		// Only the two notice bits can be cleared, so their hint can be turned off again after
		// being shown. Any other guide value rewrites the integer unchanged.
		int bits = EncryptedPlayerPrefs.GetInt(GANE_GUIDE_SWITCH_04);
		switch(guide) 
		{
		//取得新的聖遺物要提示
		case GlobatData.GameGuideList.GAME_GUIDE_GOT_NEW_USKILL:
			// AND with the complement clears just this bit. Stored 0xC0 becomes 0x80, leaving the
			// weapon notice set.
			bits = bits & ~0x40;
			break;	
		//BOSS揹包的取得武器指示
		case GlobatData.GameGuideList.BIT_04_YELLOW_GOD_WEAPON:
			bits = bits & ~0x80;
			break;					
		}
		EncryptedPlayerPrefs.SetInt(GANE_GUIDE_SWITCH_04, bits);
	}

	//以key直接存取資料庫 (雲端存檔使用)
	public static int getDBInt(string key)
	{
		// These accessors read and write one stored value by raw key string with no validation, so
		// a mistyped key silently names a different entry.
		return EncryptedPlayerPrefs.GetInt(key);
	}
	public static void setDBInt(string key, int value)
	{
		EncryptedPlayerPrefs.SetInt(key, value);
	}
	public static void addDBInt(string key)
	{
		// This increments by one through a read then a write. If nothing is stored yet, the result
		// depends on what getDBInt returns for a missing key.
		setDBInt(key, getDBInt(key) + 1);
	}
	public static float getDBFloat(string key)
	{
		// Float values are read through EncryptedPlayerPrefs with the key passed straight through.
		return EncryptedPlayerPrefs.GetFloat(key);
	}
	public static void setDBFloat(string key, float value)
	{
		EncryptedPlayerPrefs.SetFloat(key, value);
	}
	public static string getDBString(string key)
	{
		// String values are read through EncryptedPlayerPrefs with the key passed straight
		// through.
		return EncryptedPlayerPrefs.GetString(key);
	}
	public static void setDBString(string key, string value)
	{
		EncryptedPlayerPrefs.SetString(key, value);
	}
	public static int[] getDBIntArray(string key)
	{
		// The array accessors go through PlayerPrefsX instead of EncryptedPlayerPrefs, so array
		// entries are stored by a different helper than the scalar entries above.
		return PlayerPrefsX.GetIntArray(key);
	}
	public static void setDBIntArray(string key, int[] value)
	{
		PlayerPrefsX.SetIntArray(key, value);
	}
	public static string[] getDBStringArray(string key)
	{
		// String arrays are also read through PlayerPrefsX, paired with setDBStringArray below.
		return PlayerPrefsX.GetStringArray(key);
	}
	public static void setDBStringArray(string key, string[] value)
	{
		PlayerPrefsX.SetStringArray(key, value);
	}
	//================================playerPrefs=========================

}
