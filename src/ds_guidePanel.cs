/*
 * Shows a three-page guide message whose texts depend on global guide flags, checked in this
 * order: rune enhance, then god gift, then the default rune guide. Start writes the first page and
 * shows its icon, and pressNextBtn moves through the other two. The close button appears only on
 * the last page, and closing it reveals the hint container.
 */
using UnityEngine;

public class ds_guidePanel : MonoBehaviour {

	public UILabel label_guideMessage;
	public GameObject nextBtn;
	public GameObject closeBtn;
	
	public GameObject messageDialog;
	public GameObject hintContainer;
	
	public GameObject shardIcon;
	public GameObject runeIcon;
	public GameObject godgiftIcon;
	
	
	/// <summary>
	/// Stays false until the first press of the next button. It selects the second page on that
	/// press and the last page on any later press.
	/// </summary>
	private bool clickNextBtn;
	// Use this for initialization
	void Start () {
		if(GlobatData.gv().gameGuide_RuneEnhance){
			label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG015");
			shardIcon.SetActive(true);
		}else if(GlobatData.gv().fGodGiftGuideBegin){
			label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG035");
			godgiftIcon.SetActive(true);
		}else {
			label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG025");
			runeIcon.SetActive(true);
		}
	}
	
	public void pressNextBtn(){
		if(!clickNextBtn){			
			if(GlobatData.gv().gameGuide_RuneEnhance){
				label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG016");
			}else if(GlobatData.gv().fGodGiftGuideBegin){
				label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG036");
			}else {
				label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG026");
			}
			clickNextBtn = true;
		}else{
			if(GlobatData.gv().gameGuide_RuneEnhance){
				label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG024");
			}else if(GlobatData.gv().fGodGiftGuideBegin){
				label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG037");
			}else {
				label_guideMessage.text = Localization.Get("GAME_GUIDE_MSG027");
			}
			// On the last page, the close button takes the place of the next button.
			nextBtn.SetActive(false);
			closeBtn.SetActive(true);
		}
	}
	
	public void pressCloseBtn(){
		messageDialog.SetActive(false);
		hintContainer.SetActive(true);
	}
	
	public void pressCharBtn(){
		// Destroys this panel's object one second after the call.
		DestroyObject(this.transform.gameObject,1f);
	}
}
