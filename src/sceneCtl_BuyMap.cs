/*
 * Drives a map-purchase screen as a Unity component. displayNormalMap or displayRandomStage's
 * counterpart displayRareMap calls displayMapPanel, which records the buy type and shows a confirm
 * message, or a "full" state once 10 or more maps are held. setScrollAnimateStart calls buyMap to
 * pick a purchase dungeon, deduct the cost and grant the map, then plays the scroll tweens. Update
 * mirrors the edge tweens into sprite fill until the left edge finishes, then displayRandomStage
 * writes the stage into global data and reveals its rarity and difficulty symbols.
 * closeScrollDisplay, wired to the tap layer, reverses the panels and restores everything half a
 * second later.
 */
using UnityEngine;

public class sceneCtl_BuyMap : MonoBehaviour {
	
	/// <summary>
	/// Start points this layer's tapScreen delegate at closeScrollDisplay, so a tap dismisses the
	/// revealed stage.
	/// </summary>
	public tapToContinue tapLayer;
	public TweenAlpha panel_Scroll;
	public TweenAlpha panel_UI;
	public TweenAlpha panel_GoBtn;
	
	public GameObject btn_no;
	public GameObject btn_yes;
	
	public GameObject label_confirm_message;
	
	public UISprite scrollBG_L;
	public UISprite scrollBG_R;
	
	public TweenScale scrollPanel;
	public TweenPosition scrollEdge_L;
	public TweenPosition scrollEdge_R;
	
	public GameObject resourcePanel;
	public UISubLabel label_shard;
	public UISubLabel label_gem;
	
	public GameObject buyYesBtn;
	
	public GameObject label_mapFull_message;
	
	public UISubLabel label_stageName;
	
	public TweenAlpha texture_stageBG;
	
	public TweenAlpha label_Rarity;
	public TweenAlpha label_Difficulty;
	public GameObject[] symbol_Rarity;
	public GameObject[] symbol_Difficulty;
	
	/// <summary>
	/// Pool for shard purchases, indexed through rndValue(0, Length-1): PD_01 to PD_26 plus PD_53,
	/// 27 entries. PD_26 and PD_53 also appear in rareMapAry.
	/// </summary>
	public static DungeonList.purchaseDungeonID[] normalMapAry = new DungeonList.purchaseDungeonID[]{
		DungeonList.purchaseDungeonID.STAGE_ID_PD_01,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_02,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_03,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_04,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_05,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_06,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_07,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_08,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_09,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_10,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_11,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_12,
		
		DungeonList.purchaseDungeonID.STAGE_ID_PD_13,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_14,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_15,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_16,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_17,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_18,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_19,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_20,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_21,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_22,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_23,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_24,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_25,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_26,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_53
	}; 
	
	/// <summary>
	/// Pool for gem purchases used by getRareMapID: PD_26 to PD_44 plus PD_53, 20 entries.
	/// </summary>
	public static DungeonList.purchaseDungeonID[] rareMapAry = new DungeonList.purchaseDungeonID[]{
		DungeonList.purchaseDungeonID.STAGE_ID_PD_26,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_27,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_28,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_29,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_30,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_31,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_32,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_33,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_34,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_35,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_36,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_37,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_38,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_39,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_40,
		
		DungeonList.purchaseDungeonID.STAGE_ID_PD_41,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_42,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_43,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_44,
		DungeonList.purchaseDungeonID.STAGE_ID_PD_53
	};
	
	/// <summary>
	/// Gate for Update. It is set at the end of setScrollAnimateStart and cleared when the left
	/// edge tween completes, so displayRandomStage runs once per purchase.
	/// </summary>
	bool scrollAnimateStart = false;
	/// <summary>
	/// Holds the value returned by givePurchaseMap, which displayRandomStage then shifts in place
	/// by 1001. buyMap must therefore run before each displayRandomStage, or the offset is added
	/// twice.
	/// </summary>
	int currentPurchasedMapIdx;
	DungeonList.purchaseDungeonID dID;
	/// <summary>
	/// Caps sprite fill at 90% of the tween's progress. For example, a tweenFactor of 0.5 gives a
	/// fillAmount of 0.45, and 1 gives 0.9.
	/// </summary>
	float tweenParameter = 0.9f;
	
	void Start()
	{
		tapLayer.tapScreen = new tapToContinue.TapScreen(closeScrollDisplay);
		
		// Shows the current balances on entry. buyMap refreshes them after each deduction.
		label_shard.setTextContent(GlobatData.getShard().ToString());
		label_gem.setTextContent(GlobatData.getGem().ToString());
		
	}	
	
