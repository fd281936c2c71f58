/*
 * Runs several dungeon exploration events on the scene controller: a paid summon fight,
 * multiple-choice quizzes, pay-or-fight robber encounters, ghost jellyfish and Seegul emperor
 * fights, and a multi-round rune circle search. Each step opens a window through setEventWindow
 * whose buttons name the next method, and that method reads the pressed button back from
 * GlobatData.gv().lastPressEventOptionBtn. The steps share lastEvent, eventSecondMessage,
 * select_GoblinMarauder and the gRuneCircle fields, so lastEvent must still be set when a handler
 * reads it. Fights start by filling GlobatData.gv().combatEnemy and its flags, then closing the
 * event window and calling enterCombat.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class sceneCtl_dungeonExplore : MonoBehaviour
{
	#region Other Event
	/// <summary>
	/// The paid-summon flag is set first so it is already true when the monster collection opens.
	/// </summary>
	void summonCombatDisplayList02()
	{
		GlobatData.gv().isPaySummonCombat = true;
		GlobatData.displayMonsterCollect();
	}

	void summonCombatAttack()
	{
		// Shows the text stored under MessageStringKey04 with the suffix _02, with a single button
		// leading to summonCombatAttack02.
		this.setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, Localization.Get(lastEvent.MessageStringKey04 + "_02"), false, null,
			true, new eventOptionBtn.OnChooseOption[] {summonCombatAttack02},
			false, null, null, false, null, null, false, null, null, false, null, null, 0, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_messageDisplay);
	}

	void summonCombatAttack02()
	{
		// lastEvent is cleared before the fight; nothing below reads it, because the reward comes
		// from the selected dungeon and the enemy is fixed.
		this.lastEvent = null;
		this.closeEventDisplay();
		this.fadeOutEventDialogWindow();
		// The loot EXP is the selected stage's dungeon exp, cast to uint.
		GlobatData.gv().combatLootEXP = (uint)(DungeonList.getDungeon(GlobatData.gv().selectedStage).exp);
		GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON164_ORC_SHAMAN, true);

		// Only a normal-rank shaman is promoted to leader; any higher rank that getMonsterByID
		// returned is kept.
		if (GlobatData.gv().combatEnemy.rank == Monster.MonsterRank.MON_RANK_NORMAL)
		{
			Monster.setMonsterRankByMission(GlobatData.gv().combatEnemy, Monster.MonsterRank.MON_RANK_LEADER);
		}

		// Marked as a rare boss fight. This is the only fight in this file that passes true as the
		// first argument of enterCombat.
		GlobatData.gv().isRareBossCombat = true;
		this.enterCombat(true, false);
	}
	#endregion

	#region Question Event
	void questionEventMessage()
	{
		// Plain quizzes use the question sound; ET quizzes switch to the faceask sound.
		audio_manager.EventSoundList eventSound = audio_manager.EventSoundList.event_question;

		// Relies on enum order: every ID at or after EVENT_ET_QUESTION_001 counts as an ET quiz, so
		// new IDs placed after it take the ET path.
		if (lastEvent.eventID >= EventList.EventID.EVENT_ET_QUESTION_001)
		{
			// ET问答事件音效
			eventSound = audio_manager.EventSoundList.event_faceask;
		}

		// All three answers share one handler. Which answer was picked is read later from
		// lastPressEventOptionBtn, and the labels come from MessageStringKey02 with the suffixes
		// _a1 to _a3.
		eventOptionBtn.OnChooseOption[] btnFunc = {pressAnswerBtn};

		// The body is whatever eventSecondMessage holds when this runs, not a string read from
		// lastEvent.
		this.setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, eventSecondMessage, false, null,	false, null,
			true, Localization.Get(lastEvent.MessageStringKey02 + "_a1"), btnFunc,
			true, Localization.Get(lastEvent.MessageStringKey02 + "_a2"), btnFunc,
			true, Localization.Get(lastEvent.MessageStringKey02 + "_a3"), btnFunc,
			false, null, null, 0, audio_manager.EventSoundList.event_none, eventSound);
	}

	public void pressAnswerBtn()
	{
		// btnFunc01 continues to the next message; btnFunc02 closes and fades out the window,
		// which ends the event.
		eventOptionBtn.OnChooseOption[] btnFunc01 = {secondEventMessage};
		eventOptionBtn.OnChooseOption[] btnFunc02 = {closeEventDisplay, fadeOutEventWindow};
		eventOptionBtn.OnChooseOption[] btnFunc;
		string eventMessage;
		// A 0.1 second close-button delay is used only when the event continues; a wrong
		// plain-quiz answer keeps 0.
		float closeBtnDelay = 0;

		// ET猜谜事件
		if (lastEvent.eventID >= EventList.EventID.EVENT_ET_QUESTION_001)
		{
			// 预设解释信息
			eventSecondMessage = Localization.Get("ev_etquestion_effect");
			// For ET quizzes, right and wrong answers both continue to the same explanation text.
			// Only the verdict message and mAnswerIsCorrect differ.
			btnFunc = btnFunc01;

			closeBtnDelay = 0.1f;

			// Parameter01 holds the correct button number as text, e.g. "2" makes only the second
			// answer correct. int.Parse throws a FormatException if the text is not a number.
			if (GlobatData.gv().lastPressEventOptionBtn != int.Parse(lastEvent.Parameter01))
			{
				this.mAnswerIsCorrect = false;
				eventMessage = Localization.Get("ev_etquestion_incorrect");
			}
			else
			{
				this.mAnswerIsCorrect = true;
				eventMessage = Localization.Get("ev_etquestion_correct");
			}
		}
		else
		{
			// In a plain quiz a wrong answer ends the event at once, while a right one continues
			// with MessageString3 as the next message.
			if (GlobatData.gv().lastPressEventOptionBtn != int.Parse(lastEvent.Parameter01))
			{
				eventMessage = Localization.Get("ev_question_incorrect");
				btnFunc = btnFunc02;
				this.mAnswerIsCorrect = false;
			}
			else
			{
				eventMessage = Localization.Get("ev_question_correct");
				eventSecondMessage = lastEvent.MessageString3;
				btnFunc = btnFunc01;
				this.mAnswerIsCorrect = true;

				closeBtnDelay = 0.1f;
			}
		}

		// The verdict window has one button that runs btnFunc, and it plays the next-page sound.
		this.setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, eventMessage, false, null,
			true, btnFunc,
			false, null, null, false, null, null, false, null, null, false, null, null, closeBtnDelay, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
	}
	#endregion

	#region Pay Enemy Event
	void goblinMarauderSelectMessage()
	{
		// haveGem decides whether the third, gem-paid option is shown. Events not listed below,
		// such as the goblin marauder, keep it.
		bool haveGem = true;

		// The defaults are the goblin marauder texts: two pay options, plus a third one that the
		// choice handler treats as fighting.
		string back_Opt1 = Localization.Get("evmsg_PayEnemy03_Opt1");
		string back_Opt2 = Localization.Get("evmsg_PayEnemy03_Opt2");
		string back_Opt3 = Localization.Get("evmsg_PayEnemy03_Opt3");

		// Each other listed enemy gets its own pay text and reuses the goblin third text as its
		// second button. This matches the handler, which treats any button but 1 as a fight for
		// these enemies.
		if (lastEvent.eventID == EventList.EventID.EVENT_MON_EMPIRE_SOLDIER)
		{
			back_Opt1 = Localization.Get("evmsg_PayEnemy01_Opt1");
			back_Opt2 = Localization.Get("evmsg_PayEnemy03_Opt3");
			haveGem = false;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_ORC_BANDIT)
		{
			back_Opt1 = Localization.Get("evmsg_PayEnemy02_Opt1");
			back_Opt2 = Localization.Get("evmsg_PayEnemy03_Opt3");
			haveGem = false;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_WICKED_GNOLL)
		{
			back_Opt1 = Localization.Get("evmsg_PayEnemy04_Opt1");
			back_Opt2 = Localization.Get("evmsg_PayEnemy03_Opt3");
			haveGem = false;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_LIZARDMAN_THUG)
		{
			back_Opt1 = Localization.Get("evmsg_PayEnemy05_Opt1");
			back_Opt2 = Localization.Get("evmsg_PayEnemy03_Opt3");
			haveGem = false;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_ET_SEEGUL_EMPEROR)
		{
			// The Seegul emperor uses plain yes and no labels instead.
			back_Opt1 = Localization.Get("OPTION_Do");
			back_Opt2 = Localization.Get("OPTION_Donot");
			haveGem = false;
		}


		//走付錢擊退策略，預設都不付錢戰鬥
		this.select_GoblinMarauder = 0;

		// Every button routes to pressGoblinMarauderChooseBtn, which reads the pressed index.
		eventOptionBtn.OnChooseOption[] btnFunc = {pressGoblinMarauderChooseBtn};
		// The resource panel is turned on while this choice is open.
		this.resourcePanel.SetActive(true);
		// The body is MessageString3, and the third button appears only when haveGem is true.
		this.setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, lastEvent.MessageString3, false, null,
			false, null,
			true, back_Opt1, btnFunc,
			true, back_Opt2, btnFunc,
			haveGem, back_Opt3, btnFunc,
			false, null, null, 0, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_messageDisplay);
	}

	public void pressGoblinMarauderChooseBtn()
	{
		// This is the refuse text for the goblin case. The gold-paid branches replace it with
		// their own keys, and the Seegul branch uses MessageString4.
		string msg_04a = Localization.Get("evmsg_PayEnemy03_04a");

		// The goblin marauder is checked first and returns, so it never reaches the chain below.
		// An event matching none of the six IDs does nothing.
		if (lastEvent.eventID == EventList.EventID.EVENT_MON_GOBLIN_MARAUDER)
		{
			//玩家選付錢擊退第一個選項，扣1寶石(10次勿擾)
			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				// With too few gems, the purchase prompt opens and the method returns before
				// select_GoblinMarauder or any currency changes, so no choice is recorded.
				if (GlobatData.getGem() < 1u)
				{
					GlobatData.displayIAPAskMessageDialog(0);
					return;
				}
				else
				{
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem_used);
					GlobatData.addGem(-1);

					//決定付錢後誘發事件10次勿擾+1
					GlobatData.addEventDB(GlobatData.eventDBValue.EV_GOBLIN_MARAUDER, 1);
				}
			}

			//玩家選付錢擊退第二個選項，扣3寶石(勿擾10次)
			if (GlobatData.gv().lastPressEventOptionBtn == 2)
			{
				if (GlobatData.getGem() < 3u)
				{
					GlobatData.displayIAPAskMessageDialog(0);
					return;
				}
				else
				{
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem_used);
					// Option 2 sets the counter to 10 instead of adding to it. For example, a
					// counter of 4 becomes 10, while option 1 would make it 5.
					GlobatData.addGem(-3);

					//決定付錢後誘發事件10次勿擾+10
					GlobatData.setEventDB(GlobatData.eventDBValue.EV_GOBLIN_MARAUDER, 10);
				}
			}

			// Buttons 1 and 2 both count as paid once the gem check passes. Any other index, such
			// as 3, means fighting.
			if (GlobatData.gv().lastPressEventOptionBtn == 1 || GlobatData.gv().lastPressEventOptionBtn == 2)
			{
				//付錢擊退哥布林強盜，設定強制角色非死亡
				this.select_GoblinMarauder = 1;
				this.eventSecondMessage = lastEvent.MessageString4;
				secondEventMessage();
			}
			else
			{
				//不付錢戰鬥，設定強制角色死亡
				this.select_GoblinMarauder = 2;
				eventSecondMessage = msg_04a;
				secondEventMessage();
			}

			// Returning here keeps the goblin case out of the gold-paid chain below.
			return;
		}

		// The four gold-paid enemies share one pattern. Button 1 costs 100, 500, 700 or 1000 gold
		// for the empire soldier, orc bandit, wicked gnoll and lizardman thug, and a shortage
		// opens purchase prompt 1. Any other button fights.
		if (lastEvent.eventID == EventList.EventID.EVENT_MON_EMPIRE_SOLDIER)
		{
			msg_04a = Localization.Get("evmsg_PayEnemy01_04a");

			//玩家選付錢擊退第一個選項，扣100金幣
			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				// As in the gem branches, a shortage returns before any state changes.
				if (GlobatData.getGold() < 100u)
				{
					GlobatData.displayIAPAskMessageDialog(1);
					return;
				}
				else
				{
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
					GlobatData.addGold(-100);
				}
			}

			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				this.select_GoblinMarauder = 1;
				this.eventSecondMessage = lastEvent.MessageString4;
				secondEventMessage();
			}
			else
			{
				this.select_GoblinMarauder = 2;
				eventSecondMessage = msg_04a;
				secondEventMessage();
			}
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_ORC_BANDIT)
		{
			msg_04a = Localization.Get("evmsg_PayEnemy02_04a");

			//玩家選付錢擊退第一個選項，扣500金幣
			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				if (GlobatData.getGold() < 500u)
				{
					GlobatData.displayIAPAskMessageDialog(1);
					return;
				}
				else
				{
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
					GlobatData.addGold(-500);
				}
			}

			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				this.select_GoblinMarauder = 1;
				this.eventSecondMessage = lastEvent.MessageString4;
				secondEventMessage();
			}
			else
			{
				this.select_GoblinMarauder = 2;
				eventSecondMessage = msg_04a;
				secondEventMessage();
			}
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_WICKED_GNOLL)
		{
			msg_04a = Localization.Get("evmsg_PayEnemy04_04a");

			//玩家選付錢擊退第一個選項，扣700金幣
			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				if (GlobatData.getGold() < 700u)
				{
					GlobatData.displayIAPAskMessageDialog(1);
					return;
				}
				else
				{
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
					GlobatData.addGold(-700);
				}
			}

			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				this.select_GoblinMarauder = 1;
				this.eventSecondMessage = lastEvent.MessageString4;
				secondEventMessage();
			}
			else
			{
				this.select_GoblinMarauder = 2;
				eventSecondMessage = msg_04a;
				secondEventMessage();
			}
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_LIZARDMAN_THUG)
		{
			msg_04a = Localization.Get("evmsg_PayEnemy05_04a");

			//玩家選付錢擊退第一個選項，扣1000金幣
			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				if (GlobatData.getGold() < 1000u)
				{
					GlobatData.displayIAPAskMessageDialog(1);
					return;
				}
				else
				{
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
					GlobatData.addGold(-1000);
				}
			}

			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				this.select_GoblinMarauder = 1;
				this.eventSecondMessage = lastEvent.MessageString4;
				secondEventMessage();
			}
			else
			{
				this.select_GoblinMarauder = 2;
				eventSecondMessage = msg_04a;
				secondEventMessage();
			}
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_ET_SEEGUL_EMPEROR)
		{
			// For the Seegul emperor the refusal text is MessageString4 and the paid text is
			// MessageString2, whereas the gold branches use MessageString4 for paying.
			msg_04a = lastEvent.MessageString4;

			//玩家選付錢擊退第一個選項，扣10heart
			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				// Paying costs 10 shards, checked with getShard, and a shortage opens purchase
				// prompt 2.
				if (GlobatData.getShard() < 10u)
				{
					GlobatData.displayIAPAskMessageDialog(2);
					return;
				}
				else
				{
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
					GlobatData.addShard(-10);
				}
			}

			if (GlobatData.gv().lastPressEventOptionBtn == 1)
			{
				this.select_GoblinMarauder = 1;
				this.eventSecondMessage = lastEvent.MessageString2;
				secondEventMessage();
			}
			else
			{
				this.select_GoblinMarauder = 2;
				eventSecondMessage = msg_04a;
				secondEventMessage();
			}
		}
	}

	void enterGoblinMarauderCombat()
	{
		// Any event not matched below, including the goblin marauder, fights the goblin marauder
		// and sets isGoblinFight.
		Monster.MonsterList monsterID = Monster.MonsterList.MON999_GOBLIN_MARAUDER;

		if (lastEvent.eventID == EventList.EventID.EVENT_MON_EMPIRE_SOLDIER)
		{
			monsterID = Monster.MonsterList.MON999_EMPIRE_SOLDIER;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_ORC_BANDIT)
		{
			monsterID = Monster.MonsterList.MON999_ORC_BANDIT;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_WICKED_GNOLL)
		{
			monsterID = Monster.MonsterList.MON171_WICKED_GNOLL;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_MON_LIZARDMAN_THUG)
		{
			monsterID = Monster.MonsterList.MON172_LIZARDMAN_THUG;
		}
		else
		{
			GlobatData.gv().isGoblinFight = true;
		}

		// The pay-or-fight choice is reset to 0 before the fight starts; lastEvent is left as it
		// is.
		this.select_GoblinMarauder = 0;

		this.closeEventDisplay();
		this.fadeOutEventDialogWindow();
		GlobatData.gv().isRareMonsterCombat = true;
		GlobatData.gv().combatEnemy = Monster.getMonsterByID(monsterID, true);
		this.enterCombat(false, false);
	}
	#endregion

	#region Ghost Jellyfish
	void enterGhostJellyFishCombat()
	{
		Monster.MonsterList monsterID = Monster.MonsterList.MON142_GHOST_JELLYFISH;

		// The deadly poison debuffer rune is stored in adventureEventBuffer before enterCombat
		// runs, so it is already set when combat begins.
		GlobatData.gv().adventureEventBuffer = Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON;

		this.lastEvent = null;
		this.closeEventDisplay();
		this.fadeOutEventDialogWindow();
		GlobatData.gv().isRareMonsterCombat = true;
		GlobatData.gv().combatEnemy = Monster.getMonsterByID(monsterID, true);
		this.enterCombat(false, false);
	}
	#endregion

	#region SeegulEmperor
	void enterSeegulEmperorCombat()
	{
		// Uses the same close-and-fight sequence as the ghost jellyfish, but with no event buffer.
		Monster.MonsterList monsterID = Monster.MonsterList.MON999_SEEGUL_EMPEROR;
		this.lastEvent = null;
		this.closeEventDisplay();
		this.fadeOutEventDialogWindow();
		GlobatData.gv().isRareMonsterCombat = true;
		GlobatData.gv().combatEnemy = Monster.getMonsterByID(monsterID, true);
		this.enterCombat(false, false);
	}
	#endregion

	#region RuneCircleTalk
	void addRuneCircleTalkPanel()
	{
		// Starts a rune circle session. The round counter resets and the session length is drawn
		// between 4 and 7; the round that reaches that length is forced to a monster.
		this.gRuneCircleCurrentRound = 0;
		this.gRuneCircleTotalRound = GlobatData.rndValue(4, 7);

		this.fadeOutEventWindow();

		this.gRuneCircleTalkPanel = GlobatData.displayTalkSelectUI();

		// The keys 1 to 20 are shuffled once. Four fill the first buttons and each later round
		// pulls one more, so no option text repeats within a session.
		this.optionKeyArray = new List<int>();
		for (int i = 0; i < 20; i++)
		{
			this.optionKeyArray.Add(i + 1);
		}
		GlobatData.reshuffleList(this.optionKeyArray);

		// The next button is hidden, so the flow moves on only through option choices.
		this.gRuneCircleTalkPanel.setDisplayNextBtn(false);
		updateRuneCircleTalkPanel();
	}

	void updateRuneCircleTalkPanel()
	{
		// Four keys are needed for the four buttons. With fewer, it logs an error and leaves the
		// panel unchanged.
		if (this.optionKeyArray.Count < 4)
		{
			Debug.LogError("optionKeyArray.Count < 4");
			return;
		}

		// Taking index 0 four times pops the first four shuffled keys. For example, [7, 15, 2, 11,
		// ...] gives keys 7, 15, 2 and 11 and leaves the list starting at its fifth entry.
		int key1 = this.optionKeyArray[0];
		this.optionKeyArray.RemoveAt(0);

		int key2 = this.optionKeyArray[0];
		this.optionKeyArray.RemoveAt(0);

		int key3 = this.optionKeyArray[0];
		this.optionKeyArray.RemoveAt(0);

		int key4 = this.optionKeyArray[0];
		this.optionKeyArray.RemoveAt(0);

		if (this.gRuneCircleTalkPanel != null)
		{
			string keyString = "evmsg_MagicCircleAsk";
			string keyString02 = "evmsg_MagicCircleOpt";
			this.gMelancholyPrincessResult = GlobatData.rndValue(1, 5);
			// Keys are padded to two digits, so key 7 looks up evmsg_MagicCircleOpt07. The ask
			// text fills the next five arguments, and chooseRuneCircleOption is the callback for a
			// choice.
			this.gRuneCircleTalkPanel.setupDisplay(Localization.Get(keyString02 + key1.ToString("D2")),
				Localization.Get(keyString02 + key2.ToString("D2")), Localization.Get(keyString02 + key3.ToString("D2")),
				Localization.Get(keyString02 + key4.ToString("D2")), Localization.Get(keyString),
				Localization.Get(keyString), Localization.Get(keyString),
				Localization.Get(keyString), Localization.Get(keyString), 7, chooseRuneCircleOption, null, null, 0, true);
		}
	}

	/// <summary>
	/// Called by name through Invoke from chooseRuneCircleOption, so renaming it breaks that call
	/// without any compile error.
	/// </summary>
	void runeCircleCombat01()
	{
		// The main and final-cave events of each circle fight a fixed monster; every other event
		// fights a random one from a list of seven.
		if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN ||
			lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN ||
			lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN ||
			lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE ||
			lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE ||
			lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE)
		{
			Monster.MonsterList monsterID = Monster.MonsterList.MON999_ANIMATED_TIKUI;

			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN ||
				lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE)
			{
				monsterID = Monster.MonsterList.MON999_ANIMATED_TIKUI;

				// The guide bit for the monster's first appearance is set only from the main
				// event, never from the final cave.
				if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN)
				{
					GlobatData.SetGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RUNE_CIRCLE_MONSTER_APPEAR);
				}
			}
			else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN ||
				lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE)
			{
				monsterID = Monster.MonsterList.MON219_SHADOW_BLADER;

				if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN)
				{
					GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_CIRCLE2_MONSTER_APPEAR);
				}
			}
			else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN ||
				lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE)
			{
				monsterID = Monster.MonsterList.MON255_NEFARIOUS_EYE;

				if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN)
				{
					GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_RUNE_CIRCLE3_MONSTER_APPEAR);
				}
			}

			GlobatData.gv().combatEnemy = Monster.getMonsterByID(monsterID, true);
		}
		else
		{
			Monster.MonsterList[] ids = {Monster.MonsterList.MON103_CAT_SITH, Monster.MonsterList.MON104_BEHEMOTH,
				Monster.MonsterList.MON105_ABOMINATION, Monster.MonsterList.MON106_FLOWER_QUEEN,
				Monster.MonsterList.MON107_SPIDER_QUEEN, Monster.MonsterList.MON133_ARCHELON, Monster.MonsterList.MON173_TWISTED_GIANT};

			// The index is drawn from 0 to ids.Length - 1.
			GlobatData.gv().combatEnemy = Monster.getMonsterByID(ids[GlobatData.rndValue(0, ids.Length - 1)], true);

			// Sub events then adjust the rank. Circle 1 raises only a normal monster to elite,
			// while circles 2 and 3 force leader and overlord from any other rank. Other events
			// keep the drawn rank.
			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_SUB)
			{
				if (GlobatData.gv().combatEnemy.rank == Monster.MonsterRank.MON_RANK_NORMAL)
				{
					Monster.setMonsterRankByMission(GlobatData.gv().combatEnemy, Monster.MonsterRank.MON_RANK_ELITE);
				}
			}
			else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_SUB)
			{
				if (GlobatData.gv().combatEnemy.rank != Monster.MonsterRank.MON_RANK_LEADER)
				{
					Monster.setMonsterRankByMission(GlobatData.gv().combatEnemy, Monster.MonsterRank.MON_RANK_LEADER);
				}
			}
			else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_SUB)
			{
				if (GlobatData.gv().combatEnemy.rank != Monster.MonsterRank.MON_RANK_OVERLORD)
				{
					Monster.setMonsterRankByMission(GlobatData.gv().combatEnemy, Monster.MonsterRank.MON_RANK_OVERLORD);
				}
			}
		}
		// The rare-monster flag is set again here, so the fight is marked rare on both the main
		// and random paths.
		GlobatData.gv().isRareMonsterCombat = true;
		this.enterCombat(false, false);
	}

	void chooseRuneCircleOption(int selectNumber)
	{
		audio_manager.EventSoundList[] searchSoundList = {audio_manager.EventSoundList.event_search01, audio_manager.EventSoundList.event_search02, audio_manager.EventSoundList.event_search03, audio_manager.EventSoundList.event_search04};
		bool isDisplayNext = true;
		float delayValue = 2;

		// 亂數決定結果
		int result = GlobatData.rndValue(1, 19);

		// 剩下卷軸數量改變創角事件觸發率
		WorldStory.WorldStoryID storyID = WorldStory.WorldStoryID.STORY_TYPE_GOD;

		// The round counter rises before anything else, so the first choice runs as round 1 and
		// the checks below see 1, 2, 3 and so on.
		this.gRuneCircleCurrentRound++;

		// One of the four search sounds plays after 0.5 seconds.
		StartCoroutine(audio_manager.playEventSoundClipDelay(searchSoundList[GlobatData.rndValue(0, 3)], 0.5f));

		// STORY_TYPE_GOD stays as the marker for no available story. Stages 1 to 3 pick the first
		// unowned of three travel logs; stages 4 to 6 pick the first unowned of seven, but only
		// while that stage's guide bit is clear.
		if (this.gRuneCircleStage == 1)
		{
			// 符文宣言旅行Log
			if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_057) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_057;
			}
			else if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_058) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_058;
			}
			else if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_059) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_059;
			}
		}
		else if (this.gRuneCircleStage == 2)
		{
			// 符文宣言旅行Log 02
			if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_060) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_060;
			}
			else if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_061) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_061;
			}
			else if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_062) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_062;
			}
		}
		else if (this.gRuneCircleStage == 3)
		{
			// 符文宣言旅行Log 03
			if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_079) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_079;
			}
			else if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_080) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_080;
			}
			else if (GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_081) == false)
			{
				storyID = WorldStory.WorldStoryID.WS_TRAVEL_081;
			}
		}
		else if (this.gRuneCircleStage == 4 &&
			GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S2_STORY) == false)
		{
			WorldStory.WorldStoryID[] tStoryIDArray = {WorldStory.WorldStoryID.WS_TRAVEL_090, WorldStory.WorldStoryID.WS_TRAVEL_091,
				WorldStory.WorldStoryID.WS_TRAVEL_092, WorldStory.WorldStoryID.WS_TRAVEL_093,
				WorldStory.WorldStoryID.WS_TRAVEL_094, WorldStory.WorldStoryID.WS_TRAVEL_095,
				WorldStory.WorldStoryID.WS_TRAVEL_096};

			foreach (WorldStory.WorldStoryID tempID in tStoryIDArray)
			{
				if (GlobatData.checkHaveStory(tempID) == false)
				{
					storyID = tempID;
					break;
				}
			}
		}
		else if (this.gRuneCircleStage == 5 &&
			GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S3_STORY) == false)
		{
			WorldStory.WorldStoryID[] tStoryIDArray = {WorldStory.WorldStoryID.WS_TRAVEL_097, WorldStory.WorldStoryID.WS_TRAVEL_098,
				WorldStory.WorldStoryID.WS_TRAVEL_099, WorldStory.WorldStoryID.WS_TRAVEL_100,
				WorldStory.WorldStoryID.WS_TRAVEL_101, WorldStory.WorldStoryID.WS_TRAVEL_102,
				WorldStory.WorldStoryID.WS_TRAVEL_103};

			foreach (WorldStory.WorldStoryID tempID in tStoryIDArray)
			{
				if (GlobatData.checkHaveStory(tempID) == false)
				{
					storyID = tempID;
					break;
				}
			}
		}
		else if (this.gRuneCircleStage == 6 &&
			GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S4_STORY) == false)
		{
			WorldStory.WorldStoryID[] tStoryIDArray = {WorldStory.WorldStoryID.WS_TRAVEL_104, WorldStory.WorldStoryID.WS_TRAVEL_105,
				WorldStory.WorldStoryID.WS_TRAVEL_106, WorldStory.WorldStoryID.WS_TRAVEL_107,
				WorldStory.WorldStoryID.WS_TRAVEL_108, WorldStory.WorldStoryID.WS_TRAVEL_109,
				WorldStory.WorldStoryID.WS_TRAVEL_110};

			foreach (WorldStory.WorldStoryID tempID in tStoryIDArray)
			{
				if (GlobatData.checkHaveStory(tempID) == false)
				{
					storyID = tempID;
					break;
				}
			}
		}

		// Once a story has been taken or none is available, results 1 to 5 are impossible: from
		// round 4 on the draw is 6 to 19, allowing a monster, and before that it is 10 to 19.
		// Otherwise rounds 1 and 2 reroll any 1 to 9 into 10 to 19, so a story or monster can
		// first come in round 3.
		if (GlobatData.gv().gAlreadyGetStory || storyID == WorldStory.WorldStoryID.STORY_TYPE_GOD)
		{
			if (this.gRuneCircleCurrentRound > 3)
			{
				result = GlobatData.rndValue(6, 19);
			}
			else
			{
				result = GlobatData.rndValue(10, 19);
			}
		}
		else if (this.gRuneCircleCurrentRound < 3 && result <= 9)
		{
			result = GlobatData.rndValue(10, 19);
		}

		// 特殊判定。觸發旅行Log效果
		if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN &&
			storyID == WorldStory.WorldStoryID.WS_TRAVEL_057 &&
			GlobatData.gv().gAlreadyGetStory == false)
		{
			// Main events force the story when the first log of their circle is next. This needs
			// storyID to match, which depends on gRuneCircleStage.
			result = 1;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN &&
			storyID == WorldStory.WorldStoryID.WS_TRAVEL_060 &&
			GlobatData.gv().gAlreadyGetStory == false)
		{
			result = 1;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN &&
			storyID == WorldStory.WorldStoryID.WS_TRAVEL_079 &&
			GlobatData.gv().gAlreadyGetStory == false)
		{
			result = 1;
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE &&
			storyID != WorldStory.WorldStoryID.STORY_TYPE_GOD &&
			GlobatData.gv().gAlreadyGetStory == false)
		{
			// Final-cave events force the story whenever one is available and also set a stage
			// guide bit. For example, BIT_12_D11S2_STORY is the bit the stage 4 branch above
			// checks, so that list is skipped on later choices.
			result = 1;
			GlobatData.SetGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S2_STORY);
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE &&
			storyID != WorldStory.WorldStoryID.STORY_TYPE_GOD &&
			GlobatData.gv().gAlreadyGetStory == false)
		{
			result = 1;
			GlobatData.SetGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S3_STORY);
		}
		else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE &&
			storyID != WorldStory.WorldStoryID.STORY_TYPE_GOD &&
			GlobatData.gv().gAlreadyGetStory == false)
		{
			result = 1;
			GlobatData.SetGameGuide12Bit(GlobatData.GameGuideList.BIT_12_D11S4_STORY);
		}

		// The last round always yields 8, a monster fight, even over a forced story. Because 8
		// hides the next option, the key list is not read on that round.
		if (this.gRuneCircleCurrentRound >= this.gRuneCircleTotalRound)
		{
			result = 8;
		}

		// A story result always has a real storyID: STORY_TYPE_GOD is rerolled to 6 or more above,
		// and the forced 1 requires a found story.
		if (result <= 5)
		{
			// 得到創角卷軸
			GlobatData.gv().gAlreadyGetStory = true;
			delayValue = 4;
			string msg01 = Localization.Get("evmsg_GotDocument");
			WorldStory ws = WorldStory.getWorldStoryByID(storyID);
			string str = ws.title;
			msg01 = msg01.Replace("<p2>", str);
			// The story is granted after 5 seconds, and gAlreadyGetStory keeps later rounds out of
			// the story range while it stays set.
			StartCoroutine(GlobatData.giveStoryDelay(storyID, 5));
			gRuneCircleTalkPanel.setMessage(msg01, 2);
			StartCoroutine(audio_manager.playEventSoundClipDelay(audio_manager.EventSoundList.event_WS_paper, 2));
		}
		else if (result <= 9)
		{
			// 遇到怪物
			audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_unknown_enemy);
			isDisplayNext = false;
			// A monster result also sets gAlreadyGetStory, so no story can follow it while the
			// flag stays set.
			GlobatData.gv().gAlreadyGetStory = true;

			GlobatData.gv().isRareMonsterCombat = true;
			GlobatData.gv().isRuneCircleCombat = true;
			gRuneCircleTalkPanel.destoryPanelDelay();
			// The panel is destroyed with a delay, and the fight starts 2 seconds later through
			// runeCircleCombat01. isDisplayNext is false, so no new option is loaded.
			Invoke("runeCircleCombat01", 2.0f);
		}
		else if (result <= 14)
		{
		}
		else if (result <= 16)
		{
			// 得到一水晶
			string msg02 = string.Empty;
			// rndValue(0, 5) is cast straight to crystalType. The switch covers the six colours,
			// and each adds one crystal.
			GlobatData.crystalType cType = (GlobatData.crystalType)GlobatData.rndValue(0, 5);

			switch (cType)
			{
				case GlobatData.crystalType.CRYSTAL_GREEN:
					msg02 = Localization.Get("evmsg_FewResGreenCrystal");
					GlobatData.gv().adventure_Crystal_Green++;
					break;
				case GlobatData.crystalType.CRYSTAL_YELLOW:
					msg02 = Localization.Get("evmsg_FewResYellowCrystal");
					GlobatData.gv().adventure_Crystal_Yellow++;
					break;
				case GlobatData.crystalType.CRYSTAL_BLUE:
					msg02 = Localization.Get("evmsg_FewResBlueCrystal");
					GlobatData.gv().adventure_Crystal_Blue++;
					break;
				case GlobatData.crystalType.CRYSTAL_RED:
					msg02 = Localization.Get("evmsg_FewResRedCrystal");
					GlobatData.gv().adventure_Crystal_Red++;
					break;
				case GlobatData.crystalType.CRYSTAL_WHITE:
					msg02 = Localization.Get("evmsg_FewResWhiteCrystal");
					GlobatData.gv().adventure_Crystal_White++;
					break;
				case GlobatData.crystalType.CRYSTAL_PURPLE:
					msg02 = Localization.Get("evmsg_FewResPrupleCrystal");
					GlobatData.gv().adventure_Crystal_Purple++;
					break;
			}
			delayValue = 4;
			// <p1> becomes 1, matching the single crystal added.
			msg02 = msg02.Replace("<p1>", 1.ToString());
			StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.hit_crystallized, 3));
			gRuneCircleTalkPanel.setMessage(msg02, 2);
		}
		else if (result <= 18)
		{
			// 得到金錢
			delayValue = 4;
			// Gold and shard rewards each add one to their adventure counter and fill <p1> with 1.
			GlobatData.gv().adventure_Gold++;
			string msg03 = Localization.Get("evmsg_FewResCoin");
			msg03 = msg03.Replace("<p1>", 1.ToString());
			StartCoroutine(audio_manager.playUISoundClipDelay(audio_manager.SoundList.UI_btn_buy_rune, 3));
			gRuneCircleTalkPanel.setMessage(msg03, 2);
		}
		else
		{
			// 得到Shard
			delayValue = 4;
			GlobatData.gv().adventure_Shard++;
			string msg04 = Localization.Get("evmsg_FewResShard");
			msg04 = msg04.Replace("<p1>", 1.ToString());
			StartCoroutine(audio_manager.playUISoundClipDelay(audio_manager.SoundList.UI_buy_shard, 3));
			gRuneCircleTalkPanel.setMessage(msg04, 2);
		}

		// Every outcome shows its own result text, including 10 to 14, which grant nothing else.
		// For example, result 8 reads evmsg_MagicCircleResult08.
		string msg = Localization.Get("evmsg_MagicCircleResult" + result.ToString("D2"));
		gRuneCircleTalkPanel.setMessage(msg, 0);
		gRuneCircleTalkPanel.disableSelectBtnDelay(0);
		// The buttons are disabled at once and the chosen one is highlighted.
		gRuneCircleTalkPanel.setLabelHighlight(selectNumber);

		if (isDisplayNext)
		{
			// delayValue is 2, or 4 after a story or reward, so the ask prompt and buttons come
			// back only after the reward text shown at 2 seconds.
			gRuneCircleTalkPanel.setMessage(Localization.Get("evmsg_MagicCircleAsk"), delayValue);
			gRuneCircleTalkPanel.enableSelectBtnDelay(delayValue);
			// Only the chosen button gets new text, taken from the front of the shuffled keys, and
			// that key is then removed.
			gRuneCircleTalkPanel.updateBtnOption(selectNumber, Localization.Get("evmsg_MagicCircleOpt" + this.optionKeyArray[0].ToString("D2")), delayValue);
			this.optionKeyArray.RemoveAt(0);
		}
	}
	#endregion
}
