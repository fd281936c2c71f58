/*
 * Shows and handles the confirmation for leaving a combat. Start hides the message labels that do
 * not fit the current fight mode. The display methods choose between the endless tower, final cave
 * and plain versions of the dialog, then toggle its TweenAlpha. exitCombat resets the game speed
 * and loads a scene chosen by fight mode. pauseGame and unPauseGame pass the pause state to the
 * combat controller.
 */
using UnityEngine;

public class combatScreen_exitConfirm : MonoBehaviour {

	private sceneCtl_combat controller;
	
	//field quest
	public GameObject label_adventureMsg01;
	public GameObject label_adventureMsg02;
	//arena
	public GameObject label_arenaMsg01;
	//lucky chest
	public GameObject label_LuckyMsg01;
	
	//ET
	public UILabel label_endlessTowerMsg;
	
	//FC
	public UILabel label_finalCaveMsg;
	
	//buttons
	public GameObject yesBtnNormal;
	public GameObject yesBtnEndlessTower;
	public GameObject yesBtnFinalCave;
	
	
	// Use this for initialization
	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		
		// Arena and lucky chest fights keep only their own label, and any other fight keeps the
		// two adventure labels. The null checks let a dialog leave any of these labels unassigned.
		if(GlobatData.gv().isArenaFight){
			
			if(label_adventureMsg01 != null)
				label_adventureMsg01.SetActive(false);
			if(label_adventureMsg02 != null)
				label_adventureMsg02.SetActive(false);
			if(label_LuckyMsg01 != null)
				label_LuckyMsg01.SetActive(false);
				
		}else if(GlobatData.gv().isLuckyChestFight){//Lucky Chest
			
			if(label_adventureMsg01 != null)
				label_adventureMsg01.SetActive(false);
			if(label_adventureMsg02 != null)
				label_adventureMsg02.SetActive(false);
			if(label_arenaMsg01 != null)
				label_arenaMsg01.SetActive(false);
			
		}else {
			if(label_arenaMsg01 != null)
				label_arenaMsg01.SetActive(false);
			if(label_LuckyMsg01 != null)
				label_LuckyMsg01.SetActive(false);
		}
		
	}
	
	public void pauseGame(){
		controller.pauseByExitConfirm(true);
	}
	
	public void unPauseGame(){
		controller.pauseByExitConfirm(false);
	}

	public void exitCombat(){
		
		// Every exit path resets the time scale and the stored bless buffer value before the scene
		// is chosen.
		Time.timeScale = 1;
		
		GlobatData.gv().gStillBuffer_runeS_Bless = 0;
		
		// Uses the same mode checks as Start: arena goes to the arena rank scene, lucky chest to
		// the store list, and all other fights to stage select, each with the same transition
		// timings.
		if(GlobatData.gv().isArenaFight){
				
			GlobatData.setLevelTranslation(0,0.5f,0.5f, GlobatData.getSceneName(GlobatData.sceneList.scene_SubScene_ArenaRank));
			
		}else if(GlobatData.gv().isLuckyChestFight){//Lucky Chest
					
			GlobatData.setLevelTranslation(0,0.5f,0.5f, GlobatData.getSceneName(GlobatData.sceneList.scene_StoreList)); //Lucky Chest
			
		}else {
			
			GlobatData.setLevelTranslation(0,0.5f,0.5f, GlobatData.getSceneName(GlobatData.sceneList.scene_StageSelect));//StageSelect
		}
	}

	
	public void displayEndlessTowerExitConfirm(){
		
		// A stored respawn floor of 0 gets the message without a floor mark. Otherwise {floor} in
		// the localized text is replaced, so floor 12 puts "12" in its place.
		int lastCombatChallengeFloor = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR);
		
		if(lastCombatChallengeFloor == 0) {
			
			label_endlessTowerMsg.text = Localization.Get("UI_MsgETCombatLoseNoMark");
			
		} else {
			
			string _tmp = Localization.Get("UI_MsgETCombatLoseMark");
			
			_tmp = _tmp.Replace("{floor}",""+lastCombatChallengeFloor);
			
			label_endlessTowerMsg.text = _tmp;
		}
		
		label_endlessTowerMsg.gameObject.SetActive(true);
		
		
		// All other message labels are hidden so only the endless tower text shows. The null
		// checks keep this working when a label is not assigned.
		if(label_adventureMsg01 != null)
			label_adventureMsg01.SetActive(false);
			
		if(label_adventureMsg02 != null)
			label_adventureMsg02.SetActive(false);
		
		if(label_LuckyMsg01 != null)
			label_LuckyMsg01.SetActive(false);
			
		if(label_arenaMsg01 != null)
			label_arenaMsg01.SetActive(false);
			
		
		
		if(label_finalCaveMsg != null)
			label_finalCaveMsg.gameObject.SetActive(false);
		
			 
		
		
		// The yes buttons are switched so that only the endless tower variant is active to
		// confirm.
		yesBtnNormal.SetActive(false);
		yesBtnFinalCave.SetActive(false);
		yesBtnEndlessTower.SetActive(true);
		
		// Toggle flips the dialog's fade direction, so the same call both shows and hides it.
		GetComponent<TweenAlpha>().Toggle();
	}
	
	public void displayFinalCaveExitConfirm(){
		
		label_finalCaveMsg.text = Localization.Get("UI_MsgExitFinalCave");
		
		label_finalCaveMsg.gameObject.SetActive(true);
		
		
		if(label_adventureMsg01 != null)
			label_adventureMsg01.SetActive(false);
			
		if(label_adventureMsg02 != null)
			label_adventureMsg02.SetActive(false);
		
		if(label_LuckyMsg01 != null)
			label_LuckyMsg01.SetActive(false);
			
		if(label_arenaMsg01 != null)
			label_arenaMsg01.SetActive(false);
			
		
		
		if(label_endlessTowerMsg != null)
			label_endlessTowerMsg.gameObject.SetActive(false);
		
			 
		
		
		// The final cave yes button replaces the normal one, in the same way as the endless tower
		// variant.
		yesBtnNormal.SetActive(false);
		yesBtnFinalCave.SetActive(true);
		yesBtnEndlessTower.SetActive(false);
		
		GetComponent<TweenAlpha>().Toggle();
	}
	
	public void displayExitConfirm(){
		
		DungeonList dungeonInfo = DungeonList.getDungeon(GlobatData.gv().selectedStage);
		
		
		// The endless tower check comes first, so it wins even on a final cave stage. Final cave
		// stages are the dungeon IDs from STAGE_ID_D11S1 through STAGE_ID_D11S5.
		if(GlobatData.gv().isReturnFromEndlessTower){
			
			displayEndlessTowerExitConfirm();
			
		}
		else if(dungeonInfo.ID >= DungeonList.dungeonID.STAGE_ID_D11S1 && dungeonInfo.ID <= DungeonList.dungeonID.STAGE_ID_D11S5){//FINAL CAVE
			
			displayFinalCaveExitConfirm();
		} else {
		
			// The plain path leaves the labels and yes buttons in whatever state they already
			// have.
			GetComponent<TweenAlpha>().Toggle();
		}
	}
	
}
