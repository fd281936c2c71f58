/*
 * Skill button in the rune forge screen: pressing swaps its texture between the pressed and normal
 * images, and a click passes its assigned skill to the scene controller found on the Camera object
 * to confirm a rune level-up.
 */
using UnityEngine;

#region UI helper
public class pressForgeSkillBtn : MonoBehaviour {

	[HideInInspector]
	public UILabel label_skillName;
	public Texture2D normalImage;
	public Texture2D pressedImage;
	public Skill playerSkill;
	private sceneCtl_runeForge controller;

	private void Awake(){
		label_skillName = this.transform.FindChild("Label_SkillName").GetComponent<UILabel>();
	}

	void Start () {
		//rune_fore_controller
		controller = GameObject.Find("Camera").GetComponent<sceneCtl_runeForge>();
	}
	
	void OnPress (bool isPressed)
	{
		UITexture tex = this.transform.FindChild("btnTexture").GetComponent<UITexture>();
		if (isPressed){
			tex.mainTexture = pressedImage;
		}else{
			tex.mainTexture = normalImage;
		}


	}

	void OnClick(){
		//rune_fore_controller
		controller.runeLevelUpconfirm(playerSkill);
	}
}

#endregion
