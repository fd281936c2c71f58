/*
 * Shakes the monster image when it is hit. During the hundred fist effect, each click on the image
 * deals damage through the combat controller and plays a shake, sound and effect. damageShake
 * performs the same shake with a caller-given sound and particle. Spawned effects are placed under
 * the controller's gRoot.
 */
using UnityEngine;

public class combatScreen_monsterBreathImage : MonoBehaviour {

	private sceneCtl_combat ctlScript;
	public GameObject objectForTrail;
	
	// Use this for initialization
	void Start () {
		
		ctlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		
	}
	
	
	void OnClick(){
		// Clicks do nothing unless the hundred fist flag is set and the game is not paused.
		if(ctlScript.gFlag_HundredFist && !ctlScript.gameIsPause()){
			
			ctlScript.ComposeEffect_HundredFist_damage();
			
			// The new target is the tween's from point plus a random offset on x and y from
			// GlobatData.rndValue(-10,10). Because it builds on the from point, repeated shakes
			// stay around the same spot instead of drifting.
			Vector3 thisPos = GetComponent<TweenPosition>().from;
			GetComponent<TweenPosition>().to = new Vector3(thisPos.x+GlobatData.rndValue(-10,10),thisPos.y+GlobatData.rndValue(-10,10),0);
			
			// Restarting from the beginning lets a quick second click interrupt the running shake.
			GetComponent<TweenPosition>().ResetToBeginning();
			GetComponent<TweenPosition>().PlayForward();
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_unarmed);
		
			string _effectPath = "Animate/EffectP_HundredFist";
			
			GameObject effectObj = (GameObject)Resources.Load(_effectPath);
			
			if(effectObj != null){
				NGUITools.AddChild(ctlScript.gRoot, effectObj);
			}
		}
	}
	
	public void damageShake(audio_manager.RuneSoundList snd , string particlePath){
		Vector3 thisPos = GetComponent<TweenPosition>().from;
		GetComponent<TweenPosition>().to = new Vector3(thisPos.x+GlobatData.rndValue(-10,10),thisPos.y+GlobatData.rndValue(-10,10),0);
		
		GetComponent<TweenPosition>().ResetToBeginning();
		GetComponent<TweenPosition>().PlayForward();
		audio_manager.playRuneSoundClip(snd);
		
		// If the path fails to load, only a log message is written; the shake and sound still
		// play.
		GameObject particleObj = (GameObject)Resources.Load(particlePath);
		
		if(particleObj != null){
			NGUITools.AddChild(ctlScript.gRoot, particleObj);
		}else Debug.Log("particleObj == null");
	}
}
