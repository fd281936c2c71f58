/*
 * Drives the tornado attack. Every 2.5 seconds it shuffles the columns and stops all of them; a
 * second later it starts a random number of them. After five waves, the next tick removes the
 * panel.
 */
using UnityEngine;

public class runeEffect_TornadoPanel : MonoBehaviour {

	public int myDamage;
	public int minParticleShot;
	public int maxParticleShot;
	public runeEffect_Tornado[] particleList;
	
	private sceneCtl_combat controlScript;
	private UIWidget moveRange;
	private int currentCount;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	
	public void setupTornado( int damageNumber ){
		myDamage = damageNumber;
		InvokeRepeating( "triggerTornado" , 2.5f , 2.5f );
		this.transform.GetComponent<TweenAlpha>().PlayForward();
	}
	void triggerTornado(){
		GlobatData.reshuffle( particleList );
		foreach( runeEffect_Tornado particle in particleList ){
			particle.disableParticleEmit();
		}
		// Ticks fall at 2.5-second intervals starting at 2.5 seconds. So the fifth wave starts at
		// 13.5 seconds and removal begins at 15 seconds.
		if( currentCount >= 5 ){
			destoryPanel();
		}
		else{
			Invoke( "enableNewTornado" , 1f );
		}
	}
	void enableNewTornado(){
		// Because of the reshuffle, each wave starts a different set of columns taken from the
		// front of the list.
		int maxShot = GlobatData.rndValue( minParticleShot , maxParticleShot );
		for( int i = 0 ; i < maxShot ; i++ ){
			particleList[i].enableParticleEmit();
		}
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_tornado );
		currentCount++;
	}
	public void triggerDamage(){
		controlScript.tornadoDamage( myDamage );
	}
	public void destoryPanel(){
		foreach( runeEffect_Tornado particle in particleList ){
			particle.disableParticleEmit();
		}
		this.transform.GetComponent<TweenAlpha>().PlayReverse();
		controlScript.effect_tornado = null;
		Destroy( this.transform.gameObject , this.transform.GetComponent<TweenAlpha>().duration + 1f );
	}
}
