/*
 * Sets up dungeon events and the start of combat: rune-circle, talk-panel and random-result
 * events, enemy selection and the hand-off to the combat scene. Event handlers show a window or
 * talk panel, keep their rolled outcomes in shared fields such as gRandomResultEventValue,
 * gMelancholyPrincessResult and gWeirdShrineResult, and act on them when the player chooses. Paths
 * that end in a fight set GlobatData.gv().combatEnemy and then call enterCombat, which picks an
 * enemy itself only when the fight is event-triggered. Random result events run in two steps:
 * randomResultEventPreHandle rolls the values and fills the message, and randomResultEventHandle
 * later applies those stored values.
 */
using UnityEngine;
using System;


public partial class sceneCtl_dungeonExplore : MonoBehaviour
{
	/// <summary>
	/// Shows the closing message of the rune circle event. The message key is MessageStringKey01
	/// plus a two-digit random suffix, so a roll of 3 gives the key plus "03". The message is
	/// stored back on lastEvent before the window is built.
	/// </summary>
	private void triggerRuneCircleEndEvent ()
	{
		setPause ();
		eventOptionBtn.OnChooseOption[] choice = new eventOptionBtn.OnChooseOption[] {
			closeEventDisplay,
			fadeOutEventWindow
		};
		lastEvent.MessageString = Localization.Get (lastEvent.MessageStringKey01 + GlobatData.rndValue (1, 4).ToString ("D2"));

		audio_manager.EventSoundList eventSoundClip = audio_manager.EventSoundList.event_oldStone;
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get (lastEvent.TitleString), true, lastEvent.MessageString, 
		                false, null, true, choice, false, null, null, false, null, null, false, null, null, false, null, null, 0.0f, eventSoundClip, audio_manager.EventSoundList.event_messageDisplay);
	}

	/// <summary>
	/// Opens the melancholy princess talk panel with one of several random questions, each with
	/// four localized choices. The answer is rolled now, before the player picks, and stored in
	/// gMelancholyPrincessResult. All four answer key prefixes are built from that one roll, so the
	/// reply does not depend on the option chosen. The roll is later read by
	/// enterMelancholyPrincessCombat.
	/// </summary>
	private void addMelancholyPrincessTalkPanel ()
	{
		fadeOutEventWindow ();
		talkEventPanel talkEvent = GlobatData.displayTalkSelectUI ();
		
		if (talkEvent != null) {
			string baseEvent = "evmsgMelancholyPrincessQ" + GlobatData.rndValue (1, 7).ToString ("D2");

			gMelancholyPrincessResult = GlobatData.rndValue (1, 5);
			
			
			talkEvent.setupDisplay (Localization.Get (baseEvent + "_Sel01"), Localization.Get (baseEvent + "_Sel02"), Localization.Get (baseEvent + "_Sel03"), Localization.Get (baseEvent + "_Sel04"),
			                        "evmsgMelancholyPrincessA" + gMelancholyPrincessResult.ToString ("D2") + "_", "evmsgMelancholyPrincessA" + gMelancholyPrincessResult.ToString ("D2") + "_", "evmsgMelancholyPrincessA" + gMelancholyPrincessResult.ToString ("D2") + "_", "evmsgMelancholyPrincessA" + gMelancholyPrincessResult.ToString ("D2") + "_", Localization.Get (baseEvent), 1, null, enterMelancholyPrincessCombat);
		}
	}

	/// <summary>
	/// Acts on the answer rolled in addMelancholyPrincessTalkPanel; the option index n is not used.
	/// A result of 4 just closes the event. Any other result starts a rare fight with the princess
	/// and first stores one random entry of stillBufferList as the story still buffer. combatEnemy
	/// is set here and enterCombat is called with isEventTrigger false, so enterCombat keeps this
	/// enemy.
	/// </summary>
	private void enterMelancholyPrincessCombat (int n)
	{
		
		if (gMelancholyPrincessResult == 4) {
			closeEventDisplay ();
			
		} else {
			Monster.MonsterList enemy = Monster.MonsterList.MON999_MELANCHOLY_PRINCESS;
			Rune.RuneGameList[] stillBufferList = new Rune.RuneGameList[] {
				Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMPERMANENCE_DAZE,
				Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMPERMANENCE_HP,
				Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_DAZE,
				Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_HP,
				Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_COOLDOWN,
				Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_IMPERMANENCE_FREEZE
			};


			GlobatData.gv ().storyStillBuffer = stillBufferList [GlobatData.rndValue (0, (stillBufferList.Length - 1))];
			lastEvent = null;
			closeEventDisplay ();
			GlobatData.gv ().isRareMonsterCombat = true;
			GlobatData.gv ().combatEnemy = Monster.getMonsterByID (enemy);
			enterCombat (false, false);
		}
	}

	/// <summary>
	/// Opens the weird shrine talk panel and resets gWeirdShrineResult to 0 so a result from an
	/// earlier visit does not carry over. Two callbacks are passed in: enterWeirdShrineChoose and
	/// enterWeirdShrineCombat.
	/// </summary>
	private void addWeirdShrineTalkPanel ()
	{
		fadeOutEventWindow ();
		gWeirdShrineResult = 0;
		
		talkEventPanel talkEvent = GlobatData.displayTalkSelectUI ();
		
		if (talkEvent != null) {
			talkEvent.setupDisplay (Localization.Get ("evmsgWeirdShrine_Opt01"), Localization.Get ("evmsgWeirdShrine_Opt02"), Localization.Get ("evmsgWeirdShrine_Opt03"), Localization.Get ("evmsgWeirdShrine_Opt04"),
			                        "evmsgWeirdShrine02_", "evmsgWeirdShrine03_", "evmsgWeirdShrine04_", "evmsgWeirdShrine05_", Localization.Get ("evmsgWeirdShrine01"), 1, enterWeirdShrineChoose, enterWeirdShrineCombat, null, 1);

			// The fourth option costs 1 gold in enterWeirdShrineChoose, so it is disabled when the
			// player has none.
			if (GlobatData.getGold () < 1) {
				talkEvent.chooseBtn04.isEnabled = false;
			}
		}
	}

	/// <summary>
	/// Applies the shrine offering picked as option n. Options 1 to 3 add 50000, 2000 or 1 directly
	/// to adventure_Gold. Any other value takes 1 gold through GlobatData.addGold and sets
	/// gWeirdShrineResult to 1.
	/// </summary>
	private void enterWeirdShrineChoose (int n)
	{
		audio_manager.playUISoundClip (audio_manager.SoundList.UI_btn_buy_rune);
		if (n == 1) {
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_storyboss);
			GlobatData.gv ().adventure_Gold += 50000;
		} else if (n == 2) {
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_unknown_enemy);
			GlobatData.gv ().adventure_Gold += 2000;
		} else if (n == 3) {
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_fallen);
			GlobatData.gv ().adventure_Gold += 1;
		} else {
			gWeirdShrineResult = 1;
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_memory);
			GlobatData.addGold (-1);
		}
	
	}

	/// <summary>
	/// Follows up on shrine option n. Option 1 fights the greed devil. Option 2 fights one random
	/// monster from a list of four. Options 3 and above show lastEvent's second message and start
	/// no fight. Both fight paths set combatEnemy before enterCombat(false, false), so enterCombat
	/// does not replace it.
	/// </summary>
	private void enterWeirdShrineCombat (int n)
	{
		if (n == 1) {
			Monster.MonsterList enemy = Monster.MonsterList.MON261_GREED_DEVIL;
			lastEvent = null;
			closeEventDisplay ();
			GlobatData.gv ().isRareMonsterCombat = true;
			GlobatData.gv ().combatEnemy = Monster.getMonsterByID (enemy, false);
			enterCombat (false, false);
		} else if (n == 2) {
			Monster.MonsterList[] enemyArray = new Monster.MonsterList[] {
				Monster.MonsterList.MON133_ARCHELON,
				Monster.MonsterList.MON173_TWISTED_GIANT,
				Monster.MonsterList.MON197_SOUL_RIPPER,
				Monster.MonsterList.MON220_OPPRESSIVE_WYRM
			};
			
			
			Monster.MonsterList enemy = enemyArray [GlobatData.rndValue (0, (enemyArray.Length - 1))];
			lastEvent = null;
			closeEventDisplay ();
			GlobatData.gv ().isRareMonsterCombat = true;
			GlobatData.gv ().combatEnemy = Monster.getMonsterByID (enemy, false);
			enterCombat (false, false);
			
		} else if (n == 3) {
			// lastEvent must still be set here, since this path reads MessageString2 from it.
			eventSecondMessage = lastEvent.MessageString2;
			secondEventMessage ();
		} else {
			eventSecondMessage = lastEvent.MessageString2;
			secondEventMessage ();
		}
	}

	/// <summary>
	/// Maps a roll of GlobatData.rndValue(1, 100) to a result from 1 to 10 using bands 1–20, 21–35,
	/// 36–45, 46–50, 51–65, 66–75, 76–80, 81–85, 86–95, and anything above 95 gives 10. For
	/// example, a roll of 47 falls in 46–50 and returns 4. The lower-bound checks repeat what the
	/// earlier branches already rule out, so only the upper bounds decide the result.
	/// </summary>
	private int getRandomResultEventDice ()
	{
		int dice = GlobatData.rndValue (1, 100);
		
		if (dice <= 20) {
			return 1;
		} else if (dice > 20 && dice <= 35) {
			return 2;
		} else if (dice > 35 && dice <= 45) {
			return 3;
		} else if (dice > 45 && dice <= 50) {
			return 4;
		} else if (dice > 50 && dice <= 65) {
			return 5;
		} else if (dice > 65 && dice <= 75) {
			return 6;
		} else if (dice > 75 && dice <= 80) {
			return 7;
		} else if (dice > 80 && dice <= 85) {
			return 8;
		} else if (dice > 85 && dice <= 95) {
			return 9;
		} else {
			return 10;
		}
	}

	/// <summary>
	/// Rolls the random result event and shows its outcome. The outcome goes into
	/// gRandomResultEventValue, and the message key is Parameter02 plus that value in two digits,
	/// so 7 gives "07". randomResultEventPreHandle then fills the placeholders and stores the
	/// rolled amounts that randomResultEventHandle applies later. For that reason this method has
	/// to run before the handle step.
	/// </summary>
	private void randomResult ()
	{
		gRandomResultEventValue = getRandomResultEventDice ();
		
		eventOptionBtn.OnChooseOption[] choice = new eventOptionBtn.OnChooseOption[] {
			closeEventDisplay,
			fadeOutEventWindow
		};

		string message = Localization.Get (lastEvent.Parameter02 + gRandomResultEventValue.ToString ("D2"));
		message = randomResultEventPreHandle (message);
		audio_manager.EventSoundList eventSoundClip = audio_manager.EventSoundList.event_none;
		setEventWindow (Localization.Get (lastEvent.ActionStringKey), Localization.Get (lastEvent.TitleString), true, message, 
		                false, null, true, choice, false, null, null, false, null, null, false, null, null, false, null, null, 0.0f, eventSoundClip, audio_manager.EventSoundList.event_nextPage);
	}

	/// <summary>
	/// Fills the placeholders in orgMsg for the current event and result. It also stores what
	/// randomResultEventHandle will apply: an amount in gRandomResultEventResourceValue, a rune in
	/// gRandomResultEventDebuffID, or a monster in gRandomResultEventMonsterID with
	/// mUnknownEnemyAppear set. For any other event ID the message is returned unchanged.
	/// </summary>
	private string randomResultEventPreHandle (string orgMsg)
	{
		Monster.MonsterList[] enemyArray = new Monster.MonsterList[] {
			Monster.MonsterList.MON103_CAT_SITH,
			Monster.MonsterList.MON104_BEHEMOTH,
			Monster.MonsterList.MON105_ABOMINATION,
			Monster.MonsterList.MON106_FLOWER_QUEEN,
			Monster.MonsterList.MON107_SPIDER_QUEEN,
			Monster.MonsterList.MON133_ARCHELON,
			Monster.MonsterList.MON173_TWISTED_GIANT
		};
		
		Rune.RuneGameList[] debuffList = new Rune.RuneGameList[] {
			Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK
		};

		Rune.RuneGameList[] eventBufferList = new Rune.RuneGameList[] {
			Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE,
			Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD,
			Rune.RuneGameList.RUNE_MON_BUFFER_DCN_COUNTER_ATTACK,
			Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM,
			Rune.RuneGameList.RUNE_BUFFER_DIR_SK_DEFEND,
			Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE,
			Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE
		};

		Rune.RuneGameList[] eventDebufferList = new Rune.RuneGameList[] {
			Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK,
			Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DISTURB,
			Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_RUNE_CURSE
		};
		
		// This list has five entries, and results 5 to 7 of EVENT_RANDOM_SELECT_002 each draw from
		// a different one of these lists.
		Rune.RuneGameList[] eventFreezeMeledyList = new Rune.RuneGameList[] {
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN,
			Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY,
			Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE,
			Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_FREEZE,
			Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_HALLUCINATION,
		};
		
		string message = orgMsg;
		
		// For the first random event, results 1 to 4 are gold amounts in rising ranges. Results 5
		// to 7 are HP losses of 3%, 10% and 30% of adventure_HP, rounded down, so 250 HP gives 7,
		// 25 and 75. Result 8 does nothing, and results 9 and 10 schedule an unknown enemy.
		if (lastEvent.eventID == EventList.EventID.EVENT_RANDOM_SELECT_001) {
			switch (gRandomResultEventValue) {
			case 1:
				gRandomResultEventResourceValue = GlobatData.rndValue (5, 15);
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 2:
				gRandomResultEventResourceValue = GlobatData.rndValue (50, 150);
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 3:
				gRandomResultEventResourceValue = GlobatData.rndValue (150, 450);
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 4:
				gRandomResultEventResourceValue = GlobatData.rndValue (250, 750);
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 5:
				gRandomResultEventResourceValue = Mathf.FloorToInt (GlobatData.gv ().adventure_HP * 0.03f);
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 6:
				gRandomResultEventResourceValue = Mathf.FloorToInt (GlobatData.gv ().adventure_HP * 0.1f);
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 7:
				gRandomResultEventResourceValue = Mathf.FloorToInt (GlobatData.gv ().adventure_HP * 0.3f);
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 8:
				break;
				
			case 9:
				mUnknownEnemyAppear = true;
				// Result 9 takes a stage-based monster for the current dungeon, while result 10
				// takes one from the fixed enemyArray.
				gRandomResultEventMonsterID = Monster.getMonsterByStage (currentDungeon.ID);
				break;
				
			case 10:
				mUnknownEnemyAppear = true;
				gRandomResultEventMonsterID = enemyArray [GlobatData.rndValue (0, (enemyArray.Length - 1))];
				break;
			}
		} else if (lastEvent.eventID == EventList.EventID.EVENT_RANDOM_SELECT_002) {
			switch (gRandomResultEventValue) {
			case 1:
			case 2:
			case 3:
			case 4:
				// Results 1 to 4 give shards equal to the result plus one, so 2 to 5 shards.
				gRandomResultEventResourceValue = gRandomResultEventValue + 1;
				message = message.Replace ("<value>", (gRandomResultEventResourceValue).ToString ());
				break;
				
			case 5:
				// Results 5, 6 and 7 draw from debuffList, eventDebufferList and
				// eventFreezeMeledyList in turn. The chosen rune's name and description go into
				// the message.
				gRandomResultEventDebuffID = debuffList [GlobatData.rndValue (0, (debuffList.Length - 1))];
				Rune ran5 = Rune.getBaseRune (gRandomResultEventDebuffID);
				message = message.Replace ("<runename>", ran5.name);
				message = message.Replace ("<runedes>", Rune.runeDescription (ran5.ID));
				break;
				
			case 6:
				gRandomResultEventDebuffID = eventDebufferList [GlobatData.rndValue (0, (eventDebufferList.Length - 1))];
				Rune ran6 = Rune.getBaseRune (gRandomResultEventDebuffID);
				message = message.Replace ("<runename>", ran6.name);
				message = message.Replace ("<runedes>", Rune.runeDescription (ran6.ID));
				break;
				
			case 7:
				gRandomResultEventDebuffID = eventFreezeMeledyList [GlobatData.rndValue (0, (eventFreezeMeledyList.Length - 1))];
				Rune ran7 = Rune.getBaseRune (gRandomResultEventDebuffID);
				message = message.Replace ("<runename>", ran7.name);
				message = message.Replace ("<runedes>", Rune.runeDescription (ran7.ID));
				break;
				
			case 8:
				break;
				
			case 9:
				mUnknownEnemyAppear = true;
				gRandomResultEventMonsterID = Monster.MonsterList.MON139_OUTSIDER;
				break;
				
			case 10:
				mUnknownEnemyAppear = true;
				gRandomResultEventMonsterID = enemyArray [GlobatData.rndValue (0, (enemyArray.Length - 1))];
				break;
			}
		} else if (lastEvent.eventID == EventList.EventID.EVENT_COCOON_01 || lastEvent.eventID == EventList.EventID.EVENT_COCOON_02 || lastEvent.eventID == EventList.EventID.EVENT_COCOON_03 || lastEvent.eventID == EventList.EventID.EVENT_COCOON_04) {
			//debuff rand
			if (cocoonResult <= 7) {
				// Cocoon results of 7 or less draw from the debuff list, and higher results draw
				// from the buff list. Both store the rune in gRandomResultEventDebuffID, which
				// randomResultEventHandle later reads for either kind.
				gRandomResultEventDebuffID = eventDebufferList [GlobatData.rndValue (0, (eventDebufferList.Length - 1))];
				Rune ran = Rune.getBaseRune (gRandomResultEventDebuffID);
				message = message.Replace ("<runename>", ran.name);
				message = message.Replace ("<runedes>", Rune.runeDescription (ran.ID));
				//buff rand
			} else {
				gRandomResultEventDebuffID = eventBufferList [GlobatData.rndValue (0, (eventBufferList.Length - 1))];
				Rune ran = Rune.getBaseRune (gRandomResultEventDebuffID);
				message = message.Replace ("<runename>", ran.name);
				message = message.Replace ("<runedes>", Rune.runeDescription (ran.ID));
			}
		}
		return message;
	}

	/// <summary>
	/// Applies the values that randomResultEventPreHandle stored, using the same event ID and
	/// result number. It does not roll again, so the amounts the player sees in the message are the
	/// ones applied here.
	/// </summary>
	private void randomResultEventHandle ()
	{
		if (lastEvent.eventID == EventList.EventID.EVENT_RANDOM_SELECT_001) {
			switch (gRandomResultEventValue) {
			case 1:
			case 2:
			case 3:
			case 4:
				// The stored amount is always positive for results 1 to 4, so the uint cast keeps
				// its value.
				GlobatData.gv ().adventure_Gold += (uint)gRandomResultEventResourceValue;
				audio_manager.playUISoundClip (audio_manager.SoundList.UI_btn_buy_rune);
				break;
				
			case 5:
			case 6:
			case 7:
				// The stored HP loss is negated because setPlayerHPChange takes a signed change.
				int playerNowHP = gRandomResultEventResourceValue;
				playerNowHP *= -1;
				setPlayerHPChange (playerNowHP);
				
				int blood = GlobatData.rndValue (1, 3);
				for (int i = 0; i < blood; i++) {
					// Each blood sprite gets a random spot within half the HP bar width on either
					// side and up to twice the bar height. The spot is used first for Instantiate
					// and then again as the local position once the sprite is parented to the HP
					// bar, so it ends up relative to the bar.
					float bloodPosX = (float)GlobatData.rndValue (playerHPBar.width / 2 * -1, playerHPBar.width / 2);
					float bloodPosY = (float)GlobatData.rndValue (0, playerHPBar.height * 2);
					string bulletsPath = "Screen_Combat/Sprite_blood";
					GameObject bullets = (GameObject)Resources.Load (bulletsPath);
					GameObject bulletsInstantiate = (GameObject)Instantiate (bullets, new Vector3 (bloodPosX, bloodPosY, monsterImage.transform.position.z), monsterImage.transform.rotation);
					bulletsInstantiate.transform.parent = playerHPBar.transform;
					bulletsInstantiate.transform.localPosition = new Vector3 (bloodPosX, bloodPosY, monsterImage.transform.position.z);
				}
				audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_trap_hpdamage);
				break;
				
			case 8:
				break;
				
			case 9:
			case 10:
				// Only fights if the pre-handle step flagged an unknown enemy for this roll.
				if (mUnknownEnemyAppear) {
					event_unknown_enemy (lastEvent);
				}
				break;
			}
		} else if (lastEvent.eventID == EventList.EventID.EVENT_RANDOM_SELECT_002) {
			switch (gRandomResultEventValue) {
			case 1:
			case 2:
			case 3:
			case 4:
				GlobatData.gv ().adventure_Shard += (uint)gRandomResultEventResourceValue;
				audio_manager.playUISoundClip (audio_manager.SoundList.UI_buy_shard);
				break;
				
			case 5:
			case 6:
			case 7:
				// Both buffer slots are cleared first so that only one holds the new rune. Result
				// 5 uses the event buffer and results 6 and 7 use the still buffer.
				GlobatData.gv ().adventureEventBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
				GlobatData.gv ().adventureStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
				
				if (gRandomResultEventValue == 5) {
					GlobatData.gv ().adventureEventBuffer = gRandomResultEventDebuffID;
				} else {
					GlobatData.gv ().adventureStillBuffer = gRandomResultEventDebuffID;
				}
				
				// The still-buffer button shows the new rune's icon whichever slot was filled. The
				// sound played depends on whether the rune belongs to the buffer group.
				Transform iconTransform = stillBufferBtn.transform.FindChild ("Texture_Icon");
				string teximage = GlobatData.getRuneImage (gRandomResultEventDebuffID);
				Debug.Log ("event_FreeBuffer: " + gRandomResultEventDebuffID + " image: " + teximage);
				iconTransform.GetComponent<UITexture> ().mainTexture = (Texture2D)Resources.Load (teximage, typeof(Texture2D));
				
				stillBufferParticle.Emit (3);
				if (Rune.runeIsBufferGroup (gRandomResultEventDebuffID)) {
					audio_manager.playUISoundClip (audio_manager.SoundList.explore_stillBufferAdd);
				} else {
					audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.deBuff_abilityDown);
				}
				stillBufferBtn.GetComponent<TweenAlpha> ().ResetToBeginning ();
				stillBufferBtn.GetComponent<TweenAlpha> ().PlayForward ();
				stillBufferBtn.GetComponent<UIButton> ().defaultColor = Color.white;
				
				break;
				
			case 8:
				break;
				
			case 9:
			case 10:
				if (mUnknownEnemyAppear) {
					event_unknown_enemy (lastEvent);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Marks the boss on the map at the current progress, then starts an event-triggered boss
	/// fight. With both flags set, enterCombat picks the dungeon's boss, or the endless tower boss.
	/// </summary>
	private void bossFight ()
	{
		addMapIcon (currentPercent, 1.0f, getEventIcon (EventList.EventID.EVENT_BOSS_FIGHT), true);
		enterCombat (true, true);
	}

	/// <summary>
	/// Gets the endless tower monster for the current stage and floor. The stage number is first
	/// turned into its tower dungeon ID.
	/// </summary>
	private void setEndlessCombatEnemy ()
	{
		DungeonList.EndlessTowerDungeonID dungeonID = GlobatData.getDBEndlessTowerStageID (gCurrentETStageNumber);
		GlobatData.gv ().combatEnemy = EndlessTower.getEndlessMonster (dungeonID, gCurrentETStageNumber, gCurrentETFloorNumber);

		// Only normal-rank endless monsters are enhanced.
		if (GlobatData.gv ().combatEnemy.rank == Monster.MonsterRank.MON_RANK_NORMAL) {
			Monster.enhanceEndlessMonster (GlobatData.gv ().combatEnemy);
		}
	}

	/// <summary>
	/// Picks combatEnemy for a regular fight in one of three ways. Listed story stages take their
	/// enemy list in order. The demo flag on STAGE_ID_D1S1 does the same for the demo. All other
	/// stages use a weighted random pick over appearProperbility.
	/// </summary>
	private void setCombatEnemy ()
	{
		if (currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_53 || currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_54 || currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10H2 ||
			currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10H5 || currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S1 || currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S2 ||
			currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S3 || currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S4 || currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S5) {
			// gMemorySeekerEventCombatNumber indexes the enemy list. Once it passes the end, the
			// last entry is used every time. The counter grows on every call.
			if (GlobatData.gv ().gMemorySeekerEventCombatNumber < currentDungeon.enemyList.Count) {
				GlobatData.gv ().combatEnemy = Monster.getMonsterByID (currentDungeon.enemyList [GlobatData.gv ().gMemorySeekerEventCombatNumber].monster, false);
			} else {
				GlobatData.gv ().combatEnemy = Monster.getMonsterByID (currentDungeon.enemyList [currentDungeon.enemyList.Count - 1].monster, false);
			}
			// If the picked monster's rank is below the last entry's minimumRank, it is replaced
			// by the last entry's monster at that rank.
			if (GlobatData.gv ().combatEnemy.minimumRank < currentDungeon.enemyList [currentDungeon.enemyList.Count - 1].minimumRank) {
				GlobatData.gv ().combatEnemy = Monster.getMonsterByID (currentDungeon.enemyList [currentDungeon.enemyList.Count - 1].monster, false);
				Monster.setMonsterRankByMission (GlobatData.gv ().combatEnemy, currentDungeon.enemyList [currentDungeon.enemyList.Count - 1].minimumRank);
			}
			GlobatData.DEBUG_LOG ("GlobatData.gv().combatEnemy = " + GlobatData.gv ().combatEnemy.ID);
			GlobatData.gv ().gMemorySeekerEventCombatNumber++;
		} else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D1S1 && GlobatData.gv ().TEST_FLAG_FOR_SHOW_DEMO) {
			if (GlobatData.gv ().demoFightNumber < currentDungeon.enemyList.Count) {
				GlobatData.gv ().combatEnemy = Monster.getMonsterByID (currentDungeon.enemyList [GlobatData.gv ().demoFightNumber].monster, false);
			} else {
				GlobatData.gv ().combatEnemy = Monster.getMonsterByID (currentDungeon.enemyList [currentDungeon.enemyList.Count - 1].monster, false);
			}
			GlobatData.DEBUG_LOG ("GlobatData.gv().combatEnemy = " + GlobatData.gv ().combatEnemy.ID);
			GlobatData.gv ().demoFightNumber++;
		} else {
			// Weighted pick: the weights are summed, and a dice from 0 to the total selects the
			// first entry whose running sum reaches it. For example, weights 30, 50 and 20 give a
			// total of 100, and a dice of 65 passes 30 and reaches 80 on the second entry.
			int maxAppearPro = 0;

			foreach (Monster monster in currentDungeon.enemyList) {
				maxAppearPro += (int)monster.appearProperbility;
			}
			uint combatDice = (uint)GlobatData.rndValue (0, maxAppearPro);

			// 防止上次戰鬥骰的相近骰子又被戰選中
			if (Mathf.Abs ((int)combatDice - GlobatData.gv ().lastCombatDice) < 5) {
				combatDice = (uint)GlobatData.rndValue (0, maxAppearPro);
			}
			if (Mathf.Abs ((int)combatDice - GlobatData.gv ().lastCombatDice) < 5) {
				combatDice = (uint)GlobatData.rndValue (0, maxAppearPro);
			}
			GlobatData.gv ().lastCombatDice = (int)combatDice;

			uint sumPro = 0;
			int count = 0;

			foreach (Monster monster in currentDungeon.enemyList) {
				sumPro += monster.appearProperbility;
				
				// 上次戰鬥骰重骰
				if (monster.monster == GlobatData.gv ().uniqueCombatEnemy) {
					// The previous unique enemy is never picked again by this loop. Instead the
					// dice is redrawn from 0 to the total minus this entry's weight, then raised
					// by that weight.
					combatDice = (uint)(GlobatData.rndValue (0, (int)((uint)maxAppearPro - monster.appearProperbility))) + monster.appearProperbility;
					Debug.Log ("reDice: " + combatDice);
				} else {
					// This skip comes after the rogue's weight is added to sumPro, so its share of
					// the range falls to the next entry.
					if (monster.monster == Monster.MonsterList.MON999_DIAMOND_ROGUE && GlobatData.ChkRogueRecordBit (currentDungeon.ID)) {
						continue;
					}

					// unique monster 特別判定
					if (monster.appearProperbility == 999) { // means always appear~
						Debug.Log ("uniqueCombatEnemy found: " + monster.monster);
						GlobatData.gv ().uniqueCombatEnemy = monster.monster;
						GlobatData.gv ().combatEnemy = Monster.getMonsterByID (monster.monster);
						if (GlobatData.gv ().combatEnemy.minimumRank < monster.minimumRank) {
							GlobatData.gv ().combatEnemy = Monster.getMonsterByID (monster.monster, false);
							Monster.setMonsterRankByMission (GlobatData.gv ().combatEnemy, monster.minimumRank);
						}
						return;
					} else if (sumPro >= combatDice) {
						GlobatData.gv ().combatEnemy = Monster.getMonsterByID (monster.monster);
						if (GlobatData.gv ().combatEnemy.minimumRank < monster.minimumRank) {
							GlobatData.gv ().combatEnemy = Monster.getMonsterByID (monster.monster, false);
							Monster.setMonsterRankByMission (GlobatData.gv ().combatEnemy, monster.minimumRank);
						}
						return;
					}
					count++;
				}
			}
			// Reached only if no entry's running sum reaches the dice. The rat is then used so
			// that combatEnemy is never left unset.
			Debug.LogError ("Can't find enemy in list");
			GlobatData.gv ().combatEnemy = Monster.getMonsterByID (Monster.MonsterList.MON001_RAT, false);
		}
	}

	/// <summary>
	/// Starts the move to the combat scene. It pauses exploration, plays the monster intro and sets
	/// the combat globals. When isEventTrigger is true it also picks the enemy; otherwise it keeps
	/// the combatEnemy the caller already set. It returns 1 only when this call put the mission
	/// target monster in place, and 0 otherwise. Mission fights get a 5 second scene fade instead
	/// of 3.
	/// </summary>
	private int enterCombat (bool isBoss, bool isEventTrigger = false)
	{
		GlobatData.setCheckBackKeyOnOff (false);
		int missionMonster = 0;
		float fadeTime = 3.0f;
		float playTime = 1.25f;

		setPause ();
		switchOptionBtn (false);

		if (isEventTrigger) {
			// The exclamation mark moves along the path bar by (fillAmount − 0.5) × width from the
			// bar's x. For example, 0.75 fill on a 400 wide bar puts it 100 units to the right.
			exclamationSymbol.transform.localPosition = new Vector3 (pathProgress.transform.localPosition.x + (pathProgress.fillAmount - 0.5f) * pathProgress.width, exclamationSymbol.transform.localPosition.y, exclamationSymbol.transform.localPosition.z);
			exclamationAnimate.SetTrigger ("startJump");
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.explore_event_happen2);
		}
		monsterPlane.PlayForward ();
		if (isBoss && currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10S5) {
			GlobatData.gv ().isRareBossCombat = true;
		}
		// displayMonsterImage runs 1.25 seconds later, while monsterPlane plays.
		Invoke ("displayMonsterImage", playTime);
		
		Mission aLocalMission = GlobatData.getGlobalMission ();
		GlobatData.gv ().explorePercent = currentPercent;
		GlobatData.gv ().isBossFight = isBoss;
		
		int monsterProb = Mission.getMissionMonsterAppearProb (aLocalMission.level);
		bool isRandomEventMissionMonster = false;
		// On hidden map shard stages the mission monster chance is raised to at least 50. Those
		// stages also skip the progress check below.
		if (monsterProb < 50) {
			if (currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD ||
			    currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD ||
			    currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD) {
				isRandomEventMissionMonster = true;
				monsterProb = 50;
			}
		}
		
		Debug.Log ("monProb = " + monsterProb);
		Debug.Log ("currentDungeon.dungeonType = " + currentDungeon.dungeonType);
		Debug.Log ("currentPercent = " + currentPercent);
		
		if (isEventTrigger) {
			
			if (isBoss) {
				if (GlobatData.gv ().isReturnFromEndlessTower) {
					DungeonList.EndlessTowerDungeonID dungeonID = GlobatData.getDBEndlessTowerStageID (gCurrentETStageNumber);
					GlobatData.gv ().combatEnemy = EndlessTower.getEndlessBoss (dungeonID, gCurrentETStageNumber, gCurrentETFloorNumber);
				} else {
					GlobatData.gv ().combatEnemy = Monster.getMonsterByID (currentDungeon.boss, true);
				}
			} else {
				if (GlobatData.rndValue (1, 100) <= monsterProb) {
					// A mission monster only replaces the normal pick after 45 percent progress,
					// or on the hidden stages above. The mission also has to be in progress on the
					// selected stage.
					if (currentPercent > 45 || isRandomEventMissionMonster) {
						if (aLocalMission.progress == Mission.MissionProgress.MP_ON_GOING && aLocalMission.location == GlobatData.gv ().selectedStage) {
							
							Debug.Log ("Got mission monster");
							Monster tmonster = Monster.getMonsterByID (aLocalMission.targetMonster, false);
							Monster.setMonsterRankByMission (tmonster, aLocalMission.targetMonsterRank);
							GlobatData.gv ().combatEnemy = tmonster;
							
							isMissionTarget = true;
							fadeTime = 5.0f;
							missionMonster = 1;
						}
					}
				}
				if (missionMonster == 0) {
					if (GlobatData.gv ().isReturnFromEndlessTower) {
						setEndlessCombatEnemy ();
					} else {
						setCombatEnemy ();
					}
				}
			}
		}

		// On purchase stages, each non-boss fight against a monster other than the three listed
		// adds to the "drmap" count. Fighting one of those three sets the count to 1.
		if (currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_PURCHASE && !isBoss) {

			if (GlobatData.gv ().combatEnemy.ID != Monster.MonsterList.MON252_GIANT_MYCONID &&
			    GlobatData.gv ().combatEnemy.ID != Monster.MonsterList.MON253_ENORMOUS_SKELETON &&
			    GlobatData.gv ().combatEnemy.ID != Monster.MonsterList.MON254_MUTANT_PYTHON) { 
				GlobatData.addDBInt ("drmap");
			} else {
				GlobatData.setDBInt ("drmap", 1);				
			}
		}
		// A fight counts as a mission fight when the target monster comes up by any path,
		// including the normal pick. It also counts when isEndlessMissionCombat is set.
		if (GlobatData.gv ().combatEnemy.ID == aLocalMission.targetMonster && aLocalMission.progress == Mission.MissionProgress.MP_ON_GOING && aLocalMission.location == GlobatData.gv ().selectedStage || GlobatData.gv ().isEndlessMissionCombat) {
			
			isMissionTarget = true;
			fadeTime = 5.0f;
		}

		string nextScene = GlobatData.getSceneName (GlobatData.sceneList.scene_CombatScreen);

		// Starts the scene change to the combat screen. fadeTime is 5 seconds for mission fights
		// and 3 otherwise.
		GlobatData.setLevelTranslation (fadeTime, 1f, 0.5f, nextScene);
		return missionMonster;
	}

	/// <summary>
	/// Loads the monster's image into tex and resizes the widget to the texture's pixel size. The
	/// load result is used without a check, so the image has to exist.
	/// </summary>
	private void setMonsterImageForTexture (UITexture tex, Monster.MonsterList mID)
	{
		Monster displayMonster = Monster.getMonsterByID (mID, false);
		string monsterImg = GlobatData.getMonsterImage (displayMonster);
		Texture2D tempTex = (Texture2D)Resources.Load (monsterImg, typeof(Texture2D));
		tex.mainTexture = tempTex;
		tex.SetDimensions (tempTex.width, tempTex.height);
	}
}
