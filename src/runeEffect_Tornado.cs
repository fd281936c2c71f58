/*
 * One tornado column. enableParticleEmit shows a hint for half a second before the real particles
 * start. A particle hit calls the panel's damage at most once per second.
 */
using UnityEngine;

public class runeEffect_Tornado : MonoBehaviour {
	
	public int damage;
	public ParticleSystem particle01;
	public ParticleSystem particle02;
	public ParticleSystem particle03;
	public ParticleSystem particleHint;
	public runeEffect_TornadoPanel panelScript;
	
	private bool tempDisableFlag;
	
	void Start () {
	}
	
	void OnParticleCollision ( GameObject other ){
		if( tempDisableFlag ) return;
		// enableCollision clears this flag one second later.
		tempDisableFlag = true;
		panelScript.triggerDamage();
		Invoke( "enableCollision" , 1f );
		Debug.Log( "OnParticleCollision: " + other.name );
	}
	void enableCollision(){
		tempDisableFlag = false;
	}
	public void enableParticleEmit(){
		particleHint.enableEmission = true;
		Invoke( "enableRealParticleEmit" , 0.5f );
	}
	void enableRealParticleEmit(){
		particleHint.enableEmission = false;
		particle01.enableEmission = true;
		particle02.enableEmission = true;
		particle03.enableEmission = true;
	}
	public void disableParticleEmit(){
		particle01.enableEmission = false;
		particle02.enableEmission = false;
		particle03.enableEmission = false;
	}
}
