/*
 * Lists runes of one type for the ultimate skill enhance panel in a recycled, wrapping scroll list
 * that opens on the panel's selected rune. setDisplayData resolves the type and loads the runes
 * from GlobatData.getExceedLvRuneArray. It offsets every row index by currentSelectItem, the
 * selected rune's position, so the first row shows that rune. OnInitializeItem applies the same
 * offset before stepping its index window. A six-slot array separately records runes in use, with
 * RUNE_GROUP_1_ATTACK as the empty marker.
 */
using UnityEngine;

public class ListView_UltimateSkillEnhanceRuneList : MonoBehaviour {
	public int typeRuneNumber;
	public Rune.RuneGameList listType;
	public GameObject[] listItem;
	public Camera controlCamera;
	public Rune.RuneGameList[] runeItemArray;
	public int listItemIndexToRuneArray;
	Rune.RuneGameList[] inUsedRuneArray;
	
	public ultimateSkillEnhancePanel controlScript;
	
	public UIWrapContent wrapContent;
	public int defaultItemCount = 5;
	
	private int maxItemIndexValue;
	private int minItemIndexValue;
	
	public int currentSelectItem;
	public UIButton reutnrBtn;
	
	public Rune.RuneGameList firstRuneID;
	public Rune.RuneGameList lastRuneID;
	
	private Rune.RuneGameList lastDisplayType = Rune.RuneGameList.RUNE_GROUP_1_ATTACK;
	
	void Start() {
		// getInUsedRune returns null before Start, and afterwards hands out this array itself, not
		// a copy.
		inUsedRuneArray = new Rune.RuneGameList[6];
		wrapContent.onInitializeItem = new UIWrapContent.OnInitializeItem(OnInitializeItem);
	}
	
	private void OnInitializeItem( GameObject go, int wrapIndex, int realIndex ) {
		if(go.activeInHierarchy == false) {
			return;
		}
		
		// Removes the starting offset: with currentSelectItem 3, a wrap index of 1 becomes -2
		// before the window check.
		realIndex += (currentSelectItem*-1);
		
		if(realIndex >= maxItemIndexValue) {
			if(realIndex > maxItemIndexValue+1 || realIndex == maxItemIndexValue) {
				realIndex = maxItemIndexValue+1;
			}
			maxItemIndexValue++;
			minItemIndexValue++;
		} else if(realIndex <= minItemIndexValue) {
			if(realIndex < minItemIndexValue-1 || realIndex == minItemIndexValue) {
				realIndex = minItemIndexValue-1;
			}
			maxItemIndexValue--;
			minItemIndexValue--;
		}
		
		ListViewItem_UltimateSkillEnhanceRuneList script = listItem[wrapIndex].GetComponent<ListViewItem_UltimateSkillEnhanceRuneList>();
		script.updateCellContent(realIndex);
	}
	
	bool isLock = false;
	public void setListViewLock(bool sw) {
		isLock = sw;
	}
	
	public bool getListViewLock() {
		return isLock;
	}

