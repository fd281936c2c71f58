/*
 * Handles the buy-map button, with iapFirstPage choosing the currency. Page 0 needs at least one
 * gem and page 2 at least ten shards; short funds open the purchase dialog, and any other page
 * logs an error. A valid press clears the back button, plays the buy sound, stops music for 16
 * seconds and starts the scroll animation.
 */
using UnityEngine;

public class sl_btn_buyMap : MonoBehaviour {

	public sceneCtl_BuyMap		controlScript;

	void Start () {

	}

	void Update () {

	}

	void OnClick() {

		//check is enought IAP then do the buy map act or else display
		
		if(GlobatData.gv().iapFirstPage == 0
		   && 1 > GlobatData.getGem()) {
			
			GlobatData.displayIAPAskMessageDialog(GlobatData.gv().iapFirstPage);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_small_circle_button);
			
			return;
		}
		else if(GlobatData.gv().iapFirstPage == 2
		        && 10 > GlobatData.getShard()) {

			GlobatData.displayIAPAskMessageDialog(GlobatData.gv().iapFirstPage);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_small_circle_button);

			return;

		} else if (GlobatData.gv().iapFirstPage != 0
		           && GlobatData.gv().iapFirstPage != 2) {

			Debug.LogError ("Buy Map type incorrect: GlobatData.gv ().iapFirstPage = " + GlobatData.gv().iapFirstPage);

			return;
		}
		
		GlobatData.gv().gBackbtnCurrent		= GlobatData.currentBackbtnType.BK_None;
		
		controlScript.playBuyMapSound();	//Need to execute first
		audio_manager.stopBGM();
		
		// Cancelling first makes repeated presses restart the 16-second timer rather than queue
		// several music restarts.
		CancelInvoke("resumeBGM");
		Invoke("resumeBGM", 16.0f);

		controlScript.setScrollAnimateStart ();
	}

	public void resumeBGM() {
		
		audio_manager.playBGM(audio_manager.BGMList.BGM_SHOP_MENU);
	}
}
