/*
 * Builds and drives the dungeon-exploration event dialog: setEventWindow fills the shared
 * eventWindow (title, message, yes/no and four option buttons), attaches callback arrays to those
 * buttons, fades the window in and schedules the message fade and sound. The other methods are
 * event scripts. Each pauses exploration through setPause, records the current event in lastEvent,
 * and calls setEventWindow with the no button wired either to closeEventDisplay plus
 * fadeOutEventWindow to finish, or back to a paging method to show the next page. Several fields
 * carry state between these delayed steps: gMessageSound, eventSecondMessage, the
 * gCurrentEventPage/gTotalEventPage/gEventMsgPrefix trio and the rogue-priest counters. Unity
 * Invoke calls with fixed delays (1 s, 1.5 s) order the exclamation jump, the window display, the
 * typewriter effect and the voice lines.
 */
using UnityEngine;
using System;

public partial class sceneCtl_dungeonExplore : MonoBehaviour
{
	/// <summary>
	/// Takes a display flag, a label and a callback array per button. Any callback array whose
	/// display flag is true must be non-null, because it is enumerated with foreach. Callers pass
	/// null arrays only together with a false flag. messageDelay sets both when the message tween
	/// starts and which sprite set the no button gets.
	/// </summary>
	private void setEventWindow(
		  string actionText
		, string titleText
		, bool bDisplayTitle
		, string messageText
		, bool bYesDisplay
		, eventOptionBtn.OnChooseOption[] cbYes
		, bool bNoDisplay
		, eventOptionBtn.OnChooseOption[] cbNo
		, bool bOpt1Display
		, string opt1Name
		, eventOptionBtn.OnChooseOption[] cbOpt1
		, bool bOpt2Display
		, string opt2Name
		, eventOptionBtn.OnChooseOption[] cbOpt2
		, bool bOpt3Display
		, string opt3Name
		, eventOptionBtn.OnChooseOption[] cbOpt3
		, bool bOpt4Display
		, string opt4Name
		, eventOptionBtn.OnChooseOption[] cbOpt4
		, float messageDelay
		, audio_manager.EventSoundList eventSnd
		, audio_manager.EventSoundList msgSnd)
    {
        // The title starts out following bDisplayTitle. It is then hidden again if either
        // actionText or titleText is null, so callers that pass true with null texts end up with
        // no title. Their true still matters later for the no-button sprite choice.
        this.eventWindow.eventTitle.SetActive(bDisplayTitle);
        if (bDisplayTitle)
        {
            if (actionText != null)
            {
                this.eventWindow.label_action.text = actionText;
            }
            else
            {
                // When the title is hidden the labels are not cleared, so they keep the previous
                // event's text until the next non-null call.
                this.eventWindow.eventTitle.SetActive(false);
            }
            if (titleText != null)
            {
                this.eventWindow.label_title.setTextContent(titleText);
            }
            else
            {
                this.eventWindow.eventTitle.SetActive(false);
            }
        }
        // Any typewriter component left from an earlier addTypewriteEffect call is removed before
        // the new text is set. Callers add a fresh one about 1 s later, once the message has
        // started fading in.
        typewriterEffectForEvent component = this.eventWindow.label_message.GetComponent<typewriterEffectForEvent>();
        if (component != null)
        {
            component.removeSelf();
        }
        this.eventWindow.label_message.text = messageText;
        // Each button is shown or hidden first. Its callback list is cleared and refilled only
        // when it is shown, so hidden buttons keep their stale callbacks.
        this.eventWindow.btn_yes.gameObject.SetActive(bYesDisplay);
        if (bYesDisplay)
        {
            this.eventWindow.btn_yes.clearCBFunction();
            foreach (eventOptionBtn.OnChooseOption cbf in cbYes)
            {
                this.eventWindow.btn_yes.cbFunctionList.Add(cbf);
            }
        }
        this.eventWindow.btn_no.gameObject.SetActive(bNoDisplay);
        if (bNoDisplay)
        {
            this.eventWindow.btn_no.clearCBFunction();
            foreach (eventOptionBtn.OnChooseOption cbf in cbNo)
            {
                this.eventWindow.btn_no.cbFunctionList.Add(cbf);
            }
            UIButton component2 = this.eventWindow.btn_no.GetComponent<UIButton>();
            // The first sprite set is used when the message appears at once (delay exactly 0f) or
            // no title was requested. For example, setStartMessage (no title, delay 1) takes this
            // branch, while setFinalCaveStartMessage (title true, delay 1) gets the other set.
            // Only this branch changes the global back-button type.
            if (messageDelay == 0f || !bDisplayTitle)
            {
                component2.normalSprite = "訊息按鍵_離開1";
                component2.hoverSprite = "訊息按鍵_離開1";
                component2.pressedSprite = "訊息按鍵_離開2";
                component2.disabledSprite = "訊息按鍵_離開1";
                GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_UIBack01);
            }
            else
            {
                component2.normalSprite = "訊息按鍵_下一頁1";
                component2.hoverSprite = "訊息按鍵_下一頁1";
                component2.pressedSprite = "訊息按鍵_下一頁2";
                component2.disabledSprite = "訊息按鍵_下一頁1";
            }
            // During the final-cave message and boss-fight events, a non-zero delay always gives
            // the second sprite set. A delay of 0, as in setFinalCavePassStartMessage, still falls
            // through to the first set.
            if (this.lastEvent != null && messageDelay != 0f && (this.lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_MSG || this.lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_BOSS_FIGHT))
            {
                component2.normalSprite = "訊息按鍵_下一頁1";
                component2.hoverSprite = "訊息按鍵_下一頁1";
                component2.pressedSprite = "訊息按鍵_下一頁2";
                component2.disabledSprite = "訊息按鍵_下一頁1";
            }
        }
        this.eventWindow.btn_option01.gameObject.SetActive(bOpt1Display);
        if (bOpt1Display)
        {
            this.eventWindow.btn_option01.clearCBFunction();
            this.eventWindow.btn_option01.setBtnName(opt1Name);
            foreach (eventOptionBtn.OnChooseOption cbf in cbOpt1)
            {
                this.eventWindow.btn_option01.cbFunctionList.Add(cbf);
            }
        }
        this.eventWindow.btn_option02.gameObject.SetActive(bOpt2Display);
        if (bOpt2Display)
        {
            this.eventWindow.btn_option02.clearCBFunction();
            this.eventWindow.btn_option02.setBtnName(opt2Name);
            foreach (eventOptionBtn.OnChooseOption cbf in cbOpt2)
            {
                this.eventWindow.btn_option02.cbFunctionList.Add(cbf);
            }
        }
        this.eventWindow.btn_option03.gameObject.SetActive(bOpt3Display);
        if (bOpt3Display)
        {
            this.eventWindow.btn_option03.clearCBFunction();
            this.eventWindow.btn_option03.setBtnName(opt3Name);
            foreach (eventOptionBtn.OnChooseOption cbf in cbOpt3)
            {
                this.eventWindow.btn_option03.cbFunctionList.Add(cbf);
            }
        }
        this.eventWindow.btn_option04.gameObject.SetActive(bOpt4Display);
        if (bOpt4Display)
        {
            this.eventWindow.btn_option04.clearCBFunction();
            this.eventWindow.btn_option04.setBtnName(opt4Name);
            foreach (eventOptionBtn.OnChooseOption cbf in cbOpt4)
            {
                this.eventWindow.btn_option04.cbFunctionList.Add(cbf);
            }
        }
        // Runs after every button's SetActive call, so it works on the final set of visible
        // buttons.
        this.eventWindow.reorderBtn();
        // The message tween is rewound while the whole window fades in. The message only plays
        // forward when fadeInEventMessage runs messageDelay seconds later.
        this.eventMessageTween.ResetToBeginning();
        this.eventWindow.GetComponent<TweenAlpha>().PlayForward();
        if (eventSnd != audio_manager.EventSoundList.event_none)
        {
            audio_manager.playEventSoundClip(eventSnd);
        }
        // Stored in a field because MonoBehaviour.Invoke cannot pass arguments to
        // fadeInEventMessage. If the window is set again before the delay ends, the pending call
        // plays the newer sound.
        this.gMessageSound = msgSnd;
        base.Invoke("fadeInEventMessage", messageDelay);
    }

    /// <summary>
    /// Invoked by setEventWindow after messageDelay. It plays the message tween and the message
    /// sound saved in gMessageSound.
    /// </summary>
    private void fadeInEventMessage()
    {
        this.eventMessageTween.PlayForward();
        if (this.gMessageSound != audio_manager.EventSoundList.event_none)
        {
            audio_manager.playEventSoundClip(this.gMessageSound);
        }
    }

    /// <summary>
    /// Reverses the TweenAlpha that setEventWindow played forward. Callbacks pair it with
    /// closeEventDisplay to dismiss the window.
    /// </summary>
    private void fadeOutEventWindow()
    {
        this.eventWindow.GetComponent<TweenAlpha>().PlayReverse();
    }

    /// <summary>
    /// Called after closeEventDisplay by the two combat-entry methods.
    /// </summary>
    private void fadeOutEventDialogWindow()
    {
        this.eventDialog.PlayForward();
    }

    /// <summary>
    /// Entry point for a normal event. It pauses, jumps the exclamation mark over the current point
    /// of the path bar and loads the event data. It then hands off to setEventDisplay after 1.5 s
    /// so the jump animation plays before the window opens.
    /// </summary>
    private void eventHappen(EventList.EventID eventID)
    {
        this.setPause();
        // x is placed at the fill point, offset from the bar's own x by (fill - 0.5) × width. For
        // example, fill 0.75 and width 400 give +100, and fill 0.5 gives +0.
        this.exclamationSymbol.transform.localPosition = new Vector3(
			this.pathProgress.transform.localPosition.x 
		  + (this.pathProgress.fillAmount - 0.5f) * this.pathProgress.width, 
		  this.exclamationSymbol.transform.localPosition.y, 
		  this.exclamationSymbol.transform.localPosition.z);
        this.exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
        this.lastEvent = EventList.getEventData(eventID);
        base.Invoke("hideExclamationSymbol", 1.5f);
        base.Invoke("setEventDisplay", 1.5f);
    }

    private void addTypewriteEffect()
    {
        this.eventWindow.label_message.gameObject.AddComponent<typewriterEffectForEvent>();
    }

    /// <summary>
    /// Common finish callback for the no button. It restores exploration and, when lastEvent is
    /// set, passes its ID to eventHandlerIndex. Setting lastEvent to null before calling it skips
    /// that handler and always restarts the exploration BGM.
    /// </summary>
    public void closeEventDisplay()
    {
        if (this.lastEvent == null)
        {
            // The dungeon BGM restarts except after the two orc-shaman demon events, whose music
            // is left playing.
            audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
        }
        else if ((this.lastEvent.eventID != EventList.EventID.EVENT_ORC_SHAMAN_DEMON_RUN) && (this.lastEvent.eventID != EventList.EventID.EVENT_ORC_SHAMAN_DEMON_FIGHT))
        {
            audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
        }
        this.releasePause();
        this.resourcePanel.SetActive(false);
        this.cPanel.gameObject.SetActive(false);
        this.switchOptionBtn(true);
        if (this.lastEvent != null)
        {
            this.eventHandlerIndex(this.lastEvent.eventID);
        }
        this.updateLootLabelDisplay();
    }

    private void hideExclamationSymbol()
    {
    }

    /// <summary>
    /// Only releases the pause. No event state is reset here.
    /// </summary>
    public void clearEvent()
    {
        this.releasePause();
    }

    /// <summary>
    /// Mirror of setPause. It turns the back-key check, compass rotation and floating cursor back
    /// on and clears isPause.
    /// </summary>
    public void releasePause()
    {
        GlobatData.setCheckBackKeyOnOff(true);
        this.isPause = false;
        this.compassRotate.enabled = true;
        this.floatingCursor.enabled = true;
    }

    /// <summary>
    /// Holds exploration while a window is open. The back-key check is disabled here, so a script
    /// that needs it, like setStartMessage, must switch it on again after this call.
    /// </summary>
    public void setPause()
    {
        GlobatData.setCheckBackKeyOnOff(false);
        this.isPause = true;
        this.compassRotate.enabled = false;
        this.floatingCursor.enabled = false;
    }

    /// <summary>
    /// Opens the three-page boss speech for the current final-cave stage. The no button goes to
    /// severalPageEvent, which pages through keys built from the prefix stored by
    /// setupSeveralPageEvent.
    /// </summary>
    private void setFinalCaveBossMessage()
    {
        this.setPause();
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_FINAL_CAVE_BOSS_FIGHT);
        // A dungeon outside D11S2–D11S5 keeps the empty prefix, so the first page key becomes just
        // "01".
        int totalPage = 3;
        string prefix = string.Empty;
        if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S2)
        {
            prefix = "FINAL_CAVE_BOSS_MSG_02_";
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S3)
        {
            prefix = "FINAL_CAVE_BOSS_MSG_03_";
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S4)
        {
            prefix = "FINAL_CAVE_BOSS_MSG_04_";
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S5)
        {
            prefix = "FINAL_CAVE_BOSS_MSG_05_";
            // Set before the 1 s delayed playAkorahCallBossSound, which reads this flag to choose
            // the final talk over the summon line.
            GlobatData.gv().isAjorahFinalCombat = true;
        }
        this.setupSeveralPageEvent(totalPage, prefix);
        // The first page is shown directly. For D11S3 the key is "FINAL_CAVE_BOSS_MSG_03_01", and
        // later pages continue from page 1 set just above.
        string messageText = Localization.Get(prefix + "01");
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.severalPageEvent) };
        this.setEventWindow(null, null, true, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("addTypewriteEffect", 1f);
        base.Invoke("playAkorahCallBossSound", 1f);
        this.addMapIcon(BOUNS_HP_UNIT, 1f, "bossFight", true);
    }

    /// <summary>
    /// Starts the final-cave boss fight after the speech. lastEvent is cleared first, so
    /// closeEventDisplay restarts the BGM and skips eventHandlerIndex.
    /// </summary>
    private void enterFinalCaveBossCombat()
    {
        // Default used only when the current dungeon is not one of D11S2–D11S5.
        Monster.MonsterList boss = Monster.MonsterList.MON001_RAT;
        this.lastEvent = null;
        this.closeEventDisplay();
        this.fadeOutEventDialogWindow();
        // Combat EXP comes from the selected stage's dungeon entry and is cast to uint.
        GlobatData.gv().combatLootEXP = (uint)DungeonList.getDungeon(GlobatData.gv().selectedStage).exp;
        if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S2)
        {
            boss = Monster.MonsterList.MON262_VARIED_TIKUI;
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S3)
        {
            boss = Monster.MonsterList.MON263_VARIED_BLADER;
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S4)
        {
            boss = Monster.MonsterList.MON264_FALLEN_EYE;
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S5)
        {
            boss = Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH;
        }
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(boss, true);
        GlobatData.gv().isRareBossCombat = true;
        // This fight is flagged as a rare boss combat and enters with arguments (true, false). The
        // Ajorah first fight instead uses (false, false).
        this.enterCombat(true, false);
    }

    /// <summary>
    /// Single-page window for entering the final cave. The transfer rune sound plays immediately,
    /// and the message appears without delay (0f) with its display sound.
    /// </summary>
    private void triggerEnterFinalCaveEvent()
    {
        this.setPause();
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.closeEventDisplay), new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow) };
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_FINAL_CAVE_ENTER);
        audio_manager.EventSoundList es = audio_manager.EventSoundList.event_none;
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_outsiderTransfer);
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, this.lastEvent.MessageString, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 0f, es, audio_manager.EventSoundList.event_messageDisplay);
    }

    /// <summary>
    /// Thirteen-page letter paged through severalPageEvent, starting from key "evmsg_EndLetter01".
    /// The letter sound plays with the window, and the next-page sound is not used here. Unlike
    /// most multi-page openers, no typewriter effect is scheduled.
    /// </summary>
    private void triggerAjorahLetterEvent()
    {
        this.setPause();
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_END_LETTER);
        int totalPage = 13;
        string prefix = "evmsg_EndLetter";
        this.setupSeveralPageEvent(totalPage, prefix);
        string messageText = Localization.Get(prefix + "01");
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.severalPageEvent) };
        audio_manager.EventSoundList es = audio_manager.EventSoundList.event_boss_letter;
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, es, audio_manager.EventSoundList.event_messageDisplay);
    }

    /// <summary>
    /// Starts the first fight against Ajorah. It sets the rare-monster and first-combat flags
    /// before enterCombat so the combat scene can read them.
    /// </summary>
    private void enterFinalCaveAjorahCombat()
    {
        Monster.MonsterList boss = Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH;
        this.lastEvent = null;
        this.closeEventDisplay();
        this.fadeOutEventDialogWindow();
        GlobatData.gv().isRareMonsterCombat = true;
        GlobatData.gv().isAjorahFirstCombat = true;
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(boss, true);
        this.enterCombat(false, false);
    }

    /// <summary>
    /// Shown after the Ajorah fight. Besides the window, it adds a flare particle prefab from
    /// Resources as a child of the path bar.
    /// </summary>
    private void triggerFinalCaveAjorahAfterCombatEvent()
    {
        this.setPause();
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.closeEventDisplay), new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow) };
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_FINAL_CAVE_AJORAH_AFTER_COMBAT);
        audio_manager.EventSoundList es = audio_manager.EventSoundList.event_Ajorah_run;
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, this.lastEvent.MessageString, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 0f, es, audio_manager.EventSoundList.event_messageDisplay);
        GameObject toInstan = (GameObject)Resources.Load("Particle/Particle_EventFlare");
        GameObject obj3 = NGUITools.AddChild(this.pathProgress.gameObject, toInstan);
    }

    /// <summary>
    /// One-line self message for a final-cave stage already cleared. The key is picked at random,
    /// for example "FINAL_CAVE_START_MSG_OTHER_03" when rndValue returns 3.
    /// </summary>
    private void setFinalCavePassStartMessage()
    {
        this.setPause();
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_FINAL_CAVE_MSG);
        // "[-]" is NGUI's marker for closing the colour opened by PLAYER_SELF_MSG_COLOR.
        string messageText = GlobatData.PLAYER_SELF_MSG_COLOR + Localization.Get("FINAL_CAVE_START_MSG_OTHER_" + GlobatData.rndValue(1, 5).ToString("D2")) + "[-]";
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.closeEventDisplay), new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow) };
        // No title and a delay of 0 give the first sprite set. The seal sound plays at once and
        // the next-page sound plays as the message appears.
        this.setEventWindow(null, null, false, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 0f, audio_manager.EventSoundList.event_SealAppear, audio_manager.EventSoundList.event_nextPage);
        this.addMapIcon((uint)this.START_MESSAGE_PERCENT, 1f, "selfMessage", true);
    }

    /// <summary>
    /// Opening speech for a final-cave stage, paged through severalPageEvent. D11S1 has four pages
    /// and the ET start sound. D11S2–D11S5 have three pages and a random Ajorah line. Any other
    /// dungeon gets three pages with an empty prefix.
    /// </summary>
    private void setFinalCaveStartMessage()
    {
        this.setPause();
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_FINAL_CAVE_MSG);
        int totalPage = 3;
        string prefix = string.Empty;
        if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S1)
        {
            totalPage = 4;
            prefix = "FINAL_CAVE_START_MSG_01_";
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S2)
        {
            prefix = "FINAL_CAVE_START_MSG_02_";
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S3)
        {
            prefix = "FINAL_CAVE_START_MSG_03_";
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S4)
        {
            prefix = "FINAL_CAVE_START_MSG_04_";
        }
        else if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S5)
        {
            prefix = "FINAL_CAVE_START_MSG_05_";
        }
        this.setupSeveralPageEvent(totalPage, prefix);
        string messageText = Localization.Get(prefix + "01");
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.severalPageEvent) };
        this.setEventWindow(null, null, true, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("addTypewriteEffect", 1f);
        if (this.currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S1)
        {
            base.Invoke("playETStartMsgSnd", 1f);
        }
        else
        {
            base.Invoke("playAjorahSound", 1f);
        }
        this.addMapIcon((uint)this.START_MESSAGE_PERCENT, 1f, "selfMessage", true);
    }

    /// <summary>
    /// Picks one of three Ajorah voice lines. rndValue is given 0 and the last index as bounds for
    /// the array index.
    /// </summary>
    private void playAjorahSound()
    {
        audio_manager.EventSoundList[] soundList = new audio_manager.EventSoundList[] { audio_manager.EventSoundList.event_Ajorah_01, audio_manager.EventSoundList.event_Ajorah_02, audio_manager.EventSoundList.event_Ajorah_03 };
        audio_manager.playEventSoundClip(soundList[GlobatData.rndValue(0, soundList.Length - 1)]);
    }

    /// <summary>
    /// Chooses the line from isAjorahFinalCombat, which setFinalCaveBossMessage sets only for
    /// D11S5.
    /// </summary>
    private void playAkorahCallBossSound()
    {
        if (GlobatData.gv().isAjorahFinalCombat)
        {
            audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_Ajorah_final_talk);
        }
        else
        {
            audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_Ajorah_Summon);
        }
    }

    /// <summary>
    /// Added as the third callback of the start message.
    /// </summary>
    private void resumeBackBtnOption()
    {
        GlobatData.gv().bbReceiverHandle();
    }

    /// <summary>
    /// Adventure start message. The first adventure always shows key 01 and sets the guide bit so
    /// later runs pick a random key from rndValue(2, 20), such as "ADVENTURE_START_MSG_07".
    /// </summary>
    private void setStartMessage()
    {
        this.setPause();
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_START_MESSAGE);
        // Turns the back-key check on again right after setPause turned it off, so back stays
        // usable during this message.
        GlobatData.setCheckBackKeyOnOff(true);
        int randValue = GlobatData.rndValue(2, 20);
        string messageText;
        if (!GlobatData.ChkGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_ADVENTURE))
        {
            GlobatData.SetGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_ADVENTURE);
            messageText = Localization.Get("ADVENTURE_START_MSG_01");
        }
        else
        {
            messageText = Localization.Get("ADVENTURE_START_MSG_" + randValue.ToString("d2"));
        }
        // "{title}" in the localized text is replaced with the player's title.
        messageText = messageText.Replace("{title}", GlobatData.getPlayerTitle());
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.closeEventDisplay), new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow), new eventOptionBtn.OnChooseOption(this.resumeBackBtnOption) };
        this.setEventWindow(null, null, false, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("addTypewriteEffect", 1f);
        base.Invoke("playStartMsgSnd", 1f);
        this.addMapIcon((uint)this.START_MESSAGE_PERCENT, 1f, "startMessage", true);
    }

    /// <summary>
    /// Builds an enum member name such as "event_startmsg2" and parses it. Enum.Parse throws if the
    /// built name is not a member of EventSoundList.
    /// </summary>
    private void playStartMsgSnd()
    {
        string eventSoundIndex = "event_startmsg" + GlobatData.rndValue(1, 3).ToString();
        audio_manager.EventSoundList playSndList = (audio_manager.EventSoundList)Enum.Parse(typeof(audio_manager.EventSoundList), eventSoundIndex);
        audio_manager.playEventSoundClip(playSndList);
    }

    /// <summary>
    /// Shows a combat result text. It does not set lastEvent, so the following closeEventDisplay
    /// acts on whatever event was last stored.
    /// </summary>
    private void setCombatFinishMessage(string displayString)
    {
        this.setPause();
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.closeEventDisplay), new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow) };
        this.setEventWindow(null, null, false, displayString, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("addTypewriteEffect", 1f);
    }

    /// <summary>
    /// First step of a two-window start. The random title is shown in the message area, with keys
    /// formatted as three digits, for example "ET_ADVENTURE_START_TITLE_004". The random body (1 to
    /// 0x3a) is built now and kept in eventSecondMessage for setETStartMessage.
    /// </summary>
    private void setETStartTitle()
    {
        this.setPause();
        int randTitle = GlobatData.rndValue(1, 5);
        int randMsg = GlobatData.rndValue(1, 0x3a);
        // "[000000]" is NGUI colour markup that opens black text, which "[-]" then closes.
        string actionText = "[000000]" + Localization.Get("ET_ADVENTURE_START_TITLE_" + randTitle.ToString("d3")) + "[-]";
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.setETStartMessage) };
        this.eventSecondMessage = GlobatData.PLAYER_SELF_MSG_COLOR + Localization.Get("ET_ADVENTURE_START_MSG_" + randMsg.ToString("d3")) + "[-]";
        this.setEventWindow(null, null, true, actionText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("addTypewriteEffect", 1f);
        base.Invoke("playETStartMsgSnd", 1f);
        this.addMapIcon((uint)this.START_MESSAGE_PERCENT, 1f, "selfMessage", true);
    }

    private void playETStartMsgSnd()
    {
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_hundredFist);
    }

    /// <summary>
    /// Second step started by the no button of setETStartTitle. It shows the message prepared
    /// there. Exploration is still paused from the first step, so setPause is not called again.
    /// </summary>
    private void setETStartMessage()
    {
        audio_manager.EventSoundList eventsound = audio_manager.EventSoundList.event_none;
        float delay = 0f;
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.closeEventDisplay), new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow) };
        this.resourcePanel.SetActive(false);
        this.cPanel.gameObject.SetActive(false);
        // Delay 0 with no title gives the first sprite set and shows the message at once.
        this.setEventWindow(null, null, false, this.eventSecondMessage, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, delay, eventsound, audio_manager.EventSoundList.event_nextPage);
    }

    /// <summary>
    /// Opens the memory-seeker event. The event's second message is saved in eventSecondMessage for
    /// the secondEventMessage callback on the no button.
    /// </summary>
    private void setMemorySeekerStartMessage()
    {
        this.setPause();
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_MEMORY_SEEKER_FIXED_DEBUF);
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.secondEventMessage) };
        this.eventSecondMessage = this.lastEvent.MessageString2;
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, this.lastEvent.MessageString, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("addTypewriteEffect", 1f);
        base.Invoke("playETStartMsgSnd", 1f);
        this.addMapIcon((uint)this.START_MESSAGE_PERCENT, 1f, "gate", true);
    }

    /// <summary>
    /// Shows the current memory-seeker line and prepares the next one. Purchase dungeon PD_53 uses
    /// the A keys and every other dungeon uses the B keys.
    /// </summary>
    private void memorySeekerMessage()
    {
        string messageText;
        if (this.currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_53)
        {
            messageText = Localization.Get("evmsg_MemorySeekerMsgA" + GlobatData.gv().gMemorySeekerEventMsgNumber.ToString("D2"));
            // The counter lives in GlobatData.gv(), so it persists across calls. With the counter
            // at 3 this shows "...A03", stores "...A04" for the next window, and leaves the
            // counter at 4.
            GlobatData.gv().gMemorySeekerEventMsgNumber++;
            this.eventSecondMessage = Localization.Get("evmsg_MemorySeekerMsgA" + GlobatData.gv().gMemorySeekerEventMsgNumber.ToString("D2"));
        }
        else
        {
            messageText = Localization.Get("evmsg_MemorySeekerMsgB" + GlobatData.gv().gMemorySeekerEventMsgNumber.ToString("D2"));
            GlobatData.gv().gMemorySeekerEventMsgNumber++;
            this.eventSecondMessage = Localization.Get("evmsg_MemorySeekerMsgB" + GlobatData.gv().gMemorySeekerEventMsgNumber.ToString("D2"));
        }
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.secondEventMessage) };
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 0.1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
    }

    /// <summary>
    /// Plays the same exclamation jump as eventHappen, then opens setMemorySeekerEndAEvent after
    /// 1.5 s. lastEvent is assigned in that delayed method, not here.
    /// </summary>
    private void triggerMemorySeekerEndAEvent()
    {
        this.setPause();
        this.exclamationSymbol.transform.localPosition = new Vector3(this.pathProgress.transform.localPosition.x + (this.pathProgress.fillAmount - 0.5f) * this.pathProgress.width, this.exclamationSymbol.transform.localPosition.y, this.exclamationSymbol.transform.localPosition.z);
        this.exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
        base.Invoke("hideExclamationSymbol", 1.5f);
        base.Invoke("setMemorySeekerEndAEvent", 1.5f);
        this.addMapIcon(BOUNS_HP_UNIT, 1f, "NPC", true);
    }

    private void setMemorySeekerEndAEvent()
    {
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_MEMORY_SEEKER_PID53_END);
        // Parameter03 must hold the exact name of a purchaseDungeonID member, otherwise Enum.Parse
        // throws.
        DungeonList.purchaseDungeonID purchaseDungeon = (DungeonList.purchaseDungeonID)Enum.Parse(typeof(DungeonList.purchaseDungeonID), this.lastEvent.Parameter03);
        DungeonList dungeon = DungeonList.getPurchaseDungeon(purchaseDungeon);
        this.eventSecondMessage = this.lastEvent.MessageString4;
        // The "{mapname}" placeholder in the fourth message string is filled with the localized
        // name of that dungeon.
        this.eventSecondMessage = this.eventSecondMessage.Replace("{mapname}", Localization.Get(dungeon.keyName));
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.secondEventMessage) };
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, this.lastEvent.MessageString, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("playETStartMsgSnd", 1f);
        base.Invoke("addTypewriteEffect", 1f);
    }

    /// <summary>
    /// Same jump as triggerMemorySeekerEndAEvent, but lastEvent is set before the 1.5 s delay
    /// because setMemorySeekerEndBEvent reads lastEvent.currentPage.
    /// </summary>
    private void triggerMemorySeekerEndBEvent()
    {
        this.setPause();
        this.lastEvent = EventList.getEventData(EventList.EventID.EVENT_MEMORY_SEEKER_PID54_END);
        this.exclamationSymbol.transform.localPosition = new Vector3(this.pathProgress.transform.localPosition.x + (this.pathProgress.fillAmount - 0.5f) * this.pathProgress.width, this.exclamationSymbol.transform.localPosition.y, this.exclamationSymbol.transform.localPosition.z);
        this.exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
        base.Invoke("hideExclamationSymbol", 1.5f);
        base.Invoke("setMemorySeekerEndBEvent", 1.5f);
        this.addMapIcon(BOUNS_HP_UNIT, 1f, "NPC", true);
    }

    /// <summary>
    /// Pages itself: the no button calls this method again, and each call shows the key for the
    /// current page, then advances currentPage. Page 1 opens with a 1 s delay, typewriter and
    /// sound. Later pages use 0.1 s.
    /// </summary>
    private void setMemorySeekerEndBEvent()
    {
        float delay = 0.1f;
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.setMemorySeekerEndBEvent), null };
        // The page number is read before the increment below. Page 1 gives
        // "evmsg_MemorySeekerMsgEndB01".
        string messageText = Localization.Get("evmsg_MemorySeekerMsgEndB" + this.lastEvent.currentPage.ToString("D2"));
        if (this.lastEvent.currentPage == 1)
        {
            delay = 1f;
        }
        if (this.lastEvent.currentPage == 3)
        {
            audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_outsiderTransfer);
        }
        // On page 4, owning the memory-seeker rune gem ends the chain with close and fade out.
        if ((this.lastEvent.currentPage == 4) && GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER))
        {
            options[0] = new eventOptionBtn.OnChooseOption(this.closeEventDisplay);
            options[1] = new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow);
        }
        // Without the gem, page 5 hands off to secondEventMessage with the rune message instead of
        // paging further.
        if (this.lastEvent.currentPage == 5)
        {
            this.eventSecondMessage = Localization.Get("evmsg_MemorySeekerMsgEndBRune");
            options[0] = new eventOptionBtn.OnChooseOption(this.secondEventMessage);
        }
        this.lastEvent.currentPage++;
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, delay, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        // Only page 1 (the one that set delay to 1f) gets the delayed sound and typewriter effect.
        if (delay == 1f)
        {
            base.Invoke("playETStartMsgSnd", 1f);
            base.Invoke("addTypewriteEffect", 1f);
        }
    }

    /// <summary>
    /// Skips the window and goes straight into a rare-monster combat, entering with arguments
    /// (false, true). It marks the map at the current percent with the mission-combat icon.
    /// </summary>
    private void triggerOutSiderTransferEvent()
    {
        GlobatData.gv().isRareMonsterCombat = true;
        this.enterCombat(false, true);
        this.addMapIcon(this.currentPercent, 0f, this.getEventIcon(EventList.EventID.EVENT_MISSION_COMBAT), true);
        this.switchOptionBtn(false);
    }

    private void setTransferMessage()
    {
        this.setPause();
        // The key keeps a literal "0" before the single digit. A roll of 2 gives
        // "UI_DialogMsg_Transfer02".
        int randValue = GlobatData.rndValue(1, 3);
        string actionText = "[000000]" + Localization.Get("UI_DialogMsg_Transfer0" + randValue.ToString("d1")) + "[-]";
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.closeEventDisplay), new eventOptionBtn.OnChooseOption(this.fadeOutEventWindow) };
        this.setEventWindow(null, null, false, actionText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        base.Invoke("addTypewriteEffect", 1f);
    }

    /// <summary>
    /// Self-paging rogue-priest talk. The counter is increased before use, so each call shows the
    /// next numbered key. When the counter reaches total − 1, the no button switches to
    /// secondEventMessage carrying the last page. For example, with a total of 8, pages 01–07 come
    /// from this method and 08 comes from secondEventMessage.
    /// </summary>
    private void roguePriestEvent()
    {
        eventOptionBtn.OnChooseOption[] options = new eventOptionBtn.OnChooseOption[] { new eventOptionBtn.OnChooseOption(this.roguePriestEvent) };
        audio_manager.EventSoundList eventsound = audio_manager.EventSoundList.event_none;
        this.roguePriestEventMsgNumberCurrent++;
        string messageText = Localization.Get("evmsg_RoguePriest" + this.roguePriestEventMsgNumberCurrent.ToString("D2"));
        if (this.roguePriestEventMsgNumberCurrent == (this.roguePriestEventMsgNumberTotal - 1))
        {
            options[0] = new eventOptionBtn.OnChooseOption(this.secondEventMessage);
            this.eventSecondMessage = Localization.Get("evmsg_RoguePriest" + this.roguePriestEventMsgNumberTotal.ToString("D2"));
        }
        // Sound cues are tied to pages 2 and 5 only.
        if (this.roguePriestEventMsgNumberCurrent == 2)
        {
            eventsound = audio_manager.EventSoundList.event_rogue_priest01;
        }
        else if (this.roguePriestEventMsgNumberCurrent == 5)
        {
            eventsound = audio_manager.EventSoundList.event_rogue_priest03;
        }
        // Uses lastEvent for the action and title keys, so lastEvent must already hold the
        // rogue-priest event.
        this.setEventWindow(Localization.Get(this.lastEvent.ActionStringKey), Localization.Get(this.lastEvent.TitleString), true, messageText, false, null, true, options, false, null, null, false, null, null, false, null, null, false, null, null, 0.1f, eventsound, audio_manager.EventSoundList.event_nextPage);
    }
   
	/// <summary>
	/// Resets paging to page 1 and stores the page count and key prefix, which severalPageEvent
	/// reads. It must be called before the first page is shown.
	/// </summary>
	private void setupSeveralPageEvent(int totalPage, string prefix)
    {
        this.gCurrentEventPage = 1;
        this.gTotalEventPage = totalPage;
        this.gEventMsgPrefix = prefix;
    }
}
