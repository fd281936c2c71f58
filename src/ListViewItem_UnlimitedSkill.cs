/*
 * Draws one row of a recycled, wrapping list of unlimited skills and handles selecting it.
 * updateCellContent turns a signed scroll index into a position in listView.runeItemArray and
 * looks up the skill. If the player owns it, the row shows its number, texts and needed-rune
 * icons; if not, it shows "???". The row shares selection state with its list view through
 * currentSelectItem and currentSelectListItem. Before a row takes the highlight, it resets every
 * row in listView.listItem. OnClick toggles the panel's current selection, pressOKbutton commits
 * it through the panel stored in Start, and changeMyName saves the edited custom name.
 */
using UnityEngine;

public class ListViewItem_UnlimitedSkill : UIDragScrollView {
	private int itemNO;

	public UITexture texture_bg;

	public UILabel label_no;
	public UILabel label_name;
	public UILabel label_description;
	public UILabel label_customName;
	
	
	public UITexture[] runeIcon;
	public UILabel[] runeLv;

	[HideInInspector]
	public UnlimitedSkill.UnlimitedSkillID itemRuneID;
	
	private unlimitedSkillPanel controlScript;

	Color orgColor = new Color32(180, 180, 180, 255);
	private int currentItemIdx;
	
	public ListView_UnlimitedSkill listView;
	
	public GameObject topLine;
	public GameObject bottomLine;

	public UISprite selectCusor;
	public GameObject label_customNameHint;

	void Start() {
		controlScript = listView.controlScript;
		lightGray = new Color(0.75f, 0.75f, 0.75f, 255);
		darkRed = new Color32(177, 8, 7, 255);
	}
	
	public void setCompomentColor(Color color, Color colorEffect) {
		label_no.color = color;
		label_name.color = color;
		label_description.color = color;
	}
	
	public void updateCellContentCurrent() {
		updateCellContent(currentItemIdx);
	}

