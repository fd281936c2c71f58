/*
 * Tab button for the skin shop. Clicks go to sceneCtl_Skin.pressTypeButton, which calls
 * setSelected on this tab and on the previous one. Update then drains the two sprites to 0 or
 * refills them to 0.5 at 0.05 per frame.
 */
using UnityEngine;

public class skinTypeBtn : MonoBehaviour {
	private float spriteFillRate = 0.05f;
	
	public int type;
	public sceneCtl_Skin controlScript;
	public UISprite sprite1;
	public UISprite sprite2;
	public bool selectFlg;
	public bool unSelectFlg;
	
	void Start () {
		// A button marked selected in the inspector makes itself the current tab at start, without
		// a sound.
		if(selectFlg){
			controlScript.pressTypeButton(this.transform.gameObject, false);
		}
	}
	
	void Update () {
		if(selectFlg){
			sprite1.fillAmount -= spriteFillRate;
			sprite2.fillAmount -= spriteFillRate;
			if(sprite1.fillAmount <= 0 || sprite2.fillAmount <= 0){
				selectFlg = false;
				sprite1.fillAmount = 0;
				sprite2.fillAmount = 0;
			}
		}
		if(unSelectFlg){
			sprite1.fillAmount += spriteFillRate;
			sprite2.fillAmount += spriteFillRate;
			if(sprite1.fillAmount >= 0.5 || sprite2.fillAmount >= 0.5){
				unSelectFlg = false;
				sprite1.fillAmount = 0.5f;
				sprite2.fillAmount = 0.5f;
			}
		}
	}
	
	void OnClick(){
		controlScript.pressTypeButton(this.transform.gameObject, true);
	}
	
	public void setSelected(bool isSelect){
		selectFlg = isSelect;
		unSelectFlg = !isSelect;
	}
}
