/*
 * Draws one row of a recycled, wrapping world story list and opens the story on click.
 * updateCellContent maps the signed index into listView.runeItemArray as
 * ListViewItem_UnlimitedSkill does and numbers the row from one. For stories the player has, it
 * shows the title and a new marker; for the rest, it shows "???" on a gray background. OnClick
 * passes the wrapped index to the detail view, fades the detail in over the list and sets the back
 * button type.
 */
using UnityEngine;

public class ListViewItem_WorldStory : UIDragScrollView {
	private int itemNO;
	public UITexture texture_bg;
	public UILabel label_title;
	public UILabel label_number;
	
	[HideInInspector]
	public WorldStory.WorldStoryID itemRuneID;
	
	private worldStoryPanel controlScript;
	
	
	Color orgColor = new Color32(180, 180, 180, 255);
	private int currentItemIdx;
	
	public ListView_WorldStory listView;
	
	public GameObject topLine;
	public GameObject newLabel;
	
	void Start() {
		controlScript = listView.controlScript;
	}
	
	public void updateCellContentCurrent() {
		updateCellContent(currentItemIdx);
	}
	
	public void updateCellContent( int itemIdx )	{
		
		if (listView.runeItemArray.Count == 0)
		{
			return;
		}
		
		itemNO = itemIdx;
		currentItemIdx = itemIdx;
		
		if(itemNO > 0) {
			itemNO = itemNO % listView.runeItemArray.Count;
			if(itemNO != 0) {
				itemNO = listView.runeItemArray.Count - itemNO;
			}
		} else if(itemNO < 0) {
			itemNO = itemNO*-1;
			if(itemNO != 0) {
				itemNO = itemNO % listView.runeItemArray.Count;
			}
		}
		
		itemRuneID = listView.runeItemArray[itemNO];
		
		// Only the first entry draws the top line; index 0 is shown as "No.001".
		if(itemNO == 0) {
			topLine.SetActive(true);
		} else {
			topLine.SetActive(false);
		}
		
		label_number.text = "No." + (itemNO+1).ToString("d3");
		
		WorldStory node = WorldStory.getWorldStoryByID(listView.runeItemArray[itemNO]);

		newLabel.SetActive(false);
		
		if(GlobatData.checkHaveStory( itemRuneID )) {
			texture_bg.color = Color.white;
			label_title.text = node.title;
			if(GlobatData.checkNewWorldStory(itemRuneID) == true) {
				newLabel.SetActive(true);
			}
		} else {
			texture_bg.color = orgColor;
			label_title.text = "???";
		}
	}

	void OnPress(bool isPressed) {
	}

	void clickBg() {
		texture_bg.color = orgColor;
	}

	void OnClick() {
		if(GlobatData.checkHaveStory( itemRuneID ) == false) {
			return;
		}
		
		//進到選擇畫面
		controlScript.worldStoryDetail.setWorldStoryDetail(itemNO);
		controlScript.worldStoryDetail.transform.GetComponent<TweenAlpha>().PlayForward();
		controlScript.worldStoryList.transform.GetComponent<TweenAlpha>().PlayReverse();

		//遊戲中紀錄鍵盤事件的Flag
		GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_WorldStoryBack);
	}
}
