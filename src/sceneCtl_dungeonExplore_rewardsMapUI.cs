/*
 * Handles the outcomes of dungeon exploration events and keeps the exploration screen in step with
 * them. Results are written into the adventure state returned by GlobatData.gv(), and the matching
 * widgets, sounds and particles are updated alongside. Cocoon results can lead to combat, an HP
 * loss shown with blood sprites, or a new still buffer. Buffer events go through
 * getBufferIDByEvent and then event_FreeBuffer, and the chest, seal and map shard events open
 * their own panels. Several handlers read the scene's lastEvent, so it must hold the current event
 * when they run; the chest and seal handlers set it back to null.
 */
using UnityEngine;
using System;
using RuneGameList = Rune.RuneGameList;

public partial class sceneCtl_dungeonExplore : MonoBehaviour {


	/// <summary>
	/// Branches on the cocoonResult field, not on eventData, which is not read. 4 or 5 starts
	/// combat, 6 costs HP, 7 to 9 sets a still buffer, and any other value does nothing.
	/// </summary>
	private void event_CocoonResult (EventList.EventData eventData) {

		// Combat takes over the flow, so the method returns at once and none of the HP or buffer
		// effects below run.
		if (cocoonResult == 4 || cocoonResult == 5) {//combat
			enterCocoonCombat ();
			return;
		}
		
		if (cocoonResult == 6) {
			// cocoonValue is a positive amount that is negated into an HP change. For example, 30
			// becomes -30, which setPlayerHPChange adds to adventure_HP.
			int totalLost = cocoonValue;
			totalLost *= -1;
			
			setPlayerHPChange (totalLost);
			
			// Random number of blood splats drawn over the HP bar for this hit.
			int howmany = GlobatData.rndValue (1, 3);
			
			for (int i = 0; i < howmany; i++) {
				
				// X falls within half the bar width on either side of its centre, and Y runs from
				// 0 up to twice the bar height. Both are later used as local coordinates under the
				// bar.
				float randomX = GlobatData.rndValue (playerHPBar.width / 2 * -1, playerHPBar.width / 2);
				float randomY = GlobatData.rndValue (0, playerHPBar.height * 2);
				
				string spriteName =	"Screen_Combat/Sprite_blood";
						
				GameObject s = (GameObject)Resources.Load (spriteName);
				// The spawn position is given in world space, but it is replaced after parenting.
				// The z value and the rotation are taken from monsterImage.
				GameObject newSprite = (GameObject)Instantiate (s, new Vector3(randomX, randomY, monsterImage.transform.position.z), monsterImage.transform.rotation);
				newSprite.transform.parent = playerHPBar.transform;
				// Reapplies the same random offsets as a local position, so the splat sits
				// relative to playerHPBar and not to the world origin.
				newSprite.transform.localPosition = new Vector3(randomX, randomY, monsterImage.transform.position.z);
			}
					
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_trap_hpdamage);
		}
		else if (cocoonResult >= 7 && cocoonResult <= 9) {
						
			// The event buffer is cleared and the still buffer is set to NONE before the debuff is
			// stored. The still buffer therefore ends up holding only gRandomResultEventDebuffID.
			GlobatData.gv().adventureEventBuffer = RuneGameList.RUNE_GEM_NONE;
			GlobatData.gv().adventureStillBuffer = RuneGameList.RUNE_GEM_NONE;
			GlobatData.gv().adventureStillBuffer = gRandomResultEventDebuffID;
						
			// Does the same icon, particle, sound and tween steps as event_FreeBuffer, and also
			// clears adventureEventBuffer, which event_FreeBuffer leaves unchanged.
			Transform icon = stillBufferBtn.transform.FindChild("Texture_Icon");
			string imageName = GlobatData.getRuneImage(gRandomResultEventDebuffID);
						
			Debug.Log ("event_FreeBuffer: " + gRandomResultEventDebuffID + " image: " + imageName);
			icon.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load(imageName, typeof(Texture2D));
						
			stillBufferParticle.Emit (3);
						
			// Buff-group runes play the "still buffer added" UI sound, and every other rune plays
			// the ability-down debuff sound.
			if (Rune.runeIsBufferGroup (gRandomResultEventDebuffID))
				audio_manager.playUISoundClip (audio_manager.SoundList.explore_stillBufferAdd);
			else
				audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.deBuff_abilityDown);
			
