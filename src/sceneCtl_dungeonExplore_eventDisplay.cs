/*
 * Opens the dungeon-exploration event window for the event held in lastEvent, choosing by its
 * event ID which option handlers to attach, which event sound to play and which text to show. One
 * else-if chain over lastEvent.eventID picks a branch. Each branch builds an array of
 * eventOptionBtn.OnChooseOption delegates and may seed shared fields that those handlers read
 * later, such as eventSecondMessage, entEventStep, gRuneCircleStage, gMonsterSelectResult or the
 * rogue priest page counters. It then calls setEventWindow with the localized action and title,
 * the message text, the option delegates and two sounds. Several branches rewrite
 * lastEvent.MessageString in place before the call, and the method ends by scheduling
 * addTypewriteEffect through Invoke.
 */
using UnityEngine;
using Parse;

public partial class sceneCtl_dungeonExplore : MonoBehaviour
{
	/// <summary>
	/// Every branch test dereferences lastEvent, so it must be set and non-null before this is
	/// called. Because the branches form an else-if chain, the first matching test wins: an ID that
	/// fits both a range test and a later equality test takes the earlier branch. An ID that
	/// matches no test opens no window and changes none of the per-event fields apart from
	/// mPayResource.
	/// </summary>
	private void setEventDisplay ()
	{
		// Cleared on every display so a resource-payment flag left by an earlier event never
		// carries over into this one.
		mPayResource = false;

		// These events all show one message and then move to the second message on confirm. Their
		// MessageString2 is copied to eventSecondMessage before the window opens so the handler
		// reads this event's text.
		if (
		    lastEvent.eventID == EventList.EventID.EVENT_HP_RECOVERY_01 ||
		    lastEvent.eventID == EventList.EventID.EVENT_SHRINE_DAMAGETOBUF ||
		    lastEvent.eventID == EventList.EventID.EVENT_GOD_WHITE ||
		    lastEvent.eventID == EventList.EventID.EVENT_GOD_YELLOW ||
		    lastEvent.eventID == EventList.EventID.EVENT_ENEMY_ADD ||
		    lastEvent.eventID == EventList.EventID.EVENT_LOOT_HALF ||
		    lastEvent.eventID == EventList.EventID.EVENT_FREE_BUFFER_01 ||
		    lastEvent.eventID == EventList.EventID.EVENT_FREE_CURSE_01 ||
		    lastEvent.eventID == EventList.EventID.EVENT_FREE_CURSE_02 ||
		    lastEvent.eventID == EventList.EventID.EVENT_SAND_TRAP ||
		    lastEvent.eventID == EventList.EventID.EVENT_FORZEN_TRAP ||
		    lastEvent.eventID == EventList.EventID.EVENT_FREE_BUFFER_LIZARD ||
		    lastEvent.eventID == EventList.EventID.EVENT_FREE_BUFFER_GOLEM ||
		    lastEvent.eventID == EventList.EventID.EVENT_MEMORY_SEEKER_FIXED_DEBUF ||
		    lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY01 ||
		    lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY02 ||
		    lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY03 ||
		    lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY04 ||
		    lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY05
		) {
			// A single delegate means the one main option button leads straight to the second
			// page. No close or fade delegate is added here, unlike the unknown-enemy branch
			// below.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (secondEventMessage)};

			// The default sound covers the events in this group that have no case below, such as
			// the shrine, the god events, and the free lizard buffer.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_godBless;
			// The tests run top to bottom and stop at the first match. EVENT_FREE_BUFFER_GOLEM is
			// given the same add-enemy sound as EVENT_ENEMY_ADD.
			if (lastEvent.eventID == EventList.EventID.EVENT_ENEMY_ADD) {
				listItem = audio_manager.EventSoundList.event_add_enemy;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_LOOT_HALF) {
				listItem = audio_manager.EventSoundList.event_rogue;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_FREE_CURSE_01) {
				listItem = audio_manager.EventSoundList.event_fantic;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_FREE_CURSE_02
			           || lastEvent.eventID == EventList.EventID.EVENT_SAND_TRAP
			           || lastEvent.eventID == EventList.EventID.EVENT_FORZEN_TRAP) {
				// The second curse and both traps share the rune-forge hit sound.
				listItem = audio_manager.EventSoundList.event_runeForgeHit;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_FREE_BUFFER_GOLEM) {
				listItem = audio_manager.EventSoundList.event_add_enemy;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY01
			           || lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY02
			           || lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY03
			           || lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY04
			           || lastEvent.eventID == EventList.EventID.EVENT_AVOID_ENEMY05) {
				// All five avoid-enemy events share the left/right path chosen sound.
				listItem = audio_manager.EventSoundList.event_leftRightPathChoosed;
			}

			// Must be set before setEventWindow because secondEventMessage runs later from the
			// button and reads this field.
			eventSecondMessage = lastEvent.MessageString2;
			// Every setEventWindow call in this method follows the same layout. It takes the
			// localized action text, the localized title, a flag and the message, a (false, null)
			// pair, the main option flag and its delegates, then four (flag, label, delegates)
			// choice slots, which are all off here, then 1f, the event sound and the
			// message-display sound. MessageString is passed without Localization.Get, so it must
			// already hold display text, while ActionStringKey and TitleString are passed as keys.
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_UNKNOWN_ENEMY
		         || lastEvent.eventID == EventList.EventID.EVENT_ORC_SHAMAN_DEMON_START) {
			// Set before the window opens so that the unknown-enemy state is already recorded when
			// the player closes the pop-up.
			mUnknownEnemyAppear = true;

			// Both delegates are passed together, so choosing the option closes the display and
			// then fades the window.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (closeEventDisplay),
				new eventOptionBtn.OnChooseOption (fadeOutEventWindow)
			};

			// The unknown-enemy sound is the default, and only the orc shaman start event swaps it
			// out.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_unknown_enemy;
			if (lastEvent.eventID == EventList.EventID.EVENT_ORC_SHAMAN_DEMON_START) {
				listItem = audio_manager.EventSoundList.event_orcShaman;
			}

			// No eventSecondMessage is written in this branch, because the delegates only close
			// and fade rather than open a second page.
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_LIZARD_SHAMAN_ELEMENT) {
			// Confirming hands over to lizardElement_nextMessage. This branch does not write
			// eventSecondMessage, so that field keeps whatever an earlier event stored there.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (lizardElement_nextMessage)
			};

