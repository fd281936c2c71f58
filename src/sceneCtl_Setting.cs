/*
 * Drives the settings screen: it shows the music and sound toggles from saved state, enables or
 * hides the setting buttons as a group when panels open, and links out to social pages and a web
 * view. The Facebook share runs as a callback chain: InviteFBFriend blocks input with fbBlockLayer
 * and initializes the SDK once. It then logs in if needed and posts a feed story, and
 * appRequestCallback rewards the first successful share and removes the block. The play-games
 * button either authenticates or opens a logout confirmation.
 */
using UnityEngine;
using System.Collections.Generic;

// MiniJSON Serialization
using Facebook.MiniJSON;

public class sceneCtl_Setting : MonoBehaviour
{
    public GameObject btn_musicOn;
    public GameObject btn_musicOff;
    public GameObject btn_soundOn;
    public GameObject btn_soundOff;    

    public GameObject btn_mail;
    public GameObject btn_language;
    public GameObject btn_credit;
    public GameObject btn_return;
    public GameObject btn_resetData;
    
    public GameObject btn_bar;
    public GameObject btn_rate;
    public GameObject btn_monsterCollect;
    public GameObject btn_worldStory;
    public TweenAlpha btn_panel01;

    public GameObject fbBlockLayer;

	public GameObject btn_leaderboard;

	public GameObject btn_bahamut;
	public GameObject btnsub_bahamut;
	public GameObject btnsub_twitter;
	public TweenAlpha googlePlayGamePanel;
	public GameObject askLogoutWindow, logoutOKWindow;

	public GameObject googlePlayGameBtn;

	private UniWebView _webView;
    // Use this for initialization
	void Awake ()
	{
        // Runs in Awake so the correct music and sound buttons are active before any Start runs.
        updateMusicSoundBtn();
	}
	
	// Use this for initialization
	void Start ()
	{
		
		// The Language_CT locale shows btnsub_bahamut; every other locale shows btnsub_twitter.
		if (GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CT)
		{
			btnsub_bahamut.SetActive(true);
		}
		else
		{
			btnsub_twitter.SetActive(true);
		}
		if (GlobatData.gv().isBeenTransfer)
		{
			// Picks one of several transfer messages by appending rndValue(1, 3) to the key and
			// starts displayMessageDialogDelay with it. It then clears isBeenTransfer so the
			// message appears only once.
			StartCoroutine(GlobatData.displayMessageDialogDelay(Localization.Get("UI_DialogMsg_Transfer0" + GlobatData.rndValue(1, 3).ToString()), 1.0f));
			GlobatData.gv().isBeenTransfer = false;
		}

		googlePlayGameBtn.SetActive(true);
    }
	
    void pressResetDataBtn(bool sw)
    {
        disableAllBtn(sw);
    }

    /// <summary>
    /// Despite the name, sw true enables the buttons and false disables them. btn_bar, rate, story,
    /// collection and leaderboard stay visible through UIButton.isEnabled, while mail, credit,
    /// return, reset and btn_bahamut are shown or hidden with SetActive.
    /// </summary>
    public void disableAllBtn(bool sw)
    {
        btn_bar.GetComponent<UIButton>().isEnabled = sw; // BOOL
        btn_resetData.SetActive(sw); // BOOL
        btn_rate.GetComponent<UIButton>().isEnabled = sw; // BOOL

        btn_worldStory.GetComponent<UIButton>().isEnabled = sw; // BOOL
        btn_monsterCollect.GetComponent<UIButton>().isEnabled = sw; // BOOL

        btn_mail.SetActive(sw); // BOOL
        btn_credit.SetActive(sw); // BOOL
        btn_return.SetActive(sw); // BOOL
        
        btn_leaderboard.GetComponent<UIButton>().isEnabled = sw; // BOOL
        btn_bahamut.SetActive(sw);
    }

    public void disableLanguageBtn(bool sw)
	{
		btn_language.SetActive(sw);
    }

    public void displayTypeButton()
    {
        GlobatData.displayMonsterCollect();
    }

	/// <summary>
	/// Touches only the five UIButton-based buttons, leaving the SetActive ones as they are.
	/// </summary>
	void switchMainBtn (bool sw)
	{
		btn_leaderboard.GetComponent<UIButton>().isEnabled = sw; // BOOL
        btn_bar.GetComponent<UIButton>().isEnabled = sw; // BOOL
        btn_rate.GetComponent<UIButton>().isEnabled = sw; // BOOL
        btn_monsterCollect.GetComponent<UIButton>().isEnabled = sw; // BOOL
        btn_worldStory.GetComponent<UIButton>().isEnabled = sw; // BOOL
	}
    
