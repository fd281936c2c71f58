/*
 * Runs a set of scripted dungeon encounters as chains of event-window pages: each page registers
 * the handler that the next option press calls. Control moves from a trigger method, through a
 * delayed setup called by name with Unity's Invoke, into page handlers that show another page,
 * grant a resource, or set combatEnemy and call enterCombat. The handlers share scene fields such
 * as lastEvent, eventSecondMessage and per-event counters (gChallengeCombat, gLizardElementStep,
 * gAncientTombChooseResult), so each handler depends on the page before it having set them. Guide
 * bits and an event counter limit one-time rewards.
 */
using UnityEngine;

public partial class sceneCtl_dungeonExplore : MonoBehaviour {

    #region-------AncientTomb----------
    /// <summary>
    /// Handles the option press on the ancient tomb page. Option 1 rolls an outcome code into
    /// gAncientTombChooseResult and shows it; any other option shows the exit text.
    /// displayAncientTomeChooseResult reads that code on the following press, so both methods must
    /// agree that 2 means the archlich fight.
    /// </summary>
    public void pressAncientTombChooseBtn()
    {
        string messageTemp = string.Empty;

        if (GlobatData.gv().lastPressEventOptionBtn == 1)
        {
            // One roll decides both the elder gift and the lich check below. With both guide bits
            // already set, a roll of 65 skips the gift (not above 80) but triggers the lich (above
            // 40), and a roll of 30 falls through to the treasure branch.
            int rndGodGift = GlobatData.dice100();

            // While the bit is unset the elder gift is granted without a roll; after that it needs
            // a roll above 80. In both cases it is granted only while fewer than 10 elder gifts
            // are held, so at 10 even the first check drops to the lich branch.
            if ((!GlobatData.ChkGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H4_ELDER_GOD_GIFT) || rndGodGift > 80) &&
                GlobatData.getGodGiftCount(GodGift.GodGiftList.GOD_GIFT_ELDER) < 10)
            { 
                messageTemp = Localization.Get("evmsgAncientTomb05");
                eventSecondMessage = Localization.Get("evmsgAncientTomb07");

                // Setting the bit here is what puts later visits onto the above-80 roll.
                GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H4_ELDER_GOD_GIFT);

                gAncientTombChooseResult = 1;
                // The gift goes into the adventure list; the eventSecondMessage set above is shown
                // by secondEventMessage on the next press.
                GlobatData.gv().adventure_GogGift.Add(GodGift.GodGiftList.GOD_GIFT_ELDER);
            }
            else
            {
                // Mirrors the gift rule: the lich fight is forced while its bit is unset and later
                // needs the same roll to be above 40.
                if (!GlobatData.ChkGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H4_LICH) || rndGodGift > 40)
                {
                    messageTemp = Localization.Get("evmsgAncientTomb04");
                    
                    GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H4_LICH);

