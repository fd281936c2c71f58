/*
 * Resets all game data on click and sends the player to another scene; type 0 restarts at the logo
 * scene, and type 1 also seeds a starter state and goes to the main menu.
 */
using UnityEngine;

public class btn_setting_resetData : MonoBehaviour {
	
	// Use this for initialization
	private sceneCtl_Setting controlScript;
	
	// new btn
	public int type;

	void Start ()
	{
	
	}
	
    void OnClick()
    {
		// Any type other than 0 or 1 does nothing.
		if (type == 0)
		{
			audio_manager.stopBGM();
			GlobatData.gv().TEST_FLAG_COMPOSE_SKILL_NOCD = false;
			GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT = false;
			GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY = false;
			GlobatData.gv().TEST_FLAG_FOR_SHOW_DEMO = false;
			// The test flags are cleared before the data reset, so none of them carries into the
			// fresh game.
			GlobatData.gameDataInit(true);
            GlobatData.gv().demoType = 0;


            string levelName = GlobatData.getSceneName(GlobatData.sceneList.scene_Logo);
            GlobatData.setLevelTranslation(0, 0.5f, 1.0f, levelName);
		}
		else if (type == 1)
		{
            audio_manager.stopBGM();
            GlobatData.gv().TEST_FLAG_COMPOSE_SKILL_NOCD = false;
            GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT = false;
            GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY = false;
            GlobatData.gv().TEST_FLAG_FOR_SHOW_DEMO = false;
            GlobatData.gameDataInit(true);
            GlobatData.gv().demoType = 0;

			// guide
			GlobatData.SetGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY);
			
			// give attack rune
			GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
            // Starter kit after the reset: the dagger rune is given and assigned with
            // setPlayerSkill twice, then gold and level are set to 300 and 1.
            GlobatData.setPlayerSkill(6, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, 1);
            GlobatData.setPlayerSkill(6, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, 2);
            GlobatData.setGold(300);
            GlobatData.setPlayerLV(1);

            string levelName = GlobatData.getSceneName(GlobatData.sceneList.scene_MainMenu);
            GlobatData.setLevelTranslation(0, 0.5f, 1.0f, levelName);
		}
	}
}
