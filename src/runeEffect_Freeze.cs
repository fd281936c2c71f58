/*
 * An ice block that takes ten taps to break. Each tap steps the damage image forward and shakes
 * the block. The last tap plays a shatter and removes the parent object.
 */
using UnityEngine;

public class runeEffect_Freeze : MonoBehaviour {
	
	public ParticleSystem destoryEffectParticle;
	public ParticleSystem hitEffectParticle;
	public TweenPosition shakeEffect;
	public Texture2D[] displayImage;
	public UITexture imageContainer;
	
	private sceneCtl_combat controlScript;
	private int ClickNumber = 10;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
		imageContainer.mainTexture = displayImage[0];
	}
	
	void OnClick(){
		if( controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() || controlScript.combatFinish || ClickNumber <= 0 ) return;
		ClickNumber--;
		// The image index grows every three taps: taps 1–2 give 0, taps 3–5 give 1, taps 6–8 give
		// 2, and taps 9 and 10 give 3. So displayImage needs four entries.
		int index = ( 10 - ClickNumber ) / 3;
		imageContainer.mainTexture = displayImage[index];
		hitEffectParticle.Emit(1);
		destoryEffectParticle.Emit(1);
		shakeEffect.Toggle();
		
		// On the last tap, the break sound in destoryEffect plays instead of the pickaxe hit.
		if( ClickNumber <= 0 ){
			destoryEffect();
		}
		else{
			audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.hit_pickaxe );
		}
	}
	public void destoryEffect(){
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.hit_RockThrowing );
		destoryEffectParticle.Emit(8);
		TweenAlpha myTween = this.transform.GetComponent<TweenAlpha>();
		myTween.PlayForward();
		GameObject.Destroy( this.transform.parent.gameObject , 1f );
	}
}
