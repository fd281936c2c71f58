/*
 * Adds a two-second shrink tween to the parent button. Three seconds later it hides that button
 * and destroys this effect.
 */
using UnityEngine;

public class runeEffect_forgottenTouch : MonoBehaviour {
	private Transform parentBtn;

	// Use this for initialization
	void Start () {
		parentBtn = transform.parent;
		TweenScale ts = parentBtn.gameObject.AddComponent<TweenScale>();
		ts.from = new Vector3(1f, 1f, 1f);
		ts.to = new Vector3(0f, 0f, 0f);
		ts.duration = 2f;
		// The one-second gap after the tween lets the shrink finish before the button is hidden.
		Invoke ("destoryEffect", 3f);
	}
	
	private void destoryEffect(){
		parentBtn.gameObject.SetActive (false);
		GameObject.DestroyObject (transform.gameObject);
	}
}
