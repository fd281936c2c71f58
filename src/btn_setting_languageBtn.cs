/*
 * Opens, closes and applies the language choice on the settings screen, disabling or restoring the
 * other buttons through sceneCtl_Setting.
 */
using UnityEngine;

public class btn_setting_languageBtn : MonoBehaviour {

	bool isDisplayLanguagePanel;
	sceneCtl_Setting controller;

	// Use this for initialization
	void Start ()
	{
		isDisplayLanguagePanel = false;
		controller = GameObject.Find("Camera").GetComponent<sceneCtl_Setting>();
	}

    void OnClick()
	{
        setSelectLanguage(null);
	}

    public void setSelectLanguage(string language)
    {
		if(language != null)
		{
            Localization.language = language;
			controller.disableAllBtn(true);
			isDisplayLanguagePanel = false;
		}
		else
		{
			// Passes the old flag: a closed panel disables the other buttons, and an open one
			// restores them.
			controller.disableAllBtn(isDisplayLanguagePanel);
			isDisplayLanguagePanel = !isDisplayLanguagePanel;
		}
    }
}
