/*
 * A missile placed at a random spot. The player destroys it by clicking or pressing it, but if
 * moveDone runs first it explodes and deals its damage through the controller. isBeenPressed
 * ensures only one of these outcomes happens.
 */
using UnityEngine;

public class runeEffect_goblinmissile : MonoBehaviour {
	public ParticleSystem destoryEffectParticle;
	public ParticleSystem moveDoneEffectParticle;
	public ParticleSystem targetEffectParticle;
	
	public int damage;
	
	private bool isBeenPressed;
	
	private sceneCtl_combat controlScript;
	
	void Awake(){
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	// Use this for initialization
	void Start () {
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_SpellPiercing);
		
		// x keeps the widget within the screen width less 300. For example, width 1080 with a
		// 100-wide widget gives -340 to 340.
		float halfWidth = transform.GetComponent<UIWidget>().width / 2;
		int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth() - 300) * 0.5f + halfWidth), (int)((GlobatData.getScreenWidth() - 300) * 0.5f - halfWidth));
		int yPos = GlobatData.rndValue(-100, 100);
		Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
		transform.localPosition = new Vector3(xPos, yPos, 0);
	}
	
	private void OnClick(){
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		destoryEffect();
	}
	
	/// <summary>
	/// Reacts to both press-down and release, so a touch destroys it even without a click.
	/// </summary>
	private void OnPress(bool isPressed){
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		destoryEffect();
	}
	
	public void destoryEffect()
	{
		isBeenPressed = true;
		// Hiding the target marker and stopping the scale tween freezes the missile before it
		// fades.
		targetEffectParticle.gameObject.SetActive(false);
		transform.GetComponent<TweenScale>().enabled = false;
		destoryEffectParticle.Emit(3);
		TweenAlpha myFade = transform.GetComponent<TweenAlpha> ();
		myFade.PlayForward();
		GameObject.Destroy(transform.gameObject,myFade.duration);
	}
	
	public void moveDone(){
		Debug.Log("1 runeEffect_iceSpear moveDone");
		if(!isBeenPressed){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_voidBlast);
			// destoryEffect sets isBeenPressed, so the explosion and damage cannot repeat.
			destoryEffect();
			moveDoneEffectParticle.Emit(10);
			controlScript.goblinMissileDamage(damage);
		}
	}
}