	public void setDisplayData( Rune.RuneGameList showType, int levelLimit ) {
		
		Debug.Log("setDisplayData 111111");
		
		UIScrollView _scrollViewCtl = GetComponent<UIScrollView>();
		_scrollViewCtl.onDragFinished = OnDragFinished;
		
		// A type of 0 means the selected rune's type, which is also remembered. With no rune
		// selected, it means the last remembered type.
		if(showType == 0) {
			if(controlScript.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE) {
				listType = Rune.getRuneType( controlScript.selectedRune );

				lastDisplayType = listType;
			} else {
				listType = lastDisplayType;
			}
		} else {
			// Asking again for the current non-zero type returns before anything is rebuilt, even
			// when levelLimit differs.
			if(listType == showType) {
				return;
			} else {
				listType = showType;
			}
		}
		// Reset only past the early return, so rows left as they are keep their offset.
		currentSelectItem = 0;
		
		//轉換右側圖示顏色
		
		foreach(GameObject _typeButton in controlScript.runeTypeButtons) {
			ultimateSkillEnhancePanel_typeBtn _typeBtn = _typeButton.GetComponent<ultimateSkillEnhancePanel_typeBtn>();
			// The recovery button is also lit for the heal group.
			if(_typeBtn.type == listType || (_typeBtn.type == Rune.RuneGameList.RUNE_GROUP_3_RECOVERY && listType == Rune.RuneGameList.RUNE_GROUP_2_HEAL)) {
				controlScript.pressTypeButton(_typeButton);
			}
		}
		
		runeItemArray = GlobatData.getExceedLvRuneArray( listType, levelLimit );

		// During the rune equip guide the list holds only the bandage rune.
		if(GlobatData.gv().gameGuide_RuneEquip == true) {
			runeItemArray = new Rune.RuneGameList[1];
			runeItemArray[0] = Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE;
		}

		//要將一開始畫面移到目前已經裝備的符咒位置
		if(controlScript.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE) {
			// The first matching position becomes the offset; if the rune is missing, the offset
			// stays 0.
			for(int i=0; i<runeItemArray.Length; i++) {
				if(runeItemArray[i] == controlScript.selectedRune) {
					currentSelectItem = i;
					break;
					
				}
			}
		}
		
		
		typeRuneNumber = runeItemArray.Length;
		
		// Number of rows in use: the row count, or the rune count when there are fewer runes than
		// rows.
		listItemIndexToRuneArray = listItem.Length;
		
		if(runeItemArray.Length < listItem.Length) {
			listItemIndexToRuneArray = typeRuneNumber;
		}

		//剩餘的部分隱藏
		for(int i=0; i<listItem.Length; i++) {
			if(i > runeItemArray.Length-1) {
				listItem[i].SetActive(false);
			} else {
				listItem[i].SetActive(true);
			}
		}
		
		if(runeItemArray.Length < 4) {
			transform.GetComponent<UIScrollView>().restrictWithinPanel = true;
		} else {
			transform.GetComponent<UIScrollView>().restrictWithinPanel = false;
		}
		
		transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
		
		// Example with 5 runes and currentSelectItem 2: rows get idx -2, -3 and -4 and show runes
		// 2, 3 and 4. Then |-5| reaches 5, idx wraps to 0, and the last two rows show runes 0 and
		// 1.
		int idx = currentSelectItem*-1;
		int j = 1;
		
		firstRuneID = Rune.RuneGameList.RUNE_GEM_NONE;
		lastRuneID = Rune.RuneGameList.RUNE_GEM_NONE;
		// Opened on rune k, the wrapped order begins at k and ends at k-1, so those become first
		// and last; an empty list leaves both as RUNE_GEM_NONE.
		if (currentSelectItem != 0)
		{
			firstRuneID = runeItemArray[currentSelectItem];
			lastRuneID = runeItemArray[currentSelectItem-1];
		}
		else
		{
			if (runeItemArray.Length > 0)
			{
				firstRuneID = runeItemArray[0];
				lastRuneID = runeItemArray[runeItemArray.Length-1];
			}
		}
		
		foreach(GameObject item in listItem) {
			if(item.activeInHierarchy == false) {
				Debug.Log("item.activeInHierarchy == false");
				break;
			}
			minItemIndexValue = idx;
			//設定一開始位置
			item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.GetComponent<UIWidget>().height*j, item.transform.localPosition.z);
			
			j--;
			
			
			ListViewItem_UltimateSkillEnhanceRuneList script = item.GetComponent<ListViewItem_UltimateSkillEnhanceRuneList>();
			script.itemRuneID = runeItemArray[idx*-1];
			
			script.updateCellContent(idx);
			
			
			Debug.Log("itemIdx = " + idx);
			
			idx--;
			
			
			if(Mathf.Abs(idx) >= runeItemArray.Length) {
				idx = 0;
			}
		}
		
		maxItemIndexValue = currentSelectItem*-1;
	}
	
	public Rune.RuneGameList[] getInUsedRune() {
		return inUsedRuneArray;
	}
	
	public void clearInUsedRune() {
		for(int i=0; i<inUsedRuneArray.Length; i++) {
			inUsedRuneArray[i] = Rune.RuneGameList.RUNE_GROUP_1_ATTACK;
		}
	}
	
	/// <summary>
	/// A rune already present is ignored, and once all six slots hold other runes a new one is
	/// dropped.
	/// </summary>
	public void addInUsedRune( Rune.RuneGameList runeID ) {
		for(int i=0; i<inUsedRuneArray.Length; i++) {
			if(inUsedRuneArray[i] == runeID) {
				return;
			}
		}
		for(int i=0; i<inUsedRuneArray.Length; i++) {
			if(inUsedRuneArray[i] == Rune.RuneGameList.RUNE_GROUP_1_ATTACK) {
				inUsedRuneArray[i] = runeID;
				
				return;
			}
		}
	}
	
	void Update() {
	}
	
	
	void OnDragFinished () {
		
		if (transform.GetComponent<UIScrollView>().restrictWithinPanel) {
			transform.GetComponent<SpringPanel>().target = new Vector3(transform.localPosition.x, 0, 0);
			transform.GetComponent<SpringPanel>().enabled = true;
		}
	}
}
