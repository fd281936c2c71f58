/*
 * Hides this object at Start when no active object named "UI Root" is found.
 */
using UnityEngine;

public class UISubRootReturnBtn : MonoBehaviour {
	
// Use this for initialization
	void Start () {
		
		GameObject lMainRoot = GameObject.Find("UI Root");
		if(lMainRoot == null)
		{
			transform.gameObject.SetActive(false);
		}

	}
}
