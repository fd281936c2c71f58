/*
 * One of two buttons on the dragonRoar panel. Each press or release records this button's state,
 * and while both buttons are held the AudioListener on the global object is disabled.
 */
using UnityEngine;

public class runeEffect_dragonRoar : MonoBehaviour {
	public panel_dragonRoar myCTL;
	public bool fIsRightBtn;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnPress (bool isPressed) {
		if(myCTL.myCTL.gameIsPause() || myCTL.myCTL.checkPlayerDazeFlag()){
			return;
		}
		Debug.Log("runeEffect_dragonRoar isPressed");
		// fIsRightBtn writes btn01. Otherwise the state goes to btn02.
		if(fIsRightBtn){
			myCTL.btn01Pressed = isPressed;
		}else{
			myCTL.btn02Pressed = isPressed;
		}
		if(myCTL.btn01Pressed && myCTL.btn02Pressed){
			GlobatData.gv().GetComponent<AudioListener>().enabled = false;
		}else{
			GlobatData.gv().GetComponent<AudioListener>().enabled = true;
		}
	}
}
