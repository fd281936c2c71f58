/*
 * A tap target in combat. When flagged as oppression, a tap only plays a cancel sound and shakes
 * the block; otherwise it confirms the capture through the combat controller.
 */
using UnityEngine;

public class runeEffect_Capture : MonoBehaviour {
	
	private sceneCtl_combat controlScript;
	public bool isOppression;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	void OnClick(){
		// Taps are ignored while the game is paused, while the player is dazed, or after combat
		// has finished.
		if( controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() || controlScript.combatFinish ) return;
		if( this.isOppression ){
			audio_manager.playUISoundClip( audio_manager.SoundList.UI_skill_button_cancel );
			controlScript.ShakeBlock();
		}
		else{
			audio_manager.playUISoundClip( audio_manager.SoundList.UI_skill_button );
			controlScript.runeEffect_Capture_press();
		}
	}
	public void destoryEffect(){
		TweenAlpha myTween = this.transform.parent.GetComponent<TweenAlpha>();
		myTween.PlayForward();
		// Removal waits for the fade's duration so the tween can finish on the parent first.
		GameObject.Destroy( this.transform.parent.gameObject , myTween.duration );
	}
}
