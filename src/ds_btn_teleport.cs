/*
 * Opens the portal view for purchased stages, either on click or right away in Start when the
 * global isGoFromMapPurchase flag is set. displayPurchaseStage hides the stage list, arrows and
 * clear symbol, and fades in the portal image and labels. It also swaps the portal button for the
 * arena button and shows the portal close button.
 */
using UnityEngine;

public class ds_btn_teleport : MonoBehaviour {
	
	public bool isReturn;
	
	public GameObject scrollViewPanel;
	public UISprite stageImage;
	public UISprite stageSelectImage;
	
	public UISprite leftArrow;
	public UISprite rightArrow;
	public UISprite endlessTowerArrow;
	
	public TweenAlpha portalImage;
	public TweenAlpha dungeonNameLabel;
	public TweenAlpha portalNameLabel;	
	
	public GameObject arenaBtn;
	public GameObject portalBtn;
	public GameObject closeBtn;//Btn Close
	
	public GameObject closeTeleportBtn; //Btn Close PortalBtn
	
	public UITexture clearSymbol;
	
	private sceneCtl_dungeonSelect controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find ("Camera").GetComponent<sceneCtl_dungeonSelect>();
		// The flag is cleared before use, so the portal view opens on its own only once for each
		// time the flag is set.
		if(GlobatData.gv().isGoFromMapPurchase) {
			GlobatData.gv().isGoFromMapPurchase = false; 
			displayPurchaseStage();
		}
	}
	
	private void OnClick(){
		audio_manager.playBGM(audio_manager.BGMList.BGM_THE_GATE);
		displayPurchaseStage();
	}
	
	public void displayPurchaseStage(){
		audio_manager.playBGM(audio_manager.BGMList.BGM_THE_GATE);
		controlScript.disableHintCursor();
		scrollViewPanel.SetActive(false);
		// The whole stage image object is deactivated here, and ds_closeTeleprotBtn activates it
		// again.
		stageImage.gameObject.SetActive(false);
		leftArrow.enabled = false;
		rightArrow.enabled = false;
		endlessTowerArrow.enabled = false;
		stageSelectImage.enabled = false;
		portalImage.PlayForward();
		dungeonNameLabel.PlayForward();
		portalNameLabel.PlayForward();
		// Closes the stage button panel only when its close button is active.
		if(closeBtn.activeInHierarchy) controlScript.switchStageBtn(false);
		closeTeleportBtn.SetActive(true);
		portalBtn.SetActive(false);
		arenaBtn.SetActive(true);
		clearSymbol.enabled = false;
	}
	
}
