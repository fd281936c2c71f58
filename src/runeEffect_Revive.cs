/*
 * A revive marker on the field. The player can tap it to remove it, or the controller can remove
 * it after a delay without sound.
 */
using UnityEngine;

public class runeEffect_Revive : MonoBehaviour {
	
	public ParticleSystem destoryEffectParticle;
	public ParticleSystem normalEffectParticle;
	private sceneCtl_combat controlScript;
	
	private bool isPressed;
	private bool playSnd = true;
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_revive );
	}
	
	void OnClick(){
		if( isPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() ) return;
		isPressed = true;
		destoryEffect();
	}
	public void destoryEffect(){
		isPressed = true;
		// The controller is told to drop this object before it fades, whichever path triggered the
		// removal.
		controlScript.removeReviveObject( this.transform.gameObject );
		TweenAlpha myTween = this.transform.GetComponent<TweenAlpha>();
		if( playSnd )audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_corpse );
		myTween.PlayReverse();
		destoryEffectParticle.Play();
		normalEffectParticle.Stop();
		GameObject.Destroy( this.transform.gameObject , destoryEffectParticle.duration );
	}
	/// <summary>
	/// isPressed is set at once, so a tap during the one-second wait does nothing. playSnd is
	/// cleared so the later destoryEffect stays silent.
	/// </summary>
	public void destoryEffectDelay(){
		isPressed = true;
		playSnd = false;
		Invoke( "destoryEffect" , 1f );
	}
}
