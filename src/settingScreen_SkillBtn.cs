/*
 * Script on skill, loot and passive icons, whose public fields are filled by the detail screen.
 * OnPress swaps the normal and pressed textures. OnClick opens the skill description either on
 * monsterCollectDetail or, when that is null, on the panel returned by
 * GlobatData.displaySkillDescriptionUI.
 */
using UnityEngine;

public class settingScreen_SkillBtn : MonoBehaviour {
	[HideInInspector] public Skill skill;
	[HideInInspector] public settingScreen_MonsterCollectDetail monsterCollectDetail;
	
	[HideInInspector] public Texture2D normalImage;
	[HideInInspector] public Texture2D pressedImage;
	
	[HideInInspector] public bool isStillBufBtn = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnPress( bool isPressed ){
		// Passive buttons draw their icon on Texture_Icon rather than btnTexture, so there is no
		// texture swap for them.
		if(isStillBufBtn){
			return;
		}
		UITexture iconTexture = transform.FindChild("btnTexture").GetComponent<UITexture>();
		// A disabled icon marks an empty skill slot, so nothing changes on press.
		if(iconTexture.enabled){
			if(isPressed){
				iconTexture.mainTexture = pressedImage;
			}else{
				iconTexture.mainTexture = normalImage;
			}
		}
	}
	
	private void OnClick(){
		// A passive opens the description in passive mode and does not reach the generic path below.
		if(isStillBufBtn){
			if (monsterCollectDetail != null)
			{
				monsterCollectDetail.displaySkillDescription(skill,true);
				return;
			}
			// Fallback panel for passive buttons that have no detail screen; it can be null.
			skillDescriptionPanel script = GlobatData.displaySkillDescriptionUI();
			if (script != null)
			{
				script.displaySkillDescription(skill, isStillBufBtn, false);
			}
			return;
		}
		UITexture iconTexture = transform.FindChild("btnTexture").GetComponent<UITexture>();
		// Clicks on empty slots, where the icon is disabled, open nothing.
		if(iconTexture.enabled){
			if (monsterCollectDetail != null)
			{
				monsterCollectDetail.displaySkillDescription(skill,false);
			}else{
				skillDescriptionPanel script = GlobatData.displaySkillDescriptionUI();
				if (script != null)
				{
					script.displaySkillDescription(skill, false, false);
				}
			}
		}
	}
}
