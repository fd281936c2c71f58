/*
 * Drives one god gift slot button for the player's gift at index myGodGiftNo. getMyGodGift reads
 * that slot from GlobatData and shows either the gift's sprite and name on a white frame, or a
 * grey empty frame with no name. A click on a filled slot passes this button to
 * controlScript.selectGodGift. destroyMyGift clears the slot and then redraws it.
 */
using UnityEngine;

public class realityPoolGodGiftBtn : MonoBehaviour {
	public int myGodGiftNo; //0~5
	public UISprite slotItemSprite;
	public GameObject pressEffectSprite;

	public UILabel myGodGiftName;

	public sceneCtl_realityPool controlScript;

	public string myName;

	public GodGift.GodGiftList myGodGiftID;

	public void getMyGodGift(){
		
		myGodGiftID = GlobatData.getPlayerGodGift((uint)myGodGiftNo);
		
		if(myGodGiftID != GodGift.GodGiftList.GOD_GIFT_NONE){
			//get target gift:
			slotItemSprite.gameObject.SetActive(true);
			var spName = GodGift.getGodGiftSpriteNameByID(myGodGiftID);
			slotItemSprite.spriteName = spName;
			transform.GetComponent<UISprite>().color = Color.white;
			myName = GodGift.getGodGiftName(myGodGiftID);
			myGodGiftName.text = myName; 
		}else{
			slotItemSprite.gameObject.SetActive(false);
			transform.GetComponent<UISprite>().color = Color.gray;
			myGodGiftName.text = "";
		}
	}

	void OnPress(bool isPressed){
		// Uses the myGodGiftID cached by the last getMyGodGift, so the press effect stays off for
		// an empty slot.
		if(myGodGiftID != GodGift.GodGiftList.GOD_GIFT_NONE){
			pressEffectSprite.SetActive(isPressed);
		}
	}

	void OnClick(){
		// This reads GlobatData again rather than the cached ID.
		if(GlobatData.getPlayerGodGift((uint)myGodGiftNo) != GodGift.GodGiftList.GOD_GIFT_NONE){
			controlScript.selectGodGift(this);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button);
		}else{
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button_cancel);
		}
	}

	public void destroyMyGift(){
		GlobatData.setPlayerGodGift((uint)myGodGiftNo,GodGift.GodGiftList.GOD_GIFT_NONE);
		getMyGodGift();
	}
}
