/*
 * Runs the endless tower stage-select panel and the final cave panel: it reads floor, stage,
 * score, respawn floor and save-symbol counts from GlobatData and shows them as labels, gray or
 * white stage buttons, a select cursor and two background textures. Start picks the view from a
 * game-guide bit or the return flag. A stage-pass flag in GlobatData.gv() makes setup hold the
 * cursor on the previous button and Invoke a 2-second-delayed tween to the current one.
 * moveCursorDone or moveFinalCaveCursorDone then rerun setup with bNewStageAppear set to play
 * particles. Marking and returning spend one save symbol through a confirm dialog keyed by
 * currentConfrmItem.
 */
using UnityEngine;
using System.Collections;

public class panelEndlessTower : MonoBehaviour {
	public sceneCtl_dungeonSelect mainSceneControlScript;
	public GameObject arrow_Right;
	public GameObject endlessTower_arrow;
	public GameObject dungeonImage;
	public GameObject scrollView;
	public GameObject purchaseStageBtn;
	public GameObject bansheeBarBtn;
	public GameObject leaderboardBtn;
	public GameObject dungeonNameLabel;
	public GameObject gateNameLabel;
	public UITexture clearSymbol;
	public sceneCtl_dungeonSelect controlScript;
	public TweenAlpha stageSelectBGTweenAlpha;
	public TweenScale stageSelectBGTweenScale;
	public UISubLabel currentFloorNumberLabel;
	public UISubLabel nameFloorLabel;
	public endlessTower_stageBtn[] stageBtns;
	public GameObject optionBtnPanel;
	public GameObject goBtn;
	public GameObject returnBtn;
	public GameObject backArrowBtn;
	public GameObject backArrowBtnToGate;
	public GameObject btn_BansheeBar;
	public endlessTower_textureBG endlessTowerHomePage;
	public Transform selectCusor;
	public TweenAlpha stageBtnAlpha;
	public Transform newStageParticle;
	public ParticleSystem particle_newStageMain;
	public ParticleSystem particle_newStageSub;
	public GameObject clearPanel;
	public TweenPosition floorChangeAnimate;
	public UITexture texture_bgDown;
	public UITexture texture_bgUp;
	public GameObject label_description;
	public GameObject label_description_bg_layer;
	public GameObject closeGateBtn;
	public GameObject arenaBtn;
	public TweenAlpha panel_gate;
	public GameObject label_ETmission_complete;
	public GameObject label_ETmission_fail;
	public UILabel label_highScore;
	public UILabel label_currentScore;
	
	public UILabel label_mark;
	public GameObject panelGo;
	public GameObject panelSave;
	public UILabel label_mark_confirm;
	public TweenAlpha panel_confirm_message;
	public UIButton markBtn;
	public UIButton returnMarkBtn;
	public GameObject yesBtn;
	public GameObject noBtn;
	public ParticleSystem markAddEffect;
	public GameObject returnMarkEffect;
	public UISubLabel saveSymbolValue;
	public GameObject markStageBtn;
	public GameObject stageCursor;
	public GameObject stageGoBtn;
	
	/// <summary>
	/// Which confirm dialog is open: 1 for marking the floor, 2 for returning to the mark.
	/// pressYesBtn branches on it, and it keeps its last value after the action.
	/// </summary>
	private int currentConfrmItem = 0;
	
	/// <summary>
	/// Set by displayEndlessTowerFromGate and cleared by displayEndlessTower and displayFinalCave.
	/// It chooses which back arrow shows and what disableEndlessTower restores.
	/// </summary>
	private bool bComeFromGate = false;
	/// <summary>
	/// Set by the cursor-done handlers and cleared by the setup method that reads it, so particles
	/// and sound play once per new stage. The tower and final cave share it.
	/// </summary>
	private bool bNewStageAppear = false;
	/// <summary>
	/// Cached from the cursor widget during setup. The delayed cursor tweens read it, and they run
	/// 2 seconds after setup has stored it.
	/// </summary>
	private float selectCursorHeight = 0;
	
	/// <summary>
	/// Resource names under Screen_DungeonSelect/EndlessTower, indexed 0 to 4 by setupScrollBG.
	/// </summary>
	private string[] scrollBGTextureName = {
		"無盡塔_01","無盡塔_02","無盡塔_03","無盡塔_04","無盡塔_05",
	};
	
	public GameObject go_finalCave;
	public Transform[] tf_ary_finalStagebtns; 
	public Transform tf_final_selectCusor;
	public GameObject go_finalGoBtn;
	public Transform tf_finalNewStageParticle;
	public ParticleSystem tf_finalParticle_newStageMain;
	public ParticleSystem tf_finalParticle_newStageSub;
	 
