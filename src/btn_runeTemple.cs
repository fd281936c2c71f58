/*
 * On click, unless already selected, deselects the controller's current button, fades in this
 * highlight, stores its number and plays a sound.
 */
using UnityEngine;

public class btn_runeTemple : MonoBehaviour
{
	public TweenAlpha		selectSprite;
	
	public int				myBtnNumber;
	public sceneCtl_runeTemple		controlScript;
	
	void Start () 
	{
	
	}
	
	void OnClick()
	{
		if (controlScript.checkCurrentBtnNumber() != myBtnNumber)
		{
			controlScript.disableCurrentBtn();
			selectSprite.PlayForward();
			controlScript.setCurrentBtnNumber(myBtnNumber);
			
			audio_manager.playUISoundClip(audio_manager.SoundList.Btn_god);
		}
	}
}
