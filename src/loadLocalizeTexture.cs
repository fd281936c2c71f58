/*
 * Sets the title texture from the localized Language string at Awake. Either Chinese variant gets
 * texture_CT, Russian gets texture_Russia, and anything else gets English. Then the title music
 * starts.
 */
using UnityEngine;

public class loadLocalizeTexture : MonoBehaviour {

	public Texture2D	texture_CT;
	public Texture2D	texture_EN;
	public Texture2D	texture_Russia;

	void Awake () {

		string ct		= Localization.Get ("Language");

		if (ct.Equals ("繁中") || ct.Equals ("简中")) {

			transform.GetComponent<UITexture>().mainTexture		= texture_CT;
		}
		else if (ct.Equals ("Русский")) {
			
			transform.GetComponent<UITexture>().mainTexture		= texture_Russia;
		}
		else {
			
			transform.GetComponent<UITexture>().mainTexture		= texture_EN;
		}

		audio_manager.playBGM (audio_manager.BGMList.BGM_GAME_TITLE);
	}

	void Start () {
	}
}
