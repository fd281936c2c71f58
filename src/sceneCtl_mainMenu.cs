/*
 * Drives the main menu scene. Awake sets up global game data once, clears the new dungeon and
 * stage indicators, syncs the music and sound buttons and starts the menu music. Start then
 * handles a changed game version, the debug, demo and potion flags, the mission-complete label and
 * a repeating animation on the go label. The toggle methods keep each on/off button pair and the
 * stored setting in step, and back-button handling works through the shared back-button state kept
 * in GlobatData.
 */
using UnityEngine;

public class sceneCtl_mainMenu : MonoBehaviour {

	

	void Awake (){
		//"initializing gameplay data."
		if (!GlobatData.gv().gameInitDone)
		{
			
			// Runs only while gameInitDone is false, so later visits to the menu skip this setup.
			GlobatData.gameDataInit();
			
		}

		GlobatData.gv().newDungeonAppear = 0;
		GlobatData.gv().newStageAppear = 0x00;
		GlobatData.gv().newHiddenStageAppear = GlobatData.HiddenStageValue.NONE_FOUND;
		
		updateMusicSoundBtn();

		audio_manager.playBGM(audio_manager.BGMList.BGM_MAIN_MENU);
	}

   

	// Use this for initialization
	void Start () {
        // check game version
        if (!GlobatData.getCurrentGameVersion().Equals(Localization.Get("VersionNumber")))
        {
            // article add in v1.5
            string tmpString = GlobatData.getCurrentGameVersion();
            // Strips the v prefix so the stored version parses as a number; for example a stored
            // v1.4 becomes 1.4, which is below 1.5, so that travel story entry is removed. The
            // Length check skips strings of one character or none.
            tmpString = tmpString.Replace("v", string.Empty);

            if (tmpString.Length > 1)
            {
                GlobatData.DEBUG_LOG("versionString = " + tmpString);
                // InvariantCulture keeps the dot as the decimal separator whatever the device
                // locale is.
                float curVersion = float.Parse(tmpString, System.Globalization.CultureInfo.InvariantCulture);
                GlobatData.DEBUG_LOG("ver = " + curVersion);
                if (curVersion < 1.5f)
                {
                    GlobatData.deleteStory(WorldStory.WorldStoryID.WS_TRAVEL_057);
                }
            }
            

            
            // Saving the new version here means the history panel shows only on the first launch
            // after a version change.
            GlobatData.setCurrentGameVersion(Localization.Get("VersionNumber"));
            panel_versionHistory.SetActive(true);

			GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_DialogDismiss);
        }

