/*
 * A skill slot button identified by btnNum. A press scales the button or swaps its texture,
 * depending on whether the child texture is enabled. A click records the slot and the rune
 * currently in it on the controller. If the BIT_08_RUNE_LIST_SUMMARY guide bit is not set, the
 * click opens the scroll list. It marks the runes in the other slots as in use, unlocks the list,
 * fills it, and shows the type buttons. If the bit is set, the click opens the rune overview panel
 * instead.
 */
using UnityEngine;

public class pressRuneBtn : MonoBehaviour {
	public int btnNum;
    public Camera controlcamera; // sceneCtl_characterSum
    public ListView scrollView;
    
    public Texture2D normalImage;
    public Texture2D pressedImage;
    
    public TweenAlpha panel_scroll;
    public TweenAlpha panel_button;

	private sceneCtl_characterSum controlScript;

    // Use this for initialization
    void Start () {

    	controlScript = controlcamera.GetComponent<sceneCtl_characterSum>();

    }

    void OnPress(bool isPressed)
    {
        UITexture btnTexture = transform.FindChild("btnTexture").GetComponent<UITexture>();
        // With the texture enabled, feedback is an image swap; otherwise the whole button grows to
        // 1.1 scale while held.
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

        controlScript.selectedBtn = (uint)btnNum;
        // The selection starts as the slot's saved rune, which the list icons compare against.
        controlScript.selectedRune = GlobatData.getPlayerSkill((uint)btnNum);

        if (!GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY))
        {
            panel_scroll.PlayForward();
            panel_button.PlayForward();


            // Cleared first so runes marked for an earlier slot do not stay in the list.
            scrollView.clearInUsedRune();

            // Slots are numbered 1 through 6, inclusive. This slot is skipped so its own rune
            // stays selectable, and empty slots are not added.
            for(uint i=1; i<=6;i++)
            {
                Rune.RuneGameList rID = GlobatData.getPlayerSkill(i);
                if(i == btnNum)
                    continue;
                if(rID != Rune.RuneGameList.RUNE_GEM_NONE)
                    scrollView.addInUsedRune(rID);
            }
            // Unlocked before the list is filled, so the type tabs respond while the list is open.
            scrollView.setListViewLock(false);
            scrollView.setDisplayData(Rune.RuneGameList.RUNE_GEM_NONE);
            
            
            controlScript.switchTypeButton(true);
        }
        else
        {
            controlScript.runeOverviewPanel.displayPanel();
        }
    }
}
