/*
 * Keeps the dark cloud active only while both the left and right buttons are held, and reports
 * every change to the controller.
 */
using UnityEngine;

/// <summary>
/// Panel_dark cloud.
/// </summary>
public class panel_darkCloud : MonoBehaviour {
	public sceneCtl_combat gameCTL;
	private bool gBtnLeftIsPressed =false;
	private bool gBtnRightIsPressed =false;
	public ParticleSystem particle_Cloud;
	private bool isCloudActive=false;

	public void pressLeftBtn(bool press){
		gBtnLeftIsPressed = press;
		updatePressStatus ();
	}

	public void pressRightBtn(bool press){
		gBtnRightIsPressed = press;
		updatePressStatus ();
	}

	private void updatePressStatus()
	{
		if (gBtnLeftIsPressed && gBtnRightIsPressed) {
			isCloudActive=true;
			// The sound plays on each update that finds both buttons held, for example when the
			// second button goes down.
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.attack_revengeBlade);
		} else {
			isCloudActive=false;		
		}
		// Called on every press and release, including ones that leave the state unchanged.
		gameCTL.darkCloudSwitch(isCloudActive);
	}



}