			// The tween is rewound before it is played, so the fade replays from its start even if
			// an earlier run finished or is still playing.
			stillBufferBtn.GetComponent<TweenAlpha>().ResetToBeginning();
			stillBufferBtn.GetComponent<TweenAlpha> ().PlayForward();
			// Sets the button's normal tint to white once it holds a buffer.
			stillBufferBtn.GetComponent<UIButton> ().defaultColor = Color.white;
						
		}
			
	}
	
		
	/// <summary>
	/// Adds the amount in Parameter01 to the pool chosen by the event ID and plays a matching
	/// sound. int.Parse throws if the text is not an integer. In the default unchecked context, a
	/// negative amount wraps when cast to uint, so adding it lowers the total.
	/// </summary>
	private void event_FewResource (EventList.EventData eventData) {
		
		int getValue = int.Parse (eventData.Parameter01);
		
		Debug.Log ("event_FewResource P1 = " + eventData.Parameter01);
		
		// Event IDs not listed here, including the generic EVENT_FEW_RESOURCE, match no case and
		// change nothing after the parse.
		switch (eventData.eventID) {
			
		case EventList.EventID.EVENT_FEW_RESOURCE_COIN:
		// The diviner coin event shares the gold path and the purchase sound with the coin
		// resource event.
		case EventList.EventID.EVENT_DIVINER_COIN:
			audio_manager.playUISoundClip (audio_manager.SoundList.UI_btn_buy_rune);
								
			GlobatData.gv().adventure_Gold += (uint)getValue;					
			break;
			
		case EventList.EventID.EVENT_FEW_RESOURCE_RED:
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_crystallized);
								
			GlobatData.gv().adventure_Crystal_Red += (uint)getValue;
			break;
		
		case EventList.EventID.EVENT_FEW_RESOURCE_GREEN:
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_crystallized);
								
			GlobatData.gv().adventure_Crystal_Green += (uint)getValue;
			break;
		
		case EventList.EventID.EVENT_FEW_RESOURCE_BLUE:
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_crystallized);
								
			GlobatData.gv().adventure_Crystal_Blue += (uint)getValue;
			break;
		
		case EventList.EventID.EVENT_FEW_RESOURCE_PURPLE:
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_crystallized);
								
			GlobatData.gv().adventure_Crystal_Purple += (uint)getValue;
			break;
			
		case EventList.EventID.EVENT_FEW_RESOURCE_WHITE:
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_crystallized);
								
			GlobatData.gv().adventure_Crystal_White += (uint)getValue;
			break;
			
		case EventList.EventID.EVENT_FEW_RESOURCE_YELLOW:
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_crystallized);
								
			GlobatData.gv().adventure_Crystal_Yellow += (uint)getValue;
			break;
		// Shards use the shard purchase sound instead of the crystal hit sound used by the crystal
		// cases.
		case EventList.EventID.EVENT_DIVINER_SHARD:
					audio_manager.playUISoundClip (audio_manager.SoundList.UI_buy_shard);
			GlobatData.gv().adventure_Shard += (uint)getValue;
					break;
				}
	}
		
		
	/// <summary>
	/// Maps the event to the rune to store as the still buffer. If nothing matches, it returns
	/// RUNES_GG_GREEN. The case is chosen by eventData.eventID, but several cases read their rune
	/// names from lastEvent, so lastEvent must refer to the same event. It returns RUNE_GEM_NONE
	/// only for a wrong answer in the EVENT_QUESTION_001 group.
	/// </summary>
	private RuneGameList getBufferIDByEvent (EventList.EventData eventData) {
		RuneGameList outputRuneList = RuneGameList.RUNES_GG_GREEN;
		
		EventList.EventID currentEventID = eventData.eventID;
		
		Debug.Log ("getBufferIDByEvent eID = " + currentEventID);
		Debug.Log ("getBufferIDByEvent Parameter02 = " + eventData.Parameter02);
		Debug.Log ("getBufferIDByEvent Parameter03 = " + eventData.Parameter03);
				
		// Folds ranges of question event IDs into one case each. For example, ID 190 is handled as
		// EVENT_QUESTION_001 and ID 220 as EVENT_ET_QUESTION_001. The bounds are half-open, so 212
		// and 244 are not folded.
		if ((int)currentEventID >= 183 && (int)currentEventID < 212)
			currentEventID = EventList.EventID.EVENT_QUESTION_001;
		if ((int)currentEventID >= 213 && (int)currentEventID < 244)
			currentEventID = EventList.EventID.EVENT_ET_QUESTION_001;
				
		switch (currentEventID) {
				
		case EventList.EventID.EVENT_FREE_BUFFER_01:
			outputRuneList = RuneGameList.RUNES_GG_GREEN;
			break;
				
		case EventList.EventID.EVENT_QUESTION_001:
				
			// A wrong answer here gives no buffer, unlike EVENT_ET_QUESTION_001, which gives a
			// debuff instead.
			if (! mAnswerIsCorrect) return RuneGameList.RUNE_GEM_NONE;
					
			outputRuneList = RuneGameList.RUNES_INCREASE_LV;
			// Side effect on a correct answer only: sets the bless flag along with returning the
			// level-up rune.
			GlobatData.gv().gStillBuffer_runeS_Bless = 1;
			break;
					
		// Each EVENT_ALTAR_* case maps to its colour's buff, and each EVENT_ALTARC_* case below
		// maps to the debuff of the same colour.
		case EventList.EventID.EVENT_ALTAR_GREEN:
			outputRuneList = RuneGameList.RUNES_BUFFER_GREEN_HP;
			break;
				
		case EventList.EventID.EVENT_ALTAR_WHITE:
			outputRuneList = RuneGameList.RUNES_BUFFER_WHITE_ARMOR;
			break;
					
		case EventList.EventID.EVENT_ALTAR_RED:
			outputRuneList = RuneGameList.RUNES_BUFFER_RED_ATTACK;
			break;
				
		case EventList.EventID.EVENT_ALTAR_BLUE:
			outputRuneList = RuneGameList.RUNES_BUFFER_BLUE_MAGIC;
			break;
					
		case EventList.EventID.EVENT_ALTAR_YELLOW:
			outputRuneList = RuneGameList.RUNES_BUFFER_YELLOW_RICH;
			break;
		
		case EventList.EventID.EVENT_ALTAR_PRUPLE:
			outputRuneList = RuneGameList.RUNES_BUFFER_PURPLE_CURSE;
			break;
				
		case EventList.EventID.EVENT_ALTARC_GREEN:
			outputRuneList = RuneGameList.RUNES_DEBUFFER_GREEN_HP;
			break;
					
		case EventList.EventID.EVENT_ALTARC_WHITE:
			outputRuneList = RuneGameList.RUNES_DEBUFFER_WHITE_ARMOR;
			break;
					
		case EventList.EventID.EVENT_ALTARC_RED:
			outputRuneList = RuneGameList.RUNES_DEBUFFER_RED_ATTACK;
			break;
					
		case EventList.EventID.EVENT_ALTARC_BLUE:
			outputRuneList = RuneGameList.RUNES_DEBUFFER_BLUE_MAGIC;
			break;
					
		case EventList.EventID.EVENT_ALTARC_YELLOW:
			outputRuneList = RuneGameList.RUNES_DEBUFFER_YELLOW_RICH;
			break;
				
		case EventList.EventID.EVENT_ALTARC_PURPLE:
			outputRuneList = RuneGameList.RUNES_DEBUFFER_PURPLE_CURSE;
			break;
				
		case EventList.EventID.EVENT_NPC_SELLER_004:
		case EventList.EventID.EVENT_FREE_BUFFER_GOLEM:
				
		case EventList.EventID.EVENT_FREE_CURSE_01:
		case EventList.EventID.EVENT_FREE_CURSE_02:
			
		case EventList.EventID.EVENT_SAND_TRAP:
		case EventList.EventID.EVENT_FORZEN_TRAP:
					
			// The rune name comes from lastEvent.Parameter02. Enum.Parse accepts a member name or
			// a numeric string and throws if the text matches neither.
			outputRuneList = (RuneGameList)Enum.Parse (typeof(RuneGameList), lastEvent.Parameter02);
			break;

		case EventList.EventID.EVENT_WEIRD_GREED_SHRINE:
			
			// A shrine result of 1 takes the rune from Parameter02, and any other result takes it
			// from Parameter03.
			if (gWeirdShrineResult == 1)
				outputRuneList = (RuneGameList)Enum.Parse (typeof(RuneGameList), lastEvent.Parameter02);
			else
				outputRuneList = (RuneGameList)Enum.Parse (typeof(RuneGameList), lastEvent.Parameter03);
			break;
				
		case EventList.EventID.EVENT_ET_SELECT_004_CAULDRON2:
					
			// A monster select result of 1 takes the rune from Parameter01, and any other value
			// takes it from Parameter02.
			if (gMonsterSelectResult == 1)
				outputRuneList = (RuneGameList)Enum.Parse (typeof(RuneGameList), lastEvent.Parameter01);
			else
				outputRuneList = (RuneGameList)Enum.Parse (typeof(RuneGameList), lastEvent.Parameter02);
			break;
				
				
		case EventList.EventID.EVENT_FREE_BUFFER_LIZARD:
			outputRuneList = RuneGameList.RUNES_BUFFER_LIZARD;
			break;
				
		case EventList.EventID.EVENT_ET_QUESTION_001:
			Debug.Log ("lastEvent.Parameter02 = " + lastEvent.Parameter02);
			
			// A correct answer takes the rune named in Parameter02, and a wrong one gives the
			// lesser disease debuff.
			if (mAnswerIsCorrect) 
			{
				outputRuneList = (RuneGameList)Enum.Parse (typeof(RuneGameList), lastEvent.Parameter02);
			} 
			else
			{
				outputRuneList = RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE;
			}
			break;
		
		case EventList.EventID.EVENT_MEMORY_SEEKER_FIXED_DEBUF:
			outputRuneList = RuneGameList.RUNE_DEBUFFER_DIR_DISPLACEMENT;
			break;
			
		// Any event without a case of its own, including unfolded IDs, gives the green rune.
		default:
			outputRuneList = RuneGameList.RUNES_GG_GREEN;
			break;
		}
				
		return outputRuneList;
				
	}
		
	/// <summary>
	/// Replaces the event window with the seal panel, which is added under root, then stores the
	/// current progress and clears the boss flag.
	/// </summary>
	private void event_AncientSeal ()
	{
		fadeOutEventWindow ();
				
		GameObject obj = (GameObject)Resources.Load("Prefabs/Panel_SealEvent");
		NGUITools.AddChild(this.root.gameObject,obj);
				
		// From here on, lastEvent is null, so handlers that read its parameters would fail until a
		// new event is assigned.
		lastEvent = null;
				
		GlobatData.gv().explorePercent = currentPercent;
		GlobatData.gv().isBossFight = false;
	}
		
	/// <summary>
	/// The rune passed here is only a placeholder, because a non-null eventData makes
	/// event_FreeBuffer ignore it.
	/// </summary>
	private void event_FreeBuffer (EventList.EventData eventData)
	{
		event_FreeBuffer(RuneGameList.RUNE_GEM_NONE, eventData, true);
	}
	        
	/// <summary>
	/// The potion path has no event data, so the given rune is stored directly and the full effects
	/// are played.
	/// </summary>
	public void event_PotionBuffer (Rune.RuneGameList bID)
    {
		event_FreeBuffer(bID, null, true);
	}
		
	/// <summary>
	/// Picks the rune from the event when eventData is given, and otherwise uses bID. It then
	/// stores the rune as the single still buffer, replacing any earlier one, and refreshes the
	/// buffer button.
	/// </summary>
	private void event_FreeBuffer (RuneGameList bID, EventList.EventData eventData, bool addedEffect)
	{
		RuneGameList getRuneList;
				
		if (eventData != null) {
						
			getRuneList = getBufferIDByEvent (eventData);
					
		} else {
						
			getRuneList = bID;

		}
				
		// A zero-valued result, such as the one a wrong question answer may produce, leaves both
		// the stored buffer and the UI unchanged.
		if(getRuneList == 0){
						
			return;
					
		}
				
		GlobatData.gv().adventureStillBuffer = getRuneList;
				
		Transform icon = stillBufferBtn.transform.FindChild ("Texture_Icon");
		string imageStr = GlobatData.getRuneImage (getRuneList);

		Debug.Log ("event_FreeBuffer: " + getRuneList + " image: " + imageStr);
		// The icon texture is loaded from the path that getRuneImage returns for this rune.
		icon.GetComponent<UITexture> ().mainTexture = (Texture2D)Resources.Load (imageStr, typeof(Texture2D));
		
		// addedEffect controls only the particles and the sound. The tween and colour reset below
		// run in both cases.
		if (addedEffect) {

			stillBufferParticle.Emit (3);
			
			
			if (Rune.runeIsBufferGroup (getRuneList))
				audio_manager.playUISoundClip (audio_manager.SoundList.explore_stillBufferAdd);
			else
			    audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.deBuff_abilityDown);
			
		}
				
		stillBufferBtn.GetComponent<TweenAlpha> ().ResetToBeginning ();
		stillBufferBtn.GetComponent<TweenAlpha> ().PlayForward ();
		stillBufferBtn.GetComponent<UIButton> ().defaultColor = Color.white;

	}
		
	/// <summary>
	/// Opens the chest panel for the chest type named in lastEvent.Parameter01. The panel's destroy
	/// callback is closeEventDisplay, so the event closes when the panel goes away.
	/// </summary>
	private void event_TreasureChest ()
	{
		string uiPath = "Prefabs/Panel_chest";
		GameObject chestObj = (GameObject)Resources.Load (uiPath);
		GameObject newObj = NGUITools.AddChild (root.gameObject, chestObj);
				
		chestPanel panel = newObj.GetComponent<chestPanel> ();
		Chest.chestType outputType;
				
		// Must run before lastEvent is cleared a few lines below. Enum.Parse throws if the text is
		// not a Chest.chestType member name or number.
		outputType = (Chest.chestType)Enum.Parse (typeof(Chest.chestType), lastEvent.Parameter01);
		panel.onDestoryPanel = this.closeEventDisplay;
		panel.chestID = outputType;
		panel.isLuckyChest = false;
		lastEvent = null;
				
		GlobatData.gv().explorePercent = currentPercent;
		GlobatData.gv().isBossFight = false;
	}
		
	private void event_MapShard ()
	{
		// Parameter01 is the hidden dungeon key, and Parameter02 is an integer cast to the
		// hidden-stage value. Both are also saved in the global state below.
		string key = lastEvent.Parameter01;
		GlobatData.HiddenStageValue mapType =  (GlobatData.HiddenStageValue)(int.Parse (lastEvent.Parameter02));
		
		// Fills the "<mapshard>" placeholder in the second message with the hidden map's name
		// before the panel shows it.
		eventSecondMessage = eventSecondMessage.Replace ("<mapshard>", DungeonList.getHiddenMapName(key, mapType));
		
		int nowProgress = GlobatData.getHiddenStageProgress (key, mapType);
		DungeonList.dungeonID outputMapID = DungeonList.getHiddenMapID (key, mapType);

		// The panel gets the message, the current progress for that hidden stage, the close
		// callback and the type of the target dungeon.
		GlobatData.displayMapShardPanel (eventSecondMessage, nowProgress, this.closeEventDisplay, DungeonList.getDungeon (outputMapID).dungeonType);

		GlobatData.gv ().mapShardValue = mapType;
		GlobatData.gv ().mapShardDungeonKey = key;

		audio_manager.stopBGM ();
		// Invoke finds the method by its name string, so renaming playMapShardSound would silently
		// stop the sound. The one-second delay follows stopping the BGM.
		this.Invoke ("playMapShardSound", 1);
	}
		
	/// <summary>
	/// Takes no arguments, like playMapShardSound, so it can be scheduled with Invoke by name.
	/// </summary>
	private void playFallenSound ()
	{
		
	    audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_fallen);
	}
		
	private void playMapShardSound ()
	{
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_map_shard_got);
	}
				
	/// <summary>
	/// Returns the map sprite name for an event, or an empty string if none applies. Some names get
	/// a random number suffix; for example, if rndValue returns 3, an altar gives "Altar3". The
	/// explicit cases are checked first, and the numeric ID ranges under default apply only to IDs
	/// that no case matches.
	/// </summary>
	private string getEventIcon (EventList.EventID eventID)
	{
		Debug.Log ("getEventIcon " + eventID);
        switch (eventID)
        {
            case EventList.EventID.EVENT_HP_RECOVERY_01:
            case EventList.EventID.EVENT_GOD_WHITE:
            case EventList.EventID.EVENT_GOD_YELLOW:
            case EventList.EventID.EVENT_FREE_BUFFER_01:
            case EventList.EventID.EVENT_FREE_BUFFER_LIZARD:
                return "god" + GlobatData.rndValue(1, 6);
            case EventList.EventID.EVENT_ENEMY_ADD:
            case EventList.EventID.EVENT_FREE_CURSE_02:
            case EventList.EventID.EVENT_SAND_TRAP:
            case EventList.EventID.EVENT_FORZEN_TRAP:

            case EventList.EventID.EVENT_MEMORY_SEEKER_FIXED_DEBUF:
            case EventList.EventID.EVENT_HP_TRAP:
            case EventList.EventID.EVENT_BLADE_TRAP:
                return "trap";
            case EventList.EventID.EVENT_LOOT_HALF:
            case EventList.EventID.EVENT_FREE_CURSE_01:
			case EventList.EventID.EVENT_MEMORY_SEEKER_MSG:
			case EventList.EventID.EVENT_MEMORY_SEEKER_PID53_END:
			case EventList.EventID.EVENT_MEMORY_SEEKER_PID54_END:
			case EventList.EventID.EVENT_ENT_START:
			case EventList.EventID.EVENT_ENT_FIRST_CHANGE:
			case EventList.EventID.EVENT_ENT_CHANGE_TARGET:
			case EventList.EventID.EVENT_REAPER_START:
			case EventList.EventID.EVENT_REAPER_FIRST_CHANGE:
			case EventList.EventID.EVENT_REAPER_CHANGE_TARGET:
			case EventList.EventID.EVENT_FINAL_CAVE_AJORAH:
			case EventList.EventID.EVENT_ROGUE_PRIEST:
			case EventList.EventID.EVENT_GOBLIN_GIFT:
			case EventList.EventID.EVENT_HISTORIAN:

                return "NPC";
            case EventList.EventID.EVENT_TREASURE_CHEST_01:
            case EventList.EventID.EVENT_TREASURE_CHEST_02:
            case EventList.EventID.EVENT_TREASURE_CHEST_03:
            case EventList.EventID.EVENT_TREASURE_CHEST_04:
            case EventList.EventID.EVENT_DIVINER_COIN:
			case EventList.EventID.EVENT_DIVINER_SHARD:
                return "chest";
            case EventList.EventID.EVENT_QUESTION_001:
            case EventList.EventID.EVENT_ET_QUESTION_001:
                return "question";
            case EventList.EventID.EVENT_NORMAL_COMBAT:
            case EventList.EventID.EVENT_UNKNOWN_ENEMY:
			
			case EventList.EventID.EVENT_AVOID_ENEMY01:
			case EventList.EventID.EVENT_AVOID_ENEMY02:
			case EventList.EventID.EVENT_AVOID_ENEMY03:
			case EventList.EventID.EVENT_AVOID_ENEMY04:
			case EventList.EventID.EVENT_AVOID_ENEMY05:
			
                return "Combat_Normal" + GlobatData.rndValue(1, 2);
            case EventList.EventID.EVENT_MISSION_COMBAT:
			case EventList.EventID.EVENT_BOSS_FIGHT:
			case EventList.EventID.EVENT_ORC_SHAMAN_DEMON_START:
			case EventList.EventID.EVENT_ORC_SHAMAN_TEST_COMBAT:
			case EventList.EventID.EVENT_LIZARD_SHAMAN_ELEMENT:
			case EventList.EventID.EVENT_CHALLENGE_COMBAT:
			case EventList.EventID.EVENT_ET_GHOST_JELLYFISH:
			
			case EventList.EventID.EVENT_MON_EMPIRE_SOLDIER:
			case EventList.EventID.EVENT_MON_ORC_BANDIT:
			case EventList.EventID.EVENT_MON_GOBLIN_MARAUDER:
			case EventList.EventID.EVENT_MON_WICKED_GNOLL:
			case EventList.EventID.EVENT_MON_LIZARDMAN_THUG:
			
                return "Combat_rare" + GlobatData.rndValue(1, 2);
			case EventList.EventID.EVENT_MELANCHOLY_PRINCESS:
			case EventList.EventID.EVENT_ET_SEEGUL_EMPEROR:

			case EventList.EventID.EVENT_MON_SELECT_BOSS01:
			case EventList.EventID.EVENT_MON_SELECT_BOSS02:
			case EventList.EventID.EVENT_MON_SELECT_BOSS03:
			case EventList.EventID.EVENT_MON_SELECT_BOSS04:
			case EventList.EventID.EVENT_MON_SELECT_BOSS05:
			case EventList.EventID.EVENT_MON_SELECT_BOSS06:
			case EventList.EventID.EVENT_MON_SELECT_BOSS07:
			case EventList.EventID.EVENT_MON_SELECT_BOSS08:
			case EventList.EventID.EVENT_MON_SELECT_BOSS09:
			case EventList.EventID.EVENT_MON_SELECT_BOSS10:
						
				return "bossFight";
			case EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN:
			case EventList.EventID.EVENT_RUNE_CIRCLE_01_SUB:
			case EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN:
			case EventList.EventID.EVENT_RUNE_CIRCLE_02_SUB:
			case EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN:
			case EventList.EventID.EVENT_RUNE_CIRCLE_03_SUB:
			
			case EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE:
			case EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE:
			case EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE:
			
			case EventList.EventID.EVENT_WEIRD_GREED_SHRINE:
				return "runeTemple";
			case EventList.EventID.EVENT_NPC_SELLER_001:
			case EventList.EventID.EVENT_NPC_SELLER_002:
			case EventList.EventID.EVENT_NPC_SELLER_003:
			case EventList.EventID.EVENT_NPC_SELLER_004:
			case EventList.EventID.EVENT_NPC_SELLER_005:
			case EventList.EventID.EVENT_NPC_SELLER_006:
			case EventList.EventID.EVENT_NPC_SELLER_007:
			case EventList.EventID.EVENT_NPC_SELLER_008:
			case EventList.EventID.EVENT_NPC_SELLER_009:
			case EventList.EventID.EVENT_NPC_SELLER_010:
					
			case EventList.EventID.EVENT_ET_NPC_SELLER_001:
			case EventList.EventID.EVENT_ET_NPC_SELLER_002:
			case EventList.EventID.EVENT_ET_NPC_SELLER_003:
			case EventList.EventID.EVENT_ET_NPC_SELLER_004:
				return "npcseller";
			case EventList.EventID.EVENT_RUNE_HUNDRED_FIST:
			case EventList.EventID.EVENT_RUNE_GAMBLER_STRIKE:
			case EventList.EventID.EVENT_RUNE_TIME_JUMP:
			case EventList.EventID.EVENT_RUNE_RUN:
			case EventList.EventID.EVENT_RUNE_BOOMERANG:
			case EventList.EventID.EVENT_RUNE_CRYSTAL_BLAST:
			case EventList.EventID.EVENT_RUNE_RUNE_SLASH:
			case EventList.EventID.EVENT_RUNE_ALERT_EYE:
			case EventList.EventID.EVENT_RUNE_LIFE_ORB:
				return "rune";
			case EventList.EventID.EVENT_ALTARC_GREEN:
			case EventList.EventID.EVENT_ALTARC_WHITE:
			case EventList.EventID.EVENT_ALTARC_RED:
			case EventList.EventID.EVENT_ALTARC_BLUE:
			case EventList.EventID.EVENT_ALTARC_YELLOW:
			case EventList.EventID.EVENT_ALTARC_PURPLE:
							
			case EventList.EventID.EVENT_ALTAR_GREEN:
			case EventList.EventID.EVENT_ALTAR_WHITE:
			case EventList.EventID.EVENT_ALTAR_RED:
			case EventList.EventID.EVENT_ALTAR_BLUE:
			case EventList.EventID.EVENT_ALTAR_YELLOW:
			case EventList.EventID.EVENT_ALTAR_PRUPLE:
			case EventList.EventID.EVENT_ET_SELECT_003_BLOODALTAR:

			// Both altar families and the blood altar share the "Altar" sprites with a random
			// suffix.
			return "Altar" + GlobatData.rndValue(1, 3);
			case EventList.EventID.EVENT_FEW_RESOURCE:
			case EventList.EventID.EVENT_FEW_RESOURCE_COIN:
			case EventList.EventID.EVENT_FEW_RESOURCE_RED:
			case EventList.EventID.EVENT_FEW_RESOURCE_GREEN:
			case EventList.EventID.EVENT_FEW_RESOURCE_BLUE:
			case EventList.EventID.EVENT_FEW_RESOURCE_PURPLE:
			case EventList.EventID.EVENT_FEW_RESOURCE_WHITE:
			case EventList.EventID.EVENT_FEW_RESOURCE_YELLOW:
				return "fewresource";
			case EventList.EventID.EVENT_LEFT_RIGHT_PATH:
				return "lrpath";
			case EventList.EventID.EVENT_ENEMY_GROUP:
				return "enemyGroup";
			case EventList.EventID.EVENT_ET_SELECT_001_SECRET_DOOR:
				return "key";
			case EventList.EventID.EVENT_ET_SELECT_002_CAULDRON:
			case EventList.EventID.EVENT_ET_SELECT_004_CAULDRON2:
				return "cauldron2";
			case EventList.EventID.EVENT_ANCIENT_SEAL:
				return "summonCircle";

			case EventList.EventID.EVENT_FREE_BUFFER_GOLEM:
			case EventList.EventID.EVENT_RANDOM_SELECT_001:
			case EventList.EventID.EVENT_RANDOM_SELECT_002:
			
			case EventList.EventID.EVENT_COCOON_01:
			case EventList.EventID.EVENT_COCOON_02:
			case EventList.EventID.EVENT_COCOON_03:
			case EventList.EventID.EVENT_COCOON_04:
				return "cauldron";
			case EventList.EventID.EVENT_ADVENTURE_MAP_001:
			case EventList.EventID.EVENT_ADVENTURE_MAP_002:
			case EventList.EventID.EVENT_ADVENTURE_MAP_RANDOM:
				return "map";
			case EventList.EventID.EVENT_USKILL_EXCITED:
			case EventList.EventID.EVENT_USKILL_REBUKED:
			case EventList.EventID.EVENT_USKILL_SUFFERING:
			case EventList.EventID.EVENT_USKILL_Violent:
			case EventList.EventID.EVENT_USKILL_Unrestrained:
			case EventList.EventID.EVENT_USKILL_Peace:
			case EventList.EventID.EVENT_USKILL_Courageous:
			
				return "Cloister";
			case EventList.EventID.EVENT_RAVEN_MSG:
				return "story";
			default:
                // ID ranges: 1004 to 1047 give "oldStone", 1048 to 1130 give "map" and 1131 to
                // 1216 give "story". 245 to 285 give "mapshard", and 133 to 157 give a random rare
                // combat icon. For example, ID 250 gives "mapshard".
                if ((int)eventID >= 1004 && (int)eventID <= 1047)
                    return "oldStone";
				if ((int)eventID >= 1048 && (int)eventID <= 1130)
				    return "map";
				if ((int)eventID >= 1131 && (int)eventID <= 1216)
								    return "story";
				if (eventID == EventList.EventID.EVENT_ET_WS)
									    return "story";
				if ((int)eventID >= 245 && (int)eventID < 286)
                    return "mapshard";
                if ((int)eventID >= 133 && (int)eventID < 158)
                    return "Combat_rare" + GlobatData.rndValue(1, 2);
                

                break;
		}
				
		// Reached by any ID outside every case and range.
		return string.Empty;
				
	}
		
	/// <summary>
	/// Places a map icon along the path progress bar. If addToList is true, it also records the
	/// icon in three parallel global lists, so each index holds the name, percent and y offset of
	/// one icon.
	/// </summary>
	private void addMapIcon (float percent, float yPos, string name, bool addToList)
	{

		string path = "Prefabs/Sprite_MapIcon";
		UnityEngine.Object spriteObj = Resources.Load (path);
		GameObject newIcon = (GameObject)spriteObj;
				
		UISprite newSp = newIcon.GetComponent<UISprite>();
		
		// The sprite name is set on the loaded prefab before cloning, so the new child inherits
		// it.
		newSp.spriteName = name;
				
		GameObject newObj = NGUITools.AddChild (pathProgress.gameObject, newIcon);
		
				//random the y offset of sprite's position
				currentYPos *= (-1.0f);
				
				int howmuch;
				// A yPos of 0 means "pick at random", and any other value is used as the offset. A
				// stored offset of 0 would be randomised again if passed back in.
				if (yPos == 0) {
						
						if (currentYPos < 0) {
								howmuch = GlobatData.rndValue (-160, 0);
						} else {
								howmuch = GlobatData.rndValue (0, 160);
						}

				Debug.Log ("addMapIcon " + percent.ToString() + "yOffset = " + howmuch);
				} else {
						
						howmuch = (int)yPos;
				}

				// X maps percent onto the bar width around its centre. If percent is half of
				// BOUNS_HP_UNIT, x is 0 (the centre); if it equals BOUNS_HP_UNIT, x is half the
				// width (the right end). The z value is copied from the exclamation symbol.
				newObj.transform.localPosition = new Vector3 ((percent / BOUNS_HP_UNIT - 0.5f) * pathProgress.width, howmuch, exclamationSymbol.transform.localPosition.z);
		
				// One depth step below the exclamation symbol, so the icon draws underneath it.
				newObj.GetComponent<UISprite>().depth = exclamationSymbol.depth -1;
		
		// The offset stored is the one actually used, random or given, so replaying the lists puts
		// each icon back in place.
		if (addToList) {
				GlobatData.gv().adventure_IconName.Add(name);
				GlobatData.gv().adventure_IconPercent.Add(percent);
				GlobatData.gv().adventure_IconYoffset.Add(howmuch);
		}
		
	}
		
	/// <summary>
	/// Refreshes every loot counter as "x" plus its value. It hides the three god gift slots and
	/// then shows one for each of the first three gifts; gifts after the third have no slot.
	/// </summary>
	private void updateLootLabelDisplay(){
				
		godGiftLoot01.gameObject.SetActive (false);
		godGiftLoot02.gameObject.SetActive (false);
		godGiftLoot03.gameObject.SetActive (false);
				
		label_value_Diamon.setTextContent ("x"+GlobatData.gv().adventure_Diamon.ToString());
		label_value_Gold.setTextContent ("x"+GlobatData.gv().adventure_Gold.ToString());
		label_value_Shard.setTextContent ("x"+GlobatData.gv().adventure_Shard.ToString());
		// Runes are shown as a count of collected entries, not as a stored number.
		label_value_Rune.setTextContent ("x"+GlobatData.gv().adventure_Rune.Count.ToString());
				
		crystal_value_red.setTextContent ("x"+GlobatData.gv().adventure_Crystal_Red.ToString());
		crystal_value_green.setTextContent ("x"+GlobatData.gv().adventure_Crystal_Green.ToString());
		crystal_value_blue.setTextContent ("x"+GlobatData.gv().adventure_Crystal_Blue.ToString());
		crystal_value_yellow.setTextContent ("x"+GlobatData.gv().adventure_Crystal_Yellow.ToString());
		crystal_value_white.setTextContent ("x"+GlobatData.gv().adventure_Crystal_White.ToString());
		crystal_value_purple.setTextContent ("x"+GlobatData.gv().adventure_Crystal_Purple.ToString());
		
		save_symbol_value.setTextContent("x" + GlobatData.gv().adventure_SaveSymbol.ToString());
				
		if (GlobatData.gv().adventure_GogGift.Count >0) {
						
						godGiftLoot01.gameObject.SetActive (true);
						godGiftLoot01.spriteName = GodGift.getGodGiftSpriteNameByID (GlobatData.gv ().adventure_GogGift [0]);	
				}
				
		if (GlobatData.gv().adventure_GogGift.Count >1) {
						
						godGiftLoot02.gameObject.SetActive (true);
						godGiftLoot02.spriteName = GodGift.getGodGiftSpriteNameByID (GlobatData.gv ().adventure_GogGift [1]);	
				}
				
		if (GlobatData.gv().adventure_GogGift.Count>2) {
						
						godGiftLoot03.gameObject.SetActive (true);
						godGiftLoot03.spriteName = GodGift.getGodGiftSpriteNameByID (GlobatData.gv ().adventure_GogGift [2]);	
				}
	}

	/// <summary>
	/// Toggles the loot bag. Opening plays the tween forward and pauses, and closing reverses it
	/// and releases the pause, so each pair of calls leaves the state as it was.
	/// </summary>
	public void displayLootBag (){
		
		lootBagIsDisplay = ! lootBagIsDisplay;
		
		if (lootBagIsDisplay) {
			
			texture_lootBag.PlayForward();
			setPause ();
			
		}else{
			
			texture_lootBag.PlayReverse();
			releasePause ();
		}
		
	}
	
	
	/// <summary>
	/// The two loot pages are mutually exclusive, and so are the next and previous buttons;
	/// displayPreviousLootBag restores the first-page layout.
	/// </summary>
	public void displayNextLootBag ()
	{
		lootPage01.SetActive (false);
		lootPage02.SetActive (true);
		nextLootPageBtn.SetActive (false);
		previousLootPageBtn.SetActive (true);
	}
	
	
	public void displayPreviousLootBag ()
	{
		lootPage01.SetActive (true);
		lootPage02.SetActive (false);
		nextLootPageBtn.SetActive (true);
		previousLootPageBtn.SetActive (false);
	}
					
	/// <summary>
	/// Same toggle pattern as displayLootBag, with its own flag, tween and pause calls.
	/// </summary>
	public void displayExitConfirm (){
		
		exitConfirmIsDisplay = ! exitConfirmIsDisplay;
		
		if (exitConfirmIsDisplay) {
			
			exitConfirmPanel.PlayForward();
			setPause ();
			
		}else{
			
			exitConfirmPanel.PlayReverse();
			releasePause();
		}
		
	}
	
	
	/// <summary>
	/// The exit and character buttons are switched through isEnabled, and the potion buttons by
	/// enabling or disabling their components.
	/// </summary>
	private void switchOptionBtn (bool sw){
		
		btn_exit.isEnabled = sw;
		btn_character.isEnabled = sw;
		
		potionBtn01.enabled = sw;
		potionBtn02.enabled = sw;
				
	}
	
	
	public void enableOptionBtn ()
	{
		
		switchOptionBtn (true);
		
	}
	
	
	/// <summary>
	/// Adds changeValue to the stored HP and clamps the result only at the maximum, so a large loss
	/// can leave it below zero. The animation start value is read from the label text before the
	/// '/'. For example, "80/120" starts at 80, with the new HP as the target; float.Parse throws
	/// if the label has no number there.
	/// </summary>
	public void setPlayerHPChange (float changeValue)
	{
		GlobatData.gv().adventure_HP += changeValue;
		
		if(GlobatData.gv().adventure_HP> GlobatData.playerHP()){
			
			GlobatData.gv ().adventure_HP = GlobatData.playerHP ();
			
		}
		
		string[] str = playerHPLabel.text.Split ('/');
		
		// The elapsed duration, start value, target and raised flag are the hand-off for the HP
		// bar display update.
		currentDur_HP = 0;
		currentValue_HP = float.Parse (str [0]);
		
		
		changedValue_HP = GlobatData.gv().adventure_HP;
		
		changeFlg_HP = true;
		
	}
	
	
	
}
