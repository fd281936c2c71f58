/*
 * Runs the scripted events met while exploring a dungeon, as one part of the partial scene
 * controller. A trigger method pauses exploring, bounces an exclamation mark above the path
 * progress bar, plays a sound and adds a map icon, then uses Invoke to open the event's intro
 * dialog 1.5 seconds later. Dialog pages are linked by passing the next handler as a button
 * callback to setEventWindow. The shared fields lastEvent, eventSecondMessage and
 * gCurrentEventPage carry state from one page to the next, so each is set before the callback that
 * reads it runs. An event ends in a minigame panel loaded from Resources, a fight started through
 * enterCombat, or a reward added to the GlobatData adventure totals.
 */
using UnityEngine;
using System; 

public partial class sceneCtl_dungeonExplore : MonoBehaviour {

	/// <summary>
	/// 多個對話事件
	/// </summary>
	private void severalPageEvent () {
		// Passed as the third argument of setEventWindow; it stays true unless one of the
		// final-cave events below turns it off.
		bool chkForceScroll = true;
		// Each click on the single button calls this method again, which moves the dialog forward
		// one page; on the last page the callback is swapped for secondEventMessage.
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[] {severalPageEvent};			//設定可按模式

		audio_manager.EventSoundList soundClip = audio_manager.EventSoundList.event_none;

		// The counter is increased before the key is built, so the first call shows page 01 when
		// gCurrentEventPage starts at 0.
		gCurrentEventPage ++;
		// "D2" pads the page number to two digits, so page 3 reads the key gEventMsgPrefix + "03".
		string msg = Localization.Get (gEventMsgPrefix + gCurrentEventPage.ToString ("D2"));

		// An extra voice line plays only on page 2 of the final cave message in stage D11S1.
		if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S1 && gCurrentEventPage == 2 && lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_MSG) {
			playAjorahSound ();
		}

		// 判斷是否是最後一頁
		if (gCurrentEventPage == (gTotalEventPage - 1)) {
			// On the last page the next click goes to secondEventMessage, and eventSecondMessage
			// is filled below so that the closing page has text. Example: with gTotalEventPage 4,
			// pages 01 to 03 are shown here and page 04 becomes the closing message.
			callBack[0] = secondEventMessage;

			if (lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_001) {		// 蛤蟆先生的地圖8-1-1蜘蛛聚落
				// Parameter03 must hold the name of a purchaseDungeonID value, because Enum.Parse
				// throws when it does not.
				DungeonList.purchaseDungeonID rareMap = (DungeonList.purchaseDungeonID)Enum.Parse(typeof(DungeonList.purchaseDungeonID), lastEvent.Parameter03);
				DungeonList rareDungeonList = DungeonList.getPurchaseDungeon(rareMap);

				eventSecondMessage = lastEvent.MessageString4;
				// The localized name of the map's dungeon is put in place of {mapname} in the
				// event's fourth message.
				eventSecondMessage = eventSecondMessage.Replace ("{mapname}", Localization.Get(rareDungeonList.keyName));

			} else if (lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_002) {		// 蛤蟆先生的地圖8-2-1灰石洞
				DungeonList.purchaseDungeonID rareMap = (DungeonList.purchaseDungeonID)Enum.Parse(typeof(DungeonList.purchaseDungeonID), lastEvent.Parameter03);
				DungeonList rareDungeonList = DungeonList.getPurchaseDungeon(rareMap);
				
				eventSecondMessage = lastEvent.MessageString4;
				eventSecondMessage = eventSecondMessage.Replace ("{mapname}", Localization.Get(rareDungeonList.keyName));

			} else if (lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_RANDOM) {	// 半人半鼠的神秘商人送地圖
				// The rare map is picked at random and given to the player as soon as this page is
				// reached, before the closing message is shown.
				DungeonList.purchaseDungeonID rareMap = sceneCtl_BuyMap.getRareMapID ();
				DungeonList rareDungeonList = DungeonList.getPurchaseDungeon(rareMap);
				GlobatData.givePurchaseMap (rareMap);
				
				eventSecondMessage = lastEvent.MessageString4;
				eventSecondMessage = eventSecondMessage.Replace ("{mapname}", Localization.Get(rareDungeonList.keyName));
				
			} else if (lastEvent.eventID == EventList.EventID.EVENT_ORC_SHAMAN_DEMON_RUN) {
				string resPath = "Prefabs/Panel_DemonRun";
				GameObject pref = (GameObject) Resources.Load(resPath);
				// The chase panel is kept in orcShamanQTEPanel and the boss music starts on the
				// same page.
				orcShamanQTEPanel = NGUITools.AddChild(root.gameObject, pref);

				eventSecondMessage = Localization.Get (gEventMsgPrefix + gTotalEventPage.ToString ("D2"));
				audio_manager.playBGM (audio_manager.BGMList.BGM_STORY_BOSS);
				
			} else if (lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_FIRST ||
			           lastEvent.eventID == EventList.EventID.EVENT_D10H2_HIDDEN_PASSAGE_SECOND) {			// 火焰世界暗道事件
				// 配方列表
				WorldStory.WorldStoryID[] recipeList = new WorldStory.WorldStoryID[8] {
					WorldStory.WorldStoryID.WS_TRAVEL_082,
					WorldStory.WorldStoryID.WS_TRAVEL_083,
					WorldStory.WorldStoryID.WS_TRAVEL_084,
					WorldStory.WorldStoryID.WS_TRAVEL_085,
					WorldStory.WorldStoryID.WS_TRAVEL_086,
					WorldStory.WorldStoryID.WS_TRAVEL_087,
					WorldStory.WorldStoryID.WS_TRAVEL_088,
					WorldStory.WorldStoryID.WS_TRAVEL_089 };
				bool isChkOK = false;
				// The loop has no break, so cookBookID ends as the last recipe in the list that
				// the player does not yet own.
				foreach (var recipessID in recipeList) {
					if (!GlobatData.checkHaveStory (recipessID)) {
						cookBookID = recipessID;
						isChkOK = true;
					}
				}

				if (isChkOK) {		// 判斷是否金幣or配方獎勵(70%機率食譜 / 30%機率金幣)
					// A roll above 30 gives the recipe stored in cookBookID, with reward type 0.
					// Otherwise getCookbookEventReward picks the reward and its return value
					// becomes the reward type.
					if (GlobatData.dice100 () > 30) {
						eventSecondMessage = Localization.Get ("evmsgHiddenPassageResult" + gTotalEventPage.ToString ("D2"));		// 給予配方獎勵
						gCookbookRewardType = 0;
					} else {
						gCookbookRewardType = getCookbookEventReward();
					}
				} else {
					// When every recipe is already owned, this path is the only reward left.
					gCookbookRewardType = getCookbookEventReward();									// 隨機金幣獎勵
				}
			} else {
				eventSecondMessage = Localization.Get (gEventMsgPrefix + gTotalEventPage.ToString ("D2"));
			}
		}

