/*
 * Drives the scrolling rune list of the character summary screen, using NGUI's UIWrapContent to
 * recycle a few row objects over the rune array. setDisplayData picks the rune group to show and
 * fills runeItemArray. It then sets the info, enhance, OK and overview buttons from the selection
 * held in sceneCtl_characterSum, lays the rows out starting at the selected rune and gives each
 * row its starting index. As rows wrap during a drag, OnInitializeItem shifts that index window by
 * one and asks the ListViewItem to redraw; ListViewItem reads runeItemArray, currentSelectItem,
 * firstRuneID, lastRuneID and the in-use array back from this component. Start must run before
 * setDisplayData or the in-use calls, since it creates the in-use array and fetches controlScript.
 */
using UnityEngine;

public class ListView : MonoBehaviour {

    public int typeRuneNumber;
    public Rune.RuneGameList listType;
    public GameObject[] listItem;
    /// <summary>
    /// Cached ListViewItem per row, used by OnInitializeItem only when it has as many entries as
    /// listItem; otherwise the component is fetched from the row.
    /// </summary>
    public ListViewItem[] listItemScript;
    public Camera controlCamera;
    public Rune.RuneGameList[] runeItemArray;
    public int listItemIndexToRuneArray;
    /// <summary>
    /// Array index of the selected rune, 0 when none; row indices are offset by its negative so the
    /// selected rune is laid out in the top row.
    /// </summary>
    public int currentSelectItem;
    public int defaultItemCount = 5;
    /// <summary>
    /// Six slots of rune IDs marked in use; RUNE_GROUP_1_ATTACK marks an empty slot for
    /// clearInUsedRune and addInUsedRune.
    /// </summary>
    private Rune.RuneGameList[] inUsedRuneArray;
    public sceneCtl_characterSum controlScript;
    public UIButton infoBtn;
    public UIButton enhanceBtn;
    public UIButton enhanceBtnInInfoPanel;//加上 符石圖鑑跟能力圖鑑  判斷是否可以升級
    public UIButton okBtn;
    public UIButton runeOverviewBtn;
    public UIWrapContent wrapContent;
    private bool isLock;
    public UIButton reutnrBtn;
    /// <summary>
    /// Group shown when setDisplayData gets RUNE_GEM_NONE and no rune is selected; it is updated
    /// only when a selected rune decides the group.
    /// </summary>
    Rune.RuneGameList lastDisplayType = Rune.RuneGameList.RUNE_GROUP_1_ATTACK;
    public Rune.RuneGameList firstRuneID = Rune.RuneGameList.RUNE_GEM_NONE;  //加上 第一項 符石ID
    public Rune.RuneGameList lastRuneID = Rune.RuneGameList.RUNE_GEM_NONE;   //加上 最後一項 符石ID
    /// <summary>
    /// Index values of the top (max) and bottom (min) laid-out rows; OnInitializeItem moves both by
    /// one on each wrap, so a recycled row gets the index just beyond them.
    /// </summary>
    int maxItemIndexValue;
    int minItemIndexValue;

    // Use this for initialization
	void Start () {
        controlScript = controlCamera.GetComponent<sceneCtl_characterSum>();
        inUsedRuneArray = new Rune.RuneGameList[6];

        // NGUI calls this for each row it moves from one end of the list to the other.
        wrapContent.onInitializeItem = OnInitializeItem;
	}
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        
        // Shifts NGUI's index by the selection offset so it lines up with the indices
        // setDisplayData handed out.
        realIndex = realIndex + (currentSelectItem * -1);

        // A row wrapping past the top takes the next index above the window, and the window moves
        // up. A jump larger than one, or a repeat of the current top, is forced to max+1. Example:
        // max 0, min -4, realIndex 3 becomes 1, then max is 1 and min is -3.
        if (realIndex >= maxItemIndexValue)
        {
            if (realIndex > (maxItemIndexValue + 1) || realIndex == maxItemIndexValue)
            {
                realIndex = maxItemIndexValue + 1;
            }
            maxItemIndexValue++;
            minItemIndexValue++;
        }
        else if (realIndex <= minItemIndexValue)
        {
            if (realIndex < (minItemIndexValue - 1) || realIndex == minItemIndexValue)
            {
                realIndex = minItemIndexValue - 1;
            }
            maxItemIndexValue--;
            minItemIndexValue--;
        }
        ListViewItem lvi;
        // The cache is used only when it covers every row, since wrapIndex indexes listItem.
        if (listItemScript.Length == listItem.Length)
        {
            lvi = listItemScript[wrapIndex];
        }
        else
        {
            lvi = listItem[wrapIndex].GetComponent<ListViewItem>();
        }

