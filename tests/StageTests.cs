/*
 * Plays the stage select and the dungeon walk through host commands, and inspects GV (the shared
 * state from GlobatData.gv()) together with the saved resources. StageSelect sets up a new player
 * with chosen gold, gems and save changes. HiddenStageSelect builds on it for hidden stages, and
 * Explore1 enters the first stage with its nodes narrowed to chosen events. Exploration then moves
 * on through fixed waits and btn_no clicks that close each message in turn, and costs are checked
 * against the starting 300 gold.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// The stage select (choosing and paying for a stage, hidden stages, the endless tower) and the
/// dungeon exploration (its events, chests, the rat hunt, encounters, the end and the exit).
public class StageTests : GameTest
{
	/// <summary>
	/// GV is fetched again on each use, so it is always the one GlobatData currently returns.
	/// </summary>
	static GV G { get { return GlobatData.gv(); } }

	/// <summary>
	/// The controller is looked up on each use, so after a scene change it finds the new one, or
	/// null when none is loaded.
	/// </summary>
	static sceneCtl_dungeonExplore Explore { get { return Object.FindObjectOfType<sceneCtl_dungeonExplore>(); } }

	/// A new game at the stage select, after the save has been given what the test needs.
	void StageSelect(uint gold = 300, uint gems = 0, System.Action save = null)
	{
		NewPlayer();
		// save runs after gold and gems are set and before StageSelect loads, so the screen is
		// built from the changed save; a null save is skipped.
		GlobatData.setGold(gold);
		GlobatData.setGem(gems);
		save?.Invoke();
		Run("load StageSelect", "wait 2");
	}

	/// The stage select with the given gems, the given dungeon reached and chosen, and one of the
	/// five map shards of its fifth hidden stage found.
	void HiddenStageSelect(int dungeon, uint gems)
	{
		// The dungeon is recorded as both reached and last selected before the screen loads.
		StageSelect(gems: gems, save: () => { GlobatData.setDungeonProgress(dungeon); GlobatData.setLastSelectedRegion(dungeon);
			// H5 progress of 1 records one shard of five, which leaves four to buy; dungeon 3
			// gives the key D3_Name.
			GlobatData.setHiddenStageProgress("D" + dungeon + "_Name", GlobatData.HiddenStageValue.H5, 1); });
	}

	/// Into the first stage as a new player goes, with the stage's nodes and events narrowed to the
	/// given ones, past the start message.
	void Explore1(int combats, params EventList.EventID[] events)
	{
		StageSelect();
		// playExploreBGM starts the chosen stage; the other tests enter a stage the same way.
		Run("click D1", "wait 1", "click Stage1", "call sceneCtl_dungeonSelect playExploreBGM", "wait 2");
		// The stage's event list is replaced before sortExploreEvent, so the sort works only on
		// the given events.
		Explore.currentDungeon.eventList = events.Select(e => new EventList(e, 1)).ToList();
		// Asks for the given number of combats and one node per event; Explore1(0) with no events
		// leaves a walk with nothing on it.
		G.sortExploreEvent(combats, events.Length);
		// Four seconds in, btn_no closes the start message.
		Run("wait 4", "click btn_no");
	}

	/// Runs until the next event window has opened.
	void NextEvent() { Run("wait 14"); }

	// ---- the stage select ----

	[Fact]
	public void SelectingAStageShowsItsTripCostAndGoPaysItAndEntersTheDungeon()
	{
		// Progress 2 in D1 opens Stage2.
		StageSelect(save: () => GlobatData.setStageProgress("D1_Name", 2));
		Run("click D1", "wait 1", "click Stage2");
		Assert.Equal(DungeonList.dungeonID.STAGE_ID_D1S2, G.selectedStage);
		// Stage2's trip cost is 42, so going in leaves 300 - 42 = 258 gold.
		Assert.Equal("42", Label("label_tripCost"));
		Run("call sceneCtl_dungeonSelect playExploreBGM", "wait 2");
		Assert.Equal("Adventure", Scene);
		Assert.Equal(258u, GlobatData.getGold());
		Assert.Equal(DungeonList.dungeonID.STAGE_ID_D1S2, Explore.currentDungeon.ID);
		Assert.Equal("D1_S2_Name", Label("stageName"));
	}

	[Fact]
	public void GoWithTooLittleGoldAsksForGoldAndPaysNothing()
	{
		// 41 gold is one short of the 42 trip cost, so the gold offer is asked, nothing is paid
		// and the screen stays.
		StageSelect(gold: 41, save: () => GlobatData.setStageProgress("D1_Name", 2));
		Run("click D1", "wait 1", "click Stage2", "call sceneCtl_dungeonSelect playExploreBGM", "wait 2");
		Assert.Equal("IAP_Message_ExchangeGold", Ask());
		Assert.Equal(41u, GlobatData.getGold());
		Assert.Equal("StageSelect", Scene);
	}

	[Fact]
	public void ALockedStageCannotBeChosen()
	{
		StageSelect();
		Run("click D1", "wait 1", "click Stage2");
		// A new player has only Stage1 open, so clicking Stage2 leaves no stage selected.
		Assert.Equal(DungeonList.dungeonID.DUNGEON_ID_NONE, G.selectedStage);
	}

	[Fact]
	public void AHiddenStageMissingShardsAreBoughtWithAGemEach()
	{
		HiddenStageSelect(3, 10);
		Run("click D3", "wait 1", "click Hidden5");
		Assert.Equal("DS_ShortMapShardName:1/5", Label("Hidden5/Label_StageName/Label_MapSardName"));
		// Yes buys the four missing shards at a gem each (10 - 4 = 6 gems), and on entry the shard
		// count goes back to 0.
		Run("call sceneCtl_dungeonSelect playExploreBGM", "wait 1", "click btn_yes", "wait 2");
		Assert.Equal(6u, GlobatData.getGem());
		Assert.Equal(0, GlobatData.getHiddenStageProgress("D3_Name", GlobatData.HiddenStageValue.H5));
		Assert.Equal("Adventure", Scene);
		Assert.Equal(DungeonList.dungeonID.STAGE_ID_D3H5, Explore.currentDungeon.ID);
	}

	[Fact]
	public void AHiddenStageShardExchangeWithTooFewGemsAsksForGems()
	{
		HiddenStageSelect(3, 3);
		// With 3 gems the four missing shards cannot be bought, so the gems and the one shard are
		// kept and the screen stays.
		Run("click D3", "wait 1", "click Hidden5", "call sceneCtl_dungeonSelect playExploreBGM", "wait 1", "click btn_yes", "wait 2");
		Assert.Equal("IAP_Message_ExchangeDiamon", Ask());
		Assert.Equal(3u, GlobatData.getGem());
		Assert.Equal(1, GlobatData.getHiddenStageProgress("D3_Name", GlobatData.HiddenStageValue.H5));
		Assert.Equal("StageSelect", Scene);
	}

	[Fact]
	public void TheEndlessTowerGoStartsTheCurrentStageOfTheFloor()
	{
		StageSelect();
		Run("call panelEndlessTower displayEndlessTower", "click EndlessTowerHome", "wait 1",
			"call panelEndlessTower goBtnPress", "call sceneCtl_dungeonSelect playExploreBGM", "wait 2");
		Assert.Equal("Adventure", Scene);
		Assert.Equal(DungeonList.stageType.STAGE_TYPE_ENDLESS_TOWER, G.stageType);
		Assert.Equal(GlobatData.getDBEndlessTowerStageID(1), Explore.currentDungeon.endlessTowerStageID);
	}

	// ---- the exploration ----

	[Fact]
	public void ASellersYesPaysItsPriceAndHeals()
	{
		Explore1(0, EventList.EventID.EVENT_NPC_SELLER_001);
		// HP is lowered before the seller's event so that the heal can be seen.
		G.adventure_HP = 10;
		NextEvent();
		// btn_no closes the event message and opens the option window.
		Run("click btn_no", "wait 1");
		Assert.Equal("OPTION_YES", Label("label_option_name"));
		// After yes, 200 of the 300 gold is left, so the seller's price is 100, and HP goes back
		// to the player's maximum.
		Run("click btn_option01", "wait 1.5", "click btn_no", "wait 1");
		Assert.Equal(200u, GlobatData.getGold());
		Assert.Equal(GlobatData.playerHP(), G.adventure_HP);
		// isPause must be released once the event closes, or the walk would stay stopped.
		Assert.False(Explore.isPause);
	}

	[Fact]
	public void AChestGivesItsLootToTheAdventure()
	{
		Explore1(0, EventList.EventID.EVENT_TREASURE_CHEST_02);
		NextEvent();
		// enableResourceValueLabel shows the resourceValue label; the loot is then summed over
		// gold, shards and the six crystal colours.
		Run("click btn_no", "wait 0.5", "click btn_Chest", "wait 1", "call btn_chest_press enableResourceValueLabel", "wait 1.5");
		uint loot = G.adventure_Gold + G.adventure_Shard + G.adventure_Crystal_Red + G.adventure_Crystal_Green + G.adventure_Crystal_Blue
			+ G.adventure_Crystal_Yellow + G.adventure_Crystal_White + G.adventure_Crystal_Purple;
		// The label must read x followed by that sum, e.g. x35 for 30 gold and 5 shards.
		Assert.Equal("x" + loot, Label("resourceValue"));
		Assert.True(loot > 0);
		Run("click tapLayer", "wait 1");
		Assert.False(Explore.isPause);
	}

	[Fact]
	public void APotionOfASlotIsDrunkInTheDungeon()
	{
		NewPlayer();
		// Slot 1 is given a Heal_L before the stage is entered, so potionBtn01 has a potion to
		// offer.
		GlobatData.setCurrentPotion(1, Potion.PotionID.Heal_L);
		Run("load StageSelect", "wait 2", "click D1", "wait 1", "click Stage1", "call sceneCtl_dungeonSelect playExploreBGM", "wait 2", "wait 4", "click btn_no");
		G.adventure_HP = 10;
		// Clicking the slot opens the potion's description and pauses the walk.
		Run("click potionBtn01");
		Assert.Equal("POTION_Heal_L", Label("label_pdes_name"));
		Assert.True(Explore.isPause);
		Run("call potionPanel confirmToUsePotion", "wait 1");
		// Heal_L adds half the maximum HP, truncated: with a maximum of 100, 10 + 50 = 60.
		Assert.Equal(10 + (int)(GlobatData.playerHP() * 0.5f), G.adventure_HP);
		// Drinking the potion empties its slot.
		Assert.Equal(Potion.PotionID.None, GlobatData.getCurrentPotion(1));
		Assert.False(Explore.isPause);
	}

	[Fact]
	public void AnEncounterLoadsTheCombatScreenWithAMonsterOfTheDungeon()
	{
		// One combat node and no events, so the first thing met is a fight.
		Explore1(1);
		// The enemy IDs are read before the combat scene replaces the explore controller.
		List<Monster.MonsterList> enemies = Explore.currentDungeon.enemyList.Select(m => m.monster).ToList();
		Run("wait 18");
		Assert.Equal("CombatScreen", Scene);
		Assert.Contains(G.combatEnemy.ID, enemies);
		// The encounter is expected at the halfway point of the walk, 50%.
		Assert.Equal(50u, G.explorePercent);
	}

	[Fact]
	public void AWorldStoryEventGivesItsStory()
	{
		Explore1(0, EventList.EventID.EVENT_WORLD_STORY_GOD_02);
		NextEvent();
		// btn_storyClose closes the story window; giveWorldStory then records WS_GOD_002.
		Run("click btn_no", "wait 0.5", "click btn_storyClose", "call sceneCtl_dungeonExplore giveWorldStory", "wait 1");
		Assert.True(GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_GOD_002));
		Assert.False(Explore.isPause);
	}

	[Fact]
	public void TheExitConfirmLeavesTheDungeonWithoutTheLoot()
	{
		Explore1(0);
		// This gold counts as picked up on the way, before the exit.
		G.adventure_Gold = 50;
		Run("call sceneCtl_dungeonExplore displayExitConfirm");
		Assert.True(Explore.isPause);
		// The fade to StageSelect is started directly; leaving this way drops the 50 adventure
		// gold, and the saved gold stays 300.
		Run("call rootFadeControl setFadeToLevel 0 0.5 StageSelect", "wait 2");
		Assert.Equal("StageSelect", Scene);
		Assert.Equal(0u, G.adventure_Gold);
		Assert.Equal(300u, GlobatData.getGold());
	}

	[Fact]
	public void TheEndOfAStageWithAGoalGoesToItsSceneWithTheLoot()
	{
		// Dungeon 2 is reached with stage progress 4, so Stage3 is open; its end leads to the rune
		// temple scene.
		StageSelect(save: () => { GlobatData.setDungeonProgress(2); GlobatData.setLastSelectedRegion(2); GlobatData.setStageProgress("D2_Name", 4); });
		Run("click D2", "wait 1", "click Stage3", "call sceneCtl_dungeonSelect playExploreBGM", "wait 2");
		// No nodes at all, so after the start message the walk runs straight to its end.
		G.sortExploreEvent(0, 0);
		G.adventure_Gold = 70;
		// Start message, 25 seconds of walking, then the end message; the 70 adventure gold is
		// carried over as combatLootGold.
		Run("wait 4", "click btn_no", "wait 25", "click btn_no", "wait 2");
		Assert.Equal("SubScene_RuneTemple", Scene);
		Assert.Equal(70u, G.combatLootGold);
	}

	[Fact]
	public void TheRealityPoolHandsTheStagesExpToTheResultOnce()
	{
		HiddenStageSelect(9, 10);
		Run("click D9", "wait 1", "click Hidden5", "call sceneCtl_dungeonSelect playExploreBGM", "wait 1", "click btn_yes", "wait 2");
		G.sortExploreEvent(0, 0);
		Run("wait 4", "click btn_no", "wait 25", "click btn_no", "wait 2");
		Assert.Equal("scene_RealityPool", Scene);
		// goCombatResultScreen hands the stage's exp to combatLootEXP, checked against the exp in
		// the dungeon data for STAGE_ID_D9H5.
		Run("call sceneCtl_realityPool goCombatResultScreen");
		Assert.Equal((uint)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D9H5).exp, G.combatLootEXP);
	}

	[Fact]
	public void TheEndOfAStageFightsItsBoss()
	{
		Explore1(0);
		// With no nodes, the first stage reaches its end within 32 seconds and its boss, the giant
		// rat, is fought.
		Run("wait 32");
		Assert.Equal("CombatScreen", Scene);
		Assert.True(G.isBossFight);
		Assert.Equal(Monster.MonsterList.MON002_GIANT_RAT, G.combatEnemy.ID);
	}

	[Fact]
	public void TheRatHuntPaysByTheRatsShot()
	{
		HiddenStageSelect(4, 10);
		Run("click D4", "wait 1", "click Hidden5", "call sceneCtl_dungeonSelect playExploreBGM", "wait 1", "click btn_yes", "wait 2");
		G.sortExploreEvent(0, 0);
		// The btn_no clicks close the messages before the hunt begins.
		Run("wait 4", "click btn_no", "wait 3", "click btn_no", "wait 1.5", "click btn_no");
		// Fifty rounds, half a second apart, each click both rat clones by name.
		for (int i = 0; i < 50; i++) Run("wait 0.5", "click rathunt_rat01(Clone)", "click rathunt_rat02(Clone)");
		dungeonExplore_ratHuntPanel rats = Object.FindObjectOfType<dungeonExplore_ratHuntPanel>();
		Assert.True(rats.rat_score > 0);
		Run("wait 5", "click btn_no", "wait 1.5", "click btn_no", "wait 1", "click btn_option02", "wait 1.5", "click btn_no", "wait 1");
		// The gold paid is the rats shot times the trade cost, e.g. 12 rats at 10 each give 120.
		Assert.Equal((uint)(rats.rat_score * rats.rat_trade_cost), G.combatLootGold);
		Run("wait 2");
		Assert.Equal("CombatResult", Scene);
	}

	// ---- events that had no window (their choices never showed) ----

	[Fact]
	public void TheGoddessStatueHealsAndTheExplorationGoesOn()
	{
		Explore1(0, EventList.EventID.EVENT_HP_RECOVERY_01);
		G.adventure_HP = 10;
		NextEvent();
		Assert.Equal("evmsg_GoddessStatue", Label("eventWindow/label_message"));
		Run("click btn_no", "wait 1.5", "click btn_no", "wait 1");
		// The goddess statue adds 40% of the maximum HP, truncated, to the lowered 10.
		Assert.Equal(10 + (int)(GlobatData.playerHP() * 0.4f), G.adventure_HP);
		Assert.False(Explore.isPause);
	}

	[Fact]
	public void AMapShardEventShowsTheShardAndKeepsItForTheResult()
	{
		Explore1(0, EventList.EventID.EVENT_MAP_SHARD_01);
		NextEvent();
		Run("click btn_no", "wait 1");
		// The shard event is expected to leave two eventOptionPanel objects in the scene.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(eventOptionPanel)).Length);
		Run("click btn_yes", "wait 1");
		// The shard found is H1 of dungeon 3, kept in GV for the result.
		Assert.Equal(GlobatData.HiddenStageValue.H1, G.mapShardValue);
		Assert.Equal("D3_Name", G.mapShardDungeonKey);
		Assert.False(Explore.isPause);
	}

	[Fact]
	public void AMonsterEventOffersItsTwoChoicesAndSearchingPaysOrFights()
	{
		Explore1(0, EventList.EventID.EVENT_MON_SELECT_002);
		NextEvent();
		Run("click btn_no", "wait 0.5");
		// The option labels end in _OP01 and _OP02, the keys of the event's two choices.
		Assert.EndsWith("_OP01", GameObject.Find("btn_option01").GetComponentInChildren<UILabel>().text);
		Assert.EndsWith("_OP02", GameObject.Find("btn_option02").GetComponentInChildren<UILabel>().text);
		// Searching finds the monster's 50 gold or wakes it (the event's grey wolf) at random.
		Run("click btn_option01", "wait 1.5", "click btn_no", "wait 6");
		Assert.True(G.adventure_Gold == 50 || Scene == "CombatScreen" && G.combatEnemy.ID == Monster.MonsterList.MON009_GRAY_WOLF);
	}
}
