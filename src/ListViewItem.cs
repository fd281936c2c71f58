/*
 * Draws one recycled row of the rune list and handles taps on it. ListView calls updateCellContent
 * with a row index that can be any integer, and the row folds it onto runeItemArray. It loads the
 * rune's icon, name, level, cost, cool-down, type, description and crystal percentages, then tints
 * the row for in-use, boundary and selection from state that ListView and sceneCtl_characterSum
 * hold. OnClick toggles the selection: it writes ListView.currentSelectItem and the controller's
 * selectedRune, switches the panel buttons and moves the highlight, which later refreshes read
 * back. The owning ListView is found on the grandparent, or failing that on the object named
 * SkillScrollView.
 */
using UnityEngine;

public class ListViewItem : UIDragScrollView
{

    /// <summary>
    /// Array position of the rune shown, set by updateCellContent and compared with
    /// ListView.currentSelectItem.
    /// </summary>
    public int itemNO;
    //select Image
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

    // 資源強化屬性顯示
    public UITexture bright_bg;
    public GameObject ability_sprite;

    public UISubLabel label_percentage_Red;
    public UISubLabel label_percentage_Green;
    public UISubLabel label_percentage_Purple;
    public UISubLabel label_percentage_White;
    public UISubLabel label_percentage_Yellow;
    public UISubLabel label_percentage_Blue;

    const string runeIcon = "runeIcon";
    const string runeName = "Label_Name";
    const string itemBackground = "itemBackground";
    /// <summary>
    /// Set when this row's rune is in the in-use array; such a row cannot be selected.
    /// </summary>
    bool inUsed;

    public Rune.RuneGameList itemRuneID;

    private Color lightGray;
    private Color darkRed;

    //符石排列 上下線判斷

    public GameObject topLine;
    public GameObject bottomLine;
    /// <summary>
    /// Raw index from the last updateCellContent, kept so updateCellContentCurrent can redraw the
    /// same row.
    /// </summary>
    int currentItemIdx;
    ListView gMylistView;
    /// <summary>
    /// When set, tapping the already selected rune does not deselect it.
    /// </summary>
    public bool isGameGuideBtn;
    public GameObject skillScrollItemParticle;


	// Use this for initialization
    void Start()
    {
        lightGray = new Color(0.75f, 0.75f, 0.75f, 255.0f);
        darkRed = new Color32(177, 8, 7, 255);
	}
    /// <summary>
    /// Finds and caches the owning ListView: grandparent first, then the SkillScrollView object.
    /// </summary>
    private ListView getMyListView()
    {
        if (gMylistView == null)
        {
            ListView myListView = transform.parent.parent.GetComponent<ListView>();
            if (myListView == null)
            {
                myListView = GameObject.Find("SkillScrollView").GetComponent<ListView>();
            }
            gMylistView = myListView;
        }
        return gMylistView;
    }




    //切換顯示顏色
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
        if (transform.gameObject.activeInHierarchy == false) // 未啟動的話，不執行
        {
            return;
        }

        // Color defaults to all zero, so a call that comes before Start would find both colours
        // transparent; they are set here on first use instead.
        if (lightGray.a == 0.0f)
        {
            lightGray = new Color(0.75f, 0.75f, 0.75f, 255.0f);
        }
        if (darkRed.a == 0.0f)
        {
            darkRed = new Color32(177, 8, 7, 255);
        }
        ListView myListView = getMyListView();
        
        // An empty array leaves the row as it was, since the modulo below would divide by zero.
        if (myListView.runeItemArray.Length == 0)
        {
            return;
        }

        itemNO = itemIdx;
        currentItemIdx = itemIdx;
        // Folds any index onto 0..n-1 as (-itemIdx) mod n. With n = 5, index -7 gives 2, index 3
        // gives 5 - 3 = 2, and 0 stays 0. Indices grow more negative going down the list, so the
        // runes follow array order downward.
        if (itemNO > 0)
        {
            itemNO = itemNO % myListView.runeItemArray.Length;
            if (itemNO != 0)
            {
                itemNO = myListView.runeItemArray.Length - itemNO;
            }
        }
        else if (itemNO < 0)
        {
            itemNO = itemNO * -1;
            if (itemNO != 0)
            {
                itemNO = itemNO % myListView.runeItemArray.Length;
            }
        }
        // Clears the glow and boundary lines left from the row's previous content before
        // redrawing.
        bright_bg.alpha = 0;

