/*
 * Closes the open skill description through the combat controller when clicked.
 */
using UnityEngine;

public class pressSkillDescriptionClose : MonoBehaviour {
	
	private sceneCtl_combat controller;
	
	// Use this for initialization
	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}

	void OnClick() {
		controller.hideSkillDescription();
	}
}
