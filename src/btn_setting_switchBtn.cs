/*
 * Applies its enableBtn value to the grouped setting buttons and to the language button, so true
 * restores them and false hides or greys them.
 */
using UnityEngine;

public class btn_setting_switchBtn : MonoBehaviour {

	public bool enableBtn;
	
	sceneCtl_Setting controller;
	
	// Use this for initialization
	void Start () {
		controller = GameObject.Find("Camera").GetComponent<sceneCtl_Setting>();
	}
	
    void OnClick()
	{
		controller.disableAllBtn(enableBtn);
		controller.disableLanguageBtn(enableBtn);
    }
}
