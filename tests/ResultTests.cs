/*
 * Drives the combat result screen from a hand-filled GV: WonStage sets the stage fields the screen
 * reads, each test adds the adventure or fight totals, then calls goToCombatResultScreen (or loads
 * the scene) and waits out its animations. Saved values are then read back through GlobatData, and
 * what is shown through Label and Active. The tap layer stays inactive while the level-up window
 * or the rating prompt holds the screen, so several tests use its state to tell whether the screen
 * is still waiting.
 */
using UnityEngine;
using Xunit;

/// The combat result screen: loot saved, EXP and level up, stage progress, where it goes on to.
public class ResultTests : GameTest
{
	/// A new player who has just beaten the boss of a stage (the first stage of the first dungeon
	/// unless told otherwise); the goal hands the adventure's totals to the result screen.
	static GV WonStage(DungeonList.dungeonID stage = DungeonList.dungeonID.STAGE_ID_D1S1, int hexValue = 1, bool final = false)
	{
		// Callers set further loot fields on the returned GV before going to the result screen.
		GV g = GlobatData.gv();
		g.selectedStage = stage;
		// The stage type comes from the dungeon table, so each stage is handled as its own type.
		g.stageType = DungeonList.getDungeon(stage).dungeonType;
		// The int is cast straight to HexValue: 1 by default, 16 for the fifth stage of the first
		// dungeon, 2 for the hidden stage.
		g.currentStageHexValue = (GlobatData.HexValue)hexValue;
		g.isFinalStage = final;
		return g;
	}

	/// <summary>
	/// Missing and inactive objects both count as not shown, so a test can ask about a panel that
	/// may not exist yet.
	/// </summary>
	static bool Active(string name) { GameObject g = GameObject.Find(name); return g != null && g.activeInHierarchy; }

