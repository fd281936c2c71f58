/*
 * An arrow set at a random rotation. On its first click outside pause, it sends its damage to the
 * controller, shows a localized message, and fades out and destroys its parent.
 */
using UnityEngine;

public class runeEffect_featherArrow : MonoBehaviour {
	
	private bool isPressed;
	private sceneCtl_combat controlScript;
	public int damage = 1;

	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		transform.localRotation = Quaternion.Euler(0, 0, GlobatData.rndValue(0, 360));
	}
	
	private void OnClick(){
		if(isPressed || controlScript.gameIsPause()){
			return;
		}
		// The flag is set before any call, so clicks during the fade are ignored.
		isPressed = true;
		Debug.Log("runeEffect_featherArrow click");
		controlScript.runeEffect_FeatherArrow_press(damage);
		controlScript.displayNormalMessage(Localization.Get("Combat_MessagePressFeatherArow"));
		destoryEffect();
	}
	
	public void destoryEffect()
	{
		TweenAlpha myFade = transform.parent.GetComponent<TweenAlpha> ();
		myFade.PlayForward();
		GameObject.Destroy(transform.parent.gameObject,myFade.duration);
	}
}