	public GameObject go_transferMessageWindow;
	public UILabel label_transferMessage;
	public GameObject go_nextBtn;
	public GameObject go_closeBtn;
		
	// Use this for initialization
	void Start () {
		// Labels and backgrounds are filled from the stored floor before a view is chosen. The
		// floor text comes from a localized template with a <number> placeholder.
		int currentFloorNumber = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		string displayString = Localization.Get ("ET_UI_FLOOR_NUMBER");
		
		//map pass
		if (GlobatData.gv ().bEndlessTowerPassFloor) {
			// After a floor is passed, the labels and backgrounds show one floor below the stored
			// value, e.g. stored 7 shows floor 6. newFloorScrollEffect later rewrites the labels
			// with the stored number, and setupCurrentStageBtn clears the flag.
			currentFloorNumber--;
		}
		
		setupScrollBG (currentFloorNumber);
		
		displayString = displayString.Replace ("<number>",currentFloorNumber.ToString());
		currentFloorNumberLabel.setTextContent (displayString);
		
		nameFloorLabel.setTextContent (Localization.Get ("EndlessTower_Name") +"[sub] "+ displayString+"[/sub]");
		
		// Every button starts gray; setup turns only the current one white.
		foreach (endlessTower_stageBtn btn in stageBtns) {
			btn.GetComponent<UISprite>().color = Color.gray;
		}
		foreach (Transform tf in tf_ary_finalStagebtns) {
			tf.GetComponent<UISprite>().color = Color.gray;
		}
		
		// The final cave guide bit takes precedence over the tower return path. With neither, no
		// view method runs here.
		if (GlobatData.ChkGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FINAL_CAVE)) {
			go_finalCave.SetActive(true);
			displayFinalCave();
		} else
		
		if (GlobatData.gv ().isReturnFromEndlessTower == true) {
			// Both return flags are cleared so a later Start does not reopen the tower view again;
			// goBtnPress sets the first one.
			GlobatData.gv ().isReturnFromEndlessTower = false;
			GlobatData.gv ().isReturnFromExplore = false;
			GetComponent<TweenAlpha>().PlayForward();
			displayEndlessTower ();
			endlessTowerHomePage.displayStageBtn();
		}
		
		Debug.Log("GlobatData.getGlobalETMission().progress " + GlobatData.getGlobalETMission().progress);
		
		// A completed mission shows its label and stores that label and the bar button in
		// GlobatData.gv().
		if (GlobatData.getGlobalETMission().progress == Mission.MissionProgress.MP_COMPLETE) {
			label_ETmission_complete.SetActive(true);
			GlobatData.gv().label_ETmission_complete = label_ETmission_complete;
			GlobatData.gv().btn_ETmission_complete = btn_BansheeBar;
		} 
		
		if(GlobatData.getGlobalETMission().progress == Mission.MissionProgress.MP_FAIL) {
			label_ETmission_fail.SetActive(true);
			// A failed mission stores its fail label in the same gv field the complete branch
			// uses.
			GlobatData.gv().label_ETmission_complete = label_ETmission_fail;
		}
		
