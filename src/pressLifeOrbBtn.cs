/*
 * Forwards each press and release to orbCTL's left or right handler; when TEST_FLAG_MULTI_TOUCH is
 * set, the left button drives both sides.
 */
using UnityEngine;

public class pressLifeOrbBtn : MonoBehaviour {
	public panel_lifeOrb orbCTL;
	public bool IamRightBtn;
	
	void OnPress(bool isPressed){
		if(IamRightBtn) {
			orbCTL.pressRightBtn(isPressed);
		} else {
			orbCTL.pressLeftBtn(isPressed);
			if(GlobatData.gv().TEST_FLAG_MULTI_TOUCH) 
				orbCTL.pressRightBtn(isPressed);
		}
	}	
}
