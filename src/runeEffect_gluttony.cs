/*
 * A food item that starts on a random QTE button and, once startToMove is called, tweens toward a
 * fixed point chosen by that button. If moveEnd runs, the controller heals and the item is eaten.
 * A press first destroys it with no heal. Setup is done in Awake, so the tween is configured as
 * soon as the object exists.
 */
using UnityEngine;

public class runeEffect_gluttony : MonoBehaviour {
	public int healNumber;
	public ParticleSystem destoryEffectParticle;
	
	private sceneCtl_combat controlScript;
	private bool isInitDone;
	private bool isBeenPressed;
	
	void Awake(){
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		int randomBtnID = GlobatData.rndValue(0, 5);
		GameObject btn = controlScript.qteButtons[randomBtnID];
		transform.GetComponent<TweenPosition>().from = btn.transform.localPosition;
		
		int setHorizVer = 100;
		int setVeruVer = 100;
		// Buttons below index 3 aim at x = -100, the rest at x = 100. Indices 1 and 4 aim at y =
		// 0, indices 2 and 5 at y = -100, and others at y = 100. For example, button 4 targets
		// (100, 0).
		if(randomBtnID < 3){
			setHorizVer = -100;
		}
		if(randomBtnID == 1 || randomBtnID == 4){
			setVeruVer = 0;
		}else if(randomBtnID == 2 || randomBtnID == 5){
			setVeruVer = -100;
		}
		transform.GetComponent<TweenPosition>().to = new Vector3(setHorizVer, setVeruVer, 0);

		
		// A random integer divided by 10 gives the duration in tenths of a second. For example, 15
		// becomes 1.5 s.
		int setDurationTime = GlobatData.rndValue(10, 20);
		float lastDurationTime = setDurationTime / 10.0f;
		transform.GetComponent<TweenPosition>().duration = lastDurationTime;
		
		transform.localPosition = btn.transform.localPosition;
		transform.GetComponent<TweenRotation>().duration = GlobatData.rndValue(2, 5);
		transform.GetComponent<BoxCollider>().enabled = true;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Both press-down and release trigger this. isBeenPressed ensures it happens only once.
	/// </summary>
	private void OnPress(bool isPressed){
		if(isBeenPressed || controlScript.gameIsPause()){
			return;
		}
		destoryEffect(false);
	}
	
	public void destoryEffect(bool isEat) 
	{
		isBeenPressed = true;
		transform.GetComponent<TweenPosition>().enabled = false;
		TweenAlpha myFade = transform.GetComponent<TweenAlpha> ();
		if(isEat){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_gluttony);
		}else{
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_corpse);
		}
		myFade.PlayReverse();
		destoryEffectParticle.Play();
		GameObject.Destroy(transform.gameObject,destoryEffectParticle.duration);
	}
	
	public void startToMove(){
		// isInitDone makes every later call do nothing.
		if(isInitDone == false){
			isInitDone= true;
			transform.GetComponent<TweenPosition>().enabled = true;
			
		}
	}
	
	/// <summary>
	/// Reports the heal to the controller first, then removes the item with the eating sound.
	/// </summary>
	public void moveEnd()
	{
		Debug.Log("moveEnd");
		controlScript.gluttonyObjectMoveDone(healNumber);
		destoryEffect(true);
	}
}