		label_currentScore.text = Localization.Get("UI_MsgETCurrentScore") +GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE);
		label_highScore.text = Localization.Get ("UI_MsgETHighScore") +GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE);
		
		// Refreshes the save-symbol count and mark label whichever view was chosen.
		updateMarkLabel();
	}
	
	/// <summary>
	/// Places the highlight, cursor and particles for the stored tower stage and writes the
	/// selection into GlobatData.gv(). It is called on open, after the cursor tween, and after
	/// returning to a mark.
	/// </summary>
	private void setupCurrentStageBtn(){
		
		updateMarkBtnDisplay ();
		
		int currentStage = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);
		
		// ENDLESS_TOWER_CURRENT_STAGE is 1-based: stage 1 maps to stageBtns[0], so 0 or a value
		// above the array length throws.
		GameObject currentBtn = stageBtns[currentStage-1].gameObject;
		
		// A passed floor hides the action buttons, shows the clear panel and stops the music. The
		// flag is cleared here so this triggers once.
		if (GlobatData.gv ().bEndlessTowerPassFloor) {
			goBtn.SetActive (false);
			returnBtn.SetActive(false);
			markStageBtn.SetActive(false);
			clearPanel.SetActive (true);
			
			audio_manager.stopBGM();
			
			GlobatData.gv ().bEndlessTowerPassFloor = false;
		}else
		if(GlobatData.gv().bEndlessTowerPassStage){
			goBtn.SetActive (false);
			returnBtn.SetActive(false);
			markStageBtn.SetActive(false);
			currentBtn = stageBtns[currentStage-2].gameObject;
			Invoke("moveCursorForNewStage", 2.0f);
		}
		
		// Read before the cursor position below and before the delayed tween, both of which raise
		// the cursor by half this height.
		selectCursorHeight = selectCusor.GetComponent<UIWidget>().height;
		
		currentBtn.GetComponent<UISprite>().color = Color.white;
		
		// True only when moveCursorDone re-entered setup. It bursts particles at the new button,
		// plays the sound and brings back the buttons the pass-stage branch hid.
		if (bNewStageAppear == true) {
			newStageParticle.localPosition = new Vector3(currentBtn.transform.localPosition.x,
			                                                          currentBtn.transform.localPosition.y,
			                                                          currentBtn.transform.localPosition.z);
			particle_newStageMain.Emit(2);
			particle_newStageSub.Emit(8);
			
			audio_manager.playUISoundClip (audio_manager.SoundList.UI_new_stage_appear);
			
			bNewStageAppear = false;
			
			goBtn.SetActive (true);
			returnBtn.SetActive(true);
			markStageBtn.SetActive(true);
		}
		
		// The cursor sits right of the button by selectCursorWidthOffset and is raised by half its
		// own height, e.g. a 40-high cursor is placed 20 above the button's y.
		selectCusor.localPosition = new Vector3(currentBtn.transform.localPosition.x + mainSceneControlScript.selectCursorWidthOffset,
		                                                      currentBtn.transform.localPosition.y + (selectCursorHeight/2.0f),
		                                                      currentBtn.transform.localPosition.z);
		
		// Every tower stage launches with the same dungeon ID; the specific stage travels in
		// selectedEndlessTowerStage.
		GlobatData.gv().selectedStage = DungeonList.dungeonID.STAGE_ID_ETS1;
		GlobatData.gv().selectedEndlessTowerStage = GlobatData.getDBEndlessTowerStageID(currentStage);
		
		GlobatData.gv().stageType = DungeonList.stageType.STAGE_TYPE_ENDLESS_TOWER;

		foreach (endlessTower_stageBtn btn in stageBtns) {
			btn.updateBtnName();
		}
	}
	
	/// <summary>
	/// Opens the stage-select view over the tower home page. When a floor was just passed, the
	/// cursor and button fade-in is skipped because newFloorScrollEffect calls
	/// displayStageBtnContainer later. setupCurrentStageBtn then reads and clears the pass flag.
	/// </summary>
	public void displayStageSelectBg(){
		stageSelectBGTweenAlpha.PlayForward();
		stageSelectBGTweenScale.PlayForward();
		
		label_description.SetActive(false);
		label_description_bg_layer.SetActive(false);
		
		if (GlobatData.gv ().bEndlessTowerPassFloor == false) {
			displayStageBtnContainer();
		}
		optionBtnPanel.SetActive (false);
		
		goBtn.SetActive (true);
		returnBtn.SetActive (true);
		markStageBtn.SetActive(true);
		
		backArrowBtn.SetActive (false);
		backArrowBtnToGate.SetActive (false);
		
		setupCurrentStageBtn();
	}
	
	/// <summary>
	/// Starts the tower music and replays the cursor and button fades. ResetToBeginning before
	/// PlayForward makes the fade run again even if it already finished.
	/// </summary>
	private void displayStageBtnContainer(){
		
		audio_manager.playBGM (audio_manager.BGMList.BGM_ENDLESS_TOWER);
		
		selectCusor.gameObject.SetActive (true);

		selectCusor.GetComponent<TweenAlpha>().ResetToBeginning();
		selectCusor.GetComponent<TweenAlpha>().PlayForward();
		
		stageBtnAlpha.gameObject.SetActive (true);
		stageBtnAlpha.GetComponent<TweenAlpha>().ResetToBeginning();
		stageBtnAlpha.GetComponent<TweenAlpha>().PlayForward();
	}
	
	/// <summary>
	/// Reverses displayStageSelectBg and returns to the home page, showing the back arrow that
	/// matches bComeFromGate.
	/// </summary>
	public void closeStageSelectBg(){
		stageSelectBGTweenAlpha.PlayReverse();
		stageSelectBGTweenScale.PlayReverse();
		
		optionBtnPanel.SetActive (true);
		
		goBtn.SetActive (false);
		returnBtn.SetActive (false);
		
		if (bComeFromGate == true) {
			backArrowBtnToGate.SetActive (true);
		} else {
			backArrowBtn.SetActive (true);
		}
		
		endlessTowerHomePage.displayPage();
		
		selectCusor.gameObject.SetActive (false);
		stageBtnAlpha.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Switches the screen to the tower view when entered from the dungeon list. It hides the list
	/// widgets, shows the bar button only for a completed mission and grants two story entries.
	/// </summary>
	public void displayEndlessTower(){
		
		stageCursor.SetActive (false);
		stageGoBtn.SetActive (false);
		
		bComeFromGate = false;
		
		clearSymbol.enabled = false;
		
		audio_manager.playBGM (audio_manager.BGMList.BGM_ENDLESS_TOWER);
		
		dungeonNameLabel.SetActive(false);
		purchaseStageBtn.SetActive(false);
		bansheeBarBtn.SetActive(true);
		
		if(GlobatData.getGlobalETMission().progress == Mission.MissionProgress.MP_COMPLETE) {
			btn_BansheeBar.SetActive(true);
		}
		else {
			btn_BansheeBar.SetActive(false);
		}
		
		controlScript.disableHintCursor();
		arrow_Right.SetActive(false);
		endlessTower_arrow.SetActive(false);
		dungeonImage.SetActive(false);
		scrollView.SetActive(false);
		
		GlobatData.giveStory (WorldStory.WorldStoryID.WS_FORCE_036);
		GlobatData.giveStory (WorldStory.WorldStoryID.WS_FORCE_037);
		
		backArrowBtnToGate.SetActive (false);
		backArrowBtn.SetActive (false);
		
		// bComeFromGate was set false above, so this shows backArrowBtn.
		if (bComeFromGate == true) {
			backArrowBtnToGate.SetActive (true);
		} else {
			backArrowBtn.SetActive (true);
		}
	}
	
	/// <summary>
	/// Gate-side counterpart of displayEndlessTower: it hides the gate widgets instead of the list
	/// widgets. With bComeFromGate set true, the check below shows backArrowBtnToGate.
	/// </summary>
	public void displayEndlessTowerFromGate(){
		
		stageCursor.SetActive (false);
		stageGoBtn.SetActive (false);

		bComeFromGate = true;
		
		bansheeBarBtn.SetActive(true);

		
		Debug.Log ("gateNameLabel.SetActive(false);");
		gateNameLabel.SetActive(false);
		
		if(GlobatData.getGlobalETMission().progress == Mission.MissionProgress.MP_COMPLETE) {
			btn_BansheeBar.SetActive(true);
		}
		else {
			btn_BansheeBar.SetActive(false);
		}
		
		closeGateBtn.SetActive(false);
		arenaBtn.SetActive (false);
		
		audio_manager.playBGM (audio_manager.BGMList.BGM_ENDLESS_TOWER);
		
		backArrowBtnToGate.SetActive (false);
		backArrowBtn.SetActive (false);
		
		if (bComeFromGate == true) {
			backArrowBtnToGate.SetActive (true);
		} else {
			backArrowBtn.SetActive (true);
		}
	}
	
	
	/// <summary>
	/// Leaves the tower view and restores the screen bComeFromGate names, with its music and
	/// widgets. stageCursor and stageGoBtn, hidden on entry, return in both cases.
	/// </summary>
	public void disableEndlessTower(){
		
		stageCursor.SetActive (true);
		stageGoBtn.SetActive (true);
			
		if(bComeFromGate == true){
			Debug.Log ("gateNameLabel.SetActive(true);");
			gateNameLabel.SetActive(true);
			
			audio_manager.playBGM (audio_manager.BGMList.BGM_THE_GATE);
						
			closeGateBtn.SetActive(true);
			arenaBtn.SetActive (true);
			
			bansheeBarBtn.SetActive(false);
			btn_BansheeBar.SetActive(false);
			
			panel_gate.PlayForward ();
		}else {
			
			clearSymbol.enabled = true;
			
			audio_manager.playBGM (audio_manager.BGMList.BGM_STAGE_SELECT);
			
			dungeonNameLabel.SetActive(true);
			purchaseStageBtn.SetActive(true);
			bansheeBarBtn.SetActive(false);
			
			btn_BansheeBar.SetActive(false);
			
			arrow_Right.SetActive(true);
			endlessTower_arrow.SetActive(true);
			dungeonImage.SetActive(true);
			scrollView.SetActive(true);
		}
	}
	
	/// <summary>
	/// Invoked 2 seconds after setupCurrentStageBtn saw a passed stage. It clears the flag, rereads
	/// the stage and tweens the cursor from the previous button to the current one with setup's
	/// offsets. The stage must be at least 2.
	/// </summary>
	private void moveCursorForNewStage(){
		GlobatData.gv ().bEndlessTowerPassStage = false;
		int currentStage = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);
		
		GameObject prevBtn = stageBtns[currentStage-2].gameObject;
		
		GameObject currentBtn = stageBtns[currentStage-1].gameObject;
		
		TweenPosition tp = selectCusor.GetComponent<TweenPosition>();
		
		tp.from = new Vector3(prevBtn.transform.localPosition.x + mainSceneControlScript.selectCursorWidthOffset,
		                                        prevBtn.transform.localPosition.y + (selectCursorHeight/2.0f),
		                                        prevBtn.transform.localPosition.z);
		
		tp.to = new Vector3(currentBtn.transform.localPosition.x + mainSceneControlScript.selectCursorWidthOffset,
		                                      currentBtn.transform.localPosition.y + (selectCursorHeight/2.0f),
		                                      currentBtn.transform.localPosition.z);
		
		tp.PlayForward();
	}
	
	/// <summary>
	/// Regrays every button and re-enters setup with bNewStageAppear set. Because the pass-stage
	/// flag is already cleared, setup now highlights the current button and plays the new-stage
	/// effects.
	/// </summary>
	public void moveCursorDone(){
		foreach (endlessTower_stageBtn btn in stageBtns) {
			btn.GetComponent<UISprite>().color = Color.gray;
		}
		
		bNewStageAppear = true;
		
		setupCurrentStageBtn();
	}
	
	/// <summary>
	/// Starts the floor-change tween and the timed scroll effect together.
	/// </summary>
	public void newFloorAnimateDone(){

		floorChangeAnimate.PlayForward();
		StartCoroutine(newFloorScrollEffect());
	}
	
	/// <summary>
	/// Timeline after a floor clear: sound at 1 s, cursor and button fade-in at 2.5 s, and go and
	/// return buttons at 3 s. The labels then show the stored floor, replacing the one-lower floor
	/// Start displayed.
	/// </summary>
	IEnumerator newFloorScrollEffect(){
		yield return new WaitForSeconds(1.0f);
		
		audio_manager.playUISoundClip (audio_manager.SoundList.main_menu_Advenure);
		
		yield return new WaitForSeconds(1.5f);
		
		displayStageBtnContainer();
		
		markStageBtn.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		goBtn.SetActive (true);
		returnBtn.SetActive (true);

		int currentFloorNumber = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		string displayString = Localization.Get ("ET_UI_FLOOR_NUMBER");
		
		displayString = displayString.Replace ("<number>",currentFloorNumber.ToString());
		currentFloorNumberLabel.setTextContent (displayString);
		
		nameFloorLabel.setTextContent (Localization.Get ("EndlessTower_Name") +"[sub] "+ displayString+"[/sub]");
	}
	
	public void newFloorScrollDone(){
		clearPanel.SetActive (false);
	}
	
	/// <summary>
	/// Read by the next Start to reopen this panel in the tower view.
	/// </summary>
	public void goBtnPress(){
		GlobatData.gv ().isReturnFromEndlessTower = true;
	}
	
	/// <summary>
	/// Picks lower and upper background indices. Floor 1 gives (0,1); otherwise floor % 4 of 2
	/// gives (1,2), 3 gives (2,3), 0 gives (3,4) and 1 gives (4,1). For example, floor 6 gives
	/// (1,2) and floor 9 gives (4,1). Each floor's upper index is the next floor's lower one, and
	/// index 0 is used only for floor 1.
	/// </summary>
	public void setupScrollBG(int floor){
		
		int bg_id_1;
		int bg_id_2;
		
		if (floor == 1) {
			bg_id_1 = 0;
			bg_id_2 = 1;
		} else
		if (floor % 4 == 2) {
			bg_id_1 = 1;
			bg_id_2 = 2;
		} else
		if (floor % 4 == 3) {
			bg_id_1 = 2;
			bg_id_2 = 3;
		} else
		if (floor % 4 == 0) {
			bg_id_1 = 3;
			bg_id_2 = 4;
		} else {
			bg_id_1 = 4;
			bg_id_2 = 1;
		}
		
		// Resources.Load returns null for a missing path, and that null is assigned as the
		// texture.
		Texture2D tex1 = (Texture2D)Resources.Load("Screen_DungeonSelect/EndlessTower/"+scrollBGTextureName[bg_id_1], typeof(Texture2D));
		Texture2D tex2 = (Texture2D)Resources.Load("Screen_DungeonSelect/EndlessTower/"+scrollBGTextureName[bg_id_2], typeof(Texture2D));
		
		texture_bgDown.mainTexture = tex1;
		texture_bgUp.mainTexture = tex2;
	}
	
	public void goBar(){
		GlobatData.gv().isFromEndlessTowerToBar = true;
	}

	/// <summary>
	/// Refreshes the mark label before fading in the go and save panels together.
	/// </summary>
	public void displaySavePanel(){
		
		updateMarkLabel();
		
		panelGo.GetComponent<TweenAlpha>().PlayForward();
		panelSave.GetComponent<TweenAlpha>().PlayForward();
	}
	
	public void exitSavePanel(){
		panelGo.GetComponent<TweenAlpha>().PlayReverse();
		panelSave.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	/// <summary>
	/// A RESPAWN_FLOOR of 0 means no floor is marked. The button uses one sprite set per state,
	/// with the other state's sprite as its pressed sprite; saveSymbolValue shows the remaining
	/// count.
	/// </summary>
	private void updateMarkLabel(){
		
		string markSymbol = "探索地點選取";
		string normalSymbol = "探索一般地點";
		
		saveSymbolValue.setTextContent (GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL).ToString());
		
		int markFloorNumber = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR);
		
		
		if (markFloorNumber == 0) {
			label_mark.text = Localization.Get("UI_MsgETMarkFloor") + Localization.Get("UI_MsgETNoMark");
			markStageBtn.GetComponent<UISprite>().spriteName = normalSymbol;
			markStageBtn.GetComponent<UIButton>().normalSprite = normalSymbol;
			markStageBtn.GetComponent<UIButton>().hoverSprite = normalSymbol;
			markStageBtn.GetComponent<UIButton>().pressedSprite = markSymbol;
			markStageBtn.GetComponent<UIButton>().disabledSprite = normalSymbol;
		}else{
			string displayString = Localization.Get ("ET_UI_FLOOR_NUMBER");
			displayString = displayString.Replace ("<number>",markFloorNumber.ToString());
		
			label_mark.text = Localization.Get("UI_MsgETMarkFloor") + displayString;
			markStageBtn.GetComponent<UISprite>().spriteName = markSymbol;
			markStageBtn.GetComponent<UIButton>().normalSprite = markSymbol;
			markStageBtn.GetComponent<UIButton>().hoverSprite = markSymbol;
			markStageBtn.GetComponent<UIButton>().pressedSprite = normalSymbol;
			markStageBtn.GetComponent<UIButton>().disabledSprite = markSymbol;
		}
	}
	
	/// <summary>
	/// Marking always offers Yes; currentConfrmItem 1 routes pressYesBtn to markPoint.
	/// </summary>
	public void displayMarkConfirm(){
		yesBtn.SetActive (true);
		label_mark_confirm.text = "[000000]" + Localization.Get("UI_MsgETMarkFloorConfirm") + "[-]";
		currentConfrmItem = 1;
		displayConfirmMessage();
	}
	
	/// <summary>
	/// When nothing is marked or the mark equals the current floor, Yes is hidden, only No shows,
	/// and currentConfrmItem keeps its old value. Otherwise {floor} becomes the marked number in
	/// NGUI color tags, e.g. mark 5 gives [A00000]5[-], and item 2 is set.
	/// </summary>
	public void displayReturnConfirm(){
		yesBtn.SetActive (true);
		
		int markFloorNumber = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR);
		
		if (markFloorNumber == 0) {
			label_mark_confirm.text = "[000000]" + Localization.Get("UI_MsgETMarkReturnConfirmNoMark") + "[-]";
			yesBtn.SetActive (false);
		} else if(markFloorNumber == GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR)){
			label_mark_confirm.text = "[000000]" + Localization.Get("UI_MsgETMarkReturnConfirmSameMark") + "[-]";
			yesBtn.SetActive (false);
		}else {
			string displayString = "[000000]" + Localization.Get ("UI_MsgETMarkReturnConfirm") + "[-]";
			displayString = displayString.Replace ("{floor}","[A00000]"+ markFloorNumber.ToString() +"[-]");
		
			label_mark_confirm.text = displayString;
			currentConfrmItem = 2;
		}
		
		
		displayConfirmMessage();
	}
	
	private void displayConfirmMessage(){
		noBtn.SetActive (true);
		panel_confirm_message.PlayForward();
	}
	
	public void closeConfirmMessage(){
		yesBtn.SetActive (false);
		noBtn.SetActive (false);
		panel_confirm_message.PlayReverse();
	}
	
	/// <summary>
	/// Spends one save symbol before acting, then refreshes the buttons so a count of 0 disables
	/// both. The dialog closes whatever currentConfrmItem held.
	/// </summary>
	public void pressYesBtn(){
		GlobatData.addEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL, -1);
		updateMarkBtnDisplay();
		
		if (currentConfrmItem == 1){
			markPoint();
		} else if (currentConfrmItem == 2) {
			returnToMarkPoint();
		}
		
		closeConfirmMessage ();
	}
	
	/// <summary>
	/// Stores the current floor as the respawn floor, refreshes the label, plays the effects and
	/// fades out the go and save panels.
	/// </summary>
	public void markPoint(){
		
		int currentFloorNumber = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		
		GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR, currentFloorNumber);
		
		updateMarkLabel();
		
		audio_manager.playUISoundClip (audio_manager.SoundList.explore_stillBufferAdd);
		
		markAddEffect.Emit (3);
		
		exitSavePanel();
	}
	
	/// <summary>
	/// Moves the run to the marked floor at stage 1, clears the mark to 0 so it is used once, and
	/// regenerates that floor's stages. Only panelSave fades here; doneReturnMark refreshes the
	/// display and fades panelGo.
	/// </summary>
	public void returnToMarkPoint(){
		
		int markFloorNumber = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR);
	
		GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR, markFloorNumber);
		GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 1);
		
		GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR, 0);
		
		GlobatData.generateEndlessTowerStage(markFloorNumber);
		
		returnMarkEffect.SetActive(true);
		
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_timeJump);
		
		panelSave.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	/// <summary>
	/// Rebuilds the background, stage buttons, mark label and floor labels from the floor
	/// returnToMarkPoint wrote.
	/// </summary>
	public void doneReturnMark(){
		
		int currentFloor = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		
		setupScrollBG(currentFloor);
		
		foreach (endlessTower_stageBtn btn in stageBtns) {
			btn.GetComponent<UISprite>().color = Color.gray;
		}	
		setupCurrentStageBtn();
		
		updateMarkLabel();
		
		int currentFloorNumber = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		string displayString = Localization.Get ("ET_UI_FLOOR_NUMBER");
		
		displayString = displayString.Replace ("<number>",currentFloorNumber.ToString());
		currentFloorNumberLabel.setTextContent (displayString);
		
		nameFloorLabel.setTextContent (Localization.Get ("EndlessTower_Name") +"[sub] "+ displayString+"[/sub]");
		
		panelGo.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	/// <summary>
	/// Both mark buttons are enabled unless the save-symbol count is exactly 0.
	/// </summary>
	public void updateMarkBtnDisplay(){
	 	markBtn.isEnabled = true;
		returnMarkBtn.isEnabled = true;
		if (GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL) == 0) {
			markBtn.isEnabled = false;
			returnMarkBtn.isEnabled = false;
		} 
	}

	/// <summary>
	/// Final cave view, like displayEndlessTower but with its own music and no bar button, back
	/// arrows or option panel. On first entry a two-page message opens, and the guide bit is
	/// cleared so it shows once.
	/// </summary>
	public void displayFinalCave(){
		
		stageCursor.SetActive (false);
		stageGoBtn.SetActive (false);
		
		bComeFromGate = false;
		
		clearSymbol.enabled = false;
		
		audio_manager.playBGM (audio_manager.BGMList.BGM_FINAL_CAVE);
		
		dungeonNameLabel.SetActive(false);
		purchaseStageBtn.SetActive(false);
		bansheeBarBtn.SetActive(false);
		btn_BansheeBar.SetActive(false);
	
		controlScript.disableHintCursor();
		arrow_Right.SetActive(false);
		endlessTower_arrow.SetActive(false);
		dungeonImage.SetActive(false);
		scrollView.SetActive(false);
		
		backArrowBtnToGate.SetActive (false);
		backArrowBtn.SetActive (false);
		
		backArrowBtnToGate.SetActive (false);
		backArrowBtn.SetActive (false);
		
		optionBtnPanel.SetActive (false);
		setupCurrentFinalCaveStageBtn();
		
		if (GlobatData.ChkGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FIRST_ENTER_FINAL_CAVE)) {
			label_transferMessage.text = Localization.Get ("evmsg_FinalCaveMsg01");
			go_transferMessageWindow.SetActive(true);
			audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_finalCaveEnter);
		
			GlobatData.ClrGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FIRST_ENTER_FINAL_CAVE);
		}
	}

	/// <summary>
	/// Second page of the first-entry message; swaps the next button for close.
	/// </summary>
	public void nextTransferMsgPage(){
		label_transferMessage.text = Localization.Get ("evmsg_FinalCaveMsg02");
		go_nextBtn.SetActive(false);
		go_closeBtn.SetActive(true);
	}

	public void closeTransferMsgWindow(){
		go_transferMessageWindow.GetComponent<TweenAlpha>().PlayForward ();
	}

	/// <summary>
	/// Final cave progress is a 0-based index shared by tf_ary_finalStagebtns and a_id: progress 0
	/// selects D11S1 and the first button, so the five IDs bound it to 0 through 4. Unlike the
	/// tower, the dungeon ID itself names the stage. Pass flags work as in setupCurrentStageBtn,
	/// one index lower.
	/// </summary>
	private  void setupCurrentFinalCaveStageBtn(){
		
		DungeonList.dungeonID[] a_id = {DungeonList.dungeonID.STAGE_ID_D11S1,
										DungeonList.dungeonID.STAGE_ID_D11S2,
										DungeonList.dungeonID.STAGE_ID_D11S3,
										DungeonList.dungeonID.STAGE_ID_D11S4,
										DungeonList.dungeonID.STAGE_ID_D11S5,};
		
		int currentStage = GlobatData.getFinalCaveProgress ();
		
		GameObject currentBtn = tf_ary_finalStagebtns[currentStage].gameObject;
		
		if (GlobatData.gv ().bFinalCavePassFloor) {
			
			go_finalGoBtn.SetActive (false);
			clearPanel.SetActive (true);
			
			audio_manager.stopBGM();
			
			GlobatData.gv ().bFinalCavePassFloor = false;
		}else
		if(GlobatData.gv().bFinalCavePassStage){
			go_finalGoBtn.SetActive (false);
			currentBtn = tf_ary_finalStagebtns[currentStage-1].gameObject;
			Invoke("moveFinalCaveCursorForNewStage", 2.0f);
		}
		
		selectCursorHeight = tf_final_selectCusor.GetComponent<UIWidget>().height;
		
		currentBtn.GetComponent<UISprite>().color = Color.white;
		
		if (bNewStageAppear == true) {
			tf_finalNewStageParticle.localPosition = new Vector3(currentBtn.transform.localPosition.x,
			                                                    currentBtn.transform.localPosition.y,
			                                                    currentBtn.transform.localPosition.z);
			tf_finalParticle_newStageMain.Emit(2);
			tf_finalParticle_newStageSub.Emit(8);
			
			audio_manager.playUISoundClip (audio_manager.SoundList.UI_new_stage_appear);
			
			bNewStageAppear = false;
			
			go_finalGoBtn.SetActive (true);
		}
		
		tf_final_selectCusor.localPosition = new Vector3(currentBtn.transform.localPosition.x + mainSceneControlScript.selectCursorWidthOffset,
		                                                      currentBtn.transform.localPosition.y + (selectCursorHeight/2.0f),
		                                                      currentBtn.transform.localPosition.z);
		
		GlobatData.gv().selectedStage = a_id[currentStage];
		
		GlobatData.gv().stageType = DungeonList.stageType.STAGE_TYPE_FINAL_CAVE;
		
	}

	/// <summary>
	/// Final cave twin of moveCursorForNewStage; progress must be at least 1 for the previous
	/// button to exist.
	/// </summary>
	private void moveFinalCaveCursorForNewStage(){
		GlobatData.gv ().bFinalCavePassStage = false;
		int currentStage = GlobatData.getFinalCaveProgress ();
		
		GameObject prevBtn = tf_ary_finalStagebtns[currentStage-1].gameObject;
		
		GameObject currentBtn = tf_ary_finalStagebtns[currentStage].gameObject;
		
		TweenPosition tp = tf_final_selectCusor.GetComponent<TweenPosition>();
		
		tp.from = new Vector3(prevBtn.transform.localPosition.x + mainSceneControlScript.selectCursorWidthOffset,
		                                        prevBtn.transform.localPosition.y + (selectCursorHeight/2.0f),
		                                        prevBtn.transform.localPosition.z);
		
		tp.to = new Vector3(currentBtn.transform.localPosition.x + mainSceneControlScript.selectCursorWidthOffset,
		                                      currentBtn.transform.localPosition.y + (selectCursorHeight/2.0f),
		                                      currentBtn.transform.localPosition.z);
		
		tp.PlayForward();
	}
	
	/// <summary>
	/// Regrays the final cave buttons and reruns their setup with bNewStageAppear set.
	/// </summary>
	public void moveFinalCaveCursorDone(){
		foreach (Transform btn in tf_ary_finalStagebtns) {
			btn.GetComponent<UISprite>().color = Color.gray;
		}
		
		bNewStageAppear = true;
		
		setupCurrentFinalCaveStageBtn();
	}

}
