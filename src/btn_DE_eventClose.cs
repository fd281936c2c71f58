/*
 * Closes the dungeon-explore event display when clicked, by calling the sceneCtl_dungeonExplore on
 * the object named "Camera".
 */
using UnityEngine;

public class btn_DE_eventClose : MonoBehaviour {
	sceneCtl_dungeonExplore	controlScript;

	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find( "Camera" ).GetComponent<sceneCtl_dungeonExplore>( );
	}
	
	void OnClick () {
		controlScript.closeEventDisplay( );
	}
}
