/*
 * Places a rune projectile at a random spot in the play area when it starts. The first tap or
 * press, unless the game is paused or the player is dazed, dissolves it with no damage. If
 * moveDone arrives while it is unpressed, it dissolves the rune and deals the damage field through
 * the controller's general damage call, tagged as a level-1 endless impact skill. The shared
 * isBeenPressed flag lets only one outcome happen.
 */
using UnityEngine;

public class runeEffect_runeImpact : MonoBehaviour {

	public ParticleSystem destoryEffectParticle;
	public ParticleSystem moveDoneEffectParticle;
	
	public ParticleSystem targetEffectParticle;
	
	sceneCtl_combat controlScript;
	bool isBeenPressed;
	
	public int damage;
	
	void Awake()
	{
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}



	// Use this for initialization
	void Start () {

	audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_SpellPiercing);
	float runeWidth = transform.GetComponent<UIWidget>().width/2;
	
	// Example: a 1024 screen gives (1024 - 300) / 2 = 362. With a 100-wide widget that becomes
	// 312, so x falls in -312..312.
	int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth()-300f)*0.5f + runeWidth),(int)((GlobatData.getScreenWidth()-300f)*0.5f - runeWidth));
	int yPos = GlobatData.rndValue(-100,100);
	Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
	transform.localPosition = new Vector3(xPos,yPos,0);
	}

	void OnClick(){
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_yinyang);
		destoryEffect();
	}
	void OnPress(bool isPressed){
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_yinyang);
		destoryEffect();
	}
	/// <summary>
	/// Disabling the scale tween freezes the size while the alpha fade runs. Destruction waits for
	/// the fade's duration.
	/// </summary>
	public void destoryEffect(){
		isBeenPressed = true;
		targetEffectParticle.gameObject.SetActive(false);
		transform.GetComponent<TweenScale>().enabled = false;
		destoryEffectParticle.Emit(3);
		TweenAlpha myFade = transform.GetComponent<TweenAlpha>();
		myFade.PlayForward();
		Destroy(transform.gameObject,myFade.duration);
	}
	
	public void moveDone(){
		
		Debug.Log("1 runeEffect_iceSpear moveDone");
		
		// damage is public and is not assigned in this class.
		if(!isBeenPressed){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_voidBlast);
			destoryEffect();
			moveDoneEffectParticle.Emit(10);
			controlScript.generalEffectDamage(damage,Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ENDLESS_IMPACT,1));
			
		}
		
		
		
	}
}
