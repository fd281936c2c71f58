/*
 * Places a web at a random spot in the play area when it starts. The first tap or press, unless
 * the game is paused or the player is dazed, clears it with no damage. If moveDone arrives while
 * the web is untouched, it clears the web and asks the combat controller for silk web damage.
 * isBeenPressed makes the two paths exclusive.
 */
using UnityEngine;

public class runeEffect_silkingWeb : MonoBehaviour {
	
	public ParticleSystem destoryEffectParticle;
	public ParticleSystem moveDoneEffectParticle;
	
	
	sceneCtl_combat controlScript;
	bool isBeenPressed;
	
	public int damage;
	
	void Awake()
	{
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}

	// Use this for initialization
	void Start () {
	audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_web);
	float runeWidth = transform.GetComponent<UIWidget>().width/2;
	
	// Example: an 800 screen gives 250, and a 60-wide widget brings that to 220, so x falls in
	// -220..220.
	int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth()-300f)*0.5f + runeWidth),(int)((GlobatData.getScreenWidth()-300f)*0.5f - runeWidth));
	int yPos = GlobatData.rndValue(-100,100);
	Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
	transform.localPosition = new Vector3(xPos,yPos,0);
	}
	
	void OnClick(){
		if(isBeenPressed || controlScript.gameIsPause()  || controlScript.checkPlayerDazeFlag()){
		return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		destoryEffect();
	}
	void OnPress(bool isPressed){
		if(isBeenPressed || controlScript.gameIsPause()  || controlScript.checkPlayerDazeFlag()){
		return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		destoryEffect();
	}
	/// <summary>
	/// Setting the flag here also covers teardowns started from moveDone, so a tap arriving
	/// afterwards is ignored.
	/// </summary>
	public void destoryEffect(){
		isBeenPressed = true;
		
		transform.GetComponent<TweenScale>().enabled = false;
		destoryEffectParticle.Emit(3);
		TweenAlpha myFade = transform.GetComponent<TweenAlpha>();
		myFade.PlayForward();
		// The object's lifetime is the duration of the moveDone particle system, not of the fade.
		// The fade and the 4-particle burst emitted next both run on that timer.
		Destroy(transform.gameObject,moveDoneEffectParticle.duration);
	}
	
	public void moveDone(){
		
		Debug.Log("1 runeEffect_silkingWeb moveDone");
		
		// Damage applies at most once, and only for a web that was never tapped.
		if(!isBeenPressed){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_slimeSplitDie);
			destoryEffect();
			moveDoneEffectParticle.Emit(4);
			controlScript.silkWebDamage();
			
		}
		
		
		
	}
}
