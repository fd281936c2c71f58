/*
 * Runs the logo scene's opening steps. Awake initialises game data if that has not happened yet
 * and sets the player level cap. Start either shows the language picker when the stored language
 * is "Unknown" or fills and shows the IAP warning. The public methods are called from outside to
 * advance the sequence. enableIAPWarningMessage opens the cloud-save prompt when
 * isFromLogoToCloudSaveUI is set and otherwise shows the warning. enableLogo reveals the
 * background, then plays the logo sounds and fade.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class sceneCtl_Logo : MonoBehaviour
{
    public TweenAlpha logo;
    public GameObject label_headphoneContainer;
    public GameObject label_headphone;
    public GameObject logoBG;
    public GameObject label_IAPWarning;
    public GameObject languageSelectPanel;
    public TweenAlpha askLoadCloudSaveWindow;

    /// ///////////////
    //Main functions//
    /// <summary>
    //Setting data or loading level
    /// </summary>
    //
    /////////////////////
    /// 

    void Awake()
    {
        if (GlobatData.gv().gameInitDone == false)
        {
            GlobatData.gameDataInit(false);
        }

        // The cap is 45 plus the bonus level, e.g. a bonus of 5 gives 50, recomputed each time
        // this scene wakes.
        GlobatData.MAX_PLAYER_LEVEL = 45 + (int)GlobatData.getBounsLevel();

        // Cleared here so only Start's language-unknown branch can request the cloud-save prompt.
        GlobatData.gv().isFromLogoToCloudSaveUI = false;

    }

    // Use this for initialization
	void Start ()
	{
	    if (GlobatData.getLocalizeLanguage().Equals("Unknown"))
	    {
            GlobatData.gameDataInit(true);
	        languageSelectPanel.SetActive(true);
	        GlobatData.gv().isFromLogoToCloudSaveUI = true;

            // The demo flag clears the request again, so demo runs skip the prompt.
            if (GlobatData.gv().TEST_FLAG_FOR_SHOW_DEMO)
            {
                GlobatData.gv().isFromLogoToCloudSaveUI = false;
            }
	    }
	    else
	    {
	        label_IAPWarning.GetComponent<UILabel>().text = Localization.Get("UI_MsgIAPWarning");
	        label_headphone.GetComponent<UILabel>().text = Localization.Get("UI_MsgHeadphone");
	        label_IAPWarning.SetActive(true);
	    }
	}

    /// ///////////////
    //Callback functions//
    /// <summary>
    //from call back
    /// </summary>
    //
    /////////////////////
    public void enableIAPWarningMessage()
    {
        if (GlobatData.gv().isFromLogoToCloudSaveUI)
        {
            // ask user to load cloud game save
            askLoadCloudSaveWindow.gameObject.SetActive(true);
            askLoadCloudSaveWindow.PlayForward();
        }
        else
        {
            if (GlobatData.gv().TEST_FLAG_FOR_SHOW_DEMO)
            {
                enableLogo();
            }
            else
            {
                StartCoroutine(enableIAPWarningMessageDelay());
            }
        }
        
    }

    public void skipLoadCloudData()
    {
        GlobatData.gv().isFromLogoToCloudSaveUI = false;
        StartCoroutine(enableIAPWarningMessageDelay());
    }

    IEnumerator enableIAPWarningMessageDelay()
    {
        // Get returns the key itself while no translation is available, so this polls every 0.5 s
        // until the text differs from the key.
        while (Localization.Get("UI_MsgIAPWarning").Equals("UI_MsgIAPWarning"))
        {
            Debug.Log("Localization.language = " + Localization.language);
            yield return new WaitForSeconds(0.5f);
        }

        label_IAPWarning.GetComponent<UILabel>().text = Localization.Get("UI_MsgIAPWarning");
        label_headphone.GetComponent<UILabel>().text = Localization.Get("UI_MsgHeadphone");
        label_IAPWarning.SetActive(true);
    }

    public void enableHeadphoneMessage()
    {
        label_headphoneContainer.SetActive(true);
    }

    public void enableLogo()
    {
        // Invoke calls methods by name string, so renaming them breaks these calls. The background
        // shows at 1 s, the key-hit sound plays at 2 s and the logo appears at 3 s after
        // enableLogo.
        Invoke("enableLogoDelay", 1f);
    }

    void enableLogoDelay()
    {
        logoBG.SetActive(true);

        Invoke("playHitKeySound", 1f);
        Invoke("playAppearSound", 2f);
    }

    void playHitKeySound()
    {
        audio_manager.playUISoundClip(audio_manager.SoundList.Logo_keyHit);
    }

    void playAppearSound()
    {
        audio_manager.playUISoundClip(audio_manager.SoundList.Logo_Appear);
        logo.PlayForward();
    }
}
