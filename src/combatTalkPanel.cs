/*
 * Shows a paged dialogue whose texts are Localization keys built from a prefix and a two-digit
 * page number. On close it fades out and then invokes a callback supplied by the caller.
 */
using UnityEngine;

/// <summary>
/// Combat talk panel.
/// </summary>
public class combatTalkPanel : MonoBehaviour {
	public sceneCtl_combat gameCTL;
	private string stringPrefix=string.Empty;
	public GameObject nextBtn;
	public GameObject closeBtn;
	private int gTotalPageNum=0;
	private int gCurrentPageNum=0;
	public UILabel label_message;
	private bool isClosing=false;

	public delegate void OnChooseOption();
	OnChooseOption cbFunction;
	public void setupDisplay(int page, string prefix, OnChooseOption cbFun, bool playSound)
	{
		gTotalPageNum = page;
		gCurrentPageNum = 0;
		isClosing = false;
		stringPrefix = prefix;
		this.cbFunction = cbFun;
		this.gameObject.SetActive (true);
		this.transform.GetComponent<TweenAlpha> ().PlayForward ();
		if (playSound){
			audio_manager.playUISoundClip (audio_manager.SoundList.combat_talk);
		}
		// The counter starts at 0 and nextPage increments it before reading, so the first page
		// shown is page 1.
		nextPage ();
	}

	public void nextPage()
	{
		gCurrentPageNum++;
		// On the last page the next button is swapped for the close button; a total of 1 or less
		// shows close right away.
		if (gCurrentPageNum >= gTotalPageNum) {
			nextBtn.SetActive(false);
			closeBtn.SetActive(true);
		} else {
			nextBtn.SetActive(true);
			closeBtn.SetActive(false);			
		}
		// With prefix "Talk" on page 3, the key read is "Talk03".
		label_message.text = Localization.Get(stringPrefix+gCurrentPageNum.ToString("D2"));
	}

	public void closePanel()
	{
		// Repeated close presses are ignored while the fade runs.
		if (isClosing) {return;}
		isClosing = true;
		this.transform.GetComponent<TweenAlpha> ().PlayReverse ();
		// Deactivation and the callback wait until the fade has finished, plus 0.1 s.
		Invoke ("closePanelDone" , this.transform.GetComponent<TweenAlpha>().duration+0.1f);
	}

	void closePanelDone()
	{
		this.gameObject.SetActive (false);
		isClosing = true;
		if (cbFunction != null) {
			cbFunction();
		}
	}
}
