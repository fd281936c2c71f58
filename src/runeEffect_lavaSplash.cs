/*
 * Runs a tappable lava projectile in combat. Start plays a cast sound and randomises where the
 * position tween ends. The first tap or press, unless the game is paused or the player is dazed,
 * plays a hit sound and tears the effect down. If moveDone arrives while the lava is still
 * untouched, it tears the effect down and asks the combat controller for lava splash damage.
 * isBeenPressed makes the tap path and the damage path exclusive.
 */
using UnityEngine;

public class runeEffect_lavaSplash : MonoBehaviour {

	public ParticleSystem destoryEffectParticle;
	public ParticleSystem moveDoneEffectParticle;
	
	public ParticleSystem targetEffectParticle;
	
	public TweenPosition moveTrack;
	
	public GameObject lavaSprite;
	
	sceneCtl_combat controlScript;
	bool isBeenPressed;
	
	
	void Awake()
	{
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	
	
	// Use this for initialization
	void Start () {
	audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_rockBlade);
	// The end point changes on each spawn, with x drawn from -200..200 and y from 50..100 through
	// rndValue.
	int xPos = GlobatData.rndValue(-200,200);
	int yPos = GlobatData.rndValue(50,100);
	Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
	moveTrack.to = new Vector3(xPos,yPos,0);
	}
	void OnClick()
	{
		// OnClick and OnPress share this guard, so whichever fires first wins. A paused or dazed
		// tap returns without setting the flag, so a later tap can still count.
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		destoryEffect();
	}
	void OnPress(bool isPressed)
	{
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_pickaxe);
		destoryEffect();
	}
	
	public void destoryEffect(){
		// The flag is set here as well, so a teardown started by any caller also stops moveDone
		// from dealing damage.
		isBeenPressed = true;
		targetEffectParticle.gameObject.SetActive(false);
		transform.GetComponent<TweenScale>().enabled = false;
		destoryEffectParticle.Emit(3);
		TweenAlpha myFade = transform.GetComponent<TweenAlpha>();
		myFade.PlayForward();
		lavaSprite.SetActive(false);
		// Destruction waits for the fade's duration, so the fade plays out before the object goes.
		Destroy(transform.gameObject,myFade.duration);
	}
	public void moveDone(){
		
		Debug.Log("1 runeEffect_lavaSplash moveDone");
		
		// Damage applies only when the player never tapped. The delayed Destroy leaves time for
		// the 10-particle burst after destoryEffect.
		if(!isBeenPressed){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flameSword);
			destoryEffect();
			moveDoneEffectParticle.Emit(10);
			controlScript.lavaSplashDamage();
			
		}
		
		
		
	}
}
