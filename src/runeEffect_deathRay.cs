/*
 * A ray placed at a random spot. Until combat ends, it damages through the controller every
 * damageInterval seconds. The player dispels it by holding a press for one second, and when combat
 * finishes it removes itself without the destroy sound.
 */
using UnityEngine;

public class runeEffect_deathRay : MonoBehaviour {
	public ParticleSystem destoryEffectParticle;
	public int damageInterval;
	public int damageValue;
	
	private float curInterval;
	private sceneCtl_combat controlScript;
	
	private float parasiticDispelCurrentDelay;
	private const float parasiticDispelDelay = 1f;
	private bool longPressStart;
	
	private bool playDestorySnd = true;
	
	void Awake(){
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	// Use this for initialization
	void Start ()
	{
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_burn);
		// x is drawn so the whole widget fits in the screen width less 300, centered on 0. For
		// example, width 1280 with a 200-wide widget gives -390 to 390.
		float halfWidth = transform.GetComponent<UIWidget>().width / 2;
		Debug.Log("Screen.width = " + GlobatData.getScreenWidth());
		int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth() - 300) * 0.5f + halfWidth), (int)((GlobatData.getScreenWidth() - 300) * 0.5f - halfWidth));
		Debug.Log("xPos = " + xPos);
		int yPos = GlobatData.rndValue(-100, 100);
		Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
		transform.localPosition = new Vector3(xPos, yPos, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		curInterval += Time.deltaTime;
		
		// damageInterval is an int, so the interval is in whole seconds. The counter resets after
		// each hit.
		if(curInterval > damageInterval && !controlScript.combatFinish){
			controlScript.runeEffect_deathRay_damage(damageValue);
			// Toggle flips the scale tween's direction, so each hit runs the pulse the opposite
			// way.
			transform.GetComponent<TweenScale>().Toggle();
			
			curInterval = 0;
		}
		// Clearing playDestorySnd before destoryEffect keeps the end-of-combat removal silent.
		if(controlScript.combatFinish){
			curInterval = 0;
			playDestorySnd = false;
			destoryEffect();
		}
		
		// The hold must be unbroken, because a release resets this counter in OnPress.
		if(longPressStart){
			parasiticDispelCurrentDelay += Time.deltaTime;
			if(parasiticDispelCurrentDelay >= parasiticDispelDelay){
				destoryEffect();
				longPressStart = false;
				parasiticDispelCurrentDelay = 0;
			}
		}
	}
	
	private void OnPress(bool isPressed){
		// While the player is dazed or combat is paused, both presses and releases are ignored.
		if(controlScript.checkPlayerDazeFlag() || controlScript.gameIsPause()){
			return;
		}
		if(isPressed){
			longPressStart = true;
		}else{
			parasiticDispelCurrentDelay = 0;
			longPressStart = false;
		}
	}
	
	public void destoryEffect() 
	{
		TweenAlpha myFade = transform.GetComponent<TweenAlpha> ();
		if(playDestorySnd){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_corpse);
		}
		myFade.PlayReverse();
		destoryEffectParticle.Play();
		GameObject.Destroy(transform.gameObject,destoryEffectParticle.duration);
	}
}
