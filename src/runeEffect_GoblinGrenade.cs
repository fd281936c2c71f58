/*
 * A thrown grenade that falls under physics. BeginFall launches it and starts a spin. FixedUpdate
 * counters part of gravity on every physics step. destoryEffect ends the grenade, harmlessly when
 * the player taps it or with the damage effect when the ground trigger catches it. BeginFall must
 * run before FixedUpdate, because BeginFall assigns myRigidbody.
 */
using UnityEngine;

public class runeEffect_GoblinGrenade : MonoBehaviour {
	
	public ParticleSystem destoryEffectParticle;
	public ParticleSystem pressEffectParticle;
	public int damage;
	public float xForce;
	public float yForce;
	public float gravityAdjust;
	
	private Rigidbody myRigidbody;
	public sceneCtl_combat controlScript;
	private bool isBeenPressed;
	
	public void BeginFall(){
		myRigidbody = this.transform.GetComponent<Rigidbody>();
		myRigidbody.useGravity = true;
		myRigidbody.AddForce( new Vector3( xForce , yForce , 0 ) );
		// The spin direction follows the horizontal throw: a positive xForce spins to +360
		// degrees, otherwise the spin goes to -360.
		if( xForce > 0 ){
			this.transform.GetComponent<TweenRotation>().to = new Vector3( 0 , 0 , 360 );
		}
		else{
			this.transform.GetComponent<TweenRotation>().to = new Vector3( 0 , 0 , -360 );
		}
		myRigidbody.GetComponent<TweenRotation>().enabled = true;
		
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_goblinGrenade );
	}
	void FixedUpdate () {
		//-Physics.gravity : this gives you the gravity opposite force
		//myRigidbody.mass : this allows the gravity to affect gameobjects regardless of their mass
		//gravityAdjust : scales the counter force applied against gravity
		myRigidbody.AddForce ( -Physics.gravity * myRigidbody.mass * gravityAdjust);
	}
	void OnClick(){
		// OnClick and OnPress share isBeenPressed, so a tap is counted only once.
		if( isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() ) return;
		isBeenPressed = true;
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.hit_flankAttack );
		destoryEffect( false );
	}
	void OnPress( bool isPressed ){
		if( isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() ) return;
		isBeenPressed = true;
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.hit_flankAttack );
		destoryEffect( false );
	}
	public void destoryEffect( bool doDamage ){
		isBeenPressed = true;
		//断开物理系统以使粒子系统可以正常工作
		myRigidbody.isKinematic = true;
		// A doDamage of true comes from the ground hit and shows the explosion particle; a tap
		// shows the press particle instead.
		if( doDamage ){
			destoryEffectParticle.gameObject.SetActive(true);
		}
		else{
			pressEffectParticle.gameObject.SetActive(true);
		}
		this.transform.GetComponent<TweenRotation>().enabled = false;
		this.transform.GetComponent<TweenAlpha>().PlayReverse();
		GameObject.Destroy( this.transform.gameObject , 1f );
	}
}
