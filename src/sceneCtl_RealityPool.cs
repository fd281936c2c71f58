/*
 * Runs the reality pool: selectGodGift stores the chosen gift button and shows a confirm message.
 * pressConfirmYesButton rolls a reward into rewardType and rewardCount, destroys the gift and
 * starts a timed effect. pressNext then pays that reward into the adventure totals. The two reward
 * fields are the only link between rolling and paying, so pressNext shows an empty message if no
 * roll happened. The YES/NO, Next and Exit buttons are swapped at each stage, and
 * goCombatResultScreen copies the adventure loot into the combat loot fields and loads the result
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sceneCtl_realityPool : MonoBehaviour
{
	public realityPoolGodGiftBtn[]	godGiftButtons;
	public UILabel					label_confirmMessage;
	public TweenAlpha				panel_confirmMessage;
	public GameObject				btn_confirmYES;
	public GameObject				btn_confirmNO;
	public GameObject				btn_next;
	public GameObject				btn_exit;
	public GameObject				panel_dripEffect;
	public TweenAlpha				dripEffectBackground;

	private realityPoolGodGiftBtn	gCurrentSelectedGodGift;
	private int						rewardType;		/* 1=GOLD, 2=Shard, 3=Diamond, 4=MaxLv*/
	private int						rewardCount;

	
	void Awake()
	{
		// With TEST_FLAG_COMBAT_SCENE set, game data is initialised here, before Start asks each
		// button for its gift.
		if(GlobatData.gv().TEST_FLAG_COMBAT_SCENE)
		{
			GlobatData.gameDataInit(false);
			audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
		}
	}

	void Start()
	{
		setButton();
	}

	/// <summary>
	/// Each gift button fetches its own gift, and only YES and NO are visible at first.
	/// </summary>
	void setButton()
	{
		foreach(realityPoolGodGiftBtn btn in godGiftButtons)
		{
			btn.getMyGodGift();
		}

		btn_confirmYES.SetActive(true);
		btn_confirmNO.SetActive(true);
		btn_next.SetActive(false);
		btn_exit.SetActive(false);
	}

	public void pressConfirmYesButton()
	{
		// ELDER is tested first, so it wins over the ID ranges below. Below bonus level 5 the
		// reward is type 4, one bonus level. After that, a diamond is given while the shared
		// EV_REALPOOL_DIAMOND count is under 5. Otherwise the reward is 20 to 40 shards or 4000 to
		// 6000 gold.
		if(gCurrentSelectedGodGift.myGodGiftID == GodGift.GodGiftList.GOD_GIFT_ELDER)
		{
			/* 廢墟神 */
			if(GlobatData.getBounsLevel() < 5f)
			{
				rewardType = 4;
				rewardCount = 1;
			}
			else if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_REALPOOL_DIAMOND) < 5)
			{
				/* Diamond */
				GlobatData.addEventDB(GlobatData.eventDBValue.EV_REALPOOL_DIAMOND,1);
				rewardType = 3;
				rewardCount = 1;
			}
			else if(GlobatData.checkChance(2))
			{
				/* Shard */
				rewardType = 2;
				rewardCount = GlobatData.rndValue(20,40);
			}
			else
			{
				/* GOLD */
				rewardType = 1;
				rewardCount = GlobatData.rndValue(4000,6000);
			}
		}
		else if(((int)gCurrentSelectedGodGift.myGodGiftID) < ((int)GodGift.GodGiftList.GOD_GIFT_GOD_END))
		{
			/* 煉獄神正變 */
			if(GlobatData.getBounsLevel() < 5f)
			{
				rewardType = 4;
				rewardCount = 1;
			}
			else if((GlobatData.getEventDB(GlobatData.eventDBValue.EV_REALPOOL_DIAMOND) < 2) && GlobatData.checkChance(3))
			{
				/* Diamond */
				GlobatData.addEventDB(GlobatData.eventDBValue.EV_REALPOOL_DIAMOND,1);
				// The diamond count is shared with the ELDER branch and raised at roll time. Once
				// it reaches 2, this range gives no more diamonds, though ELDER can still give
				// them until the count reaches 5.
				rewardType = 3;
				rewardCount = 1;
			}
			else if(GlobatData.checkChance(2))
			{
				/* Shard */
				rewardType = 2;
				rewardCount = GlobatData.rndValue(10,20);
			}
			else
			{
				/* GOLD */
				rewardType = 1;
				rewardCount = GlobatData.rndValue(3000,5000);
			}
		}
		else if(((int)gCurrentSelectedGodGift.myGodGiftID) < ((int)GodGift.GodGiftList.GOD_GIFT_EYE_END))
		{
			/* 煉獄神邪變 */
			if(GlobatData.checkChance(2))
			{
				/* Shard */
				rewardType = 2;
				// Each range check covers IDs from the previous end marker up to its own. The enum
				// order of GOD_END, EYE_END and STONE_END therefore decides which table a gift
				// uses, and IDs at or past STONE_END get the smallest rolls.
				rewardCount = GlobatData.rndValue(8,16);
			}
			else
			{
				/* GOLD */
				rewardType = 1;
				rewardCount = GlobatData.rndValue(2000,4000);
			}
		}
		else if(((int)gCurrentSelectedGodGift.myGodGiftID) < ((int)GodGift.GodGiftList.GOD_GIFT_STONE_END))
		{
			/* 煉獄神異變 */
			if(GlobatData.checkChance(2))
			{
				/* Shard */
				rewardType = 2;
				rewardCount = GlobatData.rndValue(5,12);
			}
			else
			{
				/* GOLD */
				rewardType = 1;
				rewardCount = GlobatData.rndValue(1000,3000);
			}
		}
		else
		{
			/* 煉獄神普變 */
			if(GlobatData.checkChance(2))
			{
				/* Shard */
				rewardType = 2;
				rewardCount = GlobatData.rndValue(3,8);
			}
			else
			{
				/* GOLD */
				rewardType = 1;
				rewardCount = GlobatData.rndValue(500,1000);
			}
		}
                 

		// The back key stays off during the effect and is turned back on in pressNext.
		GlobatData.setCheckBackKeyOnOff(false);

		// The gift is destroyed when the roll is made, before any reward is paid.
		gCurrentSelectedGodGift.destroyMyGift();

		panel_confirmMessage.PlayReverse();

		audio_manager.stopBGM();

		panel_dripEffect.SetActive(true);
		StartCoroutine(dripEffectSequence());
	}

	IEnumerator dripEffectSequence()
	{
		// Timeline from confirm: Next replaces YES and NO at 2 s, sounds follow at 3.5, 8 and 10.5
		// s, and the panel fades back in at 15.5 s.
		yield return new WaitForSeconds(2f);
		
		btn_confirmYES.SetActive(false);
		btn_confirmNO.SetActive(false);
		btn_next.SetActive(true);
		btn_exit.SetActive(false);

		string displayString;

		if(rewardType == 4)
		{
			displayString = Localization.Get("evmsg_RealityPoolThrowResult02");
		}
		else
		{
			displayString = Localization.Get("evmsg_RealityPoolThrowResult01");
		}

		label_confirmMessage.text = displayString;

		audio_manager.playUISoundClip(audio_manager.SoundList.god_selected);

		yield return new WaitForSeconds(1.5f);

		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_ghostTouch);

		yield return new WaitForSeconds(4.5f);

		audio_manager.playUISoundClip(audio_manager.SoundList.realityPool_light);

		yield return new WaitForSeconds(2.5f);

		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_greed);

		yield return new WaitForSeconds(5f);

		panel_confirmMessage.PlayForward();

		// For a bonus-level reward the music waits for pressNext, which restarts it 5 s later
		// through resumeBGM.
		if(rewardType != 4)
		{
			audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
		}
	}

	public void pressNext()
	{
		GlobatData.setCheckBackKeyOnOff(true);
		GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_DialogDismiss);

		string	resultMessage = string.Empty;

		if(rewardType == 4)
		{
			resultMessage = Localization.Get("evmsg_RealityPoolMaxLv");
			audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_map_shard_got);
			GlobatData.addBounsLevel(1f);
			Invoke("resumeBGM",5.0f);
		}
		else if(rewardType == 3)
		{
			resultMessage = Localization.Get("evmsg_FewResDiamon");
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem);
			// The count is cast to uint for the adventure total and replaces the p1 placeholder in
			// the message.
			GlobatData.gv().adventure_Diamon += (uint)rewardCount;
			resultMessage = resultMessage.Replace("<p1>",rewardCount.ToString());
		}
		else if(rewardType == 2)
		{
			resultMessage = Localization.Get("evmsg_FewResShard");
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
			GlobatData.gv().adventure_Shard += (uint)rewardCount;
			resultMessage = resultMessage.Replace("<p1>",rewardCount.ToString());
		}
		else if(rewardType == 1)
		{
			resultMessage = Localization.Get("evmsg_FewResGold");
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
			GlobatData.gv().adventure_Gold += (uint)rewardCount;
			resultMessage = resultMessage.Replace("<p1>",rewardCount.ToString());
		}

		label_confirmMessage.text = resultMessage;

		btn_confirmYES.SetActive(false);
		btn_confirmNO.SetActive(false);
		btn_next.SetActive(false);
		btn_exit.SetActive(true);
	}

	void resumeBGM()
	{
		audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
	}

	public void selectGodGift(realityPoolGodGiftBtn selectGodGift)
	{
		gCurrentSelectedGodGift = selectGodGift;

		string	tmpText = Localization.Get("evmsg_RealityPoolThrowConfirm");

		// The gift's name fills the giftname placeholder, and the back key is then set to dismiss
		// this confirm window.
		tmpText = tmpText.Replace("<giftname>",GodGift.getGodGiftName(selectGodGift.myGodGiftID));

		label_confirmMessage.text = tmpText;
		panel_confirmMessage.PlayForward();

		GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss);
	}

	/// <summary>
	/// Copies the adventure loot into the combat loot fields so the combat result screen shows this
	/// run's totals; the stage's EXP is already in the loot EXP from the goal.
	/// </summary>
	public void goCombatResultScreen()
	{
		Debug.Log("goCombatResultScreen");
		GlobatData.gv().combatLootGold = GlobatData.gv().adventure_Gold;
		GlobatData.gv().combatLootShard = GlobatData.gv().adventure_Shard;
		GlobatData.gv().combatLoot_Crystal_Red		= GlobatData.gv().adventure_Crystal_Red;
		GlobatData.gv().combatLoot_Crystal_Green	= GlobatData.gv().adventure_Crystal_Green;
		GlobatData.gv().combatLoot_Crystal_Purple	= GlobatData.gv().adventure_Crystal_Purple;
		GlobatData.gv().combatLoot_Crystal_White	= GlobatData.gv().adventure_Crystal_White;
		GlobatData.gv().combatLoot_Crystal_Yellow	= GlobatData.gv().adventure_Crystal_Yellow;
		GlobatData.gv().combatLoot_Crystal_Blue		= GlobatData.gv().adventure_Crystal_Blue;

		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
		audio_manager.stopBGM();
		// The result scene is loaded with isBossFight set, after the background music has stopped.
		GlobatData.gv().isBossFight = true;
		string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult);
		GlobatData.setLevelTranslation(0,0.5f,0.5f,sceneName);
	}
}