        topLine.SetActive(false);
        bottomLine.SetActive(false);

        //比對顯示顏色
        Rune playerRune = Rune.getPlayerRune(myListView.runeItemArray[itemNO]);

        // The icon texture is loaded from Resources at the path getRuneCollectImage returns.
        string fn = GlobatData.getRuneCollectImage(playerRune.ID);
        Texture2D runeIconTexture = (Texture2D)Resources.Load(fn, typeof(Texture2D));
        texture_runeIcon.mainTexture = (Texture)runeIconTexture;

        label_Name.text = playerRune.name;
        label_Level.text = Localization.Get("Info_Lv") + playerRune.LV.ToString();
        label_Cost.text = playerRune.cost.ToString();
        label_CoolDown.text = playerRune.coolDown.ToString("F1");
        label_Type.text = Rune.runeTypeName(playerRune);
        // The description is built for the player's current level of this rune.
        label_Description.text = Rune.runeDescription(playerRune.ID, GlobatData.getRuneLv(playerRune.ID), false);
        setAbilityDisplay(playerRune.ID);//顯示資源強化屬性 RGB%

        // Starts from the plain look, which the loop below overrides for an in-use rune.
        setCompomentColor(Color.black, Color.white);
        label_InUse.enabled = false;
        texture_bg.mainTexture = (Texture)normalImage;
        inUsed = false;

        itemRuneID = playerRune.ID;
        Rune.RuneGameList[] inUsedRuneArray = myListView.getInUsedRune();
        foreach (Rune.RuneGameList rune in inUsedRuneArray)
        {
            if (rune == playerRune.ID)
            {
                setCompomentColor(darkRed, Color.white);

                label_InUse.enabled = true;
                texture_bg.mainTexture = (Texture)selectImage;
                selectCusor.gameObject.SetActive(false);
                inUsed = true;
            }
        }

        // Top and bottom lines mark the start and end of the cycle as ListView.setDisplayData
        // chose them.
        if (itemRuneID == myListView.firstRuneID)
        {
            topLine.SetActive(true);
        }

        if (itemRuneID == myListView.lastRuneID)
        {
            bottomLine.SetActive(true);
        }

