/*
 * Fills a fixed set of rune rows for the character summary screen without row recycling: each row
 * keeps its slot and is either shown or hidden. Start records each row's and the panel's starting
 * position and numbers the rows from 1. setDisplayData picks the rune group, loads runeItemArray
 * and sets the info and enhance buttons from the selection in sceneCtl_characterSum. It then
 * restores those positions and asks every ListViewItemBak to refresh. The in-use array and the
 * lock are plain state that other code reads through the getters.
 */
using UnityEngine;

public class ListViewBak : MonoBehaviour {

    public int typeRuneNumber;
	public Rune.RuneGameList listType;
	public GameObject[] listItem;
	/// <summary>
	/// Starting local position of each row, recorded in Start and restored by each setDisplayData.
	/// </summary>
	public Vector3[] listItemOrgPosition;
	public Vector3 listOrgPosition;
    public Camera controlCamera;
    public Rune.RuneGameList[] runeItemArray;
    public int listItemIndexToRuneArray;
    public int currentSelectItem;
    public int defaultItemCount = 5;
    private Rune.RuneGameList[] inUsedRuneArray;
    public sceneCtl_characterSum controlScript;
    public UIButton infoBtn;
    public UIButton enhanceBtn;
    private bool isLock;
    public UIButton reutnrBtn;

    Rune.RuneGameList lastDisplayType = Rune.RuneGameList.RUNE_GROUP_1_ATTACK;

	// Use this for initialization
	void Start () {//***************************************************
		int no =1;
        // Sized by defaultItemCount, so listItem may hold at most that many rows.
        listItemOrgPosition = new Vector3[defaultItemCount];
        foreach (GameObject goListItem in listItem)
		{
			ListViewItemBak lvi = goListItem.GetComponent<ListViewItemBak>();
			// Rows are numbered from 1.
			lvi.itemNO = no;
			listItemOrgPosition[no-1]= new Vector3(goListItem.transform.localPosition.x, goListItem.transform.localPosition.y, goListItem.transform.localPosition.z);
			no ++;
		}
		listOrgPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        controlScript = controlCamera.GetComponent<sceneCtl_characterSum>();		
        inUsedRuneArray= new Rune.RuneGameList[6];
	}

	/// <summary>
	/// Disables the info, enhance and return buttons while locked; isLock is only stored here for
	/// getListViewLock.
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
        UIScrollView scr = gameObject.GetComponent<UIScrollView>();
        scr.onDragFinished = OnDragFinished;

        // Cleared before the early return, so a repeated call for the group already shown leaves
        // no selection index while the rows keep their content.
        currentSelectItem = 0;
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
		else if(controlScript.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE)
		{
			listType = Rune.getRuneType(controlScript.selectedRune);
            lastDisplayType = listType;
		}
		else
		{
            listType = lastDisplayType;
		}

        foreach (GameObject typeBtn in controlScript.runeTypeButtons)
        {
            playerSum_btnRuneType goType = typeBtn.GetComponent<playerSum_btnRuneType>();
            if ((goType.type == listType) || ((goType.type == Rune.RuneGameList.RUNE_GROUP_3_RECOVERY) && (listType == Rune.RuneGameList.RUNE_GROUP_2_HEAL)))
            {
                controlScript.pressTypeButton(typeBtn);
            }
        }
        runeItemArray = GlobatData.getRuneArray(listType);
        if (controlScript.selectedRune!=Rune.RuneGameList.RUNE_GEM_NONE)
		{  
	        infoBtn.gameObject.SetActive(true);
            UnityEngine.Debug.Log(enhanceBtn.name + "on");
			enhanceBtn.gameObject.SetActive(true);

            for (int i = 0; i < runeItemArray.Length; i++)
            {
                if (runeItemArray[i] == controlScript.selectedRune)
                {
                    // One-based, matching the row numbers given in Start; stays 0 if the selected
                    // rune is not in this group.
                    currentSelectItem = i + 1;
					break;
                }
            }
		}
		else 
		{
	        infoBtn.gameObject.SetActive(false);
            UnityEngine.Debug.Log(enhanceBtn.name + "off");
			enhanceBtn.gameObject.SetActive(false);
		}

        typeRuneNumber = runeItemArray.Length;
        listItemIndexToRuneArray = listItem.Length;

        if (runeItemArray.Length < listItem.Length)
        {
            listItemIndexToRuneArray = typeRuneNumber;
        }

		for (int i=0;i<listItem.Length;i++)
        {
            ListViewItemBak lvi = listItem[i].GetComponent<ListViewItemBak>();
            lvi.itemNO = i + 1;
			// Undoes any scroll offset by putting each row back where Start found it; rows beyond
			// the rune count are hidden.
			listItem[i].transform.localPosition= new Vector3(listItemOrgPosition[i].x,listItemOrgPosition[i].y, listItemOrgPosition[i].z);
			if (i > runeItemArray.Length - 1)
			{
				listItem[i].SetActive(false);
			}
			else
			{
				listItem[i].SetActive(true);
			}
		}

        // The panel position is restored too, so a new group starts from the layout Start
        // recorded.
        transform.localPosition = new Vector3(listOrgPosition.x, listOrgPosition.y, listOrgPosition.z);

        foreach (GameObject goListItem in listItem)
        {
            ListViewItemBak lvi = goListItem.GetComponent<ListViewItemBak>();
            // Called on every row, hidden ones included.
            lvi.updateCellContent();
        }
	
	}

    public Rune.RuneGameList[] getInUsedRune()
    {
        return inUsedRuneArray;
    }

    /// <summary>
    /// Fills all six slots with RUNE_GROUP_1_ATTACK, the empty-slot marker.
    /// </summary>
    public void clearInUsedRune()
    {
        for (int i = 0; i < inUsedRuneArray.Length; i++)
        {
            inUsedRuneArray[i] = Rune.RuneGameList.RUNE_GROUP_1_ATTACK;
        }
    }

    /// <summary>
    /// Skips duplicates, and drops the ID when all six slots are taken.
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
    /// Hooked in setDisplayData but does nothing, so a drag ends wherever it stops.
    /// </summary>
    void OnDragFinished()
    {
	}
};