    public void displayWSTypeButton()
    {
        GlobatData.displayWorldStoryList();
    }

    // FB INVITE FRIEND

    public void InviteFBFriend()
    {
        // event system use
        enabled = false;

        // fbBlockLayer covers the screen until a failure branch or appRequestCallback hides it.
        fbBlockLayer.SetActive(true);
        // 初始化函式
        if (!GlobatData.gv().FBInitDone)
        {
            // FBInitDone keeps FB.Init from running twice; on later presses SetInit is called
            // directly.
            FB.Init(SetInit, OnHideUnity);
        }
        else
        {
            SetInit();
        }

    }

    void SetInit()
    {
        print("SetInit");
        GlobatData.gv().FBInitDone = true;

        // Turns the component back on after InviteFBFriend switched it off.
        enabled = true;

        // 如果登入過FB 執行登入FB 
        if (FB.IsLoggedIn)
        {
            print("Already logged in");
            OnLoggedIn();//執行登入成功後的動作
        }
        else
        {
            // 如果沒登入過FB 執行重新登入FB
            FB.Login("email,publish_actions", LoginCallback);
        }

    }

    // program goes to background and comes back won't block
    void OnHideUnity(bool isGameShown)
    {
        print("OnHideUnity");

        // While the SDK hides the game, timeScale 0 pauses it and the block layer stays up;
        // showing the game again restores timeScale 1 and removes the layer.
        if (!isGameShown)
        {
            print("FB lock");
            Time.timeScale = 0;

            fbBlockLayer.SetActive(true);
        }
        else
        {
            print("FB unlock");
            Time.timeScale = 1;
            fbBlockLayer.SetActive(false);
        }
    }