	// Update is called once per frame
	void Update () 
	{
		if(scrollAnimateStart)
		{
			// Both scroll halves fill in step with their edge tweens, so the background appears to
			// unroll with the edges.
			scrollBG_L.fillAmount = scrollEdge_L.tweenFactor * tweenParameter;
			scrollBG_R.fillAmount = scrollEdge_R.tweenFactor * tweenParameter;
			
			// Completion is keyed to the left edge alone, through an exact comparison with 1,
			// which the factor reaches when the forward tween ends.
			if(scrollEdge_L.tweenFactor == 1)
			{
				scrollAnimateStart = false;
				displayRandomStage();
			}
		}
	}
	
	public void setScrollAnimateStart()
	{
		// Runs first so that dID and currentPurchasedMapIdx are set, and the cost is paid, before
		// Update can reach displayRandomStage.
		buyMap();
		btn_no.SetActive(false);
		btn_yes.SetActive(false);
		label_confirm_message.SetActive(false);
		this.resourcePanel.SetActive(false);
		scrollPanel.PlayForward();
		scrollEdge_L.PlayForward();
		scrollEdge_R.PlayForward();
		scrollAnimateStart = true;
	}
	
	public void enableResourcePanel()
	{
		this.resourcePanel.SetActive(true);
	}
	
	void displayRandomStage()
	{
		// Converts the purchase-map result to a dungeon ID. For example, a return of 3 becomes
		// 1004 and is cast to DungeonList.dungeonID.
		currentPurchasedMapIdx = currentPurchasedMapIdx + 1001;
		
		GlobatData.clearAdventureProgress();
		
		GlobatData.gv().selectedStage = (DungeonList.dungeonID)currentPurchasedMapIdx;
		GlobatData.gv().currentStageHexValue = GlobatData.HexValue.HEXVALUE_02;
		// Display data comes from the purchase ID dID, not from the dungeonID just stored in
		// selectedStage.
		DungeonList map_data = DungeonList.getPurchaseDungeon(dID);
		
		GlobatData.gv().stageType = map_data.dungeonType;
		
		GlobatData.gv().isFinalStage = false;
		
		int i;
		i = 0;
		// Hides each symbol at or beyond the map's rarity count. For example, with mRarity 3 and
		// five symbols, indices 3 and 4 are deactivated. Symbols are only hidden here;
		// resetUIComponent re-activates them.
		foreach(GameObject symbol in symbol_Rarity)
		{
			if(i >= map_data.mRarity)
			{
				symbol.SetActive(false);
			}
			i++;
		}
		
		i=0;
		foreach(GameObject symbol in symbol_Difficulty)
		{
			if(i >= map_data.mDifficulty)
			{
				symbol.SetActive(false);
			}
			i++;
		}
		
		label_stageName.setTextContent(Localization.Get(map_data.keyName));
		
		label_stageName.gameObject.GetComponent<TweenAlpha>().PlayForward();
		label_stageName.gameObject.GetComponent<TweenColor>().PlayForward();
	
		texture_stageBG.PlayForward();
		
		// Invoke looks the method up by name, so the string must match displayAdventureOrSaveBtn
		// exactly. The Go panel fades in 6 seconds after the reveal starts.
		Invoke("displayAdventureOrSaveBtn", 6f);
	}
	
	void displayAdventureOrSaveBtn()
	{
		panel_GoBtn.PlayForward();
	}
	
	public void closeScrollDisplay()
	{
		panel_Scroll.PlayReverse();
		panel_UI.PlayReverse();
		panel_GoBtn.PlayReverse();
		// Sets the back-button type in global state before the reset.
		GlobatData.gv().gBackbtnCurrent = GlobatData.currentBackbtnType.BK_LevelTransfer;
		// The 0.5-second delay lets the reversed panel fades play before their contents are reset
		// underneath them.
		Invoke("resetUIComponent", 0.5f);
	}
	
