/*
 * A bomb that explodes once when tapped, dealing damage through the controller and showing a
 * message. explosion reveals the particle and destroys the object after the particle's duration.
 * destoryEffect only fades the bomb and removes it, with no damage.
 */
using UnityEngine;

public class runeEffect_MagicBomb : MonoBehaviour {
	
	public int damage = 1;
	
	
	public ParticleSystem p;
	
	public bool isPressed;
	
	private sceneCtl_combat controlScript;
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	void OnClick(){
		// The flag stops repeat taps from detonating the bomb twice.
		if( isPressed || controlScript.gameIsPause() ) return;
		isPressed = true;
		Debug.Log( "runeEffect_MagicBomb click" );
		controlScript.runeEffect_MagicBomb_press( damage );
		controlScript.displayNormalMessage( Localization.Get( "Buffer_MessageMagicBomeExplosion" ) );
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_goblin_mine );
		explosion();
	}
	public void explosion(){
		TweenAlpha myTween = this.transform.GetComponent<TweenAlpha>();
		myTween.PlayForward();
		p.gameObject.SetActive( true );
		GameObject.Destroy( this.transform.gameObject , p.duration );
	}
	public void destoryEffect(){
		TweenAlpha myTween = this.transform.GetComponent<TweenAlpha>();
		myTween.PlayForward();
		GameObject.Destroy( this.transform.gameObject , myTween.duration );
	}
}