		// 混沌最終道具
		if ((lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_MSG) ||
		    (lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_BOSS_FIGHT)) {
			// Both final-cave events turn off the flag passed to setEventWindow.
			chkForceScroll = false;
		}

		if ((gCurrentEventPage == 2) && (lastEvent.eventID == EventList.EventID.EVENT_ORC_SHAMAN_DEMON_RUN)) {
			// On page 2 of the demon-run event the music stops and a transfer effect plays; the
			// boss track starts only on the last page.
			audio_manager.stopBGM ();
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_outsiderTransfer);
		}

		if ((gCurrentEventPage == 3) && (lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_AJORAH)) {
			playAkorahCallBossSound();
		}

		// Pages open after a 0.1 second delay with no opening sound and use the next-page sound
		// for the button.
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get (lastEvent.TitleString), chkForceScroll, msg, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, 0.1f, soundClip, audio_manager.EventSoundList.event_nextPage);
	}

	// 選擇左路線
	private void chooseLeft () {
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_leftRightPathChoosed);
		// The chosen path is stored as 0 for left and 1 for right, in the order the choices were
		// made.
		GlobatData.gv ().choosedPath.Add (0);
	}

	// 選擇右路線
	private void chooseRight () {
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_leftRightPathChoosed);
		GlobatData.gv ().choosedPath.Add (1);
	}


	// 觸發Event -  密室地下賭場
	private void triggerSecludeBarEvent () {
		setPause ();
		// The mark is placed at the bar's x plus (fillAmount - 0.5) times the bar width, which is
		// the fill edge when the bar sits centred on its position. Example: fillAmount 0.75 and
		// width 400 give an offset of +100.
		exclamationSymbol.transform.localPosition = new Vector3 (pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger ("startJump");
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.explore_event_happen2);
		
		// Both calls use the same 1.5 second delay, so the mark is hidden as the dialog opens.
		Invoke ("hideExclamationSymbol", 1.5f);
		Invoke ("setSecludeBarMessage", 1.5f);
		// The event is marked on the map with the "goal" icon.
		addMapIcon (BOUNS_HP_UNIT, 1.0f, "goal", true);
	}
	
	// 設定密室地下賭場引言
	private void setSecludeBarMessage () {
		lastEvent = EventList.getEventData (EventList.EventID.EVENT_SECLUDE_BAR);
		
		// The second message is stored now, and the gamble result handler will later replace it.
		eventSecondMessage = lastEvent.MessageString2;
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		callBack[0] = displaySecludeBarGamble;
		// A 1 second delay is passed to setEventWindow, and the typewriter effect below starts
		// after the same 1 second.
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, lastEvent.MessageString, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_secludeBar, audio_manager.EventSoundList.event_nextPage);
		Invoke ("addTypewriteEffect", 1f);
	}
	
	// 地下賭場的骰子遊戲
	private void displaySecludeBarGamble () {
		string resPath = "Prefabs/Panel_ExploreGamble";
		GameObject pref = (GameObject) Resources.Load(resPath);
		// The gamble panel is added as a child of root, so it is drawn inside the scene's UI, and
		// it is shrunk to 85 percent.
		GameObject child = NGUITools.AddChild(root.gameObject, pref);
		child.transform.localScale = new Vector3 (0.85f, 0.85f, 1f);
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_nextPage);
	}

	// 密室地下賭場的骰子遊戲
	public void displaySecludeBarResult (int value, Chest.treasureType resourceType) {
		// If resourceType matches no case, the message stays empty and nothing is added, but the
		// closing page is still shown.
		string resultMsg = string.Empty;
		switch (resourceType) {
			case Chest.treasureType.treasureType_Gold:
			resultMsg = Localization.Get ("evmsg_FewResGold");
			// Every branch casts value to uint, so a negative value would wrap around rather than
			// subtract.
			GlobatData.gv ().adventure_Gold += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Shard:
			resultMsg = Localization.Get ("evmsg_FewResShard");
			GlobatData.gv ().adventure_Shard += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Diamon:
			resultMsg = Localization.Get ("evmsg_FewResDiamon");
			GlobatData.gv ().adventure_Diamon += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Crystal_Red:
			resultMsg = Localization.Get ("evmsg_FewResRedCrystal");
			GlobatData.gv ().adventure_Crystal_Red += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Crystal_Green:
			resultMsg = Localization.Get ("evmsg_FewResGreenCrystal");
			GlobatData.gv ().adventure_Crystal_Green += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Crystal_Purple:
			resultMsg = Localization.Get ("evmsg_FewResPrupleCrystal");
			GlobatData.gv ().adventure_Crystal_Purple += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Crystal_White:
			resultMsg = Localization.Get ("evmsg_FewResWhiteCrystal");
			GlobatData.gv ().adventure_Crystal_White += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Crystal_Yellow:
			resultMsg = Localization.Get ("evmsg_FewResYellowCrystal");
			GlobatData.gv ().adventure_Crystal_Yellow += (uint)value;
			break;
			
			case Chest.treasureType.treasureType_Crystal_Blue:
			resultMsg = Localization.Get ("evmsg_FewResBlueCrystal");
			GlobatData.gv ().adventure_Crystal_Blue += (uint)value;
			break;
		}
		// The amount won is put in place of the <p1> placeholder in the chosen message.
		resultMsg = resultMsg.Replace ("<p1>", value.ToString ());
		eventSecondMessage = resultMsg;
		// The result page is opened straight away, with no extra button step.
		secondEventMessage ();
	}

	/// <summary>
	/// 觸發事件-大天神的試煉
	/// </summary>
	private void triggerWeaponryEvent() {
		setPause ();
		exclamationSymbol.transform.localPosition = new Vector3 (pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger("startJump");
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.explore_event_happen2);

		Invoke ("hideExclamationSymbol", 1.5f);
		// The page counter is reset here so that setWeaponryMessage starts from its intro page.
		gCurrentEventPage = 0;
		Invoke ("setWeaponryMessage", 1.5f);
		addMapIcon (BOUNS_HP_UNIT, 1.0f, "goal", true);
	}

	/// <summary>
	/// 設置事件-大天神的試煉
	/// </summary>
	private void setWeaponryMessage () {
		lastEvent = EventList.getEventData (EventList.EventID.EVENT_WEAPONRY);

		audio_manager.EventSoundList soundClip = audio_manager.EventSoundList.event_secludeBar;
		float showDelayTime = 1f;
		string msg = lastEvent.MessageString;
		eventSecondMessage = lastEvent.MessageString3;

		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		// On page 0 the button calls this same method again, which moves on to page 1.
		callBack[0] = setWeaponryMessage;

		// Page 1 shows the second message with no opening sound and a short delay, and hands the
		// next click to secondEventMessage.
		if (gCurrentEventPage == 1) {
			soundClip = audio_manager.EventSoundList.event_none;
			showDelayTime = 0.1f;
			msg = lastEvent.MessageString2;
			callBack[0] = secondEventMessage;
		}

		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, msg, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, showDelayTime, 
		                soundClip, audio_manager.EventSoundList.event_nextPage);

		// The counter goes up after the window is set, so the first call shows page 0 and the
		// second shows page 1.
		gCurrentEventPage ++;

		if (gCurrentEventPage == 0) {
			Invoke ("addTypewriteEffect", 1f);
		}
	}

	/// <summary>
	/// 進入大天神戰鬥
	/// </summary>
	private void enterWeaponryCombat () {
		closeEventDisplay ();
		fadeOutEventDialogWindow ();
		// The fight uses the goblin engineer monster and sets both the goblin engineer flag and
		// the rare monster flag before combat starts.
		GlobatData.gv ().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON155_GOBLIN_ENGINEER, true);
		GlobatData.gv ().isGoblinEngineerCombat = true;
		GlobatData.gv ().isRareMonsterCombat = true;
		enterCombat (false, false);
	}


	/// <summary>
	/// 大天神勝利後的顯示訊息
	/// </summary>
	public void displayWeaponryResult () {
		// This default is written over by displayWeaponryRsultSub when the player's god matches
		// one of the six crystal types.
		eventSecondMessage = Localization.Get ("evmsgWeaponryResult01");
		lastEvent = EventList.getEventData (EventList.EventID.EVENT_WEAPONRY_RESULT);

		GlobatData.crystalType[] gearCrystalID = new GlobatData.crystalType[6] {
			GlobatData.crystalType.CRYSTAL_RED, GlobatData.crystalType.CRYSTAL_GREEN, GlobatData.crystalType.CRYSTAL_PURPLE,
			GlobatData.crystalType.CRYSTAL_WHITE, GlobatData.crystalType.CRYSTAL_YELLOW, GlobatData.crystalType.CRYSTAL_BLUE };
		Rune.RuneGameList[] weaponryRuneIDList = new Rune.RuneGameList[6] {
			Rune.RuneGameList.RUNE_COMPOSE_GOD_FLAME_SWORD, Rune.RuneGameList.RUNE_COMPOSE_GOD_EBONY_STAFF,
			Rune.RuneGameList.RUNE_COMPOSE_GOD_DARKTOOTH, Rune.RuneGameList.RUNE_COMPOSE_GOD_SHINING_DAGGER,
			Rune.RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET, Rune.RuneGameList.RUNE_COMPOSE_GOD_RIPPLE_WARHAMMER
		};

		// The yellow slot, index 4, gives the lightning bayonet when the guide bit is set and the
		// rockshell axe when it is not.
		if (GlobatData.ChkGameGuide04Bit (GlobatData.GameGuideList.BIT_04_YELLOW_GOD_WEAPON)) {
			weaponryRuneIDList[4] = Rune.RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET;
		} else {
			weaponryRuneIDList[4] = Rune.RuneGameList.RUNE_COMPOSE_GOD_ROCKSHELL_AXE;
		}
		
		// The two arrays are matched by index, and the loop stops at the first crystal type equal
		// to the player's god. If none matches, weaponryResult keeps whatever value it had before.
		for (int i = 0; i < 6; i ++) {
			if (displayWeaponryRsultSub(gearCrystalID[i], weaponryRuneIDList[i])) {
				break;
			}
		}

		// Result 2, an upgrade the player can pay for, opens the yes/no payment dialog. Results 1
		// and 3 use the plain message page.
		if (weaponryResult == 2) {
			weaponryCrystalMessage ();
		} else {
			weaponryGetMessage ();
		}
	}

	/// <summary>
	/// 大天神勝利後的顯示訊息
	/// </summary>
	private bool displayWeaponryRsultSub (GlobatData.crystalType cType, Rune.RuneGameList rID) {
		// getPlayerGod returns an int that is compared with the crystal type's numeric value, so
		// gods and crystal types share the same numbering.
		if (GlobatData.getPlayerGod () == (int)cType) {
			// Result 1: the weapon is not owned yet, so it is added to the runes won on this
			// adventure.
			if (!GlobatData.checkHaveRuneGem (rID)) {		// 沒有天神武器
				godWeaponID = rID;
				weaponryResult = 1;
				GlobatData.gv ().adventure_Rune.Add (godWeaponID);
				eventSecondMessage = Localization.Get ("evmsgWeaponryResult01");
				eventSecondMessage = eventSecondMessage.Replace ("{color}", GlobatData.getColorStringByCrystalType(cType));

			} else if (GlobatData.checkHaveRuneGem (rID) && (GlobatData.getRuneLv(rID) < 5) && GlobatData.chkPlayerEquipSkill(rID)) {
				// The price is 100 crystals per current level, so a level 3 weapon costs 300.
				int cost = GlobatData.getRuneLv(rID) * 100;
				godWeaponID = rID;
				weaponryResult = 2;
				ancientAltarCrystal = cType;
				
				eventSecondMessage = Localization.Get ("evmsgWeaponryResult02");
				eventSecondMessage = eventSecondMessage.Replace ("{crystaltype}", GlobatData.getColorStringByCrystalType((GlobatData.crystalType) cType));
				eventSecondMessage = eventSecondMessage.Replace ("{crystalvalue}", cost.ToString ());
				eventSecondMessage = eventSecondMessage.Replace ("{runename}", Rune.getBaseRune(rID).name);

			} else {
				// Result 3 covers an owned weapon that is already at level 5 or that
				// chkPlayerEquipSkill refuses.
				weaponryResult = 3;
				eventSecondMessage = Localization.Get ("evmsgWeaponryResult03");
			}
			
			// True stops the caller's loop once the matching god has been handled.
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// 大天神勝利後的顯示訊息1/2-獲得天神武器
	/// </summary>
	private void weaponryGetMessage () {
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		callBack[0] = secondEventMessage;

		audio_manager.EventSoundList soundClip = audio_manager.EventSoundList.event_none;

		// The crystal sound plays only when a new weapon was just given.
		if (weaponryResult == 1) {
			audio_manager.playUISoundClipDelay (audio_manager.SoundList.crystal_shard_hit_big, 0.1f);
		}

		// The window shows the current eventSecondMessage first; only after that is the field
		// refilled below for the page that follows.
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get (lastEvent.TitleString), true, eventSecondMessage, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, 0.1f, soundClip, audio_manager.EventSoundList.event_messageDisplay);

		if (weaponryResult == 1) {
			// After a new weapon, the next page explains how to enhance it, naming the god and its
			// crystal colour.
			eventSecondMessage = Localization.Get("evmsgWeaponryEnhanceGuide");
			// The same getPlayerGod value is used as an index into godCharNameArray and as a
			// crystalType.
			eventSecondMessage = eventSecondMessage.Replace ("{godname}", Localization.Get (sceneCtl_characterSum.godCharNameArray [GlobatData.getPlayerGod ()]));
			eventSecondMessage = eventSecondMessage.Replace ("{crystaltype}", GlobatData.getColorStringByCrystalType((GlobatData.crystalType) GlobatData.getPlayerGod ()));

		} else {
			// Any other result gives crystals of the god's colour at once, in the amount that
			// int.Parse reads from Parameter01.
			weaponrySubResult = 2;		// 金、晶、碎、鑽石
			eventSecondMessage = Localization.Get("evmsgWeaponryResult02_2");
			eventSecondMessage = eventSecondMessage.Replace ("{crystalvalue}", lastEvent.Parameter01);
			GlobatData.giveAdventureCrystalByColor ((GlobatData.crystalType)GlobatData.getPlayerGod (), int.Parse (lastEvent.Parameter01));
			eventSecondMessage = eventSecondMessage.Replace ("{crystaltype}", GlobatData.getColorStringByCrystalType((GlobatData.crystalType) GlobatData.getPlayerGod ()));
		}
	}

	/// <summary>
	/// 大天神勝利後的顯示訊息2/2-提升天神武器
	/// </summary>
	private void weaponryCrystalMessage () {
		// The price is worked out from the current level, in the same way as in
		// displayWeaponryRsultSub.
		int cost = GlobatData.getRuneLv(godWeaponID) * 100;

		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		callBack[0] = secondEventMessage;
	
		eventOptionBtn.OnChooseOption[] callBack2 = new eventOptionBtn.OnChooseOption[1];
		callBack2[0] = weaponryPressPayCrystalBtn;

		bool isButtonEnable = true;
		string option1Message = Localization.Get ("OPTION_YES");
		// The crystal count is cast to long before the comparison with the price. When the player
		// cannot pay, the yes button label changes and the button is disabled after the window is
		// built.
		if ((long)GlobatData.getCrystal (ancientAltarCrystal) < cost) {
			option1Message = Localization.Get ("CRYSTAL_NOT_ENOUGH");
			isButtonEnable = false;
		}

		Debug.Log ("Crystal " + GlobatData.getCrystal (ancientAltarCrystal) + " " + int.Parse (lastEvent.Parameter01));
		// The crystal panel switches to the colour being spent so that the player can see their
		// balance.
		cPanel.setupCrystalDisplay (ancientAltarCrystal); 

		// Option one, labelled yes, pays through weaponryPressPayCrystalBtn; option two, labelled
		// no, goes to secondEventMessage.
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get (lastEvent.TitleString), true, eventSecondMessage, false, null, false, null, true, option1Message, callBack2, true, Localization.Get ("OPTION_NO"), callBack, false, null, null, false, null, null, 0, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_question);

		// The button is enabled or disabled only after setEventWindow has built it.
		eventWindow.btn_option01.transform.GetComponent<UIButton> ().isEnabled = isButtonEnable;

		// When the player cannot pay, only the no button works, so the closing message and the
		// crystal reward from Parameter01 are set up here in advance.
		if ((long)GlobatData.getCrystal (ancientAltarCrystal) < cost) {		// 代表用不起
			weaponrySubResult = 2;		// 金、晶、碎、鑽石
			eventSecondMessage = Localization.Get("evmsgWeaponryResult02_2");
			eventSecondMessage = eventSecondMessage.Replace ("{crystalvalue}", lastEvent.Parameter01);
			GlobatData.giveAdventureCrystalByColor ((GlobatData.crystalType)GlobatData.getPlayerGod (), int.Parse (lastEvent.Parameter01));
			eventSecondMessage = eventSecondMessage.Replace ("{crystaltype}", GlobatData.getColorStringByCrystalType((GlobatData.crystalType) GlobatData.getPlayerGod ()));
		}
	}

	/// <summary>
	/// 使用者按了要消耗晶體強化天神武器顯示訊息
	/// </summary>
	private void weaponryPressPayCrystalBtn () {
		int cost = GlobatData.getRuneLv(godWeaponID) * 100;
		// The price is taken before addRuneLv raises the level. Example: at level 2 the player
		// pays 200 and the weapon becomes level 3.
		GlobatData.addCrystal (ancientAltarCrystal, -cost);

		cPanel.setupCrystalDisplay (ancientAltarCrystal);
		GlobatData.addRuneLv (godWeaponID);
		eventSecondMessage = Localization.Get("evmsgWeaponryResult02_1");
		// Reaching level 5 adds the maximum-level text after the number.
		if (GlobatData.getRuneLv (godWeaponID) == 5) {
			eventSecondMessage = eventSecondMessage.Replace ("{level}", GlobatData.getRuneLv (godWeaponID).ToString() + Localization.Get("evmsgWeaponryMaximumLevel"));
		} else {
			eventSecondMessage = eventSecondMessage.Replace ("{level}", GlobatData.getRuneLv (godWeaponID).ToString());
		}
		
		eventSecondMessage = eventSecondMessage.Replace ("{runename}", Rune.getBaseRune (godWeaponID).name);

		// Sub-result 1 marks a paid upgrade, and sub-result 2 marks the crystal consolation
		// reward.
		weaponrySubResult = 1;
		secondEventMessage ();
	}


	/// <summary>
	/// 觸發事件-巨鼠小遊戲
	/// </summary>
	private void triggerRatEvent () {
		setPause ();
		exclamationSymbol.transform.localPosition = new Vector3 (pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger ("startJump");
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.explore_event_happen2);
		
		Invoke ("hideExclamationSymbol", 1.5f);
		Invoke ("setRatMessage", 1.5f);
		// This event marks the map with an "NPC" icon, placed from a different constant than the
		// other events use.
		addMapIcon (START_MESSAGE_PERCENT + 5, 1.0f, "NPC", true);
	}
	
	// 設定巨鼠會話事件引言
	private void setRatMessage () {
		lastEvent = EventList.getEventData (EventList.EventID.EVENT_RAT_TROLL);

		
		eventSecondMessage = lastEvent.MessageString2;
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		// The intro continues straight to secondEventMessage, which shows MessageString2.
		callBack[0] = secondEventMessage;

		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, lastEvent.MessageString, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_troll_rat, audio_manager.EventSoundList.event_nextPage);
		Invoke ("addTypewriteEffect", 1f);
	}
	

	/// <summary>
	/// 觸發事件-與食人魔交易
	/// </summary>
	private void triggerRatTradeEvent () {
		setPause ();
		exclamationSymbol.transform.localPosition = new Vector3 (pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger ("startJump");
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.explore_event_happen2);
		
		Invoke ("hideExclamationSymbol", 1.5f);
		Invoke ("setRatTradeMessage", 1.5f);
		addMapIcon (BOUNS_HP_UNIT, 1.0f, "goal", true);
	}
	
	// 設定與食人魔交易引言
	private void setRatTradeMessage () {
		// Exploring is paused again here, because this runs 1.5 seconds after the trigger.
		setPause ();
		lastEvent = EventList.getEventData (EventList.EventID.EVENT_TROLL_TRADE);
		// The rat score label is hidden while the trade dialog is open.
		ratPanel.label_rat_score.gameObject.SetActive (false);
		
		eventSecondMessage = Localization.Get ("evmsg_Troll02a");
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		callBack[0] = secondEventMessage;
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, lastEvent.MessageString, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_troll_trade, audio_manager.EventSoundList.event_nextPage);
		Invoke ("addTypewriteEffect", 1f);
	}
	
	// 設定與食人魔交易後的選項
	private void ratTradeSelectMessage () {
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		// Both buttons share this callback, and pressRatTradeChooseBtn tells them apart with
		// lastPressEventOptionBtn.
		callBack[0] = pressRatTradeChooseBtn;
		
		eventSecondMessage = Localization.Get ("evmsg_Troll02");
		eventSecondMessage = eventSecondMessage.Replace ("<ratscore>", ratPanel.rat_score.ToString ());
		// The gold offered is rat_score times rat_trade_cost; for example, 12 rats at a cost of 10
		// each make 120.
		eventSecondMessage = eventSecondMessage.Replace ("<gold>", (ratPanel.rat_score * ratPanel.rat_trade_cost).ToString ());
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, eventSecondMessage, false, null, false, null, true, Localization.Get ("evmsg_TrollOpt2"), callBack, true, Localization.Get ("evmsg_TrollOpt1"), callBack, false, null, null, false, null, null, 0.1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_question);
	}

	/// <summary>
	/// 選擇與巨魔面板以後
	/// </summary>
	public void pressRatTradeChooseBtn () {
		// Button 2 means the trade is accepted, with isTrollRatTrade 1 and the gold amount filled
		// into MessageString3. Any other button sets 2 and uses the refusal text.
		if (GlobatData.gv ().lastPressEventOptionBtn == 2) {
			isTrollRatTrade = 1;
			eventSecondMessage = lastEvent.MessageString3;
			eventSecondMessage = eventSecondMessage.Replace ("<gold>", (ratPanel.rat_score * ratPanel.rat_trade_cost).ToString ());
			secondEventMessage ();
		} else {
			isTrollRatTrade = 2;
			eventSecondMessage = Localization.Get ("evmsg_Troll03a");
			secondEventMessage ();
		}
	}
	
	
	// 進入巨鼠戰鬥
	private void enterTrollCombat () {
		closeEventDisplay ();
		fadeOutEventDialogWindow ();
		// The experience for the fight is taken from the dungeon of the selected stage before the
		// troll is set as the enemy.
		GlobatData.gv ().combatLootEXP = (uint)DungeonList.getDungeon (GlobatData.gv ().selectedStage).exp;
		GlobatData.gv ().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON052_TROLL, true);
		GlobatData.gv ().isRareBossCombat = true;
		// Both troll fights call enterCombat with true as the first argument, while the weaponry
		// fight passes false.
		enterCombat (true, false);
	}
	
	// 觸發事件-午夜巨鼠
	private void triggerMidnightTrollEvent () {
		setPause ();
		exclamationSymbol.transform.localPosition = new Vector3 (pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger ("startJump");
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.explore_event_happen2);
		
		Invoke ("hideExclamationSymbol", 1.5f);
		Invoke ("setMidnightTrollMessage", 1.5f);
		addMapIcon (BOUNS_HP_UNIT, 1.0f, "goal", true);
	}
	
	// 設定午夜巨鼠引言
	private void setMidnightTrollMessage () {
		setPause ();
		lastEvent = EventList.getEventData (EventList.EventID.EVENT_MIDNIGHT_TROLL_TEST);
		
		eventSecondMessage = lastEvent.MessageString2;
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		// The intro moves on to the choice page, which shows MessageString2 from
		// eventSecondMessage.
		callBack[0] = MidnightTrollSelectMessage;
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, lastEvent.MessageString, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_troll_trade, audio_manager.EventSoundList.event_nextPage);
		Invoke ("addTypewriteEffect", 1f);
	}
	
	// 設定午夜巨魔交易後的選項
	private void MidnightTrollSelectMessage () {
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		// As in the rat trade, both buttons share one handler, and button 2 is told apart inside
		// it.
		callBack[0] = pressMidnightTrollChooseBtn;
		
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, eventSecondMessage, false, null, false, null, true, Localization.Get ("evmsg_MidNightTrollOpt2"), callBack, true, Localization.Get ("evmsg_MidNightTrollOpt1"), callBack, false, null, null, false, null, null, 0.1f, audio_manager.EventSoundList.event_none, audio_manager.EventSoundList.event_question);
	}
	
	/// <summary>
	/// 選擇午夜巨魔遊戲以後
	/// </summary>
	public void pressMidnightTrollChooseBtn () {
		// Button 2 opens the minigame; any other button starts the fight at once.
		if (GlobatData.gv ().lastPressEventOptionBtn == 2) {
			displayMidnightTrollPanel ();
		} else {
			enterMidnightTrollCombat ();
		}
	}
	
	// 午夜巨鼠小遊戲
	private void displayMidnightTrollPanel () {
		string resPath = "Prefabs/Panel_MidnightTroll";
		GameObject pref = (GameObject) Resources.Load(resPath);
		NGUITools.AddChild(root.gameObject, pref);
		
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_nextPage);
	}
	
	// 午夜食人漢遊戲
	public void displayMidnightTrollResult (int value) {
		// A score must be above 500 to win; the gold paid is five times the score, so 600 gives
		// 3000, and exactly 500 loses.
		if (value > 500) {
			isTrollRatTrade = 1;
			// The replaced text is written back into lastEvent's own MessageString3 field rather
			// than into a local copy.
			lastEvent.MessageString3 = lastEvent.MessageString3.Replace ("<gold>", (value * 5).ToString ());
			GlobatData.gv ().adventure_Gold += (uint)(value * 5);
			eventSecondMessage =lastEvent.MessageString3;
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_trollRun);
		} else {
			isTrollRatTrade = 2;
			eventSecondMessage = lastEvent.MessageString4;
		}
		
		
		
		// Both outcomes close through secondEventMessage with the message chosen above.
		secondEventMessage ();
	}
	
	// 進入午夜巨鼠戰鬥
	private void enterMidnightTrollCombat () {
		closeEventDisplay ();
		fadeOutEventDialogWindow ();
		// Experience is set as in enterTrollCombat, but the enemy is the midnight troll.
		GlobatData.gv ().combatLootEXP = (uint)DungeonList.getDungeon (GlobatData.gv ().selectedStage).exp;
		GlobatData.gv ().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON123_MIDNIGHT_TROLL, true);
		GlobatData.gv ().isRareBossCombat = true;
		enterCombat (true, false);
	}

	// 觸發事件-食人魔巫毒激素
	private void triggerVoodooAltarEvent () {
		setPause ();
		exclamationSymbol.transform.localPosition = new Vector3 (pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
		exclamationAnimate.SetTrigger ("startJump");
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.explore_event_happen2);
		
		Invoke ("hideExclamationSymbol", 1.5f);
		Invoke ("setVoodooAltarEvent", 1.5f);
		// The event is marked on the map with the "voodooAltar" icon, not with "goal".
		addMapIcon (BOUNS_HP_UNIT, 1.0f, "voodooAltar", true);
	}
	
	// 設定食人魔巫毒激素引言
	private void setVoodooAltarEvent () {
		lastEvent = EventList.getEventData (EventList.EventID.EVENT_VOODOO_GOBLIN);

		eventSecondMessage = lastEvent.MessageString2;
		eventOptionBtn.OnChooseOption[] callBack = new eventOptionBtn.OnChooseOption[1];
		// After the intro, voodooAltarEventMessage takes over the dialog.
		callBack[0] = voodooAltarEventMessage;
		
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get(lastEvent.TitleString), true, lastEvent.MessageString, false, null, true, callBack, false, null, null, false, null, null, false, null, null, false, null, null, 1f, audio_manager.EventSoundList.event_voodoo_goblin, audio_manager.EventSoundList.event_nextPage);
		Invoke ("addTypewriteEffect", 1f);
	}

}
