/*
 * Drives the settings screen and its sub-scenes through the host's text commands and checks the
 * saved state through GlobatData's getters. Each test starts a new player on the settings screen
 * with Settings, then clicks and calls; Launch restarts the game before a value is checked, so the
 * check reads what the restart finds. Work done off the main thread is awaited with Until, which
 * keeps running frames until a condition holds: present-code creation and exchange, and the
 * cloud-save requests. The cloud-save test runs two devices in turn that share one cloud
 * directory, and compares every value the cloud save lists before upload and after download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// The settings screen: switches, language, data reset, the monster collection, present codes and the
/// cloud save, from the main menu on.
public class SettingsTests : GameTest
{
	/// <summary>
	/// Passes the commands to NewPlayer, so each test begins with SettingScreen loaded and one
	/// second of frames run.
	/// </summary>
	void Settings() { NewPlayer("load SettingScreen", "wait 1"); }

	/// The server stand-in answers on a thread-pool thread: runs frames until the answer has been used.
	static void Until(Func<bool> done)
	{
		// The limit is 30 seconds of wall clock, not frames, because the answer comes from another
		// thread however many frames pass.
		DateTime end = DateTime.Now.AddSeconds(30);
		// Each pass runs half a second of game frames so work queued for the main thread gets
		// handled, then sleeps 5 ms so the worker thread can go on.
		while (!done() && DateTime.Now < end) { Host.Run("wait 0.5"); System.Threading.Thread.Sleep(5); }
		// done is asked once more, so a timeout fails the test here and not in some later
		// assertion.
		Assert.True(done());
	}

	/// <summary>
	/// Finds the row by name, then the label among its children; a missing row or label throws
	/// rather than returning null.
	/// </summary>
	static string RowLabel(string row, string label) { return GameObject.Find(row).transform.Find(label).GetComponent<UILabel>().text; }

	[Fact]
	public void MusicAndSoundSwitchesAreSaved()
	{
		Settings();
		// Sound is switched off and then on again, so the stored value must be the last one: music
		// off, sound on.
		Run("call sceneCtl_Setting musicOff", "call sceneCtl_Setting soundOff", "call sceneCtl_Setting soundOn");
		Launch();
		Assert.False(GlobatData.GetMusicOnOff());
		Assert.True(GlobatData.GetSoundOnOff());
	}

	[Fact]
	public void ChosenLanguageIsUsedAndSaved()
	{
		Settings();
		// The language sub-scene is loaded additively over the settings screen before its entry
		// can be clicked; setSelectLanguage is then called with the same name.
		Run("click btn_language", "call GlobatData setAdditiveLevel 0 0 0 SubScene_LanguageSetting", "wait 0.5",
			"click 简中", "call btn_setting_languageBtn setSelectLanguage 简中");
		Assert.Equal("简中", Localization.language);
		// Once a language is chosen, the rate button is expected to be enabled.
		Assert.True(Object.FindObjectOfType<sceneCtl_Setting>().btn_rate.GetComponent<UIButton>().isEnabled);
		Launch();
		// After the restart the stored language must still be the chosen one, not just
		// Localization.language in memory.
		Assert.Equal("简中", GlobatData.getLocalizeLanguage());
	}

	[Fact]
	public void GodGiftGuidePagesThroughAllSixColoursBothWays()
	{
		Settings();
		// InitPage opens the guide on GOD_GIFT_EYE_MAGIC, so the first nextPage shows GREEN.
		Run("call GlobatData setAdditiveLevel 0 0 0 SubScene_UserManual", "wait 0.5", "call godGiftGuide InitPage GOD_GIFT_EYE_MAGIC");
		// Six nextPage calls step through GREEN, PURPLE, WHITE, YELLOW, BLUE and RED;
		// GameObject.Find only returns active objects, so each page is proved by its bright_
		// object being found.
		foreach (string page in new[] { "GREEN", "PURPLE", "WHITE", "YELLOW", "BLUE", "RED" }) { Run("call godGiftGuide nextPage"); Assert.NotNull(GameObject.Find("bright_" + page)); }
		// One previousPage from RED must land on BLUE, the page before it.
		Run("call godGiftGuide previousPage");
		Assert.NotNull(GameObject.Find("bright_BLUE"));
	}

	[Fact]
	public void ResetType0WipesTheSaveAndGoesToLogo()
	{
		Settings();
		// Gold is raised above the starting 300, so the wipe to 0 cannot pass by chance.
		GlobatData.setGold(5000);
		Run("click btn_resetToLogo", "wait 2");
		Assert.Equal("Logo", Scene);
		Assert.Equal(0u, GlobatData.getGold());
		// The wipe also clears the chosen language, which then reads "Unknown".
		Assert.Equal("Unknown", GlobatData.getLocalizeLanguage());
	}

	[Fact]
	public void ResetType1StartsAgainInTheMainMenu()
	{
		Settings();
		// Gold and level are moved off their starting values, so the reset must bring them back to
		// a new player's 300 gold and level 1, with the dagger in skill (6, 2).
		GlobatData.setGold(5000);
		GlobatData.setPlayerLV(7);
		Run("click btn_resetToMainMenu", "wait 2");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(300u, GlobatData.getGold());
		Assert.Equal(1f, GlobatData.playerLV());
		Assert.Equal(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, GlobatData.getPlayerSkill(6, 2));
	}

	[Fact]
	public void MonsterCollectionShowsAKilledMonsterTurnsPagesAndStartsATestCombat()
	{
		Settings();
		// What a combat records: the monster met, then its kill.
		GlobatData.giveMonsterCollect(Monster.MonsterList.MON001_RAT);
		GlobatData.addMonsterKillNumber(Monster.MonsterList.MON001_RAT);
		// The kobold is only met, never killed, so its row shows ??? in place of a name while the
		// rat's row shows its name and a kill count of 1.
		GlobatData.giveMonsterCollect(Monster.MonsterList.MON011_KOBOLD_PIONEER);
		Run("call sceneCtl_Setting displayTypeButton", "wait 1");
		Assert.Equal(Monster.getMonsterByID(Monster.MonsterList.MON001_RAT, false).name, RowLabel("Item1", "label_Name"));
		Assert.Equal("1", RowLabel("Item1", "label_KillNumber"));
		Assert.Equal("???", RowLabel("Item2", "label_Name"));
		// Item1 opens the rat; nextMonImage moves the detail on to the kobold, whose HP is shown
		// as 16/16.
		Run("click Item1", "call settingScreen_MonsterCollectDetail nextMonImage");
		Assert.Equal("16/16", Label("label_hp"));
		// testCombat fights the monster on display, so combatEnemy must be the kobold and not the
		// rat that was opened.
		Run("call settingScreen_MonsterCollectDetail testCombat", "wait 1");
		Assert.Equal("CombatScreen", Scene);
		Assert.Equal(Monster.MonsterList.MON011_KOBOLD_PIONEER, GlobatData.gv().combatEnemy.ID);
	}

	[Fact]
	public void ShareIsCancelledAndGivesNoGems()
	{
		Settings();
		// The share is answered as cancelled: no gems arrive and fbBlockLayer is left inactive.
		Run("call sceneCtl_Setting InviteFBFriend", "wait 1");
		Assert.Equal(0u, GlobatData.getGem());
		Assert.False(Object.FindObjectOfType<sceneCtl_Setting>().fbBlockLayer.activeSelf);
	}

	/// Makes a code as the debug panel does and reads it back from the server stand-in.
	static string NewCode(PresentCode.resourceTypeEnum res, PresentCode.codeTypeEnum type, int value)
	{
		// createCode works in the background and clears gIsGeneratingPresentCode when it is done,
		// so the query has to wait for that flag.
		PresentCode.createCode(res, type, value);
		Until(() => !PresentCode.gIsGeneratingPresentCode);
		// Reads the code back as the first stored object with this resource type; each test here
		// makes only one code, so that is the code just made.
		return Parse.ParseObject.GetQuery(PresentCode.PCS_objName).WhereEqualTo(PresentCode.PCS_resType, (int)res).FirstAsync().Result.Get<string>(PresentCode.PCS_codeString);
	}

	/// Types a code into the open present-code panel and exchanges it; the message shown, then closed.
	string Exchange(string code)
	{
		// The exchange answer arrives off the main thread, so Until keeps running frames until
		// label_message exists.
		Run("type inputCode " + code, "call presentCodePanel DoStartExchange");
		Until(() => GameObject.Find("label_message") != null);
		// The text is read before btn_yes closes the window, since label_message is not found once
		// the window is gone.
		string message = Label("label_message");
		Run("click btn_yes", "wait 0.1");
		return message;
	}

	[Fact]
	public void SingleUseCodeGivesItsResourceOnce()
	{
		Settings();
		// A CT_ONCE code worth 10 gems: the first exchange takes gems from 0 to 10, and the second
		// gets the already-used message and adds nothing.
		string code = NewCode(PresentCode.resourceTypeEnum.RES_GEM, PresentCode.codeTypeEnum.CT_ONCE, 10);
		Run("call sceneCtl_Setting showPresentCodeUI", "wait 1");
		Exchange(code);
		Assert.Equal(10u, GlobatData.getGem());
		Assert.Equal(Localization.Get("UI_MsgPC_AlreadyUsed"), Exchange(code));
		Assert.Equal(10u, GlobatData.getGem());
	}

	[Fact]
	public void PublicCodeIsRefusedTheSecondTimeOnThisDeviceOnly()
	{
		Settings();
		// A public code for 500 gold: the first exchange takes the starting 300 to 800.
		string code = NewCode(PresentCode.resourceTypeEnum.RES_GOLD, PresentCode.codeTypeEnum.CT_PUBLIC, 500);
		Run("call sceneCtl_Setting showPresentCodeUI", "wait 1");
		Exchange(code);
		Assert.Equal(800u, GlobatData.getGold());
		Assert.Equal(Localization.Get("UI_MsgPC_AlreadyUsed"), Exchange(code));
		Assert.Equal(800u, GlobatData.getGold());
		// The stored code's PCS_isUsed stays false, so the second refusal comes from this device's
		// own record, not from the code being spent.
		Assert.False(Parse.ParseObject.GetQuery(PresentCode.PCS_objName).FirstAsync().Result.Get<bool>(PresentCode.PCS_isUsed));
	}

	[Fact]
	public void UnknownOrEmptyCodeIsInvalid()
	{
		Settings();
		Run("call sceneCtl_Setting showPresentCodeUI", "wait 1");
		// An unknown code and an empty one both get the invalid-code message, and gold stays at
		// the starting 300.
		Assert.Equal(Localization.Get("UI_MsgPC_InvalidCode"), Exchange("nosuchcode"));
		Assert.Equal(Localization.Get("UI_MsgPC_InvalidCode"), Exchange(""));
		Assert.Equal(300u, GlobatData.getGold());
	}

	/// Presses a cloud-save button and runs frames until the screen shows the message it ends on.
	void Press(string method, string message)
	{
		// The button's method is called directly, and Until waits until Message() shows the
		// localized text of the given key.
		Run("call sceneCtl_cloudSave " + method);
		Until(() => Message() == Localization.Get(message));
	}

	/// Every value the cloud save lists, read through the game's own getters.
	static Dictionary<string, string> ListedValues()
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		// The key lists are read from an instance made without a scene (nonpublic constructor
		// allowed), so the test follows the controller's own lists.
		object lists = Activator.CreateInstance(typeof(sceneCtl_cloudSave), true);
		// Looks up a field by name, static or instance, public or not, and casts it to string[]; a
		// missing field throws.
		string[] Keys(string field) { return (string[])typeof(sceneCtl_cloudSave).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(lists); }
		foreach (string k in Keys("DBString_Int")) values[k] = GlobatData.getDBInt(k).ToString();
		// Each dungeon key stands for three saved ints: K gives K, K_H and K_HE.
		foreach (string k in Keys("DBString_DungeonInt").SelectMany(k => new[] { k, k + "_H", k + "_HE" })) values[k] = GlobatData.getDBInt(k).ToString();
		foreach (string k in Keys("DBString_Float")) values[k] = GlobatData.getDBFloat(k).ToString();
		// Rune array keys likewise expand to K, Ksub01 and Ksub02; arrays are joined with commas
		// so the two dictionaries compare value by value as strings.
		foreach (string k in Keys("DBString_IntArray").Concat(Keys("DBString_RuneArray").SelectMany(k => new[] { k, k + "sub01", k + "sub02" })))
			values[k] = string.Join(",", GlobatData.getDBIntArray(k));
		foreach (string k in Keys("DBString_StringTypeArray")) values[k] = string.Join(",", GlobatData.getDBStringArray(k));
		foreach (string k in Keys("DBString_StringArray")) values[k] = GlobatData.getDBString(k);
		return values;
	}

	[Fact]
	public void CloudSaveComesBackOnAnEmptyDeviceAndAWrongPasswordIsRefused()
	{
		Settings();
		// These values are moved off their defaults, so finding them on the second device shows
		// they came through the cloud.
		GlobatData.setGold(4321);
		GlobatData.addGem(7);
		GlobatData.setPlayerLV(12);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
		GlobatData.giveMonsterCollect(Monster.MonsterList.MON001_RAT);
		GlobatData.addPublicPresentCodeIsUsed("PUBLIC1");
		// pressSingUp opens the register form, which is filled with the same password twice.
		Run("load Scene_CloudSave", "wait 1", "call sceneCtl_cloudSave pressSingUp",
			"type inputUserName player01", "type inputPassword secret123", "type inputPasswordConfirm secret123");
		// Registration ends on UI_MsgCS_Ready; a password one character off is then refused before
		// the right one logs in.
		Press("pressRegister", "UI_MsgCS_Ready");
		Run("type inputPassword secret124");
		Press("pressLogin", "UI_MsgCS_IncorrectPW");
		Run("type inputPassword secret123");
		Press("pressLogin", "UI_MsgCS_UploadGuide");
		// The snapshot is taken before the upload, to be compared with what the empty device
		// receives.
		Dictionary<string, string> saved = ListedValues();
		Press("pressSave", "UI_MsgCS_CloudSavingOK");

		// Host.Start relaunches with a fresh device directory but the same cloud directory, so the
		// second device has no save yet can see the upload.
		Host.Start(Path.Combine(SaveDir, "device2"), Path.Combine(SaveDir, "cloud"));
		// The new device goes through the permission and language screens before it reaches the
		// cloud save.
		Run("call sceneCTL_permission btn_allow", "wait 1", "click English", "load Scene_CloudSave", "wait 1",
			"type inputUserName player01", "type inputPassword secret123");
		Press("pressLogin", "UI_MsgCS_askToLoadSave");
		// After askToLoadSave, pressSave is called again and four seconds later the game is back
		// on Logo with the downloaded save.
		Run("call sceneCtl_cloudSave pressSave", "wait 4");
		Assert.Equal("Logo", Scene);
		// Every listed value must match the snapshot, not only the three checked below.
		Assert.Equal(saved, ListedValues());
		Assert.Equal(4321u, GlobatData.getGold());
		Assert.Equal(7u, GlobatData.getGem());
		Assert.Equal(12f, GlobatData.playerLV());
	}
}