                    gAncientTombChooseResult = 2;
                }
                else
                {                
                    messageTemp = Localization.Get("evmsgAncientTomb06");
                    // A second, separate roll picks the treasure, so the roll that failed the
                    // checks above does not shape this choice.
                    int rndGet = GlobatData.dice100();

                    // The diamond is a one-time reward guarded by its own guide bit. Once that bit
                    // is set, a roll of 80 goes to the shard branch instead, because it is also
                    // above 50.
                    if (rndGet > 70 && !GlobatData.ChkGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H4_DIAMOND))
                    {
                        GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H4_DIAMOND);
                        gAncientTombChooseResult = 3;
                        eventSecondMessage = Localization.Get("evmsg_FewResDiamon");
                        // The <p1> slot in the localized template receives the amount, here a
                        // fixed single diamond.
                        eventSecondMessage = eventSecondMessage.Replace("<p1>", 1.ToString());
                        GlobatData.gv().adventure_Diamon++;
                    }
                    else if (rndGet > 50)
                    {
                        gAncientTombChooseResult = 4;
                        int gemCount = GlobatData.rndValue(10, 25);
                        eventSecondMessage = Localization.Get("evmsg_FewResShard");
                        eventSecondMessage = eventSecondMessage.Replace("<p1>", gemCount.ToString());
                        GlobatData.gv().adventure_Shard += (uint)gemCount;
                    }
                    else
                    {
                        gAncientTombChooseResult = 5;
                        int gold = GlobatData.rndValue(1000, 3000);
                        eventSecondMessage = Localization.Get("evmsg_FewResGold");
                        eventSecondMessage = eventSecondMessage.Replace("<p1>", gold.ToString());
                        GlobatData.gv().adventure_Gold += (uint)gold;
                    }
                }
            }
            
            // This page uses no opening sound and a 0.1 second delay, unlike the 1 second delay
            // and event sound of the setup pages that open an event.
            audio_manager.EventSoundList sndPage1 = audio_manager.EventSoundList.event_none;
            audio_manager.EventSoundList sndPage2 = audio_manager.EventSoundList.event_nextPage;
            float delay = 0.1f;

            // The single continue press goes to displayAncientTomeChooseResult, which acts on the
            // code set above.
            eventOptionBtn.OnChooseOption[] HandlerList = new eventOptionBtn.OnChooseOption[] {
                displayAncientTomeChooseResult
            };

            // Every call in this file passes, in order: action text, title, true, page message,
            // false, null. Next comes either true with one handler array for a single continue
            // button, or false, null followed by four flag-label-handlers triples for up to four
            // choice buttons. The delay and two sounds come last.
            setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                    messageTemp, false, null, true, HandlerList,
                    false, null, null, false, null, null, false, null, null, false, null, null, delay, sndPage1, sndPage2);
        }
        else
        {
            // Any option other than 1 leaves with the exit text through the shared
            // secondEventMessage path.
            eventSecondMessage = Localization.Get("evmsgAncientExit");
            secondEventMessage();
        }            
    }    

    /// <summary>
    /// Second step of the tomb flow. Code 2 closes and fades the event window and starts a rare
    /// boss fight against the archlich. Every other code (1, 3, 4 or 5) shows the
    /// eventSecondMessage prepared by pressAncientTombChooseBtn.
    /// </summary>
    private void displayAncientTomeChooseResult()
    {
        if (gAncientTombChooseResult == 2)
        {
            closeEventDisplay();
            fadeOutEventDialogWindow();

            // The enemy and the rare-boss flag are stored on GlobatData.gv() before enterCombat is
            // called; every combat start in this file follows that order.
            GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON244_ARCHLICH, true);
            GlobatData.gv().isRareBossCombat = true;

            enterCombat(true, false);
        }
        else
        {
            secondEventMessage();
        }
    }
    
    #endregion

    #region----------CookBook Event----------
    /// <summary>
    /// Starts the cookbook encounter: pauses exploration, calls switchOptionBtn(false) and bounces
    /// the exclamation mark over the current path position. After 1.5 seconds it hides the mark and
    /// opens the event through setCookBookEvent.
    /// </summary>
    private void triggerCookBookEvent()
	{
		setPause();
		switchOptionBtn(false);
		
		// The mark's x is the progress bar's local x plus (fillAmount − 0.5) × width. A fill of
		// 0.5 puts it exactly at the bar's x, and a fill of 0.75 on a 400-wide bar gives an offset
		// of +100.
		exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width,
		                                                        exclamationSymbol.transform.localPosition.y,
		                                                        exclamationSymbol.transform.localPosition.z);

		exclamationAnimate.SetTrigger("startJump");
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
		
		// Invoke finds methods by their name string, so renaming hideExclamationSymbol or
		// setCookBookEvent breaks these calls without a compile error. Both fire after the same
		// 1.5 second delay.
		Invoke("hideExclamationSymbol",1.5f);
		Invoke("setCookBookEvent", 1.5f);

		// Adds a "camp" icon to the map; the challenge, lizard and summon triggers make the same
		// call with "Combat_rare2".
		addMapIcon(BOUNS_HP_UNIT, 1f, "camp", true);
	}

	/// <summary>
	/// Chooses the hidden passage event by guide bit: the first run shows the four-page first
	/// version and sets the bit, and every later run shows the three-page second version. Both go
	/// through setupSeveralPageEvent with their key prefix, and the single handler severalPageEvent
	/// steps through those pages.
	/// </summary>
	private void setCookBookEvent()
	{
        if(GlobatData.ChkGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H2_EVENT))
        {
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_SECOND);
            setupSeveralPageEvent(3, "evmsgHiddenPassage02_");
        }
        else
        {
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_FIRST);
            setupSeveralPageEvent(4, "evmsgHiddenPassage01_");
            // The bit is set only after the first version is chosen, so the check above sends
            // every later run to the second version.
            GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H2_EVENT);
        }
                    
		eventOptionBtn.OnChooseOption[] HandlerList = new eventOptionBtn.OnChooseOption[] {
			severalPageEvent
		};
		
		// This sound opens the page; event_messageDisplay is passed as the second sound.
		audio_manager.EventSoundList sndPage1 = audio_manager.EventSoundList.event_leftRightPathEvent;

		setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
		               lastEvent.MessageString, false, null, true, HandlerList,
		               false, null, null, false, null, null, false, null, null, false, null, null, 1f, 
		               sndPage1, audio_manager.EventSoundList.event_messageDisplay);

	}

    /// <summary>
    /// Rolls one resource reward, adds it to the adventure totals and fills eventSecondMessage with
    /// the matching text. It returns 1 for the one-time diamond, 2 for shards and 3 for gold. The
    /// thresholds match the tomb treasure branch, but this event has its own diamond bit, so each
    /// event's diamond is awarded once, separately.
    /// </summary>
    private int getCookbookEventReward()
    {
        int rndReward = GlobatData.dice100();

        // With this diamond bit already set, a roll above 70 falls to the shard branch because it
        // is also above 50.
        if (rndReward > 70 && !GlobatData.ChkGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H2_DIAMOND))
        {
            eventSecondMessage = Localization.Get("evmsg_FewResDiamon");
            eventSecondMessage = eventSecondMessage.Replace("<p1>", 1.ToString());
            GlobatData.gv().adventure_Diamon++;

            GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_D10H2_DIAMOND);
            return 1;            
        }
        else if (rndReward > 50)
        {
            int gemCount = GlobatData.rndValue(10, 25);
            eventSecondMessage = Localization.Get("evmsg_FewResShard");
            eventSecondMessage = eventSecondMessage.Replace("<p1>", gemCount.ToString());
            GlobatData.gv().adventure_Shard += (uint)gemCount;
            return 2;
        }
        else
        {
            int gold = GlobatData.rndValue(1000, 3000);
            eventSecondMessage = Localization.Get("evmsg_FewResGold");
            eventSecondMessage = eventSecondMessage.Replace("<p1>", gold.ToString());
            GlobatData.gv().adventure_Gold += (uint)gold;
            return 3;
        }
    }
    #endregion

    #region---------ChallengeCombatEVent---------
    /// <summary>
    /// Starts the challenge combat encounter with the same pause, exclamation mark and 1.5 second
    /// Invoke pattern as the cookbook trigger, then opens it through setChallengeCombatEvent.
    /// Unlike that trigger, it does not call switchOptionBtn(false).
    /// </summary>
    private void triggerChallengeCombatEvent()
    {
        setPause();
        
        exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width,
                                                                exclamationSymbol.transform.localPosition.y,
                                                                exclamationSymbol.transform.localPosition.z);

        exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);

        Invoke("hideExclamationSymbol", 1.5f);
        Invoke("setChallengeCombatEvent", 1.5f);

        addMapIcon(BOUNS_HP_UNIT, 1f, "Combat_rare2", true);
    }

    /// <summary>
    /// Loads the challenge event into lastEvent, whose action and title text every later page in
    /// this chain reads, and routes the first press to challengeCombat_Next.
    /// </summary>
    private void setChallengeCombatEvent()
    {
        lastEvent = EventList.getEventData(EventList.EventID.EVENT_CHALLENGE_COMBAT);
        
        eventOptionBtn.OnChooseOption[] HandlerList = new eventOptionBtn.OnChooseOption[] {
            challengeCombat_Next
        };

        audio_manager.EventSoundList sndPage1 = audio_manager.EventSoundList.event_nightDemon;

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                    lastEvent.MessageString, false, null, true, HandlerList,
                    false, null, null, false, null, null, false, null, null, false, null, null, 1f, 
                    sndPage1, audio_manager.EventSoundList.event_messageDisplay);
    }

    /// <summary>
    /// Advances through numbered story pages. Each press increments gChallengeCombat and shows the
    /// key "evmsgChallengeCombat" plus the counter as two digits, so a counter of 1 shows
    /// "evmsgChallengeCombat01".
    /// </summary>
    private void challengeCombat_Next()
    {
        gChallengeCombat++;
        
        string message = Localization.Get("evmsgChallengeCombat" + gChallengeCombat.ToString("D2"));
        
        eventOptionBtn.OnChooseOption[] HandlerList = new eventOptionBtn.OnChooseOption[] { challengeCombat_Next};

        // If the counter was 4 before this press, this press shows page 05 and routes the next
        // press to challengeCombat_Select instead of back here.
        if (gChallengeCombat >= 5)
        {
            HandlerList[0] = challengeCombat_Select;
        }

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                        message, false, null, true, HandlerList,
                        false, null, null, false, null, null, false, null, null, false, null, null, 0.1f,
                        audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);

    }

    /// <summary>
    /// Choice page. The counter is not advanced, so the same numbered text is shown again, now with
    /// three buttons: accept the challenge, duel, or leave. eventSecondMessage is preloaded with
    /// the evmsgChallengeCombat10 text.
    /// </summary>
    private void challengeCombat_Select()
    {
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { challengeCombat_Challenge };
        eventOptionBtn.OnChooseOption[] OP02 = new eventOptionBtn.OnChooseOption[] { challengeCombat_Attack };
        eventOptionBtn.OnChooseOption[] OP03 = new eventOptionBtn.OnChooseOption[] { challengeCombat_Leave };

        string message = Localization.Get("evmsgChallengeCombat" + gChallengeCombat.ToString("D2"));
        eventSecondMessage = Localization.Get("evmsgChallengeCombat10");

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                       message, false, null, false, null,
                       true, Localization.Get("evmsgChallengeCombatAccept"),
                       OP01, true, Localization.Get("evmsgChallengeCombatDual"),
                       OP02, true, Localization.Get("evmsgAncientSealStartMsg01_OP02"),
                       OP03, false, null, null, 0.1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_messageDisplay);

    }

    /// <summary>
    /// Accepting shows page 07 with no delay and a single continue to challengeCombat_Challenge02.
    /// The possessed rune effect sound plays while the window opens.
    /// </summary>
    private void challengeCombat_Challenge()
    {
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { challengeCombat_Challenge02 };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, 
                       Localization.Get("evmsgChallengeCombat07"), false, null, true, OP01,
                       false, null, null, false, 
                       null, null, false, null, null, false, null, 
                       null, 0f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nightDemon);

        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_possessed);
    }

    /// <summary>
    /// Starts the special challenge fight. setSpecialChallenge runs first, then the enemy is looked
    /// up from CHALLENGE_COMBAT_VAR_TESTMONID and the challenge and rare-monster flags are set
    /// before enterCombat(false, false). lastEvent is set to null here, as in
    /// challengeCombat_Attack02 and lizardElement_Attack02.
    /// </summary>
    private void challengeCombat_Challenge02()
    {
        setSpecialChallenge();

        lastEvent = null;
        // Unlike the other monster lookups in this file, this one passes false as the second
        // argument.
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(GlobatData.gv().CHALLENGE_COMBAT_VAR_TESTMONID, false); 
        GlobatData.gv().isChallengeCombat = true;
        GlobatData.gv().isRareMonsterCombat = true;
        closeEventDisplay();
        fadeOutEventDialogWindow();

        enterCombat(false, false);
    }

    /// <summary>
    /// Choosing to fight stores the night demon as combatEnemy right away, before its page 09 is
    /// shown, so challengeCombat_Attack02 only has to start the fight.
    /// </summary>
    private void challengeCombat_Attack()
    {
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON207_NIGHT_DEMON, true);

        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { challengeCombat_Attack02 };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                       Localization.Get("evmsgChallengeCombat09"), false, null, true, OP01,
                       false, null, null, false, null, null, false, null, 
                       null, false, null, null, 0f, audio_manager.EventSoundList.event_none, 
                       audio_manager.EventSoundList.event_nightDemon);
    }

    /// <summary>
    /// Ends the duel choice. It clears lastEvent, closes and fades the window, sets loot experience
    /// and flags a rare boss fight before enterCombat(true, false).
    /// </summary>
    private void challengeCombat_Attack02()
    {
        lastEvent = null;
        closeEventDisplay();
        fadeOutEventDialogWindow();

        // The exp value comes from DungeonList for GlobatData.gv().selectedStage, so the reward
        // follows the stage being explored rather than the monster.
        GlobatData.gv().combatLootEXP = (uint)(DungeonList.getDungeon(GlobatData.gv().selectedStage).exp);
        GlobatData.gv().isRareBossCombat = true;

        enterCombat(true, false);
    }

    /// <summary>
    /// Leaving shows the evmsgChallengeCombat10 text through secondEventMessage, with no combat.
    /// </summary>
    private void challengeCombat_Leave()
    {
        eventSecondMessage = Localization.Get("evmsgChallengeCombat10");
        secondEventMessage();
    }

    /// <summary>
    /// Opens the reward page after a challenge combat: pauses, loads the end event into lastEvent
    /// and routes the continue press to triggerChallengeCombatRewardEvent2. It uses no exclamation
    /// mark and no Invoke delay.
    /// </summary>
    private void triggerChallengeCombatRewardEvent()
    {
        setPause();
                        
        eventOptionBtn.OnChooseOption[] OP02 = new eventOptionBtn.OnChooseOption[] {
                                                triggerChallengeCombatRewardEvent2
		                                        };

        lastEvent = EventList.getEventData(EventList.EventID.EVENT_CHALLENGE_COMBAT_END);

        audio_manager.EventSoundList sndPage1 = audio_manager.EventSoundList.event_none;
        
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                       lastEvent.MessageString, false, null, true, OP02,
                       false, null, null, false, null, null, false, null, null, false, null, null, 0.1f,
                       sndPage1, audio_manager.EventSoundList.event_messageDisplay);
    }

    /// <summary>
    /// Rolls cocoonResult and grants one reward with a matching UI sound. It then shows the amount
    /// with a two-entry handler array, closeEventDisplay and fadeOutEventWindow, for the final
    /// press.
    /// </summary>
    private void triggerChallengeCombatRewardEvent2()
    {
        eventOptionBtn.OnChooseOption[] OP02 = new eventOptionBtn.OnChooseOption[] {
                                                closeEventDisplay, fadeOutEventWindow
                                               };

		cocoonResult = GlobatData.rndValue(1, 3);
		string messageTemp = string.Empty;

        // Diamonds from this event are capped by the EV_CHALLENGE_DIAMOND counter, which must be
        // below 3 and is raised by 1 on each award. A roll of 1 at the cap fails this test and,
        // not being 2, ends in the gold branch.
        if (cocoonResult == 1 && GlobatData.getEventDB(GlobatData.eventDBValue.EV_CHALLENGE_DIAMOND) < 3)
		{
			messageTemp = Localization.Get("evmsg_FewResDiamon");
			messageTemp = messageTemp.Replace("<p1>", 1.ToString());
			GlobatData.gv().adventure_Diamon++;
            GlobatData.addEventDB(GlobatData.eventDBValue.EV_CHALLENGE_DIAMOND, 1);
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem);
		}
		else if (cocoonResult == 2)
		{
			// The lower bounds here (15 to 25 shards, 1500 to 3000 gold) are higher than those of
			// the tomb and cookbook rewards (10 to 25, 1000 to 3000).
			int gemCount = GlobatData.rndValue(15, 25);
			messageTemp = Localization.Get("evmsg_FewResShard");
			messageTemp = messageTemp.Replace("<p1>", gemCount.ToString());
			GlobatData.gv().adventure_Shard += (uint)gemCount;
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
		}
		else
		{
            // Setting cocoonResult to 3 keeps it matching the gold reward when a capped diamond
            // roll of 1 falls through to here.
            cocoonResult = 3;
			int gold = GlobatData.rndValue(1500, 3000);
			messageTemp = Localization.Get("evmsg_FewResGold");
			messageTemp = messageTemp.Replace("<p1>", gold.ToString());
			GlobatData.gv().adventure_Gold += (uint)gold;
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
		}

		setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
		               messageTemp, false, null, true, OP02,
		               false, null, null, false, null, null, false, null, null, false, null, null, 0f,
		               audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
    }

    #endregion

    #region-------LizardElemental_Event---------

    /// <summary>
    /// Starts the lizard shaman element encounter with the shared pause, exclamation mark and 1.5
    /// second Invoke pattern, then opens it through setLizardElementEvent.
    /// </summary>
    private void triggerLizardElement_Event()
    {
        setPause();

        exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width,
                exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);

        exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);

        Invoke("hideExclamationSymbol", 1.5f);
        Invoke("setLizardElementEvent", 1.5f);

        addMapIcon(BOUNS_HP_UNIT, 1f, "Combat_rare2", true);
    }

    /// <summary>
    /// Loads the lizard shaman event into lastEvent. Its Parameter01 is later used both as crystal
    /// cost text and, parsed, as the number of crystals spent. The first press goes to
    /// lizardElement_nextMessage.
    /// </summary>
    private void setLizardElementEvent()
    {
        lastEvent = EventList.getEventData(EventList.EventID.EVENT_LIZARD_SHAMAN_ELEMENT);

        eventOptionBtn.OnChooseOption[] HandlerList = new eventOptionBtn.OnChooseOption[] {
            lizardElement_nextMessage
        };

        audio_manager.EventSoundList sndPage1 = audio_manager.EventSoundList.event_lizardmanthug;

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                    lastEvent.MessageString, false, null, true, HandlerList,
                    false, null, null, false, null, null, false, null, null, false, null, null,
            1f, sndPage1, audio_manager.EventSoundList.event_messageDisplay);
    }

    /// <summary>
    /// Resets gLizardElementStep to 0 and offers talk, attack or leave. The leave button calls
    /// secondEventMessage directly, which shows the evmsgLizardShamanElement07 text stored here.
    /// </summary>
    private void lizardElement_nextMessage()
    {
        gLizardElementStep = 0;
        
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { lizardElement_Talk };
        eventOptionBtn.OnChooseOption[] OP02 = new eventOptionBtn.OnChooseOption[] { lizardElement_Attack };
        eventOptionBtn.OnChooseOption[] OP03 = new eventOptionBtn.OnChooseOption[] { secondEventMessage };
        
        eventSecondMessage = Localization.Get("evmsgLizardShamanElement07");

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                       lastEvent.MessageString2, false, null, 
                       false, null, true, 
                       Localization.Get("evmsgLizardShamanElementTalk"), OP01,
                       true, Localization.Get("evmsg_goblinoverlordOption01"),
                       OP02, true, Localization.Get("evmsgAncientSealStartMsg01_OP02"),
                       OP03, false, null, null, 0.1f, 
                       audio_manager.EventSoundList.event_none , 
                       audio_manager.EventSoundList.event_messageDisplay);
    }

    /// <summary>
    /// Talk pages. Each press advances gLizardElementStep: step 1 shows text 03 and step 2 shows
    /// text 04. The third press shows text 05, prepares the element offer in eventSecondMessage and
    /// routes the next press to lizardElement_Select.
    /// </summary>
    private void lizardElement_Talk()
    {
        gLizardElementStep++;
        
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { lizardElement_Talk };
        
        string tempMessage = string.Empty;

        if(gLizardElementStep == 1)
        {
            tempMessage = Localization.Get("evmsgLizardShamanElement03");
        }
        else if(gLizardElementStep == 2)
        {
            tempMessage = Localization.Get("evmsgLizardShamanElement04");
        }
        else
        {
            tempMessage = Localization.Get("evmsgLizardShamanElement05");
            eventSecondMessage = Localization.Get("evmsgLizardShamanElement06");
            // <p1> receives Parameter01 as raw text; lizardElement_ChooseElement parses the same
            // value as the crystal cost.
            eventSecondMessage = eventSecondMessage.Replace("<p1>",lastEvent.Parameter01);

            OP01[0] = lizardElement_Select;

            // The step is set back to 1 so the selection page opens on its first pair of elements.
            gLizardElementStep = 1;
        }

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                       tempMessage, false, null,
                       true, OP01,
                       false, null, null,
                       false, null, null, false, null, null, false, null, null, 0.1f, 
            audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
    }

    /// <summary>
    /// Shows one of three element pages, chosen by gLizardElementStep. Each has two element
    /// buttons, an "other" button that calls lizardElement_NextElement, and a fourth button. Steps
    /// 1 and 2 offer attack as the fourth button. The else page, reached at step 3 or 0, offers
    /// leave and resets the step to 0, so the pages cycle 1, 2, 3 then 0, then 1 again.
    /// </summary>
    private void lizardElement_Select()
    {
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { lizardElement_ChooseElement };
        eventOptionBtn.OnChooseOption[] OP02 = new eventOptionBtn.OnChooseOption[] { lizardElement_ChooseElement };
        eventOptionBtn.OnChooseOption[] OP03 = new eventOptionBtn.OnChooseOption[] { lizardElement_NextElement };
        eventOptionBtn.OnChooseOption[] OP04 = new eventOptionBtn.OnChooseOption[] { lizardElement_Attack };
        
        string tempOP01 = string.Empty;
        string tempOP02 = string.Empty;
        string tempOP03 = string.Empty;
        string tempOP04 = string.Empty;

        // Each label key shares its number with the monster that lizardElement_ChooseElement
        // summons for the same button. At step 1, buttons 1 and 2 spend red and blue crystals; at
        // step 2, green and yellow; at step 0, white and purple.
        if(gLizardElementStep == 1)
        {
            tempOP01 = Localization.Get("M214");
            tempOP02 = Localization.Get("M213");
            tempOP03 = Localization.Get("evmsgLizardShamanElementOther");
            tempOP04 = Localization.Get("evmsg_goblinoverlordOption01");
        }
        else if(gLizardElementStep == 2)
        {
            tempOP01 = Localization.Get("M215");
            tempOP02 = Localization.Get("M212");
            tempOP03 = Localization.Get("evmsgLizardShamanElementOther");
            tempOP04 = Localization.Get("evmsg_goblinoverlordOption01");
        }
        else
        {
            tempOP01 = Localization.Get("M211");
            tempOP02 = Localization.Get("M216");
            tempOP03 = Localization.Get("evmsgLizardShamanElementOther");
            tempOP04 = Localization.Get("evmsgAncientSealStartMsg01_OP02");

            // Only the third page replaces attack with leave, which shows the
            // evmsgLizardShamanElement07 text.
            OP04[0] = lizardElement_Leave;

            gLizardElementStep = 0;
        }
                   
        // The crystal panel is shown and refreshed, so the counts are visible while choosing.
        panel_allCrystal.gameObject.SetActive(true);
        panel_allCrystal.setCrystelDisplay();

        // The page body is eventSecondMessage. It holds either the element offer or the shortage
        // text set by lizardElement_ChooseElement.
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                       eventSecondMessage, false, null, 
                       false, null, true, 
                       tempOP01, OP01, true, 
                       tempOP02, OP02, true, 
                       tempOP03, OP03, true, 
                       tempOP04, OP04, 0f, 
                       audio_manager.EventSoundList.event_none, 
                       audio_manager.EventSoundList.event_messageDisplay);

        // The offer text is restored after the window is built, so a shortage message shows only
        // once and the next showing of this page returns to the normal offer.
        eventSecondMessage = Localization.Get("evmsgLizardShamanElement06");
        eventSecondMessage = eventSecondMessage.Replace("<p1>", lastEvent.Parameter01);
    }

    /// <summary>
    /// Resolves an element button. The pair (gLizardElementStep, lastPressEventOptionBtn) picks a
    /// crystal colour and an elemental, and the crystal count must reach Parameter01. On success
    /// the cost is deducted and lizardElement_ChooseElement2 summons that elemental. On a shortage
    /// the text goes into eventSecondMessage and the selection page is shown again at the same
    /// step. Any pair outside the six cases does nothing.
    /// </summary>
    private void lizardElement_ChooseElement()
    {
        // The shortage text is wrapped in the colour tag pair [000000] and [-].
        string message = "[000000]" + Localization.Get("CRYSTAL_NOT_ENOUGH") + "[-]";

        // int.Parse throws a FormatException if Parameter01 is not a plain integer, which ends
        // this handler before any crystal is checked.
        int consumeCount = int.Parse(lastEvent.Parameter01);

        if (gLizardElementStep == 1 &&
            GlobatData.gv().lastPressEventOptionBtn == 1)
        {
            // Example: with a cost of 5 and 3 red crystals, the shortage page is shown and nothing
            // is spent. With 5 or more, adding −5 removes the cost.
            if (GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_RED) < consumeCount)
            {
                eventSecondMessage = message;
                lizardElement_Select();
            }
            else
            {
                GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_RED, -consumeCount);
                lizardElement_ChooseElement2(Monster.MonsterList.MON214_FIRE_ELEMENTAL);
            }            
        }
        else if (gLizardElementStep == 1 &&
                GlobatData.gv().lastPressEventOptionBtn == 2)
        {
            if (GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_BLUE) < consumeCount)
            {
                eventSecondMessage = message;
                lizardElement_Select();
            }                
            else
            {
                GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_BLUE, -consumeCount);
                lizardElement_ChooseElement2(Monster.MonsterList.MON213_WATER_ELEMENTAL);
            }            
        }
        else if (gLizardElementStep == 2 &&
                GlobatData.gv().lastPressEventOptionBtn == 1)
        {
            if (GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_GREEN) < consumeCount)
            {
                eventSecondMessage = message;
                lizardElement_Select();
            }               
            else
            {
                GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_GREEN, -consumeCount);
                lizardElement_ChooseElement2(Monster.MonsterList.MON215_WIND_ELEMENT);
            }
        }            
        else if (gLizardElementStep == 2 &&
                GlobatData.gv().lastPressEventOptionBtn == 2)
        {
            if (GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_YELLOW) < consumeCount)
            {
                eventSecondMessage = message;
                lizardElement_Select();
            }
            else
            {
                GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, -consumeCount);
                lizardElement_ChooseElement2(Monster.MonsterList.MON212_EARTH_ELEMENT);
            }
        }
        else if (gLizardElementStep == 0 &&
                GlobatData.gv().lastPressEventOptionBtn == 1)
        {
            if (GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_WHITE) < consumeCount)
            {
                eventSecondMessage = message;
                lizardElement_Select();
            }
            else
            {
                GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_WHITE, -consumeCount);
                lizardElement_ChooseElement2(Monster.MonsterList.MON211_LIGHT_ELEMENT);
            }
        }            
        else if (gLizardElementStep == 0 &&
                GlobatData.gv().lastPressEventOptionBtn == 2)
        {
            if (GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_PURPLE) < consumeCount)
            {
                eventSecondMessage = message;
                lizardElement_Select();
            }
            else
            {
                GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, -consumeCount);
                lizardElement_ChooseElement2(Monster.MonsterList.MON216_DARK_ELEMENTS);
            }
        }
    }

    /// <summary>
    /// Plays the summon and stores the chosen elemental as combatEnemy. It opens
    /// Panel_SummonElementEffect and keeps it in gPanelEffect so lizardElement_Attack02 can later
    /// stop its particles. It also refreshes the crystal display after the deduction and plays a
    /// hit sound, then a second sound 0.5 seconds later. The single continue goes to
    /// lizardElement_Attack02.
    /// </summary>
    private void lizardElement_ChooseElement2(Monster.MonsterList mID)
    {
        gPanelEffect = GlobatData.displaySpecifyPanel("Panel_SummonElementEffect");

        panel_allCrystal.setCrystelDisplay();
        
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_crystallized);
        // playRuneSoundClipDelay is passed to StartCoroutine, so its 0.5 second wait runs as a
        // coroutine and does not block this method.
        StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.effect_despairWord, 0.5f));

        GlobatData.gv().combatEnemy = Monster.getMonsterByID(mID, true);
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { lizardElement_Attack02 };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                        Localization.Get("evmsgLizardShamanElement09"), false, null, 
                        true, OP01,
                        false, null, null,
                        false, null, null, false, null, null, false, null, null, 0.5f, 
                        audio_manager.EventSoundList.event_none, 
                        audio_manager.EventSoundList.event_none);
    }

    /// <summary>
    /// Moves the selection page to the next element pair; at step 3 the page itself wraps the step
    /// back to 0.
    /// </summary>
    private void lizardElement_NextElement()
    {
        gLizardElementStep++;
        lizardElement_Select();
    }
    
    /// <summary>
    /// Attacking fights the lizardman shaman itself. The enemy is stored now, page 08 is shown, and
    /// the continue press goes to the same lizardElement_Attack02 used after a summon.
    /// </summary>
    private void lizardElement_Attack()
    {
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON217_LIZARDMAN_SHAMAN, true);
        
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { lizardElement_Attack02 };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                       Localization.Get("evmsgLizardShamanElement08"), false, null, 
                       true, OP01,
                       false, null, null,
                       false, null, null, false, null, null, false, null, null, 0f, 
                       audio_manager.EventSoundList.event_none, 
                       audio_manager.EventSoundList.event_lizardmanthug);
    }

    /// <summary>
    /// Shared combat start for both the shaman and summoned elementals. It clears lastEvent, closes
    /// and fades the window, sets loot exp from the selected dungeon, flags a rare boss fight and
    /// enters combat.
    /// </summary>
    private void lizardElement_Attack02()
    {
        lastEvent = null;
        closeEventDisplay();
        fadeOutEventDialogWindow();

        GlobatData.gv().combatLootEXP = (uint)(DungeonList.getDungeon(GlobatData.gv().selectedStage).exp);
        GlobatData.gv().isRareBossCombat = true;

        enterCombat(true, false);

		// If a summon effect panel was opened, its EffectP_OutsiderTransfer emission rate is set
		// to 0 so it stops spawning new particles. Particles already emitted are left to finish.
		if(gPanelEffect != null)
		{
			gPanelEffect.transform.FindChild("EffectP_OutsiderTransfer").GetComponent<ParticleSystem>().emissionRate = 0f;
		}
    }

    /// <summary>
    /// Leaving from the third element page shows the evmsgLizardShamanElement07 text, with no
    /// combat.
    /// </summary>
    private void lizardElement_Leave()
    {
        eventSecondMessage = Localization.Get("evmsgLizardShamanElement07");
        secondEventMessage();
    }

	#endregion

    #region---------SummonCombat
    /// <summary>
    /// Starts the orc shaman summon encounter with the shared pause, exclamation mark and 1.5
    /// second Invoke pattern, then opens it through setSummonCombatEvent.
    /// </summary>
    private void triggerSummonCombatEvent()
    {
        setPause();

        exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width,
                                                                    exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);

        exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);

        Invoke("hideExclamationSymbol", 1.5f);
        Invoke("setSummonCombatEvent", 1.5f);

        addMapIcon(BOUNS_HP_UNIT, 1f, "Combat_rare2", true);
    }

    /// <summary>
    /// Loads the orc shaman event into lastEvent and sends the first continue to summonCombatNext.
    /// That method shows MessageString2 and leads on to the choice page.
    /// </summary>
    private void setSummonCombatEvent()
    {
        lastEvent = EventList.getEventData(EventList.EventID.EVENT_ORC_SHAMAN_TEST_COMBAT);

        eventOptionBtn.OnChooseOption[] HandlerList = new eventOptionBtn.OnChooseOption[] {
            summonCombatNext
        };

        audio_manager.EventSoundList sndPage1 = audio_manager.EventSoundList.event_orcShaman;

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                    lastEvent.MessageString, false, null, true, HandlerList,
                    false, null, null, false, null, null, false, null, null, false, null, null, 1f, 
                    sndPage1, audio_manager.EventSoundList.event_messageDisplay);
    }

    private void summonCombatNext()
    {
        eventOptionBtn.OnChooseOption[] HandlerList = new eventOptionBtn.OnChooseOption[] {
            summonCombatSelect
        };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                    lastEvent.MessageString2, false, null, true, HandlerList,
                    false, null, null, false, null, null, false, null, null, false, null, null, 0.1f, 
                    audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
    }

    /// <summary>
    /// Choice page. It shows the resource panel and builds the pay option label by putting
    /// Parameter01 into the &lt;gold&gt; slot of evmsg_PayGoldOpt. The buttons are pay, attack or
    /// leave. eventSecondMessage is preset from MessageStringKey04 with the "_03" suffix, and the
    /// leave button's secondEventMessage shows it.
    /// </summary>
    private void summonCombatSelect()
    {
        resourcePanel.SetActive(true);
        eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { summonCombatDisplayList };
        eventOptionBtn.OnChooseOption[] OP02 = new eventOptionBtn.OnChooseOption[] { summonCombatAttack };
        eventOptionBtn.OnChooseOption[] OP03 = new eventOptionBtn.OnChooseOption[] { secondEventMessage };

        eventSecondMessage = Localization.Get(lastEvent.MessageStringKey04 + "_03");
        string goldRequire = Localization.Get("evmsg_PayGoldOpt");
        goldRequire = goldRequire.Replace("<gold>",lastEvent.Parameter01);

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                      lastEvent.MessageString3, false, null, false, null,
                      true, goldRequire,
                      OP01, true, Localization.Get("evmsg_goblinoverlordOption01"),
                      OP02, true, Localization.Get("evmsgAncientSealStartMsg01_OP02"),
                      OP03, false, null, null, 0.1f, 
                      audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
    }

    /// <summary>
    /// Pays for the summon, parsing Parameter01 as the gold cost. With too little gold, the
    /// purchase dialog opens and the event window is left as it is. Otherwise the gold is removed,
    /// a purchase sound plays and the MessageStringKey04 "_01" page is shown, with its continue
    /// routed to summonCombatDisplayList02. Example: a cost of 500 with 300 gold opens the dialog;
    /// with 800 gold, 500 is removed.
    /// </summary>
    private void summonCombatDisplayList()
    {
        int consumeGold = int.Parse(lastEvent.Parameter01);

        if (GlobatData.getGold() < consumeGold)
        {
            GlobatData.displayIAPAskMessageDialog(1);
        }
        else
        {
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
            GlobatData.addGold(-consumeGold);

            eventOptionBtn.OnChooseOption[] OP01 = new eventOptionBtn.OnChooseOption[] { summonCombatDisplayList02 };

            setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true,
                        Localization.Get(lastEvent.MessageStringKey04 + "_01"), false, null, true, OP01,
                        false, null, null, false, null, null, false, null, null, false, null, null, 0.1f,
                        audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_nextPage);
        }            
    }
    #endregion
}
