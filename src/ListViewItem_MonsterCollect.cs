/*
 * Fills one row of a monster collection list and opens the monster's detail view when the row is
 * clicked. updateCellContent turns a scroll index, which may be negative, into a position in the
 * list view's runeItemArray. It then shows the monster's image and stats, or "???" when the
 * monster is not yet collected. The first Update fills the row once from currentItemIdx, which is
 * 0 until set. OnClick hands the resolved itemNO to the controller's detail panel and swaps the
 * two panels with alpha tweens.
 */
using UnityEngine;

public class ListViewItem_MonsterCollect : UIDragScrollView
{
	
	private int itemNO;
	public UITexture texture_bg;
	public UITexture texture_runeIcon;
	public UILabel label_Name;
	public UILabel label_Number;
	
	public UILabel label_HitRate;
	public UILabel label_Dodge;
	public UILabel label_Critical;
	public UILabel label_Block;
	public UILabel label_KillNumber;
	public UILabel label_AppearLocation;
	public GameObject topLine;
	public GameObject newLabel;
	
	[HideInInspector]
	public Monster.MonsterList itemRuneID;
	
	public monsterCollectPanel controlScript;
	
	private int currentItemIdx;
	private bool gHaveThisMonster;
	
	/// <summary>
	/// Grey applied to the background of monsters not yet collected, and restored by clickBg.
	/// </summary>
	Color orgColor = new Color32 (180, 180, 180, 255);
	//----------------------
	void Start ()
	{
	}
	
	bool doOnce = true;
	void Update()
	{
		if(doOnce)
		{
			updateCellContentCurrent();
			doOnce = false;
		}
	}
	
	private ListView_MonsterCollect gMyListView;
	/// <summary>
	/// The list view is found once on the row's grandparent and then cached.
	/// </summary>
	private ListView_MonsterCollect getMyListView()
	{
		if(gMyListView == null)
		{
			gMyListView = transform.parent.parent.GetComponent<ListView_MonsterCollect>();
		}
		return gMyListView;
	}
	
	public void updateCellContentCurrent()
	{
		updateCellContent(currentItemIdx);
	}
	
	public void updateCellContent(int itemIdx)
	{
		ListView_MonsterCollect listView = getMyListView();
		// With an empty list the row keeps whatever it showed before.
		if(listView.runeItemArray.Count == 0)
		{
			return;
		}
		itemNO = itemIdx;
		currentItemIdx = itemIdx;
		// Positive indexes count back from the end and negative ones count forward, both wrapping.
		// With 10 entries: 3 becomes 7, 10 becomes 0, and -3 becomes 3.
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
		
		itemRuneID = listView.runeItemArray[itemNO];
		// Only the first entry shows the top separator line.
		if(itemNO == 0)
		{
			topLine.SetActive(true);
		}
		else
		{
			topLine.SetActive(false);
		}
		
		
		Monster monster1 = Monster.getMonsterByID(listView.runeItemArray[itemNO], false);
		string tmpStr = GlobatData.getMonsterImage(monster1);
		Texture2D tmpTexture = (Texture2D)Resources.Load(tmpStr, typeof(Texture2D));
		// Scales the image to fit inside a 140 by 140 box while keeping its proportions. For
		// example, 280 by 70 gives ratios 0.5 and 2; the smaller one is used, so the result is 140
		// by 35.
		float ratioWidth = 140f/tmpTexture.width;
		float ratioHeight = 140f/tmpTexture.height;
		float ratio = Mathf.Min(ratioWidth, ratioHeight);
		float textureWidth = tmpTexture.width * ratio;
		float textureHeight = tmpTexture.height * ratio;
		texture_runeIcon.mainTexture = tmpTexture;
		texture_runeIcon.SetDimensions((int)textureWidth, (int)textureHeight);
		texture_runeIcon.SetDirty();
		
		newLabel.SetActive(false);
		if(GlobatData.checkHaveMonsterCollect(monster1.ID))
		{
			gHaveThisMonster = true;
			label_Name.text = monster1.name;
			// The displayed number is 1-based and zero-padded: itemNO 7 shows "No.008".
			// Uncollected monsters still show their number.
			label_Number.text = "No." + (itemNO + 1).ToString("d3");
			
			label_HitRate.text = monster1.hitRate.ToString("F1")+"%";
			label_Dodge.text = monster1.dodge.ToString("F1")+"%";
			label_Critical.text = monster1.critical.ToString("F1")+"%";
			label_Block.text = monster1.blocking.ToString("F1")+"%";
			label_AppearLocation.text = monster1.appearLocation;
			label_KillNumber.text = GlobatData.getMonsterKillNumber(monster1.ID).ToString();
			
			texture_runeIcon.color = Color.white; 
			texture_bg.color = Color.white; 
			
			// The "new" marker only appears for collected monsters that the collection data flags
			// as new.
			if(GlobatData.checkNewMonsterCollect(itemRuneID))
			{
				newLabel.SetActive(true);
			}
		}
		else
		{
			gHaveThisMonster = false;
			string ss = "???";
			label_Name.text = ss;
			label_Number.text = "No." + (itemNO + 1).ToString("d3");
			label_HitRate.text = ss;
			label_Dodge.text = ss;
			label_Critical.text = ss;
			label_Block.text = ss;
			label_AppearLocation.text = ss;
			label_KillNumber.text = ss;
			texture_runeIcon.color = new Color(0f, 0f, 0f, 0.7f);
			texture_bg.color = orgColor; 
		}
	}
	
	
	void OnPress (bool isPressed) {}
	
	void clickBg ()
	{
		texture_bg.color = orgColor; 
	}
	
	void OnClick ()
	{
		// Uncollected rows cannot open the detail view.
		if(gHaveThisMonster == false)
		{
			return;
		}
		controlScript.monsterCollectDetail.setMondterDetail(itemNO);
		
		//TweenAlpha
		controlScript.monsterCollectDetail.transform.GetComponent<TweenAlpha>().PlayForward();
		controlScript.monsterCollectList.transform.GetComponent<TweenAlpha>().PlayReverse();
		
		GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_MonsterBookBack);
	}
}
