/*
 * Handles a click on the guide's stage button: disables the button so it cannot fire again, plays
 * a sound, grants and equips the dagger rune, then starts the transition to the main menu.
 */
using UnityEngine;
public class gameGuide_stageBtn : MonoBehaviour {

	void OnClick(){
		Debug.Log("click");
		transform.GetComponent<UIButton>().isEnabled = false;
		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);

		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);

		// The dagger rune is set through two setPlayerSkill calls that differ only in their last
		// argument.
		GlobatData.setPlayerSkill(6,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER,1);
		GlobatData.setPlayerSkill(6,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER,2);

		string sName = GlobatData.getSceneName( GlobatData.sceneList.scene_MainMenu );
		GlobatData.setLevelTranslation(0f,0.5f,1f,sName);
	}
}
