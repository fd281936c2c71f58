/*
 * Runs a dialogue panel with four choice buttons and paged messages. setupDisplay must come first:
 * it stores button texts, four localization key prefixes, the page count and callbacks, and hides
 * both next and close. The first pressSelection from a talkEventSelection locks the other buttons,
 * calls cbFunction and shows the chosen branch's current page. pressNextBtn then advances until
 * the last page, where setMsgDisplay swaps the next button for close. gSelect holds the choice, 0
 * meaning none, and enableSelectBtn resets it. Coroutines toggle label fades and swap text halfway
 * through.
 */
using UnityEngine;
using System.Collections;

public class talkEventPanel : MonoBehaviour {

    /// <summary>
    /// One key prefix per choice, indexed by selection minus 1.
    /// </summary>
    private string[] gMsgKey = new string[4];
    private bool fShowNextBtn = true;

    private bool fNotSetMessage;

    public UILabel label_message;
    public talkEventSelection[] btnList;    // 4 selections
    public GameObject nextBtn;
    public GameObject closeBtn;
    public UIButton chooseBtn01;
    public UIButton chooseBtn02;
    public UIButton chooseBtn03;
    public UIButton chooseBtn04;

    public UILabel[] btnLabelList;
    public TweenAlpha[] labelFadeList;
    public TweenAlpha messageFade;
    
    public delegate void OnChooseOption(int selectNumber);
    public OnChooseOption cbFunction;

    public delegate void OnFinishTalk(int selectNumber);
    public OnFinishTalk cbFinishFunction;

    public delegate void OnSpecificPage(int selectNumber);
    public OnSpecificPage cbSpecificPageFunction;

    /// <summary>
    /// 0 means no choice yet; pressSelection ignores presses until it returns to 0.
    /// </summary>
    public int gSelect;
    private int gCurrentPage;
    private int gTotalPage;
    /// <summary>
    /// Pages start at 1, so the default 0 never fires cbSpecificPageFunction.
    /// </summary>
    private int gSpecificPageForCB;

    public void setupDisplay(string btn01Text, string btn02Text, string btn03Text, string btn04Text,
        string messageKey01, string messageKey02, string messageKey03, string messageKey04, 
        string startMessage, int totalPage, OnChooseOption cb, OnFinishTalk cbFinish, OnSpecificPage cbPage = null, int cbPageNumber = 0, bool notSetMessage = false) {

        fNotSetMessage = notSetMessage;
        // Pages are 1-based; pressSelection shows whichever page is current.
        gCurrentPage = 1;
        gTotalPage = totalPage;
        btnList[0].label_msg.text = btn01Text;     //setup btn name
        btnList[1].label_msg.text = btn02Text;
        btnList[2].label_msg.text = btn03Text;
        btnList[3].label_msg.text = btn04Text;
        
        gMsgKey[0] = messageKey01;
        gMsgKey[1] = messageKey02;
        gMsgKey[2] = messageKey03;
        gMsgKey[3] = messageKey04;

        nextBtn.SetActive(false);
        closeBtn.SetActive(false);

        label_message.text = startMessage;
        cbFunction = cb;
        cbFinishFunction = cbFinish;
        cbSpecificPageFunction = cbPage;
        gSpecificPageForCB = cbPageNumber;
    }

    public void setDisplayNextBtn(bool display) {
        fShowNextBtn = display;
    }

    public void pressSelection(int selectNumber) {
        if (gSelect != 0)
            return;

        foreach (talkEventSelection eachBtn in btnList) {
            if (eachBtn.myBtnNumber != selectNumber)
                eachBtn.GetComponent<UIButton>().isEnabled = false;

            eachBtn.enabled = false;        //These button donot used mouse over or mouse out effect.
        }

        if (cbFunction != null)
            cbFunction(selectNumber);

        // Set after cbFunction runs, so the callback still reads gSelect as 0.
        gSelect = selectNumber;

        setMsgDisplay(gCurrentPage, gSelect);   //update message
    }

