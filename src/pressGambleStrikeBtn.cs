/*
 * Sends clicks to the combat controller's gambler strike handler. While playSound is set and the
 * gamble button isn't held, it plays a waiting sound about once per second.
 */
using UnityEngine;

public class pressGambleStrikeBtn : MonoBehaviour {	
	private sceneCtl_combat controlScript;
	private float soundInterval = 1f;
	private float soundCurrentInterval;
	public bool playSound;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	void Update () {
		if( playSound && ! controlScript.gambleBtnIsPressed) {
			soundCurrentInterval += Time.deltaTime;
			if(soundCurrentInterval > soundInterval) {
				// The timer resets to 0 instead of subtracting the interval, so a long frame
				// doesn't bring the next sound sooner.
				soundCurrentInterval = 0;
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_gamble_strike_wait);	
			}
		}
	}
	void OnClick(){
        controlScript.pressGamblerStrikeBtn();
	}	
}
