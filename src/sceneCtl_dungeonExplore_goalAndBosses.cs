/*
 * Runs the scripted special events, boss encounters and final arrival of a dungeon exploration
 * run. Most triggers pause exploration, make an exclamation marker jump over the current point of
 * the progress bar, and after a delay open a dialog through setEventWindow. That dialog's option
 * buttons call back into the press handlers here. A chosen option either charges shards and shows
 * the next page, starts a fight through enterCombat, or copies the run's adventure loot into the
 * combat loot fields and loads another scene through setLevelTranslation. Steps share lastEvent,
 * eventSecondMessage and orcShamanQTEPanel, and lastEvent must hold the right event before any
 * method reads its parameters or strings.
 */
using UnityEngine;
using System;

public partial class sceneCtl_dungeonExplore : MonoBehaviour {

	#region event triggered===================================================
	/// <summary>
	/// Shows the voodoo altar's second page with four options that all use one callback. Three of
	/// the option texts get the shard amounts from Parameter01 to Parameter03 put in place of
	/// "&lt;shard&gt;". It expects lastEvent and eventSecondMessage to have been set by an earlier
	/// page.
	/// </summary>
	private void voodooAltarEventMessage()
	{
		string eventOptionMsg = Localization.Get("evmsg_VoodooAltarOption02");

		// One single-callback array is reused for every option, so pressVoodooChooseBtn can only
		// tell the buttons apart by reading lastPressEventOptionBtn.
		eventOptionBtn.OnChooseOption[]	secondCases = new eventOptionBtn.OnChooseOption[]{pressVoodooChooseBtn};

		setEventWindow(
			Localization.Get(lastEvent.ActionStringKey),
			Localization.Get(lastEvent.TitleString),
			true, eventSecondMessage,
			false, null,
			false, null,
			true, Localization.Get("evmsg_VoodooAltarOption01"),secondCases,
			true, eventOptionMsg.Replace("<shard>",lastEvent.Parameter01) ,secondCases,
			true, eventOptionMsg.Replace("<shard>",lastEvent.Parameter02) ,secondCases,
			true, eventOptionMsg.Replace("<shard>",lastEvent.Parameter03),secondCases,
			0f,
			audio_manager.EventSoundList.event_none,
			audio_manager.EventSoundList.event_question);
	}
	/// <summary>
	/// EV_0, EV_1 and EV_2 each cost the shard amount in Parameter01, 02 or 03 and set up the golem
	/// fight at normal, elite or leader rank. Any other button starts a fight with the voodoo
	/// goblin at no cost.
	/// </summary>
	public void pressVoodooChooseBtn()
	{
		int 	needShard 		= 0;
		// The golem is loaded before the switch so EV_1 and EV_2 can re-rank that same object; the
		// default branch replaces it.
		GlobatData.gv().combatEnemy =	Monster.getMonsterByID(Monster.MonsterList.MON051_FLESH_GOLEM, false);
		switch(GlobatData.gv().lastPressEventOptionBtn)
		{
		// int.Parse throws if the parameter text is not a plain integer.
		case eventOptionBtn.LastPressButton.EV_0:	needShard	= int.Parse(lastEvent.Parameter01);	break;
		case eventOptionBtn.LastPressButton.EV_1:	Monster.setMonsterRankByMission(GlobatData.gv().combatEnemy, Monster.MonsterRank.MON_RANK_ELITE);	needShard	= int.Parse(lastEvent.Parameter02);	break;
		case eventOptionBtn.LastPressButton.EV_2:	Monster.setMonsterRankByMission(GlobatData.gv().combatEnemy, Monster.MonsterRank.MON_RANK_LEADER);	needShard	= int.Parse(lastEvent.Parameter03);	break;
		// The early return skips the shard charge and the follow-up page, because this branch goes
		// straight into combat.
		default:		closeEventDisplay();	fadeOutEventDialogWindow();		GlobatData.gv().combatEnemy =	Monster.getMonsterByID(Monster.MonsterList.MON046_VOODOO_GOBLIN, true);		enterCombat(true);	return;
		}
		// The golem's shard reward is twice the price. For example, Parameter02 of "5" costs 5
		// shards and the elite golem carries 10. This is set before the balance check.
		GlobatData.gv().combatEnemy.shard = (uint)(needShard * 2);
		// With too few shards, the purchase prompt appears and the method returns with nothing
		// spent and the altar dialog still open.
		if(GlobatData.getShard() < needShard)
		{
			GlobatData.displayIAPAskMessageDialog(GlobatData.IAP_ASK_TYPE_SHARD);
			return;
		}
		// The cost is removed by adding its negative. After that, the dialog moves on to
		// MessageString3 through secondEventMessage.
		GlobatData.addShard(-1 * needShard);
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
		eventSecondMessage = lastEvent.MessageString3;
		secondEventMessage();
	}
	/// <summary>
	/// The goblin overlord trigger pauses the run and makes the marker jump. After 1.5 seconds it
	/// hides the marker and opens the event dialog.
	/// </summary>
	private void triggerGoblinOverlordEvent()
	{
		setPause();

		// fillAmount runs from 0 to 1, so (fillAmount - 0.5) * width places the marker between
		// half a bar width left and right of the bar's x. For example, fill 0.75 with width 800
		// gives +200.
		exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger("startJump");
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
		// Invoke finds these methods by their string names, so renaming a target method stops the
		// call without any compile error.
		Invoke("hideExclamationSymbol", 1.5f);
		Invoke("setGoblinOverlordEvent", 1.5f);

		addMapIcon(BOUNS_HP_UNIT, 1.0f, "Combat_rare2", true);
	}
	/// <summary>
	/// Loads the overlord event and keeps MessageString2 for the next page. Its single next button
	/// leads to goblinOverlordEventMessage, which reads lastEvent again.
	/// </summary>
	private void setGoblinOverlordEvent()
	{
		lastEvent=EventList.getEventData(EventList.EventID.EVENT_GOBLINOVERLORD);
		eventSecondMessage = lastEvent.MessageString2;
		eventOptionBtn.OnChooseOption[]	event_firstWay = new eventOptionBtn.OnChooseOption[]{goblinOverlordEventMessage};
		setEventWindow(Localization.Get(lastEvent.ActionStringKey),
		               Localization.Get(lastEvent.TitleString),
		               true, lastEvent.MessageString,
		               false, null,
		               true, event_firstWay,
		               false, null,null,
		               false, null,null,
		               false, null,null,
		               false, null, null,
		               1f,
		               audio_manager.EventSoundList.event_goblin_overlord,
		               audio_manager.EventSoundList.event_nextPage);
		// The typewriter effect starts one second later, the same value passed as the 1f argument
		// above.
		Invoke("addTypewriteEffect", 1f);
	}
	/// <summary>
	/// Second overlord page: two options share pressGoblinOverlordChooseBtn, which checks
	/// lastPressEventOptionBtn.
	/// </summary>
	private void goblinOverlordEventMessage()
	{
		eventOptionBtn.OnChooseOption[]	secondCases = new eventOptionBtn.OnChooseOption[]{pressGoblinOverlordChooseBtn};
		setEventWindow(Localization.Get(lastEvent.ActionStringKey),
		               Localization.Get(lastEvent.TitleString),
		               true,eventSecondMessage,
		               false, null,
		               false, null,
		               true, Localization.Get("evmsg_goblinoverlordOption01"),secondCases,
		               true, Localization.Get("evmsg_goblinoverlordOption02"),secondCases,
		               false, null, null,
		               false, null, null,
		               0f,
		               audio_manager.EventSoundList.event_none,
		               audio_manager.EventSoundList.event_question);
	}
	/// <summary>
	/// EV_0 ends the run without a fight and loads the rune store scene with the loot collected so
	/// far. Any other button starts the overlord fight.
	/// </summary>
	public void pressGoblinOverlordChooseBtn()
	{
        switch (GlobatData.gv().lastPressEventOptionBtn)
		{
		case eventOptionBtn.LastPressButton.EV_0:
			DungeonList nowDungeon		= DungeonList.getDungeon(GlobatData.gv().selectedStage);
			// EXP is added to what the run already earned, while gold, shards and each crystal
			// colour are overwritten with the adventure totals.
			GlobatData.gv().combatLootEXP			+= (uint)nowDungeon.exp;
			GlobatData.gv().combatLootGold		= GlobatData.gv().adventure_Gold;
			GlobatData.gv().combatLootShard		= GlobatData.gv().adventure_Shard;
			GlobatData.gv().combatLoot_Crystal_Red			=	GlobatData.gv().adventure_Crystal_Red;
			GlobatData.gv().combatLoot_Crystal_Green		=	GlobatData.gv().adventure_Crystal_Green;
			GlobatData.gv().combatLoot_Crystal_Purple		=	GlobatData.gv().adventure_Crystal_Purple;
			GlobatData.gv().combatLoot_Crystal_White		=	GlobatData.gv().adventure_Crystal_White;
			GlobatData.gv().combatLoot_Crystal_Yellow		=	GlobatData.gv().adventure_Crystal_Yellow;
			GlobatData.gv().combatLoot_Crystal_Blue			=	GlobatData.gv().adventure_Crystal_Blue;
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_explore_loot_btn);
			// The destination here is always the rune store, not the dungeon's targetScene that
			// goToGoalScene uses.
			string targetScene = GlobatData.getSceneName(GlobatData.sceneList.scene_SubScene_RuneStore);
            GlobatData.setLevelTranslation (0, 0.5f, 0.5f,targetScene);
			break;

		default:
			closeEventDisplay();
			fadeOutEventDialogWindow();
			GlobatData.gv().combatEnemy		= Monster.getMonsterByID(Monster.MonsterList.MON158_GOBLIN_OVERLORD, true);
			enterCombat(true);
			break;
		}
	}

	/// <summary>
	/// Opens the demon-run event as a multi-page sequence, with no marker jump.
	/// setupSeveralPageEvent gets Parameter01 parsed as an integer and Parameter02 unchanged. The
	/// next button then calls severalPageEvent.
	/// </summary>
	private void triggerOrcShamanDemonEvent()
	{
		setPause();

		eventOptionBtn.OnChooseOption[]	secondCases = new eventOptionBtn.OnChooseOption[]{severalPageEvent};
		lastEvent=EventList.getEventData(EventList.EventID.EVENT_ORC_SHAMAN_DEMON_RUN);
		setupSeveralPageEvent(int.Parse(lastEvent.Parameter01),lastEvent.Parameter02);
		
		audio_manager.EventSoundList bgSoundType = audio_manager.EventSoundList.event_unknown_enemy;
		
		setEventWindow(Localization.Get(lastEvent.ActionStringKey),
		               Localization.Get(lastEvent.TitleString),
		               true, lastEvent.MessageString,
		               false, null,
		               true, secondCases,
		               false, null,
		               null,
		               false, null,
		               null,
		               false, null,
		               null,
		               false, null,null,
		               1f,
		               bgSoundType,
		               audio_manager.EventSoundList.event_messageDisplay);
		Invoke("addTypewriteEffect", 1f);
	}
	/// <summary>
	/// Like the overlord trigger, but the map icon goes at currentPercent, the run's present
	/// position, instead of BOUNS_HP_UNIT.
	/// </summary>
	private void triggerOrcShamanDemonCombatEvent()
	{
		setPause();
		
		exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger("startJump");
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
		Invoke("hideExclamationSymbol", 1.5f);
		Invoke("setOrcShamanDemonCombatMessage", 1.5f);
		
		addMapIcon((float)currentPercent, 1.0f, "bossFight", true);
	}
	
	private void setOrcShamanDemonCombatMessage()
	{
		// The run is paused again when the delayed message opens, as well as in the trigger. The
		// only option leads to enterOrcShamanDemonCombat.
		setPause();
		lastEvent = EventList.getEventData(EventList.EventID.EVENT_ORC_SHAMAN_DEMON_FIGHT);
		eventOptionBtn.OnChooseOption[]	secondCases = new eventOptionBtn.OnChooseOption[]{enterOrcShamanDemonCombat};
		
		setEventWindow(Localization.Get(lastEvent.ActionStringKey),
		               Localization.Get(lastEvent.TitleString),
		               true,
		               lastEvent.MessageString,
		               false, null,
		               true, secondCases,
		               false, null,null,
		               false, null,null,
		               false, null,null,
		               false, null, null,
		               1f,
		               audio_manager.EventSoundList.effect_demonhowl,
		               audio_manager.EventSoundList.event_nextPage);
		Invoke("addTypewriteEffect", 1f);
	}
	
	/// <summary>
	/// Closes the dialog and starts the ancient devil fight. It sets the rare-monster and
	/// demon-combat flags that the combat side reads.
	/// </summary>
	private void enterOrcShamanDemonCombat()
	{
		closeEventDisplay();
		fadeOutEventDialogWindow();
		
		DungeonList currentDungeon	= DungeonList.getDungeon(GlobatData.gv().selectedStage);
		
		// EXP is assigned here, not added, so this fight's loot EXP is just the dungeon's exp
		// value.
		GlobatData.gv().combatLootEXP		= (uint)currentDungeon.exp;								// EXP
		GlobatData.gv().combatEnemy		= Monster.getMonsterByID(Monster.MonsterList.MON138_ANCIENT_DEVIL, true);
		GlobatData.gv().isRareMonsterCombat = true;
		GlobatData.gv().isOrcShamanDemonCombat = true;
		// The demon-run panel exists only after triggerOrcShamanDemonBeatEvent has created it, so
		// it may be null at this point.
		if(orcShamanQTEPanel != null)
		{
			orcShamanQTEPanel.GetComponent<demonRunPanel>().destoryPanel();
		}
		// enterCombat gets false here, while the voodoo and overlord fights pass true.
		enterCombat(false);
	}
	/// <summary>
	/// Shows the beat message and then adds the demon-run panel under root. The panel's reference
	/// is kept so the devil fight or the D7H5 arrival can destroy it.
	/// </summary>
	private void triggerOrcShamanDemonBeatEvent()
	{
		setPause();
		
		// Both callbacks run from the one button, first closing the display and then fading the
		// window out.
		eventOptionBtn.OnChooseOption[]	secondCases = new eventOptionBtn.OnChooseOption[]{closeEventDisplay, fadeOutEventWindow};
		lastEvent=EventList.getEventData(EventList.EventID.EVENT_ORC_SHAMAN_DEMON_BEAT);
		
		audio_manager.EventSoundList bgSoundType = audio_manager.EventSoundList.effect_demonhowl;
		
		setEventWindow(Localization.Get(lastEvent.ActionStringKey),
		               Localization.Get(lastEvent.TitleString),
		               true, lastEvent.MessageString,
		               false, null,
		               true, secondCases,
		               false, null,null,
		               false, null,null,
		               false, null,null,
		               false, null, null,
		               0f,
		               bgSoundType,
		               audio_manager.EventSoundList.event_messageDisplay);
		
		string path = "Prefabs/Panel_DemonRun";
		GameObject prefab = (GameObject)UnityEngine.Resources.Load(path);
		// The new panel replaces any earlier reference in orcShamanQTEPanel.
		orcShamanQTEPanel = NGUITools.AddChild(root.gameObject, prefab);
	}
	
	#endregion
	/// <summary>
	/// Adds a chest button as a child of the progress bar. Its x follows the progress value, and
	/// its y alternates between above and below the bar.
	/// </summary>
	private void addMapChest(float percent, float yPos)
	{
		string path = "Prefabs/Btn_MapChest";
		GameObject prefab = (GameObject)UnityEngine.Resources.Load(path);
		GameObject chest = NGUITools.AddChild(pathProgress.gameObject, prefab);
		// The sign flips on every call, including calls with a fixed yPos. For example, 1 becomes
		// -1, so the next random offset is drawn between -160 and 0.
		currentYPos = currentYPos * -1f;
		float yOffset;
		// A yPos of exactly 0 asks for a random offset. Any other value is used directly.
		if(yPos == 0f)
		{
			if(currentYPos < 0f)
			{
				yOffset = (float)(GlobatData.rndValue(-160, 0));
			}
			else
			{
				yOffset = (float)(GlobatData.rndValue(0, 160));
			}
			Debug.Log("addMapIcon " + percent.ToString() + "yOffset = " + yOffset);
		}
		else
		{
			// The (int) cast drops the fraction, so 37.8 places the chest at 37.
			yOffset = (int)yPos;
		}
		// percent / BOUNS_HP_UNIT gives a fraction of the bar, shifted to be centred. A percent of
		// half of BOUNS_HP_UNIT lands at x 0, and a percent equal to it lands at +width/2.
		chest.transform.localPosition = new Vector3((percent/BOUNS_HP_UNIT - 0.5f) * pathProgress.width, yOffset, 0f);
	}
	//======================================================
	private void setGoalMessage()
	{
		// Builds the arrival dialog from the dungeon's targetScene and sets the global mine, boss
		// and necromancer flags the next scene reads. The title and message stay empty for any
		// scene or dungeon that matches no branch.
		setPause();
		string eventTitle = string.Empty;
		string eventMessage = string.Empty;
		
		if(currentDungeon.targetScene == GlobatData.sceneList.scene_runeTample)
		{
			eventTitle = Localization.Get("evtitle_RuneTemple");
			eventMessage = Localization.Get("evmsg_runeTemple");
		}
		else if(currentDungeon.targetScene == GlobatData.sceneList.scene_CombatScreen)
		{
			if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D3H3)
			{
				GlobatData.gv().isMineCombat = true;
				// D3H3 and purchase dungeons 18, 28 and 35 are all shard mines at level 1, 1, 2
				// and 3, each with its own message.
				GlobatData.gv().gMineType = combatScreen_crystalMine.mineType.MINE_SHARD_LV1;
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV1;
				eventTitle = Localization.Get("evtitle_Mine");
				eventMessage = Localization.Get("evmsg_mine01");
			}else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_18)
			{
				GlobatData.gv().isMineCombat = true;
				GlobatData.gv().gMineType = combatScreen_crystalMine.mineType.MINE_SHARD_LV1;
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV1;
				eventTitle = Localization.Get("evtitle_Mine");
				eventMessage = Localization.Get("evmsg_mine02");
			}else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_28)
			{
				GlobatData.gv().isMineCombat = true;
				GlobatData.gv().gMineType = combatScreen_crystalMine.mineType.MINE_SHARD_LV1;
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV2;
				eventTitle = Localization.Get("evtitle_Mine");
				eventMessage = Localization.Get("evmsg_mine03");
			}else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_35)
			{
				GlobatData.gv().isMineCombat = true;
				GlobatData.gv().gMineType = combatScreen_crystalMine.mineType.MINE_SHARD_LV1;
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV3;
				eventTitle = Localization.Get("evtitle_Mine");
				eventMessage = Localization.Get("evmsg_mine04");
			} else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D4H4) {
				GlobatData.gv().isMineCombat = true;
				// The crystal type is MINE_CRYSTAL_R1 shifted by rndValue(1, 6) and cast back, so
				// it depends on the enum members after R1 being consecutive.
				GlobatData.gv().gMineType = (combatScreen_crystalMine.mineType)(int)(combatScreen_crystalMine.mineType.MINE_CRYSTAL_R1 + GlobatData.rndValue(1, 6));
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV1;
				eventTitle = Localization.Get("evtitle_CrystalMine");
				eventMessage = Localization.Get("evmsg_CrystalMine01");
			} else if (currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_21) {
				GlobatData.gv().isMineCombat = true;
				GlobatData.gv().gMineType = (combatScreen_crystalMine.mineType)(int)(combatScreen_crystalMine.mineType.MINE_CRYSTAL_R1 + GlobatData.rndValue(1, 6));
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV1;
				eventTitle = Localization.Get("evtitle_CrystalMine");
				eventMessage = Localization.Get("evmsg_CrystalMine02");
			} else if (currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_31) {
				GlobatData.gv().isMineCombat = true;
				GlobatData.gv().gMineType = (combatScreen_crystalMine.mineType)(int)(combatScreen_crystalMine.mineType.MINE_CRYSTAL_R1 + GlobatData.rndValue(1, 6));
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV2;
				eventTitle = Localization.Get("evtitle_CrystalMine");
				eventMessage = Localization.Get("evmsg_CrystalMine03");
			} else if (currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_38) {
				GlobatData.gv().isMineCombat = true;
				GlobatData.gv().gMineType = (combatScreen_crystalMine.mineType)(int)(combatScreen_crystalMine.mineType.MINE_CRYSTAL_R1 + GlobatData.rndValue(1, 6));
				GlobatData.gv().gMineLV = combatScreen_crystalMine.mineLV.MINE_LV3;
				eventTitle = Localization.Get("evtitle_CrystalMine");
				eventMessage = Localization.Get("evmsg_CrystalMine04");
			}else{
				// Other combat dungeons only set isMineCombat. They keep whatever mine type and
				// level are already in global state and leave the text empty.
				GlobatData.gv().isMineCombat = true;
			}
		}else if(currentDungeon.targetScene == GlobatData.sceneList.scene_SubScene_RuneStore)
		{
			eventTitle = Localization.Get("evtitle_BlackMarket");
			eventMessage = Localization.Get("evmsg_store01");

			if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D5H1)
			{
				// D5H1 keeps the black market title but swaps in a different message.
				eventMessage = Localization.Get("evmsg_store02");
			}
		}else if(currentDungeon.targetScene == GlobatData.sceneList.scene_RuneEnhanceForge)
		{
			if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D6H1)
			{
				GlobatData.gv().isNecromancerCircle = true;
				eventTitle = Localization.Get("evtitle_NecromancerCircle");
				eventMessage = Localization.Get("evmsg_NecromancerCircle");
			}else
			{
				// The flag is cleared explicitly so a value left from an earlier D6H1 run does not
				// carry into a normal forge visit.
				GlobatData.gv().isNecromancerCircle = false;
				eventTitle = Localization.Get("evtitle_RuneForge");
				eventMessage = Localization.Get("evmsg_RuneForge");
			}
		}
		else if(currentDungeon.targetScene == GlobatData.sceneList.scene_CombatResult)
		{
			if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D7H5)
			{
				// Only D7H5 gets text here. It also marks a boss fight and removes the demon-run
				// panel so it does not stay on screen over the goal dialog.
				GlobatData.gv().isBossFight = true;
				eventTitle = Localization.Get("evtitle_SpaceRift");
				eventMessage = Localization.Get("evmsg_orcShamanDemonEnd");
				if(orcShamanQTEPanel != null)
				{
					orcShamanQTEPanel.GetComponent<demonRunPanel>().destoryPanel();
				}
			}
		}
		else if (currentDungeon.targetScene == GlobatData.sceneList.scene_RealityPool)
		{
				eventTitle = Localization.Get("D9_H5_Name");
				eventMessage = Localization.Get("evmsg_RealityPool");
		}
		else if (currentDungeon.targetScene == GlobatData.sceneList.Scene_MountainHeart)
		{
			eventTitle = Localization.Get("D10_H5_Name");
			eventMessage = Localization.Get("evmsg_MountainHeart");
		}
		
		// The single option leads to goToGoalScene, which performs the scene change.
		eventOptionBtn.OnChooseOption[]	secondCases = new eventOptionBtn.OnChooseOption[]{goToGoalScene};
		setEventWindow(
			Localization.Get("evact_arrival"),
			eventTitle,
			true, eventMessage,
			false, null,
			true, secondCases,
			false, null,null,
			false, null,null,
			false, null,null,
			false, null,null,
			1f,
			audio_manager.EventSoundList.explore_event_happen2,
			audio_manager.EventSoundList.event_nextPage);
		Invoke("addTypewriteEffect", 1f);
		
		// The icon is chosen separately from the text. Forge, combat result, reality pool and
		// mountain heart all share the "goal" icon.
		if(currentDungeon.targetScene == GlobatData.sceneList.scene_runeTample)
		{
			addMapIcon(BOUNS_HP_UNIT, 1f, "runeTemple", true);
		}else if(currentDungeon.targetScene == GlobatData.sceneList.scene_CombatScreen)
		{
			addMapIcon(BOUNS_HP_UNIT, 1f, "shardmine", true);
		}
		else if(currentDungeon.targetScene == GlobatData.sceneList.scene_SubScene_RuneStore)
		{
			addMapIcon(BOUNS_HP_UNIT, 1f, "npcseller", true);
		}
		else
		{
			addMapIcon(BOUNS_HP_UNIT, 1f, "goal", true);
		}
	}
	private void goToGoalScene()
	{
		// Moves the run's collected loot into the combat loot fields in the same way as the
		// overlord's EV_0 branch, adding EXP and overwriting everything else.
		DungeonList nowDungeon		= DungeonList.getDungeon(GlobatData.gv().selectedStage);
		GlobatData.gv().combatLootEXP			+= (uint)nowDungeon.exp;
		GlobatData.gv().combatLootGold		= GlobatData.gv().adventure_Gold;
		GlobatData.gv().combatLootShard		= GlobatData.gv().adventure_Shard;
		GlobatData.gv().combatLoot_Crystal_Red			=	GlobatData.gv().adventure_Crystal_Red;
		GlobatData.gv().combatLoot_Crystal_Green		=	GlobatData.gv().adventure_Crystal_Green;
		GlobatData.gv().combatLoot_Crystal_Purple		=	GlobatData.gv().adventure_Crystal_Purple;
		GlobatData.gv().combatLoot_Crystal_White		=	GlobatData.gv().adventure_Crystal_White;
		GlobatData.gv().combatLoot_Crystal_Yellow		=	GlobatData.gv().adventure_Crystal_Yellow;
		GlobatData.gv().combatLoot_Crystal_Blue			=	GlobatData.gv().adventure_Crystal_Blue;

		// Background music is stopped only when the destination is the combat result scene.
		if(currentDungeon.targetScene == GlobatData.sceneList.scene_CombatResult)
		{
			audio_manager.stopBGM();	// 中斷背景音樂
		}
		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
		string targetScene = GlobatData.getSceneName(currentDungeon.targetScene);
		
		// The destination comes from currentDungeon, while the EXP above comes from looking up
		// selectedStage.
		GlobatData.setLevelTranslation (0, 0.5f, 0.5f, targetScene);
	}
	//=============================================================
	private void triggerUnlimitedSkillEvent()
	{
		// The unlimited skill trigger uses the same marker jump as the other triggers. After 1.5
		// seconds setUnlimitedSkillMessage opens, and a cloister icon is placed.
		setPause();
		
		exclamationSymbol.transform.localPosition = new Vector3(pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger("startJump");
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.explore_event_happen2);
		Invoke("hideExclamationSymbol", 1.5f);
		Invoke("setUnlimitedSkillMessage", 1.5f);
		addMapIcon(BOUNS_HP_UNIT, 1.0f, "Cloister", true);
	}
	private void setUnlimitedSkillMessage()
	{
		// Purchase dungeons 45 to 52 each select their own skill event. For any other dungeon,
		// lastEvent keeps its previous value, and that event's Parameter01 is parsed below.
		if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_45)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_EXCITED);
		else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_46)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_REBUKED);
		else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_47)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_SUFFERING);
		else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_48)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_Peace);
		else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_49)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_Unrestrained);
		else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_50)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_Violent);
		else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_51)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_Courageous);
		else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_52)
			lastEvent=EventList.getEventData(EventList.EventID.EVENT_USKILL_Conflict);

		// Enum.Parse throws if Parameter01 is not the name of an UnlimitedSkillID member.
		UnlimitedSkill.UnlimitedSkillID uSkillID = (UnlimitedSkill.UnlimitedSkillID)Enum.Parse(typeof(UnlimitedSkill.UnlimitedSkillID), lastEvent.Parameter01);
		
		UnlimitedSkill uSkill = UnlimitedSkill.getUnlimitedSkillByID(uSkillID);
		
		eventSecondMessage = lastEvent.MessageString2;
		// The skill's name is placed into the second page in place of "<runename>".
		eventSecondMessage = eventSecondMessage.Replace("<runename>", uSkill.name);
		
		// 給予
		GlobatData.giveUnlimitedSkill(uSkillID);
		
		eventOptionBtn.OnChooseOption[]	secondCases = new eventOptionBtn.OnChooseOption[]{secondEventMessage};
		setEventWindow(Localization.Get(lastEvent.ActionStringKey),
		               Localization.Get(lastEvent.TitleString),
		               true, lastEvent.MessageString,
		               false, null,
		               true, secondCases,
		               false, null,null,
		               false, null,null,
		               false, null,null,
		               false, null,null,
		               1f,
		               audio_manager.EventSoundList.event_secludeBar,
		               audio_manager.EventSoundList.event_nextPage);
		Invoke("addTypewriteEffect", 1f);
	}
	public void giveWorldStory()
	{
		// For the two D10H2 hidden passage events, control goes straight to the combat result
		// screen. Otherwise the story is granted after a 0.25 second delay.
		if (lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_SECOND  || lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_FIRST) {
			GlobatData.goToCombatResultScreen();
		} else {
			Invoke ("displayWorldStoryMessage", 0.25f);
		}
	}

	private void displayWorldStoryMessage()
	{
		// Parameter01 of the current lastEvent has to name a WorldStoryID member, or Enum.Parse
		// throws.
		WorldStory.WorldStoryID worldStoryID = (WorldStory.WorldStoryID)Enum.Parse(typeof(WorldStory.WorldStoryID), lastEvent.Parameter01);
		
		// 給予
		GlobatData.giveStory(worldStoryID);
	}
	/// <summary>
	/// Fades out the event window and shows lastEvent's world story in panel_worldStory.
	/// </summary>
	private void displayWorldStory()
	{
		fadeOutEventWindow();
		
		WorldStory.WorldStoryID worldStoryID = (WorldStory.WorldStoryID)Enum.Parse(typeof(WorldStory.WorldStoryID), lastEvent.Parameter01);
		WorldStory worldStory = WorldStory.getWorldStoryByID(worldStoryID);

		string title = worldStory.title;
		string content = worldStory.content;

		// Only IDs strictly between 1000 and 1086 are reformatted. The title is put in angle
		// brackets in front of the text, and then the text is split at the first "-".
		if ((int)worldStoryID > 1000 && (int)worldStoryID < 1086)
		{
			// Line breaks are removed before the title is joined, so the break after the title
			// line stays.
			content =	content.Replace ("\n", string.Empty);
			title = "<" + title + ">\n";
			content = title + content;
			
			// Example: title "A" with content "xy-z[/b]" becomes "<A>\nxy-z[/b]". Here "-" is at 6
			// and "[/b]" is at 8. The title becomes "-z", and the content becomes "<A>\nxy".
			int forceStart = content.IndexOf("-");
			int forceEnd = content.IndexOf("[/b]");
			int forceLength = forceEnd - forceStart;
			Debug.Log("forceStart = " + forceStart + ",forceEnd = " + forceEnd + ",forceLength = " + forceLength);
			if(forceLength > 0 && forceStart > 0)
			{
				title =	content.Substring(forceStart, forceLength);
				content = content.Substring(0, forceStart);
			}
			else
			{
				// If there is no "-" or no "[/b]", or the "[/b]" comes first, the title is cleared
				// and the combined text is shown as the content.
				title = string.Empty;
			}
		}

		panel_worldStory.setStory(title, content);

		panel_worldStory.transform.GetComponent<TweenAlpha>().PlayForward();

		// While the story panel is up, the back button type is set to BK_MonsterBook.
		GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_MonsterBook);
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_nextPage);

		// The hidden passage events skipped the grant in giveWorldStory, so for them the story is
		// granted 0.25 seconds after it is shown.
		if (lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_SECOND  || lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_FIRST) {
			Invoke ("displayWorldStoryMessage", 0.25f);
		}


	}
}