        // ListViewItem folds the raw index onto an array position modulo the rune count.
        lvi.updateCellContent(realIndex);
    }

	/// <summary>
	/// Locking disables the info, enhance and return buttons; ListViewItem.OnClick reads
	/// getListViewLock and ignores taps while locked.
	/// </summary>
	public void setListViewLock(bool sw)
	{
        isLock = sw;
		infoBtn.isEnabled = (!sw);
        enhanceBtn.isEnabled = (!sw);
        reutnrBtn.isEnabled = (!sw);
	}

	public bool getListViewLock()
	{
	 return isLock;
	}

    public void setDisplayData(Rune.RuneGameList showType)
    {
        // The drag-finished hook is set on every call so OnDragFinished can snap a short list
        // back.
        UIScrollView scr = gameObject.GetComponent<UIScrollView>();
        scr.onDragFinished = OnDragFinished;

        // An explicit group that is already shown returns at once and leaves rows and buttons
        // untouched. RUNE_GEM_NONE means the group comes from the selected rune, or else from the
        // last group chosen that way.
        if (showType != Rune.RuneGameList.RUNE_GEM_NONE)
        {
            if (listType == showType)
            {
                return;
            }
            else
            {
                listType = showType;
            }
        }
        else if (controlScript.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE)
        {
            listType = Rune.getRuneType(controlScript.selectedRune);
            lastDisplayType = listType;
        }
        else
        {
            listType = lastDisplayType;
        }
        // Reset after the early return above: the rows shown for the same type keep the offset
        // they were laid out with, which OnInitializeItem still needs.
        currentSelectItem = 0;

        foreach (GameObject typeBtn in controlScript.runeTypeButtons)
        {
            playerSum_btnRuneType goType = typeBtn.GetComponent<playerSum_btnRuneType>();
            // The heal group also presses the recovery-group button.
            if (goType.type == listType || ((goType.type == Rune.RuneGameList.RUNE_GROUP_3_RECOVERY) && (listType == Rune.RuneGameList.RUNE_GROUP_2_HEAL)))
            {
                controlScript.pressTypeButton(typeBtn);
            }
        }

        runeItemArray = GlobatData.getRuneArray(listType);//All Skill

        #region Sing the first time Equip Bandage view
       // During the rune-equip guide the list holds only the bandage rune, whatever group was
       // chosen.
       if (GlobatData.gv().gameGuide_RuneEquip == true)
        {
            runeItemArray = new Rune.RuneGameList[1];
            runeItemArray[0] = Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE;
        }  
       #endregion

        // With a rune selected, the info panel and overview are shown, and the enhance buttons
        // only for runes outside the recovery and no-enhance groups. currentSelectItem becomes the
        // rune's array index, and stays 0 if the rune is not in this group's array.
        if (controlScript.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE)
        {
            infoBtn.transform.parent.gameObject.SetActive(true);
            UnityEngine.Debug.Log(controlScript.selectedRune + " on");
            if (!Rune.runeIsRecoveryGroup(controlScript.selectedRune) && !Rune.runeIsNoEnhanceGroup(controlScript.selectedRune))
            {
                enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(true);
                enhanceBtn.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(false);
                enhanceBtn.transform.parent.gameObject.SetActive(false);
            }
            okBtn.transform.parent.gameObject.SetActive(false);
            runeOverviewBtn.transform.parent.gameObject.SetActive(true);

            for (int i = 0; i < runeItemArray.Length; i++)
            {
                if (runeItemArray[i] == controlScript.selectedRune)
                {
                    currentSelectItem = i;
                    break;
                }
            }
        }
        else
        {
            infoBtn.transform.parent.gameObject.SetActive(false);
            enhanceBtn.transform.parent.gameObject.SetActive(false);
            okBtn.transform.parent.gameObject.SetActive(true);
            runeOverviewBtn.transform.parent.gameObject.SetActive(false);
        }

        typeRuneNumber = runeItemArray.Length;
        
        // Number of rows in use: the smaller of the row count and the rune count.
        listItemIndexToRuneArray = listItem.Length;

        if (runeItemArray.Length < listItem.Length)
        {
            listItemIndexToRuneArray = typeRuneNumber;
        }

        // Rows past the rune count are hidden; the layout loop below stops at the first hidden
        // row.
        for (int i = 0; i < listItem.Length; i++)
        {
            if (i > runeItemArray.Length - 1)
            {
                listItem[i].SetActive(false);
            }
            else
            {
                listItem[i].SetActive(true);
            }
        }

        // scrollview 列表 model數不足時 不可拉動鎖住
        if (runeItemArray.Length < 4)
        {
            // OnDragFinished springs the list back only when this flag is set.
            transform.GetComponent<UIScrollView>().restrictWithinPanel = true;
        }
        else
        {
            transform.GetComponent<UIScrollView>().restrictWithinPanel = false;
        }

        // The panel goes back to y 0, and rows are stacked from one row height above it downward:
        // offsets +h, 0, -h, and so on.
        transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        int num = currentSelectItem * -1;
        int offsetIndex = 1;
        firstRuneID = Rune.RuneGameList.RUNE_GEM_NONE;
        lastRuneID = Rune.RuneGameList.RUNE_GEM_NONE;
        // With a selection, the selected rune is the top row and gets the top line, and the rune
        // just before it, the last to come round, gets the bottom line; otherwise these are the
        // array's first and last entries.
        if (currentSelectItem != 0)
        {
            firstRuneID = runeItemArray[currentSelectItem];
            lastRuneID = runeItemArray[currentSelectItem - 1];
        }
        else if (runeItemArray.Length > 0)
        {
            firstRuneID = runeItemArray[0];
            lastRuneID = runeItemArray[runeItemArray.Length - 1];
        }

        foreach (GameObject goListItem in listItem)
        {
            if (!goListItem.activeInHierarchy)
            {
                break;
            }
            // Ends holding the index given to the last laid-out row.
            minItemIndexValue = num;
            goListItem.transform.localPosition = new Vector3(goListItem.transform.localPosition.x,
                goListItem.transform.GetComponent<UIWidget>().height * offsetIndex,
                goListItem.transform.localPosition.z);
            offsetIndex--;
            ListViewItem lvi = goListItem.GetComponent<ListViewItem>();
            // num is never positive here, so -num is a valid array position.
            lvi.itemRuneID = runeItemArray[num * -1];
            
            lvi.updateCellContent(num);
            num--;
            // Wraps back to index 0 after the array's end: 5 runes with selection 3 fill the rows
            // with runes 3, 4, 0, 1, 2.
            if (Mathf.Abs(num) >= runeItemArray.Length)
            {//超出陣列的數字 重置
                num = 0;
            }
        }


        // The top row's index; OnInitializeItem slides this and minItemIndexValue together.
        maxItemIndexValue = currentSelectItem * -1;
    }

    /// <summary>
    /// Returns the live array, not a copy, so a caller that changes it changes what the rows treat
    /// as in use.
    /// </summary>
    public Rune.RuneGameList[] getInUsedRune()
    {
        return inUsedRuneArray;
    }

    /// <summary>
    /// Marks all six slots empty; since empty is RUNE_GROUP_1_ATTACK, addInUsedRune can never
    /// record that rune.
    /// </summary>
    public void clearInUsedRune()
    {
        for (int i = 0; i < inUsedRuneArray.Length; i++)
        {
            inUsedRuneArray[i] = Rune.RuneGameList.RUNE_GROUP_1_ATTACK;
        }
    }

    /// <summary>
    /// Adds a rune once: a duplicate returns in the first loop, and when all six slots are taken
    /// the ID is dropped.
    /// </summary>
    public void addInUsedRune(Rune.RuneGameList runeID)
    {
        for (int i = 0; i < inUsedRuneArray.Length; i++)
        {
            if (inUsedRuneArray[i] == runeID)
            {
                return;
            }
        }

        for (int i = 0; i < inUsedRuneArray.Length; i++)
        {
            if (inUsedRuneArray[i] == Rune.RuneGameList.RUNE_GROUP_1_ATTACK)
            {
                inUsedRuneArray[i] = runeID;
                return;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// For short lists, where setDisplayData set restrictWithinPanel, a finished drag springs the
    /// panel back to y 0.
    /// </summary>
    void OnDragFinished()
    {
        if (transform.GetComponent<UIScrollView>().restrictWithinPanel)
        {
            transform.GetComponent<SpringPanel>().target = new Vector3(transform.localPosition.x, 0f, 0f);
            transform.GetComponent<SpringPanel>().enabled = true;
        }
    }
}
