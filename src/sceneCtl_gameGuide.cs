/*
 * Runs the first-play guide scene as a sequence of steps chosen by currentGuideIndex. Start jumps
 * to step 2 when the first-play guide bit is already set; otherwise it stops the music and fills
 * the opening message and the yes/no prompt. Each nextGuide call performs the current step's UI
 * change and then advances the index. startGide queues the exclamation and monster reveals and a
 * transition into a guided combat. skipGuide sets the guide bit, grants the dagger rune, gold and
 * level, and returns to the main menu.
 */
using UnityEngine;

public class sceneCtl_gameGuide : MonoBehaviour {

	public UILabel label_message;
	public UIPlayTween black_layer;
	public GameObject object_message;
	public TweenAlpha panel_select;
	public UILabel label_select;

	public UISubLabel label_yes_btn;
	public UISubLabel label_no_btn;

	//guide 1 component:
	public Animator exclamationAnimate;
	public GameObject monsterImage;
	public GameObject monsterName;
	public TweenAlpha monsterPlane;
	
	//stage button hint
	public TweenAlpha panel_clickStageHint;

	/// <summary>
	/// Read by nextGuide's switch and incremented after every call, so values past 3 match no case
	/// and do nothing.
	/// </summary>
	private int currentGuideIndex;

	// Use this for initialization
	void Start () {
		//check starting sequeue:
		if(GlobatData.ChkGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY)){
			//jump to guide 3:
			currentGuideIndex = 2;
			label_message.text = Localization.Get("GAME_GUIDE_MSG011");

			// Picks which tween group of the black layer Play runs; step 2 uses group 2 instead.
			black_layer.tweenGroup = 1;
			black_layer.Play(true);

			audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
		}else{
			//start guide 1
			audio_manager.stopBGM();
			audio_manager.playUISoundClip(audio_manager.SoundList.GameGuideStart);

			label_message.text = Localization.Get("GAME_GUIDE_MSG001");
			label_select.text = Localization.Get("GAME_GUIDE_MSG003");

			label_yes_btn.setTextContent(Localization.Get("OPTION_Do"));
			label_no_btn.setTextContent(Localization.Get("OPTION_Donot"));
		}
	}

	public void nextGuide(){
		// From a fresh start, successive calls run steps 0, 1, 2 and 3; after Start jumps to 2,
		// the first call runs step 2 and the next runs step 3.
		switch(currentGuideIndex){
		
		//start movie:
		case 0:	
			//go guide 2
			label_message.text = Localization.Get("GAME_GUIDE_MSG002");

			black_layer.tweenGroup = 1;
			black_layer.Play(true);

			audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
			break;
		//movie complete yes/no prompt:
		case 1: 
			object_message.SetActive(false);
			panel_select.PlayForward();
			break;
		
			//3rd converstion:
		case 2: 
			label_message.text = Localization.Get("GAME_GUIDE_MSG012");

			black_layer.tweenGroup = 2;
			black_layer.Play(true);
			break;
		//guide stage button
		case 3:
			object_message.SetActive(false);
			panel_clickStageHint.PlayForward();
			break;
		}

		currentGuideIndex++;
	}

	public void skipGuide(){


		// The choice buttons' parent objects are hidden, so the prompt cannot be answered again
		// while the transition runs.
		label_select.text = Localization.Get("GAME_GUIDE_MSG008");

		GlobatData.SetGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY);
		label_yes_btn.transform.parent.gameObject.SetActive(false);
		label_no_btn.transform.parent.gameObject.SetActive(false);

		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);

		GlobatData.setPlayerSkill(6,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER,1);
		GlobatData.setPlayerSkill(6,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER,2);

		GlobatData.setGold(300);
		GlobatData.setPlayerLV(1f);

		string sName = GlobatData.getSceneName( GlobatData.sceneList.scene_MainMenu );
		GlobatData.setLevelTranslation(3f,1f,1f,sName);
	}

	/// <summary>
	/// Timeline: exclamation at 1 s, monster at 2.25 s, combat music at 3 s (2.25 + 0.75),
	/// alongside the scene transition whose first argument is 4.
	/// </summary>
	public void startGide(){
		panel_select.PlayReverse();
		Invoke("exclamationJump",1f);
		Invoke("displayMonsterImage",2.25f);

		string sName = GlobatData.getSceneName( GlobatData.sceneList.scene_CombatScreen );

		// The flag lives on the shared GlobatData.gv() object and is set before the transition to
		// the combat scene starts.
		GlobatData.gv().isGuideCombat = true;

		GlobatData.setLevelTranslation(4f,0.5f,0.5f,sName);
	}

	private void exclamationJump(){
		exclamationAnimate.SetTrigger("startJump");
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
		monsterPlane.PlayForward();
	}

	private void displayMonsterImage(){
		
		// Fills the shared combat state: the enemy is the weak rat with its speed overridden to
		// 0.5, and adventure_HP is taken from playerRealHP.
		GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON999_WEAK_RAT,false);
		
		//adjust speed:
		GlobatData.gv().combatEnemy.speed = 0.5f;
		
		//cal enemy hp:
		GlobatData.gv().adventure_HP = GlobatData.playerRealHP();

		monsterImage.SetActive(true);
		monsterName.SetActive(true);
		Invoke("playCombatSound",0.75f);
	}

	private void playCombatSound(){
		audio_manager.randomizeCombatBGM();
		// After randomizeCombatBGM, the normal combat track is fixed to BGM_COMBAT_NORMAL01; the
		// boss branch runs only if either boss flag in the shared state is already set.
		GlobatData.gv().combatBGM_normal = audio_manager.BGMList.BGM_COMBAT_NORMAL01;
		
		if(!GlobatData.gv().isBossFight && !GlobatData.gv().lastCombatIsBoss){
			audio_manager.playUISoundClip(audio_manager.SoundList.explore_combat_normal);
			audio_manager.playCombatNormalBGM();
		}else{
			audio_manager.playCombatBossBGM();
		}
	}
}
