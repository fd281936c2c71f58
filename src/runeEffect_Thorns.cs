/*
 * A thorny object that hurts when tapped. Every tap while the game is running calls the
 * controller's damage and shows a message, with no limit on taps. destoryEffect fades and removes
 * the parent.
 */
using UnityEngine;

public class runeEffect_Thorns : MonoBehaviour {
	
	private sceneCtl_combat controlScript;
	public int damage = 1;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	
	void OnClick(){
		if( controlScript.gameIsPause() || controlScript.combatFinish ) return;
		Debug.Log( "runeEffect_Thorns click" );
		controlScript.runeEffect_Thorns_press( damage );
		controlScript.displayNormalMessage( Localization.Get( "Combat_MessagePressThrons" ) );
	}
	public void destoryEffect(){
		TweenAlpha myTween = this.transform.parent.GetComponent<TweenAlpha>();
		myTween.PlayForward();
		GameObject.Destroy( this.transform.parent.gameObject , myTween.duration );
	}
}
