/*
 * Handles clicks in two stages. The first click plays a paper sound, hides the hint and fades in
 * the stage button. A later click grants and equips the dagger rune and starts the main menu
 * transition; doTransfer lets that second stage run only once, so further clicks do nothing.
 */
using UnityEngine;

public class stageSelectLayer : MonoBehaviour {

	public GameObject label_hint;
	public TweenAlpha btn_stage;

	private bool doOnce;
	private bool doTransfer;

	void OnClick(){

		if(doOnce){
			if(doTransfer) return;

			doTransfer = true;	

			audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
			
			GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
			
			GlobatData.setPlayerSkill(6,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER,1);
			GlobatData.setPlayerSkill(6,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER,2);

			string sName = GlobatData.getSceneName( GlobatData.sceneList.scene_MainMenu );
			GlobatData.setLevelTranslation(0f,0.5f,1f,sName);
		}else{

			audio_manager.playUISoundClip(audio_manager.SoundList.UI_paper_short);

			doOnce = true;
			label_hint.SetActive(false);
			btn_stage.PlayForward();
		}
	}
}
