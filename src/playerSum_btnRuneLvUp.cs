/*
 * The rune level-up button. It swaps its child texture while pressed, and a click disables every
 * enhancement-panel button. switchEnhancePanelBtn sets each button's enabled state and then asks
 * the controller to redraw the level-up info, so enabling and disabling both trigger a refresh.
 */
using UnityEngine;

public class playerSum_btnRuneLvUp : MonoBehaviour {
	public Texture2D normalImage;
    public Texture2D pressedImage;
    public UIButton[] enhancePanelBtn;
    public sceneCtl_characterSum controlScript;
    
    void OnPress(bool isPressed)
    {
        // The "btnTexture" child is looked up on every press. If it is missing, GetComponent runs
        // on null and throws.
        UITexture btnTexture = transform.FindChild("btnTexture").GetComponent<UITexture>();
       
        if(isPressed)
        {
            btnTexture.mainTexture = (Texture)pressedImage;
        }
        else
        {
            btnTexture.mainTexture = (Texture)normalImage;
        }
    }
    
    void OnClick()
    {
       disableEnhancePanelBtn();
    }
    
    
    
    public void switchEnhancePanelBtn(bool sw)
    {
        foreach(UIButton uibtn in enhancePanelBtn)
        {
            uibtn.isEnabled = sw;
        }
        // Runs after the loop, so the redraw sees the new button states.
        controlScript.setRuneLvUpInfoDisplay();
    }
    
    public void enableEnhancePanelBtn()
    {
        switchEnhancePanelBtn(true);
    }
    public void disableEnhancePanelBtn()
    {
        switchEnhancePanelBtn(false);
    }
}
