/*
 * Checks the launch path: a first start reaching the main menu with a new player's values, later
 * starts that skip the language panel, the permission answers, saved sound switches and the debug
 * panel unlock.
 */
using UnityEngine;
using Xunit;

/// The way from launch to the main menu, through the player's scenes and commands.
public class StartTests : GameTest
{
	[Fact]
	public void FirstLaunchReachesMainMenuWithTheStartingState()
	{
		NewPlayer();
		Assert.Equal("MainMenu", Scene);
		Assert.Equal("English", GlobatData.getLocalizeLanguage());
		Assert.Equal(300u, GlobatData.getGold());
		Assert.Equal(1f, GlobatData.playerLV());
		Assert.Equal(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, GlobatData.getPlayerSkill(6, 1));
	}

	[Fact]
	public void SecondLaunchSkipsTheLanguagePanel()
	{
		NewPlayer();
		Launch();
		// On a second launch, allowing the permission leads straight to Logo, with English still
		// chosen.
		Run("call sceneCTL_permission btn_allow", "wait 1");
		Assert.Equal("Logo", Scene);
		Assert.Equal("This game offers in-app purchases.", Label("label_IAPWarning"));
		Assert.Equal("English", GlobatData.getLocalizeLanguage());
		Assert.Equal(300u, GlobatData.getGold());
	}

	[Fact]
	public void PermissionDeniedAndNeverAskShowTheirPanels()
	{
		Launch();
		sceneCTL_permission ctl = Object.FindObjectOfType<sceneCTL_permission>();
		Run("wait 0.1", "call sceneCTL_permission btn_deny");
		// Deny shows panel 1 and hides panel 0.
		Assert.True(ctl.panel_ask[1].activeSelf);
		Assert.False(ctl.panel_ask[0].activeSelf);
		// The never-ask callback is invoked directly through acb with its controller set, and must
		// show panel 2.
		new sceneCTL_permission.acb { myCTL = ctl }.OnPermissionNeverAsk("WRITE_EXTERNAL_STORAGE");
		Assert.True(ctl.panel_ask[2].activeSelf);
		// After a relaunch panel 2 shows again and the game stays on Permission, so the never-ask
		// answer is kept.
		Launch();
		Run("wait 0.1");
		Assert.True(Object.FindObjectOfType<sceneCTL_permission>().panel_ask[2].activeSelf);
		Assert.Equal("Permission", Scene);
	}

	[Fact]
	public void MusicAndSoundSwitchesAreSaved()
	{
		NewPlayer();
		Run("call sceneCtl_mainMenu musicOff", "call sceneCtl_mainMenu soundOff");
		Launch();
		Assert.False(GlobatData.GetMusicOnOff());
		Assert.False(GlobatData.GetSoundOnOff());
	}

	[Fact]
	public void TwentyOneTapsUnlockTheDebugPanel()
	{
		NewPlayer();
		// 21 taps; the panel is found once MainMenu is loaded again.
		for (int i = 0; i < 21; i++) Run("click debug_label");
		Run("load MainMenu", "wait 0.5");
		Assert.True(Object.FindObjectOfType<sceneCtl_Debug>() != null);
		Run("call sceneCtl_Debug giveTestResource");
		Assert.Equal(9000000u, GlobatData.getGold());
	}
}
