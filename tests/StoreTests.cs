/*
 * Drives the store and its sub-scenes (lucky chest, potion maker, IAP, map shop and skins) from a
 * new player whose gold, gems and shards are set by Store, and checks what each purchase takes and
 * gives. Costs are read off the saved totals: the chest takes 500 gold, a weak potion 300 gold and
 * 100 red crystals, a normal map 10 shards and a rare map 1 gem. In these tests a money purchase
 * goes through only after Unibiller.SetPurchaseSucceeds(true).
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The store: lucky chest, potions, gem purchases and exchanges, maps and skins, from the main menu on.
public class StoreTests : GameTest
{
	/// Launches a new game into the store with the given resources.
	void Store(uint gold = 300, uint gems = 0, uint shards = 0)
	{
		NewPlayer("load StoreList", "wait 1");
		// The resources are set after the store has loaded, so they replace the new player's
		// starting 300 gold.
		GlobatData.setGold(gold);
		GlobatData.setGem(gems);
		GlobatData.setShard(shards);
	}

	/// <summary>
	/// Calls Host.Click the given number of times, with no wait between taps.
	/// </summary>
	static void Click(string name, int times) { for (int i = 0; i < times; i++) Host.Click(name); }

	/// <summary>
	/// Adds gold, shards and the six crystal colours (indices 0 to 5 cast to crystalType), so a
	/// chest's payout can be measured whatever kind it gives.
	/// </summary>
	static uint Resources() { return GlobatData.getGold() + GlobatData.getShard() + (uint)Enumerable.Range(0, 6).Sum(c => GlobatData.getCrystal((GlobatData.crystalType)c)); }

	[Fact]
	public void LuckyChestCosts500GoldAndPaysItsLoot()
	{
		Store(gold: 1000);
		Run("call sceneCtl_StoreList buyChest", "call sceneCtl_StoreList buyChestConfirm", "wait 1");
		// The chest costs 500, so 1000 gold leaves 500; the exit stays disabled while the chest
		// panel is open.
		Assert.Equal(500u, GlobatData.getGold());
		Assert.Equal(Chest.chestType.chestType_LuckyChest, Object.FindObjectOfType<chestPanel>().chestID);
		Assert.False(Object.FindObjectOfType<sceneCtl_StoreList>().btn_exit.isEnabled);
		uint before = Resources();
		Run("click btn_Chest", "wait 1", "call btn_chest_press enableResourceValueLabel", "wait 3.5");
		// The label reads x and the amount; Substring(1) drops the x, and the totals must grow by
		// exactly that amount.
		Assert.Equal(before + uint.Parse(Label("resourceValue").Substring(1)), Resources());
		Run("click tapLayer", "wait 1");
		// Tapping the layer closes the chest panel and enables the exit button again.
		Assert.True(Object.FindObjectOfType<chestPanel>() == null);
		Assert.True(Object.FindObjectOfType<sceneCtl_StoreList>().btn_exit.isEnabled);
	}

	[Fact]
	public void LuckyChestMimicWonPaysTheMimicsGoldAndShards()
	{
		Store(gold: 1000);
		// The mimic copies the player's dodge and block, so at -100 it takes every hit; the level-20
		// dagger fells it at once.
		GlobatData.setBounsAbility(GlobatData.characterAbility.CH_ABILITY_DODGE, -100);
		GlobatData.setBounsAbility(GlobatData.characterAbility.CH_ABILITY_BLOCK, -100);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, 20);
		// With TEST_FLAG_CHEST_MIMIC_FIGHT set, setMimicImage leads to a fight with a mimic, which
		// is checked next.
		GlobatData.gv().TEST_FLAG_CHEST_MIMIC_FIGHT = true;
		Run("call sceneCtl_StoreList buyChest", "call sceneCtl_StoreList buyChestConfirm", "wait 1", "click btn_Chest", "wait 1",
			"call btn_chest_press setMimicImage", "wait 5");
		Monster mimic = GlobatData.gv().combatEnemy;
		Assert.Contains("MIMIC", mimic.ID.ToString());
		// The mimic's gold and shards are both nonzero, so the payout can be seen.
		Assert.True(mimic.gold > 0 && mimic.shard > 0);
		Cast(6);
		Run("wait 32");
		Assert.Equal("CombatResult", Scene);
		Assert.Equal(mimic.gold.ToString(), Label("label_value_Gold"));
		Assert.Equal(mimic.shard.ToString(), Label("label_value_Shard"));
		// The 500 left after the chest, plus the mimic's gold; shards start at 0, so their total
		// equals the mimic's shards.
		Assert.Equal(500u + mimic.gold, GlobatData.getGold());
		Assert.Equal(mimic.shard, GlobatData.getShard());
	}

	[Fact]
	public void LuckyChestIsRefusedBelow500Gold()
	{
		// 499 is one short of 500: no gold is taken, no chest panel opens, and the gold offer is
		// asked.
		Store(gold: 499);
		Run("call sceneCtl_StoreList buyChest", "call sceneCtl_StoreList buyChestConfirm", "wait 1");
		Assert.Equal(499u, GlobatData.getGold());
		Assert.True(Object.FindObjectOfType<chestPanel>() == null);
		Assert.Equal(Localization.Get("IAP_Message_ExchangeGold"), Ask());
	}

	/// Opens the potion maker for a weak potion and puts 100 red crystals in, one tap each.
	void WeakPotionWithCrystals()
	{
		Run("call sceneCtl_StoreList displayPotionMakeUI", "wait 1", "call sceneCtl_MakePotion displayWeakPotionMakePanel", "wait 1");
		Click("btn_CRYSTAL_RED", 100);
	}

	[Fact]
	public void WeakPotionIsMadeFromCrystalsAndGoldIntoTheFirstFreeSlot()
	{
		Store(gold: 400);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, 150);
		Run("call sceneCtl_StoreList displayPotionMakeUI", "wait 1", "call sceneCtl_MakePotion displayWeakPotionMakePanel", "wait 1");
		// 99 crystals is one short, so making does nothing: gold stays 400 and slot 1 stays empty.
		Click("btn_CRYSTAL_RED", 99);
		Run("click runeBtn", "wait 12");
		Assert.Equal(400u, GlobatData.getGold());
		Assert.Equal(Potion.PotionID.None, GlobatData.getCurrentPotion(1));
		// The 100th crystal completes the recipe: 400 - 300 = 100 gold, 150 - 100 = 50 crystals, a
		// potion ending _L in slot 1, and slot 2 still free.
		Run("click btn_CRYSTAL_RED", "click runeBtn", "wait 12");
		Assert.Equal(100u, GlobatData.getGold());
		Assert.Equal(50u, GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_RED));
		Assert.EndsWith("_L", GlobatData.getCurrentPotion(1).ToString());
		Assert.Equal(Potion.PotionID.None, GlobatData.getCurrentPotion(2));
	}

	[Fact]
	public void PotionNeedsItsGold()
	{
		Store(gold: 299);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, 100);
		WeakPotionWithCrystals();
		// 299 gold is one short of 300, so neither the gold nor the 100 crystals are taken, and
		// the gold offer is asked.
		Run("click runeBtn", "wait 12");
		Assert.Equal(299u, GlobatData.getGold());
		Assert.Equal(100u, GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_RED));
		Assert.Equal(Potion.PotionID.None, GlobatData.getCurrentPotion(1));
		Assert.Equal(Localization.Get("IAP_Message_ExchangeGold"), Ask());
	}

	[Fact]
	public void WithBothSlotsFullTheNewPotionReplacesTheChosenSlotOrIsLeft()
	{
		Store(gold: 600);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, 200);
		GlobatData.setCurrentPotion(1, Potion.PotionID.Heal_S);
		GlobatData.setCurrentPotion(2, Potion.PotionID.Life_S);
		WeakPotionWithCrystals();
		// With both slots full, replaceSlot02Potion puts the new potion in slot 2 while slot 1
		// keeps Heal_S.
		Run("click runeBtn", "wait 12", "call sceneCtl_MakePotion replaceSlot02Potion");
		Assert.Equal(Potion.PotionID.Heal_S, GlobatData.getCurrentPotion(1));
		Potion.PotionID made = GlobatData.getCurrentPotion(2);
		Assert.EndsWith("_L", made.ToString());
		Click("btn_CRYSTAL_RED", 100);
		// dontReplace keeps both slots as they were, yet gold ends at 0, so this potion's 300 was
		// paid too: 600 - 300 - 300 = 0.
		Run("click runeBtn", "wait 12", "call sceneCtl_MakePotion dontReplace", "call sceneCtl_MakePotion dismissConfirmWindow");
		Assert.Equal(Potion.PotionID.Heal_S, GlobatData.getCurrentPotion(1));
		Assert.Equal(made, GlobatData.getCurrentPotion(2));
		Assert.Equal(0u, GlobatData.getGold());
	}

	[Fact]
	public void GoldAndShardsAreBoughtWithGemsAtTheButtonsRates()
	{
		Store(gems: 30);
		OpenOver("SubScene_IAP");
		// btn_Gold02 trades 20 gems for 25000 gold: 30 - 20 = 10 gems and 300 + 25000 = 25300
		// gold.
		Run("call sceneCtl_IAP showGoldMenu", "wait 0.1", "click btn_Gold02", "call sceneCtl_IAP giveResource");
		Assert.Equal(10u, GlobatData.getGem());
		Assert.Equal(25300u, GlobatData.getGold());
		// A second press with only 10 gems left is refused and nothing changes.
		Run("click btn_Gold02", "call sceneCtl_IAP giveResource");
		Assert.Equal(10u, GlobatData.getGem());
		// btn_Shard01 trades 5 gems for 50 shards.
		Run("call sceneCtl_IAP showShardMenu", "wait 0.1", "click btn_Shard01", "call sceneCtl_IAP giveResource");
		Assert.Equal(5u, GlobatData.getGem());
		Assert.Equal(50u, GlobatData.getShard());
	}

	[Fact]
	public void GemPurchaseAnsweredUnpaidGivesNoGems()
	{
		Store();
		// Without SetPurchaseSucceeds the purchase is answered unpaid: no gems arrive and the
		// loading panel is hidden again.
		Run("call sceneCtl_StoreList pressIAPButton");
		OpenOver("SubScene_IAP");
		Run("click btn_Gem02", "wait 1");
		Assert.Equal(0u, GlobatData.getGem());
		Assert.False(Object.FindObjectOfType<sceneCtl_IAP>().loadingPanel.gameObject.activeSelf);
	}

	[Fact]
	public void GemPurchaseThatSucceedsAddsTheButtonsGems()
	{
		Store();
		OpenOver("SubScene_IAP");
		Unibiller.SetPurchaseSucceeds(true);
		Run("click btn_Gem02", "wait 1");
		// btn_Gem02 gives 60 gems once the purchase succeeds.
		Assert.Equal(60u, GlobatData.getGem());
	}

	[Fact]
	public void NormalMapCosts10ShardsAndIsEnteredOnce()
	{
		Store(shards: 25);
		OpenOver("SubScene_BuyMap");
		// A normal map takes 10 of the 25 shards and is kept in the purchase list; its stage ID is
		// 1001.
		Run("call sceneCtl_BuyMap displayNormalMap", "click btn_yes", "wait 8");
		Assert.Equal(15u, GlobatData.getShard());
		Assert.Single(GlobatData.getPurchaseMapArray());
		Assert.Equal(1001, (int)GlobatData.gv().selectedStage);
		// Starting the exploration uses up the map, which leaves the list empty.
		Run("call sceneCtl_BuyMap startExlore", "wait 3");
		Assert.Equal("Adventure", Scene);
		Assert.Empty(GlobatData.getPurchaseMapArray());
	}

	[Fact]
	public void RareMapNeedsAGem()
	{
		Store();
		OpenOver("SubScene_BuyMap");
		// With no gems nothing is bought and the gem offer is asked; once one gem is given, yes
		// buys the map and leaves 0.
		Run("call sceneCtl_BuyMap displayRareMap", "click btn_yes", "wait 1");
		Assert.Empty(GlobatData.getPurchaseMapArray());
		Assert.Equal(Localization.Get("IAP_Message_ExchangeDiamon"), Ask());
		GlobatData.setGem(1);
		Run("click btn_yes", "wait 1");
		Assert.Equal(0u, GlobatData.getGem());
		Assert.Single(GlobatData.getPurchaseMapArray());
	}

	[Fact]
	public void NoMapIsSoldWhenTenAreKept()
	{
		Store(gems: 5, shards: 100);
		// Ten kept maps fill the list, so neither map is sold, nothing is taken and the map-full
		// message shows.
		for (int i = 0; i < 10; i++) GlobatData.givePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_01);
		OpenOver("SubScene_BuyMap");
		Run("call sceneCtl_BuyMap displayNormalMap", "click btn_yes", "call sceneCtl_BuyMap displayRareMap", "click btn_yes", "wait 1");
		Assert.Equal(10, GlobatData.getPurchaseMapArray().Length);
		Assert.Equal(100u, GlobatData.getShard());
		Assert.Equal(5u, GlobatData.getGem());
		Assert.True(Object.FindObjectOfType<sceneCtl_BuyMap>().label_mapFull_message.activeSelf);
	}

	[Fact]
	public void SkinBoughtWithGemsIsAppliedAndOneNotOwnedIsNot()
	{
		Store(gems: 150);
		OpenOver("SubScene_Skin");
		// With only the original skin owned, clicking the compass keeps SKIN_ORIGINAL.
		Run("click Sprite_Compass");
		Assert.Equal(GlobatData.skinType.SKIN_ORIGINAL, GlobatData.getSkinSetingDB(GlobatData.skinableUIType.UI_COMPASS));
		// This click buys nothing: the feather skin is not recorded as purchased and gold stays
		// 300.
		Run("click btn_FeatherCompass", "wait 1");
		Assert.False(IAPManager.chkIsPurchase("com.melvivio.runerebirth.compass08"));
		Assert.Equal(300u, GlobatData.getGold());
		// Starlight costs 100 gems (150 - 100 = 50); it is recorded as purchased and its buy
		// button is disabled.
		Run("click btn_StarlightCompass", "wait 1");
		Assert.Equal(50u, GlobatData.getGem());
		Assert.True(IAPManager.chkIsPurchase("com.melvivio.runerebirth.compass07"));
		Assert.False(Object.FindObjectOfType<sceneCtl_Skin>().diamond_button_array[0].GetComponent<UIButton>().isEnabled);
		// Now that it is owned, clicking the compass applies SKIN_STARLIGHT.
		Run("click Sprite_Compass");
		Assert.Equal(GlobatData.skinType.SKIN_STARLIGHT, GlobatData.getSkinSetingDB(GlobatData.skinableUIType.UI_COMPASS));
	}

	[Fact]
	public void SkinSoldForMoneyStaysLockedAndRestoreFindsNothing()
	{
		Store();
		OpenOver("SubScene_Skin");
		// The blade skin is sold for money and no purchase succeeds, so restore finds nothing, the
		// compass stays original and the loading panel is hidden.
		Run("click btn_BladeCompass", "wait 1", "call sceneCtl_Skin restorePurchase", "wait 1", "click Sprite_Compass");
		Assert.False(IAPManager.chkIsPurchase("com.melvivio.runerebirth.compass01"));
		Assert.Equal(GlobatData.skinType.SKIN_ORIGINAL, GlobatData.getSkinSetingDB(GlobatData.skinableUIType.UI_COMPASS));
		Assert.False(Object.FindObjectOfType<sceneCtl_Skin>().loadingPanel.gameObject.activeSelf);
	}

	[Fact]
	public void GlorySetIsAppliedOnlyAfterItsPurchase()
	{
		Store();
		OpenOver("SubScene_Skin");
		// Two nextPage calls reach the Glory set; with no purchase, useSetGlory changes neither
		// the sigil nor the compass.
		Run("call setController nextPage", "call setController nextPage", "call setController useSetGlory", "wait 1");
		Assert.Equal(GlobatData.sigilType.SIGIL_ORIGINAL, GlobatData.getSigilSetingDB());
		Assert.Equal(GlobatData.skinType.SKIN_ORIGINAL, GlobatData.getSkinSetingDB(GlobatData.skinableUIType.UI_COMPASS));
		Unibiller.SetPurchaseSucceeds(true);
		// Once the purchase succeeds, the same call records it and applies both the Glory sigil
		// and the Glory compass skin.
		Run("call setController useSetGlory", "wait 1");
		Assert.True(IAPManager.chkIsPurchase("com.melvivio.runerebirth.acc01"));
		Assert.Equal(GlobatData.sigilType.SIGIL_GLORY, GlobatData.getSigilSetingDB());
		Assert.Equal(GlobatData.skinType.SKIN_ACC_GLORY, GlobatData.getSkinSetingDB(GlobatData.skinableUIType.UI_COMPASS));
	}
}
