/*
 * Runs the screen shown after a won combat. Start applies the EXP bonus and the max-level cap. It
 * credits loot either straight into saved resources or into the running adventure_* totals, then
 * advances stage, dungeon, hidden-map, tower or cave progress. Update then steps through a state
 * machine indexed by updateResourceType: it counts up gold, shard, EXP and crystals, plays the
 * god-gift, rune and map-shard reveals, then handles diamonds, the rate panel or ad button, and
 * the interstitial. Steps share the lerp counters, which goNextUpdateResource resets, and
 * levelUpPause freezes the machine until animation callbacks clear it. Unibiller purchase events
 * are hooked in Start and unhooked in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using Unibill;

public class sceneCtl_combatResult : MonoBehaviour {

	public tapToContinue tapLayer;
	public UISubLabel label_value_Exp;
	public UISubLabel label_value_Gold;
	public UISubLabel label_value_Shard;
	public UISubLabel label_adventure_Gold;
	public UISubLabel label_adventure_Shard;
	public UISubLabel label_adventure_Rune;
	public UISprite sprite_expRate;
	public UIPanel panel_label;
	public TweenAlpha levelUpPanel;
	public UISubLabel label_value_Lv;
	public UISubLabel label_value_Life;
	public UISubLabel label_value_HitRate;
	public UISubLabel label_value_Dodge;
	public UISubLabel label_value_Critical;
	public UISubLabel label_value_Block;
	public UISubLabel crystal_value_red;
	public UISubLabel crystal_value_green;
	public UISubLabel crystal_value_blue;
	public UISubLabel crystal_value_yellow;
	public UISubLabel crystal_value_white;
	public UISubLabel crystal_value_purple;
	public UITexture resultSymbol;
	public Texture2D victoryTexture;
	public Texture2D clearTexture;
	public UIPanel adventure_resource_panel;
	// LOOT GodGift
	public Transform[] godGiftIcon;
	public ParticleSystem[] godGiftIconParticle;
	public GameObject[] godGiftIconGodParticle;
	/// <summary>
	/// Stays true while step 4 is showing god gifts. It is cleared at once when there are no gifts,
	/// or by setGodGiftAnimateFinish after the invoked delay, and only then does step 4 advance.
	/// </summary>
	private bool godGiftAnimateIsPlay = true;
	/// <summary>
	/// Makes step 4 lay out the icons and schedule the fade and finish timers on its first frame
	/// only, not on every frame it runs.
	/// </summary>
	private bool godGiftOnce = true;
	public TweenAlpha godGiftLootPanel;
	// LOOT RUNE
	public UITexture runeIcon;
	public UISubLabel runeName;
	public TweenAlpha runeLootPanel;
	public ParticleSystem runeLootParticle;
	/// <summary>
	/// Step 5 reveals nothing while this is true. setRuneAnimateFinish, invoked one second after
	/// runeGetAnimateFinish, clears it so the queued rune can be shown.
	/// </summary>
	private bool runeGotAnimateIsPlay = true;

	public GameObject runeBreakAnimate;
	public ParticleSystem runeBreakEffect;

	// LOOT MapShard
	public TweenAlpha mapShardPanel;
	/// <summary>
	/// Generic slots that step 6 points at the 5-, 3- or 1-shard set. Step 7 and the coroutines
	/// then work through these names without checking the map type again.
	/// </summary>
	public GameObject[] mapShardArray;
	public TweenAlpha mapShardContiner;
	public GameObject completeMap;
	public UISubLabel mapShardTitleLabel;
	public UISubLabel completeMessageLabel;
	public GameObject smokeEffect;
	public GameObject completeBackground;
	public GameObject mapcompleteTexture;
	
	public GameObject[] mapShard_5_Array;
	public TweenAlpha mapShard_5_Continer;
	public GameObject smokeEffect_5;
	public GameObject mapcompleteTexture_5;
	public GameObject mapcompleteScaleTexture_5;
	
	public GameObject[] mapShard_3_Array;
	public TweenAlpha mapShard_3_Continer;
	public GameObject smokeEffect_3;
	public GameObject mapcompleteTexture_3;
	public GameObject mapcompleteScaleTexture_3;
	
	public GameObject[] mapShard_1_Array;
	public TweenAlpha mapShard_1_Continer;
	public GameObject smokeEffect_1;
	public GameObject mapcompleteTexture_1;
	public GameObject mapcompleteScaleTexture_1;
	public GameObject saveSymbolValueLabel;
	public GameObject saveSymbolSprite;
	public GameObject saveSymbolNameLabel;
	public GameObject expLabel;
	public GameObject expBar;
	
	/// <summary>
	/// Hidden-map progress read in giveAdventureResource before this fight's shard is added. Step 7
	/// shows that many shards as already owned and animates the shard at this index as the new one.
	/// It keeps its default of 0 when giveAdventureResource does not run.
	/// </summary>
	private int gCurrentMapShardNumber = 0;
	/// <summary>
	/// Set in step 6 and null before then. playMapShardComposeSound and mapCompleteEffect read its
	/// dungeonType, so they rely on step 6 having run.
	/// </summary>
	private DungeonList gDungeonForMapShard;
	
	// 0:gold 1:shard 2:exp
	private int updateResourceType = 0;
	/// <summary>
	/// Count-up time in seconds used when a total is above 10; smaller totals use the minimum.
	/// skipCountDisplay lowers this to 0.25 so large counts finish as fast as small ones.
	/// </summary>
	private float VALUE_CHANGE_MAX_DURATION = 2f;
	private float VALUE_CHANGE_MIN_DURATION = 0.25f;
	/// <summary>
	/// Recomputed on every counting frame, which is why a change to VALUE_CHANGE_MAX_DURATION also
	/// affects a count already under way.
	/// </summary>
	private float value_change_duration;
	/// <summary>
	/// Seconds elapsed in the current step's count. Dividing by value_change_duration gives the
	/// lerp fraction, which Mathf.Lerp clamps to 1, so each count lands exactly on its target.
	/// </summary>
	private float currentDur_ValueChange = 0f;
	private float currentValue;
	
	// 3:crystalValue_red
	private float crystalValue_red;
	private float crystalValue_green;
	private float crystalValue_pruple;
	private float crystalValue_white;
	private float crystalValue_yellow;
	private float crystalValue_blue;
	/// <summary>
	/// Lower end of the gold and shard lerps. It is only ever reset to 0 here, so those counts
	/// always start from zero.
	/// </summary>
	private float startValue = 0f;
	/// <summary>
	/// Per-colour starting points for the crystal lerp. They are never assigned, so they stay 0.
	/// </summary>
	private float startValue_red;
	private float startValue_green;
	private float startValue_pruple;
	private float startValue_white;
	private float startValue_yellow;
	private float startValue_blue;
	/// <summary>
	/// When true, Update returns before the switch. It is set by a level-up in step 2 and by a rune
	/// reveal in step 5, and cleared by clearLevelUpPause or clearRuneLootPauseDelay.
	/// </summary>
	private bool levelUpPause = false;
	/// <summary>
	/// Set when step 7 starts the appear coroutine, so the coroutine is started only once.
	/// </summary>
	private bool mapShardGotAnimateIsPlay = false;
	/// <summary>
	/// Raised by mapShardAppearEffect once the new shard has appeared; step 7 consumes it to run
	/// either the completion or the plain fade-out branch.
	/// </summary>
	private bool mapShardCompleteAnimateIsPlay = false;
	
	// remove AD
	public GameObject adBtnContainer;
	/// <summary>
	/// Requested in Awake only when ads are not removed and the OPTION_GUIDE_RUNE_EQUIP guide bit
	/// is set. Steps 8 and 9 and exitResultScreen all test it for null.
	/// </summary>
	InterstitialAd gAD=null;
	public bool gADIsShow=false;
	
	/// <summary>
	/// Store items copied from Unibiller in onBillerReady or on the first Update that sees
	/// Unibiller initialised. removeAD searches this array.
	/// </summary>
	private PurchasableItem[] items;
	private bool doOnce = false;
	public TweenAlpha connectFailMessage;
	public TweenAlpha loadingPanel;
	public GameObject loadingSymbol;
	
	public GameObject panel_rateGame;
	public UILabel label_rateMessage; 

	void Awake()
	{
		// The test flag seeds three god gifts, one rune, boss-fight gold and a hidden-map shard so
		// every loot step plays. It also sets that shard's progress so step 7 has shards to show.
		if (GlobatData.gv().TEST_FLAG_COMBAT_RESULT_LOOT)
		{
			GlobatData.gv().adventure_GogGift.Add(GodGift.GodGiftList.GOD_GIFT_GOD_GREEN);
			GlobatData.gv().adventure_GogGift.Add(GodGift.GodGiftList.GOD_GIFT_GOD_BLUE);
			GlobatData.gv().adventure_GogGift.Add(GodGift.GodGiftList.GOD_GIFT_GOD_WHITE);
			GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
			GlobatData.gameDataInit(false);
			GlobatData.gv().isBossFight = true;
			GlobatData.gv().combatLootGold = 100;
			GlobatData.gv().mapShardDungeonKey = "D3_Name";
			GlobatData.gv().mapShardValue = GlobatData.HiddenStageValue.H5;
			GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, GlobatData.gv().mapShardValue, (int)DungeonList.getDungeon(DungeonList.getHiddenMapID(GlobatData.gv().mapShardDungeonKey, GlobatData.gv().mapShardValue)).dungeonType-1);
		}

		// Requesting the interstitial this early gives it the whole result sequence to load before
		// step 9 polls IsLoaded.
		if(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.AD_IS_REMOVED)==false &&
			GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP))
		{
			gAD = GlobatData.RequestInterstitial();
		}
	}
	
	// Use this for initialization
	void Start () {
		// Endless Tower
		if(GlobatData.gv().isReturnFromEndlessTower)
		{
			// After an endless-tower run the save-symbol counter replaces the EXP label and bar,
			// and step 2 shows save symbols instead of counting EXP.
			saveSymbolValueLabel.SetActive(true);
			saveSymbolSprite.SetActive(true);
			saveSymbolNameLabel.SetActive(true);
			
			expLabel.SetActive(false);
			expBar.SetActive(false);
		}

		// Without the inventory resource the object is deactivated and Start returns before
		// billing hooks, progress or loot crediting. Update then never runs for this object.
		if (Resources.Load("unibillInventory.json") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");

			gameObject.SetActive(false);
			return;
		}
		else
		{
			// A roll above 5 regenerates the god-gift shop items.
			int generateGodGiftShop = GlobatData.rndValue(1,10);
			if(generateGodGiftShop > 5)
			{
				GlobatData.generateGodGiftShopItem();
			}
		}

		// Callback to detect when the billing system has been intialised to the point where
		// each CPP has been through their round of callbacks to inform the system of available items.
		Unibiller.onBillerReady += this.onBillerReady;


		// Callback to detect when transactions are restored.
		Unibiller.onTransactionsRestored += this.onTransactionsRestored;

		
		// Callback to detect a purchase failure.
		Unibiller.onPurchaseFailed += this.onFailed;

		
		// Callback to detect if a purchase has gone through.
		Unibiller.onPurchaseCompleteEvent += this.onPurchased;

		
		// Some stores report that purchases can be deferred (e.g. to ask a dad for permission).
		// This callback tells you when a deferment has taken place.
		Unibiller.onPurchaseDeferred += this.onDeferred;

		{
			// Initialise is called only after every handler is attached, so onBillerReady and the
			// other events reach this object.
			Unibiller.Initialise();
		}

		GlobatData.gv().isMineCombat = false;
		GlobatData.gv().potionBounsMaxHP = 0;
		// Shows the stored EXP before any loot is counted. For example, 30 EXP of a 120 threshold
		// gives the label "30/120" and a fill of 0.25.
		float levelUpExp = GlobatData.playerEXP();
		float maxLevelUpExp = Player.getLevelUpExp(GlobatData.playerLV());
		label_value_Exp.setTextContent(levelUpExp.ToString("F0") + "/" + maxLevelUpExp.ToString("F0"));
		sprite_expRate.fillAmount = (float)levelUpExp/maxLevelUpExp;

		tapLayer.tapScreen = exitResultScreen;

		// Add effect
		float blueAdditional = sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_BLUE);
		float additionalLootEXP = ((float)GlobatData.gv().combatLootEXP * blueAdditional)/100;
		GlobatData.gv().combatLootEXP += (uint)additionalLootEXP;

		// At max level the loot is trimmed so EXP ends one below the threshold, which keeps step
		// 2's level-up branch from firing. With a threshold of 1000, stored 950 and loot 100: 1050
		// ≥ 1000, so loot becomes 1000-950-1 = 49 and EXP ends at 999.
		if(GlobatData.playerLV() >= GlobatData.MAX_PLAYER_LEVEL)
		{
			int levelUpExpTemp = Player.getLevelUpExp(GlobatData.playerLV());
			Debug.Log("levelUpExp = "+levelUpExpTemp);
			if((GlobatData.playerEXP()+GlobatData.gv().combatLootEXP) >= levelUpExpTemp)
			{
				int adjustEXP = (int)levelUpExpTemp-GlobatData.playerEXP()-1;
				Debug.Log("adjustEXP = "+adjustEXP);
				GlobatData.gv().combatLootEXP = (uint)adjustEXP;
			}
		}
		
		// Boss fights show the clear texture and credit the loot into saved resources at once. The
		// labels start at "0" because Update counts up from zero.
		if (GlobatData.gv().isBossFight)
		{
			resultSymbol.mainTexture = clearTexture;
			label_value_Gold.setTextContent("0");
			label_value_Shard.setTextContent("0");
			saveSymbolValueLabel.GetComponent<UISubLabel>().setTextContent("0");
			crystal_value_red.setTextContent("0");
			crystal_value_green.setTextContent("0");
			crystal_value_blue.setTextContent("0");
			crystal_value_yellow.setTextContent("0");
			crystal_value_white.setTextContent("0");
			crystal_value_purple.setTextContent("0");
			giveAdventureResource();
			GlobatData.gv().isReturnFromExplore = true;

			if (GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_NORMAL)
			{
				DungeonList dungeonData = DungeonList.getDungeon(GlobatData.gv().selectedStage);
				
				// final boss D11S5
				if(dungeonData.ID == DungeonList.dungeonID.STAGE_ID_D11S5)
				{
				}
				else
				{
					// Clearing the final stage advances dungeon progress only when the fought
					// dungeon is the current frontier, and only while progress is below 10.
					if (GlobatData.gv().isFinalStage)
					{
						// pass a dungeon
						if (GlobatData.getDungeonProgress() == dungeonData.dungeonProgressValue &&
						    GlobatData.getDungeonProgress() < 10)
						{
							Debug.Log("Pass a dungeon");
							GlobatData.gv().newDungeonAppear = dungeonData.dungeonProgressValue+1;
							GlobatData.setDungeonProgress(dungeonData.dungeonProgressValue+1);
							GlobatData.addPlayerData(GlobatData.playerData.eEXPLORE_PLAYER_RANK, 1);
						}
						
						// new normal stage appear
						int stageValue = (int)GlobatData.gv().currentStageHexValue << 1;
						GlobatData.setStageProgress(dungeonData.keyName, stageValue);
					}else
					{
						// new normal stage appear
						int newStageProgressValue = (int)GlobatData.gv().currentStageHexValue << 1;
						// newStageAppear is set only when setStageProgress reports true, so
						// replaying an already-opened stage announces nothing.
						if(GlobatData.setStageProgress(dungeonData.keyName, newStageProgressValue))
						{
							GlobatData.gv().newStageAppear = (GlobatData.HexValue)newStageProgressValue;
						}
					}
				}
			}
			else if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD
			        || GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD
			        || GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD)
			{
				DungeonList dungeonData = DungeonList.getDungeon(GlobatData.gv().selectedStage);
				// Hidden stages record only their explored flag; they do not change normal stage
				// progress.
				GlobatData.setHiddenStageExplored(dungeonData.keyName, (int)GlobatData.gv().currentStageHexValue);
			}else
			if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_ENDLESS_TOWER)
			{
				// Score added is ((floor + 5) / 5) * 10 in integer division. Floor 1 gives 6/5 =
				// 1, so 10; floor 5 gives 2, so 20; floor 7 also gives 20.
				int newHighFloor = (GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR)+5);
				newHighFloor = (newHighFloor/5)*10;
				GlobatData.addEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE, newHighFloor);
				
				if(GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE) > GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE))
				{
					GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE, GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE));
				}
				
				// Finishing stage 5 of a floor moves to the next floor's stage 1 and generates
				// that floor's stages. Otherwise only the stage number rises.
				if(GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE) >= 5)
				{
					GlobatData.addEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR, 1);
					GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 1);
					GlobatData.gv().bEndlessTowerPassFloor = true;
					
					GlobatData.generateEndlessTowerStage(GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR));
				}else
				{
					GlobatData.addEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 1);
					GlobatData.gv().bEndlessTowerPassStage = true;
				}
			}else
			if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_FINAL_CAVE)
			{
				// Final-cave progress rises by one per clear and stops at 4.
				if(GlobatData.getFinalCaveProgress() < 4)
				{
					GlobatData.setFinalCaveProgress(GlobatData.getFinalCaveProgress()+1);
					GlobatData.gv().bFinalCavePassStage = true;
				}
			}
		}else
		{
			label_value_Gold.setTextContent("0");
			label_value_Shard.setTextContent("0");
			crystal_value_red.setTextContent("0");
			crystal_value_green.setTextContent("0");
			crystal_value_blue.setTextContent("0");
			crystal_value_yellow.setTextContent("0");
			crystal_value_white.setTextContent("0");
			crystal_value_purple.setTextContent("0");
			resultSymbol.mainTexture = victoryTexture;
			
			// Lucky-chest and guide fights credit saved resources immediately. Other normal fights
			// add the loot to the running adventure_* totals instead of calling
			// giveAdventureResource.
			if(GlobatData.gv().isLuckyChestFight || GlobatData.gv().isGuideCombat)
			{
				giveAdventureResource();
			}else
			{
				GlobatData.gv().adventure_Gold += GlobatData.gv().combatLootGold;
				GlobatData.gv().adventure_Shard += GlobatData.gv().combatLootShard;
				GlobatData.gv().adventure_Crystal_Red += GlobatData.gv().combatLoot_Crystal_Red;
				GlobatData.gv().adventure_Crystal_Green += GlobatData.gv().combatLoot_Crystal_Green;
				GlobatData.gv().adventure_Crystal_Purple += GlobatData.gv().combatLoot_Crystal_Purple;
				GlobatData.gv().adventure_Crystal_White += GlobatData.gv().combatLoot_Crystal_White;
				GlobatData.gv().adventure_Crystal_Yellow += GlobatData.gv().combatLoot_Crystal_Yellow;
				GlobatData.gv().adventure_Crystal_Blue += GlobatData.gv().combatLoot_Crystal_Blue;
			}
		}
	}
	
	// Cleanup our event hookups.
	void OnDestroy () {
		
		Debug.Log (name + "OnDestroy");

		// The Unibiller events are static, so without these removals they would keep calling into
		// this destroyed component.
		Unibiller.onBillerReady -= this.onBillerReady;
		Unibiller.onTransactionsRestored -= this.onTransactionsRestored;
		Unibiller.onPurchaseFailed -= this.onFailed;
		Unibiller.onPurchaseCompleteEvent -= this.onPurchased;
		Unibiller.onPurchaseDeferred -= this.onDeferred;
	}

	// Update is called once per frame
	void Update () {

		// Copies the item list on the first frame Unibiller reports initialised, alongside the
		// onBillerReady callback. doOnce stops the polling after that.
		if (!doOnce)
		{
			if (Unibiller.Initialised)
			{
				doOnce = true;
				items = Unibiller.AllPurchasableItems;
			}
		}

		// Nothing advances until the label panel is fully faded in (alpha exactly 1) and no
		// level-up or rune pause is active.
		if (panel_label.alpha !=1 || levelUpPause)
		{
			return;
		}else
		{
			switch(updateResourceType)
			{
			case 0:
				value_change_duration = (GlobatData.gv().combatLootGold > 10)?VALUE_CHANGE_MAX_DURATION:VALUE_CHANGE_MIN_DURATION;
				// For example, 50 gold over 2 s shows "25" after 1 s. At 2 s the lerp reaches 50
				// exactly, and on the next frame the values match and the step advances.
				if (GlobatData.gv().combatLootGold != currentValue)
				{
					currentDur_ValueChange += Time.deltaTime;
					currentValue = Mathf.Lerp(startValue, (float)GlobatData.gv().combatLootGold, (currentDur_ValueChange/value_change_duration));
					string strFloat = currentValue.ToString("F0");
					label_value_Gold.setTextContent(strFloat);
				}else
				{
					goNextUpdateResource();
					startValue = 0;
				}
				break;
			case 1:
				value_change_duration = (GlobatData.gv().combatLootShard > 10)?VALUE_CHANGE_MAX_DURATION:VALUE_CHANGE_MIN_DURATION;
				if (GlobatData.gv().combatLootShard != currentValue)
				{
					currentDur_ValueChange += Time.deltaTime;
					currentValue = Mathf.Lerp(startValue, (float)GlobatData.gv().combatLootShard, (currentDur_ValueChange/value_change_duration));
					string strFloat = currentValue.ToString("F0");
					label_value_Shard.setTextContent(strFloat);
				}else
				{
					goNextUpdateResource();
				}
				break;
			case 2:
				// The save-symbol total is written in one frame and then zeroed, so the next frame
				// sees 0 and moves on.
				if(GlobatData.gv().isReturnFromEndlessTower)
				{
					if(GlobatData.gv().adventure_SaveSymbol != 0)
					{
						saveSymbolValueLabel.GetComponent<UISubLabel>().setTextContent(GlobatData.gv().adventure_SaveSymbol.ToString());
						
						GlobatData.gv().adventure_SaveSymbol=0;
					}else
					{
						goNextUpdateResource();
					}
				}else
				{
					// EXP counts from 0 to the remaining loot and is added on top of the stored
					// EXP, so the label shows stored plus partial against the current threshold.
					value_change_duration = (GlobatData.gv().combatLootEXP > 10)?VALUE_CHANGE_MAX_DURATION:VALUE_CHANGE_MIN_DURATION;
					if (GlobatData.gv().combatLootEXP != currentValue)
					{
						float maxLevelUpExp = Player.getLevelUpExp(GlobatData.playerLV());

						currentDur_ValueChange += Time.deltaTime;
						currentValue = Mathf.Lerp(0, (float)GlobatData.gv().combatLootEXP, (currentDur_ValueChange/value_change_duration));
						float finalResult = currentValue+GlobatData.playerEXP();
						string strFloat = finalResult.ToString("F0");
						label_value_Exp.setTextContent(strFloat + "/" + maxLevelUpExp.ToString("F0"));
						sprite_expRate.fillAmount = (float)finalResult/maxLevelUpExp;

						// playExpBarSound plays the tick on the first frame, then resets to 0 and
						// increments to 1. It reaches 6 five frames later, so the tick repeats
						// every sixth counting frame.
						if (playExpBarSound % 6 == 0)
						{
							audio_manager.playUISoundClip(audio_manager.SoundList.exp_bar);
							playExpBarSound = 0;
						}
						playExpBarSound++;

						// On reaching the threshold, the EXP needed to fill the bar is taken from
						// the loot, stored EXP is zeroed and the lerp restarts. For example, with
						// stored 90, threshold 100 and loot 50, the loot becomes 40. After the
						// pause clears, 0→40 counts against the new level's threshold.
						if (finalResult >= maxLevelUpExp)
						{
							levelUpPause = true;
							
							GlobatData.gv().combatLootEXP -= (uint)(maxLevelUpExp-GlobatData.playerEXP());
							GlobatData.setPlayerEXP(0);
							currentDur_ValueChange = 0f;
							currentValue = 0f;

							// do level up event
							setLevelUpInformation();
							
							maxLevelUpExp = Player.getLevelUpExp(GlobatData.playerLV());
							finalResult = currentValue+GlobatData.playerEXP();
							strFloat = finalResult.ToString("F0");
							label_value_Exp.setTextContent(strFloat + "/" + maxLevelUpExp.ToString("F0"));
							sprite_expRate.fillAmount = (float)finalResult/maxLevelUpExp;
							
							levelUpPanel.PlayForward();
							
						}
					}else
					{
						// Reached once the count equals the remaining loot, including at once for
						// zero loot; that remainder becomes stored EXP.
						GlobatData.addPlayerEXP((int)currentValue);
						goNextUpdateResource();
					}
				}
				break;
			case 3:
				// All six crystal colours share one lerp fraction, and its duration is chosen from
				// the largest of the six. Because Lerp clamps, they all reach their targets on the
				// same frame and the step then advances.
				if (GlobatData.gv().combatLoot_Crystal_Red != crystalValue_red
				    || GlobatData.gv().combatLoot_Crystal_Green != crystalValue_green
				    || GlobatData.gv().combatLoot_Crystal_Purple != crystalValue_pruple
				    || GlobatData.gv().combatLoot_Crystal_White != crystalValue_white
				    || GlobatData.gv().combatLoot_Crystal_Yellow != crystalValue_yellow
				    || GlobatData.gv().combatLoot_Crystal_Blue != crystalValue_blue)
				{
					currentDur_ValueChange += Time.deltaTime;

					int[] crystalValue = {(int)GlobatData.gv().combatLoot_Crystal_Red, (int)GlobatData.gv().combatLoot_Crystal_Green, 
						(int)GlobatData.gv().combatLoot_Crystal_Purple, (int)GlobatData.gv().combatLoot_Crystal_White, 
						(int)GlobatData.gv().combatLoot_Crystal_Yellow, (int)GlobatData.gv().combatLoot_Crystal_Blue};
					int maxInArray = Mathf.Max(crystalValue);

					value_change_duration = (maxInArray > 10)?VALUE_CHANGE_MAX_DURATION:VALUE_CHANGE_MIN_DURATION;

					float value_rate = currentDur_ValueChange/value_change_duration;
					crystalValue_red = Mathf.Lerp(startValue_red, (float)GlobatData.gv().combatLoot_Crystal_Red, value_rate);
					string strFloat = crystalValue_red.ToString("F0");
					crystal_value_red.setTextContent(strFloat);
					
					crystalValue_green = Mathf.Lerp(startValue_green, (float)GlobatData.gv().combatLoot_Crystal_Green, value_rate);
					strFloat = crystalValue_green.ToString("F0");
					crystal_value_green.setTextContent(strFloat);
					
					crystalValue_pruple = Mathf.Lerp(startValue_pruple, (float)GlobatData.gv().combatLoot_Crystal_Purple, value_rate);
					strFloat = crystalValue_pruple.ToString("F0");
					crystal_value_purple.setTextContent(strFloat);
					
					crystalValue_white = Mathf.Lerp(startValue_white, (float)GlobatData.gv().combatLoot_Crystal_White, value_rate);
					strFloat = crystalValue_white.ToString("F0");
					crystal_value_white.setTextContent(strFloat);
					
					crystalValue_yellow = Mathf.Lerp(startValue_yellow, (float)GlobatData.gv().combatLoot_Crystal_Yellow, value_rate);
					strFloat = crystalValue_yellow.ToString("F0");
					crystal_value_yellow.setTextContent(strFloat);
					
					crystalValue_blue = Mathf.Lerp(startValue_blue, (float)GlobatData.gv().combatLoot_Crystal_Blue, value_rate);
					strFloat = crystalValue_blue.ToString("F0");
					crystal_value_blue.setTextContent(strFloat);

				}else
				{
					goNextUpdateResource();
				}
				break;
			case 4:
				if (godGiftAnimateIsPlay)
				{
					if (GlobatData.gv().adventure_GogGift.Count!=0)
					{
						// The first time any god gift appears, the guide bit is set and
						// fGodGiftGuideBegin is raised.
						if (!GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_GOD_GIFT))
						{
							GlobatData.SetGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_GOD_GIFT);
							GlobatData.gv().fGodGiftGuideBegin = true;
						}
					
						if (GlobatData.gv().isGiveGodGift)
						{
							GlobatData.gv().isGiveGodGift = false;
							GlobatData.SetGameGuide03Bit(GlobatData.GameGuideList.GOBLIN_GIFT_GIVEN);
						}

						if (godGiftOnce)
						{
							godGiftOnce = false;
							// Panel time is 3 s plus one second per gift: 4, 5 or 6 s. One gift
							// shifts icon 0 right by 240; two gifts shift both icons by 120. The
							// activeInHierarchy checks stop the layout from running again.
							float delay_innerTime = 3;
							if (GlobatData.gv().adventure_GogGift.Count == 1 && !godGiftIcon[0].gameObject.activeInHierarchy)
							{
								setGodGiftDisplay(godGiftIcon[0], GlobatData.gv().adventure_GogGift[0]);
								godGiftSound01 = GodGift.getGodGiftSound(GlobatData.gv().adventure_GogGift[0]);
								godGiftIcon[0].localPosition = new Vector3(godGiftIcon[0].localPosition.x+240, godGiftIcon[0].localPosition.y, godGiftIcon[0].localPosition.z);
								delay_innerTime++;
							}
							else 
							if (GlobatData.gv().adventure_GogGift.Count == 2 && !godGiftIcon[1].gameObject.activeInHierarchy)
							{
								setGodGiftDisplay(godGiftIcon[0], GlobatData.gv().adventure_GogGift[0]);
								godGiftSound01 = GodGift.getGodGiftSound(GlobatData.gv().adventure_GogGift[0]);
								godGiftIcon[0].localPosition = new Vector3(godGiftIcon[0].localPosition.x+120, godGiftIcon[0].localPosition.y, godGiftIcon[0].localPosition.z);
								setGodGiftDisplay(godGiftIcon[1], GlobatData.gv().adventure_GogGift[1]);
								godGiftSound02 = GodGift.getGodGiftSound(GlobatData.gv().adventure_GogGift[1]);
								godGiftIcon[1].localPosition = new Vector3(godGiftIcon[1].localPosition.x+120, godGiftIcon[1].localPosition.y, godGiftIcon[1].localPosition.z);
								delay_innerTime+=2;
							}else 
							if (GlobatData.gv().adventure_GogGift.Count == 3 && !godGiftIcon[0].gameObject.activeInHierarchy)
							{
								setGodGiftDisplay(godGiftIcon[0], GlobatData.gv().adventure_GogGift[0]);
								godGiftSound01 = GodGift.getGodGiftSound(GlobatData.gv().adventure_GogGift[0]);
								setGodGiftDisplay(godGiftIcon[1], GlobatData.gv().adventure_GogGift[1]);
								godGiftSound02 = GodGift.getGodGiftSound(GlobatData.gv().adventure_GogGift[1]);
								setGodGiftDisplay(godGiftIcon[2], GlobatData.gv().adventure_GogGift[2]);
								godGiftSound03 = GodGift.getGodGiftSound(GlobatData.gv().adventure_GogGift[2]);
								delay_innerTime+=3;
							}

							// The fade-in and the two timers start only while the panel is
							// invisible. The panel fades out half a second before
							// godGiftAnimateIsPlay clears.
							if (godGiftLootPanel.transform.GetComponent<UIPanel>().alpha == 0)
							{
								godGiftLootPanel.PlayForward();
								Invoke("fadeOutGodGiftPanel", delay_innerTime-0.5f);
								Invoke("setGodGiftAnimateFinish", delay_innerTime);
							}
						}
					}else
					{
						godGiftAnimateIsPlay = false;
					}
				}else
				{
					goNextUpdateResource();
				}
				break;
			case 5:
				// adventure_Rune is used as a queue: each reveal shows entry 0 and removes it, and
				// the step ends when the list is empty.
				if (GlobatData.gv().adventure_Rune.Count!=0)
				{
					if (runeLootPanel.transform.GetComponent<UIPanel>().alpha == 0)
					{
						// fadeInRunePanel
						runeLootPanel.PlayForward();
					}

					if (runeGotAnimateIsPlay)
					{
					}else
					{
						// Freezes the machine during the reveal. Only clearRuneLootPauseDelay, two
						// seconds after clearRuneLootPause, lets the next rune through.
						levelUpPause = true;

						Rune aRune = Rune.getBaseRune(GlobatData.gv().adventure_Rune[0]);
						runeIcon.transform.GetComponent<TweenAlpha>().ResetToBeginning();
						
						string icon_path = GlobatData.getRuneImage(aRune.ID);
						runeIcon.mainTexture = Resources.Load(icon_path, typeof(Texture2D)) as Texture2D;
						runeName.setTextContent(aRune.name);
						
							runeIcon.transform.GetComponent<TweenAlpha>().PlayForward();

							runeLootParticle.Play();
							audio_manager.playUISoundClip(audio_manager.SoundList.combatResult_gotRune);

						// remove rune
						GlobatData.gv().adventure_Rune.RemoveAt(0);
					}
				}else
				{
					runeLootPanel.PlayReverse();
					
					goNextUpdateResource();
				}
				break;
			case 6:
				// Only chooses which shard set and effects step 7 will use, then advances on the
				// same frame whether or not a shard was found.
				if (GlobatData.gv().mapShardValue != GlobatData.HiddenStageValue.NONE_FOUND)
				{
					DungeonList.dungeonID shardDungeonID = DungeonList.getHiddenMapID(GlobatData.gv().mapShardDungeonKey, GlobatData.gv().mapShardValue);
					gDungeonForMapShard = DungeonList.getDungeon(shardDungeonID);
					if(gDungeonForMapShard.dungeonType == DungeonList.stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD)
					{
						mapShardArray = mapShard_5_Array;
						mapShardContiner = mapShard_5_Continer;
						smokeEffect = smokeEffect_5;
						mapcompleteTexture = mapcompleteTexture_5;
						mapcompleteScaleTexture_5.SetActive(true);

					}else
					if(gDungeonForMapShard.dungeonType == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD)
					{
						mapShardArray = mapShard_3_Array;
						mapShardContiner = mapShard_3_Continer;
						smokeEffect = smokeEffect_3;
						mapcompleteTexture = mapcompleteTexture_3;
						mapcompleteScaleTexture_3.SetActive(true);
					}else
					{
						mapShardArray = mapShard_1_Array;
						mapShardContiner = mapShard_1_Continer;
						smokeEffect = smokeEffect_1;
						mapcompleteTexture = mapcompleteTexture_1;
						mapcompleteScaleTexture_1.SetActive(true);
					}
				}
				
				goNextUpdateResource();
				break;
			case 7:
				if (GlobatData.gv().mapShardValue != GlobatData.HiddenStageValue.NONE_FOUND)
				{
					// Waits while the rune panel is still more than half visible, so the two
					// panels do not overlap.
					if (this.runeLootPanel.transform.GetComponent<UIPanel>().alpha > 0.5f)
					{
						return;
					}
					
					// On the first frame the shard name is filled into both messages, the panel
					// fades in, and the shard is recorded as the newly appeared hidden stage.
					if (mapShardPanel.transform.GetComponent<UIPanel>().alpha == 0)
					{
						string showMessage = Localization.Get("UI_GotMaoShard");
						showMessage = showMessage.Replace("{shardname}", DungeonList.getHiddenMapName(GlobatData.gv().mapShardDungeonKey, GlobatData.gv().mapShardValue));
						mapShardTitleLabel.setTextContent(showMessage);
						
						showMessage = Localization.Get ("UI_MapShardComplete");
						showMessage = showMessage.Replace("{shardname}", DungeonList.getHiddenMapName(GlobatData.gv().mapShardDungeonKey, GlobatData.gv().mapShardValue));
						completeMessageLabel.setTextContent(showMessage);
						
						// fadeInMapShardPanel;
						mapShardPanel.PlayForward();
						
						GlobatData.gv().newHiddenStageAppear = GlobatData.gv().mapShardValue;
						GlobatData.gv().newHiddenStageAppearKey = GlobatData.gv().mapShardDungeonKey;
					}

					// Already-owned shards appear at once with their scale tween disabled, and the
					// shard at index gCurrentMapShardNumber animates in. For example, with
					// progress 2 of 5, shards 0 and 1 are static and shard 2 appears.
					if (!mapShardGotAnimateIsPlay)
					{
						Debug.Log("gCurrentMapShardNumber = "+gCurrentMapShardNumber);
						for(int i=0;i<gCurrentMapShardNumber;i++)
						{
							mapShardArray[i].GetComponent<TweenScale>().enabled = false;
							mapShardArray[i].SetActive(true);
						}

						mapShardGotAnimateIsPlay = true;
						StartCoroutine(mapShardAppearEffect(mapShardArray[gCurrentMapShardNumber]));
					}else
					{
						if (mapShardCompleteAnimateIsPlay)
						{
							// (int)dungeonType - 1 is treated as the index of the last shard, so
							// this branch plays the completed-map sequence. mapCompleteEffect
							// later clears mapShardValue, which lets this step finish.
							if(gCurrentMapShardNumber == ((int)gDungeonForMapShard.dungeonType-1))
							{
								Debug.Log("mapShardCompleteAnimateIsPlay");
								mapShardTitleLabel.GetComponent<TweenAlpha>().PlayForward();

								audio_manager.stopBGM();
								if (gDungeonForMapShard.dungeonType != DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD)
								{
									audio_manager.playUISoundClip(audio_manager.SoundList.map_shard_compose);
								}
								
								foreach(GameObject mapShard in mapShardArray)
								{
									mapShard.GetComponent<TweenPosition>().PlayForward();
								}

								mapShardCompleteAnimateIsPlay = false;
								StartCoroutine(mapCompleteEffect());
							}else
							{
								// When the map is not complete, the shards fade out and
								// mapShardValue is cleared straight away, so the next frame takes
								// the fade-out branch and advances.
								mapShardContiner.GetComponent<TweenAlpha>().PlayForward();
								mapShardCompleteAnimateIsPlay = false;
								
								GlobatData.gv().mapShardValue = GlobatData.HiddenStageValue.NONE_FOUND;
							}
						}
					}
				
				}else
				{
					mapShardPanel.PlayReverse();
					
					goNextUpdateResource();
				}
				break;
			case 8:
				if (GlobatData.gv().adventure_Diamon != 0)
				{
					string dialogMessage = Localization.Get ("UI_GotDiamon");
					dialogMessage = dialogMessage.Replace("<value>", GlobatData.gv().adventure_Diamon.ToString());
					GlobatData.displayCenterMessageDialog(dialogMessage);
				}

				// && binds tighter than ||, so the test flag alone forces the rate panel.
				// Otherwise the game must be unrated, the roll must be 3 and dungeon progress must
				// be above 1.
				if (!GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.HAS_RATE_GAME) 
				    && GlobatData.rndValue(1,3) == 3 && GlobatData.getDungeonProgress() > 1 || GlobatData.gv().TEST_FLAG_COMBAT_RESULT_LOOT)
				{

					// Advancing twice jumps past step 9, so no interstitial follows the rate
					// panel. The rate panel's buttons enable tapping instead.
					goNextUpdateResource();
					goNextUpdateResource();

					displayRatePanel();
				}else
				{
					// The remove-ad button is offered under the same conditions as the request in
					// Awake, and only if an ad was requested.
					if(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.AD_IS_REMOVED)==false &&
					   gAD!=null && 
						GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP))
					{
						adBtnContainer.SetActive(true);
					}
					
					goNextUpdateResource();
					tapLayer.enableTapAfter(1f);
				}
				break;
			case 9:
				// Polls every frame until the ad is loaded; showing it advances past 9 so it is
				// shown once. If the conditions fail, the machine stays at 9 and does nothing
				// further.
				if(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.AD_IS_REMOVED)==false &&
					GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP) &&
						gAD!=null && !GlobatData.gv().TEST_FLAG_EVALUATION_VERSION)
				{
					if(gAD.IsLoaded())
					{
						gAD.Show();
						Debug.Log("Show AD");
						gADIsShow=true;
						goNextUpdateResource();
					}
				}
				
				break;
			}
		}
	}

	/// <summary>
	/// Activates whichever smoke object step 6 selected for the current map size.
	/// </summary>
	public void playSmokeEffect()
	{
		smokeEffect.SetActive(true);
	}

	public void playMapShardFallSound()
	{
	}

	/// <summary>
	/// The fall clip is skipped for one-shard maps and the blink clip always plays. It reads
	/// gDungeonForMapShard, so it depends on step 6 having run.
	/// </summary>
	public void playMapShardComposeSound()
	{
		if (gDungeonForMapShard.dungeonType != DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD)
		{
			audio_manager.playUISoundClip(audio_manager.SoundList.map_shard_fall);
		}
		audio_manager.playUISoundClip(audio_manager.SoundList.map_shard_blink);
	}
	
	public void enableMapcompleteTexture()
	{
		mapcompleteTexture.SetActive(true);
	}

	/// <summary>
	/// About four seconds pass between the call and the flag that lets step 7 continue: 1 s, then
	/// the shard appears, 1 s, then the sound, then 2 s.
	/// </summary>
	IEnumerator mapShardAppearEffect(GameObject mapShard)
	{
		Debug.Log("mapShardAppearEffect 1");
		yield return new WaitForSeconds(1f);
		Debug.Log("mapShardAppearEffect 2");
		// appear
		mapShard.SetActive(true);
		yield return new WaitForSeconds(1f);
		audio_manager.playUISoundClip(audio_manager.SoundList.map_shard_appear);
		yield return new WaitForSeconds(2f);
		Debug.Log("mapShardAppearEffect 3");
		
		mapShardCompleteAnimateIsPlay = true;
	}
	
	/// <summary>
	/// Waits 4 s (2 s for one-shard maps), then shows the completed map and fades and scales the
	/// shard container. Six seconds after the completion sound it clears mapShardValue to release
	/// step 7 and restarts the result music that step 7 stopped.
	/// </summary>
	IEnumerator mapCompleteEffect()
	{
		float delay = 4f;
		if (gDungeonForMapShard.dungeonType == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD)
		{
			delay = 2f;
		}
		yield return new WaitForSeconds(delay);
		
		completeMap.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		mapShardContiner.GetComponent<TweenAlpha>().PlayForward();
		mapShardContiner.GetComponent<TweenScale>().PlayForward();
		completeBackground.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		audio_manager.playUISoundClip(audio_manager.SoundList.map_shard_complete);
		
		yield return new WaitForSeconds(6f);
		
		GlobatData.gv().mapShardValue = GlobatData.HiddenStageValue.NONE_FOUND;

		audio_manager.playBGM(audio_manager.BGMList.BGM_COMBAT_RESULT);
	}

	/// <summary>
	/// Resets the shared lerp counters so each step starts at zero time and value. Without the
	/// reset, a new count would begin part-way through.
	/// </summary>
	private void goNextUpdateResource()
	{
		currentValue = 0f;
		currentDur_ValueChange = 0f;
		
		updateResourceType+=1;
	}

	/// <summary>
	/// Picks the next scene in order: boss fight, then lucky chest, then guide fight, then
	/// adventure. The chest and guide flags are cleared on the way out, and the interstitial is
	/// destroyed before the transition.
	/// </summary>
	private void exitResultScreen()
	{
		string sceneName;
		if (GlobatData.gv().isBossFight)
		{
			sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_StageSelect);
		}else
		{
			if(GlobatData.gv().isLuckyChestFight)
			{
				GlobatData.gv().isLuckyChestFight = false;
				sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_StoreList);
			}else
			if(GlobatData.gv().isGuideCombat)
			{
				GlobatData.gv().isGuideCombat=false;
				GlobatData.SetGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY);
				sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_gameGuide);
			}else
			{
				sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_Adventure);
			}
		}
		
		if(gAD!=null)
		{
			gAD.Destroy();
			gAD=null;
		}
		GlobatData.setLevelTranslation(0f, 0.5f, 0.5f, sceneName);
	}

	public void clearLevelUpPause()
	{
		levelUpPause = false;
	}

	/// <summary>
	/// Delays the release by 2 s so the rune reveal can play before step 5 continues.
	/// </summary>
	public void clearRuneLootPause()
	{
		Invoke("clearRuneLootPauseDelay", 2f);
	}
	
	private void hideRuneIcon()
	{
		runeIcon.transform.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	private void clearRuneLootPauseDelay()
	{
		if (levelUpPause)
		{
			levelUpPause = false;
		}
	}

	/// <summary>
	/// Credits this fight's loot to saved totals; uint values are cast to int. Each entry in the
	/// god-gift list adds one to that gift's count, so duplicates count twice. D8H1 diamonds also
	/// go to the event store.
	/// </summary>
	private void giveAdventureResource()
	{
		GlobatData.addGold ((int)GlobatData.gv ().combatLootGold);
		GlobatData.addShard ((int)GlobatData.gv ().combatLootShard);
		GlobatData.addLeaderboardRecord(GameCenter.LeaderboardID.LID_SHARD_GOT,(int)GlobatData.gv().combatLootShard);
		GlobatData.addGem ((int)GlobatData.gv ().adventure_Diamon);
		
		if (DungeonList.getDungeon(GlobatData.gv().selectedStage).ID == DungeonList.dungeonID.STAGE_ID_D8H1)
		{
			GlobatData.addEventDB(GlobatData.eventDBValue.EV_COCOON_DIAMOND,(int)GlobatData.gv().adventure_Diamon);
		}
		GlobatData.addCrystal (GlobatData.crystalType.CRYSTAL_RED, (int)GlobatData.gv ().combatLoot_Crystal_Red);
		GlobatData.addCrystal (GlobatData.crystalType.CRYSTAL_GREEN, (int)GlobatData.gv ().combatLoot_Crystal_Green);
		GlobatData.addCrystal (GlobatData.crystalType.CRYSTAL_PURPLE, (int)GlobatData.gv ().combatLoot_Crystal_Purple);
		GlobatData.addCrystal (GlobatData.crystalType.CRYSTAL_WHITE, (int)GlobatData.gv ().combatLoot_Crystal_White);
		GlobatData.addCrystal (GlobatData.crystalType.CRYSTAL_YELLOW, (int)GlobatData.gv ().combatLoot_Crystal_Yellow);
		GlobatData.addCrystal (GlobatData.crystalType.CRYSTAL_BLUE, (int)GlobatData.gv ().combatLoot_Crystal_Blue);
		
		GlobatData.addEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL, (int)GlobatData.gv().adventure_SaveSymbol);
		
		foreach(Rune.RuneGameList aRuneGameList in GlobatData.gv().adventure_Rune)
		{
			GlobatData.giveRune(aRuneGameList);
		}
		
		foreach(GodGift.GodGiftList godGift in GlobatData.gv().adventure_GogGift)
		{
			GlobatData.addGodGiftCount(godGift, 1);
		}
		
		// Progress is read before the shard is added, so gCurrentMapShardNumber holds the owned
		// count excluding this fight's shard.
		gCurrentMapShardNumber = GlobatData.getHiddenStageProgress(GlobatData.gv().mapShardDungeonKey, GlobatData.gv().mapShardValue);
		GlobatData.addHiddenStageProgress(GlobatData.gv().mapShardDungeonKey, GlobatData.gv().mapShardValue);
	}

	/// <summary>
	/// Stats are captured before the level rises so the labels can show each gain. For example, HP
	/// 500→540 reads "540 (+40)". Levels 5, 10, … 35 flag a new store item, and levels 10, 15, 20,
	/// 25 and 30 flag a new monster.
	/// </summary>
	private void setLevelUpInformation()
	{
		float hp = GlobatData.playerRealHP();
		float hitRate = GlobatData.playerHitRate();
		float dodge = GlobatData.playerDodge();
		float critical = GlobatData.playerCritical();
		float blocking = GlobatData.playerBlocking();

		label_value_Lv.setTextContent(GlobatData.playerLV().ToString() + " → " + (GlobatData.playerLV()+1).ToString());
		GlobatData.addPlayerLV(1);
		
		if (GlobatData.playerLV()%5 == 0 && GlobatData.playerLV() < 40)
		{
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_NEW_STORE_ITEM, 1);
		}

		if (GlobatData.playerLV() == 10)
		{
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER, 1);
		}else if (GlobatData.playerLV() == 15)
		{
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER, 1);
		}else if (GlobatData.playerLV() == 20)
		{
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER, 1);
		}else if (GlobatData.playerLV() == 25)
		{
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER, 1);
		}else if (GlobatData.playerLV() == 30)
		{
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER, 1);
		}
		
		label_value_Life.setTextContent(GlobatData.playerRealHP() + " (+" + (GlobatData.playerRealHP()-hp) + ")");
		label_value_HitRate.setTextContent(GlobatData.playerHitRate() + "% (+" + (GlobatData.playerHitRate()-hitRate).ToString("F1") + "%)");
		label_value_Dodge.setTextContent(GlobatData.playerDodge() + "% (+" + (GlobatData.playerDodge()-dodge).ToString("F1") + "%)");
		label_value_Critical.setTextContent(GlobatData.playerCritical() + "% (+" + (GlobatData.playerCritical()-critical).ToString("F1") + "%)");
		label_value_Block.setTextContent(GlobatData.playerBlocking() + "% (+" + (GlobatData.playerBlocking()-blocking).ToString("F1") + "%)");
	}

	/// <summary>
	/// Because the duration is recomputed each frame, a count running 1 s into its 2 s duration
	/// jumps to a fraction of 4, which Lerp clamps to the end, finishing on the next frame.
	/// </summary>
	public void skipCountDisplay()
	{
		VALUE_CHANGE_MAX_DURATION = 0.25f;
	}

	public void runeGetAnimateFinish()
	{
		Invoke("setRuneAnimateFinish", 1.0f);
	}
	
	private audio_manager.SoundList godGiftSound01;
	private audio_manager.SoundList godGiftSound02;
	private audio_manager.SoundList godGiftSound03;
	private int playExpBarSound;

	/// <summary>
	/// Plays the sound chosen for slot 0 in step 4 and emits four particles. A god-type gift adds
	/// the absorb sound and the god particle. The next two methods do the same for slots 1 and 2.
	/// </summary>
	public void platGodGiftSound01()
	{
		audio_manager.playUISoundClip(godGiftSound01);
		godGiftIconParticle[0].Emit(4);
		
		if(godGiftSound01 == audio_manager.SoundList.godGift_god)
		{
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_runeAbsorb);
			godGiftIconGodParticle[0].SetActive(true);
		}
	}
	
	public void platGodGiftSound02()
	{
		audio_manager.playUISoundClip(godGiftSound02);
		godGiftIconParticle[1].Emit(4);
		
		if(godGiftSound02 == audio_manager.SoundList.godGift_god)
		{
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_runeAbsorb);
			godGiftIconGodParticle[1].SetActive(true);
		}
	}
	
	public void platGodGiftSound03()
	{
		audio_manager.playUISoundClip(godGiftSound03);
		godGiftIconParticle[2].Emit(4);
		
		if(godGiftSound03 == audio_manager.SoundList.godGift_god)
		{
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_runeAbsorb);
			godGiftIconGodParticle[2].SetActive(true);
		}
	}

	/// <summary>
	/// Sets the sprite, localizes the child label from the gift's enum name plus "_NAME", and
	/// activates the icon. Step 4 checks that activation to avoid laying out the icons twice.
	/// </summary>
	private void setGodGiftDisplay(Transform godGiftSprite, GodGift.GodGiftList gID)
	{
		godGiftSprite.GetComponent<UISprite>().spriteName = GodGift.getGodGiftSpriteNameByID(gID);
		UISubLabel godGiftLabel = godGiftSprite.FindChild("Label_RuneName").GetComponent<UISubLabel>();
		godGiftLabel.setTextContent( Localization.Get(gID.ToString()+"_NAME"));
		godGiftSprite.gameObject.SetActive(true);
	}

	private void setGodGiftAnimateFinish()
	{
		godGiftAnimateIsPlay = false;
	}
	
	private void fadeOutGodGiftPanel()
	{
		godGiftLootPanel.PlayReverse();
	}
	
	private void setRuneAnimateFinish()
	{
		runeGotAnimateIsPlay = false;
	}
	
	/// <summary>
	/// Starts the rune-break animation only while runes remain queued for step 5.
	/// </summary>
	public void enableRuneGotAnimate()
	{
		if(runeBreakAnimate != null)
		{
			if(GlobatData.gv().adventure_Rune.Count != 0)
			{
				runeBreakAnimate.SetActive(true);
				runeBreakEffect.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Shows the loading panel, then searches the store items for the remove-ad ID. On a match it
	/// hides the spinner symbol and starts the purchase; the purchase callbacks hide the panel
	/// again.
	/// </summary>
	public void removeAD()
	{
		if (GlobatData.gv().TEST_FLAG_BETA_TEST)
		{
			return;
		}
		
		string key_removeAD = "com.melvivio.runerebirth.removead";
		loadingPanel.gameObject.SetActive(true);
		foreach (PurchasableItem item in items)
		{
			if (string.Equals(item.Id, key_removeAD))
			{
				loadingSymbol.SetActive(false);
				Unibiller.initiatePurchase(item, string.Empty);
				break;
			}
		}
	}
	
	/// <summary>
	/// The loading panel is hidden again by onTransactionsRestored, whatever the success value.
	/// </summary>
	public void restorePurchase()
	{
		Unibiller.restoreTransactions();
		loadingPanel.gameObject.SetActive(true);
	}
	
	private void onBillerReady(UnibillState state) {
		
		Debug.Log("onBillerReady:" + state);
		items = Unibiller.AllPurchasableItems;
		
	}
	
	private void onTransactionsRestored(bool success) {
		Debug.Log ("Transactions restored.");
		loadingPanel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Passes the bought item's ID to IAPManager, hides the ad button and closes the loading panel.
	/// </summary>
	private void onPurchased(Unibill.PurchaseEvent e) {
		
		Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
		Debug.Log("Receipt: " + e.Receipt);
		Debug.Log(string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem)));
		
		IAPManager.purchaseItem(e.PurchasedItem.Id);
		adBtnContainer.SetActive(false);
		loadingPanel.gameObject.SetActive(false);
	}
	
	private void onCancelled(PurchasableItem item) {
		Debug.Log("Purchase cancelled: " + item.Id);
		loadingPanel.gameObject.SetActive(false);
	}
	
	private void onDeferred(PurchasableItem item) {
		Debug.Log("Purchase deferred blud: " + item.Id);
	}
	
	/// <summary>
	/// A user cancellation only closes the loading panel; any other reason shows the
	/// connection-failure message.
	/// </summary>
	private void onFailed(Unibill.PurchaseFailedEvent ev) {
		Debug.Log("Purchase failed: " + ev.Reason);
		if (ev.Reason == Unibill.PurchaseFailureReason.UserCancelled)
		{
			loadingPanel.gameObject.SetActive(false);
		}else 
		{
			connectFailMessage.gameObject.SetActive(true);
			connectFailMessage.PlayForward();
		}	
	}

	/// <summary>
	/// Replaces the &lt;title&gt; placeholder with the player's title before showing the panel.
	/// </summary>
	private void displayRatePanel()
	{
		string message = Localization.Get("RateGame_Message");
		
		message = message.Replace("<title>", GlobatData.getPlayerTitle());
		
		label_rateMessage.text = message;
		
		panel_rateGame.SetActive(true);
	}
	
	/// <summary>
	/// Re-enables tapping after 1 s. This is how the screen becomes exitable after step 8 takes the
	/// rate branch and skips step 9.
	/// </summary>
	private void dismissRatePanel()
	{
		panel_rateGame.GetComponent<TweenAlpha>().PlayReverse();
		tapLayer.enableTapAfter(1f);
	}
	
	public void goRate()
	{
		panel_rateGame.SetActive(false);
		GlobatData.rateGame();
		tapLayer.enableTapAfter(1f);
	}

	public void nextTime()
	{
		dismissRatePanel();
	}

	/// <summary>
	/// Setting HAS_RATE_GAME makes step 8's rate check fail from then on, unless the test flag is
	/// set.
	/// </summary>
	public void neverAsk()
	{
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.HAS_RATE_GAME);
		dismissRatePanel();
	}
}