	/// <summary>
	/// Returns the screen to its pre-purchase state so another map can be bought without reloading:
	/// the buttons come back, the tweens rewind, the fill is zeroed and the name label is made
	/// transparent.
	/// </summary>
	void resetUIComponent()
	{
		btn_no.SetActive(true);
		btn_yes.SetActive(true);
		label_confirm_message.SetActive(true);
		
		scrollPanel.ResetToBeginning();
		scrollEdge_L.ResetToBeginning();
		scrollEdge_R.ResetToBeginning();
		
		scrollBG_L.fillAmount = 0;
		scrollBG_R.fillAmount = 0;
		
		texture_stageBG.PlayReverse();
		
		label_stageName.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		label_stageName.gameObject.GetComponent<TweenColor>().ResetToBeginning();
		label_stageName.gameObject.GetComponent<UILabel>().alpha = 0;
		
		label_Difficulty.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		label_Rarity.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		
		foreach(GameObject symbol in symbol_Rarity)
		{
			// A hidden symbol gets its tweens disabled before reactivation so that enabling the
			// object does not start them playing. ResetToBeginning then rewinds every symbol,
			// visible or not.
			if(!symbol.activeInHierarchy)
			{
				symbol.gameObject.GetComponent<TweenAlpha>().enabled = false;
				symbol.gameObject.GetComponent<TweenScale>().enabled = false;
				symbol.SetActive(true);
			}
			
			symbol.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			symbol.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		}
		
		foreach(GameObject symbol in symbol_Difficulty)
		{
			if(!symbol.activeInHierarchy)
			{
				symbol.gameObject.GetComponent<TweenAlpha>().enabled = false;
				symbol.gameObject.GetComponent<TweenScale>().enabled = false;
				symbol.SetActive(true);
			}
			
			symbol.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			symbol.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		}
		
	}
	
	/// <summary>
	/// 1 means a shard purchase, and any other value a gem purchase. It is set only by
	/// displayMapPanel, so at its default of 0 buyMap takes the gem path.
	/// </summary>
	int currentBuyType;
	
