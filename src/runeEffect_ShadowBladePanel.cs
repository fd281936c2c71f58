/*
 * Runs the shadow blade attack. After setup it fires every 1.5 seconds, each time shuffling the
 * blades and starting up to two that have not moved yet. Each blade hit deals damage. After five
 * waves it moves the containers away and removes itself.
 */
using UnityEngine;

public class runeEffect_ShadowBladePanel : MonoBehaviour {
	
	public int myDamage;
	public int minParticleShot;
	public int maxParticleShot;
	public ParticleSystem damageEffect;
	
	public runeEffect_ShadowBlade[] particleList;
	public TweenByPosition[] containerList;
	
	private sceneCtl_combat controlScript;
	private UIWidget moveRange;
	private int currentCount;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	
	public void setupShadowBlade( int damageNumber ){
		myDamage = damageNumber;
		InvokeRepeating( "triggerTornado" , 2.5f , 1.5f );
		this.transform.GetComponent<TweenAlpha>().PlayForward();
	}
	void triggerTornado(){
		GlobatData.reshuffle( particleList );
		// currentCount reaches 5 after five waves, so the sixth call starts the exit.
		if( currentCount >= 5 ){
			foreach( TweenByPosition particle in containerList ){
				particle.PlayForward();
			}
			Invoke( "destoryPanel" , 1.5f );
		}
		else{
			enableNewTornado();
		}
	}
	void enableNewTornado(){
		int index = 0;
		for( int i = 0 ; i < particleList.Length ; i++ ){
			// A tweenFactor of 0 marks a blade still at its start, so each blade is launched only
			// once.
			if( particleList[i].myTween.tweenFactor == 0f ){
				particleList[i].myTween.PlayForward();
				index++;
			}
			if( index >= 2 ) break;
		}
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.attack_Whirlwind );
		currentCount++;
	}
	public void triggerDamage(){
		damageEffect.Emit(20);
		controlScript.shadowBladeDamage( myDamage );
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.hit_powerSlash );
	}
	public void destoryPanel(){
		this.transform.GetComponent<TweenAlpha>().PlayReverse();
		controlScript.effect_tornado = null;
		Destroy( this.transform.gameObject , this.transform.GetComponent<TweenAlpha>().duration );
	}
}
