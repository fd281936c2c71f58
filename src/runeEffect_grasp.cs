/*
 * A grip that grows by 0.01 scale each unpaused frame while its target circle shrinks. At 2.5 it
 * applies the grasp on the controller and goes away. Clicks shrink it by 0.3, but not below 1.1.
 * Every accepted click also counts down clickNumber, and once that is spent, a click made below
 * 1.2 breaks the grip and clears the controller's sflg_Parasitic.
 */
using UnityEngine;

public class runeEffect_grasp : MonoBehaviour {
	public sceneCtl_combat controlScript;
	public Transform targetCircle;
	public TweenAlpha myFade;
	public TweenScale myScale;
	public ParticleSystem destroyEffect;
	
	private bool endScale = false;
	private float scaleUnit = 0.01f;
	
	private int clickNumber = 40;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	// Update is called once per frame
	void Update () {
		if(controlScript.gameIsPause() || endScale == true){
			return;
		}
		// Only x and y are copied, so z becomes 0 whenever the scale is rewritten.
		Vector3 scaleVec = new Vector3(transform.localScale.x, transform.localScale.y);
		// Growth is per frame, not per second. From 1.0 it takes about 150 frames to reach 2.5.
		if(scaleVec.x >= 2.5f){
			
			graspEffect();
			
		}else{
			transform.localScale = new Vector3(scaleVec.x + scaleUnit, scaleVec.y + scaleUnit);
			// The circle's scale tracks the remaining growth, 2.5 minus the grip's scale, so it
			// closes as the grip grows.
			targetCircle.localScale = new Vector3(2.5f - scaleVec.x + scaleUnit, 2.5f - scaleVec.y + scaleUnit);
		}
	}
	
	private void graspEffect(){
		// endScale stops both Update and OnClick from acting again.
		endScale = true;
		targetCircle.gameObject.SetActive(false);
		myFade.PlayReverse();
		myScale.PlayForward();
		controlScript.applyGraspEffect();
		GameObject.DestroyObject(transform.gameObject, 1);
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_PainSuppression);
	}
	
	void OnClick(){
		int scaleCharge = 30;
		if(controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag() || endScale == true){
			return;
		}
		Vector3 scaleVec = new Vector3(transform.localScale.x, transform.localScale.y);
		if(scaleVec.x >= 1.2f){
			
			// For example, 1.5 minus 0.01 times 30 gives 1.2.
			float ScaleValueX = scaleVec.x - scaleUnit * scaleCharge;
			float ScaleValueY = scaleVec.y - scaleUnit * scaleCharge;
			// For example, 1.3 drops to 1.0 and is clamped to 1.1.
			if(ScaleValueX < 1.1f){
				ScaleValueX = 1.1f;
			}
			if(ScaleValueY < 1.1f){
				ScaleValueY = 1.1f;
			}
			
			transform.localScale = new Vector3(ScaleValueX, ScaleValueY);
			targetCircle.localScale = new Vector3(2.5f - scaleVec.x - scaleUnit * scaleCharge, 2.5f - scaleVec.y - scaleUnit * scaleCharge);
			
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		}else{
			// Starting from 40, the count reaches 0 after 40 accepted clicks, so the 41st accepted
			// click breaks the grip if the scale is below 1.2 by then.
			if(clickNumber <= 0){
				endScale = true;
				controlScript.monsterBreathImage.color = Color.white;
				targetCircle.gameObject.SetActive(false);
				destroyEffect.Emit(10);
				controlScript.sflg_Parasitic = false;
				GameObject.DestroyObject(transform.gameObject, 1);
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_corpse);
			}else{
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
			}
		}
		clickNumber--;
	}
	
}