			// This uses the same lizardman-thug sound as the challenge-combat branch and
			// EVENT_MON_LIZARDMAN_THUG.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_lizardmanthug;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_CHALLENGE_COMBAT) {
			// Challenge combat has its own paging handler, challengeCombat_Next, and like the
			// lizard shaman branch it leaves eventSecondMessage unchanged.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (challengeCombat_Next)
			};

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_lizardmanthug;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_HUNDRED_FIST
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_GAMBLER_STRIKE
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_TIME_JUMP
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_RUN
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_BOOMERANG
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CRYSTAL_BLAST
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_RUNE_SLASH
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_ALERT_EYE
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_LIFE_ORB) {
			// The rune events reuse the second-message flow of the first branch but have a fixed
			// dead-body sound with no per-event cases.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (secondEventMessage)
			};

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_dead_body;

			// This is copied before setEventWindow for the same reason as in the first branch:
			// secondEventMessage reads the field only after the button is pressed.
			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_001
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_002
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_003
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_004
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_005
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_006
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_007
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_008
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_009
		         || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_010
		         || lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_001
		         || lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_002
		         || lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_003
		         || lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_004
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTAR_GREEN
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTAR_WHITE
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTAR_RED
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTAR_BLUE
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTAR_YELLOW
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTAR_PRUPLE) {
			// Seller and altar events all go to sellerEventMessage. The event's MessageString2 is
			// stored in eventSecondMessage further down, before the window opens.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (sellerEventMessage)
			};

			// The altar sound is the default for the altars and for any seller without a case of
			// its own below.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_altar;

			// Only sellers get their own sound here. The six altar IDs match none of these tests
			// and keep the altar default.
			if (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_001) {
				listItem = audio_manager.EventSoundList.event_npcseller01;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_002) {
				listItem = audio_manager.EventSoundList.event_npcseller02;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_003) {
				listItem = audio_manager.EventSoundList.event_npcseller03;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_004) {
				listItem = audio_manager.EventSoundList.event_npcseller04;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_005
			           || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_006
			           || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_007) {
				// Sellers 005 to 007 share one sound and sellers 008 to 010 share another, so
				// adding a seller to a group only needs the ID added to that test.
				listItem = audio_manager.EventSoundList.event_expnpc;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_008
			           || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_009
			           || lastEvent.eventID == EventList.EventID.EVENT_NPC_SELLER_010) {
				listItem = audio_manager.EventSoundList.event_npcseller08;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_001
			           || lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_002) {
				// The first two ET sellers share the goblin machine sound, while ET sellers 003
				// and 004 each have their own.
				listItem = audio_manager.EventSoundList.event_goblin_machine;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_003) {
				listItem = audio_manager.EventSoundList.event_voodoo_goblin;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_NPC_SELLER_004) {
				listItem = audio_manager.EventSoundList.event_diviner;
			}

			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if ((lastEvent.eventID >= EventList.EventID.EVENT_MON_SELECT_001 && lastEvent.eventID < EventList.EventID.EVENT_MON_SELECT_END)
		         || lastEvent.eventID == EventList.EventID.EVENT_ENEMY_GROUP) {
			// The selection result is reset for each new monster-choice event so the handler never
			// acts on an earlier choice.
			gMonsterSelectResult = 0;

			// monsterSelectEventMessage is the only delegate, and it starts from the
			// gMonsterSelectResult of 0 set just above.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (monsterSelectEventMessage)
			};

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_none;

			// The chain ends in a plain else, so every ID in this branch is given one of these
			// sounds. The < test depends on enum order: IDs after EVENT_MON_SELECT_001 and below
			// EVENT_ET_SELECT_001_SECRET_DOOR take the generic monster-select sound, and later IDs
			// fall to the explicit cases or to the rare-boss default.
			if (lastEvent.eventID == EventList.EventID.EVENT_MON_SELECT_001) {
				listItem = audio_manager.EventSoundList.event_monster_hill_giant_snore;
			} else if (lastEvent.eventID < EventList.EventID.EVENT_ET_SELECT_001_SECRET_DOOR) {
				listItem = audio_manager.EventSoundList.event_monster_select;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_SELECT_001_SECRET_DOOR) {
				listItem = audio_manager.EventSoundList.event_secludeBar;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_SELECT_002_CAULDRON
			           || lastEvent.eventID == EventList.EventID.EVENT_ET_SELECT_004_CAULDRON2) {
				// Both cauldron events share one sound.
				listItem = audio_manager.EventSoundList.event_cauldron;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_SELECT_003_BLOODALTAR
			           || lastEvent.eventID == EventList.EventID.EVENT_ANCIENT_SEAL) {
				// EVENT_ANCIENT_SEAL is tested here, so it only gets the altar sound when its
				// value lies inside the monster-select range or it equals EVENT_ENEMY_GROUP.
				listItem = audio_manager.EventSoundList.event_altar;
			} else {
				listItem = audio_manager.EventSoundList.event_rareBoss;
			}

			// The second message is stored before the token replacement below, which changes only
			// MessageString, so any {mon_type} token in MessageString2 is left as it is.
			eventSecondMessage = lastEvent.MessageString2;
			// Only the enemy-group event carries the {mon_type} token. It is replaced with the
			// localized monster type from the current global ET mission, wrapped in an NGUI colour
			// tag, before the text is handed to the window.
			if (lastEvent.eventID == EventList.EventID.EVENT_ENEMY_GROUP) {
				// tempMission is dereferenced on the next line, so a global ET mission must exist
				// whenever the enemy-group event is shown.
				Mission tempMission = GlobatData.getGlobalETMission ();
				// The mission's monType is turned into a name key, and the key is then localized.
				// The result is the text inserted between the colour tags below.
				string monTypeName = Localization.Get (Mission.getMonTypeName (tempMission.monType));
				// The replacement overwrites MessageString on the shared event object, so showing
				// the same event again finds no token left to replace.
				lastEvent.MessageString = lastEvent.MessageString.Replace ("{mon_type}", "[A00000]" + monTypeName + "[-]");
			}

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ALTARC_GREEN
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTARC_WHITE
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTARC_RED
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTARC_BLUE
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTARC_YELLOW
		         || lastEvent.eventID == EventList.EventID.EVENT_ALTARC_PURPLE
		) {
			// Altar C events go to the stealing handler instead of the seller handler used by the
			// other altar events above.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (stoleEventMessage)};

			// The altar C events use the plain altar sound, with no per-colour cases.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_altar;

			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_COCOON_01
		         || lastEvent.eventID == EventList.EventID.EVENT_COCOON_02
		         || lastEvent.eventID == EventList.EventID.EVENT_COCOON_03
		         || lastEvent.eventID == EventList.EventID.EVENT_COCOON_04
		) {
			// The cocoon events share cocoonMessage and one cocoon sound. MessageString2 is stored
			// for that handler in the same way as in the other paging branches.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (cocoonMessage)};
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_cocoon;
			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ENT_CHANGE_TARGET
		           || lastEvent.eventID == EventList.EventID.EVENT_REAPER_CHANGE_TARGET
		) {
			// The Ent and Reaper change-target events share EntChangeTargetEventMessage, which
			// carries on from entEventStep. Because the text is rebuilt from MessageStringKey01
			// each time, this branch does not depend on what MessageString held before.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (EntChangeTargetEventMessage)};

			// Step 1 picks the first page key, for example MessageStringKey01 "abc" becomes
			// "abc01" through the "D2" format. The handler then moves on from this step.
			entEventStep = 1;
			lastEvent.MessageString = Localization.Get (lastEvent.MessageStringKey01 + entEventStep.ToString ("D2"));

			// event_none is passed as the event sound. The vine clip after the call is played
			// separately through playRuneSoundClip.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_none;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);

			// The vine effect plays after the window has been set up, in addition to the event
			// sound passed to setEventWindow.
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_Vine);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ENT_FIRST_CHANGE
		           || lastEvent.eventID == EventList.EventID.EVENT_REAPER_FIRST_CHANGE) {
			// The first-change events use EntTransformEventMessage but build page 01 exactly as
			// the change-target branch does.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (EntTransformEventMessage)};

			// entEventStep starts at 1 so that the key below ends in "01". It may be raised to 2
			// only after setEventWindow has read the page text.
			entEventStep = 1;
			lastEvent.MessageString = Localization.Get (lastEvent.MessageStringKey01 + entEventStep.ToString ("D2"));

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_none;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);

			// This is raised to step 2 only after the first page has been built from step 1, so
			// the text still shows page 01 while the handler continues from step 2 when
			// entHasSkill is true.
			if (entHasSkill) {
				entEventStep = 2;
			}

			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_Vine);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ENT_START
		           || lastEvent.eventID == EventList.EventID.EVENT_REAPER_START) {
			// The Ent and Reaper start events always stay at step 1 after display. Unlike the
			// first-change branch, nothing here raises entEventStep.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (EntStartEventMessage)};

			entEventStep = 1;
			// This builds the page-01 text from MessageStringKey01 in the same way as the two Ent
			// branches above.
			lastEvent.MessageString = Localization.Get (lastEvent.MessageStringKey01 + entEventStep.ToString ("D2"));

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_none;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);

			// Played after setEventWindow, as in the other two Ent branches.
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_Vine);
		} else if (((int)lastEvent.eventID >= 183 && (int)lastEvent.eventID < 212)
		         || ((int)lastEvent.eventID >= 213 && (int)lastEvent.eventID < 244)) {
			// The test works on the raw int value of the ID. It takes IDs 183 to 211 and 213 to
			// 243 inclusive, so an ID of 212 fails both halves and goes on to the later branches.
			// These values only reach this test if no earlier branch claimed them.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (questionEventMessage)};
			eventSecondMessage = lastEvent.MessageString2;
			// The question sound is passed directly instead of through listItem, since every event
			// in this range uses it.
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				audio_manager.EventSoundList.event_question_msg,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if ((lastEvent.eventID > EventList.EventID.EVENT_MAP_SHARD_START &&
		            lastEvent.eventID < EventList.EventID.EVENT_MAP_SHARD_END)) {
			// The strict > and < tests leave out EVENT_MAP_SHARD_START and EVENT_MAP_SHARD_END
			// themselves, so only the IDs between them match. The array lists fadeOutEventWindow
			// before event_MapShard.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (fadeOutEventWindow),
				new eventOptionBtn.OnChooseOption (event_MapShard)
			};
			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				audio_manager.EventSoundList.event_map_shard_title,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_TREASURE_CHEST_01
		         || lastEvent.eventID == EventList.EventID.EVENT_TREASURE_CHEST_02
		         || lastEvent.eventID == EventList.EventID.EVENT_TREASURE_CHEST_03
		         || lastEvent.eventID == EventList.EventID.EVENT_TREASURE_CHEST_04) {
			// Chest events go to event_TreasureChest after the fade delegate. No second message is
			// stored, because there is no paging handler.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (fadeOutEventWindow),
				new eventOptionBtn.OnChooseOption (event_TreasureChest)
			};

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				audio_manager.EventSoundList.event_chestFound,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID > EventList.EventID.EVENT_WORLD_STORY_START) {

			// The test is a strict >, so it catches every ID above EVENT_WORLD_STORY_START that no
			// earlier branch matched. The branches after this one are therefore reached only by
			// IDs at or below EVENT_WORLD_STORY_START.
			eventOptionBtn.OnChooseOption[] eoc = {new eventOptionBtn.OnChooseOption (displayWorldStory)};

			// No initial value is given, because the if/else chain below assigns listItem on every
			// path. C# definite assignment would reject the later use if any path were left out.
			audio_manager.EventSoundList listItem;
			if (lastEvent.eventID == EventList.EventID.EVENT_HISTORIAN) {
				listItem = audio_manager.EventSoundList.event_historian;
			} else if (lastEvent.eventID >= EventList.EventID.EVENT_WS_RACE_001
			           || lastEvent.eventID == EventList.EventID.EVENT_ET_WS) {
				// The >= tests are checked from the top, so an ID that passes the race test or
				// equals EVENT_ET_WS never reaches the geography test. IDs below both thresholds
				// get the old-stone sound.
				listItem = audio_manager.EventSoundList.event_WS_paper;
			} else if (lastEvent.eventID >= EventList.EventID.EVENT_WS_GEOGRAPHY_001) {
				listItem = audio_manager.EventSoundList.event_WS_map;
			} else {
				listItem = audio_manager.EventSoundList.event_oldStone;
			}

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_FEW_RESOURCE_COIN
        || lastEvent.eventID == EventList.EventID.EVENT_FEW_RESOURCE_BLUE
        || lastEvent.eventID == EventList.EventID.EVENT_FEW_RESOURCE_RED
        || lastEvent.eventID == EventList.EventID.EVENT_FEW_RESOURCE_GREEN
        || lastEvent.eventID == EventList.EventID.EVENT_FEW_RESOURCE_PURPLE
        || lastEvent.eventID == EventList.EventID.EVENT_FEW_RESOURCE_YELLOW
        || lastEvent.eventID == EventList.EventID.EVENT_FEW_RESOURCE_WHITE
        || lastEvent.eventID == EventList.EventID.EVENT_DIVINER_COIN
        || lastEvent.eventID == EventList.EventID.EVENT_DIVINER_SHARD) {
			// Few-resource and diviner events page through secondEventMessage, which reads the
			// MessageString2 stored on the next line.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (secondEventMessage)
			};
			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				audio_manager.EventSoundList.event_fewresource,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_HP_TRAP
		         || lastEvent.eventID == EventList.EventID.EVENT_BLADE_TRAP) {
			// Both traps use the same second-page flow with the trap-trigger sound. The damage
			// itself is not applied here.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (secondEventMessage)
			};
			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				audio_manager.EventSoundList.event_trap_trigger,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_MON_GOBLIN_MARAUDER
			|| lastEvent.eventID == EventList.EventID.EVENT_MON_EMPIRE_SOLDIER
			|| lastEvent.eventID == EventList.EventID.EVENT_MON_ORC_BANDIT
			|| lastEvent.eventID == EventList.EventID.EVENT_MON_WICKED_GNOLL
			|| lastEvent.eventID == EventList.EventID.EVENT_MON_LIZARDMAN_THUG
		) {
			// The marauder choice is reset so that the handler starts from no selection for each
			// of these monster events.
			select_GoblinMarauder = 0;

			// The goblin marauder sound is the default, and it also stays for
			// EVENT_MON_GOBLIN_MARAUDER because that ID has no case below.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_goblin_marauder;

			if (lastEvent.eventID == EventList.EventID.EVENT_MON_EMPIRE_SOLDIER) {
				listItem = audio_manager.EventSoundList.event_empire_soldier;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_MON_ORC_BANDIT) {
				listItem = audio_manager.EventSoundList.event_orc_bandit;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_MON_WICKED_GNOLL) {
				listItem = audio_manager.EventSoundList.event_gnoll;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_MON_LIZARDMAN_THUG) {
				listItem = audio_manager.EventSoundList.event_lizardmanthug;
			}

			// Although select_GoblinMarauder was reset above, these monster events hand over to
			// secondEventMessage, so the second page comes from MessageString2.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (secondEventMessage)
			};
			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_LEFT_RIGHT_PATH) {
			// The left/right path event always uses this one sound, with no per-event cases.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_leftRightPathEvent;

			// The left and right paths use separate delegate arrays. Each one runs its own choice
			// and then closes and fades the window. The main option slot is disabled, so only
			// these two buttons act.
			eventOptionBtn.OnChooseOption[] eoc_c = {
				new eventOptionBtn.OnChooseOption (chooseLeft),
				new eventOptionBtn.OnChooseOption (closeEventDisplay),
				new eventOptionBtn.OnChooseOption (fadeOutEventWindow)
			};
			// This array holds chooseRight and has the same close and fade delegates as the
			// left-path array. Both arrays are listed in the order choose, close, fade.
			eventOptionBtn.OnChooseOption[] eoc_a = {
				new eventOptionBtn.OnChooseOption (chooseRight),
				new eventOptionBtn.OnChooseOption (closeEventDisplay),
				new eventOptionBtn.OnChooseOption (fadeOutEventWindow)
			};

			// The button labels are MessageString2 for the left path and MessageString3 for the
			// right path, given as raw strings with no Localization call.
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				false,
				null,
				true,
				lastEvent.MessageString2,
				eoc_c,
				true,
				lastEvent.MessageString3,
				eoc_a,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ROGUE_PRIEST) {
			// roguePriestEvent pages through the text using the two rogue priest counters set
			// below.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (roguePriestEvent)
			};

			// The message counter starts at 1, and the total pages come from Parameter01.
			// int.Parse throws if Parameter01 is missing or not a whole number, which stops the
			// whole display.
			roguePriestEventMsgNumberCurrent = 1;
			roguePriestEventMsgNumberTotal = int.Parse (lastEvent.Parameter01);

			// The rogue sound is shared with EVENT_LOOT_HALF in the first branch.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_rogue;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_GOBLIN_GIFT) {
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (severalPageEvent)
			};

			// The goblin gift always has three pages with the fixed key prefix, while the map
			// events below take their count and prefix from the event parameters.
			setupSeveralPageEvent (3, "evmsg_GoblinGift");
			// The goblin gift reuses the goblin marauder sound.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_goblin_marauder;
			// setupSeveralPageEvent runs before this call reads lastEvent.MessageString, so any
			// page text it stores there is the text that is shown.
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_001
		         || lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_002
		         || lastEvent.eventID == EventList.EventID.EVENT_ADVENTURE_MAP_RANDOM
		         || lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_AJORAH
		         || lastEvent.eventID == EventList.EventID.EVENT_RAVEN_MSG) {
			// The map, final-cave and raven events all use severalPageEvent, the same handler as
			// the goblin gift.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (severalPageEvent)
			};

			// The page count and key prefix come from the event data. Parameter01 must hold a
			// whole number or int.Parse throws before any window is shown.
			setupSeveralPageEvent (int.Parse (lastEvent.Parameter01), lastEvent.Parameter02);

			// The map sound is the default. The raven message uses the paper sound and the final
			// cave uses the left/right path sound.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_WS_map;
			if (lastEvent.eventID == EventList.EventID.EVENT_RAVEN_MSG) {
				listItem = audio_manager.EventSoundList.event_WS_paper;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_FINAL_CAVE_AJORAH) {
				listItem = audio_manager.EventSoundList.event_leftRightPathEvent;
			}

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_GHOST_JELLYFISH) {
			// One press closes the display and fades the window. No handler for a further page is
			// attached.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (closeEventDisplay),
				new eventOptionBtn.OnChooseOption (fadeOutEventWindow)
			};

			// The jellyfish event plays the trap HP-damage sound when the window opens.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_trap_hpdamage;
			eventSecondMessage = lastEvent.MessageString2;
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_ET_SEEGUL_EMPEROR) {
			// The Seegul emperor event hands over to goblinMarauderSelectMessage. Unlike the
			// EVENT_MON_ branch, it does not reset select_GoblinMarauder first.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (goblinMarauderSelectMessage)
			};

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_storyboss;

			// Picks one of the two results of rndValue(1, 2). On 1 the message is swapped for the
			// second localized text, otherwise the event's own text is kept.
			if (GlobatData.rndValue (1, 2) == 1) {
				// The new text is stored on lastEvent itself. A later display of the same object
				// that rolls 2 keeps whichever text was stored last, not the original text.
				lastEvent.MessageString = Localization.Get ("evmsgSeegulEmperor02");
			}

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_MELANCHOLY_PRINCESS) {
			// addMelancholyPrincessTalkPanel is the only delegate, so confirming goes straight to
			// that talk panel.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (addMelancholyPrincessTalkPanel)
			};

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_MelancholyPrincess;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_WEIRD_GREED_SHRINE) {
			// The weird greed shrine uses its own talk-panel handler but shares the rune-circle
			// sound.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (addWeirdShrineTalkPanel)
			};

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_rune_circle;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE) {
			// The stage defaults to 1, which covers EVENT_RUNE_CIRCLE_01_MAIN. The final-cave
			// circles take stages 4 to 6 so they stay separate from main stages 1 to 3.
			gRuneCircleStage = 1;
			// These are separate ifs, not else-ifs, but the event ID equals at most one of the
			// constants, so at most one assignment runs. For example,
			// EVENT_RUNE_CIRCLE_02_FINAL_CAVE skips the others and sets the stage to 5.
			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN) {
				gRuneCircleStage = 2;
			} 
			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN) {
				gRuneCircleStage = 3;
			} 
			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE) {
				gRuneCircleStage = 4;
			} 
			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE) {
				gRuneCircleStage = 5;
			} 
			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE) {
				gRuneCircleStage = 6;
			}

			// The main circles page through secondEventMessage, while the sub circles below go to
			// addRuneCircleTalkPanel.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (secondEventMessage)
			};
			eventSecondMessage = lastEvent.MessageString2;

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_rune_circle;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_SUB
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_SUB
		         || lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_SUB) {

			// The sub circles replace MessageString with a random localized variant and set only
			// stages 1 to 3, the same numbers used by the main circles.
			if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_01_SUB) {
				// The key suffix is "0" plus the random value, so for example a 3 gives
				// "evmsg_MagicCircle_01_03". The range of rndValue(2, 4) has to stay single-digit
				// for the key to keep this two-digit form.
				lastEvent.MessageString = Localization.Get ("evmsg_MagicCircle_01_0" + GlobatData.rndValue (2, 4));
				gRuneCircleStage = 1;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_02_SUB) {
				// This builds the same form of key as the circle 01 case, for example
				// "evmsg_MagicCircle_02_04" when the random value is 4.
				lastEvent.MessageString = Localization.Get ("evmsg_MagicCircle_02_0" + GlobatData.rndValue (2, 4));
				gRuneCircleStage = 2;
			} else if (lastEvent.eventID == EventList.EventID.EVENT_RUNE_CIRCLE_03_SUB) {
				lastEvent.MessageString = Localization.Get ("evmsg_MagicCircle_03_0" + GlobatData.rndValue (2, 4));
				gRuneCircleStage = 3;
			}
			
			// The talk panel is added once the player confirms, and it reads the gRuneCircleStage
			// set above.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (addRuneCircleTalkPanel)
			};

			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_rune_circle;

			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_RANDOM_SELECT_001
		         || lastEvent.eventID == EventList.EventID.EVENT_RANDOM_SELECT_002) {
			// Both random-select events use the goblin machine sound.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_goblin_machine;

			// One array is shared by all four choice slots below. The main option slot is turned
			// off in that call, so these four slots are the only buttons that act.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (randomResult)
			};
			// All four choice buttons share one delegate, so randomResult runs the same way
			// whichever button is pressed. The labels are Parameter01 followed by "01" to "04",
			// for example "abc01".
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				false,
				null,
				true,
				Localization.Get (lastEvent.Parameter01 + "01"),
				eoc,
				true,
				Localization.Get (lastEvent.Parameter01 + "02"),
				eoc,
				true,
				Localization.Get (lastEvent.Parameter01 + "03"),
				eoc,
				true,
				Localization.Get (lastEvent.Parameter01 + "04"),
				eoc,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		} else if (lastEvent.eventID == EventList.EventID.EVENT_MEMORY_SEEKER_MSG) {
			// The global counter goes up each time this event is shown, before the window opens,
			// so memorySeekerMessage sees the value that already includes this visit.
			GlobatData.gv ().gMemorySeekerEventMsgNumber += 1;

			// The memory sound is fixed, whatever the visit count.
			audio_manager.EventSoundList listItem = audio_manager.EventSoundList.event_memory;

			// memorySeekerMessage is the only handler, and it runs after the counter above has
			// already been raised.
			eventOptionBtn.OnChooseOption[] eoc = {
				new eventOptionBtn.OnChooseOption (memorySeekerMessage)
			};
			setEventWindow (
				Localization.Get (lastEvent.ActionStringKey),
				Localization.Get (lastEvent.TitleString),
				true,
				lastEvent.MessageString,
				false,
				null,
				true,
				eoc,
				false, null, null,
				false, null, null,
				false, null, null,
				false, null, null,
				1f,
				listItem,
				audio_manager.EventSoundList.event_messageDisplay);
		}

		// Runs for every branch, and also when no branch matched the event, so the typewriter
		// effect is scheduled one second after the window is set up even if this call set up no
		// window.
		Invoke ("addTypewriteEffect", 1.0f);
	}
}
