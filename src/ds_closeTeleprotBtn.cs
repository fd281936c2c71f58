/*
 * Undoes the portal view opened by ds_btn_teleport. It restores the stage list, stage image,
 * arrows and clear symbol, and plays the portal tweens in reverse. It shows the portal button
 * while hiding the arena button and this close button, and closes the stage button panel without
 * checking whether it is open.
 */
using UnityEngine;

public class ds_closeTeleprotBtn : MonoBehaviour {
	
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
	
	public GameObject portalBtn;
	public GameObject arenaBtn;
	public GameObject closeBtn;//Btn Close
	
	public GameObject closeTeleportBtn; //Btn Close PortalBtn
	
	public UITexture clearSymbol;
	
	public dungeonListView scrollViewControl;
	private sceneCtl_dungeonSelect controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find ("Camera").GetComponent<sceneCtl_dungeonSelect>();
	}
	public void OnClick(){	
		audio_manager.playBGM(audio_manager.BGMList.BGM_STAGE_SELECT);
		scrollViewPanel.SetActive(true);
		stageImage.gameObject.SetActive(true);
		leftArrow.enabled = true;
		rightArrow.enabled = true;
		endlessTowerArrow.enabled = true;
		stageSelectImage.enabled = true;
		portalImage.PlayReverse();
		dungeonNameLabel.PlayReverse();
		portalNameLabel.PlayReverse();
		closeTeleportBtn.SetActive(false);
		portalBtn.SetActive(true);
		arenaBtn.SetActive(false);
		hidePurchaseStage();
		controlScript.switchStageBtn(false);
		clearSymbol.enabled = true;
		
		// Runs the list view's drag-finished handling once the scroll panel is active again.
		scrollViewControl.OnDragFinished();
	}
	
	
	private void hidePurchaseStage(){
	}
	
}
