/*
 * Runs the stage-select screen. Each stage button click goes to setSelectStage, which keeps a
 * single selection in currentSelectDungeon and lastSelectStageBtn and copies it into GlobatData.
 * It also highlights the button, places the cursor and shows the go panel. switchStageBtn moves
 * between area scrolling and stage-button mode, and leaving stage mode clears the selection
 * through disableGoBtn. playExploreBGM is the go action: it checks gold or map shards by stage
 * type, then startExlore prepares the run and loads the adventure scene. Once startExlore sets
 * isAlreadyStart, later selection changes and disableGoBtn do nothing.
 */
using UnityEngine;

public class sceneCtl_dungeonSelect : MonoBehaviour 
{
	/// <summary>
	/// DUNGEON_ID_NONE means no stage is selected, and setSelectStage chooses its branch by
	/// comparing against this value.
	/// </summary>
	public DungeonList.dungeonID currentSelectDungeon;
	
	public Transform selectCusor;
	public GameObject selectCusorHintBtn;
	
	public TweenAlpha panelBtn;
	
	/// <summary>
	/// Added to the selected button's local x when the cursor is placed.
	/// </summary>
	public float selectCursorWidthOffset;
	
	public TweenAlpha dungeonSelectImage;
	public TweenAlpha dungeonImage;
	
	public UIScrollView scrollViewScript;
	
	public GameObject clostBtn;
	public GameObject stageBtnLayer;
	
	public TweenAlpha clickCursorWidget;
	
	public UILabel guideMsg01;
	public UILabel guideMsg02;
	
	public GameObject guidePanel;
	
	public GameObject btnContainer;
	
	public TweenAlpha missionInfoPanel;
	public UISubLabel missionInfoName;
	public UISubLabel missionInfoTarget;
	public UISubLabel missionInfoReward;
	public UISubLabel missionOriginalMessage;
		
	public GameObject btn_Bar;
	public GameObject btn_Shop;
	
	public UISubLabel label_tripCost;
	public GameObject Container_tripCost;
		
	public GameObject Container_rogueAppear;
	
	public GameObject arrow_rightContainer;
	public GameObject arrow_leftContainer;
	public GameObject arrow_endlessTowerContainer;
	
	[HideInInspector]
	public bool arenaIsDisplay = false;
		
	public GameObject goBtnClickHint;
	public GameObject stageBtnClickHint;
	
	/// <summary>
	/// The button whose Sprite_Selected tween was last played forward, so it can be reversed when
	/// another stage is picked or the selection is cleared.
	/// </summary>
	[HideInInspector]
	public GameObject lastSelectStageBtn;
	
	/// <summary>
	/// Optional; switchStageBtn checks it for null before tweening.
	/// </summary>
	[HideInInspector]
	public TweenAlpha buttonLayer;
		
	/// <summary>
	/// Cached in Start from the cursor widget; half of it lifts the cursor above the button's
	/// position.
	/// </summary>
	private float selectCursorHeight;
	
	[HideInInspector]
	public GameObject gameGuideObject;
	/// <summary>
	/// Set by startExlore and never cleared in this class; it locks the selection once exploring
	/// begins.
	/// </summary>
	private bool isAlreadyStart;
	
	/// <summary>
	/// Alternates which hint text switchHintMessage writes on each forward pass.
	/// </summary>
	bool secondMsg;
	
	/// <summary>
	/// Tracks the hint tween direction; text is only rewritten when the tween is about to play
	/// forward.
	/// </summary>
	bool isForwardMsg = true;
	