	public void buyMap()
	{
		if(currentBuyType == 1)
		{
			// Starts from a random normal map. The Excited branch below may replace it.
			dID = normalMapAry[GlobatData.rndValue(0, normalMapAry.Length-1)];
			
			// Owning any of the three Excited skill variants enables the chance of special maps.
			if(GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Excited) ||
			   GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.TUS_Excited) ||
			   GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.UUS_Excited))
			{
				// Special maps are offered when rndValue(1, 60) returns 1, or always while the
				// rush-dungeon test flag is on.
				if(GlobatData.rndValue(1, 60) == 1 || GlobatData.gv().TEST_FLAG_RUSH_DUNGEON)
				{
					// Takes the first of PD_46 to PD_52, then PD_45, whose paired skill is not
					// owned and whose map is not already held. If every pair is owned or held, dID
					// keeps the random normal pick.
					if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Rebuked) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_46))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_46;
					}
					else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Suffering) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_47))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_47;
					}
					else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Peace) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_48))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_48;
					}
					else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Unrestrained) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_49))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_49;
					}
					else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Violent) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_50))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_50;
					}
					else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Courageous) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_51))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_51;
					}
					else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Conflict) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_52))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_52;
					}
					else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Excited) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_45))
					{
						dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_45;
					}
		
				}
				else if(GlobatData.checkChance(6) && !GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_53))
				{
					dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_53;
				}
			}
			
			
			// The cost of 10 shards matches the figure substituted into the shard confirm message
			// in displayMapPanel.
			int removeShard = -10;
			GlobatData.addShard(removeShard);
		}
		else
		{
			dID = getRareMapID();
			
			int removeGem = -1;
			GlobatData.addGem(removeGem);
		}
		
		// The test flag overrides the choice after the cost has already been deducted, so the
		// deduction still happens.
		if(GlobatData.gv().TEST_FLAG_BUY_MAP)
		{
			dID = DungeonList.purchaseDungeonID.STAGE_ID_PD_24;
		}
		
		label_shard.setTextContent(GlobatData.getShard().ToString());
		label_gem.setTextContent(GlobatData.getGem().ToString());
		
		// Grants the chosen map. The return value is what displayRandomStage offsets into a
		// dungeon ID.
		currentPurchasedMapIdx = GlobatData.givePurchaseMap(dID);
	}
	
	/// <summary>
	/// Same selection rules as the shard path, but with a roll of rndValue(1, 15). Here the PD_53
	/// chance is the else-branch of the Excited skill check, so it applies only to players without
	/// any Excited skill. In buyMap it applies only to players with one.
	/// </summary>
	public static DungeonList.purchaseDungeonID getRareMapID()
	{
		DungeonList.purchaseDungeonID currentID = rareMapAry[GlobatData.rndValue(0, rareMapAry.Length-1)];
		
		if(GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Excited) ||
			GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.TUS_Excited) ||
			GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.UUS_Excited))
		{
			if(GlobatData.rndValue(1, 15) == 1 || GlobatData.gv().TEST_FLAG_RUSH_DUNGEON)
			{
				if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Rebuked) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_46))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_46;
				}
				else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Suffering) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_47))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_47;
				}
				else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Peace) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_48))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_48;
				}
				else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Unrestrained) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_49))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_49;
				}
				else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Violent) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_50))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_50;
				}
				else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Courageous) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_51))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_51;
				}
				else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Conflict) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_52))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_52;
				}
				else if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Excited) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_45))
				{
					currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_45;
				}
	
			}
		}
		else if(GlobatData.checkChance(3) && !GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER) && !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_53))
		{
			currentID = DungeonList.purchaseDungeonID.STAGE_ID_PD_53;
		}
		
		return currentID;
	}
	
	public void displayNormalMap()
	{	
		// Type 1 selects the shard purchase in displayMapPanel and buyMap.
		displayMapPanel(1);
	}
	
	public void displayRareMap()
	{
		displayMapPanel(2);
	}
	
	/// <summary>
	/// Only sets a global flag; it does not change the scene itself.
	/// </summary>
	public void goStageSelectScreen()
	{
		GlobatData.gv().isGoFromMapPurchase = true;
	}
	
	void displayMapPanel(int type)
	{
		string display_message = string.Empty;
		DungeonList.purchaseDungeonID[] buyList_ary = GlobatData.getPurchaseMapArray();
		// Ten or more held maps block buying. That state hides the yes button, the confirm text
		// and the resource panel, and leaves currentBuyType unchanged.
		if(buyList_ary.Length >= 10)
		{
			Debug.Log("Map full");
			label_mapFull_message.SetActive(true);
			label_confirm_message.SetActive(false);
			this.resourcePanel.SetActive(false);
			btn_yes.SetActive(false);
		}
		
		else
		{
			if(type == 1)
			{
				Debug.Log("Map type = 1");
				GlobatData.gv().iapFirstPage = 2;
				display_message = Localization.Get("UI_BuyMapConfirm");
                // Fills the localized placeholder with the shard price, kept in step with the 10
                // deducted in buyMap.
                display_message = display_message.Replace("<shard>", 10.ToString());
				btn_yes.SetActive(true);
			}
			else
			{
				Debug.Log("Map type = 2");
				GlobatData.gv().iapFirstPage = 0;
				display_message = Localization.Get("UI_BuyMapGemConfirm");
				// Fills the gem placeholder with the price of 1 deducted in buyMap.
				display_message = display_message.Replace("<gem>", "1");
				btn_yes.SetActive(true);
			}
		
			currentBuyType = type;
			
			label_mapFull_message.SetActive(false);
			label_confirm_message.SetActive(true);
			label_confirm_message.GetComponent<UILabel>().text = display_message;
		}
	}
	
	/// <summary>
	/// Reads the selectedStage written by displayRandomStage, so it is only meaningful after a
	/// purchase has been revealed.
	/// </summary>
	public void startExlore()
	{	
		GlobatData.gv().gRemovePurchaseMap = true;
		
		DungeonList map_data = DungeonList.getDungeon(GlobatData.gv().selectedStage);
		
		// Stores the stage's purchase ID alongside the removal flag set above for later use by the
		// adventure flow.
		GlobatData.gv().selectedPurchaseStage = map_data.purchaseID;
		
		// Seeds the explore events from the stage's combat and event counts before the scene
		// changes.
		GlobatData.gv().sortExploreEvent(map_data.combatNumber, map_data.eventNumber);

		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
		audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
		string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_Adventure);
		// Clears the stored sub-root parents before the transition to the adventure scene.
		GlobatData.gv().subRootParents.Clear();
		GlobatData.setLevelTranslation(0.0f, 0.5f, 1f, sceneName);
	}
	
	public void playStarSound()
	{
		audio_manager.playUISoundClip(audio_manager.SoundList.combatResult_gotLoot);
	}
	
	/// <summary>
	/// Tracks the single live purchase-sound object so that a repeated purchase replaces it instead
	/// of stacking sounds.
	/// </summary>
	GameObject soundObj_Map = null;
	public void playBuyMapSound()
	{
		// With music off, nothing is spawned and any earlier object is left in place.
		if(!GlobatData.GetMusicOnOff())
			return;
		
		if(soundObj_Map != null)
			GameObject.DestroyObject(soundObj_Map);
		
		soundObj_Map = null;
	
		string path = "Prefabs/soundObj_BuyMap";
		
		GameObject soundprefab = ((GameObject) Resources.Load(path));
		// Instantiates the loaded prefab as a child of this component's object, tying its lifetime
		// to the screen.
		soundObj_Map = NGUITools.AddChild(this.transform.gameObject, soundprefab);
	}
}
