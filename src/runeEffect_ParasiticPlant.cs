/*
 * A clinging object that comes off by dragging. Taps only play a sound. Moving it more than 20
 * units from its start on either axis fades it, plays a particle and removes its parent.
 */
using UnityEngine;

public class runeEffect_ParasiticPlant : MonoBehaviour {
	
	private Vector3 originPosition;
	private Transform myTransform;
	private bool isDestory;
	
	public ParticleSystem destoryParticle;
	
	
	void Start () {
		this.transform.localRotation = Quaternion.Euler( 0f, 0f , GlobatData.rndValue( 0 , 360 ) );
		// originPosition is taken after the random tilt, so only movement counts toward removal.
		originPosition = new Vector3( this.transform.localPosition.x  , this.transform.localPosition.y , 0 );
		myTransform = this.transform;
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_web_click );
	}
	
	void Update () {
		// isDestory stops the removal from firing again on later frames.
		if( isDestory ) return;
		if( Mathf.Abs( myTransform.localPosition.x - originPosition.x ) > 20f || Mathf.Abs( myTransform.localPosition.y - originPosition.y ) > 20f ){
			destoryEffect();
		}
	}
	void OnClick(){
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_web_click );
	}
	void destoryEffect(){
		isDestory = true;
		myTransform.GetComponent<TweenAlpha>().PlayForward();
		destoryParticle.Play();
		GameObject.DestroyObject( myTransform.parent.gameObject , destoryParticle.duration );
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_healSeedRemove );
	}
}