	void Awake ()
	{
		// In combat-scene test mode, game data is initialised here before Start or any handler
		// reads it.
		if(GlobatData.gv().TEST_FLAG_COMBAT_SCENE)
		{
			GlobatData.gameDataInit(false);
		}
		
		audio_manager.playBGM(audio_manager.BGMList.BGM_STAGE_SELECT);
		
		// With the god gift guide begun and a return from the endless tower, both return flags are
		// cleared on arrival.
		if(GlobatData.gv().fGodGiftGuideBegin &&
		   GlobatData.gv().isReturnFromEndlessTower)
		{
			GlobatData.gv().isReturnFromExplore = false;
			GlobatData.gv().isReturnFromEndlessTower = false;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// A random value from rndValue(1,3) is appended to pick one of the transfer dialog keys,
		// shown after 1 second; clearing the flag makes it show once.
		if(GlobatData.gv().isBeenTransfer)
		{
			StartCoroutine(GlobatData.displayMessageDialogDelay(Localization.Get("UI_DialogMsg_Transfer0"+GlobatData.rndValue(1,3).ToString()),1f));
			GlobatData.gv().isBeenTransfer = false;
		}
		
		// Explore percent and adventure progress are reset every time this screen opens.
		GlobatData.gv().explorePercent = 0;
		
		// setSelectStage uses this height, so Start must run before any stage click.
		selectCursorHeight = selectCusor.GetComponent <UIWidget>().height;
		
		GlobatData.clearAdventureProgress();
		
		//Start Guide Msg init
		guideMsg01.text = Localization.Get("Hint_ClickSelectStage");
		// Beyond dungeon progress 1 the second hint asks the player to slide between areas;
		// otherwise both hints ask for a stage click.
		if(GlobatData.getDungeonProgress() > 1)
		{
			guideMsg02.text = Localization.Get("Hint_SlideSelectArea");
		}
		else
		{
			guideMsg02.text = Localization.Get("Hint_ClickSelectStage");
		}
		
		//God Gift Guide
		if(GlobatData.gv().TEST_FLAG_SHOW_ALL_GOD_GIFT)
		{
			// Test flag: forces the god gift guide to begin and grants one dry skin gift.
			GlobatData.gv().fGodGiftGuideBegin = true;
			GlobatData.addGodGiftCount(GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN,1);
		}
		
		// The guide panel is shown when any of the three guide flags is set; nothing here hides it
		// again.
		if( GlobatData.gv().gameGuide_RuneEnhance || 
			GlobatData.gv().gameGuide_RuneEquip || 
			GlobatData.gv().fGodGiftGuideBegin )
		{
			guidePanel.SetActive(true);
		}
		
		Debug.Log ("sceneCtl_dungeonSelect start");
		
		//Check Bulletin
		Mission mis = GlobatData.getGlobalMission();
		// The bar button appears only when the global mission is complete.
		if(mis.progress == Mission.MissionProgress.MP_COMPLETE)
		{
			btn_Bar.SetActive(true);
		}
		else
		{
			btn_Bar.SetActive(false);
		}
		
		// A value of 0 hides the shop button and any nonzero value shows it. A value of 1 is
		// rewritten to 2, so the button stays visible on later visits while the stored value stays
		// at 2.
		int newStoreItem = GlobatData.getEventDB(GlobatData.eventDBValue.EV_NEW_STORE_ITEM);
				
		if(newStoreItem == 1)
		{
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_NEW_STORE_ITEM,2);
		}
		
		if(newStoreItem != 0)
		{
			btn_Shop.SetActive(true);
		}
		else
		{
			btn_Shop.SetActive(false);
		}
	}
	