		if (GlobatData.gv().TEST_FLAG_ENABLE_DEBUG_FUNCTION){
			debugBtn.SetActive(true);
			debugPanelObj.SetActive(true);
		}

		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Character);

		GlobatData.gv().isGuideCombat = false;
		if (GlobatData.getGlobalMission().progress == Mission.MissionProgress.MP_COMPLETE)
		{
			label_misionComplete.SetActive(true);
		}
		else
		{
			label_misionComplete.SetActive(false);
		}

		//start gold unlucky label
		InvokeRepeating("goLabelBeight", 5f, 5f);

		if (GlobatData.gv().TEST_FLAG_DEMO_VERSION)
		{
			debugPanel.doDemo();
		}

		//UI controll
		GlobatData.setScreenSize(objForScreenSize.width,objForScreenSize.height);

		if (GlobatData.gv().TEST_FLAG_GIVE_POTION)
		{
			GlobatData.setCurrentPotion(1, Potion.PotionID.EnemySub_L);
			GlobatData.setCurrentPotion(2, Potion.PotionID.EnemySub_S);
		}

	}

	/// <summary>
	/// From the level-transfer or idle state this opens the exit confirmation and moves the state
	/// to confirm-window dismissal; any other state is ignored here.
	/// </summary>
	private void backBtnPressed(){
		GlobatData.DEBUG_LOG("receive backBtnPressed");
		if (GlobatData.chkCurBackBtnType(GlobatData.currentBackbtnType.BK_LevelTransfer)){
			exitConfirmWindow.PlayForward();
			GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss);
		}else if(GlobatData.chkCurBackBtnType(GlobatData.currentBackbtnType.BK_None)){
			GlobatData.gv().gBackbtnCurrent = GlobatData.currentBackbtnType.BK_LevelTransfer;
			exitConfirmWindow.PlayForward();
			GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss);
		}
	}

	// Update is called once per frame
	void Update () {
		// Marks every button label's font as not set, then clears the flag so this runs once per
		// request.
		if (GlobatData.gv().resetLocalizeFont){
			foreach (UISubLabel label in btnLabel){
				label.fontIsSet = false;
			}
			GlobatData.gv().resetLocalizeFont = false;
		}
	}

	public void exitGame(){
		UnityEngine.Application.Quit();
	}
	
	public void addWorldStory(){
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GEOGRAPHY_000);
	}

	public void pressAnyBtn(){
		// disable buttons & play animation.
		float delayTimer = 0.25f;
		// Buttons are disabled before the tweens play; each reverse tween is 0.05 seconds longer
		// than the one before, so the first takes 0.25, the second 0.30 and the third 0.35,
		// staggering their return.
		foreach (GameObject button in mainBtn){
			((UIButton)button.transform.GetComponent<UIButton>()).enabled = false;
			TweenPosition tp = button.GetComponent<TweenPosition>();
			tp.delay = 0;
			tp.duration = delayTimer;
			tp.PlayReverse();
			delayTimer += 0.05f;
		}
	}

	/// <summary>
	/// Invoked every five seconds, first five seconds after Start; restarting both tweens from the
	/// beginning makes each cycle replay in full.
	/// </summary>
	private void goLabelBeight(){
		label_go.Toggle();
		sprite_goAlpha.ResetToBeginning();
		sprite_goPos.ResetToBeginning();
		sprite_goAlpha.PlayForward();
		sprite_goPos.PlayForward();
	}

	/// <summary>
	/// Only switches on the button that matches each stored setting; the other button keeps the
	/// active state it already has.
	/// </summary>
	public void updateMusicSoundBtn(){
		if (GlobatData.GetMusicOnOff()){
			btn_musicOn.SetActive(true);
		}else{
			btn_musicOff.SetActive(true);
		}

		if (GlobatData.GetSoundOnOff()){
			btn_soundOn.SetActive(true);
		}else{
			btn_soundOff.SetActive(true);
		}
	}

	public void musicOff(){
        // Turning music off stops the current track at once, while musicOn restarts the menu track
        // after saving the setting.
        audio_manager.stopBGM();
		GlobatData.DEBUG_LOG("musicOff");
		btn_musicOn.SetActive(false);
		btn_musicOff.SetActive(true);
		GlobatData.SetMusicOnOff(false);
	}
	public void musicOn(){
		GlobatData.DEBUG_LOG("musicOn");
		btn_musicOn.SetActive(true);
		btn_musicOff.SetActive(false);
        GlobatData.SetMusicOnOff(true);
		audio_manager.playBGM(audio_manager.BGMList.BGM_MAIN_MENU);
		
	}
	public void soundOff(){
		GlobatData.DEBUG_LOG("soundOff");
		btn_soundOn.SetActive(false);
		btn_soundOff.SetActive(true);
		// Sound toggles only change the buttons and the stored flag; no clip is started or stopped
		// here.
		GlobatData.SetSoundOnOff(false);
		
	}
	public void soundOn(){
		GlobatData.DEBUG_LOG("soundOn");
		btn_soundOn.SetActive(true);
		btn_soundOff.SetActive(false);
		GlobatData.SetSoundOnOff(true);
		
	}



	#region UI components

	public GameObject[] mainBtn;
	public UISubLabel[] btnLabel;
	public GameObject btn_musicOn;
	public GameObject btn_musicOff;
	public GameObject btn_soundOn;
	public GameObject btn_soundOff;

	public UILabel versionLabel;
	public GameObject label_misionComplete;

	//gold Unlucky label
	public TweenColor label_go;
	public TweenAlpha sprite_goAlpha;
	public TweenPosition sprite_goPos;

	public TweenAlpha exitConfirmWindow;

	public sceneCtl_Debug debugPanel;

	public GameObject crackLabel;
	public GameObject debugBtn;
	public GameObject debugPanelObj;

	public GameObject panel_versionHistory;

	public UIWidget objForScreenSize;
	#endregion
}
