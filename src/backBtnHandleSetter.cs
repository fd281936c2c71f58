/*
 * On click, makes myBKType the current global back-button type.
 */
using UnityEngine;

public class backBtnHandleSetter : MonoBehaviour {
	public GlobatData.currentBackbtnType myBKType;
	float enableDelay = 0.5f;

public void OnClick() {

	GlobatData.setCurBackBtnType(myBKType);

	}
}
