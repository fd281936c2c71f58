/*
 * Runs a step-by-step tutorial over the skill screen in one of three modes chosen by global flags:
 * rune enhance, god gift, or otherwise rune equip. Enhance is checked first when flags overlap.
 * Start sets the hint and the skill buttons, and each press handler hides the current guide button
 * and reveals the next, some after an Invoke delay. pressNextBtn then walks through two messages,
 * clears all three guide flags and swaps the next button for close.
 */
using UnityEngine;

public class platerSum_GameGuide : MonoBehaviour {
	
	public GameObject[] skillButtons;
    public GameObject skillBtnContainer;
    public GameObject enhanceBtn;
	public GameObject levelUpBtn;
	public TweenAlpha blockBtnLayer;
	public GameObject messageContainer;
	public UILabel labelMessage;
	public UILabel labelHintMessage;
	public GameObject nextBtn;
	public GameObject closeBtn;
	public GameObject levelUpNoBtn;
	
	public GameObject typeBtn;
	public GameObject skillSelectBtn;
	public ListViewItem skillItem;

	public GameObject godGiftBtn;

	int nextBtnPressed;
	
	void Start () {
		if(GlobatData.gv().gameGuide_RuneEnhance){
			labelHintMessage.text = Localization.Get("GAME_GUIDE_MSG018");
		}else if(GlobatData.gv().fGodGiftGuideBegin)
        {
            labelHintMessage.text = string.Empty;
			godGiftBtn.SetActive(true);
        }else{
			labelHintMessage.text = Localization.Get("GAME_GUIDE_MSG028");
		}
		setButton();
	}

	public void pressGodGiftBtn() {
		godGiftBtn.SetActive(false);
	}
	
	public void pressSkillBtn() {	// press 符文
        skillBtnContainer.SetActive(false);
        // In enhance mode the enhance button comes next; in the other modes the type button does.
        if (GlobatData.gv().gameGuide_RuneEnhance)
        {
            enhanceBtn.SetActive(true);
        }else
            typeBtn.SetActive(true);
    }

    public void pressEnhanceBtn()
    {
        enhanceBtn.SetActive(false);
        levelUpBtn.SetActive(true);
    }
    
	public void pressTypeBtn() {
		// Invoke calls by method name, so renaming updateSkillScrollItem or delayFadeOutSkillItem
		// silently stops these steps.
		Invoke("updateSkillScrollItem", 0.1f);
		typeBtn.SetActive(false);
	}
	
	void updateSkillScrollItem() {
		skillItem.gameObject.SetActive(true);
		skillItem.updateCellContent(0);		// only one icon
	}
	
	public void pressSelectSkillBtn() {
		skillSelectBtn.SetActive(false);
		Invoke("delayFadeOutSkillItem", 0.75f);
	}
	
	void delayFadeOutSkillItem() {
		skillItem.transform.GetComponent<TweenAlpha>().PlayForward();
		
		labelMessage.text = Localization.Get("GAME_GUIDE_MSG032");
		messageContainer.SetActive(true);
	}
	
	public void pressLevelUpBtn() {
		// Level up plays the block layer tween and hides both level-up buttons; the yes handler
		// reverses the tween.
		blockBtnLayer.PlayForward();
		levelUpNoBtn.SetActive(false);
		levelUpBtn.SetActive(false);
	}
	
	public void pressLevelUpYesBtn() {
		// Calls that arrive while the guide is inactive in the hierarchy do nothing, leaving the
		// tween and message untouched.
		if(!( transform.gameObject.activeInHierarchy ))
			return;
		blockBtnLayer.PlayReverse();
		
		labelMessage.text = Localization.Get("GAME_GUIDE_MSG021");
		messageContainer.SetActive(true);
	}
	public void putGodGiftDone() {
		if (!(transform.gameObject.activeInHierarchy))
			return;
		blockBtnLayer.PlayReverse();

		labelMessage.text = Localization.Get("GAME_GUIDE_MSG040");
		messageContainer.SetActive(true);
	}
	
	public void pressNextBtn() {
		// Counts presses: at 0 it shows the mode's first follow-up message; at 1 it shows the
		// second, ends the guide and clears the flags; later presses only increment.
		if(nextBtnPressed ==0){
			if(GlobatData.gv().gameGuide_RuneEnhance){
				labelMessage.text = Localization.Get("GAME_GUIDE_MSG022");
			}else if(GlobatData.gv().fGodGiftGuideBegin){
				labelMessage.text = Localization.Get("GAME_GUIDE_MSG041");
			}else{
				labelMessage.text = Localization.Get("GAME_GUIDE_MSG033");
			}
		}else if(nextBtnPressed ==1){
			if(GlobatData.gv().gameGuide_RuneEnhance){
				labelMessage.text = Localization.Get("GAME_GUIDE_MSG023");
			}else if(GlobatData.gv().fGodGiftGuideBegin){
				labelMessage.text = Localization.Get("GAME_GUIDE_MSG042");
			}else{
				labelMessage.text = Localization.Get("GAME_GUIDE_MSG034");
			}
			nextBtn.SetActive(false);
			closeBtn.SetActive(true);
			
			GlobatData.gv().gameGuide_RuneEnhance = false;
			GlobatData.gv().gameGuide_RuneEquip = false;
			GlobatData.gv().fGodGiftGuideBegin = false;
		}
		
		nextBtnPressed ++;
	}
	
	public void setButton() {
		// Skill slots are read from player slot i+1, so button 0 shows slot 1.
		for(uint i=0; i<skillButtons.Length; i++) {
			setButtonIcon(i, GlobatData.getPlayerSkill(i+1) );
		}
	}
	
	void setButtonIcon(uint btnNum, Rune.RuneGameList skillNum) {
		GameObject thisBtn = skillButtons[btnNum];
        pressRuneBtn btnClass = thisBtn.GetComponent<pressRuneBtn>();
		UITexture thisTexture = thisBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();

		// Filters run in order: enhance mode hides every button not holding the dagger rune, god
		// gift mode hides all buttons, and equip mode hides filled slots.
		if(skillNum != Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER && GlobatData.gv().gameGuide_RuneEnhance){
			thisBtn.SetActive(false);
			return;
		}
		
		if(GlobatData.gv().fGodGiftGuideBegin){
			thisBtn.SetActive(false);
			return;
		}



        if (GlobatData.gv().gameGuide_RuneEquip ) {
			if(skillNum != Rune.RuneGameList.NONE){
				thisBtn.SetActive(false);
				return;
			}
			thisTexture.enabled = true;
		}
		else {
			// Outside equip mode, empty slots stay visible with no texture.
			if(skillNum == Rune.RuneGameList.NONE){
				thisTexture.enabled = false;
				return;
			}
			thisTexture.enabled = true;
			
			// change texture
			string runeImageString = GlobatData.getRuneImage(skillNum);
			// Loads the normal and pressed textures from Resources by path, then shows the normal
			// one.
			btnClass.normalImage = (Texture2D)Resources.Load(runeImageString, typeof(Texture2D));
			runeImageString = GlobatData.getRunePressedImage(skillNum);
			btnClass.pressedImage = (Texture2D)Resources.Load(runeImageString, typeof(Texture2D));
			
			thisTexture.mainTexture = btnClass.normalImage as Texture;
		}
	}
}
