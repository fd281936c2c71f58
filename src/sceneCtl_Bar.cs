/*
 * Drives the tavern scene in one of two modes, picked by the global isFromEndlessTowerToBar flag:
 * the normal tavern, or the endless-tower bar. Start sets the labels, music and buttons for that
 * mode and may open the raven-death reward event. A whisper charges gold, then fills the NPC and
 * rumor labels, sometimes with a one-time or small reward. Mission talk is a chain of dialog
 * steps: each step fills the shared event window through setEventWindow and registers the next
 * step as a button callback. The field lastNPCSound is written by every message builder and played
 * by playNPCSound.
 */
using UnityEngine;

/// <summary>
/// Every method here that depends on mode reads GlobatData.gv().isFromEndlessTowerToBar again on
/// each call, so clearing that flag (resumeStageSelectBGM does) switches all later branches to the
/// tavern path.
/// </summary>
public class sceneCtl_Bar : MonoBehaviour {
	public UIButton btn_whisper;
	public UIButton btn_rumor;
	public UIButton btn_GambleGame;
	public UIButton btn_back;
	public UIButton btn_goldAbility;

	public UILabel label_npc_title;
	public UILabel label_mission_difficult;
	public UILabel label_rumor_message;

	public eventOptionPanel eventWindow;
	public TweenAlpha eventMessageTween;
	public TweenAlpha npcTalkDialogTween;

	public GameObject label_misionComplete;
	public GameObject label_endlessMisionComplete;
	public GameObject label_endlessMisionFail;
	public GameObject mainScreenBtn;
	public GameObject backBtn;

	public UISubLabel barNameLabel;
	public UIButton endlessRumor;
	public UIButton endlessMission;
	public GameObject gRoot;
	public UISubLabel etRumorCostLabel;
	/// <summary>
	/// Gold charged per whisper in tower mode. Only updateETRumorCostLabel assigns it, and Start
	/// calls that only in tower mode.
	/// </summary>
	private int etRumorCost;
	/// <summary>
	/// The clip name that playNPCSound plays. Each rumor, bartender and event-window builder
	/// overwrites it just before playing.
	/// </summary>
	private string lastNPCSound;
	/// <summary>
	/// Holds 26 voice clip names. setRavenRumorMessage indexes it with rnd-1, so the random NPC
	/// number is treated as 1-based and entry k-1 matches text key Bar_Rumor_NPCk.
	/// </summary>
	private string[] NPCSoundArray = { 
		"01半獸人惡狠狠", 
		"02喝醉的人類", 
		"03矮人", 
		"04精靈女士", 
		"05人類女孩",
		"06哥布林", 
		"07某個壯漢", 
		"08半獸人女子", 		
		"09人類男子", 
		"10一位白髮老人",
		"11半精靈男性", 
		"12哥布林", 
		"13這個女侍", 
		"14瘦弱的男子", 
		"15精明的男性", 
		"16年輕女性", 
		"17滿身汙穢的人", 
		"18禿頭男性", 
		"19這個半獸人", 
		"20這個人微笑", 
		"21這個精靈", 
		"22一位人類", 
		"23他壓低著音量", 
		"24奇裝異服的女子", 
		"25男子口齒不清", 
		"26不發一語的先生"	
	};
	
