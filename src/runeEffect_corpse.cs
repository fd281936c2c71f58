/*
 * A corpse the player taps. The first tap, made while combat is neither paused nor the player
 * dazed, passes the corpse to the controller's breakGhoulFood. destoryEffect then plays a sound,
 * fades it, bursts particles and destroys it once the particle duration ends.
 */
using UnityEngine;

public class runeEffect_corpse : MonoBehaviour {
	public ParticleSystem destoryEffectParticle;
	
	private sceneCtl_combat controlScript;
	private bool isPressed;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_corpse_appear);
	}
	
	private void OnClick(){
		if(isPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return;
		}
		isPressed = true;
		controlScript.breakGhoulFood(this);
	}
	
	public void destoryEffect()
	{
		// Setting the flag here also blocks taps during the fade when the controller starts the
		// removal.
		isPressed = true;
		TweenAlpha myFade = transform.GetComponent<TweenAlpha> ();
		
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_corpse);
		myFade.PlayReverse();
		destoryEffectParticle.Play();
		GameObject.Destroy(transform.gameObject,destoryEffectParticle.duration);
	}
	
}