    public void pressNextBtn() {
        // Stays on the last page; extra presses change nothing.
        if (gCurrentPage >= gTotalPage) return;
        gCurrentPage++;

        setMsgDisplay(gCurrentPage, gSelect);   //update message
    }

    public void destoryPanelDelay() {
        // The finish callback and fade-out run 3 seconds later.
        Invoke("destoryPanel", 3);
    }

    public void destoryPanel() {
        if (cbFinishFunction != null)
            cbFinishFunction(gSelect);

        GetComponent<TweenAlpha>().PlayReverse();
        // The object is destroyed after a fixed 0.5 s, letting the reversed fade play.
        DestroyObject(transform.gameObject, 0.5f);
    }

    public void setMessage(string s, float delayTime) {
        StartCoroutine(dosetMessage(s, delayTime));
    }

    IEnumerator dosetMessage(string s, float delayTime) {
        yield return new WaitForSeconds(delayTime);

        messageFade.Toggle();

        // The text changes halfway through the toggled fade.
        yield return new WaitForSeconds(messageFade.duration / 2);

        label_message.text = s;
    }

    private void setMsgDisplay(int page, int selection) {
        //Set Page
        if (!fNotSetMessage)
        {
            // The key is the prefix plus a two-digit page, for example prefix "talkA" and page 3
            // give "talkA03".
            label_message.text = Localization.Get(gMsgKey[selection - 1] + page.ToString("D2"));
        }


        // When fShowNextBtn is false, neither button is touched and the caller controls them.
        if (page >= gTotalPage && fShowNextBtn)
        {
            nextBtn.SetActive(false);


                closeBtn.SetActive(true);
        }
        else if (fShowNextBtn)
        {
            nextBtn.SetActive(true);
            closeBtn.SetActive(false);
        }

        //easy callback
        if (page == gSpecificPageForCB && cbSpecificPageFunction != null)
            cbSpecificPageFunction(gSelect);
    }

    public void disableSelectBtnDelay(float delayTime) {
        Invoke("disableSelectBtn", delayTime);
    }

    public void enableSelectBtnDelay(float delayTime) {
        Invoke("enableSelectBtn", delayTime);
    }

    private void disableSelectBtn() {
        chooseBtn01.isEnabled = false;
        chooseBtn02.isEnabled = false;
        chooseBtn03.isEnabled = false;
        chooseBtn04.isEnabled = false;
    }

    private void enableSelectBtn() {
        // Clearing gSelect lets pressSelection accept a new choice.
        gSelect = 0;
        chooseBtn01.isEnabled = true;
        chooseBtn02.isEnabled = true;
        chooseBtn03.isEnabled = true;
        chooseBtn04.isEnabled = true;
    }

    public void setLabelHighlight(int labelNum) {
        // labelNum is 1-based, matching the button numbers.
        btnLabelList[labelNum - 1].color = Color.red;
    }

    public void setLabelNormal(int labelNum) {
        btnLabelList[labelNum - 1].color = Color.black;
    }

    public void setLabelTransparent(int labelNum) {
        btnLabelList[labelNum - 1].color = new Color(0, 0, 0, 0);
    }

    public void updateBtnOption(int btnNumber, string s, float delayTime) {
        StartCoroutine(doUpdateBtnOption(btnNumber, s, delayTime));
    }

    IEnumerator doUpdateBtnOption(int btnNumber, string s, float delayTime) {
        yield return new WaitForSeconds(delayTime);
        labelFadeList[btnNumber - 1].Toggle();
        yield return new WaitForSeconds(labelFadeList[btnNumber - 1].duration / 2);
        btnLabelList[btnNumber - 1].text = s;
        // The new text is left fully transparent until setLabelNormal or setLabelHighlight gives
        // it a color.
        setLabelTransparent(btnNumber);
    }

}
