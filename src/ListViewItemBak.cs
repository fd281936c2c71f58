/*
 * Drives one recycled row of a rune list inside a scroll view. Only a few row objects exist, and
 * they are reused as the list scrolls. Start caches the row height and the repeat offset. Each
 * Update then compares the scroll view's height with the previous frame to tell the scroll
 * direction. When a row crosses the UpEdge or BottomEdge widget, it jumps by the repeat offset,
 * shifts its itemNO and refills itself through updateCellContent. Selection lives on the parent
 * ListView (currentSelectItem) and on the scene controller (selectedRune), and every row reads and
 * writes that shared state.
 */
using UnityEngine;

public class ListViewItemBak : UIDragScrollView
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
	//-----------------------------------------
	private float lastScrollViewPosY;
	private bool scrollViewMoveUp;
	private bool inUsed;
	
	/// <summary>
	/// Both are set in Start, so Update must not run before Start.
	/// </summary>
	private float itemHeight;
	/// <summary>
	/// Distance one row jumps when it wraps around the visible set. For example, defaultItemCount 5
	/// and itemHeight 100 give 500.
	/// </summary>
	private float itemRepeatOffset;
	
	private Color lightGray; 
	private Color darkRed; 
	
	
	void Start()
	{
		// The row expects its direct parent to carry both the UIScrollView and the ListView.
		UIScrollView scrollView = transform.parent.GetComponent<UIScrollView>();
		ListView listView = transform.parent.GetComponent<ListView>();
		lastScrollViewPosY = scrollView.transform.position.y;
		
		UIWidget widget = transform.gameObject.GetComponent<UIWidget>();
		itemHeight = widget.height;
		itemRepeatOffset = listView.defaultItemCount * itemHeight;
		
		lightGray = new Color(0.75f, 0.75f, 0.75f, 255f); 
		darkRed = new Color32 (177, 8, 7, 255);
	}
	
	
	void Update ()
	{
		UIScrollView scrollView = transform.parent.GetComponent<UIScrollView>();
		
		// A drop in y means the content moved down. No movement counts as moving up.
		if(lastScrollViewPosY > scrollView.transform.position.y)
		{
			scrollViewMoveUp = false;
		}
		else
		{
			scrollViewMoveUp = true;
		}
		lastScrollViewPosY = scrollView.transform.position.y;
		
		// The edge markers are looked up by name on the grandparent every frame.
		UIWidget upEdgeWidget = transform.parent.transform.parent.FindChild("UpEdge").GetComponent<UIWidget>();
		UIWidget bottomEdgeWidget = transform.parent.transform.parent.FindChild("BottomEdge").GetComponent<UIWidget>();
		ListView listView = transform.parent.GetComponent<ListView>();
		
		//--- scrollView move up ---------------
		if(transform.position.y > upEdgeWidget.transform.position.y && scrollViewMoveUp == true)
		{
			// listItemIndexToRuneArray is one counter shared by all rows. It caps how far rows may
			// wrap forward; once it reaches typeRuneNumber, the panel is clamped instead.
			if(listView.listItemIndexToRuneArray < listView.typeRuneNumber)
			{
				// With defaultItemCount 5, a row showing item 2 that leaves the top becomes item 7
				// and moves 500 units down, below the last row.
				itemNO += listView.defaultItemCount;
				
				transform.localPosition = new Vector3(transform.localPosition.x
											, transform.localPosition.y - itemRepeatOffset
											, transform.localPosition.z);
				
				listView.listItemIndexToRuneArray += 1;
				
				Debug.Log(transform.name + " listView.listItemIndexToRuneArray = " 
									+ listView.listItemIndexToRuneArray);
				
				updateCellContent();
			}
			else
			{
				// Nothing is left to recycle forward, so the scroll view is held inside its panel
				// bounds.
				scrollView.restrictWithinPanel = true;
			}
		}
		
		
		//--- scrollView move down ---------------
		if(transform.position.y < bottomEdgeWidget.transform.position.y && scrollViewMoveUp == false)
		{
			// itemNO starts at 1, so it must exceed defaultItemCount before it can step back. With
			// 5 rows, item 7 returns to 2, but item 5 stays where it is.
			if(itemNO > listView.defaultItemCount)
			{
				itemNO -= listView.defaultItemCount;
				
				transform.localPosition = new Vector3(transform.localPosition.x
											, transform.localPosition.y + itemRepeatOffset
											, transform.localPosition.z);
				
				listView.listItemIndexToRuneArray -= 1;
				
				Debug.Log(transform.name + " listView.listItemIndexToRuneArray = " 
									+ listView.listItemIndexToRuneArray);
				
				updateCellContent();
			}
			else
			{
				scrollView.restrictWithinPanel = true;
			}
		}
	}
	
	/// <summary>
	/// Applies one tint to the icon, the cost and cooldown sprites and all six labels, and one
	/// outline or shadow colour to the labels. Used for black/white on normal rows and
	/// darkRed/white on rows in use.
	/// </summary>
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
	
	
	public void updateCellContent()
	{
		ListView listView = transform.parent.GetComponent<ListView>();
		
		// Clears the bright background on every refresh, whether or not the row has data.
		bright_bg.alpha = 0; 
		
		int tmpCheck = itemNO - 1;//It's a little tied that itemNO begins from 1.
		// A row whose itemNO is past the end of runeItemArray keeps its old text and icon. Only
		// its highlight below is reset.
		if(tmpCheck < listView.runeItemArray.Length)
		{		
			Rune rune1 = Rune.getPlayerRune(listView.runeItemArray[itemNO-1]);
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
			
			// Resets to the normal look first. The in-use loop below overrides it only when the
			// rune is in use.
			setCompomentColor(Color.black, Color.white);
			label_InUse.enabled = false;
			
			
			texture_bg.mainTexture = normalImage;
			inUsed = false;
			//---- In used ---------------------------
			Rune.RuneGameList[] runeArray = listView.getInUsedRune();
			// Any match marks the row as in use. The inUsed flag then makes OnClick refuse to
			// select this row.
			foreach(Rune.RuneGameList tmpRune in runeArray)
			{
				if(tmpRune == rune1.ID)
				{
					setCompomentColor(darkRed, Color.white);
					label_InUse.enabled = true;
					texture_bg.mainTexture = selectImage;
					selectCusor.gameObject.SetActive(false);
					inUsed = true;
				}
			}
			//--------------------------------------------
		}
		
		//if listitem is selected , highlight the texture
		texture_bg.color = lightGray; 
		selectCusor.gameObject.SetActive(false);
		// Only the row matching currentSelectItem is lit. First, the ListViewItem component on
		// every row in listView.listItem is dimmed and its cursor hidden.
		if(itemNO == listView.currentSelectItem)
		{
			foreach(GameObject obj in listView.listItem)
			{
				ListViewItem tmpItem = obj.GetComponent<ListViewItem>();
				tmpItem.texture_bg.color = lightGray; 
				tmpItem.selectCusor.gameObject.SetActive(false);
			}
			texture_bg.color = Color.white; 
			selectCusor.gameObject.SetActive(true);
		}
	}
	
	private void setAbilityDisplay(Rune.RuneGameList runeID)
	{
		// Crystal percentages are truncated to whole numbers by the int cast before "%" is
		// appended.
		int runeRed = (int)GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_RED);
		int runeGreen = (int)GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_GREEN);
		int runeBlue = (int)GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_BLUE);
		int runeYellow = (int)GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_YELLOW);
		int runeWhite = (int)GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_WHITE);
		int runePurple = (int)GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_PURPLE);
		
		label_percentage_Red.setTextContent(runeRed.ToString() + "%");
		label_percentage_Green.setTextContent(runeGreen.ToString() + "%");
		label_percentage_Purple.setTextContent(runePurple.ToString() + "%");
		label_percentage_White.setTextContent(runeWhite.ToString() + "%");
		label_percentage_Yellow.setTextContent(runeYellow.ToString() + "%");
		label_percentage_Blue.setTextContent(runeBlue.ToString() + "%");
	}
	
	
	void OnPress (bool isPressed) {}
	
	void OnClick ()
	{
		ListView listView = transform.parent.GetComponent<ListView>();
		
		//---click lock ---------------------
		if(listView.getListViewLock())
		{
			return;
		}
		//-----------------------------------
		
		sceneCtl_characterSum charaSum = listView.controlScript;
		
		//----deselect item -------
		if(listView.currentSelectItem == itemNO)
		{
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
			
			listView.currentSelectItem = 0;
			listView.infoBtn.gameObject.SetActive(false);
			listView.enhanceBtn.gameObject.SetActive(false);
			texture_bg.color = lightGray; 
			selectCusor.gameObject.SetActive(false);
			charaSum.selectedRune = Rune.RuneGameList.RUNE_GEM_NONE;
		}
		//---- select item -------
		else
		{
			// Rules for a new selection: a row in use only plays its sound, and a row past the end
			// of runeItemArray is ignored.
			if(inUsed == true)
			{
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_inUse);
				return;
			}
			if(itemNO - 1 >= listView.runeItemArray.Length)
			{
				return;
			}
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
			listView.currentSelectItem = itemNO;
			listView.infoBtn.gameObject.SetActive(true);
			listView.enhanceBtn.gameObject.SetActive(true);
		
		
			foreach(GameObject obj in listView.listItem)
			{
				ListViewItem tmpItem = obj.GetComponent<ListViewItem>();
				tmpItem.texture_bg.color = lightGray; 
				tmpItem.selectCusor.gameObject.SetActive(false);
			}
			texture_bg.color = Color.white; 
			selectCusor.gameObject.SetActive(true);
			
			// itemNO is 1-based, so the rune is read at itemNO - 1.
			charaSum.selectedRune = listView.runeItemArray[itemNO - 1];
		}
		
	}
	
	/// <summary>
	/// Each of the three objects flips independently. Type and description stay the opposite of the
	/// ability sprite only if they started that way.
	/// </summary>
	public void switchAbilityDisplay()
	{
		label_Type.gameObject.SetActive(!label_Type.gameObject.activeSelf);
		label_Description.gameObject.SetActive(!label_Description.gameObject.activeSelf);
		ability_sprite.SetActive(!ability_sprite.activeSelf);
	}
}
