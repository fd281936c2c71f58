/*
 * Applies the language this button carries and flags the localized font for reset; when a
 * sceneCtl_Logo controller is assigned, it also triggers that controller's IAP warning.
 */
using UnityEngine;

public class btn_setting_languageSelect : MonoBehaviour {

	public string mLanguage;
	public sceneCtl_Logo controller;
	
	// Use this for initialization
	void Start ()
	{
	}

    void OnClick()
    {
		Localization.language = mLanguage;
		GlobatData.setLocalizeLanguage(mLanguage);
		GlobatData.gv().resetLocalizeFont = true;
		
		if(controller != null)
		{
			controller.enableIAPWarningMessage();
		}
	}
}
