/*
 * Fills one purchasable stage slot from the global purchase map and selects a stage when clicked.
 * Start hides the slot when its index falls outside the map or holds an empty entry. Otherwise it
 * writes the localized name and one star for each rarity and difficulty point.
 */
using UnityEngine;

public class ds_btn_purchaseStage : MonoBehaviour {
	
	public int stageIndex;
	public UILabel label_stageName;
	public UILabel label_Rarity;
	public UILabel label_Difficulty;
	
	// stageBtn
	private DungeonList.dungeonID dungeonID;
	public DungeonList.dungeonID stageID;
	public DungeonList.stageType stageType;
	
	private sceneCtl_dungeonSelect controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find ("Camera").GetComponent<sceneCtl_dungeonSelect>();
		
		DungeonList.purchaseDungeonID[] purchaseMap = GlobatData.getPurchaseMapArray();
		// Hides slots past the end of the map: with a map of length 3, stageIndex 3 gives 3 < 4
		// and the slot is hidden.
		if(purchaseMap.Length < stageIndex+1){
			this.transform.gameObject.SetActive(false);
			return;
		}
		// STAGE_ID_PD_NONE marks an empty slot, so nothing is shown for it.
		if(purchaseMap[stageIndex]==DungeonList.purchaseDungeonID.STAGE_ID_PD_NONE){
			this.transform.gameObject.SetActive(false);
			return;
		}
		
		DungeonList mDungeon = DungeonList.getPurchaseDungeon(purchaseMap[stageIndex]);
		label_stageName.text = Localization.Get (mDungeon.keyName);
		label_Rarity.text = Localization.Get ("StoreList_StageRare") +" ";
		// A rarity of 3 appends three stars after the localized prefix and its trailing space.
		for(int i=0; i<mDungeon.mRarity; i++){
			label_Rarity.text += "★";
		}
		label_Difficulty.text = Localization.Get ("StoreList_StageDifficulty") +" ";
		for(int i=0; i<mDungeon.mDifficulty; i++){
			label_Difficulty.text += "★";
		}
	}
	
	private void OnClick(){	
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_stage_btn_select);
		// The stage passed on is the inspector-set stageID and stageType, not the map entry read
		// in Start.
		controlScript.setSelectStage(this.transform.gameObject, stageID, 0, stageType, false);
	}
	
	public void disableRarityLabel(){
		label_Rarity.gameObject.SetActive(false);
		label_Difficulty.gameObject.SetActive(false);
	}
}
