/*
 * On an NGUI click, sets one game-guide flag from group 1 to 7, then hides up to two assigned
 * objects.
 */
using UnityEngine;

public class bitSetEnableItem : MonoBehaviour {
	public GlobatData.GameGuideList checkBit;
	public int bitNumber;
	
	public GameObject objectToDisable;
	public GameObject objectToDisable2;
	
	void OnClick() {
		// Values outside 1 to 7 set no flag, but the objects below are still hidden.
		switch( bitNumber ) {
		case 1: GlobatData.SetGameGuide01Bit(checkBit); break;
		case 2: GlobatData.SetGameGuide02Bit(checkBit); break;
		case 3: GlobatData.SetGameGuide03Bit(checkBit); break;
		case 4: GlobatData.SetGameGuide04Bit(checkBit); break;
		case 5: GlobatData.SetGameGuide05Bit(checkBit); break;
		case 6: GlobatData.SetGameGuide06Bit(checkBit); break;
		case 7: GlobatData.SetGameGuide07Bit(checkBit); break;
		}
		// Either target may be left unassigned.
		if(objectToDisable!=null) objectToDisable.SetActive(false);
		if(objectToDisable2!=null) objectToDisable2.SetActive(false);
	}
}
