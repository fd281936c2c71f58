/*
 * A rat in the rat hunt. On Start it picks two different spawn points from the panel and crosses
 * between them with its image turned along the path. Pressing it adds meatNumber to the panel
 * score, stops it, blinks the image twice and plays the corpse effect. isBeenPressed keeps the
 * score from being added twice and stops moveEnd from destroying a rat that was pressed.
 */
using UnityEngine;
using System.Collections;

public class dungeonExplore_ratHuntObject : MonoBehaviour {
	public	int		meatNumber;
	public	ParticleSystem	destoryEffectParticle;
	
	public	UITexture	ratTexture;
	
	/// <summary>
	/// dungeonExplore_ratHuntPanel sets this right after spawning the rat, and Start reads
	/// ratStartPoint through it.
	/// </summary>
	[HideInInspector]
	public	dungeonExplore_ratHuntPanel	controlScript;
	bool	isBeenPressed	= false;

	void Awake( ) {
	}
	
	// Use this for initialization
	void Start() {
		int rndNumber	= GlobatData.rndValue( 0, 3 );
		GameObject	startPoint	= controlScript.ratStartPoint[ rndNumber ];
		
		transform.localPosition	= startPoint.transform.localPosition;
		transform.GetComponent<TweenPosition>().from	= startPoint.transform.localPosition;
		
		int rndEndNumber		= 0;
		
		// Draws again until the end point differs from the start so the rat always crosses the
		// screen, which needs at least two distinct points in the drawn range.
		while( true ) {
			rndEndNumber		= GlobatData.rndValue( 0, 3 );
			
			if( rndEndNumber != rndNumber )
				break;
		}
		
		startPoint	= controlScript.ratStartPoint[ rndEndNumber ];
		
		transform.GetComponent<TweenPosition>().to	= startPoint.transform.localPosition;
		
		int rndTime	= GlobatData.rndValue( 10, 20 );
		
		// Rats worth more than one meat always take 0.9 s. Others take a random 10 to 20 tenths,
		// which is 1.0 to 2.0 s.
		if( meatNumber > 1 ) {
			rndTime = 9;
		}
		
		float	rndFloatTime	= (float)rndTime / 10.0f;
		
		transform.GetComponent<TweenPosition>().duration	= rndFloatTime;

		audio_manager.playMonsterSoundClip( audio_manager.MonsterSoundList.m04老鼠 );
		
		Vector3	moveAngle	= transform.GetComponent<TweenPosition>().from - transform.GetComponent<TweenPosition>().to;
	
		if( moveAngle != Vector3.zero ) {
			float angle = Mathf.Atan2( moveAngle.y, moveAngle.x ) * (180 / Mathf.PI);
			
			// A path pointing left (beyond 90 degrees either way) would draw the rotated rat
			// upside down, so the texture is flipped vertically.
			if( Mathf.Abs( angle ) > 90 )
				ratTexture.flip	= UIBasicSprite.Flip.Vertically;

			transform.rotation	= Quaternion.AngleAxis( angle, Vector3.forward );
		}
	}
	
	/// <summary>
	/// Destroys the rat unless it was already pressed.
	/// </summary>
	public void moveEnd( ) {
		if( isBeenPressed )
			return;

		isBeenPressed	= true;

		DestroyObject( transform.gameObject );
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnPress( bool isPressed ) {
		if( isBeenPressed )
			return;

		isBeenPressed = true;

		if( controlScript != null )
			controlScript.addScore( meatNumber );

		transform.GetComponent<TweenPosition>( ).enabled	= false;
		StartCoroutine( clickBlink( ) );
		destoryEffect( );
	}

	IEnumerator clickBlink( ) {
		transform.FindChild( "Texture_rat" ).GetComponent<TweenRotation>( ).enabled	= false;

		transform.FindChild( "Texture_rat" ).gameObject.SetActive( false );
		yield return new WaitForSeconds( 0.1f );
		transform.FindChild( "Texture_rat" ).gameObject.SetActive( true );
		yield return new WaitForSeconds( 0.1f );
		transform.FindChild( "Texture_rat" ).gameObject.SetActive( false );
		yield return new WaitForSeconds( 0.1f );
		transform.FindChild( "Texture_rat" ).gameObject.SetActive( true );
		yield return new WaitForSeconds( 0.1f );
		
		DestroyObject( transform.gameObject );
	}

	public void	destoryEffect( ) {
		isBeenPressed	= true;
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_corpse );

		destoryEffectParticle.Play( );
	}
}