        // Selection is drawn last: every other row is reset first, so at most one row shows the
        // white background and cursor.
        texture_bg.color = lightGray;
        selectCusor.gameObject.SetActive(false);
        sceneCtl_characterSum isCtl = myListView.controlScript;
        // Matching on the rune as well keeps row 0 plain after a deselect sets currentSelectItem
        // to 0.
        if (itemNO == myListView.currentSelectItem && itemRuneID == isCtl.selectedRune)
        {
            foreach (GameObject goListItem in myListView.listItem)
            {
                ListViewItem lvi = goListItem.GetComponent<ListViewItem>();
                lvi.texture_bg.color = lightGray;
                lvi.selectCusor.gameObject.SetActive(false);
            }
            texture_bg.color = Color.white;
            selectCusor.gameObject.SetActive(true);
        }

    }

    //顯示資源強化屬性 RGB%
    void setAbilityDisplay(Rune.RuneGameList runeID)
    {
        // Reads the rune's share for each of the six crystal colours and writes each as a whole
        // percentage.
        int percentage_Red = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_RED);
        int percentage_Green = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_GREEN);
        int percentage_Blue = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_BLUE);
        int percentage_Yellow = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_YELLOW);
        int percentage_White = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_WHITE);
        int percentage_Purple = GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_PURPLE);

        label_percentage_Red.setTextContent(percentage_Red.ToString() + "%");
        label_percentage_Green.setTextContent(percentage_Green.ToString() + "%");
        label_percentage_Purple.setTextContent(percentage_Purple.ToString() + "%");
        label_percentage_White.setTextContent(percentage_White.ToString() + "%");
        label_percentage_Yellow.setTextContent(percentage_Yellow.ToString() + "%");
        label_percentage_Blue.setTextContent(percentage_Blue.ToString() + "%");
    }

    

    void OnPress(bool isPressed)
    {
    }

	void OnClick()
	{
        // Looks the ListView up again rather than through the cache, with the same fallback to
        // SkillScrollView.
        ListView myListView = transform.parent.parent.GetComponent<ListView>();
        if (myListView == null)
        {
            myListView = GameObject.Find("SkillScrollView").GetComponent<ListView>();
        }

		// Taps do nothing while the ListView is locked.
		if (myListView.getListViewLock()==true)
		{
			return;
		}
        sceneCtl_characterSum isCtl = myListView.controlScript;
        // Tapping the row that is already selected deselects it, unless this is a guide button.
        if ((myListView.currentSelectItem == itemNO) && (isCtl.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE) && itemRuneID == isCtl.selectedRune)
		{
            if (isGameGuideBtn)
            {
                return;
            }
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
            // Back to the no-selection state: the OK button is shown, the info, enhance and
            // overview panels are hidden, and selectedRune is cleared.
            myListView.currentSelectItem = 0;
            myListView.infoBtn.transform.parent.gameObject.SetActive(false);
			myListView.enhanceBtn.transform.parent.gameObject.SetActive(false);
            myListView.okBtn.transform.parent.gameObject.SetActive(true);
            myListView.runeOverviewBtn.transform.parent.gameObject.SetActive(false);

            texture_bg.color = lightGray;
			selectCusor.gameObject.SetActive(false);

            isCtl.selectedRune = Rune.RuneGameList.RUNE_GEM_NONE;
		}
		else
		{
			// A rune in use cannot be selected; only a sound plays.
			if (inUsed==true)
			{
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_inUse);
				return;
			}
            if (skillScrollItemParticle != null)
            {
                skillScrollItemParticle.SetActive(false);
            }
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
            // Selecting stores this row's array position and rune. It shows the info and overview
            // panels, and the enhance buttons only for runes outside the recovery and no-enhance
            // groups, then moves the highlight here from every other row.
            myListView.currentSelectItem = itemNO;
            myListView.infoBtn.transform.parent.gameObject.SetActive(true);
            if (!Rune.runeIsRecoveryGroup(itemRuneID) && !Rune.runeIsNoEnhanceGroup(itemRuneID))
            {
                myListView.enhanceBtn.transform.parent.gameObject.SetActive(true);
                myListView.enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(true);
                UnityEngine.Debug.Log("runeIsRecoveryGroup = " + isCtl.selectedRune);
            }
            else
            {
                UnityEngine.Debug.Log("controlScript.selectedRune = " + isCtl.selectedRune);
                myListView.enhanceBtn.transform.parent.gameObject.SetActive(false);
                myListView.enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(false);
            }
            myListView.okBtn.transform.parent.gameObject.SetActive(false);
            myListView.runeOverviewBtn.transform.parent.gameObject.SetActive(true);
			foreach (GameObject goListItem in myListView.listItem)
			{
				ListViewItem lvi = goListItem.GetComponent<ListViewItem>();
				lvi.texture_bg.color = lightGray;
				lvi.selectCusor.gameObject.SetActive(false);
			}
            texture_bg.color = Color.white;
			selectCusor.gameObject.SetActive(true);

            isCtl.selectedRune = itemRuneID;
            
		}
    }


    /// <summary>
    /// Flips the type label, the description label and the crystal-percentage sprite, each to its
    /// opposite state.
    /// </summary>
    public void switchAbilityDisplay()
    {
        label_Type.gameObject.SetActive(!label_Type.gameObject.activeSelf);
        label_Description.gameObject.SetActive(!label_Description.gameObject.activeSelf);
        ability_sprite.SetActive(!ability_sprite.activeSelf);
    }
}
