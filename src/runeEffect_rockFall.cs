/*
 * Places a falling rock at a random spot near the bottom of the play area and tweens it toward a
 * random offset. The first tap or press, unless the game is paused, breaks it with a sound. If
 * moveDone arrives while the rock is still untouched, it breaks the rock and asks the combat
 * controller for rock fall damage. The daze flag is not checked here. Placement and destruction
 * both act on parentTransform, not on this object.
 */
using UnityEngine;

public class runeEffect_rockFall : MonoBehaviour {

	public ParticleSystem destoryEffectParticle;
	public ParticleSystem moveDoneEffectParticle;
	
	public ParticleSystem targetEffectParticle;
	
	public TweenPosition moaveTrail;
	
	public GameObject rockObject;
	public GameObject sandObject;
	public Transform  parentTransform;
	
	sceneCtl_combat controlScript;
	bool isBeenPressed;
	
	void Awake()
	{
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	
	
	// Use this for initialization
	void Start () {
	audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_Whirlwind);
	float runeWidth = parentTransform.GetComponent<UIWidget>().width/2;
	
	// x stays within half of (screen width - 300) either side of centre, shrunk by half the widget
	// width so the widget stays inside. Example: a 1280 screen with a 200-wide widget gives 490 -
	// 100, so x falls in -390..390.
	int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth()-300f)*0.5f + runeWidth),(int)((GlobatData.getScreenWidth()-300f)*0.5f - runeWidth));
	int yPos = GlobatData.rndValue(-100,-50);
	// The trail's end point is relative: a small random sideways drift and a rise of 50..150.
	moaveTrail.to = new Vector3(GlobatData.rndValue(-30,30),GlobatData.rndValue(50,150),0);
	Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
	parentTransform.localPosition = new Vector3(xPos,yPos,0);
	}
	void OnClick()
	{
		if(isBeenPressed || controlScript.gameIsPause()){
			return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_pickaxe);
		destoryEffect();
	}
	void OnPress(bool isPressed)
	{
		if(isBeenPressed || controlScript.gameIsPause()){
			return ;
		}
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		destoryEffect();
	}
	
	/// <summary>
	/// Rock and sand disappear at once. The parent object is destroyed after a fixed 1 second so
	/// the 10-particle burst can show.
	/// </summary>
	public void destoryEffect(){
		isBeenPressed = true;
		targetEffectParticle.gameObject.SetActive(false);
		destoryEffectParticle.Emit(10);
		rockObject.SetActive(false);
		sandObject.SetActive(false);
		
		Destroy(parentTransform.gameObject,1f);
	}
	
	
	public void moveDone(){
		
		Debug.Log("1 runeEffect_iceSpear moveDone");
		
		// Only a rock that was never tapped deals damage, and at most once, because destoryEffect
		// sets the flag.
		if(!isBeenPressed){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_dash);
			destoryEffect();
			moveDoneEffectParticle.Emit(10);
			controlScript.rockFallDamage();
			
		}
		
		
		
	}
	
}
