/*
 * Rune button of the enhancement panel. It checks crystal, gold and shard costs in that order
 * before opening the rune list, and it shows the chosen rune's icon.
 */
using UnityEngine;

public class ultimateSkillEnhancePanel_runeBtn : MonoBehaviour {
	
	public ListView_UltimateSkillEnhanceRuneList scrollView;
	public ultimateSkillEnhancePanel controlScript;
	public TweenAlpha runeListPanel;
	
	public UITexture icon;
	
	private Texture2D normalImage;
	private Texture2D pressedImage;
	
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Gives press feedback by swapping to the pressed texture when the child btnTexture is
	/// enabled, and otherwise by scaling to 1.1.
	/// </summary>
	void OnPress(bool isPressed)
	{
		UITexture ut = transform.FindChild("btnTexture").GetComponent<UITexture>();
		
		if (ut.enabled)
		{
			if (isPressed)
			{
				ut.mainTexture = pressedImage;
			}
			else
			{
				ut.mainTexture = normalImage;
			}
		}
		else
		{
			if (isPressed)
			{
				transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			}
			else
			{
				transform.localScale = new Vector3(1, 1, 1);
				
			}
		}
	}
	
	void OnClick(){

		if(controlScript.crystalIsEnough()==false){
			controlScript.displayWM_CrystalNotEnough();
			return ;
		}

		if(controlScript.goldIsEnough()==false){
			// A missing resource shows a purchase prompt, with 1 for gold and 2 for shard.
			GlobatData.displayIAPAskMessageDialog(1);// Gold
			return ;
		}

		if(controlScript.shardIsEnough() == false){
			GlobatData.displayIAPAskMessageDialog(2); // Shard
			return;
		}

		//show rune panel
		runeListPanel.gameObject.SetActive(true);
		scrollView.setListViewLock(false);
		scrollView.setDisplayData(Rune.RuneGameList.RUNE_GEM_NONE,controlScript.gCost_RuneLV);	// open runelist
		runeListPanel.PlayForward();

	}


	
	/// <summary>
	/// RUNE_GEM_NONE only hides the icon; any other rune loads its normal and pressed textures from
	/// resources by name.
	/// </summary>
	public void setButtonIcon(Rune.RuneGameList skillNum){
		
		if(skillNum == Rune.RuneGameList.RUNE_GEM_NONE){
			icon.enabled = false;
			return;
		}else{
			icon.enabled = true;
		}

		string runeType = GlobatData.getRuneImage(skillNum);
		normalImage = (Texture2D)Resources.Load(runeType, typeof(Texture2D));
		runeType = GlobatData.getRunePressedImage(skillNum);
		pressedImage = (Texture2D)Resources.Load(runeType, typeof(Texture2D));
		icon.mainTexture = normalImage;
	}
}
