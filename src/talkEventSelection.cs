/*
 * Forwards a click to its panel's pressSelection with myBtnNumber, doing nothing without a panel.
 */
using UnityEngine;

public class talkEventSelection : MonoBehaviour {
    
    public UILabel label_msg;
    public int myBtnNumber;
    public talkEventPanel ctlPanel;

    void OnClick() {
        if (ctlPanel != null)
            ctlPanel.pressSelection(myBtnNumber);
    }

}
