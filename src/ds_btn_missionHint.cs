/*
 * Forwards a click on this button to the dungeon select control script's displayMissionInfo, after
 * logging the click.
 */
using UnityEngine;

public class ds_btn_missionHint : MonoBehaviour {
	
	private sceneCtl_dungeonSelect controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find ("Camera").GetComponent<sceneCtl_dungeonSelect>();
	}
	private void OnClick(){
		Debug.Log ("ds_btn_missionHint");
		controlScript.displayMissionInfo();
	}

}
