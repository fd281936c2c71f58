/*
 * Handles taps on the endless tower background. A tap plays the enter sound, tweens this
 * background out and asks the panel to show stage selection. displayPage tweens it back and, one
 * second later, re-arms taps and shows the description labels.
 */
using UnityEngine;

public class endlessTower_textureBG : MonoBehaviour {
	public panelEndlessTower endlessTowerControlScript;
	bool animateIsPlaying;

	void Start () {		
	}

	void OnClick()
	{
		// Blocks repeated taps until enableMySelf clears the flag.
		if (animateIsPlaying) 
		{
			return;
		}
		audio_manager.playUISoundClip (audio_manager.SoundList.endlessTowerEnter);
		displayStageBtn ();
	}
	public void displayStageBtn()
	{
		transform.GetComponent<TweenScale> ().PlayForward ();
		transform.GetComponent<TweenAlpha> ().PlayForward ();
		endlessTowerControlScript.displayStageSelectBg ();
		this.enabled = false;		
		animateIsPlaying = true;
	}

	public void displayPage()
	{
		transform.GetComponent<TweenScale> ().PlayReverse ();
		transform.GetComponent<TweenAlpha> ().PlayReverse ();		
		Invoke("enableMySelf", 1.0f);
	}

	void enableMySelf()
	{
		this.enabled = true;
		animateIsPlaying = false;
		endlessTowerControlScript.label_description.SetActive (true);
		endlessTowerControlScript.label_description_bg_layer.SetActive(true);
	}

	private void resumeBGM()
	{
		audio_manager.playBGM (audio_manager.BGMList.BGM_ENDLESS_TOWER);
	}
}