	Color lightGray;
	Color darkRed;
	public void updateCellContent( int itemIdx )	{
		if(gameObject.activeInHierarchy == false) {
			return;
		}
		// If this runs before Start, both fields still hold the default all-zero color, so they
		// are set here as well.
		if(lightGray.a == 0) {
			lightGray = new Color(0.75f, 0.75f, 0.75f, 255);
		}
		
		if(darkRed.a == 0) {
			darkRed = new Color32(177, 8, 7, 255);
		}
		
		
		// Stops on an empty list, before the modulo below would divide by zero.
		if (listView.runeItemArray.Count == 0)
		{
			return;
		}


		
		itemNO = itemIdx;
		currentItemIdx = itemIdx;
		
		// Positive indexes count back from the end and negative ones count forward: with 5
		// entries, index 2 gives 2 % 5 = 2 and then 5 - 2 = 3, index -2 gives 2, and index 0 or 5
		// gives 0.
		if(itemNO > 0) {
			itemNO = itemNO % listView.runeItemArray.Count;
			if(itemNO != 0) {
				itemNO = listView.runeItemArray.Count - itemNO;
			}
		} else if(itemNO < 0) {
			itemNO = itemNO*-1;
			if(itemNO != 0) {
				itemNO = itemNO % listView.runeItemArray.Count;
			}
		}
		
		// Both lines are hidden first and shown again only on rows holding the list view's first
		// or last ID.
		topLine.SetActive(false);
		bottomLine.SetActive(false);
		
		UnlimitedSkill node = UnlimitedSkill.getUnlimitedSkillByID(listView.runeItemArray[itemNO]);
		
		
		string strIcon;
		Texture2D iconTexture;

		// Three ID ranges share one base number and are interleaved as 3n-2, 3n-1 and 3n: ID 3
		// gives 3 + 2*2 = 7, ID 203 reduces to 3 and gives 7 + 1 = 8, and ID 403 gives 7 + 2 = 9,
		// shown as "No.009".
		int itemNameIndex = (int)(node.usID);
		if(itemNameIndex > 400)
		{
			itemNameIndex -= 400;
		}
		else if(itemNameIndex > 200)
		{
			itemNameIndex -= 200;
		}
		
		itemNameIndex += 2*(itemNameIndex-1);

		if((int)(node.usID) > 400)
		{
			itemNameIndex+= 2;
		}
		else if((int)(node.usID) > 200)
		{
			itemNameIndex+= 1;
		}


		label_no.text = "No." + itemNameIndex.ToString("D3");
		
		if(GlobatData.checkHaveUnlimitedSkill(node.usID)) {
			label_name.text = node.name;
			label_description.text = node.description;
			label_customName.text = node.customName;
			
			label_customName.transform.parent.gameObject.SetActive(true);
			// The rename hint is shown only until changeMyName sets this guide bit.
			if(!GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_UNLIMITED_SKILL_CUSTOM_NAME)) {
				label_customNameHint.SetActive(true);
			}
			
			// runeLv is indexed with the same counter, so it needs at least as many entries as
			// runeIcon; slots past neededRune.Count stay hidden.
			for(int i=0; i<runeIcon.Length; i++) {
				runeIcon[i].gameObject.SetActive(false);
				
				runeLv[i].gameObject.SetActive(i < node.neededRune.Count);
				if(i < node.neededRune.Count) {
					runeIcon[i].gameObject.SetActive(true);
					
					strIcon = GlobatData.getRuneCollectImage(node.neededRune[i]);	
					iconTexture = (Texture2D)Resources.Load(strIcon , typeof(Texture2D)); 

					runeIcon[i].gameObject.SetActive(true);
					runeIcon[i].mainTexture = iconTexture;
					
					runeLv[i].text = "Lv" + node.neededRuneLv[i].ToString();
				}
			}
			
			itemRuneID = node.usID;
			if (itemRuneID == listView.firstRuneID)
			{
				topLine.SetActive(true);
			}
			if (itemRuneID == listView.lastRuneID)
			{
				bottomLine.SetActive(true);
			}
			
			texture_bg.color = lightGray;
			selectCusor.gameObject.SetActive(false);
			// 還原
			if(itemNO == listView.currentSelectItem && itemRuneID == GlobatData.getPlayerUnlimitedSkill()) {
				foreach(GameObject _obj in listView.listItem) {
					ListViewItem_UnlimitedSkill _script = _obj.GetComponent<ListViewItem_UnlimitedSkill>();
					_script.texture_bg.color = lightGray;
					_script.selectCusor.gameObject.SetActive(false);
				}
				texture_bg.color = Color.white;
				listView.currentSelectListItem = this;
				selectCusor.gameObject.SetActive(true);
			}
		} else {
			label_name.text = "???";
			label_description.text = "???";
			label_customName.text = "???";
			label_customName.transform.parent.gameObject.SetActive(false);
			label_customNameHint.SetActive(false);
			selectCusor.gameObject.SetActive(false);
			texture_bg.color = lightGray;
			
			// Locked skills hide all rune icons and levels. The owned branch shows again the
			// icons and levels it needs.
			for(int i=0; i<runeIcon.Length; i++) {
				runeIcon[i].gameObject.SetActive(false);
				runeLv[i].gameObject.SetActive(false);
			}

			itemRuneID = node.usID;
			if (itemRuneID == listView.firstRuneID)
			{
				topLine.SetActive(true);
			}
			if (itemRuneID == listView.lastRuneID)
			{
				bottomLine.SetActive(true);
			}
		}
	}

	void OnPress(bool isPressed) {
	}

	void clickBg() {
		texture_bg.color = orgColor;
	}

	/// <summary>
	/// Ignored while the panel is locked or the skill is not owned. Clicking the row that holds
	/// both the list's selected index and the panel's selected skill clears the selection. Any
	/// other click resets every row and moves the highlight here.
	/// </summary>
	void OnClick() {
		unlimitedSkillPanel _script = listView.controlScript;
		
		Debug.Log("checkHaveUnlimitedSkill" + itemRuneID + " = " + GlobatData.checkHaveUnlimitedSkill( itemRuneID ));
		
		if(_script.isUILock == true || GlobatData.checkHaveUnlimitedSkill( itemRuneID ) == false) {
			return;
		} else {
		
			if(listView.currentSelectItem == itemNO && _script.selectedRune != UnlimitedSkill.UnlimitedSkillID.US_None && itemRuneID == _script.selectedRune) {
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
				listView.currentSelectItem = 0;
				listView.infoBtn.transform.parent.gameObject.SetActive (false);
				texture_bg.color = lightGray;
				selectCusor.gameObject.SetActive(false);
				_script.setCurrentSelectedUS(UnlimitedSkill.UnlimitedSkillID.US_None);
				
				//設為空
				listView.currentSelectListItem = null;
			} else {
				
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
				listView.currentSelectItem = itemNO;
				listView.infoBtn.transform.parent.gameObject.SetActive (true);
				// 還原
				foreach(GameObject _obj in listView.listItem) {
					ListViewItem_UnlimitedSkill _itemScript = _obj.GetComponent<ListViewItem_UnlimitedSkill>();
					_itemScript.texture_bg.color = lightGray;
					_itemScript.selectCusor.gameObject.SetActive(false);
				}
				texture_bg.color = Color.white;
				selectCusor.gameObject.SetActive(true);
				_script.setCurrentSelectedUS(itemRuneID);
				
				listView.currentSelectListItem = this;
			}
		}
	}

	/// <summary>
	/// Needs controlScript from Start; hides the cursor, turns the label outlines red and hands the
	/// skill to the panel's setSelectUS.
	/// </summary>
	public void pressOKbutton() {
		selectCusor.gameObject.SetActive(false);
		label_no.effectColor = Color.red;
		label_name.effectColor = Color.red;
		label_description.effectColor = Color.red;
		
		controlScript.setSelectUS(itemRuneID);
	}
	
	//===== 自訂招喚技名稱 =====
	public void changeMyName() {
		GlobatData.setUnilimitedSkillCustomName( itemRuneID, label_customName.text );
		GlobatData.SetGameGuide03Bit (GlobatData.GameGuideList.GAME_GUIDE_UNLIMITED_SKILL_CUSTOM_NAME);
		label_customNameHint.SetActive(false);
	}

}
