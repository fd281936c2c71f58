/*
 * Button that starts potion making on sceneCtl_MakePotion once setEnable(true) has been called.
 * While disabled, its icon is grey, press feedback is skipped and a click only plays a sound.
 */
using UnityEngine;

public class makePotion_runeBtn : MonoBehaviour {
	public sceneCtl_MakePotion controlScript;
	public UITexture icon;
	public Texture2D normalImage;
	public Texture2D pressedImage;
	private bool isEnable;
	
	void OnPress(bool isPressed){
		
		if (!isEnable){
			return;
		}
		
		// When the child background texture is shown, a press swaps its image; otherwise the whole
		// button scales to 1.1.
		UITexture bkImage = transform.FindChild("btnTexture").GetComponent<UITexture>(); 
		if (bkImage.enabled){
			if (isPressed){
				bkImage.mainTexture = pressedImage;
			} else {
				bkImage.mainTexture = normalImage;
			}
		} else {
			if (isPressed){
				transform.localScale = new Vector3(1.1f,1.1f,1.1f);
			} else {
				transform.localScale = new Vector3(1,1,1);
			}
		}
	}
	void OnClick(){
		if (isEnable){
			controlScript.makePotion();	
		} else {
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button);
		}
	}
	public void setEnable(bool sw){
		isEnable = sw;
		if (isEnable){
			icon.color = Color.white;
		} else {
			icon.color = Color.gray;
		}
	}
}
