/*
 * A seed with a random picture. While it stays in place and combat goes on, it heals through the
 * controller every two seconds. Moving it more than 10 units from its start on either axis removes
 * it and tells the controller.
 */
using UnityEngine;

public class runeEffect_healSeed : MonoBehaviour {
	public ParticleSystem destoryParticle;
	public int healValue;
	public Texture2D[] seedPicture;
	
	private sceneCtl_combat controlScript;
	
	private Vector3 originPosition;
	private Transform myTransform;
	
	private int healInterval = 2;
	private float curInterval;
	
	private bool isDestory;
	
	// Use this for initialization
	void Start ()
	{
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		// The start position is recorded once, so later drift can be measured against it.
		originPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);

		myTransform = transform;
		myTransform.GetComponent<UITexture>().mainTexture = seedPicture[GlobatData.rndValue(0, seedPicture.Length - 1)];
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_healSeedAdd);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isDestory){
			return;
		}
		curInterval += Time.deltaTime;
		
		// For example, a start of (0, 0) and a current position of (12, 3) exceed 10 on x, so the
		// seed is removed.
		if(Mathf.Abs(myTransform.localPosition.x - originPosition.x) > 10 || Mathf.Abs(myTransform.localPosition.y - originPosition.y) > 10){
			destoryEffect();
		}else if(curInterval > healInterval && !controlScript.combatFinish){
			curInterval = 0;
			controlScript.HealSeedActive(healValue);

		}
	}
	
	void destoryEffect(){
		// isDestory stops Update from healing or removing the seed again during the fade.
		isDestory = true;
		myTransform.GetComponent<TweenAlpha>().PlayForward();
		controlScript.destoryHealSeedEffect(myTransform.gameObject);
		destoryParticle.Play();
		GameObject.DestroyObject(myTransform.gameObject, destoryParticle.duration);
		
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_healSeedRemove);
		myTransform.GetComponent<TweenScale>().PlayForward();
	}
}
