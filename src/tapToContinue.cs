/*
 * Shows a tap overlay: enableTapAfter activates it with taps ignored and the message hidden, then
 * after the delay enableTap allows taps and shows the message. A tap then calls tapScreen and
 * hides the object.
 */
using UnityEngine;

public class tapToContinue : MonoBehaviour {

    public TapScreen tapScreen;
    public GameObject messageLabel;
    private bool enableTapFlg = false;
    public delegate void TapScreen();

    void Start() {

    }

    void OnClick(){
        if(enableTapFlg)
        {
            if(tapScreen!=null)
                tapScreen();
            gameObject.transform.gameObject.SetActive(false);
        }
    }

    public void enableTapAfter(float seconds)
    {
        enableTapFlg = false;
        // With 0 seconds enableTap is never scheduled, so taps stay ignored.
        if (seconds != 0)
            Invoke("enableTap", seconds);
        messageLabel.SetActive(false);
        gameObject.transform.gameObject.SetActive(true);
    }

    private void enableTap()
    {
        enableTapFlg = true;
        messageLabel.SetActive(true);
    }
}
