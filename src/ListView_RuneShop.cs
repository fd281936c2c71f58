/*
 * Shows the runes of one shop category in a recycled, wrapping scroll list. Start only hooks
 * OnInitializeItem into the wrap content; nothing is drawn until setDisplayData runs.
 * setDisplayData lights the matching type button and fetches the rune list from StoreList. It
 * activates as many rows as there are runes, shows a message when there are none, and numbers the
 * rows 0, -1, -2 downward. OnInitializeItem keeps a window of indexes and moves it one step per
 * recycled row, as ListView_MonsterCollect does.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListView_RuneShop : MonoBehaviour
{
	public GameObject[] listItem;
	
	public UIWrapContent wrapContent;
	
	public sceneCtl_RuneShop controlScript;
	
	private int maxItemIndexValue;
	private int minItemIndexValue;
	
	public GameObject noItemMessage;
	
	[HideInInspector]
	public List<Rune.RuneGameList> runeItemArray;
	public Rune.RuneGameList listType;

	void Start()
	{
		wrapContent.onInitializeItem = new UIWrapContent.OnInitializeItem(OnInitializeItem);
	}
	
	// Callback(called from wrapContent) which is responsible for setting indexes
	private void OnInitializeItem( GameObject go, int wrapIndex, int realIndex )
	{
		if(go.activeInHierarchy == false) {
			return;
		}
		// Indexes at or past the top of the window become max+1 and those at or below the bottom
		// become min-1. The index handed to a row therefore moves one step at a time, even if the
		// wrap content reports a jump.
		if(realIndex >= maxItemIndexValue) {	//往下滑
			if(realIndex > maxItemIndexValue+1 || realIndex == maxItemIndexValue) {
				realIndex = maxItemIndexValue+1;
			}
			maxItemIndexValue++;
			minItemIndexValue++;
		} else if(realIndex <= minItemIndexValue) {	//往上滑
			
			if(realIndex < minItemIndexValue-1 || realIndex == minItemIndexValue) {
				realIndex = minItemIndexValue-1;
			}
			maxItemIndexValue--;
			minItemIndexValue--;
		}
		
		ListViewItem_RuneShop script = listItem[wrapIndex].GetComponent<ListViewItem_RuneShop>();
		script.updateCellContent(realIndex);
	}
	
	public void setDisplayData( Rune.RuneGameList showType) {
		
		UIScrollView _scrollViewCtl = GetComponent<UIScrollView>();
		_scrollViewCtl.onDragFinished = OnDragFinished;
		
		listType = showType;
		
		//轉換右側圖示顏色
		
		foreach(GameObject _typeButton in controlScript.runeTypeButtons) {
			btn_sl_runeShopType _typeBtn = _typeButton.GetComponent<btn_sl_runeShopType>();
			if(_typeBtn.runeType == listType) {
				controlScript.pressTypeButton(_typeButton);
			}
		}
		
		runeItemArray = StoreList.getRuneTypeArray(listType);
		
		//剩餘的部分隱藏
		for(int i=0; i<listItem.Length; i++) {
			if(i > runeItemArray.Count-1) {
				listItem[i].SetActive(false);
			} else {
				listItem[i].SetActive(true);
			}
		}
		
		// An empty category shows the message and leaves every row inactive, so the layout loop
		// below ends at once.
		if(runeItemArray.Count == 0) {
			noItemMessage.SetActive(true);
		} else {
			noItemMessage.SetActive(false);
		}
		
		if(runeItemArray.Count < 4) {
			transform.GetComponent<UIScrollView>().restrictWithinPanel = true;
		} else {
			transform.GetComponent<UIScrollView>().restrictWithinPanel = false;
		}
		
		transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
		
		int idx = 0;
		int j = 1;
		foreach(GameObject item in listItem) {
			if(item.activeInHierarchy == false) {
				break;
			}
			minItemIndexValue = idx;
			//設定一開始位置
			item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.GetComponent<UIWidget>().height*j, item.transform.localPosition.z);
			
			j--;
			
			
			ListViewItem_RuneShop script = item.GetComponent<ListViewItem_RuneShop>();
			// The row with index -k takes rune k; idx wraps to 0 after the last rune.
			script.itemRuneID = runeItemArray[idx*-1];
			
			script.updateCellContent(idx);
			
			
			idx--;
			
			if(Mathf.Abs(idx) >= runeItemArray.Count) {
				idx = 0;
			}
		}
		
		maxItemIndexValue = 0;
	}
	
	void OnDragFinished () {
		
		if (transform.GetComponent<UIScrollView>().restrictWithinPanel) {
			transform.GetComponent<SpringPanel>().target = new Vector3(transform.localPosition.x, 0, 0);
			transform.GetComponent<SpringPanel>().enabled = true;
		}
	}
}
