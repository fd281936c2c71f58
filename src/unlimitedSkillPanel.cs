/*
 * Unlimited skill selection panel. Start fills the list, records the player's current skill as
 * selectedRune and clears the new-skill guide bit. setCurrentSelectedUS records the highlighted
 * skill and shows the enhance button only if that skill can be enhanced. pressOKbutton passes to
 * the list's selected item or, with none, confirms selectedRune through setSelectUS, which stores
 * it, locks the UI and fades the panel out. The two setup methods fill the detail window with a
 * skill's name, description and rune requirements, and runePage and descriptionPage switch between
 * its two pages.
 */
using UnityEngine;

public class unlimitedSkillPanel : MonoBehaviour {

	public ListView_UnlimitedSkill worldStroyScrollView;
	public TweenAlpha worldStoryList;
	public UnlimitedSkill.UnlimitedSkillID selectedRune;

	public UIWrapContent wrapControl;

	public bool isUILock;

	public GameObject label_noskill;

	public UILabel label_name;
	public UILabel label_description;

	public GameObject runeDescriptionContainer;
	
	public UILabel[] label_rune;
	public UILabel[] label_rune_name;
	public GameObject[] lootButtons;
	public GameObject[] lootContainers;
	
	public TweenAlpha detailInfoWindow;

	public GameObject newGotSkillHint;

	public GameObject enhanceBtn;

	public ultimateSkillEnhancePanel enhancePanel;

	void Awake(){
		// Sets the wrap content's lower index bound in Awake, before Start fills the list.
		wrapControl.minIndex = 0;
	}

