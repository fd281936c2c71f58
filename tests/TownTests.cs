/*
 * Drives each town scene through the script runner inherited from GameTest and checks the shared
 * GlobatData state, the on-screen labels and the current scene. Each test starts with NewPlayer,
 * adjusts the data it needs, opens a scene with Open, and then sends clicks, waits and direct
 * controller calls with Run. Waits cover each scene's animations before its tap layer answers.
 * Where a value must outlast a restart, the test calls Launch and checks the same value again.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using C = GlobatData.crystalType;
using R = Rune.RuneGameList;

/// The town services: rune shop and black market, forge and necromancer circle, rune temple,
/// mountain heart, reality pool and gold ability, each through its controller.
public class TownTests : GameTest
{
	/// <summary>
	/// The rune in the new player's skill slot 6, which btn_Skill6 selects and getPlayerSkill(6, 1)
	/// reads.
	/// </summary>
	const R Dagger = R.RUNE_ATTACK_DMG_WP_DAGGER;

	/// <summary>
	/// Loads the scene and waits a second so its controller is running before the next command.
	/// </summary>
	void Open(string scene) { Run("load " + scene, "wait 1"); }

	/// <summary>
	/// GameObject.Find returns only active objects, so a hidden panel counts as not shown.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void RuneShopSellsARuneForItsGoldPrice()
	{
		NewPlayer();
		Open("SubScene_RuneStore");
		Run("click btn_Recovery", "click RuneItem1", "call sceneCtl_RuneShop buyRune");
		// The reality pool test takes a new player's gold as 300, so this rune's price leaves 200.
		Assert.Equal(200u, GlobatData.getGold());
		Assert.True(GlobatData.checkHaveRuneGem(R.RUNE_RECOVERY_DIS_AD_MINOR));
		// The bought rune leaves the recovery stock, so only the herb rune remains in it.
		Assert.Equal(new[] { R.RUNE_HEAL_HEL_HERB }, GlobatData.gv().runeStoreRevovery);
		Assert.Equal("200", Label("label_playerGold"));
		// After Launch, the purchase must still be in the saved data.
		Launch();
		Assert.Equal(200u, GlobatData.getGold());
		Assert.True(GlobatData.checkHaveRuneGem(R.RUNE_RECOVERY_DIS_AD_MINOR));
	}

	[Fact]
	public void RuneShopRefusesTooLittleGoldAndAsksToBuyGold()
	{
		NewPlayer();
		// 99 gold is below the buffer rune's price, so buyRune takes no gold and gives no rune.
		GlobatData.setGold(99);
		Open("SubScene_RuneStore");
		Run("click btn_Buffer", "click RuneItem1", "call sceneCtl_RuneShop buyRune");
		Assert.Equal(99u, GlobatData.getGold());
		Assert.False(GlobatData.checkHaveRuneGem(R.RUNE_BUFFER_DIR_SK_HIDE));
		Assert.True(Shown("Panel_AskIAP(Clone)"));
		// A shortage of gold opens the purchase panel on page 1; the gem shortage in the temple
		// test opens page 0.
		Assert.Equal(1, GlobatData.gv().iapFirstPage);
	}

	[Fact]
	public void BlackMarketSellsOneRuneOfEachGroupOnce()
	{
		NewPlayer();
		// Returning from exploration on this stage makes the rune store stock its black-market
		// lists.
		GlobatData.gv().isReturnFromExplore = true;
		GlobatData.gv().selectedStage = DungeonList.dungeonID.STAGE_ID_D5H1;
		Open("SubScene_RuneStore");
		// Single fails unless the attack list holds exactly one rune.
		Assert.Contains(GlobatData.gv().runeStoreAttack.Single(), StoreList.Store_BlackMarket2_Attack);
		R rune = GlobatData.gv().runeStoreAttack[0];
		// Gold equal to the price makes the purchase leave exactly 0.
		GlobatData.setGold(Rune.getBaseRune(rune).ShopPrice);
		Run("click RuneItem1", "call sceneCtl_RuneShop buyRune");
		Assert.True(GlobatData.checkHaveRuneGem(rune));
		Assert.Equal(0u, GlobatData.getGold());
		// The bought rune is removed and not restocked, so the empty list shows noItemMessage.
		Assert.Empty(GlobatData.gv().runeStoreAttack);
		Assert.True(Shown("noItemMessage"));
	}

	[Fact]
	public void ForgeRaisesARuneOneToThreeLevelsThenGoesToTheResult()
	{
		NewPlayer();
		Open("Scene_RuneEnhanceForge");
		Run("click btn_Skill6", "call sceneCtl_runeForge pressConfirmYesButton");
		int lv = GlobatData.getRuneLv(Dagger);
		// The range 2 to 4 expects the dagger to start at level 1 and gain one to three levels.
		Assert.InRange(lv, 2, 4);
		// The effect's animation shows the result; the tap layer answers 4 s later.
		Run("wait 3", "call sceneCtl_runeForge enableResultLabel", "click tapLayer", "wait 1");
		// The first tap still leaves the player in the forge; only the second tap leads to the
		// result.
		Assert.Equal("Scene_RuneEnhanceForge", Scene);
		Run("wait 3.5", "click tapLayer", "wait 1.5");
		Assert.Equal("CombatResult", Scene);
		Launch();
		Assert.Equal(lv, GlobatData.getRuneLv(Dagger));
	}

	[Fact]
	public void ForgeStopsARuneAtLevelTwentyAndOffersNoRuneAtTheCap()
	{
		NewPlayer();
		GlobatData.setRuneLv(Dagger, 19);
		Open("Scene_RuneEnhanceForge");
		Run("click btn_Skill6", "call sceneCtl_runeForge pressConfirmYesButton");
		// From 19, any gain of one to three levels stops at 20.
		Assert.Equal(20, GlobatData.getRuneLv(Dagger));
		Open("Scene_RuneEnhanceForge");
		// At the cap the forge offers no rune, so the message key shows and the confirm button
		// stays hidden.
		Assert.Equal("UI_RuneForgeNoAnyRune", Label("label_confirmMessage"));
		Assert.False(Shown("btn_confirmYES"));
	}

	[Fact]
	public void NecromancerCircleDecomposesARuneIntoCrystalsAndShards()
	{
		NewPlayer();
		GlobatData.setRuneLv(Dagger, 4);
		GlobatData.setRuneCrystalPercentage(Dagger, C.CRYSTAL_RED, 40);
		// This flag turns the forge into the necromancer circle, which decomposes the rune.
		GlobatData.gv().isNecromancerCircle = true;
		Open("Scene_RuneEnhanceForge");
		Run("click btn_Skill6", "call sceneCtl_runeForge pressConfirmYesButton");
		Assert.False(GlobatData.checkHaveRuneGem(Dagger));
		// Decomposing also clears skill slot 6.
		Assert.Equal(R.RUNE_GEM_NONE, GlobatData.getPlayerSkill(6, 1));
		// Crystals: 50 to 150% of the red 40; shards: 50 to 150% of 2 + 3 + 4.
		uint red = GlobatData.gv().adventure_Crystal_Red, shard = GlobatData.gv().adventure_Shard;
		Assert.InRange(red, 20u, 60u);
		// 9 shards times 0.5 to 1.5 gives 4.5 to 13.5, so the bounds admit 4 through 13.
		Assert.InRange(shard, 4u, 13u);
		// Only red was given a share, so no green crystals come out.
		Assert.Equal(0u, GlobatData.gv().adventure_Crystal_Green);
		// The particles' callback lets the second tap layer answer 3 s later.
		Run("wait 7", "call sceneCtl_runeForge disableResourceParticle", "wait 3.5", "click tapLayer2", "wait 1.5");
		Assert.Equal("CombatResult", Scene);
		// The adventure amounts reach the player's totals only once the result scene is shown.
		Assert.Equal(red, GlobatData.getCrystal(C.CRYSTAL_RED));
		Assert.Equal(shard, GlobatData.getShard());
	}

	[Fact]
	public void TempleSavesTheChosenGodAndGivesItsCrystals()
	{
		NewPlayer();
		Open("SubScene_RuneTemple");
		// With no god chosen yet, the re-choose label is empty.
		Assert.Equal("", Label("reChooseLabel"));
		Run("click btn_God2", "wait 0.5", "call sceneCtl_runeTemple pressApplyBtn", "call sceneCtl_runeTemple pressConfirmYesButton");
		// God2 is the green god, and the god is stored as the crystal colour's number.
		Assert.Equal((int)C.CRYSTAL_GREEN, GlobatData.getPlayerGod());
		// The apply effect's animation calls on, then the tap layer leaves for the result.
		Run("call sceneCtl_runeTemple applyGodSelectEffect", "wait 1.1");
		// The green god gives 25 green crystals, counted both as adventure gain and as combat
		// loot.
		Assert.Equal(25u, GlobatData.gv().adventure_Crystal_Green);
		Assert.Equal(25u, GlobatData.gv().combatLoot_Crystal_Green);
		Run("call sceneCtl_runeTemple enableResourceValuePanel", "wait 2.1", "click tapLayer", "wait 1.5");
		Assert.Equal("CombatResult", Scene);
		Assert.Equal(25u, GlobatData.getCrystal(C.CRYSTAL_GREEN));
		Launch();
		Assert.Equal((int)C.CRYSTAL_GREEN, GlobatData.getPlayerGod());
	}

	[Fact]
	public void ChoosingAgainCostsAGemWithoutOneAsksToBuyGemsAndTheSummaryNamesTheGod()
	{
		NewPlayer();
		GlobatData.setPlayerGod((int)C.CRYSTAL_RED);
		Open("SubScene_RuneTemple");
		// Once a god is chosen, the re-choose label names it.
		Assert.Contains(Localization.Get("GOD_NAME_RED"), Label("reChooseLabel"));
		Run("call sceneCtl_runeTemple payDimon");
		Assert.True(Shown("Panel_AskIAP(Clone)"));
		// With no gems, payDimon opens the purchase panel on page 0.
		Assert.Equal(0, GlobatData.gv().iapFirstPage);
		GlobatData.setGem(2);
		Run("call sceneCtl_runeTemple payDimon");
		// One re-choice costs one gem, so 2 leaves 1.
		Assert.Equal(1u, GlobatData.getGem());
		Run("click btn_God3", "wait 0.5", "call sceneCtl_runeTemple pressConfirmYesButton");
		// God3 is the purple god.
		Assert.Equal((int)C.CRYSTAL_PURPLE, GlobatData.getPlayerGod());
		// The character summary reads the god number in the game's colour order.
		Open("CharacterSummary");
		Assert.Equal(Localization.Get("GOD_NAME_PURPLE"), Label("label_value_God"));
	}

	[Fact]
	public void MountainHeartAddsFivePercentOfTheChosenColour()
	{
		NewPlayer();
		GlobatData.setRuneCrystalPercentage(Dagger, C.CRYSTAL_GREEN, 20);
		GlobatData.setRuneCrystalPercentage(Dagger, C.CRYSTAL_RED, 30);
		Open("Scene_MountainHeart");
		Run("click btn_CRYSTAL_GREEN", "click btn_Skill6");
		// The label shows the share before the change; confirming adds 5, so 20 becomes 25.
		Assert.Equal("20%", Label("loot_ability_green"));
		Run("call sceneCtl_mountainHeart pressConfirmYesButton");
		Assert.Equal(25, GlobatData.getRuneCrystalPercentage(Dagger, C.CRYSTAL_GREEN));
		// Only the chosen colour changes, so red stays at 30.
		Assert.Equal(30, GlobatData.getRuneCrystalPercentage(Dagger, C.CRYSTAL_RED));
		Run("wait 3", "call sceneCtl_mountainHeart enableResultLabel", "wait 4.1", "click tapLayer", "wait 1.5");
		Assert.Equal("CombatResult", Scene);
		Launch();
		Assert.Equal(25, GlobatData.getRuneCrystalPercentage(Dagger, C.CRYSTAL_GREEN));
	}

	[Fact]
	public void MountainHeartStopsAHundredPercent()
	{
		NewPlayer();
		GlobatData.setRuneCrystalPercentage(Dagger, C.CRYSTAL_BLUE, 97);
		Open("Scene_MountainHeart");
		Run("click btn_CRYSTAL_BLUE", "click btn_Skill6", "call sceneCtl_mountainHeart pressConfirmYesButton");
		// 97 plus 5 would be 102, which is held at 100.
		Assert.Equal(100, GlobatData.getRuneCrystalPercentage(Dagger, C.CRYSTAL_BLUE));
	}

	[Fact]
	public void RealityPoolTakesTheGiftAndGivesItsRewardOnce()
	{
		NewPlayer();
		GlobatData.setPlayerGodGift(1, GodGift.GodGiftList.GOD_GIFT_EYE_EVIL);
		Open("scene_RealityPool");
		Run("click GodGift1", "call sceneCtl_realityPool pressConfirmYesButton");
		// Offering the gift empties its slot at once, before the animation runs.
		Assert.Equal(GodGift.GodGiftList.GOD_GIFT_NONE, GlobatData.getPlayerGodGift(1));
		Run("wait 16", "call sceneCtl_realityPool pressNext");
		uint gold = GlobatData.gv().adventure_Gold, shard = GlobatData.gv().adventure_Shard;
		// An eye gift gives 8 to 16 shards or 2000 to 4000 gold.
		Assert.True(shard >= 8 && shard <= 16 && gold == 0 || gold >= 2000 && gold <= 4000 && shard == 0);
		Run("call sceneCtl_realityPool goCombatResultScreen", "wait 1.5");
		Assert.Equal("CombatResult", Scene);
		// The new player's 300 gold plus any gold reward.
		Assert.Equal(300u + gold, GlobatData.getGold());
		Assert.Equal(shard, GlobatData.getShard());
	}

	[Fact]
	public void RealityPoolElderGiftRaisesTheLevelCapFirst()
	{
		NewPlayer();
		GlobatData.setPlayerGodGift(3, GodGift.GodGiftList.GOD_GIFT_ELDER);
		Open("scene_RealityPool");
		// GodGift1 is empty here, so the second click selects the elder gift in slot 3.
		Run("click GodGift1", "click GodGift3", "call sceneCtl_realityPool pressConfirmYesButton", "wait 16", "call sceneCtl_realityPool pressNext");
		// The elder gift raises the bonus level to 1 and shows the level-cap message.
		Assert.Equal(1f, GlobatData.getBounsLevel());
		Assert.Equal("evmsg_RealityPoolMaxLv", Label("label_confirmMessage"));
	}

	[Fact]
	public void GoldAbilityLevelCostsItsGoldAndRaisesItsValue()
	{
		NewPlayer();
		Open("Scene_GoldAbility");
		Run("call sceneCtl_goldAbility pressLevelUpBtn");
		// A new player's gold cannot pay for the red ability, so its level stays 0 and the
		// purchase panel opens.
		Assert.Equal(0, GlobatData.getGoldAbility(GlobatData.goldAbilityType.GA_RED));
		Assert.True(Shown("Panel_AskIAP(Clone)"));
		GlobatData.setGold(6000);
		Run("call sceneCtl_goldAbility pressLevelUpBtn", "wait 2.5");
		// The first level costs 1000 gold, so 6000 leaves 5000.
		Assert.Equal(5000u, GlobatData.getGold());
		Assert.Equal(1, GlobatData.getGoldAbility(GlobatData.goldAbilityType.GA_RED));
		// At level 1 the red ability's value is 0.3.
		Assert.Equal(0.3f, sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_RED));
		Launch();
		Assert.Equal(1, GlobatData.getGoldAbility(GlobatData.goldAbilityType.GA_RED));
	}

	[Fact]
	public void OldGodAbilityCostsGems()
	{
		NewPlayer();
		GlobatData.setGold(100000);
		GlobatData.setGem(1);
		Open("Scene_GoldAbility");
		// pressLeftBtn moves the selection to the old-god ability, which the assertions then
		// check.
		Run("call sceneCtl_goldAbility pressLeftBtn", "wait 1", "call sceneCtl_goldAbility pressLevelUpBtn");
		Assert.Equal(0u, GlobatData.getGem());
		// The old-god ability costs one gem and leaves the gold untouched.
		Assert.Equal(100000u, GlobatData.getGold());
		Assert.Equal(10f, sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_OLDGOD));
		Run("wait 2.5", "call sceneCtl_goldAbility pressLevelUpBtn");
		// With no gem left, the second press leaves the level at 1.
		Assert.Equal(1, GlobatData.getGoldAbility(GlobatData.goldAbilityType.GA_OLDGOD));
	}
}
