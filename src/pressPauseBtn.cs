/*
 * Toggles a pause flag on each click and passes it to the controller, so the first click pauses
 * and the next resumes.
 */
using UnityEngine;

public class pressPauseBtn : MonoBehaviour {
	
	private sceneCtl_combat controller;
	/// <summary>
	/// This flag is kept only here and starts unpaused.
	/// </summary>
	private bool isPause = false;
	
	// Use this for initialization
	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	void OnClick() {
		// switch pause toggle
		if(isPause) {
			isPause = false;
		} else {
			isPause = true;
		}
		
		controller.pauseByPauseBtn(isPause);	
	}
}
