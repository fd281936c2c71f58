/*
 * Runs the two-step raise panel in combat. On start it shows a guide message and sets
 * Time.timeScale to 1. pressNextBtn switches to the raise message, swaps the buttons and picks the
 * combat music. pressCloseBtn fades the panel out, unpauses through the controller and destroys
 * the panel object one second later.
 */
using UnityEngine;

public class combatScreen_RaisePanel : MonoBehaviour {
	
	public GameObject nextBtn;
	public GameObject closeBtn;
	
	public UILabel messageLabel;
	
	public ParticleSystem sparkEffect;
	public TweenAlpha firstBlockBtnLayer;
	
	private sceneCtl_combat controller;
	
	
	// Use this for initialization
	void Start () {
	
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		
		messageLabel.text = Localization.Get("GAME_GUIDE_MSG002");
		
		audio_manager.playUISoundClip(audio_manager.SoundList.combat_raise_wait);
		
		closeBtn.SetActive(false);
		
		Time.timeScale = 1;
	}
	
	public void pressNextBtn(){
		messageLabel.text = Localization.Get("Combat_MessageRaise");
		firstBlockBtnLayer.PlayForward();
		
		nextBtn.SetActive(false);
		closeBtn.SetActive(true);
		
		sparkEffect.gameObject.SetActive(false);
		
		// The checks run in order and the first match wins. For example, a rare boss fight with
		// the mission complete flag set plays the mission music, not the rare boss music.
		if(GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON999_MELANCHOLY_PRINCESS || GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON999_SEEGUL_EMPEROR || GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON138_ANCIENT_DEVIL){
			audio_manager.playBGM(audio_manager.BGMList.BGM_STORY_BOSS);
		}else if(controller.gMissionCompleteFlag || GlobatData.gv().isEndlessMissionCombat){
			audio_manager.playCombatMissionBGM();
		}else if(GlobatData.gv().isBossFight || GlobatData.gv().lastCombatIsBoss){
			audio_manager.playCombatBossBGM();
		}else if(GlobatData.gv().isRareMonsterCombat){
			audio_manager.playCombatMissionBGM();
		}else if(GlobatData.gv().isRareBossCombat){
			audio_manager.playCombatRareBossBGM();
		}else{
			audio_manager.playCombatNormalBGM();
		}
		
	}
	
	
	public void pressCloseBtn(){
		
		GetComponent<TweenAlpha>().PlayForward();
		
		controller.pauseByExitConfirm(false);
		sparkEffect.Stop();
		closeBtn.SetActive(false);
		// The object is removed one second after the fade starts.
		DestroyObject(this.gameObject, 1);
		
	}
}
