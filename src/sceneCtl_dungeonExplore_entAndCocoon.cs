/*
 * Runs a dungeon-exploration scene's special events: a steal prompt, a cocoon search with a random
 * outcome, multi-page Ent and Reaper encounters, a random map event and an ancient tomb prompt.
 * Each trigger method pauses exploration, bounces an exclamation mark over the current path
 * position and schedules the event window by name with Invoke. Event pages are chained through
 * callbacks passed to setEventWindow: each page stores the next page's text in eventSecondMessage
 * and names the method that shows it. The Ent and Reaper chains share lastEvent, entEventStep,
 * entHasSkill and entEventLastPressEventOptionBtn, so their pages must run in the order the
 * callbacks give.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class sceneCtl_dungeonExplore : MonoBehaviour
{
    #region Steal Event

    /// <summary>
    /// Yes takes the resources and No skips to the follow-up page; the resource and combo panels
    /// are hidden while the question is open.
    /// </summary>
    private void stoleEventMessage()
    {
        eventOptionBtn.OnChooseOption[] cbYes = { new eventOptionBtn.OnChooseOption(pressStoleBtn) };
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(secondEventMessage) };

        resourcePanel.SetActive(false);
        cPanel.gameObject.SetActive(false);
        // The window shows the text that eventSecondMessage held on entry. It is replaced only
        // after this call, so the No branch's secondEventMessage shows MessageString4 instead.
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, false, null
            , true, Localization.Get("OPTION_YES"), cbYes, true, Localization.Get("OPTION_NO"), cbNo, false, null, null
            , false, null, null, 0.0f
            , audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_question);
        eventSecondMessage = lastEvent.MessageString4;
    }

    private void pressStoleBtn()
    {
        // int.Parse throws on text that is not a whole number, so Parameter01 must hold the amount
        // as plain digits.
        int value = int.Parse(lastEvent.Parameter01);
        // Only the exact strings "gold" and "shard" pay out; any other Parameter03 still sets the
        // flag and shows the follow-up, but adds nothing.
        if (string.Equals(lastEvent.Parameter03, "gold"))
            GlobatData.gv().adventure_Gold += (uint)value;
        else if (string.Equals(lastEvent.Parameter03, "shard"))
            GlobatData.gv().adventure_Shard += (uint)value;
            
        // Marks that resources were taken. The follow-up text is swapped to MessageString3 before
        // secondEventMessage runs, so it reads the taken-branch message.
        mPayResource = true;
        eventSecondMessage = lastEvent.MessageString3;
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_godcurse);
        secondEventMessage();
    }

    #endregion

    #region Cocoon Event

    /// <summary>
    /// cocoonResult is cleared so a result from an earlier cocoon does not survive into this one
    /// before the search is rolled.
    /// </summary>
    private void cocoonMessage()
    {
        cocoonResult = 0;

        // Declining runs both handlers in order: close the display, then fade out the window.
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };
        eventOptionBtn.OnChooseOption[] cbYes = { new eventOptionBtn.OnChooseOption(searchCocoonBtn) };
        resourcePanel.SetActive(false);
        cPanel.gameObject.SetActive(false);
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, false, null
            , true, Localization.Get("evmsg_Cocoon_Search"), cbYes, true, Localization.Get("evmsg_MonSelect01_01_OP02"), cbNo, false, null, null
            , false, null, null, 0.0f
            , audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_question);
        eventSecondMessage = lastEvent.MessageString4;
    }

    /// <summary>
    /// Rolls one of several outcomes and shows a result page. Each outcome leaves its detail text
    /// in ev_message, which becomes eventSecondMessage for the next page. The normalizations to 3
    /// and 5 below make cocoonResult name the case that actually ran, not just the raw roll.
    /// </summary>
    private void searchCocoonBtn()
    {
        // time is 0.1 for results that continue to a second page. Combat and the empty outcome set
        // it to 0.
        float time = 0.1f;
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };

        // Rolls 1..3 give a resource, 4..5 a fight, 6 a trap, 7 and 8..9 an effect, and anything
        // higher an empty cocoon.
        cocoonResult = GlobatData.rndValue(1, 10);
        string displayMessage = string.Empty;
        string ev_message = string.Empty;
        // Diamond / Shard / Gold
        if (cocoonResult <= 3)
        {
            // A diamond is given only while EV_COCOON_DIAMOND is below 5. With a roll of 1 at a
            // count of 5 or more, control falls to the gold branch and cocoonResult is rewritten
            // to 3.
            if (cocoonResult == 1 && (GlobatData.getEventDB(GlobatData.eventDBValue.EV_COCOON_DIAMOND) < 5))//Diamond
            {
                ev_message = Localization.Get("evmsg_FewResDiamon");
                // <p1> in the localized text is replaced with the amount granted, here a single
                // diamond.
                ev_message = ev_message.Replace("<p1>", 1.ToString());
                GlobatData.gv().adventure_Diamon++;
            }
            else if (cocoonResult == 2)//Shard
            {
                int getShard = GlobatData.rndValue(5, 15);
                ev_message = Localization.Get("evmsg_FewResShard");
                ev_message = ev_message.Replace("<p1>", getShard.ToString());
                GlobatData.gv().adventure_Shard += (uint)getShard;
            }
            else//Gold
            {
                cocoonResult = 3;
                int getGold = GlobatData.rndValue(500, 1500);
                ev_message = Localization.Get("evmsg_FewResGold");
                ev_message = ev_message.Replace("<p1>", getGold.ToString());
                GlobatData.gv().adventure_Gold += (uint)getGold;
            }

            displayMessage = Localization.Get("evmsg_Cocoon_Result_01");
            // The button becomes a single next-page action that shows ev_message. Nulling the
            // second slot drops the fade-out handler.
            cbNo[0] = new eventOptionBtn.OnChooseOption(secondEventMessage);
            cbNo[1] = null;
        }
        else if (cocoonResult <= 5)// enter combat
        {
            time = 0.0f;
            displayMessage = Localization.Get("evmsg_Cocoon_Result_02");
            audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_unknown_enemy);
            // A roll of 4 meets the diamond rogue while fewer than 5 cocoon diamonds have been
            // recorded. Otherwise a roll of 4 or 5 draws from getCocoonMonster and cocoonResult
            // becomes 5.
            if (cocoonResult == 4 && (GlobatData.getEventDB(GlobatData.eventDBValue.EV_COCOON_DIAMOND) < 5)) GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON999_DIAMOND_ROGUE, false);
            else
            {
                cocoonResult = 5;
                // The combat branch keeps the default close-and-fade buttons, so this method only
                // picks combatEnemy and does not start the fight.
                GlobatData.gv().combatEnemy = Monster.getMonsterByID(getCocoonMonster(), true);
            }
        }
        else if (cocoonResult <= 6)// handle Trap
        {
            // The trap value is built from adventure_HP with integer division. For example, HP 100
            // passes bounds 20 and 10. This method only stores the value in cocoonValue and shows
            // it; it does not change HP.
            cocoonValue = GlobatData.rndValue((int)GlobatData.gv().adventure_HP / 5, (int)GlobatData.gv().adventure_HP / 10);
            displayMessage = Localization.Get("evmsg_Cocoon_Result_04");
            ev_message = Localization.Get("evmsg_TrapSecond");
            ev_message = ev_message.Replace("<p1>", cocoonValue.ToString());
            cbNo[0] = new eventOptionBtn.OnChooseOption(secondEventMessage);
            cbNo[1] = null;
        }
        else if (cocoonResult <= 7)// handle effect
        {
            ev_message = Localization.Get("ev_etquestion_effect");
            // randomResultEventPreHandle receives the raw effect text and returns the text to
            // show, so ev_message holds its result.
            ev_message = randomResultEventPreHandle(ev_message);

            displayMessage = Localization.Get("evmsg_Cocoon_Result_05");
            cbNo[0] = new eventOptionBtn.OnChooseOption(secondEventMessage);
            cbNo[1] = null;
        }
        else if (cocoonResult <= 9)
        {

            // Rolls 8 and 9 use the same effect text handling as roll 7 but show a different
            // result headline.
            ev_message = Localization.Get("ev_etquestion_effect");
            ev_message = randomResultEventPreHandle(ev_message);

            displayMessage = Localization.Get("evmsg_Cocoon_Result_06");
            cbNo[0] = new eventOptionBtn.OnChooseOption(secondEventMessage);
            cbNo[1] = null;
        }
        else
        {
            // The empty outcome keeps the default close-and-fade buttons and has no second page.
            displayMessage = Localization.Get("evmsg_Cocoon_Result_03");
            time = 0.0f;
        }

        // The result page has no choice buttons, only the next/close callbacks in cbNo, and uses
        // the time chosen by the branch above.
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , displayMessage, false, null, true, cbNo
            , false, null, null, false, null, null, false, null, null, false, null, null, time, audio_manager.EventSoundList.event_none
            , audio_manager.EventSoundList.event_nextPage);
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_Mucus);
        // Set after the window call so the page that cbNo opens shows this outcome's detail text.
        eventSecondMessage = ev_message;
    }

    /// <summary>
    /// Picks one cocoon foe uniformly. With 9 entries the bounds are 0 and 8, which covers every
    /// index when rndValue includes both ends.
    /// </summary>
    private Monster.MonsterList getCocoonMonster()
    {
        Monster.MonsterList[] monsterList = {
            Monster.MonsterList.MON027_CAVE_SPIDER,
            Monster.MonsterList.MON028_GIANT_CAVE_SPIDER,
            Monster.MonsterList.MON063_BLADE_SPIDER,
            Monster.MonsterList.MON067_FLAME_SPIDER,
            Monster.MonsterList.MON177_STING_SPIDER,
            Monster.MonsterList.MON999_GOLD_ROGUE,
            Monster.MonsterList.MON999_SHARD_ROGUE,
            Monster.MonsterList.MON180_HUMAN_ROBBER,
            Monster.MonsterList.MON122_BANDIT
        };
        int selIndex = GlobatData.rndValue(0, monsterList.Length - 1);
        return monsterList[selIndex];
    }

    /// <summary>
    /// The rare-monster flag is set before enterCombat so the fight starts with it already set.
    /// </summary>
    private void enterCocoonCombat()
    {
        GlobatData.gv().isRareMonsterCombat = true;
        enterCombat(false, false);
    }

    #endregion

    #region Ent/Reaper Event

    /// <summary>
    /// Starts an Ent encounter and chooses its variant from the runes the player owns. Owning the
    /// compose rune leads to a change-target chain, and owning only the attack rune leads to a
    /// transform chain. entHasSkill records whether that rune is also equipped.
    /// </summary>
    private void triggerEntEvent()
    {
        setPause();
        // Places the mark over the current progress point, assuming a centered bar. For example,
        // fill 0.75 on a bar 400 wide gives bar x + 100.
        exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
        exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);

        // Invoke calls by method name, so renaming hideExclamationSymbol or setEventDisplay breaks
        // these calls without a compile error.
        Invoke("hideExclamationSymbol", 1.5f);

        // The compose rune is checked first, so a player who owns both runes gets the
        // change-target event.
        if(GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE)){

            if(GlobatData.chkPlayerEquipSkill(Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE)){
               entHasSkill = true;

            }else{
               entHasSkill = false;
            }
               
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_ENT_CHANGE_TARGET);

        }else if(GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_ATTACK_SEED_OF_CORRUPTION)){

            if(GlobatData.chkPlayerEquipSkill(Rune.RuneGameList.RUNE_ATTACK_SEED_OF_CORRUPTION)){

               entHasSkill = true;

            }else{

               entHasSkill = false;

            }
               
            lastEvent   = EventList.getEventData(EventList.EventID.EVENT_ENT_FIRST_CHANGE);
               
        }else{
            // This branch leaves entHasSkill and entEventStep as they were; only lastEvent
            // changes.
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_ENT_START);
        }

        // lastEvent is set before this delayed call, so setEventDisplay reads the chosen variant
        // 1.5 seconds later.
        Invoke("setEventDisplay", 1.5f);

        addMapIcon(BOUNS_HP_UNIT, 1.0f, "NPC", true);
    }

    /// <summary>
    /// Mirrors triggerEntEvent for the Reaper, using the soul-drainer and tear-of-nature runes and
    /// the Reaper event IDs.
    /// </summary>
    private void triggerReaperEvent()
    {
        setPause();
        exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
        exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);

        Invoke("hideExclamationSymbol", 1.5f);

        // As with the Ent, the compose rune takes priority over the attack rune.
        if(GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_SOULDRAINER)){

            if(GlobatData.chkPlayerEquipSkill(Rune.RuneGameList.RUNE_COMPOSE_SOULDRAINER)){
               entHasSkill = true;

            }else{
               entHasSkill = false;
            }
               
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_REAPER_CHANGE_TARGET);

        }else if(GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_ATTACK_TEAR_OF_NATURE)){

            if(GlobatData.chkPlayerEquipSkill(Rune.RuneGameList.RUNE_ATTACK_TEAR_OF_NATURE)){

               entHasSkill = true;

            }else{

               entHasSkill = false;

            }
               
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_REAPER_FIRST_CHANGE);
               
        }else{
            lastEvent = EventList.getEventData(EventList.EventID.EVENT_REAPER_START);
        }

        Invoke("setEventDisplay", 1.5f);

        addMapIcon(BOUNS_HP_UNIT, 1.0f, "NPC", true);
    }

    // ent start event chain
    private void EntChangeTargetEventMessage()
    {
        float time = 0.1f;
        entEventStep ++;
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };
        // With the skill equipped, the next page is the paid-choice prompt. Without it, step 2
        // shows one more page (step 3), which then closes with time 0.
        if (entHasSkill)
        {
            cbNo[0] = new eventOptionBtn.OnChooseOption(EntChangeTargetSelectEventMessage);
            cbNo[1] = null;
        }
        else if (entEventStep == 2)
        {
            cbNo[0] = new eventOptionBtn.OnChooseOption(EntChangeTargetEventMessage);
            cbNo[1] = null;
        }
        else
            time = 0.0f;

        eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));

        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_nextPage;
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, true, cbNo
            , false, null, null, false, null, null, false, null, null, false, null, null, time, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Jumps straight to step 4, the choice prompt. The cost in Parameter01 is put into
    /// &lt;shard&gt; for the Ent and into &lt;gold&gt; for the Reaper.
    /// </summary>
    private void EntChangeTargetSelectEventMessage()
    {
        entEventStep = 4;
        eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
        if (lastEvent.eventID == EventList.EventID.EVENT_ENT_CHANGE_TARGET) eventSecondMessage = eventSecondMessage.Replace("<shard>", lastEvent.Parameter01);
        else eventSecondMessage = eventSecondMessage.Replace("<gold>", lastEvent.Parameter01);
        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_question;

        // All three options use one callback; selectEntChangeTargetEventAction reads which button
        // was pressed from GlobatData.
        eventOptionBtn.OnChooseOption[] cbYes = { new eventOptionBtn.OnChooseOption(selectEntChangeTargetEventAction) };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, false, null
            , true, Localization.Get("evmsg_Ent_Opt_04"), cbYes, true, Localization.Get("evmsg_Ent_Opt_05"), cbYes, true, Localization.Get("evmsg_Ent_Opt_06"), cbYes, false, null, null, 0.0f, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Handles the change-target choice and its follow-up pages. The button is captured only while
    /// entEventStep is 4, so re-entries from later pages reuse the first choice.
    /// </summary>
    private void selectEntChangeTargetEventAction()
    {
        float time = 0.1f;
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };

        if (entEventStep == 4)
        {
            entEventLastPressEventOptionBtn = GlobatData.gv().lastPressEventOptionBtn;
        }

        // Button 3 has two pages: step 8, which loops back here, then step 9, which picks the boss
        // and leads to enterEntCombat.
        if (entEventLastPressEventOptionBtn == 3)
        {
            if (entEventStep == 4)
            {
                entEventStep = 8;
                cbNo[0] = new eventOptionBtn.OnChooseOption(selectEntChangeTargetEventAction);
                cbNo[1] = null;
            }
            else
            {
                time = 0.0f;
                entEventStep = 9;
                // Only the Ent start and change-target events fight the Ent; every other event ID
                // fights the Reaper.
                if (lastEvent.eventID == EventList.EventID.EVENT_ENT_START || lastEvent.eventID == EventList.EventID.EVENT_ENT_CHANGE_TARGET) GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON188_ENT, true);
                else GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON189_REAPER, true);

                cbNo[0] = new eventOptionBtn.OnChooseOption(enterEntCombat);
                cbNo[1] = null;
            }
            eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
        }
        else if (entEventLastPressEventOptionBtn == 2)
        {
            entEventStep = 7;
            time = 0.0f;
            eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
        }
        else
        {
            // Any other button pays: shards for the Ent and gold for the Reaper, with the amount
            // parsed from Parameter01.
            if (lastEvent.eventID == EventList.EventID.EVENT_ENT_CHANGE_TARGET)
            {
                int cost = int.Parse(lastEvent.Parameter01);
                if (GlobatData.getShard() < cost)
                {
                    // Without enough currency, the purchase dialog opens and the method returns
                    // with entEventStep still 4. The prompt stays up, and a later press is
                    // captured again.
                    GlobatData.displayIAPAskMessageDialog(2);
                    return;
                }
                else {
                    audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
                    // Cost is subtracted by adding its negative, then step 5 leads to
                    // displayChangeTargetEffect.
                    GlobatData.addShard(-cost);
                    entEventStep = 5;
                    cbNo[0] = new eventOptionBtn.OnChooseOption(displayChangeTargetEffect);
                    cbNo[1] = null;
                    eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
                }
            }
            else
            {
                int cost = int.Parse(lastEvent.Parameter01);
                if (GlobatData.getGold() < cost)
                {
                    GlobatData.displayIAPAskMessageDialog(1);
                    return;
                }
                else
                {
                    audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
                    GlobatData.addGold(-cost);
                    entEventStep = 5;
                    cbNo[0] = new eventOptionBtn.OnChooseOption(displayChangeTargetEffect);
                    cbNo[1] = null;
                    eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
                }
            }
        }

        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_nextPage;
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, true, cbNo
            , false, null, null, false, null, null, false, null, null, false, null, null, time, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Stops the music, adds the matching effect prefab under root from Resources, then moves on to
    /// a timed coroutine. Any event ID other than the two change-target IDs adds no effect.
    /// </summary>
    private void displayChangeTargetEffect()
    {
        audio_manager.stopBGM();
        if (lastEvent.eventID == EventList.EventID.EVENT_ENT_CHANGE_TARGET)
        {
            audio_manager.playUISoundClip(audio_manager.SoundList.god_selected);
            string path = "Screen_DungeonExplore/EffectPanel/Panel_entChangeTargetEffect";
            GameObject eff = (GameObject)Resources.Load(path);
            NGUITools.AddChild(root.gameObject, eff);
        }
        else if (lastEvent.eventID == EventList.EventID.EVENT_REAPER_CHANGE_TARGET)
        {
            audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_usSuffering);
            string path = "Screen_DungeonExplore/EffectPanel/Panel_reaperChangeTargetEffect";
            GameObject eff = (GameObject)Resources.Load(path);
            NGUITools.AddChild(root.gameObject, eff);
        }

        // Steps from 5 to 6; the coroutine also sets 6 explicitly before building the text.
        entEventStep ++;
        StartCoroutine(displayChangeTargetEffectSub());
    }

    /// <summary>
    /// Waits 4 seconds, plays a sound, then waits 3 more before picking and storing the new target
    /// monster. The monster's name is put into &lt;mon&gt; on the final page, which only closes.
    /// </summary>
    private IEnumerator displayChangeTargetEffectSub()
    {
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };
        if (lastEvent.eventID == EventList.EventID.EVENT_ENT_CHANGE_TARGET)
        {
            yield return new WaitForSeconds(4.0f);
            audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_godWhite);
            yield return new WaitForSeconds(3.0f);
            // The chosen ID is both stored in GlobatData and looked up again to get the display
            // name.
            Monster.MonsterList mID = Monster.getLifeJewelryMonsterID();
            GlobatData.setLifeJewelryMonster(mID);
            playMapShardSound();
            entEventStep = 6;
            eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
            eventSecondMessage = eventSecondMessage.Replace("<mon>", Monster.getMonsterByID(mID, false).name);
        }
        else if (lastEvent.eventID == EventList.EventID.EVENT_REAPER_CHANGE_TARGET)
        {
            yield return new WaitForSeconds(4.0f);
            audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_godWhite);
            yield return new WaitForSeconds(3.0f);
            Monster.MonsterList mID = Monster.getSoulDrainerMonsterID();
            GlobatData.setSoulDrainerMonster(mID);
            playFallenSound();
            entEventStep = 6;
            eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
            eventSecondMessage = eventSecondMessage.Replace("<mon>", Monster.getMonsterByID(mID, false).name);
        }

        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_none;
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, true, cbNo
            , false, null, null, false, null, null, false, null, null, false, null, null, 0.0f, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Advances the transform chain by one page. With the skill equipped, step 3 repeats this
    /// method and step 4 leads to displayTransformEffect. Without it, the page closes with time 0.
    /// </summary>
    private void EntTransformEventMessage()
    {
        float time = 0.1f;
        entEventStep++;
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };
        if (entHasSkill)
        {
            if (entEventStep == 3)
            {
                cbNo[0] = new eventOptionBtn.OnChooseOption(EntTransformEventMessage);
                cbNo[1] = null;
            }
            else if(entEventStep == 4)
            {
                cbNo[0] = new eventOptionBtn.OnChooseOption(displayTransformEffect);
                cbNo[1] = null;
            }
        }
        else time = 0.0f;

        eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));

        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_nextPage;
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, true, cbNo
            , false, null, null, false, null, null, false, null, null, false, null, null, time, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Shows the Ent start question at the next step. All three options go to selectEntEventAction,
    /// which tells them apart by the pressed button.
    /// </summary>
    private void EntStartEventMessage()
    {
        entEventStep ++;
        eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_question;

        eventOptionBtn.OnChooseOption[] cbYes = { new eventOptionBtn.OnChooseOption(selectEntEventAction) };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, false, null
            , true, Localization.Get("evmsg_Ent_Opt_01"), cbYes, true, Localization.Get("evmsg_Ent_Opt_02"), cbYes
            , true, Localization.Get("evmsg_Ent_Opt_03"), cbYes, false, null, null, 0.0f, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Plays the transform effect and swaps the attack rune for its compose rune. The old rune is
    /// deleted before the new one is added to adventure_Rune, so the player ends with the compose
    /// rune only.
    /// </summary>
    private void displayTransformEffect()
    {
        audio_manager.stopBGM();
        if (lastEvent.eventID == EventList.EventID.EVENT_ENT_FIRST_CHANGE)
        {
            string path = "Screen_DungeonExplore/EffectPanel/Panel_entTransformEffect";
            GameObject eff = (GameObject)Resources.Load(path);
            NGUITools.AddChild(root.gameObject, eff);
            audio_manager.playUISoundClip(audio_manager.SoundList.god_selected);

            GlobatData.deleteRune(Rune.RuneGameList.RUNE_ATTACK_SEED_OF_CORRUPTION);
            GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE);
            
        }
        else if (lastEvent.eventID == EventList.EventID.EVENT_REAPER_FIRST_CHANGE)
        {
            string path = "Screen_DungeonExplore/EffectPanel/Panel_reaperTransformEffect";
            GameObject eff = (GameObject)Resources.Load(path);
            NGUITools.AddChild(root.gameObject, eff);
            audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_usSuffering);

            GlobatData.deleteRune(Rune.RuneGameList.RUNE_ATTACK_TEAR_OF_NATURE);
            GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_SOULDRAINER);
        }

        // entEventStep is advanced here, and the coroutine later uses it to pick the closing text.
        entEventStep ++;
        StartCoroutine(displayTransformEffectSub());
    }

    /// <summary>
    /// The closing text is shown only after the 7-second effect sequence, and only the close
    /// buttons are offered.
    /// </summary>
    private IEnumerator displayTransformEffectSub()
    {
        yield return new WaitForSeconds(3.0f);
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_godWhite);
        yield return new WaitForSeconds(4.0f);

        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };
        // Any event ID other than the Ent transform plays the fallen sound.
        if (lastEvent.eventID == EventList.EventID.EVENT_ENT_FIRST_CHANGE)
        {
            playMapShardSound();
        }
        else
        {
            playFallenSound();
        }
        eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + entEventStep.ToString("D2"));
        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_none;
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, true, cbNo
            , false, null, null, false, null, null, false, null, null, false, null, null, 0.0f, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Handles the start-event choice over several pages. The button is stored at step 3, the first
    /// press, and later pages reuse it.
    /// </summary>
    private void selectEntEventAction()
    {
        float time = 0.1f;
        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(closeEventDisplay), new eventOptionBtn.OnChooseOption(fadeOutEventWindow) };

        entEventStep ++;

        if(entEventStep == 3){
            entEventLastPressEventOptionBtn = GlobatData.gv().lastPressEventOptionBtn;
        }
        

        // Button 1 shows text "03", picks the boss and offers enterEntCombat. Only EVENT_ENT_START
        // fights the Ent; any other ID fights the Reaper.
        if (entEventLastPressEventOptionBtn == 1)
        {
            eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + "03");
            if (lastEvent.eventID == EventList.EventID.EVENT_ENT_START) GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON188_ENT, true);
            else GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON189_REAPER, true);
            cbNo[0] = new eventOptionBtn.OnChooseOption(enterEntCombat);
            cbNo[1] = null;
        }
        else if (entEventLastPressEventOptionBtn == 2)
        {
            // Button 2 loops while the step is below 6, and its text key is step + 3. Steps 3, 4
            // and 5 show "06", "07" and "08", and step 6 shows "09" and closes with time 0.
            if (entEventStep < 6)
            {
                cbNo[0] = new eventOptionBtn.OnChooseOption(selectEntEventAction);
                cbNo[1] = null;
            }
            else time = 0.0f;
            eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + (entEventStep + 3).ToString("D2"));
        }
        else
        {
            // Any other button shows "04" first, then "05" on the next pass, and closes.
            if (entEventStep == 3)
            {
                cbNo[0] = new eventOptionBtn.OnChooseOption(selectEntEventAction);
                cbNo[1] = null;
                eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + "04");
            }
            else
            {
                time = 0.0f;
                eventSecondMessage = Localization.Get(lastEvent.MessageStringKey01 + "05");
            }
        }

        audio_manager.EventSoundList snd = audio_manager.EventSoundList.event_nextPage;
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, true, cbNo
            , false, null, null, false, null, null, false, null, null, false, null, null, time, audio_manager.EventSoundList.event_none, snd);
    }

    /// <summary>
    /// Leaves to the result screen only when the stored choice was button 2 or 3; button 1 does
    /// nothing here.
    /// </summary>
    private void entStartEventHandle()
    {
        //if last event press option btn 2 or 3, enter result scene
        if (entEventLastPressEventOptionBtn == 2 || entEventLastPressEventOptionBtn == 3)
        {
            GlobatData.goToCombatResultScreen();
        }
    }

    private void entTransformEventHandle()
    {
        GlobatData.goToCombatResultScreen();
    }

    /// <summary>
    /// Closes the event UI, sets the loot experience to the current stage's dungeon exp and flags a
    /// rare boss fight before entering combat.
    /// </summary>
    private void enterEntCombat()
    {
        closeEventDisplay();
        fadeOutEventDialogWindow();
        GlobatData.gv().combatLootEXP = (uint)DungeonList.getDungeon(GlobatData.gv().selectedStage).exp;
        GlobatData.gv().isRareBossCombat = true;
        enterCombat(true, false);
    }

    #endregion

    #region Random Map Event

    /// <summary>
    /// Unlike the Ent trigger, this one also disables the option buttons and sets lastEvent before
    /// the delayed display.
    /// </summary>
    private void triggerRandomMapEvent()
    {
        setPause();
        switchOptionBtn(false);
        exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
        exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);

        lastEvent = EventList.getEventData(EventList.EventID.EVENT_ADVENTURE_MAP_RANDOM);

        Invoke("hideExclamationSymbol", 1.5f);
        Invoke("setEventDisplay", 1.5f);

        addMapIcon(BOUNS_HP_UNIT, 1.0f, "map", true);
    }

    #endregion

    #region Ancient Tomb

    /// <summary>
    /// lastEvent is not set here; setAncientTombEvent sets it 1.5 seconds later.
    /// </summary>
    private void triggerAncientTombEvent()
    {
        setPause();

        switchOptionBtn(false);
        exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
        exclamationAnimate.SetTrigger("startJump");
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
        Invoke("hideExclamationSymbol", 1.5f);
        Invoke("setAncientTombEvent", 1.5f);

        addMapIcon(BOUNS_HP_UNIT, 1.0f, "voodooAltar", true);
    }

    /// <summary>
    /// Shows the tomb's first message with a single continue button. MessageString2 is stored first
    /// so ancientTombSelect can show it as the question.
    /// </summary>
    private void setAncientTombEvent()
    {
        lastEvent = EventList.getEventData(EventList.EventID.EVENT_OLD_TOMB);

        eventOptionBtn.OnChooseOption[] cbNo = { new eventOptionBtn.OnChooseOption(ancientTombSelect) };
        audio_manager.EventSoundList audioClip = audio_manager.EventSoundList.event_SealAppear;
        eventSecondMessage = lastEvent.MessageString2;
        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , lastEvent.MessageString, false, null, true, cbNo, false, null, null, false, null, null, false, null, null
            , false, null, null, 1.0f, audioClip, audio_manager.EventSoundList.event_messageDisplay);
    }


    /// <summary>
    /// Yes and No share pressAncientTombChooseBtn, so the choice is not carried by the callback
    /// itself.
    /// </summary>
    private void ancientTombSelect()
    {
        eventOptionBtn.OnChooseOption[] cbYes = { new eventOptionBtn.OnChooseOption(pressAncientTombChooseBtn) };

        setEventWindow(Localization.Get(lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true
            , eventSecondMessage, false, null, false, null
            , true, Localization.Get("OPTION_YES"), cbYes, true, Localization.Get("OPTION_NO"), cbYes
            , false, null, null, false, null, null, 0.0f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_question);
    }

    #endregion
}
