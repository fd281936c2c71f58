/*
 * A cocoon either hatches a spider monster after a random delay or is broken first by a tap. The
 * isPressed flag makes the two outcomes exclusive. spawnSpider returns if the cocoon was already
 * broken, and a tap after hatching is ignored.
 */
using UnityEngine;

public class runeEffect_Cocoon : MonoBehaviour {
	
	public ParticleSystem destoryEffectParticle;
	public GameObject normalEffectParticle;
	public GameObject spiderImage;
	public TweenAlpha myFade;
	
	private sceneCtl_combat controlScript;
	private bool isPressed;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_corpse_appear );
		// The delay is rndValue(200,500)/100 seconds, so a roll of 350 hatches after 3.5 seconds.
		float delay = GlobatData.rndValue( 200 , 500 ) / 100f;
		Invoke( "spawnSpider" , delay );
	}
	
	void OnClick(){
		if( isPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() ) return;
		isPressed = true;
		destoryEffect();
		controlScript.breakCocoon( this );
	}
	
	public void destoryEffect(){
		isPressed = true;
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_corpse );
		myFade.PlayReverse();
		destoryEffectParticle.Play();
		normalEffectParticle.SetActive(false);
		// Removal waits for the burst particle's duration.
		GameObject.Destroy( this.transform.gameObject , destoryEffectParticle.duration );
	}
	void spawnSpider(){
		// Hatching is also skipped once combat has ended.
		if( isPressed || controlScript.combatFinish ) return;
		isPressed = true;
		controlScript.summonMonster( Monster.MonsterList.MON028_GIANT_CAVE_SPIDER , true , Localization.Get( "Combat_MessageIncubation" ) );
		audio_manager.playMonsterSoundClip( audio_manager.MonsterSoundList.m02蛛類2 );
		audio_manager.playRuneSoundClip( audio_manager.RuneSoundList.effect_corpse );
		spiderImage.SetActive(true);
		normalEffectParticle.SetActive(false);
		destoryEffectParticle.Play();
		myFade.PlayReverse();
		
	}
}
