/*
 * One entry in the dungeon list, holding its dungeon id. On click, or when the list calls it, it
 * hides the page arrows and has the stage button panel show stages for that id.
 */
using UnityEngine;

public class dungeonListViewItem : MonoBehaviour {
	
	public DungeonList.dungeonID dungeonID;
	private const string btnPanelName = "Widget_Btn";
	private const string Label_StageName = "Label_StageName";
	private const string normalStageNotPassYet = "???";
	
	[HideInInspector]
	public TweenAlpha buttonLayer;
	
	sceneCtl_dungeonSelect controlScript;
	stageBtn delay_btnScript;
	string delay_localizeString;
	GameObject delay_hiddenStageBtn;
	
	void Start () {
		// controlScript is found in Start, so displayStageButton relies on Start having run first.
		controlScript = GameObject.Find("Camera").GetComponent<sceneCtl_dungeonSelect>();
		buttonLayer = controlScript.stageBtnLayer.GetComponent<TweenAlpha>();
	}

	void OnClick () {	
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_stage_btn);
		// The list disables its scroll view during page animations, so clicks during them are
		// ignored.
		if (transform.GetComponent<UIDragScrollView>().scrollView.enabled == true) { //當scrollview不會移動才允許玩家叫出stagebtn
			controlScript.disableHintCursor();
			displayStageButton();
		} else {
			Debug.Log("scrollView.enabled == false");
		}
	}
	
	public void displayStageButton() {
		Debug.Log("displayStageButton");
		// 關閉左右箭頭
		controlScript.arrow_leftContainer.SetActive(false);
		controlScript.arrow_rightContainer.SetActive(false);
		controlScript.arrow_endlessTowerContainer.SetActive(false);
		controlScript.stageBtnLayer.GetComponent<ds_panel_stageBtn>().UpdateBtnDisplay(dungeonID);
	}
}
