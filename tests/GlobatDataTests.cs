/*
 * Checks the save as the game reaches it through GlobatData: a forced reset gives the starting
 * values, and values set after it survive a relaunch.
 */
using Xunit;

/// The save, through GlobatData as the game calls it.
public class GlobatDataTests : GameTest
{
	[Fact]
	public void ResetLeavesTheStartingStateAndTheSaveOutlivesTheProcess()
	{
		Launch();
		GlobatData.gameDataInit(true);
		Assert.Equal("Unknown", GlobatData.getLocalizeLanguage());
		Assert.Equal(0u, GlobatData.getGold());
		Assert.Equal(0f, GlobatData.playerLV());
		Assert.Equal(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_FIST, GlobatData.getPlayerSkill(6));
		Assert.False(GlobatData.ChkGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY));
		Assert.True(GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.RUNE_EXCEED_MAX_LV_CHECK));

		GlobatData.setGold(1234);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
		// A second Launch on the same SaveDir starts the engine again, so the gold and rune below
		// are read back from the save folder.
		Launch();
		Assert.Equal(1234u, GlobatData.getGold());
		Assert.Contains(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, GlobatData.getRuneArray(Rune.RuneGameList.RUNE_GROUP_1_ATTACK));
	}
}
