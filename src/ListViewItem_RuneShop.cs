/*
 * Fills one row of a rune shop list and reports the row's rune to the shop scene controller when
 * clicked. The row uses the parent list's wrapping index scheme, showing the base rune's name,
 * icon, cost, cooldown, level-1 description, shop price and default crystal percentages. Start
 * must run before updateCellContent, because it caches the list view from the grandparent and
 * takes the background's starting colour as orgColor.
 */
using UnityEngine;

public class ListViewItem_RuneShop : UIDragScrollView
{
	
	private int itemNO;
	public UITexture texture_bg;
	public UITexture texture_runeIcon;
	public UILabel label_Name;
	public UILabel label_Cost;
	public UILabel label_CoolDown;
	public UILabel label_Type;
	public UILabel label_Description;
	public UILabel label_Price;
	
	[HideInInspector]
	public Rune.RuneGameList itemRuneID;
	
	public GameObject ability_sprite;
	public UISubLabel label_percentage_Red;
	public UISubLabel label_percentage_Green;
	public UISubLabel label_percentage_Purple;
	public UISubLabel label_percentage_White;
	public UISubLabel label_percentage_Yellow;
	public UISubLabel label_percentage_Blue;
	
	public GameObject topLine;
	public GameObject bottomLine;
	
	private sceneCtl_RuneShop controlScript;
	
	private int currentItemIdx;
	
	Color orgColor;
	ListView_RuneShop listView;
	//----------------------
	void Start ()
	{
		// The controller is reached through the list view, not assigned directly.
		listView = transform.parent.parent.GetComponent<ListView_RuneShop>();
		controlScript = listView.controlScript;
		orgColor = texture_bg.color;
	}
	
	
	public void updateCellContentCurrent()
	{
		updateCellContent(currentItemIdx);
	}
	
	public void updateCellContent(int itemIdx)
	{
		// The background is reset to white even when the list is empty.
		texture_bg.color = Color.white;
		if(listView.runeItemArray.Count == 0)
		{
			return;
		}
		itemNO = itemIdx;
		currentItemIdx = itemIdx;
		// Same wrap as the other list rows. With 4 entries, index 1 becomes 3, 4 becomes 0, and -5
		// becomes 1.
		if(itemNO > 0)
		{
			itemNO = itemNO % listView.runeItemArray.Count;
			if(itemNO != 0){
				itemNO = listView.runeItemArray.Count - itemNO;
			}
		}
		else if(itemNO < 0)
		{
			itemNO = itemNO * -1;
			if(itemNO != 0){
				itemNO = itemNO % listView.runeItemArray.Count;
			}
		}
		
		if(itemNO == 0)
		{
			topLine.SetActive(true);
		}
		else
		{
			topLine.SetActive(false);
		}
		
		// The first and last entries draw the top and bottom separators. With a single entry, both
		// show.
		if(itemNO == listView.runeItemArray.Count -1)
		{
			bottomLine.SetActive(true);
		}
		else
		{
			bottomLine.SetActive(false);
		}
		
		itemRuneID = listView.runeItemArray[itemNO];
		
		Rune rune1 = Rune.getBaseRune(listView.runeItemArray[itemNO]);
		
		label_Name.text = rune1.name;
		
		//------- Image stuff ------------------
		string tmpStr = GlobatData.getRuneCollectImage(itemRuneID);
		
		Texture2D tmpTexture = (Texture2D)Resources.Load(tmpStr, typeof(Texture2D));
		
		// Only the width is fitted to 140, and the height follows. For example, 70 by 35 becomes
		// 140 by 70.
		float ratio = 140f/tmpTexture.width ;
		float textureWidth = tmpTexture.width * ratio;
		float textureHeight = tmpTexture.height * ratio;
		
		texture_runeIcon.mainTexture = tmpTexture;
		
		texture_runeIcon.SetDimensions((int)textureWidth, (int)textureHeight);
		
		//------------ some number to be seen in shop ----------------------
		label_Cost.text = rune1.cost.ToString();
		label_CoolDown.text = rune1.coolDown.ToString("F1");
		
		
		//---------- describe of rune ------------------
		label_Type.text = Rune.runeTypeName(rune1);
		// Shop rows always describe the rune at level 1, not the player's level.
		label_Description.text = Rune.runeDescription(rune1.ID, 1, false);
		
		//-------------- rune price in shop ----------------------
		label_Price.text = rune1.ShopPrice.ToString();
		
		setAbilityDisplay(rune1.ID);
	}
	
	private void setAbilityDisplay(Rune.RuneGameList runeID)
	{
		Rune rune1 = Rune.getBaseRune(runeID);
		
		// Values come from the base rune's default crystal fields and are truncated to whole
		// numbers.
		int runeRed = (int) rune1.default_red;
		int runeGreen = (int) rune1.default_green;
		int runeBlue = (int) rune1.default_blue;
		int runeYellow = (int) rune1.default_yellow;
		int runeWhite = (int) rune1.default_white;
		int runePurple = (int) rune1.default_purple;
		
		label_percentage_Red.setTextContent(runeRed.ToString() + "%");
		label_percentage_Green.setTextContent(runeGreen.ToString() + "%");
		label_percentage_Purple.setTextContent(runePurple.ToString() + "%");
		label_percentage_White.setTextContent(runeWhite.ToString() + "%");
		label_percentage_Yellow.setTextContent(runeYellow.ToString() + "%");
		label_percentage_Blue.setTextContent(runeBlue.ToString() + "%");
	}
	
	
	void OnPress (bool isPressed) {}
	void clickBg ()
	{
		texture_bg.color = orgColor; 
	}
	
	void OnClick ()
	{
		texture_bg.color = Color.white; 
		
		// The shop controller receives the rune ID, not the row index.
		controlScript.updateDisplayInfo(itemRuneID);
	}
}
