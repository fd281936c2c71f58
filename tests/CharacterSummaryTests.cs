/*
 * Drives the character summary through its buttons, drags and controller calls, then checks saved
 * data and labels. Most tests start a new player whose starting dagger sits in slot 6 of both
 * skill sets, often with a short sword added. Resources such as shards, gold, crystals and gifts
 * are written into GlobatData before the scene is loaded or the action is run. Launch() is used as
 * a relaunch, to show that a change survives. Helpers open the dagger's enhance panel or an
 * unlimited skill's enhance panel, and build repeated click commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using C = GlobatData.crystalType;
using R = Rune.RuneGameList;
using US = UnlimitedSkill.UnlimitedSkillID;

/// The character summary: the player's values, the rune list of a slot, equipping and the skill
/// sets, rune level-up, the crystal percentages of a rune, the unlimited skills with their
/// enhance, and the god-gift panel (its slots and its shop), through the scene's buttons and controller.
public class CharacterSummaryTests : GameTest
{
	/// <summary>
	/// Short names for the runes and gifts that many tests share.
	/// </summary>
	const R Dagger = R.RUNE_ATTACK_DMG_WP_DAGGER;
	const R ShortSword = R.RUNE_ATTACK_DMG_WP_SHORT_SWORD;
	const GodGift.GodGiftList EyeMagic = GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC;
	const GodGift.GodGiftList StoneSky = GodGift.GodGiftList.GOD_GIFT_STONE_SKY;

	/// A new user at the main menu (the starting dagger in slot 6 of both sets), with a second
	/// attack rune, then on the summary.
	void OnSummary()
	{
		NewPlayer();
		GlobatData.giveRune(ShortSword);
		// The short sword is given before the scene loads, so the slot lists include it.
		Run("load CharacterSummary", "wait 1");
	}

	/// The dagger of slot 6 chosen in its list and its enhance panel opened.
	void EnhanceDagger() { Run("click btn_Skill6", "wait 1", "call sceneCtl_characterSum setRuneCrystalDisplay", "call sceneCtl_characterSum setRuneCrystalPercentageDisplay"); }

	/// The unlimited skills' panel opened and the enhance panel of the skill in the given row shown.
	void OpenEnhance(int row = 4) { Run("call sceneCtl_characterSum pressUnlimitedSkillBtn", "wait 1", "click USItem" + row, "call unlimitedSkillPanel displayEnhancePanel", "wait 1"); }

	/// <summary>
	/// Builds one "click" command for each press. For example, Clicks("btn_Add_red", 3) gives three
	/// "click btn_Add_red" entries.
	/// </summary>
	static string[] Clicks(string name, int times) { return Enumerable.Repeat("click " + name, times).ToArray(); }

	[Fact]
	public void SummaryShowsLevelStatsResourcesAndGod()
	{
		NewPlayer();
		GlobatData.setShard(12);
		GlobatData.setGem(3);
		GlobatData.setPlayerGod(2);
		Run("load CharacterSummary", "wait 1");
		// A new player shows level 1 of the maximum, 0 experience toward level 2, and the 300
		// starting gold.
		Assert.Equal("1/" + GlobatData.MAX_PLAYER_LEVEL, Label("label_value_Lv"));
		Assert.Equal(GlobatData.playerRealHP().ToString(), Label("label_value_Life"));
		Assert.Equal(GlobatData.playerHitRate().ToString("F1") + "%", Label("label_value_HitRate"));
		Assert.Equal("0/" + Player.getLevelUpExp(1), Label("label_value_Exp"));
		Assert.Equal("x300", Label("label_value_Gold"));
		Assert.Equal("x12", Label("label_value_Shard"));
		Assert.Equal("x3", Label("label_value_Gem"));
		// God 2 is expected to display the blue god's localized name.
		Assert.Equal(Localization.Get("GOD_NAME_BLUE"), Label("label_value_God"));
	}

	[Fact]
	public void RuneListShowsTheOwnedRunesOfTheChosenType()
	{
		OnSummary();
		GlobatData.giveRune(R.RUNE_BUFFER_DUR_SK_BANDAGE);
		// Slot 1's list holds the two owned attack runes in rows 1 and 2 and nothing more, so the
		// bandage is not listed there.
		Run("click btn_Skill1", "wait 1");
		Assert.Equal(Rune.getBaseRune(Dagger).name, Label("SkillScrollView/wrapContent/SkillItem1/label_Name"));
		Assert.Equal(Rune.getBaseRune(ShortSword).name, Label("SkillScrollView/wrapContent/SkillItem2/label_Name"));
		Assert.Null(GameObject.Find("SkillItem3"));
		// The buffer group button switches the list to the bandage alone.
		Run("click btn_RUNE_GROUP_4_BUFFER", "wait 1");
		Assert.Equal(Rune.getBaseRune(R.RUNE_BUFFER_DUR_SK_BANDAGE).name, Label("SkillScrollView/wrapContent/SkillItem1/label_Name"));
		Assert.Null(GameObject.Find("SkillItem2"));
	}

	[Fact]
	public void EquippedRuneIsSavedInTheCurrentSkillSetOnly()
	{
		OnSummary();
		// The set button first switches to skill set 2. The two-argument reads then show slot 2
		// holding the short sword in set 2 and staying empty in set 1.
		Run("call playerSum_btnSkillSet clickSkillSetBtn", "wait 1", "click btn_Skill2", "wait 1", "click SkillItem2", "click btn_RuneOK", "wait 1");
		Assert.Equal(2, GlobatData.checkCurrentPlayerSkillSet());
		Assert.Equal(ShortSword, GlobatData.getPlayerSkill(2, 2));
		Assert.Equal(R.RUNE_GEM_NONE, GlobatData.getPlayerSkill(2, 1));
		Assert.True(GameObject.Find("btn_Skill2") != null);
		// After a relaunch, the current set and its rune still read back.
		Launch();
		Assert.Equal(ShortSword, GlobatData.getPlayerSkill(2));
	}

	[Fact]
	public void RuneOfAnotherSlotCannotBePickedAndNoSkillEmptiesTheSlot()
	{
		OnSummary();
		// The dagger picked for slot 2 is not equipped there, so the slot stays empty. For slot 6,
		// the no-skill button clears it.
		Run("click btn_Skill2", "wait 1", "click SkillItem1", "click btn_RuneOK", "wait 1");
		Assert.Equal(R.RUNE_GEM_NONE, GlobatData.getPlayerSkill(2));
		Run("click btn_Skill6", "wait 1", "click SkillItem1", "click btn_OKNoSkill", "wait 1");
		Assert.Equal(R.RUNE_GEM_NONE, GlobatData.getPlayerSkill(6));
	}

	[Fact]
	public void RuneBelowTheFiveRowsIsReachedByScrollingAndEquipped()
	{
		OnSummary();
		// Six more attack runes make eight in slot 1's list, more than five rows, so scrolling is
		// needed to reach the later ones.
		foreach (R r in new[] { R.RUNE_ATTACK_BONE_DAGGER, R.RUNE_ATTACK_CRYSTAL_BLAST, R.RUNE_ATTACK_CYCLONE, R.RUNE_ATTACK_DMG_BLITZ, R.RUNE_ATTACK_DMG_BLOOD_BOLT, R.RUNE_ATTACK_DMG_CLASH })
			GlobatData.giveRune(r);
		Run("click btn_Skill1", "wait 1", "scroll SkillScrollView 2");
		Assert.Equal(Rune.getBaseRune(R.RUNE_ATTACK_DMG_BLOOD_BOLT).name, Label("SkillScrollView/wrapContent/SkillItem2/label_Name"));
		Run("click SkillItem2", "click btn_RuneOK", "wait 1");
		Assert.Equal(R.RUNE_ATTACK_DMG_BLOOD_BOLT, GlobatData.getPlayerSkill(1));
		// Reopened, the list starts at the equipped rune; its own type button leaves the rows as
		// they are, and scrolling on goes on from them.
		Run("click btn_Skill1", "wait 1", "click btn_RUNE_GROUP_1_ATTACK", "wait 1", "scroll SkillScrollView 2");
		Assert.Equal(Rune.getBaseRune(R.RUNE_ATTACK_CYCLONE).name, Label("SkillScrollView/wrapContent/SkillItem2/label_Name"));
	}

	[Fact]
	public void LevelUpCostsTheShardsOfTheCurrentLevel()
	{
		OnSummary();
		// The cost is read at level 1. With 7 extra shards, a level-up should leave exactly 7 and
		// raise the next cost.
		uint cost = Rune.getPlayerRune(Dagger).getEnhanceCost();
		GlobatData.setShard(cost + 7);
		EnhanceDagger();
		Run("click btn_RuneLvUp", "call sceneCtl_characterSum levelUpRune", "wait 1");
		Assert.Equal(2, GlobatData.getRuneLv(Dagger));
		Assert.Equal(7u, GlobatData.getShard());
		Assert.Equal("x7", Label("label_value_Shard"));
		Assert.Equal(Localization.Get("Info_Lv") + "2", Label("btn_Info/label_Level"));
		Assert.True(Rune.getPlayerRune(Dagger).getEnhanceCost() > cost);
	}

	[Fact]
	public void LevelUpWithTooFewShardsAsksToBuyShards()
	{
		OnSummary();
		// One shard short: the level stays 1, no shards are spent, and the buy prompt opens on
		// page 2.
		GlobatData.setShard(Rune.getPlayerRune(Dagger).getEnhanceCost() - 1);
		EnhanceDagger();
		Run("click btn_RuneLvUp", "call sceneCtl_characterSum levelUpRune", "wait 1");
		Assert.Equal(1u, Rune.getPlayerRune(Dagger).LV);
		Assert.Equal(Rune.getPlayerRune(Dagger).getEnhanceCost() - 1, GlobatData.getShard());
		Assert.True(GameObject.Find("Panel_AskIAP(Clone)") != null);
		Assert.Equal(2, GlobatData.gv().iapFirstPage);
	}

	[Fact]
	public void AppliedCrystalPercentageIsSavedWithTheCrystalsLeft()
	{
		OnSummary();
		GlobatData.setCrystal(C.CRYSTAL_RED, 50);
		EnhanceDagger();
		// Three presses with 50 red crystals apply 3%, and the relaunch reads 47 crystals, one
		// crystal for each point.
		Run(Clicks("btn_Add_red", 3));
		Run("call playerSum_ApplyCancelAbilityChange applyBtn", "wait 2", "call playerSum_ApplyCancelAbilityChange pressYesBtn", "wait 2");
		// The confirm dialog fades out again once the change is applied.
		Assert.Equal(0f, GameObject.Find("Panel_AbilityConfirm").GetComponent<TweenAlpha>().tweenFactor);
		Launch();
		Assert.Equal(3, GlobatData.getRuneCrystalPercentage(Dagger, C.CRYSTAL_RED));
		Assert.Equal(47u, GlobatData.getCrystal(C.CRYSTAL_RED));
	}

	[Fact]
	public void RaisingAColourTakesFromItsOppositeAndGivesItsCrystalsBack()
	{
		OnSummary();
		GlobatData.setCrystal(C.CRYSTAL_RED, 10);
		GlobatData.setCrystal(C.CRYSTAL_BLUE, 4);
		GlobatData.setRuneCrystalPercentage(Dagger, C.CRYSTAL_BLUE, 2);
		EnhanceDagger();
		// Red goes from 0% to 3% while blue drops from 2% to 0%. Red's count goes from 10 to 7,
		// and blue's reads 4 both before and after applying.
		Run(Clicks("btn_Add_red", 3));
		Assert.Equal("3%", Label("crystal_percentage_red"));
		Assert.Equal("0%", Label("crystal_percentage_blue"));
		Assert.Equal("7", Label("crystal_value_red"));
		Assert.Equal("4", Label("crystal_value_blue"));
		Run("call playerSum_ApplyCancelAbilityChange applyBtn", "call playerSum_ApplyCancelAbilityChange pressYesBtn");
		Assert.Equal(0, GlobatData.getRuneCrystalPercentage(Dagger, C.CRYSTAL_BLUE));
		Assert.Equal(4u, GlobatData.getCrystal(C.CRYSTAL_BLUE));
	}

	[Fact]
	public void CancelledAbilityPointsLeaveTheSavedValues()
	{
		OnSummary();
		GlobatData.setCrystal(C.CRYSTAL_GREEN, 5);
		EnhanceDagger();
		Run(Clicks("btn_Add_green", 2));
		// Cancel and confirm put the labels and data back to 0% and 5 crystals, as if nothing had
		// been pressed.
		Run("call playerSum_ApplyCancelAbilityChange cancelBtn", "call playerSum_ApplyCancelAbilityChange pressYesBtn");
		Assert.Equal("0%", Label("crystal_percentage_green"));
		Assert.Equal("5", Label("crystal_value_green"));
		Assert.Equal(0, GlobatData.getRuneCrystalPercentage(Dagger, C.CRYSTAL_GREEN));
		Assert.Equal(5u, GlobatData.getCrystal(C.CRYSTAL_GREEN));
	}

	[Fact]
	public void OwnedUnlimitedSkillIsChosenAndSet()
	{
		OnSummary();
		GlobatData.giveUnlimitedSkill(US.US_Rebuked);
		Run("call sceneCtl_characterSum pressUnlimitedSkillBtn", "wait 1");
		// Row 1 shows "???" for an unowned skill, while the owned Rebuked sits in row 4. Clicking
		// row 1 first shows that only the last owned pick is set.
		Assert.Equal("???", Label("USItem1/label_name"));
		Assert.Equal(UnlimitedSkill.getUnlimitedSkillByID(US.US_Rebuked).name, Label("USItem4/label_name"));
		Run("click USItem1", "click USItem4", "call unlimitedSkillPanel pressOKbutton", "wait 2");
		Assert.Equal(US.US_Rebuked, GlobatData.getPlayerUnlimitedSkill());
		Assert.Null(GameObject.Find("Panel_UnlimitedSkill(Clone)"));
	}

	[Fact]
	public void EnhanceTakesCrystalsGoldShardsAndARuneAndRaisesTheSkill()
	{
		OnSummary();
		GlobatData.giveUnlimitedSkill(US.US_Rebuked);
		GlobatData.setRuneLv(ShortSword, 5);
		GlobatData.setGold(40000);
		GlobatData.setShard(30);
		GlobatData.setCrystal(C.CRYSTAL_RED, 150);
		OpenEnhance();
		// One hundred presses put 100 red crystals in. The enhance then takes 30000 gold, 20
		// shards and 100 crystals, leaving 10000, 10 and 50.
		Run(Clicks("btn_USCrystal_red", 100));
		Run("click btn_USRune", "wait 1", "click USRuneItem1", "click btn_USRuneOK", "wait 1", "call ultimateSkillEnhancePanel startEnhance", "wait 15",
			"click btn_USResultOK", "wait 2");
		Assert.Equal(10000u, GlobatData.getGold());
		Assert.Equal(10u, GlobatData.getShard());
		Assert.Equal(50u, GlobatData.getCrystal(C.CRYSTAL_RED));
		// The short sword is consumed, and US_Rebuked is replaced by TUS_Rebuked with a positive
		// enhance value.
		Assert.False(GlobatData.checkHaveRuneGem(ShortSword));
		Assert.False(GlobatData.checkHaveUnlimitedSkill(US.US_Rebuked));
		Assert.True(GlobatData.checkHaveUnlimitedSkill(US.TUS_Rebuked));
		Assert.True(GlobatData.getUnilimitedSkillEnhanceValue(US.TUS_Rebuked) > 0f);
	}

	[Fact]
	public void EnhanceIntoAnOwnedSkillKeepsItsValuesWhenTheOwnedCardIsPicked()
	{
		OnSummary();
		GlobatData.giveUnlimitedSkill(US.US_Rebuked);
		GlobatData.giveUnlimitedSkill(US.TUS_Rebuked);
		GlobatData.setUnilimitedSkillEnhanceValue(US.TUS_Rebuked, 1.2f);
		GlobatData.setRuneLv(ShortSword, 5);
		GlobatData.setGold(30000);
		GlobatData.setShard(20);
		GlobatData.setCrystal(C.CRYSTAL_RED, 100);
		OpenEnhance();
		Run(Clicks("btn_USCrystal_red", 100));
		// The target TUS_Rebuked is already owned, so a comparison shows instead of the result
		// button. Picking the original keeps its 1.2 value.
		Run("click btn_USRune", "wait 1", "click USRuneItem1", "click btn_USRuneOK", "wait 1", "call ultimateSkillEnhancePanel startEnhance", "wait 20");
		Assert.Null(GameObject.Find("btn_USResultOK"));
		Run("click skillItem_CompareOriginal", "click btn_USOriginalOK", "wait 2");
		Assert.Equal(1.2f, GlobatData.getUnilimitedSkillEnhanceValue(US.TUS_Rebuked));
		Assert.False(GlobatData.checkHaveUnlimitedSkill(US.US_Rebuked));
		// The 30000 gold is still spent, and the source skill is still consumed.
		Assert.Equal(0u, GlobatData.getGold());
	}

	[Fact]
	public void UltimateEnhanceWithNoRunePickedStillGivesTheNewSkill()
	{
		OnSummary();
		GlobatData.giveUnlimitedSkill(US.TUS_Rebuked);
		GlobatData.setGold(50000);
		GlobatData.setShard(50);
		GlobatData.setCrystal(C.CRYSTAL_RED, 200);
		OpenEnhance(5);
		// Row 5 holds TUS_Rebuked. Its step asks for 200 crystals and all 50000 gold, and yields
		// UUS_Rebuked with no rune picked.
		Run(Clicks("btn_USCrystal_red", 200));
		Run("click btn_USRune", "wait 1", "click btn_USRuneOK", "wait 1", "call ultimateSkillEnhancePanel startEnhance", "wait 15");
		Assert.True(GameObject.Find("btn_USResultOK") != null);
		Assert.Equal(0u, GlobatData.getGold());
		Assert.False(GlobatData.checkHaveUnlimitedSkill(US.TUS_Rebuked));
		Assert.True(GlobatData.checkHaveUnlimitedSkill(US.UUS_Rebuked));
	}

	[Fact]
	public void EnhanceRuneSlotWaitsForTheCrystalsThenTheGold()
	{
		OnSummary();
		GlobatData.giveUnlimitedSkill(US.US_Rebuked);
		GlobatData.setRuneLv(ShortSword, 5);
		GlobatData.setGold(100);
		GlobatData.setShard(30);
		GlobatData.setCrystal(C.CRYSTAL_RED, 150);
		OpenEnhance();
		// Before crystals are added, the rune slot only shows the not-enough-crystals message and
		// no rune list.
		Run("click btn_USRune");
		Assert.Equal(Localization.Get("USEnhanceMsg_CrystalNotEnough"), Object.FindObjectOfType<ultimateSkillEnhancePanel>().label_wm.text);
		Assert.Null(GameObject.Find("ScrollView_USRune"));
		Run(Clicks("btn_USCrystal_red", 100));
		// With crystals in but only 100 gold, the buy prompt opens on page 1. Gold and crystals
		// stay untouched.
		Run("click btn_USRune", "wait 1");
		Assert.Null(GameObject.Find("ScrollView_USRune"));
		Assert.True(GameObject.Find("Panel_AskIAP(Clone)") != null);
		Assert.Equal(1, GlobatData.gv().iapFirstPage);
		Assert.Equal(100u, GlobatData.getGold());
		Assert.Equal(150u, GlobatData.getCrystal(C.CRYSTAL_RED));
	}

	[Fact]
	public void EnhanceGuideShowsOnlyTheDaggerSlot()
	{
		OnSummary();
		// The guide flag is set before the scene reloads, so the scene builds the guide with only
		// the slot 6 button.
		GlobatData.gv().gameGuide_RuneEnhance = true;
		Run("load CharacterSummary", "wait 1");
		Assert.True(GameObject.Find("Panel_GameGuide") != null);
		Assert.True(GameObject.Find("btn_GuideSkill6") != null);
		Assert.Null(GameObject.Find("btn_GuideSkill2"));
	}

	[Fact]
	public void DraggedGiftGoesIntoItsColoursSlotFromTheCountAndTellsTheGuide()
	{
		NewPlayer();
		GlobatData.addGodGiftCount(EyeMagic, 2);
		GlobatData.gv().fGodGiftGuideBegin = true;
		// The guide's gift button must be clicked first, so that the guide message check below has
		// a guide to read.
		Run("load CharacterSummary", "wait 1", "click btn_GuideGodGift");
		// Released over anything but a container, it stays in the count.
		Run("drag GOD_GIFT_EYE_MAGIC btn_BuyGodGift");
		Assert.Equal(2, GlobatData.getGodGiftCount(EyeMagic));
		// Green's slot is 2, the combat's godGiftBtn2.
		Run("drag GOD_GIFT_EYE_MAGIC godGiftContainer_green");
		Assert.Equal(EyeMagic, GlobatData.getPlayerGodGift(2));
		// Placing takes one gift from the count of 2 and is saved across a relaunch.
		Assert.Equal(1, GlobatData.getGodGiftCount(EyeMagic));
		Assert.Equal(Localization.Get("GAME_GUIDE_MSG040"), Object.FindObjectOfType<platerSum_GameGuide>().labelMessage.text);
		Launch();
		Assert.Equal(EyeMagic, GlobatData.getPlayerGodGift(2));
	}

	[Fact]
	public void GiftPutOverAnotherGivesTheOldOneBackAndNoneLeftPutsNothing()
	{
		NewPlayer();
		GlobatData.addGodGiftCount(EyeMagic, 1);
		GlobatData.addGodGiftCount(StoneSky, 1);
		// Two gifts are dropped on red's slot, slot 1. The second replaces the first, which goes
		// back to its count, while the placed one's count drops to 0.
		Run("load CharacterSummary", "wait 1", "drag GOD_GIFT_EYE_MAGIC godGiftContainer_red", "drag GOD_GIFT_STONE_SKY godGiftContainer_red");
		Assert.Equal(StoneSky, GlobatData.getPlayerGodGift(1));
		Assert.Equal(1, GlobatData.getGodGiftCount(EyeMagic));
		Assert.Equal(0, GlobatData.getGodGiftCount(StoneSky));
		// With no stone gift left, the drag onto green places nothing and slot 2 stays empty.
		Run("drag GOD_GIFT_STONE_SKY godGiftContainer_green");
		Assert.Equal(GodGift.GodGiftList.GOD_GIFT_NONE, GlobatData.getPlayerGodGift(2));
	}

	[Fact]
	public void GodGiftShopDescribesThePickedItemWithItsPriceAndName()
	{
		// The description holds the price and the gift name, each wrapped in the same highlight
		// colour markup.
		NewPlayer("load CharacterSummary", "wait 1", "click GodGiftItem1");
		string text = GameObject.Find("GodGiftItem1").GetComponent<godGiftShopItem>().descriptionLabel.text;
		Assert.Contains("[A00000]" + GlobatData.getGodGiftShopItemPrice(1) + "[-]", text);
		Assert.Contains("[A00000]" + GodGift.getGodGiftName(GlobatData.getGodGiftShopItem(1)) + "[-]", text);
	}

	[Fact]
	public void GodGiftShopSellsAGiftForItsPrice()
	{
		NewPlayer();
		GodGift.GodGiftList gift = GlobatData.getGodGiftShopItem(1);
		int price = GlobatData.getGodGiftShopItemPrice(1), stock = GlobatData.getGodGiftShopItemCount(1);
		// One gold below the price: nothing is bought, no gold is spent, and the gold exchange
		// prompt appears.
		GlobatData.setGold((uint)price - 1);
		Run("load CharacterSummary", "wait 1", "click GodGiftItem1", "click btn_BuyGodGift", "wait 1");
		Assert.Equal(0, GlobatData.getGodGiftCount(gift));
		Assert.Equal((uint)price - 1, GlobatData.getGold());
		Assert.Equal(Localization.Get("IAP_Message_ExchangeGold"), Ask());
		// At exactly the price, gold goes to 0, the gift count to 1 and the shop stock down by
		// one, on the label too. The count survives a relaunch.
		GlobatData.setGold((uint)price);
		Run("click btn_BuyGodGift");
		Assert.Equal(0u, GlobatData.getGold());
		Assert.Equal(1, GlobatData.getGodGiftCount(gift));
		Assert.Equal(stock - 1, GlobatData.getGodGiftShopItemCount(1));
		Assert.Equal((stock - 1).ToString(), GameObject.Find("GodGiftItem1").GetComponent<godGiftShopItem>().myCount.text);
		Launch();
		Assert.Equal(1, GlobatData.getGodGiftCount(gift));
	}

	[Fact]
	public void GodGiftShopStopsSellingWhenTheStockRunsOut()
	{
		NewPlayer();
		// Adds 1 minus the current stock, which leaves exactly 1. For example, a stock of 3 gets
		// −2.
		GlobatData.addGodGiftShopItemCount(2, 1 - GlobatData.getGodGiftShopItemCount(2));
		GlobatData.setGold(100000);
		Run("load CharacterSummary", "wait 1", "click GodGiftItem2", "click btn_BuyGodGift");
		Assert.Equal(0, GlobatData.getGodGiftShopItemCount(2));
		// After the last one is sold, the buy button is disabled, and another click spends no
		// gold.
		Assert.False(GameObject.Find("btn_BuyGodGift").GetComponent<UIButton>().isEnabled);
		uint gold = GlobatData.getGold();
		Run("click btn_BuyGodGift");
		Assert.Equal(gold, GlobatData.getGold());
	}
}
