/*
 * Fills one row of the rune list on the ultimate skill enhance panel and handles selecting and
 * deselecting it. updateCellContent records the requested index, even while the row is inactive,
 * so that updateCellContentCurrent can replay it later. It then wraps the index into
 * runeItemArray, fills the row from the player's rune, and marks the first and last runes with
 * separator lines. Selection is stored both as listView.currentSelectItem and as the panel
 * controller's selectedRune, and a row is highlighted only when both match it.
 */
using UnityEngine;

public class ListViewItem_UltimateSkillEnhanceRuneList : UIDragScrollView
{
	private const string runeIcon = "runeIcon";
	private const string runeName = "Label_Name";
	private const string itemBackground = "itemBackground";
	
	public int itemNO;
	public Texture2D normalImage;
	public Texture2D selectImage;
	public UISprite selectCusor;
	public UITexture texture_bg;
	public UITexture texture_runeIcon;
	public UISprite sprite_cost;
	public UISprite sprite_coolDown;
	
	public UILabel label_Name;
	public UILabel label_Level;
	public UILabel label_Cost;
	public UILabel label_CoolDown;
	public UILabel label_Type;
	public UILabel label_Description;
	public UILabel label_InUse;
	public UITexture bright_bg;
	public GameObject ability_sprite;
	public UISubLabel label_percentage_Red;
	public UISubLabel label_percentage_Green;
	public UISubLabel label_percentage_Purple;
	public UISubLabel label_percentage_White;
	public UISubLabel label_percentage_Yellow;
	public UISubLabel label_percentage_Blue;
	/// <summary>
	/// Set on each refresh to the rune shown. Used for the separator lines, the selection match and
	/// the rune handed to the controller.
	/// </summary>
	public Rune.RuneGameList itemRuneID;
	public GameObject topLine;
	public GameObject bottomLine;
	/// <summary>
	/// When set, a selected row cannot be deselected by clicking it again.
	/// </summary>
	public bool isGameGuideBtn;
	public GameObject skillScrollItemParticle;
	//-----------------------------------------
	public ListView_UltimateSkillEnhanceRuneList myListView;
	
	private bool inUsed;
	private Color lightGray;
	private Color darkRed;
	private int currentItemIdx;
	
	void Start()
	{
		lightGray = new Color(0.75f, 0.75f, 0.75f, 255f); 
		darkRed = new Color32 (177, 8, 7, 255);
	}
	
	public void setCompomentColor(Color color, Color colorEffect)
	{
		texture_runeIcon.color = color;
		sprite_coolDown.color = color;
		sprite_cost.color = color;
		label_Name.color = color;
		label_Level.color = color;
		label_Cost.color = color;
		label_CoolDown.color = color;
		label_Type.color = color;
		label_Description.color = color;
		
		label_Name.effectColor = colorEffect;
		label_Level.effectColor = colorEffect;
		label_Cost.effectColor = colorEffect;
		label_CoolDown.effectColor = colorEffect;
		label_Type.effectColor = colorEffect;
		label_Description.effectColor = colorEffect;
	}
	public void updateCellContentCurrent()
	{
		updateCellContent(currentItemIdx);
	}
	
