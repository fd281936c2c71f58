/*
 * An icon in the rune summary grid. setDisplayIcon assigns a rune and checks
 * controller.inUsedRuneArray. A rune held by another slot gets the pressed image and the in-use
 * label and then ignores presses and clicks. Otherwise the icon decides whether its pressed image
 * is the cool-down or the pressed art. A click on this same icon while its rune is selected clears
 * the selection. Any other click selects the rune, swaps the OK and rune-list buttons, and shows
 * the enhance buttons only for runes outside the recovery and no-enhance groups. All selection
 * state lives on controller and controller.sceneController.
 */
using UnityEngine;

public class pressRuneSumBtn : MonoBehaviour {

	public Texture2D normalImage;
    public Texture2D pressedImage;
    public UITexture myIcon;
    public runeSummaryController controller;
    public Rune.RuneGameList myRuneID;
    public GameObject inUsedLabel;
    /// <summary>
    /// Set only by setDisplayIcon and cleared at the start of each call.
    /// </summary>
    private bool myRIDIsInUsed = false;

    /// <summary>
    /// When false, the pressed image comes from the pressed art; when true, it comes from the
    /// cool-down art.
    /// </summary>
    private bool tempSelected = true;

	// Use this for initialization
	void Start () {
	
	}

    void OnPress(bool isPressed)
    {
        if(myRIDIsInUsed)
            return;
        
        UITexture btnTexture = transform.FindChild("btnTexture").GetComponent<UITexture>();
        if (btnTexture.enabled == true)
        {
            if (isPressed)
            {
                btnTexture.mainTexture = (Texture)pressedImage;
            }
            else
            {
                btnTexture.mainTexture = (Texture)normalImage;
            }
        } else {
        	if (isPressed)
            {
                this.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
            }
            else
            {
                this.transform.localScale = new Vector3(1,1,1);
            }
        }
    }
	void OnClick()
    {
        if(myRIDIsInUsed)
            return;
        
        // Deselecting needs both conditions: this is the controller's current button and the
        // scene's rune is still this one.
        if(controller.currentSelectedBtn == this && controller.sceneController.selectedRune == myRuneID)
        {
            controller.skillDescriptionUI.setDisplayDetail(null);
            // The rune leaves the in-use list as well as the selection, so later setDisplayIcon
            // calls stop treating it as taken.
            controller.inUsedRuneArray.Remove(myRuneID);
            unSelectMe();
            controller.currentSelectedBtn = null;
            controller.sceneController.selectedRune = Rune.RuneGameList.RUNE_GEM_NONE;
            controller.btn_OK.SetActive(true);
            controller.btn_RuneList.SetActive(false);
            controller.enhanceBtn.transform.parent.gameObject.SetActive(false);
            controller.enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            controller.skillDescriptionUI.setDisplayDetail(this);
            // Uses the pressedImage that setDisplayIcon or HighlightMe last loaded.
            myIcon.mainTexture = (Texture)pressedImage;
            controller.sceneController.selectedRune = myRuneID;
            controller.btn_OK.SetActive(false);
            controller.btn_RuneList.SetActive(true);
            if (!Rune.runeIsRecoveryGroup(myRuneID) && !Rune.runeIsNoEnhanceGroup(myRuneID)) {
                controller.enhanceBtn.transform.parent.gameObject.SetActive(true);
                controller.enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(true);
            } else {
                controller.enhanceBtn.transform.parent.gameObject.SetActive(false);
                controller.enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(false);
            }
        }
        
    }


    public void unSelectMe()
    {
        myIcon.mainTexture = (Texture)normalImage;
    }
    /// <summary>
    /// Always loads the pressed art, replacing any cool-down image that setDisplayIcon chose.
    /// </summary>
    public void HighlightMe()
    {
    	string ImageFile = GlobatData.getRunePressedImage(myRuneID);
    	pressedImage = (Texture2D)Resources.Load(ImageFile, typeof(Texture2D));
        myIcon.mainTexture = (Texture)pressedImage;
    }

    public void setDisplayIcon(Rune.RuneGameList rID)
    {
        // Flags are reset so nothing from a rune shown earlier in this icon carries over.
        myRIDIsInUsed = false;
        tempSelected = true;
        myRuneID = rID;
        string ImageFile = GlobatData.getRuneImage(rID);
        
    	normalImage = (Texture2D)Resources.Load(ImageFile, typeof(Texture2D));
        
        GlobatData.DEBUG_LOG("rID = " + rID + ", selectedRune = " + controller.sceneController.selectedRune);
        GlobatData.DEBUG_LOG("rID = " + rID + ", skillRune = " + 
            GlobatData.getPlayerSkill(controller.sceneController.selectedBtn));

        // Example: slot 1 holds A and slot 2, being edited, holds B, so the in-use list contains
        // only A. Icon A matches an entry, is not the selection, and is not slot 2's rune, so it
        // is marked in use. Icon B is not in the list, but the else-if branch matches B against
        // slot 2's rune, so tempSelected becomes false. With an empty list the loop never runs and
        // tempSelected stays true.
        for(int i=0;i<controller.inUsedRuneArray.Count;++i)
        {
            Rune.RuneGameList tempRuneID = (Rune.RuneGameList)controller.inUsedRuneArray[i];
            
            if(rID == tempRuneID
               && rID !=  controller.sceneController.selectedRune) //此rune已被使用
            {
                if(rID != GlobatData.getPlayerSkill(controller.sceneController.selectedBtn))
                {
                    GlobatData.DEBUG_LOG("[1]");
                    myRIDIsInUsed = true;
                }
                else
                {
                    tempSelected = false;
                    GlobatData.DEBUG_LOG("[2]");
                }
            }
            else if(rID ==  GlobatData.getPlayerSkill(controller.sceneController.selectedBtn))
            {
                GlobatData.DEBUG_LOG("[3]");
                tempSelected = false;
            }
            else{
                GlobatData.DEBUG_LOG("[4]");
            }
        }
        
        
        // normalImage is also replaced, so the icon looks pressed in both states. OnPress and
        // OnClick return early for it.
        if(myRIDIsInUsed) //此rune已被使用
        {        	
            ImageFile = GlobatData.getRunePressedImage(rID);
            pressedImage = (Texture2D)Resources.Load(ImageFile, typeof(Texture2D));
            normalImage = pressedImage;
            myIcon.mainTexture = (Texture)pressedImage;
            inUsedLabel.SetActive(true);
        }
        else if(rID == controller.sceneController.selectedRune)
        {
            if(tempSelected)
                ImageFile = GlobatData.getRuneCoolDownImage(rID);
            else
                ImageFile = GlobatData.getRunePressedImage(rID);
            pressedImage = (Texture2D)Resources.Load(ImageFile, typeof(Texture2D));
            controller.skillDescriptionUI.setDisplayDetail(this);
            myIcon.mainTexture = (Texture)pressedImage;
            inUsedLabel.SetActive(false);
        }
        else
        {
            if(tempSelected)
                ImageFile = GlobatData.getRuneCoolDownImage(rID);
            else
                ImageFile = GlobatData.getRunePressedImage(rID);
            pressedImage = (Texture2D)Resources.Load(ImageFile, typeof(Texture2D));
            // Other icons show their normal image but keep the pressed image ready for a later
            // click.
            myIcon.mainTexture = (Texture)normalImage;
            inUsedLabel.SetActive(false);
        }
    }


}
