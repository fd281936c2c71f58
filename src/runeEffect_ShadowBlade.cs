/*
 * A blade that travels on a tween lasting a random 0.7 to 1.1 seconds. It triggers the panel's
 * damage when it collides with the target icon.
 */
using UnityEngine;

public class runeEffect_ShadowBlade : MonoBehaviour {
	
	public GameObject targetIcon;
	public runeEffect_ShadowBladePanel panelScript;
	public TweenPosition myTween;
	
	void Start () {
		myTween.duration = GlobatData.rndValue( 70 , 110 ) / 100f;
	}
	
	void OnCollisionEnter( Collision collision ) {
		if( collision.gameObject == targetIcon ){
			Debug.Log( "OnCollisionEnter: " + collision.gameObject );
			panelScript.triggerDamage();
		}
	}
}
