/*
 * Moves one bug: on start it takes its first leg from the shared controller, and moveEnd runs the
 * controller's delayed re-route coroutine on this object.
 */
using UnityEngine;

public class runeEffect_tipAttachOBJ : MonoBehaviour {

	public runeEffect_tipAttach myControlScript;
	
	public TweenPosition myTweenPos;
	public Transform parentTransform;
	
	// Use this for initialization
	void Start () {
		myControlScript.resetMovePath(myTweenPos,parentTransform);
	}
	public void moveEnd(){
		StartCoroutine(myControlScript.resetMovePathDelay(myTweenPos,parentTransform));
	}
	
}