	[Fact]
	public void BossWinSavesTheAdventureLoot()
	{
		NewPlayer();
		GV g = WonStage();
		g.adventure_Gold = 120; g.adventure_Shard = 7; g.adventure_Crystal_Red = 3;
		g.adventure_GogGift.Add(GodGift.GodGiftList.GOD_GIFT_GOD_GREEN);
		g.adventure_Rune.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
		Run("call GlobatData goToCombatResultScreen", "wait 1");
		Assert.Equal("CombatResult", Scene);
		// 420 is the adventure's 120 added to the 300 a new player already holds here; the lucky
		// chest test gets 325 from 25 the same way.
		Assert.Equal(420u, GlobatData.getGold());
		Assert.Equal(7u, GlobatData.getShard());
		Assert.Equal(3u, GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_RED));
		Assert.Equal(1, GlobatData.getGodGiftCount(GodGift.GodGiftList.GOD_GIFT_GOD_GREEN));
		// The value labels fill in over the result animation, so they are read only after the long
		// wait.
		Run("wait 20");
		Assert.Equal("120", Label("label_value_Gold"));
		Assert.Equal("7", Label("label_value_Shard"));
		Assert.Equal("R_RUNE_ATTACK_DMG_WP_DAGGER", Label("runeName"));
		Assert.True(Active("tapLayer"));
	}

	[Fact]
	public void ExpReachingTheThresholdLevelsUpAndWaitsForTheLevelUpWindow()
	{
		NewPlayer();
		WonStage().combatLootEXP = 50;  // with the stage's 50: exactly the 100 that level 1 needs
		Run("call GlobatData goToCombatResultScreen", "wait 8");
		// Reaching exactly the threshold counts: level 2, EXP back to 0, and the bar measured
		// against level 2's need.
		Assert.Equal(2f, GlobatData.playerLV());
		Assert.Equal(0, GlobatData.playerEXP());
		Assert.Equal("1 → 2", Label("label_value_Lv"));
		Assert.Equal("0/" + Player.getLevelUpExp(2), Label("label_value_Exp"));
		Assert.False(Active("tapLayer"));
		// The call clears the level-up pause directly, in place of closing the window; only then
		// does the tap layer come on.
		Run("call sceneCtl_combatResult clearLevelUpPause", "wait 3");
		Assert.True(Active("tapLayer"));
		Assert.Equal(2f, GlobatData.playerLV());
	}

	[Fact]
	public void AtTheLevelCapExpStopsOneBelowTheThreshold()
	{
		NewPlayer();
		int threshold = Player.getLevelUpExp(GlobatData.MAX_PLAYER_LEVEL);
		GlobatData.setPlayerLV(GlobatData.MAX_PLAYER_LEVEL);
		// With the stage's 50 EXP this would pass the threshold by 40, but at MAX_PLAYER_LEVEL the
		// EXP ends at threshold - 1 and the level stays.
		GlobatData.setPlayerEXP(threshold - 10);
		WonStage();
		Run("call GlobatData goToCombatResultScreen", "wait 8");
		Assert.Equal((float)GlobatData.MAX_PLAYER_LEVEL, GlobatData.playerLV());
		Assert.Equal(threshold - 1, GlobatData.playerEXP());
		Assert.True(Active("tapLayer"));
	}

	[Fact]
	public void ClearingTheFirstStageOpensTheNextAndTheTapReturnsToStageSelect()
	{
		NewPlayer();
		WonStage();
		Run("call GlobatData goToCombatResultScreen", "wait 8", "click tapLayer", "wait 5");
		// Progress is compared as a bit mask: clearing the first stage leaves 1 | 2 for the first
		// dungeon, and dungeon progress 1.
		Assert.Equal(1 | 2, GlobatData.getStageProgress("D1_Name"));
		Assert.Equal(1, GlobatData.getDungeonProgress());
		Assert.Equal("StageSelect", Scene);
		GameObject stage2 = GameObject.Find("Stage2");
		Assert.True(stage2.GetComponent<UIButton>().isEnabled);
		Assert.Equal("D1_S2_Name", stage2.transform.Find("Label_StageName").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TheLastStageOfADungeonOpensTheNextDungeon()
	{
		NewPlayer();
		// The final flag with HexValue 16 on the fifth stage moves dungeon progress to 2, marks
		// dungeon 2 as new and raises the explore rank by one.
		WonStage(DungeonList.dungeonID.STAGE_ID_D1S5, 16, true);
		int rank = GlobatData.getPlayerData(GlobatData.playerData.eEXPLORE_PLAYER_RANK);
		Run("call GlobatData goToCombatResultScreen", "wait 1");
		Assert.Equal(2, GlobatData.getDungeonProgress());
		Assert.Equal(2, GlobatData.gv().newDungeonAppear);
		Assert.Equal(rank + 1, GlobatData.getPlayerData(GlobatData.playerData.eEXPLORE_PLAYER_RANK));
		Assert.Equal(1 | 32, GlobatData.getStageProgress("D1_Name"));
	}

	[Fact]
	public void AHiddenStageIsSavedAsExplored()
	{
		NewPlayer();
		DungeonList.dungeonID hidden = DungeonList.getHiddenMapID("D3_Name", GlobatData.HiddenStageValue.H2);
		WonStage(hidden, 2);
		Run("call GlobatData goToCombatResultScreen", "wait 1");
		// The explored value saved, 2, matches the hexValue given to WonStage.
		Assert.Equal(2, GlobatData.getHiddenStageExplored(DungeonList.getDungeon(hidden).keyName));
	}

	[Fact]
	public void TheFifthStageOfATowerFloorMovesUpAFloorAndScores()
	{
		NewPlayer();
		// With the tower's current stage at 5, the win moves to floor 2 stage 1, scores 10 as both
		// current and high score, keeps the 2 save symbols and gives no EXP.
		GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 5);
		GV g = GlobatData.gv();
		g.stageType = DungeonList.stageType.STAGE_TYPE_ENDLESS_TOWER;
		g.isReturnFromEndlessTower = true;
		g.adventure_SaveSymbol = 2;
		Run("call GlobatData goToCombatResultScreen", "wait 8");
		Assert.Equal(2, GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR));
		Assert.Equal(1, GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE));
		Assert.Equal(10, GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE));
		Assert.Equal(10, GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE));
		Assert.Equal(2, GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL));
		Assert.Equal("2", Label("saveSymbolValueLabel"));
		Assert.Equal(0, GlobatData.playerEXP());
	}

	[Fact]
	public void ALuckyChestFightPaysItsOwnLootAndGoesBackToTheStore()
	{
		NewPlayer();
		GV g = GlobatData.gv();
		// With this flag the screen pays combatLootGold (25 on top of the 300 held), clears the
		// flag, and the tap leads to StoreList.
		g.isLuckyChestFight = true;
		g.combatLootGold = 25;
		Run("load CombatResult", "wait 8", "click tapLayer", "wait 3");
		Assert.Equal(325u, GlobatData.getGold());
		Assert.False(g.isLuckyChestFight);
		Assert.Equal("StoreList", Scene);
	}

	[Fact]
	public void NeverAskEndsTheRatingPromptAndLetsTheTapOn()
	{
		NewPlayer();
		// The prompt appears on some later result screen, so the test wins up to twelve times,
		// each with EXP zeroed so no level-up pauses the screen.
		GlobatData.setDungeonProgress(2);
		for (int i = 0; i < 12 && !Active("panel_rateGame"); i++)
		{
			WonStage().combatLootEXP = 0;
			GlobatData.setPlayerEXP(0);
			Run("call GlobatData goToCombatResultScreen", "wait 8");
		}
		Assert.True(Active("panel_rateGame"));
		Assert.False(Active("tapLayer"));
		Run("click btn_neverAsk", "wait 2");
		Assert.True(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.HAS_RATE_GAME));
		Assert.True(Active("tapLayer"));
	}

	[Fact]
	public void TheRemoveAdPurchaseStaysUnpaid()
	{
		NewPlayer();
		// Both guide bits are set before the win; with them set the remove-ad button is shown.
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP);
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.HAS_RATE_GAME);
		WonStage();
		Run("call GlobatData goToCombatResultScreen", "wait 8");
		Assert.True(Active("btn_removeAD"));
		Run("click btn_removeAD", "wait 1", "click tapLayer", "wait 3");
		// Tapping the button leaves AD_IS_REMOVED unset, and the tap still returns to StageSelect.
		Assert.False(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.AD_IS_REMOVED));
		Assert.Equal("StageSelect", Scene);
	}
}
