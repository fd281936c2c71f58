/*
 * A spear placed at half the combat background's height at a random x, which tweens to the same x
 * at the negative of that height. Clicking or pressing it first shatters it. If moveDone runs
 * before that, it deals its damage through the controller instead. Placement is done in Awake, so
 * the tween's ends are set as soon as the object exists.
 */
using UnityEngine;

public class runeEffect_iceSpear : MonoBehaviour {
	public ParticleSystem destoryEffectParticle;
	public int damage;
	
	private bool isBeenPressed;
	private sceneCtl_combat controlScript;
	
	void Awake(){
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		
		// set randomPosition;
		int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth() - 300) * 0.5f + 100), (int)((GlobatData.getScreenWidth() - 300) * 0.5f - 100));
		// The x range leaves 100 units on each side of the screen width less 300. For example,
		// width 1300 gives -400 to 400.
		int yPos = (int)(controlScript.combatBackground.height * 0.5f);
		transform.localPosition = new Vector3(xPos, yPos, 0);
		
		// set moveTarget
		transform.GetComponent<TweenPosition>().SetStartToCurrentValue();
		// The tween's start was copied from the placed position just before, so the path runs
		// straight down.
		transform.GetComponent<TweenPosition>().to = new Vector3(xPos, -yPos, 0);
	}
	
	// Use this for initialization
	void Start () {
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_SpellPiercing);
	}
	
	private void OnClick(){
		Debug.Log("1 runeEffect_iceSpear click");
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return;
		}
		Debug.Log("2 runeEffect_iceSpear click");
		isBeenPressed = true;
		audio_manager.playUISoundClip(audio_manager.SoundList.crystal_shard_hit_normal);
		destoryEffect();
	}
	/// <summary>
	/// Reacts to both press-down and release, so a touch breaks the spear without waiting for a
	/// click.
	/// </summary>
	private void OnPress(bool isPressed){
		Debug.Log("1 runeEffect_iceSpear click");
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return;
		}
		Debug.Log("2 runeEffect_iceSpear click");
		isBeenPressed = true;
		audio_manager.playUISoundClip(audio_manager.SoundList.crystal_shard_hit_normal);
		destoryEffect();
	}
	
	public void destoryEffect()
	{
		isBeenPressed = true;
		// Disabling the position tween freezes the spear where it was hit.
		transform.GetComponent<TweenPosition>().enabled = false;
		destoryEffectParticle.Emit(3);
		TweenAlpha myFade = transform.GetComponent<TweenAlpha> ();
		myFade.PlayForward();
		GameObject.Destroy(transform.gameObject,myFade.duration);
	}
	
	public void moveDone(){
		Debug.Log("1 runeEffect_iceSpear moveDone");
		// Damage is dealt only if the spear was not already broken. destoryEffect then sets the
		// flag so this cannot repeat.
		if(!isBeenPressed){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_RockThrowing);
			destoryEffect();
			controlScript.iceSpearDamage(damage);
		}
	}
}
