/*
 * A parasite that damages the player through the controller roughly every second. It blinks its
 * eye by draining and refilling a texture fill.
 */
using UnityEngine;

public class runeEffect_Parasitic : MonoBehaviour {
	
	public int damageValue;
	public int endDamageValue;
	public UITexture texEye;
	public float blinkUnit = 0.05f;
	private sceneCtl_combat controlScript;
	private float curInterval;
	private int damageInterval = 1;
	private bool isDestory;
	
	private int endDamageAddValue;
	
	private bool eyeIsBlink;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
		endDamageAddValue = endDamageValue;
		InvokeRepeating( "setEyeBlink" , 1f , 4f );
	}
	
	void Update () {
		if( isDestory ) return;
		curInterval += Time.deltaTime;
		if( curInterval > damageInterval && !controlScript.combatFinish ){
			curInterval = 0;
			controlScript.parasiticDamage( damageValue );
			// endDamageValue grows by its starting value on each tick: starting at 5, three ticks
			// take it to 20.
			endDamageValue += endDamageAddValue;
		}
		if( eyeIsBlink ){
			// Closing the eye takes 1/blinkUnit frames from full, which is 20 frames at the
			// default of 0.05. The eye then reopens by the same step each frame.
			texEye.fillAmount -= blinkUnit;
			if( texEye.fillAmount <= 0f ){
				eyeIsBlink = false;
			}
		}
		else{
			texEye.fillAmount += blinkUnit;
		}
	}
	void setEyeBlink(){
		eyeIsBlink = true;
	}
}
