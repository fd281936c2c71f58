/*
 * An ice shield placed at a random spot, which the player breaks with a click outside pause or
 * daze. Breaking it, by click or by a direct call, removes it from the controller's iceShieldAry
 * before the fade and the shard burst.
 */
using UnityEngine;

public class runeEffect_iceShield : MonoBehaviour {
	public ParticleSystem destoryEffectParticle;
	public ParticleSystem iceParticle;
	public TweenAlpha fadeEffect;
	public int reduceDamage;
	
	private sceneCtl_combat controlScript;
	private bool isPressed;
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_freeze);
		
		// x keeps the whole widget within the screen width less 300, centered on 0.
		float halfWidth = transform.GetComponent<UIWidget>().width / 2;
		int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth() - 300) * 0.5f + halfWidth), (int)((GlobatData.getScreenWidth() - 300) * 0.5f - halfWidth));
		int yPos = GlobatData.rndValue(-100, 100);
		Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
		transform.localPosition = new Vector3(xPos, yPos, 0);
	}
	
	private void OnClick(){
		if(isPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()){
			return;
		}
		isPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_pickaxe);
		destoryEffect();
	}
	
	public void destoryEffect() {
		// Setting the flag here also blocks clicks after the controller calls this directly.
		isPressed = true;
		controlScript.iceShieldAry.Remove(this);
		fadeEffect.PlayReverse();
		iceParticle.gameObject.SetActive(false);
		destoryEffectParticle.Emit(15);
		// The object lives for the particle duration, so the shard burst can play out.
		GameObject.Destroy(transform.gameObject,destoryEffectParticle.duration);
	}
}