	// Use this for initialization
	void Start () {
		displayWSTypeButton();
		selectedRune = GlobatData.getPlayerUnlimitedSkill();

		// After Start the new-skill bit is clear whether or not it was set.
		if (GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.GAME_GUIDE_GOT_NEW_USKILL)){
			GlobatData.ClrGameGuide04Bit(GlobatData.GameGuideList.GAME_GUIDE_GOT_NEW_USKILL);
		}
	}

	public void refreshSkillDisplay(){
		GlobatData.displayUnlimitedSkillUI();
		// Destroys this panel 0.5 s later without playing the fade-out that destoryPanel uses.
		DestroyObject(transform.gameObject,0.5f);
	}

	public void displayWSTypeButton(){
		worldStroyScrollView.setDisplayData();
	}
	
	public void destoryPanel(){
		transform.GetComponent<TweenAlpha>().PlayReverse();
		DestroyObject(transform.gameObject,0.5f);
	}
	
	public void setSelectUS(UnlimitedSkill.UnlimitedSkillID usID){
		GlobatData.setPlayerUnlimitedSkill(usID);
		// Never cleared: pressOKbutton is ignored from here on, destoryPanel runs 0.75 s later and
		// the panel is destroyed 0.5 s after that.
		isUILock = true;
		Invoke("destoryPanel",0.75f);
	}
	
	public void pressOKbutton(){
		if (isUILock) return;

		// A selected list item takes over the OK press with its own sound; with none, the stored
		// selectedRune is confirmed.
		if (worldStroyScrollView.currentSelectListItem != null){
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_btn_ok);
			worldStroyScrollView.currentSelectListItem.pressOKbutton();
		}
		else{
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_small_circle_button);
			setSelectUS(selectedRune);
		}
	}

	public void setCurrentSelectedUS(UnlimitedSkill.UnlimitedSkillID usID){
		selectedRune=usID;

		if(!UnlimitedSkill.canBeEnhance(usID)){
			enhanceBtn.SetActive(false);
		}else{
			enhanceBtn.SetActive(true);
		}
	}

	public void setupDetailInfo(){
		UnlimitedSkill showUnlimitedSkill = UnlimitedSkill.getUnlimitedSkillByID(selectedRune);
		
		label_name.text = showUnlimitedSkill.name;
		label_description.text = showUnlimitedSkill.description;

		foreach (UILabel bufLabel in label_rune){
			bufLabel.gameObject.SetActive(false);
		}
		foreach (GameObject bufObj in lootContainers){
			bufObj.SetActive(false);
		}
		// All rune rows are hidden first, then one row is shown per needed rune. label_rune,
		// label_rune_name and lootContainers therefore need at least neededRune.Count entries, and
		// neededRuneLv must be as long as neededRune. Example: two needed runes show rows 0 and 1.
		for(var i = 0; i < showUnlimitedSkill.neededRune.Count; i++){
			label_rune[i].gameObject.SetActive(true);
			label_rune[i].text = setRuneRequireString(showUnlimitedSkill.neededRuneLv[i]);
			label_rune_name[i].text = Rune.getBaseRune(showUnlimitedSkill.neededRune[i]).name;
			
			lootContainers[i].SetActive(true);
		}

		var j = 0;
		// j steps through lootButtons alongside neededRune: each button with a matching rune gets
		// a level-1 temporary skill with normal and pressed textures loaded from Resources, and
		// the rest are hidden.
		foreach(GameObject bufObj in lootButtons){

			if(showUnlimitedSkill.neededRune.Count > j){
				Skill bufSkil = Skill.composeTempSkill(showUnlimitedSkill.neededRune[j],1);
				
				settingScreen_SkillBtn sbtn 
					= bufObj.GetComponent<settingScreen_SkillBtn>();
				UITexture texture
					= bufObj.transform.FindChild("btnTexture").GetComponent<UITexture>();

				Debug.Log("loot = "+bufSkil.r1);
				
				string renePath = GlobatData.getRuneImage(bufSkil.r1);
				sbtn.normalImage = (Texture2D)Resources.Load( renePath , typeof(Texture2D));
				renePath = GlobatData.getRunePressedImage(bufSkil.r1);
				sbtn.pressedImage = (Texture2D)Resources.Load( renePath , typeof(Texture2D));
				texture.mainTexture = sbtn.normalImage;
				
				// Runes the player does not have are shown with their container at half alpha, and
				// owned ones at full alpha.
				if(GlobatData.checkHaveRuneGem(bufSkil.r1) == false){
					lootContainers[j].GetComponent<UIWidget>().alpha = 0.5f;
				}else{
					lootContainers[j].GetComponent<UIWidget>().alpha = 1.0f;
				}
				
				sbtn.skill = bufSkil;
				
				bufObj.SetActive(true);
			}else{
				bufObj.SetActive(false);
			}

			j++;
		}
		// The window always reopens on the description page before it fades in.
		descriptionPage();

		detailInfoWindow.PlayForward();
	}

	/// <summary>
	/// Fills the window the same way as setupDetailInfo, but for the given ID fetched with isTemp;
	/// type 1 appends the owned message to the name, type 2 the new message, and any other value
	/// adds nothing.
	/// </summary>
	public void setupEnhanceResultDetailInfo(UnlimitedSkill.UnlimitedSkillID sID, bool isTemp, int type){
		UnlimitedSkill showUnlimitedSkill = UnlimitedSkill.getUnlimitedSkillByID(sID,isTemp);
		
		label_name.text = showUnlimitedSkill.name;
		if(type == 1){
			label_name.text = label_name.text + Localization.Get("USEnhanceMsg_Owned");
		}
		else if(type == 2){
			label_name.text = label_name.text + Localization.Get("USEnhanceMsg_New");
		}
		label_description.text = showUnlimitedSkill.description;
		
		foreach (UILabel bufLabel in label_rune){
			bufLabel.gameObject.SetActive(false);
		}
		foreach (GameObject bufObj in lootContainers){
			bufObj.SetActive(false);
		}
		for(var i = 0; i < showUnlimitedSkill.neededRune.Count; i++){
			label_rune[i].gameObject.SetActive(true);
			label_rune[i].text = setRuneRequireString(showUnlimitedSkill.neededRuneLv[i]);
			label_rune_name[i].text = Rune.getBaseRune(showUnlimitedSkill.neededRune[i]).name;
			
			lootContainers[i].SetActive(true);
		}
		
		var j = 0;
		foreach(GameObject bufObj in lootButtons){
			
			if(showUnlimitedSkill.neededRune.Count > j){
				Skill bufSkil = Skill.composeTempSkill(showUnlimitedSkill.neededRune[j],1);
				
				settingScreen_SkillBtn sbtn 
					= bufObj.GetComponent<settingScreen_SkillBtn>();
				UITexture texture
					= bufObj.transform.FindChild("btnTexture").GetComponent<UITexture>();
				
				Debug.Log("loot = "+bufSkil.r1);
				
				string renePath = GlobatData.getRuneImage(bufSkil.r1);
				sbtn.normalImage = (Texture2D)Resources.Load( renePath , typeof(Texture2D));
				renePath = GlobatData.getRunePressedImage(bufSkil.r1);
				sbtn.pressedImage = (Texture2D)Resources.Load( renePath , typeof(Texture2D));
				texture.mainTexture = sbtn.normalImage;
				
				if(GlobatData.checkHaveRuneGem(bufSkil.r1) == false){
					lootContainers[j].GetComponent<UIWidget>().alpha = 0.5f;
				}else{
					lootContainers[j].GetComponent<UIWidget>().alpha = 1.0f;
				}
				
				sbtn.skill = bufSkil;
				
				bufObj.SetActive(true);
			}else{
				bufObj.SetActive(false);
			}
			
			j++;
		}
		descriptionPage();
		
		detailInfoWindow.PlayForward();
	}

	private string setRuneRequireString(int lv){
		string str = Localization.Get("Uskill_runeRequire");
		// Replaces every <lv> placeholder in the localized template, e.g. lv 3 turns <lv> into 3.
		str = str.Replace("<lv>",lv.ToString());
		return str;
	}

	public void runePage(){
		runeDescriptionContainer.SetActive(true);
		label_description.gameObject.SetActive(false);
	}
	
	public void descriptionPage(){
		runeDescriptionContainer.SetActive(false);
		label_description.gameObject.SetActive(true);
	}

	public void displayEnhancePanel(){
		enhancePanel.gameObject.SetActive(true);
		// Passes the skill last set by Start or setCurrentSelectedUS.
		enhancePanel.setupInitDisplay(selectedRune);
	}
}
