/*
 * Shows monsters of one type in a recycled, wrapping scroll list. initMonsterTypeArray sorts
 * monster IDs 1 to 277 into five type lists. Start hooks OnInitializeItem into the wrap content
 * and shows beasts a quarter second later. setDisplayData picks a list, activates as many row
 * objects as it has entries, lays them out and gives them indexes 0, -1, -2 and so on.
 * minItemIndexValue and maxItemIndexValue track the index window, which OnInitializeItem shifts by
 * one whenever a row is recycled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListView_MonsterCollect : MonoBehaviour
{
	public GameObject[] listItem;
	/// <summary>
	/// Used only when it has the same length as listItem; otherwise OnInitializeItem looks the
	/// component up on the row.
	/// </summary>
	public ListViewItem_MonsterCollect[] listItemScript;

	public UIWrapContent wrapContent;

	private int maxItemIndexValue;
	private int minItemIndexValue;
	
	public monsterCollectPanel controlScript;
	
	[HideInInspector]
	public List<Monster.MonsterList> runeItemArray;
	private Monster.MonsterType listType;
	
	private List<Monster.MonsterList> monsterTypeBeast = new List<Monster.MonsterList>();
	private List<Monster.MonsterList> monsterTypeMagic = new List<Monster.MonsterList>();
	private List<Monster.MonsterList> monsterTypeUndead = new List<Monster.MonsterList>();
	private List<Monster.MonsterList> monsterTypeHumanuid = new List<Monster.MonsterList>();
	private List<Monster.MonsterList> monsterTypeDemon = new List<Monster.MonsterList>();
	
	void Start()
	{
		wrapContent.onInitializeItem = new UIWrapContent.OnInitializeItem(OnInitializeItem);
		Invoke("firstSetType", 0.25f);
	}
	
	private void firstSetType() {
		setDisplayData( Monster.MonsterType.MONSTER_TYPE_BEAST );
	}
	
	// Callback(called from wrapContent) which is responsible for setting indexes
	private void OnInitializeItem( GameObject go, int wrapIndex, int realIndex )
	{
		GlobatData.DEBUG_LOG("OnInitializeItem: " + go.name);
		if(go.activeInHierarchy == false) {
			return;
		}
		// Any index at or past the top of the window is forced to max+1, and the window moves up
		// one. With min -4 and max 0, a realIndex of 0 or 7 both become 1, leaving min -3 and max
		// 1. The upward case mirrors this with min-1, and indexes strictly inside the window pass
		// unchanged.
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
		
		ListViewItem_MonsterCollect scripts;
		
		if(listItemScript.Length == listItem.Length) {
			scripts = listItemScript[wrapIndex];
		} else {
			scripts = listItem[wrapIndex].GetComponent<ListViewItem_MonsterCollect>();
		}
		
		scripts.updateCellContent(realIndex);
	}
	
	public void setDisplayData( Monster.MonsterType showType) {

		UIScrollView _scrollViewCtl = GetComponent<UIScrollView>();
		_scrollViewCtl.onDragFinished = OnDragFinished;
		
		listType = showType;
		
		//轉換右側圖示顏色
		
		foreach(GameObject _typeButton in controlScript.runeTypeButtons) {
			btn_setting_monsterCollectType _typeBtn = _typeButton.GetComponent<btn_setting_monsterCollectType>();
			if(_typeBtn.monsterType == listType) {
				controlScript.pressTypeButton(_typeButton);
			}
		}
		
		// Returns the stored list itself, so it is empty unless initMonsterTypeArray has run.
		runeItemArray = getMonsterTypeArray(listType);

		//剩餘的部分隱藏
		for(int i=0; i<listItem.Length; i++) {
			if(i > runeItemArray.Count-1) {
				listItem[i].SetActive(false);
			} else {
				listItem[i].SetActive(true);
			}
		}
		
		// With fewer than four entries the list is held inside the panel, and OnDragFinished
		// springs it back to y 0.
		if(runeItemArray.Count < 4) {
			transform.GetComponent<UIScrollView>().restrictWithinPanel = true;
		} else {
			transform.GetComponent<UIScrollView>().restrictWithinPanel = false;
		}
		
		transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
		
		int idx = 0;
		int j = 1;
		// The first row sits one row height above the origin and each later row one height lower.
		// idx wraps to 0 once its magnitude reaches the entry count, and minItemIndexValue ends at
		// the last row's index.
		foreach(GameObject item in listItem) {
			if(item.activeInHierarchy == false) {
				break;
			}
			minItemIndexValue = idx;
			//設定一開始位置
			item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.GetComponent<UIWidget>().height*j, item.transform.localPosition.z);

			GlobatData.DEBUG_LOG(item.name + " itemPosition = " + item.transform.GetComponent<UIWidget>().height*j);
			j--;

			ListViewItem_MonsterCollect script = item.GetComponent<ListViewItem_MonsterCollect>();
			// The row with index -k shows entry k, so negative indexes walk forward through the
			// list.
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
		
		GlobatData.DEBUG_LOG("[MONC] OnDragFinished");
		
		if (transform.GetComponent<UIScrollView>().restrictWithinPanel) {
			transform.GetComponent<SpringPanel>().target = new Vector3(transform.localPosition.x, 0, 0);
			transform.GetComponent<SpringPanel>().enabled = true;
		}
	}
	
	/// <summary>
	/// Redraws each row at the index it last received, without moving the list.
	/// </summary>
	public void refreshItem() {
		foreach(GameObject item in listItem) {
			ListViewItem_MonsterCollect script = item.GetComponent<ListViewItem_MonsterCollect>();
			script.updateCellContentCurrent();
		}
	}
	
	public void initMonsterTypeArray() {

		// Each call appends without clearing, so a second call lists every monster twice. Types
		// outside the five cases are left out.
		for(int i=1; i<278; i++) {
			
			Monster node = Monster.getMonsterByID((Monster.MonsterList)i, false);
			
			switch(node.Type) {
			case Monster.MonsterType.MONSTER_TYPE_BEAST:
				monsterTypeBeast.Add(node.ID);
				break;
			case Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE:
				monsterTypeMagic.Add(node.ID);
				break;
			case Monster.MonsterType.MONSTER_TYPE_UNDEAD:
				monsterTypeUndead.Add(node.ID);
				break;
			case Monster.MonsterType.MONSTER_TYPE_HUMANOID:
				monsterTypeHumanuid.Add(node.ID);
				break;
			case Monster.MonsterType.MONSTER_TYPE_DEMON:
				monsterTypeDemon.Add(node.ID);
				break;
			}
		}
	}

	private List<Monster.MonsterList> getMonsterTypeArray(Monster.MonsterType type) {
		switch(type) {
		case Monster.MonsterType.MONSTER_TYPE_BEAST:
			return monsterTypeBeast;
		case Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE:
			return monsterTypeMagic;
		case Monster.MonsterType.MONSTER_TYPE_UNDEAD:
			return monsterTypeUndead;
		case Monster.MonsterType.MONSTER_TYPE_HUMANOID:
			return monsterTypeHumanuid;
		case Monster.MonsterType.MONSTER_TYPE_DEMON:
			return monsterTypeDemon;
		default:
			Debug.LogError("Invalid monster type: " + type);
			return null;
		}
	}
}
