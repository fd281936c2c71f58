/*
 * Relays this button's touch-down and release to panelControl, each tagged with myColorValue.
 */
using UnityEngine;

public class pressColorBtn : MonoBehaviour {
	public int myColorValue;
	public panel_colorLight panelControl;

	void Start () {
	
	}
	
	void OnPress(bool isPressed) {
		if(isPressed) {
			panelControl.pressColorBtn(myColorValue);
		} else {
			panelControl.releaseColorBtn(myColorValue);
		}
	}
}