	//====Other Function===========================================================================
	public void setSelectStage ( GameObject btn,DungeonList.dungeonID stageID,GlobatData.HexValue stageHexValue,DungeonList.stageType stageType, bool isFinalStage )
	{
		
		// Clicks after exploring has started are ignored. Otherwise there are three cases: no
		// stage selected yet, the selected stage clicked again (deselect), or a different stage
		// clicked (switch).
		if(this.isAlreadyStart)
		{
			return;
		}
		
		// First selection: the stage data is copied to global state, the button is highlighted
		// with its difficulty and rarity labels, the cursor is placed, and the go panel replaces
		// btnContainer.
		if(currentSelectDungeon == DungeonList.dungeonID.DUNGEON_ID_NONE)
		{
			// Click hints are only toggled while the rune-enhance guide bit is unset; the go hint
			// replaces the stage hint.
			if(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE) == false)
			{
				goBtnClickHint.SetActive(true);
				stageBtnClickHint.SetActive(false);
			}
			GlobatData.gv().selectedStage = stageID;
			GlobatData.gv().currentStageHexValue = stageHexValue;
			GlobatData.gv().isFinalStage = isFinalStage;
			GlobatData.gv().stageType = stageType;
			
			currentSelectDungeon = stageID;
			
			lastSelectStageBtn = btn;
			
			
			TweenAlpha t = btn.transform.FindChild("Sprite_Selected").GetComponent <TweenAlpha>();			
			t.PlayForward();
			
			ds_btn_purchaseStage pt = btn.GetComponent <ds_btn_purchaseStage>();
			if(pt != null)
			{
				pt.label_Difficulty.gameObject.SetActive(true);
				pt.label_Rarity.gameObject.SetActive(true);
			}
			
			// Cursor x is the button x plus the width offset, and y is the button y plus half the
			// cursor height. For example, a button at (100, 40) with offset 20 and height 60 puts
			// the cursor at (120, 70).
			selectCusor.localPosition = new Vector3(lastSelectStageBtn.transform.localPosition.x+selectCursorWidthOffset,
													lastSelectStageBtn.transform.localPosition.y+(selectCursorHeight/2),
													lastSelectStageBtn.transform.localPosition.z);
			
			//Set Cursor Button
			Mission tMis = GlobatData.getGlobalMission();
			// If the button's stage is the location of an ongoing global mission, the cursor uses
			// the mission skin and the hint button shows; otherwise the plain cursor skin is used.
			if(tMis.location == btn.GetComponent<stageBtn>().stageID && tMis.progress == Mission.MissionProgress.MP_ON_GOING)
			{
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().myUIType = GlobatData.skinableUIType.UI_MAP_MISSION_CURSOR;
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().setupUIDisplay();
				selectCusorHintBtn.SetActive(true);
			}
			else
			{
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().myUIType = GlobatData.skinableUIType.UI_MAP_CURSOR;
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().setupUIDisplay();
				selectCusorHintBtn.SetActive(false);
			}
			
			//Disable Mission Hint
			btn.GetComponent<stageBtn>().missionHint.SetActive(false);
			
			// The trip cost label is shown only for STAGE_TYPE_NORMAL.
			if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_NORMAL)
			{
				Container_tripCost.SetActive(true);
				label_tripCost.setTextContent(DungeonList.getDungeon(currentSelectDungeon).tripCost.ToString());
			}
			else
			{
				Container_tripCost.SetActive(false);
			}
			
			// The rogue marker shows while the dungeon's rogue record bit is unset.
			if(GlobatData.ChkRogueRecordBit(currentSelectDungeon) == false)
			{
				Container_rogueAppear.SetActive(true);
			}
			else
			{
				Container_rogueAppear.SetActive(false);
			}
			
