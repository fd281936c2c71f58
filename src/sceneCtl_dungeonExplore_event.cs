/*
 * Builds the dungeon exploration event dialogs and the actions behind their buttons, as part of
 * the scene controller. Handlers read lastEvent, put page text into eventSecondMessage and call
 * setEventWindow with arrays of OnChooseOption delegates. secondEventMessage is the shared
 * follow-up page that most buttons lead to. It picks its next-step delegates, sounds and closure
 * flag from the event ID and from result fields set earlier, such as select_GoblinMarauder,
 * weaponryResult and cocoonResult. Several handlers load eventSecondMessage with the next page's
 * text right after opening a window, so that assignment must stay after the setEventWindow call.
 * Other methods set up extra-enemy combats, pick a diviner location from cleared stages, and run
 * the ancient altar flow from trigger to crystal payment.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class sceneCtl_dungeonExplore : MonoBehaviour
{
    /// <summary>
    /// Shows the next page of the current event using the text already in eventSecondMessage. By
    /// default the single option closes the display and fades out the window. Event-specific
    /// branches below replace those delegates, add sounds or turn off closure. After the window is
    /// shown, a few branches rewrite eventSecondMessage for a later page. Some option paths point
    /// back to this same method, so it runs again with the new text.
    /// </summary>
    private void secondEventMessage()
    {
        // Passed to setEventWindow as the closure flag; only the final cave message and boss fight
        // events clear it.
        bool enableClosure = true;
        audio_manager.EventSoundList eventSound = audio_manager.EventSoundList.event_none;
        float delayOptionTime = 0.0f;
        // Two-slot delegate chain for the single option. Several branches set the second slot to
        // null, which leaves one action.
        eventOptionBtn.OnChooseOption[] optionDelegates = { closeEventDisplay, fadeOutEventWindow };
		// sellerEventMessage turns resourcePanel on; both panels are hidden on every page this
		// method shows.
		resourcePanel.SetActive(false);
		cPanel.gameObject.SetActive(false);

        // This runs for every event, not only rune events. getBufferIDByEvent maps the event to a
        // rune whose name and level-1 description replace <runename> and <runedes>; text without
        // those tokens is unchanged.
        Rune.RuneGameList runeID = getBufferIDByEvent(lastEvent);
        Rune r = Rune.getBaseRune(runeID);
        eventSecondMessage = eventSecondMessage.Replace("<runename>", r.name);
        eventSecondMessage = eventSecondMessage.Replace("<runedes>", Rune.runeDescription(r.ID, 1, true));
		// Keeps closeEventDisplay but swaps the fade step for fadeOutEventDialogWindow.
		if(lastEvent.eventID == EventList.EventID.EVENT_VOODOO_GOBLIN)
		{
            optionDelegates[0] = closeEventDisplay;
            optionDelegates[1] = fadeOutEventDialogWindow;
		}

		if(lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN 
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE)
		{
		    // Rune circle events continue into the rune circle talk panel instead of closing.
		    optionDelegates[0] = addRuneCircleTalkPanel;
		    optionDelegates[1] = null;
		}

		if(lastEvent.eventID == EventList.EventID.EVENT_TROLL_TRADE)
		{
			// isTrollRatTrade 0 leads to the rat trade choice and 2 to troll combat; any other
			// value keeps the default close.
			if(isTrollRatTrade == 0)
			{
			    optionDelegates[0] = ratTradeSelectMessage;
			    optionDelegates[1] = null;
				// Passed to setEventWindow in the same argument slot as the altar's 1f, before the
				// two sound arguments.
				delayOptionTime = 0.1f;
            }
			else if(isTrollRatTrade == 2)
			{
			    optionDelegates[0] = enterTrollCombat;
                optionDelegates[1] = null;
			}
		}
		
		if(lastEvent.eventID == EventList.EventID.EVENT_MIDNIGHT_TROLL_TEST)
		{
			// Only value 2 changes the option here; other values keep the default close.
			if(isTrollRatTrade == 2)
			{
			    optionDelegates[0] = enterMidnightTrollCombat;
                optionDelegates[1] = null;
			}
		}

        if(lastEvent.eventID == EventList.EventID.EVENT_WEAPONRY)
        {
            // Only the first slot changes, so fadeOutEventWindow stays as the second action.
            optionDelegates[0] = enterWeaponryCombat;
        }
		
		//Rune event (nedd play hit buffer sound)
        if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_HUNDRED_FIST
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_GAMBLER_STRIKE
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_TIME_JUMP
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_RUN
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_BOOMERANG
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_CRYSTAL_BLAST
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_RUNE_SLASH
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_ALERT_EYE
			|| lastEvent.eventID == EventList.EventID.EVENT_RUNE_LIFE_ORB
			|| lastEvent.eventID == EventList.EventID.EVENT_ROGUE_PRIEST 
			|| lastEvent.eventID == EventList.EventID.EVENT_GOBLIN_GIFT
			|| lastEvent.eventID == EventList.EventID.EVENT_DIVINER_COIN
			|| lastEvent.eventID == EventList.EventID.EVENT_DIVINER_SHARD

			|| lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_001
			|| lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_002
			|| lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_RANDOM

			|| lastEvent.eventID == EventList.EventID.EVENT_MEMORY_SEEKER_PID53_END
			|| lastEvent.eventID == EventList.EventID.EVENT_MEMORY_SEEKER_PID54_END

			|| lastEvent.eventID == EventList.EventID.EVENT_USKILL_EXCITED
			|| lastEvent.eventID == EventList.EventID.EVENT_USKILL_REBUKED
			|| lastEvent.eventID == EventList.EventID.EVENT_USKILL_SUFFERING
			|| lastEvent.eventID == EventList.EventID.EVENT_USKILL_Peace
			|| lastEvent.eventID == EventList.EventID.EVENT_USKILL_Unrestrained
			|| lastEvent.eventID == EventList.EventID.EVENT_USKILL_Violent
			|| lastEvent.eventID == EventList.EventID.EVENT_USKILL_Courageous)
        {
			// Stops the BGM, then Invoke calls playMapShardSound by name one second later, so that
			// string must match the method's name.
			audio_manager.stopBGM();
            Invoke("playMapShardSound", 1f);
        }

        if (lastEvent.eventID == EventList.EventID.EVENT_WEAPONRY_RESULT)
        {
            // Sub-result 1 plays the delayed shard sound and 2 the crystal drop. With sub-result 0
            // and weaponryResult 1, the option re-enters this method. The block after
            // setEventWindow has by then loaded the weapon text and moved the sub-result to 1.
            if (weaponrySubResult == 1)
            {
                // prevent bgm interpret with the sound below
                audio_manager.stopBGM();
                Invoke("playMapShardSound", 1f);
            }
            else if (weaponrySubResult == 2)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
            }
            else if (weaponryResult == 1)
            {
                delayOptionTime = 0.1f;
                optionDelegates[0] = secondEventMessage;
                optionDelegates[1] = null;
            }
        }
		
		//Monster event
        if ((lastEvent.eventID == EventList.EventID.EVENT_MON_GOBLIN_MARAUDER)
            || (lastEvent.eventID == EventList.EventID.EVENT_MON_EMPIRE_SOLDIER)
            || (lastEvent.eventID == EventList.EventID.EVENT_MON_ORC_BANDIT)
            || (lastEvent.eventID == EventList.EventID.EVENT_MON_WICKED_GNOLL)
            || (lastEvent.eventID == EventList.EventID.EVENT_MON_LIZARDMAN_THUG) )
		{
			// On any of these five monster events, a select value of 0 routes the option to
			// goblinMarauderSelectMessage.
			if(select_GoblinMarauder == 0)
			{
				delayOptionTime = 0.1f;
			    optionDelegates[0] = goblinMarauderSelectMessage;
                optionDelegates[1] = null;
			}
		}
		
        // For the goblin marauder with select value 1, the option re-runs this method. The block
        // after the window then sets the value to 3 and loads the next text, so on the second run
        // neither this branch nor that block fires.
        if (lastEvent.eventID == EventList.EventID.EVENT_MON_GOBLIN_MARAUDER 
            && select_GoblinMarauder == 1 && select_GoblinMarauder == 1)
		{
            delayOptionTime = 0.1f;
            optionDelegates[0] = secondEventMessage;
            optionDelegates[1] = null;
		}

        if(lastEvent.eventID == EventList.EventID.EVENT_COCOON_01
            || lastEvent.eventID == EventList.EventID.EVENT_COCOON_02
            || lastEvent.eventID == EventList.EventID.EVENT_COCOON_03
            || lastEvent.eventID == EventList.EventID.EVENT_COCOON_04)
        {
            // cocoonResult 1, 2 and 3 each pick a purchase sound; any other value plays none.
            if(cocoonResult == 1)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem);
            }
            else if(cocoonResult == 2)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
            }
            else if(cocoonResult == 3)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
            }
        }

        if(lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_SECOND
            || lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_FIRST)
        {
            // Reward type 0 stores cookBookID as text in Parameter01 before the option opens
            // displayWorldStory. Types 1 and 2 pick sounds, and every other type falls through to
            // the rune-buy sound.
            if(gCookbookRewardType == 0)
            {
                lastEvent.Parameter01 = cookBookID.ToString();
                delayOptionTime = 0.1f;
                optionDelegates[0] = displayWorldStory;
                optionDelegates[1] = null;
            }
            else if(gCookbookRewardType == 1)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem);
            }
            else if(gCookbookRewardType == 2)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
            }
            else
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
            }
        }

        if(lastEvent.eventID == EventList.EventID.EVENT_OLD_TOMB)
        {

            // Result 1 uses the same stopped-BGM and delayed shard sound as the rune events.
            // Results 3 to 5 pick purchase sounds, and other values play nothing here.
            if(gAncientTombChooseResult == 1)
            {
                audio_manager.stopBGM();
                Invoke("playMapShardSound", 1f);
            }
            else if(gAncientTombChooseResult == 3)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem);
            }
            else if(gAncientTombChooseResult == 4)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
            }
            else if(gAncientTombChooseResult == 5)
            {
                audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
            }
        }
		
        if(lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_MSG
            || lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_BOSS_FIGHT)
        {
            enableClosure = false;
        }

        if(lastEvent.eventID == EventList.EventID.EVENT_GOD_YELLOW)
        {
            // Replaces event_none as the opening sound passed to setEventWindow.
            eventSound = audio_manager.EventSoundList.event_godYellow;
        }

        // Shows the page with the closure flag, the page text and the continue option chain.
        // Delay, opening sound and next-page sound are the last three arguments. The null triples
        // are the labelled option slots that monsterSelectEventMessage fills.
        setEventWindow(Localization.Get(lastEvent.ActionStringKey),
                        Localization.Get(lastEvent.TitleString),
                        enableClosure, eventSecondMessage, false, null,
                        true, optionDelegates, false, null, null, 
                        false, null, null, false, null, null, 
                        false, null, null,
                        delayOptionTime,
                        eventSound, 
                        audio_manager.EventSoundList.event_nextPage);

		// Runs after the window, so the page just shown keeps its text and the re-entry set above
		// reads the line chosen here. Setting 3 stops this block and the re-entry branch from
		// firing again. An event DB count under 10 picks the _05 line; otherwise _06 is used.
		if(lastEvent.eventID == EventList.EventID.EVENT_MON_GOBLIN_MARAUDER 
			&& select_GoblinMarauder == 1 && select_GoblinMarauder == 1)
			{
			    select_GoblinMarauder = 3;
			    if(GlobatData.getEventDB(GlobatData.eventDBValue.EV_GOBLIN_MARAUDER) < 10)
                {
                    eventSecondMessage = Localization.Get("evmsg_PayEnemy03_05");
			    }
                else
                {
                    eventSecondMessage = Localization.Get("evmsg_PayEnemy03_06");
                }
			    
			}

        // Example: result 1 with sub-result 0 makes this page's option secondEventMessage. This
        // block then loads evmsgWeaponryResult01_1 and fills {runename} from godWeaponID, using
        // brace tokens unlike the angle tokens at the top. The next run sees sub-result 1 and
        // takes the shard-sound branch.
        if(
            (lastEvent.eventID == EventList.EventID.EVENT_WEAPONRY_RESULT) &&
            (weaponryResult == 1) && (weaponrySubResult == 0))
        {
            weaponrySubResult = 1;
            eventSecondMessage = Localization.Get("evmsgWeaponryResult01_1");
            eventSecondMessage = eventSecondMessage.Replace("{runename}", Rune.getBaseRune(godWeaponID).name);
        }

        if(lastEvent.eventID == EventList.EventID.EVENT_RAVEN_MSG)
        {
            // Played directly after the window opens, not passed as the window's opening sound.
            audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_question_msg);
        }

        return;
    }

    /// <summary>
    /// Shows a two-choice page. The first option is labelled from MessageStringKey01 plus _OP01 and
    /// runs pressMonsterSelectBtn. The second, _OP02, closes by default. After the window opens,
    /// eventSecondMessage gets MessageString3. pressMonsterSelectBtn sets its own text before
    /// calling secondEventMessage.
    /// </summary>
    private void monsterSelectEventMessage()
    {
        eventOptionBtn.OnChooseOption[] optionDelegates = { pressMonsterSelectBtn };
        eventOptionBtn.OnChooseOption[] optionDelegates2 = { closeEventDisplay, fadeOutEventWindow };

        //Monster event
        if( (((int)lastEvent.eventID>=143) && ((int)lastEvent.eventID<=148))
            || (lastEvent.eventID == EventList.EventID.EVENT_ENEMY_GROUP) )
        {
            optionDelegates2[0] = secondEventMessage;
            optionDelegates2[1] = null;
        }

        if(lastEvent.eventID == EventList.EventID.EVENT_ANCIENT_SEAL)
        {
            // The ancient seal swaps only the first option's action.
            optionDelegates[0] = event_AncientSeal;
        }

        setEventWindow(Localization.Get(lastEvent.ActionStringKey),
                        Localization.Get(lastEvent.TitleString),
                        true, eventSecondMessage, false, null,
                        false, null, true, Localization.Get(lastEvent.MessageStringKey01 + "_OP01"), optionDelegates,
                        true, Localization.Get(lastEvent.MessageStringKey01 + "_OP02"), optionDelegates2, false, null, null, 
                        false, null, null, 0f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_question);

        eventSecondMessage = lastEvent.MessageString3;
        return;
    }

    /// <summary>
    /// Takes result 1 when rndValue(1, 2) returns 1 and the event is none of the ten boss
    /// selections or the enemy group; that path shows MessageString3. Otherwise it takes result 2,
    /// plays an event-specific sound and shows MessageString4. Boss and enemy group events
    /// therefore always take the second path.
    /// </summary>
    public void pressMonsterSelectBtn()
    {
        if((GlobatData.rndValue(1, 2) == 1)
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS01
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS02
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS03
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS04
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS05
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS06
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS07
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS08
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS09
            && lastEvent.eventID != EventList.EventID.EVENT_MON_SELECT_BOSS10
            && lastEvent.eventID != EventList.EventID.EVENT_ENEMY_GROUP)
        {
            gMonsterSelectResult = 1;
            eventSecondMessage = lastEvent.MessageString3;
            secondEventMessage();
        }
        else
        {
            gMonsterSelectResult = 2;
			// Only the listed events play a sound here; other events go straight to the page.
			if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_001)
			{
			     audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_monster_hill_giant);
			}
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_002)
			{
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_ambush);
			}
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_003)
			{
					audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_dead_body);
			}     
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_004)
			{
					audio_manager.playMonsterSoundClip(audio_manager.MonsterSoundList.m07食屍鬼類);
			}
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_005)
			{
					audio_manager.playMonsterSoundClip(audio_manager.MonsterSoundList.m09盜賊);
			}
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_006)
			{
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_examine);
			}
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_007)
			{
					audio_manager.playMonsterSoundClip(audio_manager.MonsterSoundList.m24小惡魔);
			}
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_008)
			{
					audio_manager.playMonsterSoundClip(audio_manager.MonsterSoundList.m35骷顱3);
			}
			else if(lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_009)
			{
					audio_manager.playMonsterSoundClip(audio_manager.MonsterSoundList.m37幽靈鬼魂1);
			}
            else if(lastEvent.eventID == EventList.EventID.EVENT_ET_SELECT_001_SECRET_DOOR)
            {
                audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_monster_select);
            }
			
			// The text is set before the call because secondEventMessage reads eventSecondMessage
			// as its page.
			eventSecondMessage = lastEvent.MessageString4;
            secondEventMessage();

            // The enemy group setup runs after secondEventMessage has already shown the page.
            if (lastEvent.eventID == EventList.EventID.EVENT_ENEMY_GROUP)
            {
                //Mission data
                GlobatData.gv().isEndlessMissionCombat = true;
                // The number of endless-mission fights comes from rndValue(3, 5).
                GlobatData.gv().gEndlessMissionCombatNumber = GlobatData.rndValue(3, 5);
                Mission theMission = GlobatData.getGlobalETMission();
                // The list is cleared first, so repeated enemy group events refill it rather than
                // append to it.
                GlobatData.gv().endlessMissionMonster.Clear();
                // Each of the five slots is drawn separately from the mission's monster type.
                for (int j = 0; j < 5; j++)
                {
                    Monster.MonsterList theMonster = Mission.getETMissionMonsterID(theMission.monType);
                    GlobatData.gv().endlessMissionMonster.Add(theMonster);
                }
                // Index 0 becomes the enemy actually fought and is strengthened by
                // enhanceEndlessMonster. Indices 1 to 4 only set the four group images.
                GlobatData.gv().combatEnemy = Monster.getMonsterByID(GlobatData.gv().endlessMissionMonster[0], true);
                Monster.enhanceEndlessMonster(GlobatData.gv().combatEnemy);

                setMonsterImageForTexture(monsterImg01, GlobatData.gv().endlessMissionMonster[1]);
                setMonsterImageForTexture(monsterImg02, GlobatData.gv().endlessMissionMonster[2]);
                setMonsterImageForTexture(monsterImg03, GlobatData.gv().endlessMissionMonster[3]);
                setMonsterImageForTexture(monsterImg04, GlobatData.gv().endlessMissionMonster[4]);
            }

        }
        return;
    }

    /// <summary>
    /// Sets up a combat with three enemies drawn from currentDungeon.enemyList, with MON001_RAT
    /// used when the list is empty. Index 0 becomes the fought enemy and indices 1 and 2 fill two
    /// group images. The third and fourth images are hidden before enterCombat.
    /// </summary>
    public void addEmenyPotionEffect_S()
    {
        GlobatData.gv().isAddEnemyPotionCombat = true;
        GlobatData.gv().addEnemyPotionMonster.Clear();
        for (int j = 0; j < 3; j++)
        {
            Monster.MonsterList theMonster = Monster.MonsterList.MON001_RAT;  //Default
            if (currentDungeon.enemyList.Count != 0)
            {
                // The index runs from 0 to Count - 1. Each slot is drawn separately, so nothing
                // stops the same monster from being picked twice.
                theMonster = currentDungeon.enemyList[GlobatData.rndValue(0, currentDungeon.enemyList.Count - 1)].monster;
            }
            GlobatData.gv().addEnemyPotionMonster.Add(theMonster);
        }
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(GlobatData.gv().addEnemyPotionMonster[0], true);

        setMonsterImageForTexture(monsterImg01, GlobatData.gv().addEnemyPotionMonster[1]);
        setMonsterImageForTexture(monsterImg02, GlobatData.gv().addEnemyPotionMonster[2]);
        monsterImg03.gameObject.SetActive(false);
        monsterImg04.gameObject.SetActive(false);
        monsterGroupImgContainer.SetActive(true);
        enterCombat(false, false);
        return;
    }

    /// <summary>
    /// Single-enemy variant: appends one random dungeon monster, or the rat when the list is empty,
    /// to addEnemyPotionMonster and enters combat with it.
    /// </summary>
    public void addEmenyPotionEffect_L()
    {
        GlobatData.gv().isAddEnemyPotionCombat = true;
        Monster.MonsterList theMonster = Monster.MonsterList.MON001_RAT;  //Default
        if (currentDungeon.enemyList.Count != 0)
        {
            theMonster = currentDungeon.enemyList[GlobatData.rndValue(0, currentDungeon.enemyList.Count - 1)].monster;
        }
        GlobatData.gv().addEnemyPotionMonster.Add(theMonster);
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(theMonster, true);
        enterCombat(false, false);
        return;
    }

    //----- NPC Seller
    private void sellerEventMessage()
    {
        // No goes to secondEventMessage with the MessageString4 text stored after the window; Yes
        // runs pressBuyBtn.
        eventOptionBtn.OnChooseOption[] optionDelegates = { secondEventMessage };
        eventOptionBtn.OnChooseOption[] optionDelegates2 = { pressBuyBtn };

        // Shown for the price prompt; secondEventMessage hides it again.
        resourcePanel.SetActive(true);

        if ((lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_008)
                || (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_009)
                || (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_010))
        {
            // Parameter02 must hold a MonsterList member name; Enum.Parse throws ArgumentException
            // otherwise. The monster's name then replaces {mon}.
            Monster.MonsterList theMon = (Monster.MonsterList)Enum.Parse(typeof(Monster.MonsterList), lastEvent.Parameter02);
            Monster thisMon = Monster.getMonsterByID(theMon, false);
            eventSecondMessage = eventSecondMessage.Replace("{mon}", thisMon.name);
        }

		setEventWindow(Localization.Get(lastEvent.ActionStringKey), 
							    Localization.Get(lastEvent.TitleString), 
							    true, eventSecondMessage, 
								false, null, false, null, 
							    true, Localization.Get("OPTION_YES"), optionDelegates2,
                                true, Localization.Get("OPTION_NO"), optionDelegates, 
							    false, null, null, 
							    false, null, null,
                                0f, audio_manager.EventSoundList.event_none,
                                audio_manager.EventSoundList.event_question);
        // Set after the window so that choosing No shows MessageString4. A successful purchase in
        // pressBuyBtn replaces it with MessageString3.
        eventSecondMessage = lastEvent.MessageString4;
    }

	private void pressBuyBtn()
	{
		// Parameter01 is the price and Parameter03 the currency, gold or shard; int.Parse throws
		// on non-numeric text. Example: a price of 50 with 40 gold fails the check, so nothing is
		// deducted and the IAP dialog opens on page 1.
		int payAmount = int.Parse(lastEvent.Parameter01);
		bool haveEnoughResource = false;
		if(string.Equals(lastEvent.Parameter03, "gold"))
		{
            // Set before the balance check so the IAP dialog can open on the matching page. Any
            // other currency leaves haveEnoughResource false and reuses whatever iapFirstPage
            // already held.
            GlobatData.gv().iapFirstPage = 1;
			if((long)GlobatData.getGold() >= payAmount)
			{
			    // The balance is cast to long for the comparison, and adding the negated price
			    // deducts it.
			    GlobatData.addGold(payAmount * -1);
                haveEnoughResource = true;
			}
		}
        else if(string.Equals(lastEvent.Parameter03, "shard"))
        {
            GlobatData.gv().iapFirstPage = 2;
            if ((long)GlobatData.getShard() >= payAmount)
            {
                GlobatData.addShard(payAmount * -1);
                haveEnoughResource = true;
            }
        }

		if(haveEnoughResource)
		{
            mPayResource = true;
			if(lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_004)
			{
			    // This seller stores a diviner location globally and puts its localized stage name
			    // into <stage> before MessageString3 is shown.
			    GlobatData.gv().gDivinerLocation = getDivinerLocation();
			    lastEvent.MessageString3 = lastEvent.MessageString3.Replace("<stage>", Localization.Get(DungeonList.getDungeon(GlobatData.gv().gDivinerLocation).subkeyName));
			}
		    eventSecondMessage = lastEvent.MessageString3;
		    secondEventMessage();
		}
		else
		{
            GlobatData.displayIAPAskMessageDialog(GlobatData.gv().iapFirstPage);
		}
	}

    /// <summary>
    /// Collects stage IDs from chapters D1 to D6, up to the dungeon progress value, and returns a
    /// random one; STAGE_ID_D1S1 is returned when none qualify. For each chapter, bits 0x02, 0x04,
    /// 0x08 and 0x10 of its stage progress add the IDs 1 to 4 above the chapter ID. The ID 5 above
    /// is added when progress is past that chapter. This relies on stage IDs following their
    /// chapter ID in the enum.
    /// </summary>
    public static DungeonList.dungeonID getDivinerLocation()
    {
        DungeonList.dungeonID[] dungeonIDs = 
		{ 
			DungeonList.dungeonID.DUNGEON_ID_D1, DungeonList.dungeonID.DUNGEON_ID_D2, DungeonList.dungeonID.DUNGEON_ID_D3,
			DungeonList.dungeonID.DUNGEON_ID_D4, DungeonList.dungeonID.DUNGEON_ID_D5, DungeonList.dungeonID.DUNGEON_ID_D6 
		};

        // Only can find Diviner in visited stages ( player cur. stage is a num. less than visited num.) 

        List<DungeonList.dungeonID> dungeons = new List<DungeonList.dungeonID>{};
        int iProgress = GlobatData.getDungeonProgress(); // Visited num.  1 ~ 6 
        int iChapter = 1;
        for(int i = 0; i < dungeonIDs.Length; ++i)
        {
            // Stops once the chapter counter passes progress, so a progress of 0 or less collects
            // nothing and returns the fallback.
            if(iChapter > iProgress) break;

            DungeonList dl = DungeonList.getDungeon(dungeonIDs[i]);

            int completeBit = GlobatData.getStageProgress(dl.keyName);
            if((completeBit & 0x02) != 0)
            {
                // Stage i+1. 
                dungeons.Add((DungeonList.dungeonID)((int)dungeonIDs[i] + 1));
            }
            if((completeBit & 0x04) != 0)
            {
                // Stage i+2. 
                dungeons.Add((DungeonList.dungeonID)((int)dungeonIDs[i] + 2));
            }
            if((completeBit & 0x08) != 0)
            {
                // Stage i+3. 
                dungeons.Add((DungeonList.dungeonID)((int)dungeonIDs[i] + 3));
            }
            if((completeBit & 0x10) != 0)
            {
                // Stage i+4. 
                dungeons.Add((DungeonList.dungeonID)((int)dungeonIDs[i] + 4));
            }

            // Example: with progress 2, D1 with bits 0x02 and 0x04 adds D1+1, D1+2 and D1+5. D2
            // with bit 0x02 adds only D2+1, since 2 is not above 2, and chapter 3 breaks the loop.
            if(iProgress > iChapter)
            {
                // Stage i+5. 
                 dungeons.Add((DungeonList.dungeonID)((int)dungeonIDs[i] + 5));
            }
            iChapter++;
        }

        if(dungeons.Count > 0)
        {
            // Picks an index from 0 to Count - 1 of the collected IDs.
            return(dungeons[GlobatData.rndValue(0, dungeons.Count - 1)]); 
        }

        // Stage id fix = 1. 
        return DungeonList.dungeonID.STAGE_ID_D1S1;
    }
	
    /// <summary>
    /// Combines the first three choosedPath entries into one number, first*4 + second*2 + third. It
    /// returns that number while the matching bonus is under its cap, and 255 otherwise. Fewer than
    /// three entries also give 255, and combinations 2 and 6, or any other value not listed, always
    /// give 255. Example: path 1, 0, 1 gives 5, which is returned only while the critical bonus is
    /// under 1.
    /// </summary>
    private int checkTriggerAddAbilityEvent()
    {
        if(GlobatData.gv().choosedPath.Count < 3)
        {
            return 255;
        }

        int combination = GlobatData.gv().choosedPath[0] * 4 + GlobatData.gv().choosedPath[1] * 2 + GlobatData.gv().choosedPath[2];

        switch(combination)
        {
            case 0:
            //HP
            if(GlobatData.getBounsAbility(GlobatData.characterAbility.CH_ABILITY_HP) < 500f) // 5 * 100hp
            {
                return combination;
            }
            return 255;

            case 1:
            // Hit rate and dodge grow by 1 per altar payment. A bonus of 4 still qualifies, and
            // one payment to 5 ends the offer.
            if(GlobatData.getBounsAbility(GlobatData.characterAbility.CH_ABILITY_HIT_RATE) < 5f)
            {
                return combination;
            }
            return 255;

            case 3:
            if(GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.BOUNS_ABILITY_DIAMOND) == false) //Player really can claim diamond
            {
                return combination;
            }
            return 255;

            case 4:
            if(GlobatData.getBounsAbility(GlobatData.characterAbility.CH_ABILITY_DODGE) < 5f)
            {
                return combination;
            }
            return 255;

            case 5:
            if(GlobatData.getBounsAbility(GlobatData.characterAbility.CH_ABILITY_CRITICAL) < 1f)
            {
                return combination;
            }
            return 255;

            case 7:
            if(GlobatData.getBounsAbility(GlobatData.characterAbility.CH_ABILITY_BLOCK) < 1f)
            {
                return combination;
            }
            return 255;
        }
        return 255;
    }

    /// <summary>
    /// Pauses exploration and places the exclamation mark over the bar's current fill point. After
    /// 1.5 seconds, Invoke hides the mark and opens the altar message by method name. A map icon
    /// named Altar plus rndValue(1, 3) is added at currentPercent.
    /// </summary>
    private void triggerAncientAltarEvent()
    {
        setPause();
		
		// x = bar x + (fillAmount - 0.5) * width. Example: a fill of 0.75 and a width of 400 put
		// the mark 100 units right of the bar's x.
		exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, 
																exclamationSymbol.transform.localPosition.y,
																exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
        Invoke("hideExclamationSymbol", 1.5f);
        Invoke("setAncientAltarMessage", 1.5f);
        addMapIcon((float)currentPercent, 0f, "Altar" + GlobatData.rndValue(1, 3), true);
		
        return;
    }

    private void setAncientAltarMessage()
    {
        // Codes map to events and crystals: 0 life/green, 1 hit rate/yellow, 3 hidden
        // treasure/purple, 4 dodge/blue, 5 critical/red, 7 block/white. The check is re-evaluated
        // in each branch against the same global state. On 255, lastEvent and ancientAltarCrystal
        // keep their previous values.
        if(checkTriggerAddAbilityEvent() == 0)
        {
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_ALTAR_ANCIENT_LEFE);
            ancientAltarCrystal = GlobatData.crystalType.CRYSTAL_GREEN;
        }
        else if(checkTriggerAddAbilityEvent() == 1)
        {
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_ALTAR_ANCIENT_HITRATE);
            ancientAltarCrystal = GlobatData.crystalType.CRYSTAL_YELLOW;
        }
        else if(checkTriggerAddAbilityEvent() == 3)
        {
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_HIDDEN_TREASURE);
            ancientAltarCrystal = GlobatData.crystalType.CRYSTAL_PURPLE;
        }
        else if(checkTriggerAddAbilityEvent() == 4)
        {
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_ALTAR_ANCIENT_DODGE);
            ancientAltarCrystal = GlobatData.crystalType.CRYSTAL_BLUE;
        }
        else if(checkTriggerAddAbilityEvent() == 5)
        {
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_ALTAR_ANCIENT_CRITICAL);
            ancientAltarCrystal = GlobatData.crystalType.CRYSTAL_RED;
        }
        else if(checkTriggerAddAbilityEvent() == 7)
        {
            lastEvent= EventList.getEventData(EventList.EventID.EVENT_ALTAR_ANCIENT_BLOCK);
            ancientAltarCrystal = GlobatData.crystalType.CRYSTAL_WHITE;
        }

        // Builds the payment page text: <p1> gets the crystal cost from Parameter01 and <p3> a
        // localized string keyed by Parameter03. The text is stored in eventSecondMessage for
        // ancientAltarEventMessage.
        lastEvent.MessageString2 = Localization.Get(lastEvent.MessageStringKey02);
        lastEvent.MessageString2 = lastEvent.MessageString2.Replace("<p1>", lastEvent.Parameter01);
        lastEvent.MessageString2 = lastEvent.MessageString2.Replace("<p3>", Localization.Get(lastEvent.Parameter03));
        eventSecondMessage = lastEvent.MessageString2;

        eventOptionBtn.OnChooseOption[] optionDelegates = { ancientAltarEventMessage };

        // The first page shows MessageString with the altar sound, and its single option opens
        // ancientAltarEventMessage.
        setEventWindow(Localization.Get(lastEvent.ActionStringKey),
                        Localization.Get(lastEvent.TitleString),
                        true, lastEvent.MessageString, false, null,
                        true, optionDelegates, false, null, null,
                        false, null, null, false, null, null, 
                        false, null, null,
                        1f,
                        audio_manager.EventSoundList.event_altar,
                        audio_manager.EventSoundList.event_nextPage);
        // addTypewriteEffect is called by name one second after the window is set.
        Invoke("addTypewriteEffect", 1.0f);
        return;
    }

    /// <summary>
    /// Asks whether to pay the crystals. Yes runs pressPayCrystalBtn. No goes to secondEventMessage
    /// with MessageString4, stored after the window opens. Example: a cost of 3 with 2 crystals
    /// held makes 2 &lt; 3 true, so the Yes label becomes the not-enough text and that button is
    /// disabled after the window is built.
    /// </summary>
    private void ancientAltarEventMessage()
    {
		eventOptionBtn.OnChooseOption[] optionDelegates = { secondEventMessage };
        eventOptionBtn.OnChooseOption[] optionDelegates2 = { pressPayCrystalBtn };

		bool enoughtCrystal = true;
		string optionStr = Localization.Get("OPTION_YES");

		if((long)GlobatData.getCrystal(ancientAltarCrystal) < int.Parse(lastEvent.Parameter01))
		{
			optionStr = Localization.Get("CRYSTAL_NOT_ENOUGH");
			enoughtCrystal = false;
		}

        Debug.Log("Crystal " + GlobatData.getCrystal(ancientAltarCrystal) + " " + int.Parse(lastEvent.Parameter01));
		// The crystal panel shows the colour this altar charges.
		cPanel.setupCrystalDisplay(ancientAltarCrystal);

        setEventWindow(Localization.Get(lastEvent.ActionStringKey),
                        Localization.Get(lastEvent.TitleString),
                        true, eventSecondMessage, false, null, false, null,
                        true, optionStr, optionDelegates2, 
						true, Localization.Get("OPTION_NO"), optionDelegates, false, null, null, 
                        false, null, null, 
                        0f, audio_manager.EventSoundList.event_none,
                        audio_manager.EventSoundList.event_question);

		((UIButton)eventWindow.btn_option01.transform.GetComponent<UIButton>()).isEnabled  = enoughtCrystal;
        eventSecondMessage = lastEvent.MessageString4;
    }

	/// <summary>
	/// Deducts the cost, refreshes the crystal display, applies the colour's bonus and writes the
	/// result page. Green adds BOUNS_HP_UNIT HP, yellow 1 hit rate, blue 1 dodge, and red and white
	/// 0.2 critical and block. Purple adds Parameter02, parsed as uint, to adventure_Diamon
	/// instead. The balance is not checked here; ancientAltarEventMessage disables the button when
	/// crystals are short.
	/// </summary>
	private void pressPayCrystalBtn()
	{
		int tPayAmount = int.Parse(lastEvent.Parameter01);
		GlobatData.addCrystal(ancientAltarCrystal, -tPayAmount);
		cPanel.setupCrystalDisplay(ancientAltarCrystal);

		// Building the story messag
		string tAbility = string.Empty;
		string tBonus = string.Empty;

		switch(ancientAltarCrystal)
		{

		case GlobatData.crystalType.CRYSTAL_GREEN:
			{
				tAbility = Localization.Get("UserManual_Title13");
				// F0 formats whole bonuses; the 0.2 bonuses use F1 so they show as 0.2.
				tBonus = BOUNS_HP_UNIT.ToString("F0");
				GlobatData.addBounsAbility(GlobatData.characterAbility.CH_ABILITY_HP, BOUNS_HP_UNIT);
			}
			break;
		case GlobatData.crystalType.CRYSTAL_YELLOW:
			{
				tAbility = Localization.Get("UserManual_Title14");
				tBonus = 1f.ToString("F0");
				GlobatData.addBounsAbility(GlobatData.characterAbility.CH_ABILITY_HIT_RATE, 1f);
				break;
			}
		case GlobatData.crystalType.CRYSTAL_BLUE:
			{
				tAbility = Localization.Get("UserManual_Title15");
				tBonus = 1f.ToString("F0");
				GlobatData.addBounsAbility(GlobatData.characterAbility.CH_ABILITY_DODGE, 1f);
				break;
			}
		case GlobatData.crystalType.CRYSTAL_RED:
			{
				tAbility = Localization.Get("UserManual_Title16");
				tBonus = 0.2f.ToString("F1");
				GlobatData.addBounsAbility(GlobatData.characterAbility.CH_ABILITY_CRITICAL, 0.2f);
				break;
			}
		case GlobatData.crystalType.CRYSTAL_WHITE:
			{
				tAbility = Localization.Get("UserManual_Title17");
				tBonus = 0.2f.ToString("F1");
				GlobatData.addBounsAbility(GlobatData.characterAbility.CH_ABILITY_BLOCK, 0.2f);
				break;
			}
		case GlobatData.crystalType.CRYSTAL_PURPLE:
			{
				GlobatData.gv().adventure_Diamon += uint.Parse(lastEvent.Parameter02);
				break;
			}
		default:
			{
				// Logs the colour and reuses the critical text without adding any bonus.
				Debug.LogError("Invalid ancientAltarCrystal " + ancientAltarCrystal );
				tAbility = Localization.Get("UserManual_Title16");
				tBonus = (0.2f).ToString("F1");
			}
			break;
		}

        // Purple skips the ability text and sets the BOUNS_ABILITY_DIAMOND guide bit. That bit
        // makes checkTriggerAddAbilityEvent return 255 for combination 3 afterward. Purple keeps
        // MessageString3's stored text and plays the chest sound.
        if(ancientAltarCrystal != GlobatData.crystalType.CRYSTAL_PURPLE)
        {
		    lastEvent.MessageString3 = Localization.Get(lastEvent.MessageStringKey03);
		    lastEvent.MessageString3 = lastEvent.MessageString3.Replace("<p2>",	tBonus );
		    lastEvent.MessageString3 = lastEvent.MessageString3.Replace("<ability>", tAbility);
		    audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_bounsAbility);
        }
        else
        {
            GlobatData.SetGameGuide03Bit(GlobatData.GameGuideList.BOUNS_ABILITY_DIAMOND);
            audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_stoneChesetOpen);
        }
        // The result page is shown through secondEventMessage, which reads eventSecondMessage as
        // its page.
        eventSecondMessage = lastEvent.MessageString3;
        secondEventMessage();
	}
}
