/*
 * Slot button for one potion, used both in the potion-making scene and in an explore potion panel.
 * setupImage shows the potion's texture, or hides it for None. It also marks the slot as in use
 * when its DB slot number holds the currently effective potion. Clicks send the description to
 * myCTL when that is set, otherwise to explorePotionPanel together with the in-use flag.
 */
using UnityEngine;

public class makePotion_potionBtn : MonoBehaviour {
	public UITexture myImage;
	public Potion.PotionID myPID;
	public sceneCtl_MakePotion myCTL;
	public potionPanel explorePotionPanel;
	private bool isInUse;
	public TweenAlpha myBlink;
	public int myDBNumber;
	public GameObject activeEffect;
	/// <summary>
	/// The value 999 means the resting height has not been captured yet; the first press detaches
	/// the anchor and records the real y.
	/// </summary>
	public float myOriginYPos = 999;
	
	public void setupImage(Potion.PotionID pID){
		myPID = pID;
		if (pID != Potion.PotionID.None){
			myImage.enabled = true;
			myImage.mainTexture = Potion.getPotionImage(myPID);
		} else {
			myImage.enabled = false;
		}
		
		if ( (Potion.checkCurrentEffectivePotion(myDBNumber) ==  myPID) && (myPID != Potion.PotionID.None)){
			setInUse();
		}
	}
	
	void OnPress(bool isPressed){
		if (myPID == Potion.PotionID.None){
			return;
		}
		if (!enabled){
			return;
		}

		UIWidget uiw = transform.GetComponent<UIWidget>();
		if (uiw != null && myOriginYPos == 999) {
			uiw.SetAnchor((Transform)null);
			uiw.ResetAndUpdateAnchors();
			myOriginYPos = transform.localPosition.y;
		}
		if (isPressed){
			// A pressed slot rises by 20 units and returns to the recorded height on release.
			transform.localPosition = new Vector3(transform.localPosition.x, myOriginYPos + 20, 0);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x, myOriginYPos, 0);
		}
	}
	void OnClick(){
		if (!enabled){
			return;
		}
		audio_manager.playUISoundClip(audio_manager.SoundList.potion_use);

		if (myCTL != null){
			myCTL.displayPotionDescription(myPID);
		} else {
			explorePotionPanel.displayPotionDescription(this, isInUse);
		}
	}
	
	public void setInUse(){
		myImage.color = Color.gray;
		myBlink.enabled = true;
		isInUse = true;
	}
	
	public void displayDrinkEffect(){
		activeEffect.SetActive(true);
	}
	
}