			// The go panel fades in and btnContainer is hidden; the deselect branch and
			// disableGoBtn reverse both.
			panelBtn.PlayForward();
			btnContainer.SetActive(false);
			
		}
		else if(currentSelectDungeon == stageID)
		{
			// Deselect: the hints swap back to the stage hint under the same guide-bit condition.
			if(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE) == false)
			{
				goBtnClickHint.SetActive(false);
				stageBtnClickHint.SetActive(true);
			}
			
			// Only selectedStage and isFinalStage are reset; currentStageHexValue and stageType
			// keep their last values.
			GlobatData.gv().selectedStage = DungeonList.dungeonID.DUNGEON_ID_NONE;
			currentSelectDungeon = DungeonList.dungeonID.DUNGEON_ID_NONE;
			GlobatData.gv().isFinalStage = false;
			
			lastSelectStageBtn = null;
			
			TweenAlpha t = btn.transform.FindChild("Sprite_Selected").GetComponent <TweenAlpha>();
			t.PlayReverse();
			
			panelBtn.PlayReverse();
			
			btnContainer.SetActive(true);
			
			
			
			//Enable Mission Hint
			Mission tMis = GlobatData.getGlobalMission();
			// The button's own mission hint, hidden while it was selected, returns if it is still
			// the ongoing mission's location.
			if(tMis.location == btn.GetComponent<stageBtn>().stageID && tMis.progress == Mission.MissionProgress.MP_ON_GOING)
			{
				btn.GetComponent<stageBtn>().missionHint.SetActive(true);
			}
			else
			{
				btn.GetComponent<stageBtn>().missionHint.SetActive(false);
			}
			
			ds_btn_purchaseStage pt = btn.GetComponent <ds_btn_purchaseStage>();
			if(pt != null)
			{
				pt.label_Difficulty.gameObject.SetActive(false);
				pt.label_Rarity.gameObject.SetActive(false);
			}
			
		}
		else
		{
			// Switch: global values are overwritten first. Then the old button's highlight, labels
			// and mission hint are restored before the new button is highlighted.
			GlobatData.gv().selectedStage = stageID;
			GlobatData.gv().currentStageHexValue = stageHexValue;
			GlobatData.gv().stageType = stageType;
			GlobatData.gv().isFinalStage = isFinalStage;
			
			currentSelectDungeon = stageID;
			
			
			// This relies on lastSelectStageBtn holding the previous button, which the
			// first-selection and switch branches set.
			TweenAlpha t = lastSelectStageBtn.transform.FindChild("Sprite_Selected").GetComponent <TweenAlpha>();
			t.PlayReverse();
			// The mission fetched here is reused below for the new button's cursor skin check.
			Mission tMis = GlobatData.getGlobalMission();
			if(tMis.location == lastSelectStageBtn.GetComponent<stageBtn>().stageID && tMis.progress == Mission.MissionProgress.MP_ON_GOING)
			{
				lastSelectStageBtn.GetComponent<stageBtn>().missionHint.SetActive(true);
			}
			else
			{
				lastSelectStageBtn.GetComponent<stageBtn>().missionHint.SetActive(false);
			}
			
			ds_btn_purchaseStage pt = lastSelectStageBtn.GetComponent <ds_btn_purchaseStage>();
			if(pt != null)
			{
				pt.label_Difficulty.gameObject.SetActive(false);
				pt.label_Rarity.gameObject.SetActive(false);
			}
			
			t = btn.transform.FindChild("Sprite_Selected").GetComponent <TweenAlpha>();
			t.PlayForward();
			
			pt = btn.GetComponent <ds_btn_purchaseStage>();
			if(pt != null)
			{
				pt.label_Difficulty.gameObject.SetActive(true);
				pt.label_Rarity.gameObject.SetActive(true);
			}
			
			// Must be updated before the cursor is placed, because the placement reads
			// lastSelectStageBtn.
			lastSelectStageBtn = btn;
			
			btn.GetComponent<stageBtn>().missionHint.SetActive(false);
			
			//Set Cursor Button
			if(tMis.location == btn.GetComponent<stageBtn>().stageID && tMis.progress == Mission.MissionProgress.MP_ON_GOING)
			{
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().myUIType = GlobatData.skinableUIType.UI_MAP_MISSION_CURSOR;
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().setupUIDisplay();
				selectCusorHintBtn.SetActive(true);
			}
			else
			{
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().myUIType = GlobatData.skinableUIType.UI_MAP_CURSOR;
				selectCusor.transform.FindChild("Sprite_CursorJump").GetComponent<changableSkinUI>().setupUIDisplay();
				selectCusorHintBtn.SetActive(false);
			}
			
			
			
			selectCusor.localPosition = new Vector3(lastSelectStageBtn.transform.localPosition.x+selectCursorWidthOffset,
													lastSelectStageBtn.transform.localPosition.y+(selectCursorHeight/2),
													lastSelectStageBtn.transform.localPosition.z);
			
			if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_NORMAL)
			{
				Container_tripCost.SetActive(true);
				label_tripCost.setTextContent(DungeonList.getDungeon(currentSelectDungeon).tripCost.ToString());
			}
			else
			{
				Container_tripCost.SetActive(false);
			}
			
			//Container_rogueAppear
			
			if(GlobatData.ChkRogueRecordBit(currentSelectDungeon) == false)
			{
				Container_rogueAppear.SetActive(true);
			}
			else
			{
				Container_rogueAppear.SetActive(false);
			}
			
			panelBtn.PlayForward();
			btnContainer.SetActive(false);
			
		}
		
	}
	
	public void closeStageBtn()
	{
		// Only acts while the close button is visible, meaning stage mode is on. It shows both
		// area arrows and leaves stage mode.
		if(clostBtn.activeInHierarchy)
		{
			arrow_leftContainer.SetActive(true);
			arrow_rightContainer.SetActive(true);
			switchStageBtn(false);
		}
		
	}
	//====Other Function===========================================================================
	public void switchStageBtn( bool sw )
	{
		
		// Entering stage mode (sw true) while scrolling is already disabled returns early, since
		// the screen is already in that mode.
		if(scrollViewScript.enabled == !sw &&
			sw)
		{
			return;
		}
		
		// No change is made while the dungeon list is still scrolling.
		if(scrollViewScript.transform.gameObject.GetComponent<dungeonListView>().isScrolling)
		{
			return;
		}
		
		// Scrolling is disabled in stage mode and re-enabled when leaving it.
		scrollViewScript.enabled = !sw;
		
		clostBtn.SetActive(sw);
		
		Debug.Log("switchStageBtn: "+sw);
		
		if(sw)
		{
			if(buttonLayer != null)
			{
				buttonLayer.PlayForward();
			}
			
			dungeonSelectImage.PlayForward();
			dungeonImage.PlayForward();
			if(GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE) == false)
			{
				stageBtnClickHint.SetActive(true);
			}
		}
		else
		{
			if(buttonLayer != null)
			{
				buttonLayer.PlayReverse();
			}
			
			dungeonSelectImage.PlayReverse();
			dungeonImage.PlayReverse();
			// Leaving stage mode clears any selection and hides both click hints.
			disableGoBtn();
			
			stageBtnClickHint.SetActive(false);
			goBtnClickHint.SetActive(false);
		}
	}
	//====Other Function===========================================================================
	public void disableGoBtn ()
	{
		// No effect once exploring has started.
		if(this.isAlreadyStart)
		{
			return;
		}
		
		// lastSelectStageBtn keeps its value. Because currentSelectDungeon becomes NONE, the next
		// click takes the first-selection branch, which overwrites it.
		if(lastSelectStageBtn != null)
		{
			TweenAlpha t = lastSelectStageBtn.transform.FindChild("Sprite_Selected").GetComponent <TweenAlpha>();
			t.PlayReverse();
		}
		
		GlobatData.gv().selectedStage = DungeonList.dungeonID.DUNGEON_ID_NONE;
		currentSelectDungeon = DungeonList.dungeonID.DUNGEON_ID_NONE;
		
		
		panelBtn.PlayReverse();
		
		btnContainer.SetActive(true);
	}
	
	public void playExploreBGM()
	{
		// The go action does nothing without a selected stage.
		if(GlobatData.gv().selectedStage == DungeonList.dungeonID.DUNGEON_ID_NONE)
		{
			return;
		}
		
		GlobatData.gv().canEnemyGroupEventHappen = true;
		// Paid stage types charge the dungeon's trip cost. If gold is short, a sound plays and an
		// IAP prompt opens instead.
		if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_NORMAL ||
			GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_PURCHASE ||
			GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_ENDLESS_TOWER ||
			GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_FINAL_CAVE)
		{
			DungeonList dungeon = DungeonList.getDungeon(GlobatData.gv().selectedStage);
			
			if(GlobatData.getGold() < dungeon.tripCost)
			{
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_metal_btn_big);
				GlobatData.displayIAPAskMessageDialog(1);
			}
			else
			{
				// Gold is deducted before the run starts; for example, 300 gold and a cost of 120
				// leaves 180.
				GlobatData.addGold(dungeon.tripCost*-1);
				startExlore();
			}
			
		}
		else if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD ||
				GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD ||
				GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD )
		{
			DungeonList dungeon = DungeonList.getDungeon(GlobatData.gv().selectedStage);
			int currentProgress = GlobatData.getHiddenStageProgress(dungeon.keyName,
					(GlobatData.HiddenStageValue)GlobatData.gv().currentStageHexValue);
			// Shards needed default to 5; the 1- and 3-shard hidden types lower it.
			int needShardCount = 5;
			
			if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD)
			{
				needShardCount = 1;
			}
			else if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD)
			{
				needShardCount = 3;
			}
			
			// Only an exact match with the needed count starts directly. Other progress opens a
			// dialog offering exchangeMapShard. For example, with 3 needed and 1 held, {diamond}
			// becomes 2.
			if(currentProgress == needShardCount)
			{
				string startHiddenStageStr = Localization.Get("UI_HiddenStageGo");
				startHiddenStageStr = startHiddenStageStr.Replace("{shardname}",DungeonList.getHiddenMapName(dungeon.keyName,
					(GlobatData.HiddenStageValue)GlobatData.gv().currentStageHexValue));
				GlobatData.displayConfirmDialog(startHiddenStageStr,startExlore,null);
			}
			else
			{
				string shardNotEnought = Localization.Get("UI_HiddenStageMapShardNotEnough");
				shardNotEnought = shardNotEnought.Replace("{diamond}",(needShardCount - currentProgress).ToString());
				GlobatData.displayConfirmDialog(shardNotEnought,exchangeMapShard,null);
			}
		}
	}
	
	private void startExlore()
	{
		// Locks the selection so clicks during the scene transition have no effect.
		this.isAlreadyStart = true;
		goBtnClickHint.SetActive(false);
		stageBtnClickHint.SetActive(false);
		
		DungeonList dungeon = DungeonList.getDungeon(GlobatData.gv().selectedStage);
		// A purchased stage is flagged for removal along with its purchase ID.
		if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_PURCHASE)
		{
			GlobatData.gv().gRemovePurchaseMap = true;
			GlobatData.gv().selectedPurchaseStage = dungeon.purchaseID;
		}
		
		GlobatData.gv().sortExploreEvent(dungeon.combatNumber,dungeon.eventNumber);
		
		// For this stage, the first six entries of the sorted event list are overwritten with
		// alternating 1 and 2.
		if(dungeon.ID == DungeonList.dungeonID.STAGE_ID_D6S5)
		{
			GlobatData.gv().gEventTypeList[0] = 1;
			GlobatData.gv().gEventTypeList[1] = 2;
			GlobatData.gv().gEventTypeList[2] = 1;
			GlobatData.gv().gEventTypeList[3] = 2;
			GlobatData.gv().gEventTypeList[4] = 1;
			GlobatData.gv().gEventTypeList[5] = 2;
		}
		
		//Reset Hidden Stage Progress
		if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD ||
				GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD ||
				GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD )
		{
			// Hidden stage shard progress is reset to 0 when the run begins.
			GlobatData.setHiddenStageProgress(dungeon.keyName,
					(GlobatData.HiddenStageValue)GlobatData.gv().currentStageHexValue,0);
		}
		
		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
		audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
		string levelName = GlobatData.getSceneName(GlobatData.sceneList.scene_Adventure);
		
		// subRootParents is cleared before the adventure scene is loaded.
		GlobatData.gv().subRootParents.Clear();
		
		GlobatData.setLevelTranslation(0f,0.5f,1f,levelName);
	}
	
	private void exchangeMapShard()
	{
		// The shard requirement is recomputed here the same way as in playExploreBGM.
		DungeonList dungeon = DungeonList.getDungeon(GlobatData.gv().selectedStage);
		int currentProgress = GlobatData.getHiddenStageProgress(dungeon.keyName,
				(GlobatData.HiddenStageValue)GlobatData.gv().currentStageHexValue);
		int needShardCount = 5;
		
		if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD)
		{
			needShardCount = 1;
		}
		else if(GlobatData.gv().stageType == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD)
		{
			needShardCount = 3;
		}
		
		// One gem is charged per missing shard; for example, 5 needed and 2 held costs 3 gems, so
		// addGem(-3) runs before the run starts.
		if(GlobatData.getGem() >=  (needShardCount - currentProgress))
		{
			GlobatData.addGem((currentProgress - needShardCount));
			startExlore();
		}
		else
		{
			GlobatData.displayIAPAskMessageDialog(0);
		}
	}
	
	
	//====Other Function===========================================================================
	public void displayWorldStory()
	{
		GlobatData.displayWorldStoryList();
	}
	
	public void displayMonsterCollect()
	{
		GlobatData.displayMonsterCollect();
	}
	
	public void openShop()
	{
		// Hides the shop button for the rest of this visit; the event DB value is not changed
		// here.
		GlobatData.gv().isFromDungeonSelect = true;
		btn_Shop.SetActive(false);
	}
	
	public void displayMissionInfo()
	{
		Mission tMis = GlobatData.getGlobalMission();
		// The displayed reward is the mission level cast to int.
		int rewardVal = (int)tMis.level;
		// The text uses NGUI markup: [b] for bold, [000000] for black, and [-] to end the color.
		missionInfoName.setTextContent("[b]"+Localization.Get("mission_title") + Localization.Get(tMis.key_name)+"[/b]");
		missionInfoName.GetComponent<UILabel>().color = Mission.getMissionLevelColor(tMis.level);
		missionInfoTarget.setTextContent("[000000]"+Mission.getMissionTargetMessage()+"[-]");
		missionInfoReward.setTextContent(rewardVal.ToString());
		// The start message's {location} and {mon_name} placeholders are filled with the mission
		// dungeon's sub key name and the target monster's name.
		string msg = Localization.Get(tMis.key_start_message);
		string msg_01 = Localization.Get(DungeonList.getDungeon(tMis.location).subkeyName);
		string msg_02 = Monster.getMonsterByID(tMis.targetMonster,true).name;
		msg = msg.Replace("{location}",msg_01);
		msg = msg.Replace("{mon_name}",msg_02);
		missionOriginalMessage.setTextContent(msg);
		
		missionInfoPanel.PlayForward();
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_mission_info_btn);
	}
	
	//Swtich guide message
	public void switchHintMessage ()
	{
		// New text is written only when the tween will play forward, so it changes while hidden.
		// For example, call 1 writes the slide or click hint, call 2 only fades it out, and call 3
		// writes the click hint.
		if(isForwardMsg)
		{
			if(!secondMsg)
			{
				if(GlobatData.getDungeonProgress() > 1)
				{
					guideMsg01.text = Localization.Get("Hint_SlideSelectArea");
				}
				else
				{
					guideMsg01.text = Localization.Get("Hint_ClickSelectStage");
				}
			}
			else
			{
				guideMsg01.text = Localization.Get("Hint_ClickSelectStage");
			}
			secondMsg = !secondMsg;
		}
		
		guideMsg01.GetComponent<TweenAlpha>().Toggle();
		isForwardMsg = !isForwardMsg;
	}	
	
	public void disableHintCursor ()
	{
		// Fades the cursor and destroys its object after 2 seconds; the null check skips the call
		// once it has been destroyed.
		if(clickCursorWidget != null)
		{
			clickCursorWidget.PlayForward();
			Object.DestroyObject((Object)clickCursorWidget.gameObject,2f);
		}
	}
	
	///////free select area
	public void displayFreeSelectAreaUI ()
	{
		//find UI root
		GameObject uiRootObject = GameObject.Find ( "UI Root Sub" );
		
		// "UI Root Sub" is preferred, with "UI Root" as the fallback.
		if(uiRootObject == null)
		{
			uiRootObject = GameObject.Find ( "UI Root" );
		}
		if(uiRootObject == null)
		{
			Debug.LogError("displayFreeSelectAreaUI: Can't find root object");
			return;
		}
		
		Debug.Log("displayFreeSelectAreaUI");
		//show free select area Panel
		string resourcesPath = "Prefabs/"+"Panel_WorldMap";
		// Each call loads the Panel_WorldMap prefab from Resources and adds a new instance under
		// the root.
		GameObject prefabObject = ( GameObject ) Resources.Load ( resourcesPath );
		NGUITools.AddChild(uiRootObject,prefabObject);
	}
}