    // 重新登入FB後的LOG
    void LoginCallback(FBResult result)
    {
        print("LoginCallback");

        if (result != null)
        {
            // The block layer comes down if is_logged_in is false, or if the text is not a JSON
            // object or lacks that key; a null result skips this check.
            var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;

            object obj = 0;
            if (dict != null && dict.TryGetValue("is_logged_in", out obj))
            {
                bool isLoggedIn = (bool)obj;
                if (!isLoggedIn)
                {
                    print("Login fail");
                    fbBlockLayer.SetActive(false);
                }
            }
            else
            {
                print("Login result invalid");
                fbBlockLayer.SetActive(false);
            }
        }

        // FB.IsLoggedIn decides the final step regardless of the parsed text, so a successful
        // login continues into OnLoggedIn and the feed post.
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
        }
        else
        {
            fbBlockLayer.SetActive(false);
        }
    }
    
	void OnLoggedIn()
    {
        print("Logged in. ID: " + FB.UserId);

        // Re-raises the block layer so it covers the feed dialog until appRequestCallback removes
        // it.
        fbBlockLayer.SetActive(true);

        onBragClicked();
    }

    // go to challenge button listern
    void onChallengeClicked()
    {
        FB.AppRequest(
            "test invite",				// message
            null,						// recipients
            null,						// filters
            null,						// excludeIds
            null,						// maxRecipients
            string.Empty,				// data
            string.Empty,				// title
            appRequestCallback			// callback
            );
    }

    void appRequestCallback(FBResult result)
    {
        print("appRequestCallback");

        if (result != null)
        {
            var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
            print(result.Text);

            object obj = 0;
            // A null parse or a cancelled key counts as cancelled, and only an id key counts as a
            // sent request; any other reply just drops the layer.
            if (dict == null || dict.TryGetValue("cancelled", out obj))
            {
                print("Request cancelled");
            }
            else if (dict.TryGetValue("id", out obj))
            {
                // The OPTION_GUIDE_FB_SHARE_DIAMOND bit makes the 3-gem reward one-time: the first
                // successful share sets it and adds the gems, and later shares only show thanks.
                if (GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_FB_SHARE_DIAMOND))
                {
                    GlobatData.displayCenterMessageDialog(Localization.Get("UI_FBShareThank"));
                }
                else
                {
                    GlobatData.displayCenterMessageDialog(Localization.Get("UI_FBShareDiamond"));

                    GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_FB_SHARE_DIAMOND);
                    GlobatData.addGem(3);
                }

                print("Request sent");
            }
        }

        // Runs on every path, null result included, so the block layer always ends hidden.
        fbBlockLayer.SetActive(false);
    }

    void onBragClicked()
    { 
        // The feed post uses the localized APP_NAME as subject, caption and description, and
        // shares appRequestCallback with the app-request flow.
        string desStr = Localization.Get("APP_NAME");

        FB.Feed(
            string.Empty,
            "https://store.example/app",
            Localization.Get("APP_NAME"),//subject
            Localization.Get("APP_NAME"),//caption
            desStr,//description
            "https://files.example/app_icon.png",
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            null,
            appRequestCallback
            );
    }


    public void rateGame()
    {
        GlobatData.rateGame();
    }
	
    public void melvivioFB()
    {
        // Language_CT and Language_CS open one page, and every other locale opens the other.
        if (GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CT ||
            GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CS)
        {
            Application.OpenURL ("https://social.example/studio");
        }
        else
        {
            Application.OpenURL ("https://social.example/game");
        }
    }

    public void twitterLink()
    {
		Application.OpenURL ("https://social.example/studio-news");        
    }

    public void bahamutLink()
    {
		// Reuses the UniWebView already on this object. OnLoadComplete is subscribed only when the
		// component is first added, so repeated presses don't stack handlers.
		_webView = GetComponent<UniWebView>();
		if(_webView == null) {
			_webView = gameObject.AddComponent<UniWebView>();
			_webView.OnLoadComplete += OnLoadComplete;
		}
		// The locale picks the forum page the same way as in melvivioFB.
		if (GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CT || GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CS)
		{
			_webView.url = "http://forum.gamer.com.tw/A.php?bsn=25612";
		}
		else
		{
			_webView.url = "http://forums.toucharcade.com/showthread.php?t=276065";
		}
		_webView.Load();
		_webView.Show();
		_webView.ShowToolBar(true);
    }
	
	/// <summary>
	/// Only failed loads are acted on, by logging the error message.
	/// </summary>
	void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {
		if(success) {
		} else {
			Debug.Log("Something wrong in webview loading: " + errorMessage);
		}
	}

    public void updateMusicSoundBtn()
    {
        // Only activates the button for the saved state; it never hides the opposite one.
        if (GlobatData.GetMusicOnOff())
        {
            btn_musicOn.SetActive(true);
        }
        else
        {
            btn_musicOff.SetActive(true);
        }

        if (GlobatData.GetSoundOnOff())
        {
            btn_soundOn.SetActive(true);
        }
        else
        {
            btn_soundOff.SetActive(true);
        }
    }

    public void musicOff()
    {
        // Stops the current track before saving the off state.
        audio_manager.stopBGM();
        Debug.Log("musicOff");
        btn_musicOn.SetActive(false);
        btn_musicOff.SetActive(true);
        GlobatData.SetMusicOnOff(false);
    }
    public void musicOn()
    {
        Debug.Log("musicOn");
        btn_musicOn.SetActive(true);
        btn_musicOff.SetActive(false);
        GlobatData.SetMusicOnOff(true);
        // Restarts playback with the main-menu track, whatever music was playing before it was
        // turned off.
        audio_manager.playBGM(audio_manager.BGMList.BGM_MAIN_MENU);
    }
    public void soundOff()
    {
        Debug.Log("soundOff");
        btn_soundOn.SetActive(false);
        btn_soundOff.SetActive(true);
        GlobatData.SetSoundOnOff(false);
    }

    public void soundOn()
    {
        Debug.Log("soundOn");
        btn_soundOn.SetActive(true);
        btn_soundOff.SetActive(false);
        GlobatData.SetSoundOnOff(true);
    }

    public void stopBGMAfterReset()
    {
        audio_manager.stopBGM();
    }

    public void showPresentCodeUI()
    {
        GlobatData.displayPresentCodeUI();
    }

	public void pressGooglePlayGameButton()
	{
		// Once gGCIsInit is set, the button opens the panel at its logout question; before that,
		// it starts authentication instead.
		if (GlobatData.gv().gGCIsInit)
		{
			googlePlayGamePanel.PlayForward();
			askLogoutWindow.SetActive(true);
			logoutOKWindow.SetActive(false);
		}
		else
		{
			GameCenter.gc_Authenticate();
		}
	}

	public void pressLogoutBtn()
	{
		// Swaps the question window for the confirmation after requesting the logout.
		GameCenter.gc_Logout();
		askLogoutWindow.SetActive(false);
		logoutOKWindow.SetActive(true);
	}
}
