/*
 * Until combat finishes, calls the controller's runeEffect_DevilFetus_damage every damageInterval
 * whole seconds and replays a scale pulse. destoryEffect removes it with a sound, a fade and a
 * particle burst.
 */
using UnityEngine;

public class runeEffect_devilFetus : MonoBehaviour {
	public ParticleSystem destoryEffectParticle;
	public int damageInterval;
	public int damageValue;
	
	private float curInterval;
	private sceneCtl_combat controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_corpse_appear);
	}
	
	// Update is called once per frame
	void Update () {
		curInterval += Time.deltaTime;
		
		if(curInterval > damageInterval && !controlScript.combatFinish){
			
			controlScript.runeEffect_DevilFetus_damage(damageValue);
			// Resetting before PlayForward restarts the pulse from its beginning on every hit.
			transform.GetComponent<TweenScale>().ResetToBeginning();
			transform.GetComponent<TweenScale>().PlayForward();
			curInterval = 0;
		}
	}
	
	/// <summary>
	/// The object lasts as long as the particle duration, so the burst can finish.
	/// </summary>
	public void destoryEffect() 
	{
		TweenAlpha myFade = transform.GetComponent<TweenAlpha> ();
		
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_corpse);
		myFade.PlayReverse();
		destoryEffectParticle.Play();
		GameObject.Destroy(transform.gameObject,destoryEffectParticle.duration);
	}
}
