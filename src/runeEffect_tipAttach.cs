/*
 * Runs a clinging swarm that damages the player on a timer and wanders along the edges of a
 * square. Until destroyMySelf runs, Update adds frame time, and each time the total passes
 * damageInterval it shakes the screen and deals damage, unless combat has finished. Each mover
 * asks resetMovePath for a new leg when it starts and again, after a random delay, when a leg
 * ends. xTo and yTo belong to this script, so all its movers advance one shared edge sequence.
 */
using UnityEngine;
using System.Collections;

public class runeEffect_tipAttach : MonoBehaviour {
	
	
	public UITexture[] bugTexture;
	
	public int damage;
	public Skill playerSkill;
	
	public GameObject destroyEffect;
	public GameObject myPanel;
	
	int damageInterval = 1;
	float curInterval;
	
	float xTo = 90;
	float yTo;
	bool isDestory;
	
	sceneCtl_combat controlScript;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	public void setImage(Texture2D img){
		foreach (UITexture b in bugTexture){
			b.mainTexture = img;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isDestory){
			return ;
		}
		
		curInterval += Time.deltaTime;
		// The timer resets to 0 instead of subtracting, so any leftover time is dropped. At 60 fps
		// a hit lands roughly every 1.02 seconds.
		if(curInterval > damageInterval && !controlScript.combatFinish){
			curInterval = 0;
			controlScript.ShakeThin();
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_bite);
			controlScript.generalEffectDamage(damage,Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_OTH_ATTACH));
		}
	}
	public void resetMovePath(TweenPosition myTweenPos,Transform parentTransform){
		
		myTweenPos.from = parentTransform.localPosition;
		// Legs go right edge, then left edge (x -90), then top (y 90), then bottom (y -90), then
		// back to the right edge. Each leg takes a random value in -90..90 for the other
		// coordinate. If that random value lands exactly on ±90, the matching branch takes over on
		// the next call.
		if(xTo == 90){
			xTo = -90;
			yTo = GlobatData.rndValue(-90,90);
		}else if(xTo == -90){
			yTo = 90;
			xTo = GlobatData.rndValue(-90,90);
		}else if(yTo == 90){
			yTo = -90;
			xTo = GlobatData.rndValue(-90,90);
		}else if(yTo == -90){
			xTo = 90;
			yTo = GlobatData.rndValue(-90,90);
		}
		
		myTweenPos.to = new Vector3(xTo,yTo,0);
	
		// Heading uses start minus end. Example: moving from (90,0) to (-90,0) gives (180,0),
		// which is 0 degrees. A zero vector is skipped because it has no direction.
		Vector3 vectorToTarget = myTweenPos.from - myTweenPos.to;
		if(vectorToTarget != Vector3.zero){
			float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
			parentTransform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
		
		// rndValue(100,200)/100f gives leg durations of about 1 to 2 seconds. The float divide
		// keeps the fraction.
		myTweenPos.duration = GlobatData.rndValue(100,200)/100f;
		myTweenPos.ResetToBeginning();
		myTweenPos.PlayForward();
	}
	public IEnumerator resetMovePathDelay(TweenPosition myTweenPos,Transform parentTransform){
		yield return new WaitForSeconds(GlobatData.rndValue(50,200)/100f);
		resetMovePath(myTweenPos,parentTransform);
	}

	public void destroyMySelf(){
		isDestory = true;
		destroyEffect.SetActive(true);
		// Setting isDestory stops damage at once, and the panel is removed after 0.5 seconds while
		// the destroy effect shows.
		DestroyObject(myPanel,0.5f);
	}
	
	
}
