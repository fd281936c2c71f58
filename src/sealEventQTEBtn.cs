/*
 * Forwards a click on a sigil button to the panel with its number.
 */
using UnityEngine;

public class sealEventQTEBtn : MonoBehaviour {
	public int btnNum;	
	public sealEventPanel controller;

	void OnClick()
	{
		controller.descreaseQteSymbols (btnNum);		
	}
}
