/*
 * Shows a confirmation prompt whose localized text depends on whether the player chose to apply or
 * to reset rune crystal changes, and remembers that choice in mIsReset. pressYesBtn later reads
 * the choice. A reset only redraws the crystal value and percentage displays from controlScript.
 * An apply first calls applyRuneCrystalChange, redraws, and refreshes the info button. Both paths
 * fade the prompt out, so applyBtn or cancelBtn has to run before pressYesBtn.
 */
using UnityEngine;

public class playerSum_ApplyCancelAbilityChange : MonoBehaviour {

	public TweenAlpha panel_Enhance;
	public TweenAlpha panel_Info;
	public sceneCtl_characterSum controlScript;
	public playerSum_btnInfo btn_Info;
	public UILabel mMessage;
  
    /// <summary>
    /// Set only by displayConfirmMessage. It starts false, so a yes press before any prompt takes
    /// the apply path.
    /// </summary>
    private bool mIsReset;
    
    private void displayConfirmMessage(bool isReset)
    {
        mIsReset = isReset;
        if (isReset)
        {
            mMessage.text = Localization.Get("UI_ResetAbility");
        }
        else
        {
            mMessage.text = Localization.Get("UI_ApplyAbility");
        }
        // The prompt fades in through the TweenAlpha on this object, and pressYesBtn plays the
        // same tween in reverse to hide it.
        transform.GetComponent<TweenAlpha>().PlayForward();
    }

    public void pressYesBtn()
    {
        if (mIsReset)
        {
            // The reset path never calls applyRuneCrystalChange; it only redraws the displays from
            // the controller.
            controlScript.setRuneCrystalDisplay();
            controlScript.setRuneCrystalPercentageDisplay();
            transform.GetComponent<TweenAlpha>().PlayReverse();
        }
        else
        {
            controlScript.applyRuneCrystalChange();
            controlScript.setRuneCrystalDisplay();
            controlScript.setRuneCrystalPercentageDisplay();
            // Only the apply path refreshes the info panel, since only it changes the controller's
            // crystal data.
            btn_Info.updateDisplayInfo();
            transform.GetComponent<TweenAlpha>().PlayReverse();
        }
    }
    public void applyBtn()
    {
        displayConfirmMessage(false);
    }
    public void cancelBtn()
    {
        displayConfirmMessage(true);
    }
}
