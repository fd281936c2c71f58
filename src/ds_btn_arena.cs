/*
 * Switches the dungeon select screen from stage browsing to the arena view when this NGUI button
 * is clicked. The control script is looked up in Start, so a scene without an object named
 * "Camera" carrying sceneCtl_dungeonSelect leaves it unset. Stage browsing widgets are hidden
 * while the arena image and both labels fade in forward.
 */
using UnityEngine;

public class ds_btn_arena : MonoBehaviour {

	public bool isReturn;
	
	public GameObject scrollViewPanel;
	public UISprite stageImage;
	public UISprite stageSelectImage;
	
	public UISprite leftArrow;
	public UISprite rightArrow;
	
	public TweenAlpha arenaImage;
	public TweenAlpha dungeonNameLabel;
	public TweenAlpha arenaNameLabel;
	
	public GameObject arenaBtn;
	public GameObject portalBtn;
	
	public GameObject closeBtn;//Btn Close
	
	
	public GameObject closeArenaBtn; //Btn Close ArenaBtn

	private sceneCtl_dungeonSelect controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find ("Camera").GetComponent<sceneCtl_dungeonSelect>();
	}
	
	private void OnClick(){
		displayArenaStage();
	}
	
	public void displayArenaStage(){
		scrollViewPanel.SetActive(false);
		stageImage.enabled = false;
		leftArrow.enabled = false;
		rightArrow.enabled = false;
		stageSelectImage.enabled = false;
		arenaImage.PlayForward();
		dungeonNameLabel.PlayForward();
		arenaNameLabel.PlayForward();
		// The stage button panel is switched off only when its close button shows that it is open.
		if(closeBtn.activeInHierarchy) controlScript.switchStageBtn(false);
		closeArenaBtn.SetActive(true);
		portalBtn.SetActive(false);
		arenaBtn.SetActive(false);// Close

	}
	
	
}
