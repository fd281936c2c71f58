/*
 * Drives a wrapping NGUI list of world-story entries split into five categories.
 * initStoryTypeArray must run once to fill the per-category ID lists. setDisplayData then presses
 * the matching category button, picks that category's list and lays the rows out from index 0
 * downward. During scrolling, OnInitializeItem keeps a window of indices bounded by
 * minItemIndexValue and maxItemIndexValue and slides it one step at a time, so each recycled row
 * gets the index next to the window edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListView_WorldStory : MonoBehaviour {
	#region
	//ListView_WorldStory
	public GameObject[] listItem;
	public UIWrapContent wrapContent;
	public worldStoryPanel controlScript;
	/// <summary>
	/// Together with maxItemIndexValue, bounds the indices currently shown. setDisplayData sets max
	/// to 0 and min to the last index it assigned, and OnInitializeItem moves both together.
	/// </summary>
	private int maxItemIndexValue;
	private int minItemIndexValue;
	/// <summary>
/// 
/// RuneItemArray 
/// </summary>
	[HideInInspector]
	public List<WorldStory.WorldStoryID> runeItemArray;
	public WorldStory.WorldStoryID listType;
	private List<WorldStory.WorldStoryID> wsTypeGod = new List<WorldStory.WorldStoryID>();
	private List<WorldStory.WorldStoryID> wsTypeGeography = new List<WorldStory.WorldStoryID>();
	private List<WorldStory.WorldStoryID> wsTypeRace = new List<WorldStory.WorldStoryID>();
	private List<WorldStory.WorldStoryID> wsTypeLegend = new List<WorldStory.WorldStoryID>();
	private List<WorldStory.WorldStoryID> wsTypeLiterature = new List<WorldStory.WorldStoryID>();
	void Start()
	{
		wrapContent.onInitializeItem = OnInitializeItem;
	}
	void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		//preventing initialization of game's items when disable.
		if (!go.activeInHierarchy) {
			return;
		}
		// A row entering at or past the top edge gets max + 1, even when UIWrapContent passed a
		// larger index, and the window moves up by one. E.g. window -4..0 with realIndex 3 draws
		// index 1 and becomes -3..1.
		if (realIndex >= maxItemIndexValue){
			if (realIndex > maxItemIndexValue +1 || realIndex == maxItemIndexValue){
				realIndex = maxItemIndexValue +1 ;
			}
			maxItemIndexValue++;
			minItemIndexValue++;
		} else if (realIndex <= minItemIndexValue){
			if (realIndex < minItemIndexValue -1 || realIndex == minItemIndexValue){
				realIndex = minItemIndexValue -1 ;
			}
			maxItemIndexValue--;
			minItemIndexValue--;
		}
		ListViewItem_WorldStory lvi = listItem[wrapIndex].GetComponent<ListViewItem_WorldStory>();
		lvi.updateCellContent(realIndex);
	}
	
	public void setDisplayData(WorldStory.WorldStoryID showType)
	{
		UIScrollView tmpScrollView = GetComponent<UIScrollView>();
		tmpScrollView.onDragFinished = OnDragFinished;
		
		listType = showType;
		
		//hightlight 設定
		foreach (GameObject item in controlScript.storyTypeButtons){
			btn_setting_worldStroyType theType = item.GetComponent<btn_setting_worldStroyType>();
			// Only the button whose storyType equals the requested type is pressed.
			if (theType.storyType == listType){
				controlScript.pressWSTypeButton(item);
			}
		}
		// Returns one of the lists built by initStoryTypeArray, so it is empty if that method has
		// not run; an unlisted type yields null.
		runeItemArray = getStoryTypeArray(listType);
		
		// Rows past the entry count are disabled, and the layout loop stops at the first of them.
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
			// With fewer than four entries the list stays restricted to the panel, and
			// OnDragFinished springs it back to y = 0.
			transform.GetComponent<UIScrollView>().restrictWithinPanel = true;
		}
		else
		{
			transform.GetComponent<UIScrollView>().restrictWithinPanel = false;
		}
		
		transform.localPosition = new Vector3(transform.localPosition.x,0,transform.localPosition.z);
		
		
		
		// Counting starts at 0 and goes down, so row k shows entry k; the index wraps to 0 once
		// its magnitude reaches the entry count.
		int tmpIndex = 0;
		int tmpyCounter = 1;
		foreach (GameObject item in listItem)
		{ 
			if(!item.activeInHierarchy)
			{
				break;
			}
			// Records the last index assigned, which becomes the lower edge of the scroll window.
			minItemIndexValue =tmpIndex;
			item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.GetComponent<UIWidget>().height * tmpyCounter ,item.transform.localPosition.z);
			
			tmpyCounter--;
			ListViewItem_WorldStory lvi1 = item.GetComponent<ListViewItem_WorldStory>();
			lvi1.itemRuneID = runeItemArray[tmpIndex * -1];
			lvi1.updateCellContent(tmpIndex);
			tmpIndex--;
			if(Mathf.Abs(tmpIndex) >= runeItemArray.Count)
				tmpIndex = 0;
		}
		// The top row holds index 0, so the upper edge of the window starts at 0.
		maxItemIndexValue = 0;
	}
	
	private void OnDragFinished()
	{
		if (transform.GetComponent<UIScrollView>().restrictWithinPanel)
		{
			transform.GetComponent<SpringPanel>().target = new Vector3(transform.localPosition.x,0, 0);
			transform.GetComponent<SpringPanel>().enabled = true;
		}
	}
	
	public void refreshItem(){
		
		foreach (GameObject item in listItem){
			item.GetComponent<ListViewItem_WorldStory>().updateCellContentCurrent();
		}
	}
	
	public void initStoryTypeArray(){
		//神話故事
		int temType = 1;
		while (temType < 46){
			wsTypeGod.Add((WorldStory.WorldStoryID)temType);
			temType++;
		}
		
		//地理
		temType = 1001;
		while (temType < 1086){
			wsTypeGeography.Add((WorldStory.WorldStoryID)temType);
			temType++;
		}
		
		//種族
		temType = 2001;
		while (temType < 2010){
			wsTypeRace.Add((WorldStory.WorldStoryID)temType);
			temType++;
		}
		//傳說
		temType = 3001;
		while (temType < 3033){
			wsTypeLegend.Add((WorldStory.WorldStoryID)temType);
			temType++;
		}
		//文學
		temType = 4001;
		while (temType < 4111){
			wsTypeLiterature.Add((WorldStory.WorldStoryID)temType);
			temType++;
		}
		
	}
	
	List<WorldStory.WorldStoryID> getStoryTypeArray(WorldStory.WorldStoryID type){
		switch (type){
		case WorldStory.WorldStoryID.STORY_TYPE_GOD:
			return wsTypeGod;
		case WorldStory.WorldStoryID.STORY_TYPE_GEOGRAPHY:
			return wsTypeGeography;
		case WorldStory.WorldStoryID.STORY_TYPE_RACE:
			return wsTypeRace;
		case WorldStory.WorldStoryID.STORY_TYPE_LEGEND:
			return wsTypeLegend;
		// STORY_TYPE_TRAVEL maps to the literature list.
		case WorldStory.WorldStoryID.STORY_TYPE_TRAVEL:
			return wsTypeLiterature;
		}
		Debug.LogError("Invalid story type: " + type);
		return null;
	}
	
	#endregion
}
