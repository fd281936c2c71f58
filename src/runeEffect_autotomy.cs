/*
 * A draggable piece kept inside its panel. Each frame its position tween restarts from wherever
 * the piece now is. After nearEndTime seconds, its color tween is switched to a 0.1 second fade to
 * transparent.
 */
using UnityEngine;

public class runeEffect_autotomy : MonoBehaviour {
	public UIDragObject myDragScript;
	public TweenPosition myTweenScript;
	
	private Transform myTransform;
	private Vector3 lastPos;
	private Vector3 currentPos;
	private float nearEndCount;
	private float centerRangeDefine = 100;
	private float nearEndTime = 50;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		myDragScript.restrictWithinPanel = true;
	}
	
	// Update is called once per frame
	void Update () {
		myTweenScript.from = new Vector3(myTransform.localPosition.x,myTransform.localPosition.y,myTransform.localPosition.z);
		myTweenScript.ResetToBeginning();
		myTweenScript.enabled = true;
		nearEndCount += Time.deltaTime;
		if(nearEndCount > nearEndTime){
			// Raising the limit to 9999 makes this block run once, not on every later frame.
			nearEndTime = 9999;
			transform.GetComponent<TweenColor>().duration = 0.1f;
			transform.GetComponent<TweenColor>().to = new Color32(255,255,255,0);
		}
	}
	
	
	public bool checkCanBeDamaged(){
		Debug.Log("checkCanBeDamaged x = " + myTransform.localPosition.x + " y = " + myTransform.localPosition.y);
		// Damage is allowed only when the piece is more than 100 units from the center on both
		// axes. For example, x = 150 and y = 40 returns false.
		if(Mathf.Abs(myTransform.localPosition.x) > centerRangeDefine){
			if(Mathf.Abs(myTransform.localPosition.y) > centerRangeDefine){
				return true;
			}
		}
		return false;
	}
}
