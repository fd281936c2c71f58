/*
 * A heart floats up the screen on randomized tweens. On the first tap it reports to the combat
 * controller, plays a sound and fades away. Start picks the path, timing, spin and scale. OnPress
 * and OnClick share the isBeenPressed guard, so only one of them acts. destoryEffect ends the
 * effect, either from that tap or when called directly.
 */
using UnityEngine;

public class runeEffect_Charm : MonoBehaviour {
	public sceneCtl_combat controlScript;
	public ParticleSystem destoryEffectParticle;
	public TweenPosition myTweenPosition;
	public TweenScale myTweenScale;
	public TweenRotation myTweenRotation;
	public TweenColor myTweenColor;
	public TweenAlpha myTweenAlpha;
	
	private bool isBeenPressed;
	
	void Start () {
		// The starting x is a random point across the screen width, centred on zero. A rndFactor
		// of 1 then pins it to the left edge instead, and a rndFactor of 2 pins it to the right
		// edge.
		int ScreenWidth = GlobatData.rndValue( (int)( - GlobatData.getScreenWidth() * 0.5f ) , (int)( GlobatData.getScreenWidth() * 0.5f ) );
		int rndFactor = GlobatData.rndValue( 1, 3 );
		if( rndFactor == 1 ){
			ScreenWidth = (int)( - GlobatData.getScreenWidth() * 0.5f );
		}
		else if( rndFactor == 2 ){
			ScreenWidth = (int)( GlobatData.getScreenWidth() * 0.5f );
		}
		// The heart moves straight up at that fixed x, from y 0 to one and a half screen heights.
		int ScreenHeight = (int)( GlobatData.getScreenHeight() * 1.5f );
		myTweenPosition.from = new Vector3( ScreenWidth , 0f , 0f );
		myTweenPosition.to = new Vector3( ScreenWidth , ScreenHeight , 0f );
		myTweenPosition.duration = GlobatData.rndValue( 3 , 6 ) ;
		
		int rndRotate = GlobatData.rndValue( 10 , 45 );
		myTweenRotation.from = new Vector3( 0 , 0 , rndRotate );
		myTweenRotation.to = new Vector3( 0 , 0 , -rndRotate );
		
		// The scale factors are rolls divided by 100, so a roll of 70 gives 0.7.
		float rnd01 = GlobatData.rndValue( 40 , 100 ) / 100f;
		float rnd02 = GlobatData.rndValue( 40 , 100 ) / 100f;
		myTweenScale.to = new Vector3( rnd01 , rnd01 , 0f );
		myTweenScale.from = new Vector3( rnd02 , rnd02 , 0f );
		myTweenPosition.enabled = true;
		
	}
	
	void OnPress( bool isPressed ){
		if( isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() ) return;
		isBeenPressed = true;
		controlScript.pressedCharmHeart();
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_blasphemy );
		destoryEffect();
	}
	void OnClick(){
		if( isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() ) return;
		isBeenPressed = true;
		controlScript.pressedCharmHeart();
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_blasphemy );
		destoryEffect();
	}
	public void destoryEffect(){
		// The flag is set here as well, so taps are also blocked when destoryEffect is called
		// directly rather than from a tap.
		isBeenPressed = true;
		myTweenPosition.enabled = false;
		destoryEffectParticle.Emit(3);
		myTweenColor.enabled = false;
		myTweenAlpha.enabled = true;
		GameObject.Destroy( this.transform.gameObject , myTweenAlpha.duration );
	}
}
