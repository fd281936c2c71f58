/*
 * Handles the accessory-set pages of the skin shop. nextPage and previousPage cycle currentIdx
 * through five pages, show the matching container and mark pages 1 and 2 as checked. useSetGlory
 * acts on whichever set the current page shows, buying it through the shared sceneCtl_Skin when it
 * is not owned, or applying its skin and sigil when it is. useDefault restores the original skin
 * and sigil.
 */
using UnityEngine;

public class setController : MonoBehaviour {
	public sceneCtl_Skin controlScript;
	public GameObject[] setContainerArray;
	
	/// <summary>
	/// Page index 0 to 4, in page order Hegemony, Mystic, Glory, Ancient, Grandmaster. This differs
	/// from the applySetType numbering: for example, page 2 (Glory) uses applySetType 0.
	/// </summary>
	private int currentIdx;
	
	/// <summary>
	/// For a set not yet owned, buyItem is called before the flags are set because buyItem clears
	/// them; the purchase callback then applies the set. Owned sets are applied at once.
	/// </summary>
	public void useSetGlory(){
		// accecories
		if(currentIdx == 0){
			if(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony) == false){
				// not buy
				controlScript.buyItem("com.melvivio.runerebirth.acc04");
				controlScript.applyGlorySetAfterBuy = true;
				controlScript.applySetType = 3;
			}else{
		    	controlScript.setUI(GlobatData.skinType.SKIN_ACC_HEGEMONY);
		    	GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_HEGEMONY);
			}
		}else if(currentIdx == 1){
			if(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic) == false){
				// not buy
				controlScript.buyItem("com.melvivio.runerebirth.acc05");
				controlScript.applyGlorySetAfterBuy = true;
				controlScript.applySetType = 4;
			}else{
		       	controlScript.setUI(GlobatData.skinType.SKIN_ACC_MYSTIC);
		       	GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_MYSTIC);
			}
		}else if(currentIdx == 2){
			if(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ACC_01_GLORY) == false){
				// not buy
				controlScript.buyItem("com.melvivio.runerebirth.acc01");
				controlScript.applyGlorySetAfterBuy = true;
				controlScript.applySetType = 0;
			}else{
		        controlScript.setUI(GlobatData.skinType.SKIN_ACC_GLORY);
		     	GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_GLORY);
			}
		}else if(currentIdx == 3){
			if(GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT) == false){
				// not buy
				controlScript.buyItem("com.melvivio.runerebirth.acc02");
				controlScript.applyGlorySetAfterBuy = true;
				controlScript.applySetType = 1;
			}else{
		     	controlScript.setUI(GlobatData.skinType.SKIN_ACC_ANCIENT);
		     	GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_ANCIENT);
			}
		}else if(currentIdx == 4){
			if(GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER) == false){
				// not buy
				controlScript.buyItem("com.melvivio.runerebirth.acc03");
				controlScript.applyGlorySetAfterBuy = true;
				controlScript.applySetType = 2;
			}else{
		     	controlScript.setUI(GlobatData.skinType.SKIN_ACC_GRANDMASTER);
		     	GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_GRANDMASTER);
			}
		}else {
			Debug.LogError("currentIdx = " + currentIdx);
		}
	}
	
	public void useDefault(){
		controlScript.setUI(GlobatData.skinType.SKIN_ORIGINAL);
		GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_ORIGINAL);
	}
	
	/// <summary>
	/// Example: from page 4 the index goes to 5, every container is hidden, and the index wraps to
	/// 0 before page 0 is shown. setContainerArray needs at least five entries.
	/// </summary>
	public void nextPage(){
		currentIdx ++;
		foreach(GameObject _obj in setContainerArray){
			_obj.SetActive(false);
		}
		if(currentIdx >= 5)currentIdx = 0;
		setContainerArray[currentIdx].SetActive(true);
		
		// set miss flag
		if(currentIdx == 1){
			GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_NEW_ACC_SET_ANCIENT_CHECK);
		}else if(currentIdx == 2){
			GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_NEW_ACC_SET_GRANDMASTER_CHECK);
		}
	}
	
	public void previousPage(){
		currentIdx --;
		foreach(GameObject _obj in setContainerArray){
			_obj.SetActive(false);
		}
		// From page 0 the index becomes -1 and wraps to 4.
		if(currentIdx < 0)currentIdx = 4;
		setContainerArray[currentIdx].SetActive(true);
		
		// set miss flag
		if(currentIdx == 1){
			GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_NEW_ACC_SET_ANCIENT_CHECK);
		}else if(currentIdx == 2){
			GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_NEW_ACC_SET_GRANDMASTER_CHECK);
		}
	}
}
