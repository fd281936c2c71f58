/*
 * Runs the store hub screen. It starts the shop music and shows a transfer message once when the
 * transfer flag is set. It handles the lucky-chest purchase, which locks the other buttons until
 * the chest panel calls back through onDestoryPanel. It also sets the IAP start page, jumps to
 * stage select and opens the potion-making panel.
 */
using UnityEngine;

public class sceneCtl_StoreList : MonoBehaviour {


	public UIButton		btn_buyMap;
	public UIButton		btn_IAP;
	public UIButton		btn_Skin;
	public UIButton		btn_runeStore;
	public UIButton		btn_buyChest;
	public UIButton		btn_exit;
	
	public GameObject	root;
	public UIButton		btn_buyChestConfirm;
	public UILabel		label_NotEnoughGold;
	public resourcePanel			resourceScript;
	public TweenAlpha	panel_startConfirm;

	public GameObject	mainMenuBtn;
	public GameObject	closeBtn;

	void Awake() {

		audio_manager.playBGM (audio_manager.BGMList.BGM_SHOP_MENU);
	}

	void Start() {

		if(GlobatData.gv().isBeenTransfer) {

			// The message key ends in the value from GlobatData.rndValue(1, 3); the flag is
			// cleared so the message shows only once.
			StartCoroutine(GlobatData.displayMessageDialogDelay (Localization.Get("UI_DialogMsg_Transfer0" + GlobatData.rndValue(1, 3)), 1.0f));

			GlobatData.gv().isBeenTransfer	= false;
		}
	}

	/// <summary>
	/// Disables every navigation button, enables only the confirm button and hides the
	/// not-enough-gold label.
	/// </summary>
	public void buyChest() {

		btn_buyMap.isEnabled	= false;
		btn_IAP.isEnabled		= false;
		btn_Skin.isEnabled	= false;
		btn_runeStore.isEnabled	= false;
		btn_buyChest.isEnabled	= false;
		btn_exit.isEnabled	= false;
		
		btn_buyChestConfirm.isEnabled	= true;
		label_NotEnoughGold.enabled	= false;

	}

	public void buyChestConfirm() {

		// The chest costs 500 gold, deducted right after the chest panel is created;
		// returnFromBuyChest re-enables the buttons when that panel is destroyed.
		if(GlobatData.getGold () >= 500) {

			GameObject source				= (GameObject)Resources.Load ("Prefabs/Panel_chest");
			
			GameObject Script				= (GameObject)NGUITools.AddChild (root, source);
			
			chestPanel	script				= Script.GetComponent<chestPanel> ();
			script.onDestoryPanel			= returnFromBuyChest;
			script.chestID					= Chest.chestType.chestType_LuckyChest;

			GlobatData.addGold (-500);

			// The resource panel is refreshed once, then disabled until returnFromBuyChest enables
			// it again.
			resourceScript.enabled			= false;
			resourceScript.updateResource();

			panel_startConfirm.PlayReverse();
		}
		else {
			
			GlobatData.gv().iapFirstPage = 1;
			GlobatData.displayIAPAskMessageDialog(GlobatData.gv().iapFirstPage);
		}
	}

	public void returnFromBuyChest() {
		
		btn_buyMap.isEnabled	= true;
		btn_IAP.isEnabled		= true;
		btn_Skin.isEnabled	= true;
		btn_runeStore.isEnabled	= true;
		btn_buyChest.isEnabled	= true;
		btn_exit.isEnabled	= true;

		resourceScript.enabled			= true;
	}

	public void pressIAPButton() {

		GlobatData.gv().iapFirstPage = 0;
	}

	public void gotoStageSelectGate() {

		audio_manager.playUISoundClip (audio_manager.SoundList.UI_gate_btn);

		GlobatData.gv ().isGoFromMapPurchase	= true;
		GlobatData.setLevelTranslation (0.0f, 1.0f, 1, GlobatData.getSceneName(GlobatData.sceneList.scene_StageSelect));

	}

	public void displayPotionMakeUI() {

		// Prefers the "UI Root Sub" object and falls back to "UI Root"; if neither exists, it logs
		// an error and adds nothing.
		GameObject rootObj		= GameObject.Find ("UI Root Sub");
		
		if (rootObj == null) {
			
			rootObj				= GameObject.Find ("UI Root");
		}
		
		if (rootObj == null) {
			
			Debug.LogError ("displayPotionMakeUI: Can't find root object");
			
			return;
		}

		string source_path 		= "Prefabs/Panel_PotionMake";

		GameObject source		= (GameObject)Resources.Load (source_path);
		
		NGUITools.AddChild (rootObj, source);
	}
}
