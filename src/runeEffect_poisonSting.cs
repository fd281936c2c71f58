/*
 * Randomly rotates a sting when it starts. The first click while the game is not paused sends lv
 * to the combat controller, shows a message, and fades out the sting.
 */
using UnityEngine;

public class runeEffect_poisonSting : MonoBehaviour {

	sceneCtl_combat controlScript;
	bool isPressed;
	public int lv;
	
	
	
	// Use this for initialization
	void Start () {
	
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		
		transform.localRotation = Quaternion.Euler(0,0,GlobatData.rndValue(0,360));
		
	}
	
	void OnClick(){
			if(isPressed || controlScript.gameIsPause()){
			return ;
			}
			isPressed = true;
			Debug.Log("runeEffect_poisonSting click");
			controlScript.runeEffect_PoisonSting_press(lv);
			controlScript.displayNormalMessage(Localization.Get("Combat_MessagePressPoisonSting"));
			destoryEffect();
	}
	public void destoryEffect(){
		// The fade tween and the Destroy both act on the parent, so the whole parent object is
		// removed once the fade's duration has passed.
		TweenAlpha myFade = transform.parent.GetComponent<TweenAlpha>();
		myFade.PlayForward();
		Destroy(transform.parent.gameObject,myFade.duration);
	}
}
