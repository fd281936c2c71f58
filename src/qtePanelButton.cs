/*
 * Forwards a click to its qtePanel along with this button's number.
 */
using UnityEngine;

public class qtePanelButton : MonoBehaviour {
	public int btnNum;
	public qtePanel controller;

	void OnClick() {
		controller.descreaseQteSymbols(btnNum);
	}
}