	public void updateCellContent(int itemIdx)
	{
		// Stored before the inactive check, so an inactive row can still be refreshed with the
		// latest index once updateCellContentCurrent is called.
		currentItemIdx = itemIdx;
		if(!gameObject.activeInHierarchy)
			return;
		
		// An unset Color has alpha 0. These checks fill the colours in when a refresh runs before
		// Start.
		if( lightGray.a==0 )
			lightGray = new Color(0.75f, 0.75f, 0.75f, 255f); 
		if( darkRed.a==0 )
			darkRed = new Color32 (177, 8, 7, 255);
		
		ListView_UltimateSkillEnhanceRuneList listView = myListView;
		if(listView.runeItemArray.Length == 0)
		{
			return;
		}
		
		itemNO = itemIdx;
		currentItemIdx = itemIdx;
		// Positive indexes count back from the end and negative ones count forward. With 6 runes,
		// 2 becomes 4, 6 becomes 0, and -8 becomes 2.
		if(itemNO > 0)
		{
			itemNO = itemNO % listView.runeItemArray.Length;
			if(itemNO != 0){
				itemNO = listView.runeItemArray.Length - itemNO;
			}
		}
		else if(itemNO < 0)
		{
			itemNO = itemNO * -1;
			if(itemNO != 0){
				itemNO = itemNO % listView.runeItemArray.Length;
			}
		}
		
		bright_bg.alpha = 0; 
		
		topLine.SetActive(false);
		bottomLine.SetActive(false);
		
		Rune rune1 = Rune.getPlayerRune(listView.runeItemArray[itemNO]);
		string tmpStr = GlobatData.getRuneCollectImage(rune1.ID);
		Texture2D tmpTexture = (Texture2D)Resources.Load(tmpStr, typeof(Texture2D));
		texture_runeIcon.mainTexture = tmpTexture;
		
		
		label_Name.text = rune1.name;
		label_Level.text = Localization.Get("Info_Lv") + rune1.LV.ToString();
		label_Cost.text = rune1.cost.ToString();
		
		label_CoolDown.text = rune1.coolDown.ToString("F1");
		
		label_Type.text = Rune.runeTypeName(rune1);
		label_Description.text = Rune.runeDescription(rune1.ID, GlobatData.getRuneLv(rune1.ID), false);
		
		setAbilityDisplay(rune1.ID);
		
		setCompomentColor(Color.black, Color.white);
		label_InUse.enabled = false;
		
		
		texture_bg.mainTexture = normalImage;
		// inUsed is cleared on every refresh, and no step here sets it back to true.
		inUsed = false;
		
		itemRuneID = rune1.ID;
		
		// The lines are matched by rune ID against the list's first and last runes, not by
		// position.
		if(itemRuneID == listView.firstRuneID)
		{
			topLine.SetActive(true);
		}
		if(itemRuneID == listView.lastRuneID)
		{
			bottomLine.SetActive(true);
		}
		texture_bg.color = lightGray; 
		selectCusor.gameObject.SetActive(false);
		ultimateSkillEnhancePanel panelController = listView.controlScript;
		// Requiring the rune as well as the slot keeps the highlight only while the rune in that
		// slot is still the controller's selectedRune.
		if(itemNO == listView.currentSelectItem && 
			itemRuneID == panelController.selectedRune)
		{
			foreach(GameObject obj in listView.listItem)
			{
				ListViewItem_UltimateSkillEnhanceRuneList tmpItem = obj.GetComponent<ListViewItem_UltimateSkillEnhanceRuneList>();
				tmpItem.texture_bg.color = lightGray; 
				tmpItem.selectCusor.gameObject.SetActive(false);
			}
			texture_bg.color = Color.white; 
			selectCusor.gameObject.SetActive(true);
		}
	}
	
	private void setAbilityDisplay(Rune.RuneGameList runeID)
	{
		int runeRed = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_RED);
		int runeGreen = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_GREEN);
		int runeBlue = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_BLUE);
		int runeYellow = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_YELLOW);
		int runeWhite = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_WHITE);
		int runePurple = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_PURPLE);
		
		label_percentage_Red.setTextContent(runeRed.ToString() + "%");
		label_percentage_Green.setTextContent(runeGreen.ToString() + "%");
		label_percentage_Purple.setTextContent(runePurple.ToString() + "%");
		label_percentage_White.setTextContent(runeWhite.ToString() + "%");
		label_percentage_Yellow.setTextContent(runeYellow.ToString() + "%");
		label_percentage_Blue.setTextContent(runeBlue.ToString() + "%");
	}
	
	
	void OnClick ()
	{
		ListView_UltimateSkillEnhanceRuneList listView = myListView;
		if(listView.getListViewLock())
		{
			return;
		}
		
		ultimateSkillEnhancePanel charaSum = listView.controlScript;
		
		//----deselect item -------
		if(listView.currentSelectItem == itemNO &&
			charaSum.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE &&
			itemRuneID == charaSum.selectedRune
		)
		{
			if(isGameGuideBtn)
				return;
			
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
			
			listView.currentSelectItem = 0;
			texture_bg.color = lightGray; 
			selectCusor.gameObject.SetActive(false);
			charaSum.selectedRune = Rune.RuneGameList.RUNE_GEM_NONE;
		}
		//---- select item -------
		else
		{
			if(inUsed == true)
			{
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_inUse);
				return;
			}
			
			// The particle object is optional and is only hidden once a selection is made.
			if(skillScrollItemParticle!=null)
				skillScrollItemParticle.SetActive(false);
			
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
			listView.currentSelectItem = itemNO;
			
			
			foreach(GameObject obj in listView.listItem)
			{
				ListViewItem_UltimateSkillEnhanceRuneList tmpItem = obj.GetComponent<ListViewItem_UltimateSkillEnhanceRuneList>();
				tmpItem.texture_bg.color = lightGray; 
				tmpItem.selectCusor.gameObject.SetActive(false);
			}
			texture_bg.color = Color.white; 
			selectCusor.gameObject.SetActive(true);
			
			// The controller receives this row's rune ID, so it stays in step with
			// currentSelectItem for the highlight check in updateCellContent.
			charaSum.selectedRune = itemRuneID;
		}
		
	}
	
	/// <summary>
	/// Each of the three objects flips on its own state. Type and description stay the opposite of
	/// the ability sprite only if they started that way.
	/// </summary>
	public void switchAbilityDisplay()
	{
		label_Type.gameObject.SetActive(!label_Type.gameObject.activeSelf);
		label_Description.gameObject.SetActive(!label_Description.gameObject.activeSelf);
		ability_sprite.SetActive(!ability_sprite.activeSelf);
	}
}
