/*
 * Shows one skill card. When enableSelect is set, it acts as one of two paired choices: clicking
 * highlights it, dims its partner and writes its ID, temp flag and type into the panel's selection
 * fields.
 */
using UnityEngine;

public class ultimateSkillEnhancePanel_skillItem : MonoBehaviour {

	public UILabel label_no;
	public UILabel label_name;
	public UILabel label_description;
	public UILabel label_customName;

	public UITexture[] runeIcon;
	public UILabel[] runeLv;

	public UITexture textureBG;
	public GameObject okBtn;

	public bool enableSelect = false;
	public ultimateSkillEnhancePanel_skillItem otherItem;
	public ultimateSkillEnhancePanel controlScript;

	private UnlimitedSkill.UnlimitedSkillID myID;
	private bool meIsTemp = false;
	private int myType = 0;
	/// <summary>
	/// Type 1 adds the owned suffix and type 2 the new suffix to the name; the temp flag is passed
	/// on to the skill lookup.
	/// </summary>
	public void setDisplayInfo(UnlimitedSkill.UnlimitedSkillID sID, bool isTemp, int type)
	{
		myID = sID;
		meIsTemp = isTemp;
		myType = type;

		UnlimitedSkill tempUnlimitedSkill = UnlimitedSkill.getUnlimitedSkillByID(sID, meIsTemp);
		label_name.text = tempUnlimitedSkill.name;


		if (type == 1) // old
		{
			label_name.text = label_name.text + Localization.Get("USEnhanceMsg_Owned");
		}
		else if (type == 2) // new
		{
			label_name.text = label_name.text + Localization.Get("USEnhanceMsg_New");
		}


		label_description.text = tempUnlimitedSkill.description;
		label_customName.text = tempUnlimitedSkill.customName;
		label_customName.transform.parent.gameObject.SetActive(true);
		
		string filename;
		Texture2D t;
		// Each slot is hidden, then shown with icon and level only if the skill has a needed rune
		// at that index, so a skill with two runes fills slots 0 and 1.
		for (int i = 0; i < runeIcon.Length; i++)
		{
			runeIcon[i].gameObject.SetActive(false);
			if (i < tempUnlimitedSkill.neededRune.Count)
			{
				runeIcon[i].gameObject.SetActive(true);
				
				filename = GlobatData.getRuneCollectImage(tempUnlimitedSkill.neededRune[i]);
				t = (Texture2D)Resources.Load(filename, typeof(Texture2D));
				runeIcon[i].gameObject.SetActive(true);
				runeIcon[i].mainTexture = t;
				
				runeLv[i].text = "Lv" + tempUnlimitedSkill.neededRuneLv[i].ToString();
			}
		}

		// Selectable cards start gray with their OK button hidden until clicked.
		if (okBtn != null) { okBtn.SetActive(false); }
		
		if (enableSelect)
		{
			textureBG.color = Color.gray;
		}
	}
	
	void OnClick()
	{
		if (!enableSelect)
		{
			return ;
		}

		audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_unselect);
		
		textureBG.color = Color.white;
		okBtn.SetActive(true);
		if (otherItem != null) 	{ otherItem.deSelect(); }
		if (controlScript != null) 	{
			controlScript.selectedUltimateSkillID = myID;
			controlScript.selectedUltimateSkillIDIsTemp = meIsTemp;
			controlScript.selectedUltimateSkillIDType = myType;
		}

	}

	public void deSelect()
	{
		textureBG.color = Color.gray;
		okBtn.SetActive(false);
	}
}
