/*
 * Drives the arena lobby: sceneCtl_Arena opens a confirm panel for the ladder arena (type 1) or
 * the death-match arena (type 2). startArenaBattle then charges 500 gold, resets the arena fields
 * in GlobatData.gv() and loads the next scene. displayArena stores the type in currentType, which
 * startArenaBattle reads, so the panel must be opened first. arenaRecordLabel shows a number after
 * its scale tween, and btn_leaderboard opens a leaderboard after a short wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class arenaRecordLabel : MonoBehaviour
{
	private	int	valueToSet;
	public	bool	scaleEffect = true;

	/// <summary>
	/// The number appears 0.25 s after the tween delay; for example, a delay of 0.5 shows it at
	/// 0.75 s. The delay is written to TweenScale even when scaleEffect is false.
	/// </summary>
	public void setValueWithEffect(int value , float delay)
	{
		valueToSet  = value;

		transform.GetComponent<TweenScale>().delay = delay;

		if(scaleEffect)
		{
			transform.GetComponent<TweenScale>().PlayForward();
		}

		// Invoke finds setValue by its name string, so renaming that method stops the text from
		// being set.
		Invoke("setValue", 0.25f + delay);
	}

	void setValue()
	{
		transform.GetComponent<UISubLabel>().setTextContent(valueToSet.ToString());
		audio_manager.playUISoundClip(audio_manager.SoundList.effect_arena_rank_value_appear);
	}
}

public class btn_leaderboard : MonoBehaviour
{
	public	GameCenter.LeaderboardID	myID;
	void OnClick()
	{
		if (GlobatData.gv ().TEST_FLAG_FOR_SHOW_DEMO) {
			return;
		}

		StartCoroutine(doShow());

		// The button stays off for 1 s, which is longer than the 0.4 s wait in doShow, so it is
		// disabled while the leaderboard call is pending.
		transform.GetComponent<UIButton>().isEnabled = false;
		Invoke("enableBtn",1.0f);
	}

	IEnumerator doShow()
	{
		yield return new WaitForSeconds (0.4f);

		GameCenter.gc_ShowLeaderboardUI(myID);
	}

	void enableBtn()
	{
		transform.GetComponent<UIButton>().isEnabled = true;
	}
}

public class sceneCtl_Arena : MonoBehaviour
{
	public UISubLabel 	label_arenaTitle;
	public UISubLabel 	label_arenaDescription;
	public TweenAlpha	tween_panelConfirm;
	public UIButton		exitBtn;
	public UIButton		goldAbilityBtn;
	public UIButton		closeBtn;
	public UIButton		shopBtn;

	private int		currentType;


	void Start()
	{
		if(GlobatData.gv().isBeenTransfer)
		{
			StartCoroutine(GlobatData.displayMessageDialogDelay(Localization.Get("UI_DialogMsg_Transfer0" + GlobatData.rndValue(1,3).ToString()),1.0f));
			GlobatData.gv().isBeenTransfer = false;
		}

		audio_manager.playBGM(audio_manager.BGMList.BGM_ARENA);
		GlobatData.clearAdventureProgress();
	}

	public void closeArenaConfirmPanel()
	{
		tween_panelConfirm.PlayReverse();
		exitBtn.isEnabled = true;
		goldAbilityBtn.isEnabled = true;
		closeBtn.isEnabled = true;
		shopBtn.isEnabled = true;
	}

	public void displayLadderArena()
	{
		displayArena(1);
	}

	public void displayDeathMatchArena()
	{
		displayArena(2);
	}

	/// <summary>
	/// Any type other than 1 gets the death-match texts. The four other buttons stay disabled until
	/// closeArenaConfirmPanel enables them again.
	/// </summary>
	void displayArena(int type)
	{
		if(type == 1)
		{
			label_arenaTitle.setTextContent(Localization.Get("DS_ArenaTitle_Ladder"));
			label_arenaDescription.setTextContent(Localization.Get("DS_ArenaDescription_Ladder"));
		}
		else
		{
			label_arenaTitle.setTextContent(Localization.Get("DS_ArenaTitle_DeathMatch"));
			label_arenaDescription.setTextContent(Localization.Get("DS_ArenaDescription_DeathMatch"));
		}

		currentType = type;

		tween_panelConfirm.PlayForward();
		exitBtn.isEnabled = false;
		goldAbilityBtn.isEnabled = false;
		closeBtn.isEnabled = false;
		shopBtn.isEnabled = false;
	}

	public void startArenaBattle()
	{
		if(GlobatData.getGold() < 500)
		{
			GlobatData.displayIAPAskMessageDialog(1);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_metal_btn_big);
		}
		else
		{
			GlobatData.addGold(-500);
			// Each battle starts at the player's HP from playerRealHP, with the round and gold
			// loot set to zero.
			GlobatData.gv().adventure_HP = GlobatData.playerRealHP();
			GlobatData.gv().isArenaFight = true;
			GlobatData.gv().arenaRound = 0;
			GlobatData.gv().arenaGoldLoot = 0;

			audio_manager.playUISoundClip(audio_manager.SoundList.explore_combat_normal);

			// currentType keeps its default of 0 if displayArena never ran, and 0 takes the
			// death-match branch.
			if(currentType == 1)
			{
				GlobatData.gv().arenaRank = 1;
				string sceneName = GlobatData.getSceneName(GlobatData.sceneList.Scene_LadderArena);
				GlobatData.setLevelTranslation(0,1,0.5f,sceneName);
			}
			else
			{
				audio_manager.randomizeCombatBGM();
				GlobatData.gv().combatEnemy = Monster.getArenaMonster(GlobatData.gv().arenaRound,false);
				string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
				audio_manager.stopBGM();
				GlobatData.setLevelTranslation(0,1,0.5f,sceneName);
			}
		}
	}

	public void trainingGround()
	{
		audio_manager.playNPCSoundClip("18禿頭男性");
		GlobatData.displayConfirmDialog(Localization.Get("ShopMessage_TrainingGround"),null,null);
	}
}