	// Use this for initialization
	void Start () {
		// Shows one randomly chosen transfer message after a one-second delay, then clears the
		// flag so the message does not repeat on the next scene load.
		if (GlobatData.gv().isBeenTransfer) {
			StartCoroutine (GlobatData.displayMessageDialogDelay (Localization.Get ("UI_DialogMsg_Transfer0" + GlobatData.rndValue (1, 3).ToString()), 1.0f));
			GlobatData.gv().isBeenTransfer = false;
		}

		// The three badges mirror the stored mission states each time the scene starts. The
		// endless complete and fail badges are set independently of each other.
		if (GlobatData.getGlobalMission ().progress == Mission.MissionProgress.MP_COMPLETE) {
			label_misionComplete.SetActive(true);
		} else {
			label_misionComplete.SetActive(false);
		}

		if (GlobatData.getGlobalETMission ().progress == Mission.MissionProgress.MP_COMPLETE) {
			label_endlessMisionComplete.SetActive(true);
		} else {
			label_endlessMisionComplete.SetActive(false);
		}

		if( GlobatData.getGlobalETMission().progress == Mission.MissionProgress.MP_FAIL) {
			label_endlessMisionFail.SetActive(true);
		} else {
			label_endlessMisionFail.SetActive(false);
		}

		// Whether an object named "UI Root" exists decides which exit button is shown: backBtn
		// when it is found, mainScreenBtn otherwise.
		GameObject uiRoot = GameObject.Find ("UI Root");
		if (uiRoot != null) {
			mainScreenBtn.SetActive (false);
			backBtn.SetActive (true);
		} else {
			mainScreenBtn.SetActive (true);
			backBtn.SetActive (false);
		}
		
		// Tower mode hides the tavern's whisper and rumor buttons and computes the first rumor
		// price. Tavern mode hides the two endless-tower buttons instead.
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			audio_manager.playBGM (audio_manager.BGMList.BGM_COMBAT_RESULT);
			barNameLabel.setTextContent(Localization.Get("WS_FORCE_036_T"));
			btn_whisper.gameObject.SetActive(false);
			btn_rumor.gameObject.SetActive(false);
			updateETRumorCostLabel();
			// The raven-death event opens only while its trigger bit is set. ravenDieDventCB
			// clears that bit, so the event is offered once.
			if (GlobatData.ChkGameGuide05Bit (GlobatData.GameGuideList.BIT_05_RAVEN_DIE_TRIGGER)){							
				talkEventPanel eventPanel = GlobatData.displayTalkSelectUI ();				
				if (eventPanel != null) {															
					// The four option texts pair with the four page-key prefixes.
					// ravenDieEventSelectCB is the choose callback and ravenDieDventCB is the
					// specific-page callback that hands out the reward.
					eventPanel.setupDisplay (Localization.Get ("evoptRavenDie01"),
						Localization.Get ("evoptRavenDie02"),
						Localization.Get ("evoptRavenDie03"),
						Localization.Get ("evoptRavenDie04"),
						"evmsgRavenDieS1_",
						"evmsgRavenDieS2_",
						"evmsgRavenDieS3_",
						"evmsgRavenDieS4_",
						Localization.Get ("evmsgRavenDieStart"),
						2,
						new talkEventPanel.OnChooseOption (ravenDieEventSelectCB),
						null,
						new talkEventPanel.OnSpecificPage (ravenDieDventCB),
						2,
						false);
				}
			}			
		} else {
			barNameLabel.setTextContent (Localization.Get("ShopName_RavenBar"));
			audio_manager.playBGM (audio_manager.BGMList.BGM_BAR);
			endlessRumor.gameObject.SetActive (false);
			endlessMission.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Only plays a sound. The reward itself is given in ravenDieDventCB.
	/// </summary>
	public void ravenDieEventSelectCB(int selection){		
		audio_manager.playUISoundClip (audio_manager.SoundList.banshee_sigh);
	}

	/// <summary>
	/// Swaps the trigger bit for the finish bit first, so the event cannot be offered again
	/// whatever the selection. Then it pays one reward: selection 1 gives 2000 gold, 2 gives 5
	/// shards, 3 gives 1 gem, and any other value gives 2 endless-tower save symbols.
	/// </summary>
	public void ravenDieDventCB(int selection){			
		GlobatData.ClrGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RAVEN_DIE_TRIGGER);
		GlobatData.SetGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RAVEN_DIE_FINISH);		
		if (selection == 1) { //gold	2000
			GlobatData.addGold(2000);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
		}else if (selection == 2){ //shard	5
			GlobatData.addShard(5);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
		}else if (selection == 3){ //diamond		
			GlobatData.addGem(1);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem_used);
		}else{ //etsymbol			
			GlobatData.addEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL, 2);
			audio_manager.playUISoundClip(audio_manager.SoundList.godGift_stone);
		}	
	}
	
	/// <summary>
	/// The price is 10 gold in the tavern, or etRumorCost in the tower. The cost is read before
	/// setRumorMessage runs, so a change the rumor makes to the price applies only from the next
	/// whisper on.
	/// </summary>
	public void displayWhisperDialog() {		
		
		int gold_cost = 10;
		if( GlobatData.gv().isFromEndlessTowerToBar) {
			gold_cost = etRumorCost;
		}
		// Both sides are widened to long for the compare. When gold is short, the method shows
		// purchase prompt 1 and returns without charging, opening the dialog or disabling buttons.
		if( (long)GlobatData.getGold() < gold_cost) {
			GlobatData.displayIAPAskMessageDialog(1);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_stage_btn);
			return;
		}
		GlobatData.addGold (-gold_cost);
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
		npcTalkDialogTween.PlayForward ();
		// Locks every main button while the NPC dialog is open, so a second whisper or a mission
		// talk cannot begin.
		disableMainButton();
		setRumorMessage ();

	}

	public void disableMainButton() {
		btn_whisper.isEnabled = false;
		btn_rumor.isEnabled = false;
		btn_GambleGame.isEnabled = false;
		btn_back.isEnabled = false;
		endlessRumor.isEnabled = false;
		endlessMission.isEnabled = false;
		btn_goldAbility.isEnabled = false;
	}

	/// <summary>
	/// Re-enables the same seven buttons that disableMainButton turns off.
	/// </summary>
	public void enableMainButton() {
		btn_whisper.isEnabled = true;
		btn_rumor.isEnabled = true;
		btn_GambleGame.isEnabled = true;
		btn_back.isEnabled = true;
		endlessRumor.isEnabled = true;
		endlessMission.isEnabled = true;
		btn_goldAbility.isEnabled = true;
	}

	/// <summary>
	/// Picks a random NPC (title and voice share one index) and one of the Bar_Rumor_Message keys,
	/// zero-padded to three digits. Some message numbers also grant a reward.
	/// </summary>
	private void setRavenRumorMessage(){
		int rnd = GlobatData.rndValue(1, 26);
		lastNPCSound = NPCSoundArray [rnd-1];
		// The D2 format zero-pads the number, so rnd 7 gives key Bar_Rumor_NPC07.
		string npcName = "Bar_Rumor_NPC" + rnd.ToString ("D2");
		string nMsg = Localization.Get (npcName);
		label_npc_title.text = nMsg;
		
		rnd = GlobatData.rndValue (1, 76);
		string ruMsgId = "Bar_Rumor_Message" + rnd.ToString ("D3");
		// The [000000]…[-] NGUI markup renders the rumor text in black.
		string ruMsg = "[000000]" + Localization.Get (ruMsgId) + "[-]";
		label_rumor_message.text = ruMsg;
		// When the test flag is set, the reward path is forced to message 66 after the label text
		// has already been chosen. The shown text and the reward may then belong to different
		// message numbers.
		if (GlobatData.gv ().TEST_FLAG_BAR_MESSAGE) {
			rnd = 66;
		}
		// Message 66 gives 3 shards the first time, guarded by a stored guide bit. Later hits give
		// 1 gold. The bit is set before the reward is added.
		if (rnd == 66) {
			if (!GlobatData.ChkGameGuide02Bit (GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_SHARD)) {
				int giveShard = 3;
				GlobatData.SetGameGuide02Bit (GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_SHARD);
				string gotMsg = Localization.Get ("Bar_Rumor_GotShard");
				gotMsg = gotMsg.Replace ("{value}", giveShard.ToString ());
				StartCoroutine (GlobatData.displayBottomMessageDialogDelay (gotMsg, 1.0f));
				GlobatData.addShard (giveShard);
				
			} else {
				int giveGold = 1;
				string gotMsg = Localization.Get ("Bar_Rumor_GotGold");
				gotMsg = gotMsg.Replace ("{value}", giveGold.ToString ());
				StartCoroutine (GlobatData.displayBottomMessageDialogDelay (gotMsg, 1.0f));
				GlobatData.addGold (giveGold);
			}
			
		} else if (rnd == 67) {
			if (!GlobatData.ChkGameGuide02Bit (GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_DIAMOND)) {
				int giveDiamond = 1;
				GlobatData.SetGameGuide02Bit (GlobatData.GameGuideList.OPTION_GUIDE_BAR_GIVE_DIAMOND);
				string gotMsg = Localization.Get ("Bar_Rumor_GotDiamond");
				gotMsg = gotMsg.Replace ("{value}", giveDiamond.ToString ());
				StartCoroutine (GlobatData.displayBottomMessageDialogDelay (gotMsg, 1.0f));
				GlobatData.addGem (giveDiamond);
				
			} else {
				int giveGold = 1;
				string gotMsg = Localization.Get ("Bar_Rumor_GotGold");
				gotMsg = gotMsg.Replace ("{value}", giveGold.ToString ());
				StartCoroutine (GlobatData.displayBottomMessageDialogDelay (gotMsg, 1.0f));
				GlobatData.addGold (giveGold);
			}
		} else if (rnd >= 66 && rnd <= 70) {
			int giveGold = 1;
			string gotMsg = Localization.Get ("Bar_Rumor_GotGold");
			gotMsg = gotMsg.Replace ("{value}", giveGold.ToString ());
			StartCoroutine (GlobatData.displayBottomMessageDialogDelay (gotMsg, 1.0f));
			GlobatData.addGold (giveGold);
		}
		playNPCSound ();
	}

	/// <summary>
	/// The price stays 100 until both the stage-info bit and the boss-info bit are set; after that
	/// it is 10. With both bits clear, the first tower whisper costs 100 and sets the stage bit.
	/// The label still reads 100 because the boss bit is unset. The second whisper also costs 100
	/// and sets the boss bit, and the label then drops to 10.
	/// </summary>
	private void updateETRumorCostLabel() {
		if( !GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_BOSS_INFO) ||
		    !GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_STAGE_INFO) ) {
						etRumorCost = 100;
				} else {
						etRumorCost = 10;
				}
				etRumorCostLabel.setTextContent (etRumorCost.ToString ());
		}

	/// <summary>
	/// Tower rumors go through fixed steps. The first delivers the current dungeon's stage text,
	/// the second names the floor boss, and only later whispers draw random messages.
	/// </summary>
	private void setBansheeRumorMessage(){
		int rnd = GlobatData.rndValue(1, 6);
		string npcName = "Bar_Rumor_BansheeNPC" + rnd.ToString ("D2");
		string nMsg = Localization.Get (npcName);
		label_npc_title.text = nMsg;

		// The current floor and stage come from the endless-tower store. The stage resolves to a
		// dungeon id, which selects both the dungeon text key and the boss.
		int floor = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		int stage = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);
		DungeonList.EndlessTowerDungeonID dungeonId = GlobatData.getDBEndlessTowerStageID (stage);
		DungeonList dungeon = DungeonList.getEndlessTowerDungeon (dungeonId);
		int ruMsgSeg = 0;
		if (!GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_STAGE_INFO)) {
			GlobatData.SetGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_STAGE_INFO);
			// The stage message key is the numeric dungeon id, zero-padded to three digits.
			string ruMsgId = "Bar_Rumor_BansheeDun" + ((int)dungeonId).ToString ("D3");
			string ruMsg = "[000000]" + Localization.Get (ruMsgId) + "[-]";
			label_rumor_message.text = ruMsg;
		}else if(!GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_BOSS_INFO)) {
			GlobatData.SetGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_BOSS_INFO);
			string ruMsg = "[000000]" + Localization.Get ("Bar_Rumor_BansheeMsg001") + "[-]";
			string stageName = Localization.Get(dungeon.subkeyName);
			// The boss is computed from dungeon, stage and floor, and its name is put into the
			// {boss_name} placeholder.
			Monster m = EndlessTower.getEndlessBoss (dungeonId, stage, floor);
			ruMsg = ruMsg.Replace ("{dungeon_name}", stageName);
			ruMsg = ruMsg.Replace ("{boss_name}", m.name);
			label_rumor_message.text = ruMsg;
		}else {

		// Each of the two diamond bits can pay out once. Each check runs only while its bit is
		// clear and also needs its own 1-in-50 roll. A paid diamond shows message 001.
		if (!GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_DIAMOND_01) && GlobatData.rndValue(1, 50) == 1) {
			GlobatData.SetGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_DIAMOND_01);
			ruMsgSeg = 1;
			int giveDiamond = 1;
			string gotMsg = Localization.Get ("Bar_Rumor_GotDiamond");
			gotMsg = gotMsg.Replace ("{value}", giveDiamond.ToString ());
			StartCoroutine (GlobatData.displayBottomMessageDialogDelay (gotMsg, 1.0f));
			GlobatData.addGem (giveDiamond);
		}else if (!GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_DIAMOND_02) && GlobatData.rndValue(1, 50) == 1) {
			GlobatData.SetGameGuide05Bit(GlobatData.GameGuideList.BANSHEE_DIAMOND_02);
			ruMsgSeg = 1;
			int giveDiamond = 1;
			string gotMsg = Localization.Get ("Bar_Rumor_GotDiamond");
			gotMsg = gotMsg.Replace ("{value}", giveDiamond.ToString ());
			StartCoroutine (GlobatData.displayBottomMessageDialogDelay (gotMsg, 1.0f));
			GlobatData.addGem (giveDiamond);
		}else if (GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK)) {
				ruMsgSeg = GlobatData.rndValue (2, 49);								
		} else {
				ruMsgSeg = GlobatData.rndValue (5, 49);
		}
				
		string ruMsgId = "Banshee_Rumor_Message" + ruMsgSeg.ToString ("D3");
		string ruMsg = "[000000]" + Localization.Get (ruMsgId) + "[-]";
		label_rumor_message.text = ruMsg;
		}
		// Recomputes the price here because the two info steps above may have just set the bits
		// that lower it.
		updateETRumorCostLabel ();
		rnd = GlobatData.rndValue(1, 4);
		// The banshee voice clip is picked independently of the NPC title number.
		lastNPCSound = "banshee_0" + rnd.ToString();
		playNPCSound();
	}

	/// <summary>
	/// Dispatches on the current mode. It is called once per paid whisper from
	/// displayWhisperDialog.
	/// </summary>
	public void setRumorMessage(){		
		if (GlobatData.gv().isFromEndlessTowerToBar) {
			setBansheeRumorMessage();
		} else {
			setRavenRumorMessage ();
		}
	}

	/// <summary>
	/// Shows a bartender title and voice (one shared index) and one of the lower-numbered rumor
	/// messages. Unlike the raven rumor, it adds no black markup and gives no reward.
	/// </summary>
	public void setBartenderMessage() {
		int rnd = GlobatData.rndValue(1, 4);
		lastNPCSound = "bartender_0" + rnd.ToString();
		string npcInfoId = "Bar_Info_NPC" + rnd.ToString ("D2");
		string npcMsg = Localization.Get (npcInfoId);
		label_npc_title.text = npcMsg;
		rnd = GlobatData.rndValue(1, 10);
		string ruMsgId = "Bar_Rumor_Message" + rnd.ToString ("D3");
		string ruMsg = Localization.Get (ruMsgId);
		label_rumor_message.text = ruMsg;
		playNPCSound();
	}

	public void playNPCSound() {
		audio_manager.playNPCSoundClip(lastNPCSound);
	}

	/// <summary>
	/// Besides restoring the music, leaving tower mode here clears isFromEndlessTowerToBar, which
	/// switches every mode check in this scene back to the tavern path.
	/// </summary>
	public void resumeStageSelectBGM(){
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			audio_manager.playBGM (audio_manager.BGMList.BGM_ENDLESS_TOWER);
			GlobatData.gv().isFromEndlessTowerToBar = false;
		} else {
			audio_manager.playBGM (audio_manager.BGMList.BGM_STAGE_SELECT);
		}
	}

	/// <summary>
	/// The entry point of the mission dialog. It picks the tavern or tower mission by mode, then
	/// branches on its progress. The on-going, fail, complete and not-yet-accepted states each fill
	/// the event window differently and wire their own follow-up callbacks.
	/// </summary>
	public void talkStart () {
		Mission m = GlobatData.getGlobalMission();
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			 m = GlobatData.getGlobalETMission();
		}

		// While a mission is running, the no button closes the window, and option 4 offers a paid
		// mission change through changeMission.
		if (m.progress == Mission.MissionProgress.MP_ON_GOING) {
			eventOptionBtn.OnChooseOption[] nextFunction = {closeMissionMessage};
			eventOptionBtn.OnChooseOption[] option1 = {changeMission};
			string npcMessage = Localization.Get(m.key_ongoing_message);
			
			// The target text is split on the full-width colon first, then on the ASCII colon when
			// that leaves fewer than two parts. Element 1 is the text after the colon.
			string[] missionTarget = Mission.getMissionTargetMessage().Split('：');
			if (missionTarget.Length < 2) {
				missionTarget = Mission.getMissionTargetMessage().Split(':');
			}
			
			// Tower missions fill monster type and floor range in red ([A00000]) markup. Tavern
			// missions insert the split target text instead.
			if (GlobatData.gv ().isFromEndlessTowerToBar) {
				string monType = Localization.Get(Mission.getMonTypeName(m.monType));
				npcMessage = npcMessage.Replace("{target}", "[A00000]" + monType + "[-]");
				npcMessage = npcMessage.Replace("{minfloor}", "[A00000]" + m.minFloor + "[-]");
				npcMessage = npcMessage.Replace("{maxfloor}", "[A00000]" + m.maxFloor + "[-]");
				Debug.Log("m.minFloor = " + m.minFloor + " m.maxFloor = " + m.maxFloor);
			}else {
				npcMessage = npcMessage.Replace("{target}", missionTarget[1]);
			}
			
			
			string titleStr = Localization.Get ("ShopItem_Quest");
			
			if (GlobatData.gv ().isFromEndlessTowerToBar) {
				titleStr = Localization.Get ("ShopItem_EndlessMission");
			}
			
			setEventWindow (Localization.Get ("evact_challenge"), 
			                titleStr,
			                true, 
			                npcMessage, 
			                false, 
			                null, 
			                true, 
			                nextFunction, 
			                false, 
			                null, 
			                null, 
			                false, 
			                null, 
			                null,
			                false, 
			                null, 
			                null,
			                true, 
			                null, 
			                option1, 
			                false
			                );
		} else if (m.progress == Mission.MissionProgress.MP_FAIL) {
			// A failed mission shows the fail text and hides the fail badges. Its next-page button
			// goes through nextFailMission back to talkStart, which reads the mission state again.
			eventOptionBtn.OnChooseOption[] nextFunction = {nextFailMission};
			string npcMessage = Localization.Get ("ETmission_fail_mission");
			label_endlessMisionFail.SetActive (false);
			GlobatData.hideDSToETBarLabel();	

			if (GlobatData.gv ().isFromEndlessTowerToBar) {
				string monType = Localization.Get(Mission.getMonTypeName(m.monType));
				npcMessage = npcMessage.Replace("{target}", "[A00000]" + monType + "[-]");
			}
			
			string titleStr = Localization.Get ("ShopItem_Quest");
			if (GlobatData.gv ().isFromEndlessTowerToBar) {
				titleStr = Localization.Get ("ShopItem_EndlessMission");		
			}
			
			setEventWindow (Localization.Get ("evact_challenge"), 
			                titleStr,
			                true, 
			                npcMessage, 
			                false, 
			                null, 
			                true, 
			                nextFunction, 
			                false, 
			                null, 
			                null, 
			                false, 
			                null, 
			                null,
			                false, 
			                null, 
			                null,
			                false, 
			                null, 
			                null, 
			                true
			                );
			// The tower mission is cleared only after the window text has been built from m.
			GlobatData.clearGlobalETMission();
		} else if (m.progress == Mission.MissionProgress.MP_COMPLETE) {
			// A completed mission shows its completion text. The next-page button then runs
			// completeMission, which pays out.
			eventOptionBtn.OnChooseOption[] nextFunction = {completeMission};
			
			string titleStr = Localization.Get ("ShopItem_Quest");
			if (GlobatData.gv ().isFromEndlessTowerToBar) {
				titleStr = Localization.Get ("ShopItem_EndlessMission");		
			}
			
			setEventWindow (Localization.Get ("evact_challenge"), 
			                titleStr,
			                true, 
			                Localization.Get (m.key_complete_message), 
			                false, 
			                null, 
			                true, 
			                nextFunction, 
			                false, 
			                null, 
			                null, 
			                false, 
			                null, 
			                null,
			                false, 
			                null, 
			                null,
			                false, 
			                null, 
			                null, 
			                true
			                );
		} else {
			
			// Not yet accepted: option 1 opens the accept confirmation, and option 4 changes the
			// mission for a gem.
			eventOptionBtn.OnChooseOption[] option1 = {receiveMission};
			eventOptionBtn.OnChooseOption[] option2 = {changeMission};
			
			string npcMessage = Localization.Get (m.key_start_message);
			
			if (GlobatData.gv ().isFromEndlessTowerToBar) {
				string monType = Localization.Get(Mission.getMonTypeName(m.monType));
				npcMessage = npcMessage.Replace("{mon_name}", "[A00000]" + monType + "[-]");
				npcMessage = npcMessage.Replace("{minfloor}", "[A00000]" + m.minFloor + "[-]");
				npcMessage = npcMessage.Replace("{maxfloor}", "[A00000]" + m.maxFloor + "[-]");
			}else {
				// A tower mission has no location or target monster; only the tavern's has them.
				string monName = Localization.Get(DungeonList.getDungeon(m.location).subkeyName);
				string petName = Monster.getMonsterByID(m.targetMonster, true).name;
				npcMessage = npcMessage.Replace("{location}",  "[A00000]" + monName + "[-]");
				npcMessage = npcMessage.Replace("{mon_name}",  "[A00000]" + petName + "[-]");
			}
			
			
			string titleStr = Localization.Get ("ShopItem_Quest");
			if (GlobatData.gv ().isFromEndlessTowerToBar) {
				titleStr = Localization.Get ("ShopItem_EndlessMission");
			}
			
			
			setEventWindow (Localization.Get ("evact_challenge"), 
			                titleStr,
			                true, 
			                npcMessage, 
			                false, 
			                null, 
			                true, 
			                option1, 
			                false, 
			                null, 
			                null,
			                false, 
			                null,
			                null,
			                false, 
			                null,
			                null,
			                true, 
			                null, 
			                option2, true);
		}
	}

	/// <summary>
	/// Builds the yes/no confirmation for accepting a mission. Yes goes to startMission, no closes
	/// the window.
	/// </summary>
	private void receiveMission() {
		Mission m = GlobatData.getGlobalMission();
		// Taken from the tavern mission before any tower override. The value is the mission level
		// cast to int, and it is used only for the tavern {gold} text.
		int gold = (int)(m.level);
		string npcMessage = Localization.Get ("mission_receive_confirm");		

		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			m = GlobatData.getGlobalETMission();
			string monType = Localization.Get(Mission.getMonTypeName(m.monType));
			npcMessage = Localization.Get ("ETmission_receive_confirm");
			npcMessage = npcMessage.Replace ("{missionname}", Localization.Get (m.key_name));
			npcMessage = npcMessage.Replace ("{mon_name}", Localization.Get (monType));
			npcMessage = npcMessage.Replace ("{target}", Mission.getETMissionTargetMessage());
			// The difficulty label appears only for tavern missions, showing the level name in the
			// level's colour. setEventWindow hides it first, then this line's branch has already
			// set it, so the later SetActive(false) inside setEventWindow wins.
			label_mission_difficult.gameObject.SetActive (false);
		} else {
			npcMessage = npcMessage.Replace ("{missionname}", Localization.Get (m.key_name));
			npcMessage = npcMessage.Replace ("{target}", Mission.getMissionTargetMessage());
			npcMessage = npcMessage.Replace ("{gold}", gold.ToString());
			label_mission_difficult.text = "(" + Localization.Get (m.level.ToString ()) + ")";
			label_mission_difficult.color = Mission.getMissionLevelColor (m.level);
			label_mission_difficult.gameObject.SetActive (true);
		}
		
		eventOptionBtn.OnChooseOption[] yesFunction = {startMission};
		eventOptionBtn.OnChooseOption[] noFunction = {closeMissionMessage};
		
		string titleStr = Localization.Get ("ShopItem_Quest");;
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			titleStr = Localization.Get ("ShopItem_EndlessMission");	
		}
		
		
		setEventWindow (Localization.Get ("evact_challenge"), 
		                titleStr,
		                true, 
		                npcMessage, 
		                false, 
		                null, 
		                false, 
		                null, 
		                true, 
		                Localization.Get ("OPTION_YES"),
		                yesFunction,
		                true, 
		                Localization.Get ("OPTION_NO"), 
		                noFunction, 
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null, 
		                false
		                );
	}

	/// <summary>
	/// Moves the mission for the current mode to on-going, then shows a start message whose
	/// next-page button only closes the window.
	/// </summary>
	private void startMission() {
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			GlobatData.changeGlobalETMissionProgress(Mission.MissionProgress.MP_ON_GOING);
		} else {
			GlobatData.changeGlobalMissionProgress(Mission.MissionProgress.MP_ON_GOING);			
		}	
		
		eventOptionBtn.OnChooseOption[] nextFunction = {closeMissionMessage};
		
		string npcMessage = Localization.Get ("mission_start_message");
		
		string titleStr = Localization.Get ("ShopItem_Quest");
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			npcMessage = Localization.Get ("ETmission_start_message");
			titleStr = Localization.Get ("ShopItem_EndlessMission");
		}
		
		setEventWindow (Localization.Get ("evact_challenge"), 
		                titleStr,
		                true, 
		                npcMessage, 
		                false, 
		                null, 
		                true, 
		                nextFunction, 
		                false, 
		                null, 
		                null, 
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null, 
		                false
		                );
	}

	/// <summary>
	/// Shows a "next mission" page whose button calls talkStart again, so the dialog picks up
	/// whatever mission state now exists.
	/// </summary>
	private void nextMission() {
		eventOptionBtn.OnChooseOption[] nextFunction = {talkStart};
		
		
		string actionStr = Localization.Get ("mission_next_mission");
		string titleStr = Localization.Get ("ShopItem_Quest");
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			actionStr = Localization.Get ("ETmission_next_mission");
			titleStr = Localization.Get ("ShopItem_EndlessMission");
		}
		setEventWindow (Localization.Get ("evact_challenge"), 
		                titleStr,
		                true,  actionStr, 
		                false, 
		                null, 
		                true, 
		                nextFunction, 
		                false, 
		                null, 
		                null, 
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null, 
		                true
		                );
	}

	/// <summary>
	/// Same as nextMission, but in tower mode the text is the one used after a failure.
	/// </summary>
	private void nextFailMission() {
		eventOptionBtn.OnChooseOption[] nextFunction = {talkStart};
		
		
		string actionStr = Localization.Get ("mission_next_mission");
		string titleStr = Localization.Get ("ShopItem_Quest");
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			actionStr = Localization.Get ("ETmission_nextfail_mission");
			titleStr = Localization.Get ("ShopItem_EndlessMission");
		}
		setEventWindow (Localization.Get ("evact_challenge"), 
		                titleStr,
		                true,  actionStr, 
		                false, 
		                null, 
		                true, 
		                nextFunction, 
		                false, 
		                null, 
		                null, 
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null, 
		                true
		                );
	}

	/// <summary>
	/// Pays out a completed mission. In the tower it clears the mission and spawns a lucky-chest
	/// panel, whose destruction calls nextMission, and returns early. That path shows no reward
	/// window and adds no leaderboard record.
	/// </summary>
	private void completeMission() {
		eventOptionBtn.OnChooseOption[] nextFunction = {nextMission};
		
		
		string npcMessage = Localization.Get ("mission_reward_message");
		Mission m = GlobatData.getGlobalMission();
		string titleStr = Localization.Get ("ShopItem_Quest");
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			titleStr = Localization.Get ("ShopItem_EndlessMission");
			label_endlessMisionComplete.SetActive (false);
			label_endlessMisionFail.SetActive (false);	
			GlobatData.hideDSToETBarLabel();		

			GlobatData.clearGlobalETMission();

			// The chest prefab is loaded by path and added under gRoot. The panel's destroy
			// callback is where the dialog chain resumes.
			UnityEngine.Object res = UnityEngine.Resources.Load ("Prefabs/Panel_ETmission_chest");

			GameObject obj = (NGUITools.AddChild (gRoot, (GameObject)res));
			chestPanel tmpPanel = obj.GetComponent<chestPanel>();				
			tmpPanel.onDestoryPanel = new chestPanel.onDestoryDelegate (nextMission);			
			tmpPanel.chestID = Chest.chestType.chestType_LuckyChest;

			return;
				
			
		} else {
			// The tavern reward is the mission level cast to int. It is shown in red and added as
			// gold before the mission is cleared, because m is read from the stored mission.
			int gold = (int)(m.level);
			npcMessage = npcMessage.Replace ("{gold}",  "[A00000]" + gold.ToString() + "[-]");
			GlobatData.addGold ((int)(m.level));
			GlobatData.hideDSToBarBtn ();	
			GlobatData.clearGlobalMission ();
			label_misionComplete.SetActive (false);		
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
		}
		// Only tavern completions reach this point, each adding 1 to the mission-finish
		// leaderboard.
		GlobatData.addLeaderboardRecord (GameCenter.LeaderboardID.LID_MISSION_FINISH, 1);
		setEventWindow (Localization.Get ("evact_challenge"), 
		                titleStr,
		                true,  npcMessage, 
		                false, 
		                null, 
		                true, 
		                nextFunction, 
		                false, 
		                null, 
		                null, 
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null,
		                false, 
		                null, 
		                null, 
		                true
		                );
	}
	
	/// <summary>
	/// Fades the event window out by reversing its alpha tween.
	/// </summary>
	private void closeMissionMessage() {
		eventWindow.GetComponent<TweenAlpha> ().PlayReverse ();
	}
	
	/// <summary>
	/// Costs one gem. getGem is compared against 1u, and with none the method shows purchase prompt
	/// 0 and returns unchanged. Otherwise it spends the gem, clears the mission for the current
	/// mode, and goes to nextMission so that talkStart loads a new one.
	/// </summary>
	private void changeMission() {
		if (GlobatData.getGem () < 1u) {
			GlobatData.displayIAPAskMessageDialog(0);
			return;
		}
		GlobatData.addGem (-1);
		if (GlobatData.gv ().isFromEndlessTowerToBar) {
			GlobatData.clearGlobalETMission();
		} else {
			GlobatData.clearGlobalMission();			
		}
		nextMission ();
	}
	
	
	
	/// <summary>
	/// Fills the one shared event window for every dialog step. Each button's callback list is
	/// cleared and refilled only when that button is shown; a hidden button keeps its old list. The
	/// callback arrays for shown buttons must be non-null because they are enumerated.
	/// </summary>
	private void setEventWindow(string actionText,string titleText, bool bDisplayTitle,
	                            string messageText, 
	                            bool bYesDisplay, eventOptionBtn.OnChooseOption[] cbYes, 
	                            bool bNoDisplay, eventOptionBtn.OnChooseOption[] cbNo,
	                            bool bOpt1Display, string opt1Name, eventOptionBtn.OnChooseOption[] cbOpt1,
	                            bool bOpt2Display, string opt2Name, eventOptionBtn.OnChooseOption[] cbOpt2,
	                            bool bOpt3Display, string opt3Name, eventOptionBtn.OnChooseOption[] cbOpt3,
	                            bool bOpt4Display, string opt4Name, eventOptionBtn.OnChooseOption[] cbOpt4,
	                            bool nextPage
	                            ) {
		// Hides the difficulty label on every call, so a caller that wants it shown must set it
		// after this returns.
		label_mission_difficult.gameObject.SetActive (false);
		
		eventWindow.eventTitle.SetActive(bDisplayTitle);
		if (bDisplayTitle) {
			eventWindow.label_action.text = actionText;
			eventWindow.label_title.setTextContent(titleText);
		}
		
		typewriterEffectForEvent typerWriter = eventWindow.label_message.GetComponent<typewriterEffectForEvent>();
		if (typerWriter != null) {
			// Removes any typewriter effect still attached to the message label before the new
			// text is set.
			typerWriter.removeSelf();
		} 
		eventWindow.label_message.text = "[000000]" + messageText + "[-]";

		eventWindow.btn_yes.gameObject.SetActive(bYesDisplay);
		if (bYesDisplay){
			eventWindow.btn_yes.clearCBFunction();
			foreach (eventOptionBtn.OnChooseOption cb in cbYes) {
				eventWindow.btn_yes.cbFunctionList.Add(cb);
			}
		}		
		eventWindow.btn_no.gameObject.SetActive(bNoDisplay);
		if (bNoDisplay){
			eventWindow.btn_no.clearCBFunction();
			foreach (eventOptionBtn.OnChooseOption cb in cbNo) {
				eventWindow.btn_no.cbFunctionList.Add(cb);
			}
			UIButton uiBtn = eventWindow.btn_no.GetComponent<UIButton>();
			// nextPage chooses which of two sprite sets the no button uses (exit or next page).
			// The callbacks are unaffected.
			if (!nextPage) {
				uiBtn.normalSprite = "訊息按鍵_離開1";
				uiBtn.hoverSprite = "訊息按鍵_離開1";
				uiBtn.pressedSprite = "訊息按鍵_離開2";
				uiBtn.disabledSprite = "訊息按鍵_離開1";	
			}else {
				uiBtn.normalSprite = "訊息按鍵_下一頁1";
				uiBtn.hoverSprite = "訊息按鍵_下一頁1";
				uiBtn.pressedSprite = "訊息按鍵_下一頁2";
				uiBtn.disabledSprite = "訊息按鍵_下一頁1";	
			}
		}
		
		eventWindow.btn_option01.gameObject.SetActive(bOpt1Display);
		if (bOpt1Display){
			eventWindow.btn_option01.clearCBFunction();
			eventWindow.btn_option01.setBtnName(opt1Name);
			foreach (eventOptionBtn.OnChooseOption cb in cbOpt1) {
				eventWindow.btn_option01.cbFunctionList.Add(cb);
			}
		}
		
		eventWindow.btn_option02.gameObject.SetActive (bOpt2Display);
		if (bOpt2Display) {
			eventWindow.btn_option02.clearCBFunction ();
			eventWindow.btn_option02.setBtnName (opt2Name);
			foreach (eventOptionBtn.OnChooseOption cb in cbOpt2) {
				eventWindow.btn_option02.cbFunctionList.Add (cb);
			}
		}
		
		eventWindow.btn_option03.gameObject.SetActive (bOpt3Display);
		if (bOpt3Display) {
			eventWindow.btn_option03.clearCBFunction ();
			eventWindow.btn_option03.setBtnName (opt3Name);
			foreach (eventOptionBtn.OnChooseOption cb in cbOpt3) {
				eventWindow.btn_option03.cbFunctionList.Add (cb);
			}
		}
		
		eventWindow.btn_option04.gameObject.SetActive (bOpt4Display);
		if (bOpt4Display) {
			eventWindow.btn_option04.clearCBFunction ();
			foreach (eventOptionBtn.OnChooseOption cb in cbOpt4) {
				eventWindow.btn_option04.cbFunctionList.Add (cb);
			}
		}
		
		// Re-lays out the buttons after their visibility has changed.
		eventWindow.reorderBtn ();
		
		// Resets the message tween before playing it, so the fade runs from the start on every
		// step rather than only the first time.
		eventMessageTween.ResetToBeginning ();
		eventMessageTween.PlayForward ();
		
		eventWindow.GetComponent<TweenAlpha> ().PlayForward ();


		// Every window also plays a random voice, banshee in tower mode and bartender otherwise,
		// overwriting the last NPC clip.
		int rnd = GlobatData.rndValue(1, 4);
		if (GlobatData.gv().isFromEndlessTowerToBar) {
			lastNPCSound = "banshee_0" + rnd.ToString();
		}else {
			lastNPCSound = "bartender_0" + rnd.ToString();
		}

		playNPCSound();
	}	
	
}
