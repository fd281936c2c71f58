/*
 * A star placed at a random point over the monster breath image. The first press reports to the
 * controller, and the star is removed one second later.
 */
using UnityEngine;

public class runeEffect_InsightBook : MonoBehaviour {
	
	private sceneCtl_combat controlScript;
	public ParticleSystem clickEffectParticle;
	public ParticleSystem appearEffectParticle;
	
	private bool isBeenPressed;
	
	/// <summary>
	/// Awake fetches the controller so that Start can read monsterBreathImage from it.
	/// </summary>
	void Awake () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	void Start () {
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_bufferAddFail );
		float width = controlScript.monsterBreathImage.width;
		float height = controlScript.monsterBreathImage.height;
		// x is centred on the image width, and y runs from 0 to the image height.
		int xPosition = GlobatData.rndValue( (int)( - ( width * 0.5f ) ) , (int)( width * 0.5f ) );
		int yPosition = GlobatData.rndValue( 0 , (int)( height ) );
		this.transform.localPosition = new Vector3( xPosition , yPosition , 0f );
	}
	void OnPress( bool isPressed ){
		// destoryEffect sets the flag, so a release after the first press is ignored.
		if( isBeenPressed || controlScript.gameIsPause() ) return;
		clickEffectParticle.Emit(2);
		controlScript.pressInsightBookStar();
		destoryEffect();
	}
	public void destoryEffect(){
		isBeenPressed = true;
		GameObject.Destroy( this.transform.gameObject , 1f );
	}
}
