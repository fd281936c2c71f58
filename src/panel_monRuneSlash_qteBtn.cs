/*
 * Passes an NGUI click to the rune slash panel along with this button's number.
 */
using UnityEngine;

public class panel_monruneslash_qtebtn : MonoBehaviour {

	public int btnNum;
	public panel_monruneslash controller;

	void OnClick () {
		controller.descreaseQteSymbols (btnNum);
	}
}
