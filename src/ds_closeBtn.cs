/*
 * Closes the stage button panel on click and shows the left, right and endless tower arrow
 * containers again, all through fields of the control script.
 */
using UnityEngine;

public class ds_closeBtn : MonoBehaviour {

	private sceneCtl_dungeonSelect controlScript;
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find ("Camera").GetComponent<sceneCtl_dungeonSelect>();
	}
	
	private void OnClick(){
		controlScript.arrow_leftContainer.SetActive (true);
		controlScript.arrow_rightContainer.SetActive (true);
		controlScript.arrow_endlessTowerContainer.SetActive(true);
		controlScript.switchStageBtn(false);
	}
}
