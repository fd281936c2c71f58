/*
 * Drives a wrapping NGUI list of unlimited skills. setDisplayData loads every skill from
 * GlobatData, shows only as many row objects as there are skills, and lays the rows out so the
 * player's equipped skill sits in the top row. During later scrolling, UIWrapContent calls
 * OnInitializeItem, which passes the real index to each row's own updateCellContent. Start must
 * have hooked that callback, and setDisplayData must run before scrolling so that runeItemArray is
 * filled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListView_UnlimitedSkill : MonoBehaviour {
#region Member

	public GameObject[] listItem;
	public UIWrapContent wrapContent;
	public unlimitedSkillPanel controlScript;
	public UIButton infoBtn;
	public UIButton okBtn;
	public UIButton enhanceBtn;
	public int typeRuneNumber;
	public int listItemIndexToRuneArray;
	public UnlimitedSkill.UnlimitedSkillID firstRuneID;
	public UnlimitedSkill.UnlimitedSkillID lastRuneID;
	/// <summary>
/// 
/// RuneItemArray 請注意，會決定滾輪的範圍!
/// </summary>
	[HideInInspector]
	public List<UnlimitedSkill.UnlimitedSkillID> runeItemArray;
	public int currentSelectItem;
	[HideInInspector]
	public ListViewItem_UnlimitedSkill currentSelectListItem;
#endregion

#region LifeCycle
	void Start()
	{
		wrapContent.onInitializeItem = OnInitializeItem;
	}
#endregion

	void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		//preventing initialization of game's items when disable.
		if (!go.activeInHierarchy) {
			return;
		}
		Debug.Log("go name: " + go.name + " wrapIndex = " + wrapIndex + " realIndex" + realIndex);

		// wrapIndex picks which pooled row object to reuse, while realIndex is the unbounded
		// scroll position that the row interprets itself.
		ListViewItem_UnlimitedSkill lvi = listItem[wrapIndex].GetComponent<ListViewItem_UnlimitedSkill>();
		lvi.updateCellContent(realIndex);
	}
	
	public void setDisplayData()
	{
		UIScrollView tmpScrollView = GetComponent<UIScrollView>();
		tmpScrollView.onDragFinished = OnDragFinished;

		//保留上次選擇記錄
		//把currentSelectItem 歸為0
		currentSelectItem = 0;
		// Selection is reset to 0 first, so that if the equipped skill is not found in the list,
		// the layout starts at the first skill.
		runeItemArray = GlobatData.getAllUnlimitedSkillArray();

		infoBtn.transform.parent.gameObject.SetActive(false);
		enhanceBtn.transform.parent.gameObject.SetActive (false);
		//喚醒上次選擇裝備
		if (GlobatData.getPlayerUnlimitedSkill() != UnlimitedSkill.UnlimitedSkillID.US_None) {
			infoBtn.transform.parent.gameObject.SetActive(true);
			if (UnlimitedSkill.canBeEnhance(GlobatData.getPlayerUnlimitedSkill()))
				enhanceBtn.transform.parent.gameObject.SetActive (true);
			//搜尋目前裝備的武器是陣列裡面的第幾個
			for (int i = 0; i < runeItemArray.Count; i++)
			{
				if (runeItemArray[i] == GlobatData.getPlayerUnlimitedSkill())
				{
					currentSelectItem = i;
					infoBtn.transform.parent.gameObject.SetActive(true);
					if (UnlimitedSkill.canBeEnhance(GlobatData.getPlayerUnlimitedSkill()))
						enhanceBtn.transform.parent.gameObject.SetActive (true);
					break;
				}
			}
		}
		
		typeRuneNumber = runeItemArray.Count;

		// Holds the number of usable rows: the size of the row pool, or the skill count when there
		// are fewer skills than rows.
		listItemIndexToRuneArray = listItem.Length;
		if (runeItemArray.Count < listItem.Length)
			listItemIndexToRuneArray = typeRuneNumber;
		
		
		// Rows beyond the skill count are disabled, and the layout loop below stops at the first
		// inactive row.
		for (int i = 0; i < listItem.Length; i++)
		{
			if (i > runeItemArray.Count - 1)
			{
				listItem[i].SetActive(false);
			}
			else
			{
				listItem[i].SetActive(true);
			}
		}
		
		//如果小於4個，關掉scroll view功能
		if (runeItemArray.Count < 4)
		{
			// With fewer than four skills the list is kept inside the panel, and OnDragFinished
			// springs it back to y = 0.
			transform.GetComponent<UIScrollView>().restrictWithinPanel = true;
		}
		else
		{
			transform.GetComponent<UIScrollView>().restrictWithinPanel = false;
		}
		
		transform.localPosition = new Vector3(transform.localPosition.x,0,transform.localPosition.z);
		
		// Indices run downward from minus the selected item, so the selected skill lands in the
		// top row. E.g. with 5 skills and selection 3, the rows get indices -3 and -4, then wrap
		// to 0, -1 and -2, showing skills 3, 4, 0, 1 and 2.
		int tmpIndex = currentSelectItem * -1;
		int tmpyCounter = 1;
		
		//利用清單判斷請不要清
		firstRuneID = UnlimitedSkill.UnlimitedSkillID.US_None;
		lastRuneID = UnlimitedSkill.UnlimitedSkillID.US_None;

		if (currentSelectItem != 0){
			firstRuneID = runeItemArray[currentSelectItem];
			lastRuneID =  runeItemArray[currentSelectItem - 1];
		} else {
			if (runeItemArray.Count > 0){
				firstRuneID = runeItemArray[0];
				lastRuneID =  runeItemArray[runeItemArray.Count - 1];
			}
		}
				
		foreach (GameObject item in listItem)
		{ 
			if(!item.activeInHierarchy)
			{
				break;
			}
			//no need to use wrap content to initlaize 
			item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.GetComponent<UIWidget>().height * tmpyCounter ,item.transform.localPosition.z);
			
			tmpyCounter--;

			ListViewItem_UnlimitedSkill lvi1 = item.GetComponent<ListViewItem_UnlimitedSkill>();
			lvi1.itemRuneID = runeItemArray[tmpIndex * -1];
			lvi1.updateCellContent(tmpIndex);
			
			tmpIndex--;
			
			// Once the index reaches the skill count it wraps back to 0, so the row sequence loops
			// through the list.
			if(Mathf.Abs(tmpIndex) >= runeItemArray.Count)
				tmpIndex = 0;
		}
	}
	private void OnDragFinished()
	{
		if (transform.GetComponent<UIScrollView>().restrictWithinPanel)
		{
			// The spring back to the top position only happens in the restricted case set up for
			// short lists.
			transform.GetComponent<SpringPanel>().target = new Vector3(transform.localPosition.x,0, 0);
			transform.GetComponent<SpringPanel>().enabled = true;
		}
	}


	public void refreshItem(){
		foreach (GameObject item in listItem){
			// Redraws each row with its current content without changing the layout or the
			// indices.
			item.GetComponent<ListViewItem_UnlimitedSkill>().updateCellContentCurrent();
		}	
	}
}
