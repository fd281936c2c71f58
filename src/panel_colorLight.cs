/*
 * Lets only one of six color buttons be held at a time. Pressing a button lights the particle
 * effect in that button's color and reports the button's number to the combat controller.
 * Releasing it stops the effect and reports 0.
 */
using UnityEngine;

/// <summary>
/// Panel_color light.
/// </summary>
public class panel_colorLight : MonoBehaviour {
	public ParticleSystem effectLight;
	/// <summary>
	/// Indexed by button number minus one, so buttons are numbered 1 to 6.
	/// </summary>
	private Color32[] godColorArray;
	private int currentPresBtn=0;
	private sceneCtl_combat controlScript;


	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		godColorArray = new Color32[6];
		godColorArray [0] = new Color32 (255, 69, 69, 255);
		godColorArray [1] = new Color32 (100, 255, 69, 255);
		godColorArray [2] = new Color32 (192, 60, 255, 255);
		godColorArray [3] = new Color32 (164, 164, 164, 255);
		godColorArray [4] = new Color32 (255, 255, 69, 255);
		godColorArray [5] = new Color32 (69, 255, 255, 255);
	}

	public void pressColorBtn(int colorNum)
	{
		// 0 means no button is held; a second button pressed while one is held is ignored.
		if (currentPresBtn!=0) {return;}
		currentPresBtn=colorNum;
		effectLight.Stop ();
		effectLight.startColor = godColorArray[colorNum-1];
		Debug.Log("effectLight.startColor = " + effectLight.startColor );
		effectLight.Play ();
		controlScript.setCurrentPressedColor (currentPresBtn);
		audio_manager.playUISoundClip (audio_manager.SoundList.Btn_god);
	}

	public void releaseColorBtn(int colorNum)
	{
		// Only the button that is currently held can release it.
		if (currentPresBtn!=colorNum) {return;}
		currentPresBtn = 0;
		effectLight.Stop ();
		controlScript.setCurrentPressedColor (0);
	}
}
