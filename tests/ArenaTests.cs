/*
 * Drives the bar, the arena and the endless tower through scripted scene commands, then checks the
 * saved game data and on-screen labels against fixed numbers. Each test starts a new game at the
 * stage select, often with set gold, and opens a sub-screen over it. Where a fight would decide
 * the outcome, the state that combat leaves is written into the data directly and the following
 * screens are run on it. Gold, gems, missions, arena records and tower values live in the shared
 * GlobatData, so each command sequence reads what the previous one left there.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using ET = GlobatData.endlessTowerDB;
using A = GlobatData.arenaData;

/// The bar (missions, whispers, the dice game, the endless tower's mission and chest), the arena
/// (entry, ladder preview, rank screen, leaderboard) and the endless tower's floors and mark point.
public class ArenaTests : GameTest
{
	/// A new game at the stage select.
	void AtStageSelect() { NewPlayer("load StageSelect", "wait 2"); }

	/// The bar opened from the endless tower's panel.
	void TowerBar() { Run("call panelEndlessTower goBar"); OpenOver("SubScene_Bar"); }

	/// A new game at the stage select with this much gold, a sub-screen opened over it as its buttons do.
	void Open(string subScene, uint gold = 300)
	{
		// The gold is set after the new game starts so that the game's starting amount is
		// replaced, and before the sub-screen opens so that the screen sees the set value.
		AtStageSelect();
		GlobatData.setGold(gold);
		OpenOver(subScene);
	}

	/// <summary>
	/// A buy prompt is how the game answers a purchase it cannot afford, so finding its panel
	/// stands for "refused for lack of gold or gems".
	/// </summary>
	static bool AskedToBuy() { return UnityEngine.Object.FindObjectOfType<askIAPPanel>() != null; }

	// ---- the bar ----

	[Fact]
	public void KeeperTalksAndAWhisperCostsTenGold()
	{
		// The default 300 gold makes the whisper's cost visible as 300 to 290.
		Open("SubScene_Bar");
		Run("call sceneCtl_Bar setBartenderMessage");
		Assert.StartsWith("Bar_Info_NPC0", Label("label_npc_title"));
		Assert.Equal(300u, GlobatData.getGold());
		Run("call sceneCtl_Bar displayWhisperDialog", "wait 1");
		Assert.Equal(290u, GlobatData.getGold());
		Assert.StartsWith("[000000]Bar_Rumor_Message", Label("label_rumor_message"));
		// The whisper button is expected to be disabled after one use.
		Assert.False(UnityEngine.Object.FindObjectOfType<sceneCtl_Bar>().btn_whisper.isEnabled);
	}

	[Fact]
	public void MissionIsTakenStartedAndCompletedForItsGold()
	{
		Open("SubScene_Bar");
		Run("call sceneCtl_Bar talkStart", "wait 1");
		// The mission is read after the keeper's first talk, so the reward and start message below
		// come from the mission that talk offered.
		Mission m = GlobatData.getGlobalMission();
		Assert.Equal("[000000]" + m.key_start_message + "[-]", Message());
		Run("click btn_no", "wait 1");
		// The reward in gold is the mission's level, cast to int for the text.
		Assert.EndsWith("Reward: " + (int)m.level + " gold[-]", Message());
		// Option 01 accepts the mission; the state must then read as ongoing.
		Run("click btn_option01", "wait 1", "click btn_no", "wait 1");
		Assert.Equal(Mission.MissionProgress.MP_ON_GOING, GlobatData.getGlobalMission().progress);
		Run("call sceneCtl_Bar talkStart", "wait 1");
		Assert.Equal("[000000]mission_ongoing_message[-]", Message());

		// The fight with the target monster marks it complete, as the combat does.
		GlobatData.changeGlobalMissionProgress(Mission.MissionProgress.MP_COMPLETE);
		// The bar is reopened so that it reads the completed state that was just written.
		OpenOver("SubScene_Bar");
		Assert.True(GameObject.Find("label_misionComplete") != null);
		Run("call sceneCtl_Bar talkStart", "wait 1", "click btn_no", "wait 1");
		// The completion pays exactly the mission's level in gold on top of the starting 300, and
		// counts one finished mission on the leaderboard.
		Assert.Equal(300u + (uint)m.level, GlobatData.getGold());
		Assert.Equal(1, GlobatData.getLeaderboardRecord(GameCenter.LeaderboardID.LID_MISSION_FINISH));
		Assert.Equal("[000000]Quest complete! Reward: [A00000]" + (int)m.level + "[-] gold[-]", Message());
		Run("click btn_no", "wait 1");
		Assert.Equal(Mission.MissionProgress.MP_NO_MISSION, GlobatData.getGlobalMission().progress);
	}

	[Fact]
	public void ChangingAMissionCostsAGemAndIsRefusedWithoutOne()
	{
		Open("SubScene_Bar");
		// Takes a mission first, so option 04 has an ongoing mission to replace.
		Run("call sceneCtl_Bar talkStart", "wait 1", "click btn_no", "wait 1", "click btn_option01", "wait 1", "click btn_no");
		Run("call sceneCtl_Bar talkStart", "wait 1", "click btn_option04", "wait 1");
		// With no gem, the change is refused with a buy prompt, and the mission stays ongoing.
		Assert.True(AskedToBuy());
		Assert.Equal(0u, GlobatData.getGem());
		Assert.Equal(Mission.MissionProgress.MP_ON_GOING, GlobatData.getGlobalMission().progress);

		GlobatData.setGem(1);
		// With one gem, the change spends it and resets the stored mission id to 0.
		Run("click btn_option04", "wait 1");
		Assert.Equal(0u, GlobatData.getGem());
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt(GlobatData.GLOBAL_MISSION_ID));
		Assert.Equal("[000000]mission_next_mission[-]", Message());
		Run("click btn_no", "wait 1");
		Assert.Equal(Mission.MissionProgress.MP_NO_MISSION, GlobatData.getGlobalMission().progress);
		Assert.Equal("[000000]" + GlobatData.getGlobalMission().key_start_message + "[-]", Message());
	}

	[Fact]
	public void DiceGameTakes500GoldAndPaysTheRewardOnExit()
	{
		Open("SubScene_Bar");
		// The starting 300 gold is below the 500 stake, so the game refuses and asks to buy.
		Run("call gamblePanel initGambleGame", "call gamblePanel gameStart");
		Assert.True(AskedToBuy());
		Assert.Equal(300u, GlobatData.getGold());

		GlobatData.setGold(800);
		Run("call gamblePanel gameStart");
		// 800 minus the 500 stake leaves 300, and the stake shows as the current reward.
		Assert.Equal(300u, GlobatData.getGold());
		Assert.Equal("500", Label("label_currentReward"));
		Run("call gamblePanel pressPowerBtn", "wait 3");
		int reward = int.Parse(Label("label_currentReward"));
		// After one roll the reward is expected to be 1000, 250 or 0, that is the 500 stake
		// doubled, halved or lost.
		Assert.Contains(reward, new[] { 1000, 250, 0 });
		Run("wait 3", "call gamblePanel exitGamble", "wait 1");
		// The reward is paid only on exit, so gold goes from 300 to 300 plus the reward.
		Assert.Equal(300u + (uint)reward, GlobatData.getGold());
	}

	[Fact]
	public void EndlessTowerMissionIsTakenAndItsChestOpened()
	{
		AtStageSelect();
		TowerBar();
		// The tower bar's rumour costs 100, unlike the regular bar's whisper at 10.
		Assert.Equal("100", Label("etRumorCostLabel"));
		Run("call sceneCtl_Bar talkStart", "wait 1", "click btn_no", "wait 1", "click btn_option01", "wait 1", "click btn_no");
		Mission m = GlobatData.getGlobalETMission();
		Assert.Equal(Mission.MissionProgress.MP_ON_GOING, m.progress);
		Assert.Equal(1, m.minFloor);
		// A new tower mission spans floors from 1 up to a top floor between 3 and 5 inclusive.
		Assert.InRange(m.maxFloor, 3, 5);

		// The mission's monsters beaten in the tower mark it complete, as the combat does.
		GlobatData.changeGlobalETMissionProgress(Mission.MissionProgress.MP_COMPLETE);
		TowerBar();
		Run("call sceneCtl_Bar talkStart", "wait 1", "click btn_no", "wait 1");
		Assert.Equal(Mission.MissionProgress.MP_NO_MISSION, GlobatData.getGlobalETMission().progress);
		Run("click btn_Chest", "wait 1", "call btn_chest_press enableResourceValueLabel", "wait 3.5");
		string got = Label("resourceValue");
		// A chest label of "x1" means a non-gold prize, so the icon must not be the gold sprite.
		// Any other label is "x" plus a gold amount, checked against the balance. For example,
		// "x25" needs gold to be 300 + 25 = 325. Substring(1) drops the "x".
		Assert.True(got == "x1" ? GameObject.Find("resourceIcon").GetComponent<UISprite>().spriteName != "res_gold" : GlobatData.getGold() == 300 + uint.Parse(got.Substring(1)));
		Run("click tapLayer", "wait 1");
		// Tapping the layer closes the chest panel, and the keeper moves on to the next tower
		// mission.
		Assert.True(UnityEngine.Object.FindObjectOfType<chestPanel>() == null);
		Assert.Equal("[000000]ETmission_next_mission[-]", Message());
	}

	[Fact]
	public void EndlessTowerMissionFailsWhenTheFloorLeavesItsRange()
	{
		AtStageSelect();
		TowerBar();
		Run("call sceneCtl_Bar talkStart", "wait 1", "click btn_no", "wait 1", "click btn_option01", "wait 1", "click btn_no");
		// Standing on the top floor of the range still counts as ongoing, so the range includes
		// maxFloor. One floor more fails the mission at once, with no screen involved.
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR, GlobatData.getGlobalETMission().maxFloor);
		Assert.Equal(Mission.MissionProgress.MP_ON_GOING, GlobatData.getGlobalETMission().progress);
		GlobatData.addEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR, 1);
		Assert.Equal(Mission.MissionProgress.MP_FAIL, GlobatData.getGlobalETMission().progress);
		TowerBar();
		Assert.True(GameObject.Find("label_endlessMisionFail") != null);
		// Talking after a failure reports it and clears the mission to none. Two more "no" clicks
		// bring a fresh mission's start message.
		Run("call sceneCtl_Bar talkStart", "wait 1");
		Assert.StartsWith("[000000]Quest failed: [A00000]", Message());
		Assert.Equal(Mission.MissionProgress.MP_NO_MISSION, GlobatData.getGlobalETMission().progress);
		Run("click btn_no", "wait 1", "click btn_no", "wait 1");
		Assert.Equal("[000000]" + GlobatData.getGlobalETMission().key_start_message + "[-]", Message());
	}

	// ---- the arena ----

	[Fact]
	public void ArenaEntryCosts500GoldAndIsRefusedWithLess()
	{
		// 499 is one gold short of the 500 entry fee: a buy prompt appears, nothing is charged and
		// no arena fight is flagged.
		Open("SubScene_Arena", 499);
		Run("call sceneCtl_Arena displayLadderArena", "call sceneCtl_Arena startArenaBattle", "wait 2");
		Assert.True(AskedToBuy());
		Assert.Equal(499u, GlobatData.getGold());
		Assert.False(GlobatData.gv().isArenaFight);

		GlobatData.setGold(800);
		// The confirm panel is closed first so that the death match can be chosen. 800 − 500
		// leaves 300, and the fight starts in combat at round 0 as a non-ladder arena fight.
		Run("call sceneCtl_Arena closeArenaConfirmPanel", "call sceneCtl_Arena displayDeathMatchArena", "call sceneCtl_Arena startArenaBattle", "wait 2");
		Assert.Equal(300u, GlobatData.getGold());
		Assert.Equal("CombatScreen", Scene);
		Assert.True(GlobatData.gv().isArenaFight);
		Assert.False(GlobatData.gv().isLadderFight);
		Assert.Equal(0, GlobatData.gv().arenaRound);
	}

	[Fact]
	public void LadderPreviewListsFiveMonstersAndSendsTheFirstToTheFight()
	{
		// Exactly 500 gold pays the entry down to 0.
		Open("SubScene_Arena", 500);
		Run("call sceneCtl_Arena displayLadderArena", "call sceneCtl_Arena startArenaBattle", "wait 2");
		Assert.Equal(0u, GlobatData.getGold());
		Assert.Equal("Scene_LadderArena", Scene);
		Assert.Equal(5, GlobatData.gv().ladderMonsterList.Count);
		Assert.Equal("Arena_Message_CurrentChallenge1", Label("label_round"));
		Monster first = GlobatData.gv().ladderMonsterList[0];
		Run("call sceneCtl_LadderPreview btnGO", "wait 2");
		Assert.Equal("CombatScreen", Scene);
		Assert.True(GlobatData.gv().isLadderFight);
		// The first monster of the preview's list of five must be the very object that the combat
		// fights.
		Assert.Same(first, GlobatData.gv().combatEnemy);
	}

	/// What the arena combat leaves after the player has won the ladder's first five rounds.
	static void WinFirstLadderTier()
	{
		// Both flags are set because the rank screen handles a ladder fight that is also an arena
		// fight. Round 5 is the number of wins recorded below.
		GlobatData.gv().isArenaFight = GlobatData.gv().isLadderFight = true;
		GlobatData.gv().arenaRound = 5;
		GlobatData.gv().arenaRank = 2;
		// The prize is paid into gold as combat would pay it; after the 500 entry, gold goes from
		// 0 to 160.
		GlobatData.gv().arenaGoldLoot = ArenaRank.getArenaLadderPrize(5);
		GlobatData.addGold(GlobatData.gv().arenaGoldLoot);
	}

	[Fact]
	public void RankScreenAddsTheWinToTheRecordsAndRanksUp()
	{
		Open("SubScene_Arena", 500);
		Run("call sceneCtl_Arena displayLadderArena", "call sceneCtl_Arena startArenaBattle", "wait 2");
		WinFirstLadderTier();
		Assert.Equal(160u, GlobatData.getGold());
		// Leaving the preview after a ladder run goes to the rank screen. Its leaderboard button
		// is absent until the screen's sequence ends.
		Run("load Scene_LadderArena", "wait 1", "call sceneCtl_LadderPreview btnExit", "wait 2");
		Assert.Equal("SubScene_ArenaRank", Scene);
		Assert.False(GameObject.Find("btn_leaderboard") != null);
		// The long wait lets the rank screen finish before the records are read; the high score
		// counts one run, while kills and gold take the run's 5 and 160.
		Run("wait 25");
		Assert.Equal(1, GlobatData.getArenaRecord(A.eARENA_LADDER_HIGH_SCORE));
		Assert.Equal(5, GlobatData.getArenaRecord(A.eARENA_LADDER_HIGH_KILL));
		Assert.Equal(160, GlobatData.getArenaRecord(A.eARENA_LADDER_HIGH_GOLD));
		Assert.Equal(5, GlobatData.getArenaRecord(A.eARENA_TOTAL_KILL));
		Assert.Equal(160, GlobatData.getArenaRecord(A.eARENA_TOTAL_GOLD));
		// Five wins: rank 0 needs 1, rank 1 needs 3 more, and 1 is left toward rank 2's 10.
		Assert.Equal(2, GlobatData.getArenaRecord(A.eARENA_PLAYER_RANK));
		Assert.Equal(1, GlobatData.getArenaRecord(A.eARENA_PLAYER_RANK_EXP));
		Assert.Equal("1/10", Label("label_next_rank_exp"));
		// These prize labels reflect the new rank 2 that the five wins reached.
		Assert.Equal("Prize: 220", Label("label_ladderPrize"));
		Assert.Equal("Next rank: 240", Label("label_ladderPrizeNext"));
		Assert.Equal("Prize: 55", Label("label_deathMatchPrize"));
		Assert.True(GameObject.Find("btn_leaderboard") != null);
		Run("click tapLayer", "wait 1.5");
		Assert.Equal("SubScene_Arena", Scene);
	}

	[Fact]
	public void LeaderboardButtonIsAnsweredNotSignedIn()
	{
		Open("SubScene_Arena", 500);
		Run("load SubScene_ArenaRank", "wait 1");
		// The Debug.Log shown writes through Console, so redirecting Console.Out captures the
		// game's sign-in log. The finally block restores the writer even if a command throws, so
		// later output is not lost.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Run("click btn_leaderboard", "wait 0.5"); }
		finally { Console.SetOut(console); }
		Assert.Contains("[GC] Authenticate : False", log.ToString());
		// Sign-in fails, so the game centre stays uninitialised. The button is disabled for about
		// a second and then enabled again.
		Assert.False(GlobatData.gv().gGCIsInit);
		Assert.False(GameObject.Find("btn_leaderboard").GetComponent<UIButton>().isEnabled);
		Run("wait 1");
		Assert.True(GameObject.Find("btn_leaderboard").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void PrizesStepUpEveryFiveRoundsFromTheRankAndStopAtTheLast()
	{
		// Only the prize tables are checked, so launching without a new game is enough.
		Launch();
		GlobatData.setArenaRecord(A.eARENA_PLAYER_RANK, 3);
		// At rank 3, round 5 pays 240 and round 11 pays 280, and the death match at round 10 pays
		// 65. The next rank needs 20 wins.
		Assert.Equal(240, ArenaRank.getArenaLadderPrize(5));
		Assert.Equal(280, ArenaRank.getArenaLadderPrize(11));
		Assert.Equal(65, ArenaRank.getArenaDeathMatchPrize(10));
		Assert.Equal(20, ArenaRank.getNextRankEXP());
		// At rank 50 the prizes are checked at round 20. At rank 51 no next-rank requirement is
		// left, so it reads 0.
		GlobatData.setArenaRecord(A.eARENA_PLAYER_RANK, 50);
		Assert.Equal(6200, ArenaRank.getArenaLadderPrize(20));
		Assert.Equal(1550, ArenaRank.getArenaDeathMatchPrize(20));
		GlobatData.setArenaRecord(A.eARENA_PLAYER_RANK, 51);
		Assert.Equal(0, ArenaRank.getNextRankEXP());
	}

	[Fact]
	public void RankScreenShowsTheEmblemOfTheWinsTheRankTook()
	{
		Open("SubScene_Arena");
		// The rank is written before the rank screen loads, so that the screen builds its emblem
		// from rank 14.
		GlobatData.setArenaRecord(A.eARENA_PLAYER_RANK, 14);
		Run("load SubScene_ArenaRank", "wait 1");
		// Rank 14 is reached with the 250 wins that rank 13 asks for.
		Assert.Equal(250, ArenaRank.RankRequireWinArray[13]);
		// The sprite name is compared exactly as the game's atlas names it.
		Assert.Equal("250勝徽章", UnityEngine.Object.FindObjectOfType<sceneCtl_Rank>().rankEmblemSprite.spriteName);
	}

	[Fact]
	public void LadderFightWonThroughTheCombatIsRankedOnLeaving()
	{
		Open("SubScene_Arena", 500);
		Run("call sceneCtl_Arena displayLadderArena", "call sceneCtl_Arena startArenaBattle", "wait 2");
		// The first ladder monster is a rat that never dodges, blocks nor hits critically.
		Monster rat = Monster.getMonsterByID(Monster.MonsterList.MON001_RAT, true);
		// Zeroing dodge, blocking and critical means that the round cannot be lost or stretched by
		// chance.
		rat.dodge = rat.blocking = rat.critical = 0;
		GlobatData.gv().ladderMonsterList[0] = rat;
		Monster next = GlobatData.gv().ladderMonsterList[1];
		Run("call sceneCtl_LadderPreview btnGO", "wait 4");
		// Skill 6 is cast at most ten times, one second apart, until the round counter leaves 0.
		// The bound ends a run that never wins, and the assert below then reports it.
		for (int i = 0; i < 10 && GlobatData.gv().arenaRound == 0; i++) { Cast(6); Run("wait 1"); }
		Assert.Equal(1, GlobatData.gv().arenaRound);
		Run("wait 5");
		// After the win, the combat moves on to the ladder's second monster, taken before the
		// fight began.
		Assert.Same(next, GlobatData.gv().combatEnemy);
		// Exiting mid-ladder still leads to the rank screen. The single kill counts as one win,
		// which is enough for rank 1.
		Run("call combatScreen_exitConfirm exitCombat", "wait 25");
		Assert.Equal("SubScene_ArenaRank", Scene);
		Assert.Equal(1, GlobatData.getArenaRecord(A.eARENA_LADDER_HIGH_KILL));
		Assert.Equal(1, GlobatData.getArenaRecord(A.eARENA_TOTAL_KILL));
		Assert.Equal(1, GlobatData.getArenaRecord(A.eARENA_PLAYER_RANK));
		Assert.Equal("Prize: 200", Label("label_ladderPrize"));
	}

	// ---- the endless tower ----

	[Fact]
	public void EndlessTowerFloorWonRaisesTheFloorAndTheScore()
	{
		AtStageSelect();
		// Stage 5 is set because the outcome below treats it as the last stage of floor 1.
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_STAGE, 5);
		// The tower's boss beaten on the last stage of floor 1, as the combat leaves it.
		GlobatData.gv().isBossFight = true;
		GlobatData.gv().isReturnFromEndlessTower = true;
		GlobatData.gv().stageType = DungeonList.stageType.STAGE_TYPE_ENDLESS_TOWER;
		Run("load CombatResult", "wait 2");
		// Winning the boss moves to floor 2, stage 1, and adds 10 to both the current and the high
		// score.
		Assert.Equal(2, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR));
		Assert.Equal(1, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_STAGE));
		Assert.Equal(10, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_SCORE));
		Assert.Equal(10, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_HIGH_SCORE));
	}

	[Fact]
	public void MarkPointIsSavedForASymbolAndReturnedTo()
	{
		AtStageSelect();
		// Symbol count 2 and floor 3 are set. Marking stores floor 3 as the respawn floor and
		// spends one symbol, leaving 1.
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_SAVE_SYMBOL, 2);
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR, 3);
		Run("call panelEndlessTower displaySavePanel", "call panelEndlessTower displayMarkConfirm", "call panelEndlessTower pressYesBtn", "wait 1");
		Assert.Equal(3, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_RESPAWN_FLOOR));
		Assert.Equal(1, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_SAVE_SYMBOL));

		// From floor 6 stage 4, returning to the mark lands on floor 3 stage 1. It also clears the
		// respawn floor and the remaining symbol to 0.
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR, 6);
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_STAGE, 4);
		Run("call panelEndlessTower displaySavePanel", "call panelEndlessTower displayReturnConfirm", "call panelEndlessTower pressYesBtn", "wait 3");
		Assert.Equal(3, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR));
		Assert.Equal(1, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_STAGE));
		Assert.Equal(0, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_RESPAWN_FLOOR));
		Assert.Equal(0, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_SAVE_SYMBOL));
	}

	[Fact]
	public void DyingInTheTowerReturnsToTheMarkOnTheNextLaunch()
	{
		AtStageSelect();
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR, 7);
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_RESPAWN_FLOOR, 4);
		GlobatData.setEndlessTowerDB(ET.ENDLESS_TOWER_NEAR_DEAD, 1);
		// The second start plays the next launch. Near-dead 1 with respawn floor 4 sends floor 7
		// back to 4, and both flags are cleared to 0.
		AtStageSelect();
		Assert.Equal(4, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_CURRENT_FLOOR));
		Assert.Equal(0, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_RESPAWN_FLOOR));
		Assert.Equal(0, GlobatData.getEndlessTowerDB(ET.ENDLESS_TOWER_NEAR_DEAD));
	}
}
