/*
 * A fog overlay the player can clear by holding it. Pressing stops its emission and tells the
 * controller the fog is off; releasing turns both back on.
 */
using UnityEngine;

public class runeEffect_MushroomFog : MonoBehaviour {
	
	private sceneCtl_combat controller;
	
	void Start () {
		controller = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	
	void Update () {
		// Once combat ends or the fog is removed, the object is destroyed after half a second.
		if( controller.combatFinish || controller.gFlag_MushroomFogIsRemove ){
			GameObject.DestroyObject( this.transform.gameObject , 0.5f );
		}
	}
	
	void OnPress( bool isPressed ){
		if( controller.gFlag_MushroomFogIsRemove ) return;
		ParticleSystem p =  this.transform.GetComponent<ParticleSystem>();
		Debug.Log( "runeEffect_MushroomFog OnPress "+isPressed );
		if( isPressed ){
			p.enableEmission = false;
		}
		else{
			p.enableEmission = true;
		}
		controller.mushroomFogSwitch( !isPressed );
	}
}
