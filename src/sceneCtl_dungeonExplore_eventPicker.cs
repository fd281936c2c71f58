/*
 * Shows the enemy about to be fought, times the screen shake and sounds around that reveal, and
 * picks the next exploration event for the current dungeon. displayMonsterImage sets the portrait,
 * name and tween delays, then schedules playCombatSound. playBossShake, which is public, sets the
 * shake values and schedules playBossSound; Shake only stores intensity and decay in fields.
 * getEventFromList first checks a fixed sequence of forced events, and the first one that matches
 * is returned. Otherwise it makes a weighted pick from currentDungeon.eventList. Many of its
 * checks change global counters and flags, so each call has side effects even when the result is
 * not used.
 */
using UnityEngine;
using System.Text;


public partial class sceneCtl_dungeonExplore : MonoBehaviour {

	private void displayMonsterImage(){

		// The portrait is the UITexture on monsterImage, and the name is the UISubLabel on
		// monsterName; the later branches overwrite both.
		UITexture image = monsterImage.GetComponent<UITexture>();
		UISubLabel name = monsterName.GetComponent<UISubLabel>();

		Debug.Log("displayMonsterImage: " + GlobatData.gv().combatEnemy.keyname);
		string imageName = GlobatData.getMonsterImage(GlobatData.gv().combatEnemy);
		Debug.Log("displayMonsterImage: " + imageName);

		// The texture is loaded by the resource path that getMonsterImage returns, and the widget
		// is sized to the texture's own pixel width and height.
		Texture2D tex =  (Texture2D)Resources.Load(imageName, typeof(Texture2D));
		image.mainTexture = tex;
		image.SetDimensions(tex.width,tex.height);
		name.setTextContent(GlobatData.gv().combatEnemy.name);

		// In endless-mission combat the portrait is tinted black as a silhouette, and the name
		// becomes the mission's localized monster type plus a unit suffix.
		if(GlobatData.gv().isEndlessMissionCombat){
			image.color = Color.black;
			Mission mission = GlobatData.getGlobalETMission();
			string missionMonName = Localization.Get(Mission.getMonTypeName(mission.monType));
			missionMonName += Localization.Get("ETmon_unit");

			name.setTextContent(missionMonName);
		}

		// This check comes after the endless-mission one, so when both flags are set the name
		// shown is the unknown-enemy text.
		if(GlobatData.gv().isAddEnemyPotionCombat){
			image.color = Color.black;
			name.setTextContent(Localization.Get("evtitle_unknownEnemy"));
		}

		// For a mission target the target label is shown, and the portrait and name tweens start 2
		// seconds later. Position tweens whose delay is exactly 0.5 keep their timing.
		if(isMissionTarget){
			//monsterImage
			label_mission_target.SetActive(true);

			TweenPosition[] posTweenArray = monsterImage.GetComponents<TweenPosition>();
			foreach(TweenPosition posTween in posTweenArray){
				if(posTween.delay != 0.5f){
					posTween.delay += 2.0f;
				}
			}
			// The alpha and scale tweens get the same 2 second shift, with no 0.5 exemption.
			monsterImage.GetComponent<TweenAlpha>().delay += 2.0f;
			monsterImage.GetComponent<TweenScale>().delay += 2.0f;

			//monsterName
			TweenPosition[] negPosTweenArray = monsterName.GetComponents<TweenPosition>();
			foreach(TweenPosition posTween in negPosTweenArray){
				if(posTween.delay != 0.5f){
					posTween.delay += 2.0f;
				}
			}
		}
		
		monsterImage.SetActive(true);
		monsterName.SetActive(true);
		// Invoke finds the method by its name string, so renaming playCombatSound breaks this call
		// without a compile error. The sound plays 0.75 seconds after the widgets are activated.
		Invoke("playCombatSound", 0.75f);
	}

	/// <summary>
	/// Runs only in boss fights. It turns off every position tween on the portrait and turns on its
	/// scale and alpha tweens.
	/// </summary>
	public void playBossShake(){
		if(GlobatData.gv().isBossFight){
			audio_manager.playUISoundClip(audio_manager.SoundList.effect_dungeon_explore_boss_shake);
			// The boss shake is twice as strong as the mission-target shake, 0.1 against 0.05,
			// with the same decay.
			Shake(0.1f, 0.005f);

			TweenPosition[] posTweenArray = monsterImage.GetComponents<TweenPosition>();
			foreach(TweenPosition posTween in posTweenArray){
				posTween.enabled = false;
			}
			monsterImage.GetComponent<TweenScale>().enabled = true;
			monsterImage.GetComponent<TweenAlpha>().enabled = true;

			// With the mission-target label on screen, the boss sound waits 3 seconds instead of
			// 1.
			if(isMissionTarget){
				Invoke("playBossSound", 3.0f);
			}else{
				Invoke("playBossSound", 1.0f);
			}
		}
	}

	public void playMissionTargetShake(){
		Shake(0.05f, 0.005f);
	}

	private void playBossSound(){
		// These five monster IDs get the final-boss appearance sound; every other boss gets the
		// normal boss sound.
		if(GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON262_VARIED_TIKUI ||
		   GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON263_VARIED_BLADER ||
		   GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON264_FALLEN_EYE||
		   GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH ||
		   GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON270_CLONE_AJORAH){

			audio_manager.playUISoundClip(audio_manager.SoundList.effect_dungeon_explore_final_boss_appear);
		}else{
			audio_manager.playUISoundClip(audio_manager.SoundList.effect_dungeon_explore_boss_appear);
		}
	}

	private void playCombatSound(){
		Debug.Log("playCombatSound");
		// For non-boss fights the combat sting always plays first. The music is then chosen by the
		// first branch that matches, in this order: mission target, special story monsters or orc
		// shaman combat, rare monster, endless mission, rare boss, and finally normal.
		if(!GlobatData.gv().isBossFight){
			audio_manager.playUISoundClip(audio_manager.SoundList.explore_combat_normal);
			if(isMissionTarget){
				Debug.Log("audio_manager.stopBGM");
				// For a mission target the music stops, and mission music starts 2 seconds later
				// through a named Invoke.
				audio_manager.stopBGM();
				Invoke("playMissionCombatBGM", 2.0f);
			}else if(GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON999_MELANCHOLY_PRINCESS || 
			         GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON999_SEEGUL_EMPEROR ||
			         GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON261_GREED_DEVIL ||
			         GlobatData.gv().isOrcShamanDemonCombat ){

				//Use boss BGM
				audio_manager.playBGM(audio_manager.BGMList.BGM_STORY_BOSS);
			}else if(GlobatData.gv().isRareMonsterCombat){
				// Rare-monster and endless-mission fights share the mission music.
				audio_manager.playCombatMissionBGM();
			}else if(GlobatData.gv().isEndlessMissionCombat){
				audio_manager.playCombatMissionBGM();
			}else if(GlobatData.gv().isRareBossCombat){
				audio_manager.playCombatRareBossBGM();
			}else{
				audio_manager.playCombatNormalBGM();
			}

		}else{
			// Boss fights use the rare-boss music in stage D10S5 and the boss music everywhere
			// else, unless the enemy is a mission target.
			if(!isMissionTarget){
				if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10S5){
					audio_manager.playCombatRareBossBGM();
				}else{
					audio_manager.playCombatBossBGM();
				}
			}else{
				Debug.Log("audio_manager.stopBGM");
				audio_manager.stopBGM();
				Invoke("playMissionCombatBGM", 2.0f);
			}
		}
	}

	/// <summary>
	/// Called only by name through Invoke, so its name must stay in step with those strings.
	/// </summary>
	private void playMissionCombatBGM(){
		audio_manager.playCombatMissionBGM();
	}


	/// <summary>
	/// Only stores the two values. Nothing here applies or decays them.
	/// </summary>
	public void Shake(float intensity, float decay){
		shake_intensity = intensity;
		shake_decay = decay;
	}

	//Only for picking event not for actully happening.
	private EventList.EventID getEventFromList() {

		//control event happen in first look, for testing.
		if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D1S1 && GlobatData.gv().TEST_FLAG_FOR_SHOW_DEMO){			
			// Demo mode in D1S1 returns the list entries in order, one per call. Once past the end
			// it repeats the last entry, while the counter keeps rising.
			if(GlobatData.gv().demoEventNumber < currentDungeon.eventList.Count){
				EventList.EventID rtnID = currentDungeon.eventList[GlobatData.gv().demoEventNumber].ID;
				GlobatData.gv().demoEventNumber++;
				return rtnID;
			}else{
				EventList.EventID rtnID = currentDungeon.eventList[currentDungeon.eventList.Count-1].ID;
				GlobatData.gv().demoEventNumber++;
				return rtnID;
			}
		}

		// The total weight sets the range of the roll. For example, weights 10, 30 and 60 give a
		// sum of 100.
		int appearPropSum = 0;
		foreach(EventList ev in currentDungeon.eventList) {
			appearPropSum +=(int) ev.appearProperbility;
		}

		//Random the event drop in the stage event list
		uint randValue = (uint)GlobatData.rndValue(0, appearPropSum);

		// A roll within 5 of the previous roll is rerolled, at most twice. The third roll is kept
		// even if it is still close.
		if(Mathf.Abs((int)randValue - GlobatData.gv().lastEventDice) < 5){
			randValue = (uint)GlobatData.rndValue(0, appearPropSum);
		}

		if(Mathf.Abs((int)randValue - GlobatData.gv().lastEventDice) < 5){
			randValue = (uint)GlobatData.rndValue(0, appearPropSum);
		}

		// The final roll is saved as the reference for the next call, even when a forced event
		// below returns first.
		GlobatData.gv().lastEventDice = (int)randValue;

		uint accumulateProp = 0;

		//Orc shaman crash event add,  the event only can happen in dungeon 7_5
		if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D7H5){
			// Forced events start here. In D7H5 this always returns the orc shaman event, so the
			// weighted list is never used in that stage.
			return EventList.EventID.EVENT_ORC_SHAMAN_DEMON_START;
		}

		//Ajorah summon event add, only can happen in D11_5, and should be happen before final boss.
		if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S5 && currentPercent > 30
		   && !GlobatData.gv().bFinalCaveHalfEventHappen ){
			
			// Fires once, past 30 percent of D11S5, and only while Ajorah is not yet marked
			// defeated. Setting the flag stops it from repeating.
			if(!GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH)){
				GlobatData.gv().bFinalCaveHalfEventHappen = true;
				return EventList.EventID.EVENT_FINAL_CAVE_AJORAH;
			}
		}

		//Rouge priest police event 
		if(GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_USED_IN_COMBAT)
		   && !GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK)){	
			// No random check: this returns on every call while a god gift has been used in combat
			// and the gift shop is still locked.
			return EventList.EventID.EVENT_ROGUE_PRIEST;
		}

		//Exicted added event
		if(!GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Excited) &&
		   !GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.TUS_Excited) && 
		   !GlobatData.checkHaveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.UUS_Excited) &&
		   !GlobatData.checkHavePurchaseMap(DungeonList.purchaseDungeonID.STAGE_ID_PD_45) &&
		   GlobatData.getPurchaseMapArray().Length < 10 &&
		   currentDungeon.purchaseID != DungeonList.purchaseDungeonID.STAGE_ID_PD_45 &&
		   GlobatData.playerLV()>20){

			// Also has no random check. It returns every time when no tier of the Excited skill is
			// owned, PD_45 is neither owned nor the current map, fewer than 10 maps are purchased
			// and the player is above level 20.
			return EventList.EventID.EVENT_ADVENTURE_MAP_001;
		}

		//Akasha map 
		if(!GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_MEMORY_SEEKER_MAP) &&
		   GlobatData.getPurchaseMapArray().Length < 10 &&
		   currentDungeon.purchaseID != DungeonList.purchaseDungeonID.STAGE_ID_PD_53 &&
		   currentDungeon.purchaseID != DungeonList.purchaseDungeonID.STAGE_ID_PD_54 &&
		   GlobatData.checkChance(5) && 
		   GlobatData.checkHaveMonsterCollect(Monster.MonsterList.MON999_ANIMATED_TIKUI)){
			// The conditions are checked left to right and stop at the first false one, so
			// checkChance(5) runs only if the guide bit, map count and map checks pass. The
			// collection check runs after it.
			return EventList.EventID.EVENT_ADVENTURE_MAP_002;
		}

		//goblin marauder gift
		if(!GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GOBLIN_GIFT_GIVEN) 
		   && GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK)
		   && GlobatData.getLeaderboardRecord(GameCenter.LeaderboardID.LID_GOD_GIFT_USED) >= 5
		   && GlobatData.getEventDB(GlobatData.eventDBValue.EV_GOBLIN_MARAUDER) >= 10
		   && GlobatData.gv().adventure_GogGift.Count <= 1){

			// Both gift fields are assigned even when the event is not returned. The second call
			// is passed the first gift.
			gGoblinGift01 = GodGift.getFreeGodGift(GodGift.GodGiftList.GOD_GIFT_NONE);
			gGoblinGift02 = GodGift.getFreeGodGift(gGoblinGift01);

			// Returned only when both calls produce a real gift.
			if(gGoblinGift01 != GodGift.GodGiftList.GOD_GIFT_NONE && gGoblinGift02 != GodGift.GodGiftList.GOD_GIFT_NONE){
				return EventList.EventID.EVENT_GOBLIN_GIFT;
			}
		}

		//divine event
		if(currentDungeon.ID == GlobatData.gv().gDivinerLocation
		   && currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_NORMAL){

			// In the diviner's normal dungeon, rndValue(1,2) chooses coin on 1 and shard
			// otherwise.
			if(GlobatData.rndValue(1,2)==1){
				return EventList.EventID.EVENT_DIVINER_COIN;
			}else{
				return EventList.EventID.EVENT_DIVINER_SHARD;
			}
		}

		//raven msg
		if(GlobatData.gv().isReturnFromEndlessTower && !GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RAVEN_DIE_FINISH) && !GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RAVEN_DIE_TRIGGER)){
			// && binds tighter than ||, so this reads as floor 10 or higher, or level 35 or higher
			// with floor 2 or higher. For example, level 36 on floor 3 passes, and level 20 on
			// floor 9 fails.
			if(gCurrentETFloorNumber >= 10 ||
			   GlobatData.playerLV() >= 35 && gCurrentETFloorNumber >= 2){
				Debug.Log("Check EVENT_RAVEN_MSG event");
				// The raven message needs rndValue(1,3) to return 1.
				if(GlobatData.rndValue(1, 3) == 1){
					return EventList.EventID.EVENT_RAVEN_MSG;
				}
			}
		}

		//seegul 
		if(GlobatData.gv().isReturnFromEndlessTower && GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RAVEN_DIE_FINISH)){
			if(gCurrentETFloorNumber >= 10 ||
			   GlobatData.playerLV() >= 30 && gCurrentETFloorNumber >= 2){

				// The counter rises on each qualifying call. When it reaches 31 it is reset to 0
				// and the event fires. For example, a stored count of 30 becomes 31 and triggers
				// the event.
				GlobatData.addDBInt("dsmse");
				if(GlobatData.getDBInt("dsmse") == 31){
					GlobatData.setDBInt("dsmse", 0);
					return EventList.EventID.EVENT_ET_SEEGUL_EMPEROR;
				}
			}
		}

		//melancholy princess
		if(!GlobatData.gv().isReturnFromEndlessTower && currentDungeon.dungeonType != DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD
		&& 		currentDungeon.dungeonType != DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD
		&& 		currentDungeon.dungeonType != DungeonList.stageType.STAGE_TYPE_HIDDEN_5_MAP_SHARD
		   && 		GlobatData.ChkGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RAVEN_DIE_FINISH) && GlobatData.playerLV() >= 30
		   && currentDungeon.purchaseID != DungeonList.purchaseDungeonID.STAGE_ID_PD_53
		   && currentDungeon.purchaseID != DungeonList.purchaseDungeonID.STAGE_ID_PD_54){

			// The same 31-count cycle, with its own counter, away from the endless tower and
			// outside the map-shard stages and PD_53 and PD_54.
			GlobatData.addDBInt("dsmmp");
			if(GlobatData.getDBInt("dsmmp") == 31){
				GlobatData.setDBInt("dsmmp", 0);
				return EventList.EventID.EVENT_MELANCHOLY_PRINCESS;
			}
		}

		//Endless Mission happen
		Mission mission = GlobatData.getGlobalETMission();

		// Guaranteed on stage 5 of the mission's last floor after 45 percent. Clearing the flag
		// blocks both enemy-group checks while it stays false.
		if(GlobatData.gv().canEnemyGroupEventHappen &&
		   mission.progress == Mission.MissionProgress.MP_ON_GOING && currentPercent > 45
		   && GlobatData.gv().isReturnFromEndlessTower
		   && gCurrentETFloorNumber == mission.maxFloor
		   && gCurrentETStageNumber == 5){
			GlobatData.gv().canEnemyGroupEventHappen = false;
			return EventList.EventID.EVENT_ENEMY_GROUP;
		}

		//Random happen Endless Mission
		if(GlobatData.gv().canEnemyGroupEventHappen &&
		   mission.progress == Mission.MissionProgress.MP_ON_GOING && currentPercent > 45 
		   && GlobatData.rndValue(1,5) == 3 
		   && GlobatData.gv().isReturnFromEndlessTower){
			// The random version needs rndValue(1,5) to return 3 while the mission is ongoing past
			// 45 percent.
			GlobatData.gv().canEnemyGroupEventHappen = false;
			return EventList.EventID.EVENT_ENEMY_GROUP;
		}

		//ancient seal event
		if(currentDungeon.dungeonProgressValue == GlobatData.getAncientSealDungeon()
		   && !GlobatData.gv().ancientSealEventAlreadyAppear 
		   && currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_NORMAL
		   && GlobatData.checkChance(5)
		   && GodGift.getAvailibleGodGiftLoot() != GodGift.GodGiftList.GOD_GIFT_NONE
		   && GlobatData.playerLV() >= 30
		   && GlobatData.gv().adventure_GogGift.Count < 3
		   ){

			if(GlobatData.getAncientSealDungeon() == 0){
				GlobatData.setAncientSealDungeon(currentDungeon.dungeonProgressValue);
			}

			GlobatData.gv().ancientSealEventAlreadyAppear = true;
			return EventList.EventID.EVENT_ANCIENT_SEAL;
		}
		
		//ancient seal event
		if( GlobatData.getAncientSealDungeon() == 0
		   && !GlobatData.gv().ancientSealEventAlreadyAppear 
		   && currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_NORMAL
		   && GlobatData.checkChance(35)
		   && GodGift.getAvailibleGodGiftLoot() != GodGift.GodGiftList.GOD_GIFT_NONE
		   && GlobatData.playerLV() >= 30
		   && GlobatData.gv().adventure_GogGift.Count < 3
		   ){

			if(GlobatData.getAncientSealDungeon() == 0){
				GlobatData.setAncientSealDungeon(currentDungeon.dungeonProgressValue);
			}

			GlobatData.gv().ancientSealEventAlreadyAppear = true;
			return EventList.EventID.EVENT_ANCIENT_SEAL;
		}

		//rune circle Env event
		if(GlobatData.gv().gAlreadyGetStory == false && currentPercent > 45 &&
		   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S2){
			return EventList.EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE;
		}else if(GlobatData.gv().gAlreadyGetStory == false && currentPercent > 45 &&
		   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S3){
			return EventList.EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE;
		}else if(GlobatData.gv().gAlreadyGetStory == false && currentPercent > 45 &&
		   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D11S4){
			return EventList.EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE;
		}

		//Rune Circle 01
		if(GlobatData.gv().gAlreadyGetStory == false && currentPercent > 45 
		   && currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8S3){
			// The main rune circle event fires until its story is owned. After that the sub event
			// needs checkChance(4), and if that fails the checks continue below.
			if(!GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_057)){
				return EventList.EventID.EVENT_RUNE_CIRCLE_01_MAIN;
			}else if( GlobatData.checkChance(4) ){
				return EventList.EventID.EVENT_RUNE_CIRCLE_01_SUB;
			}
		}

		//Rune Circle 02
		if(GlobatData.gv().gAlreadyGetStory == false && currentPercent > 45 
		   && currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9S3){
			if(!GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_060)){
				return EventList.EventID.EVENT_RUNE_CIRCLE_02_MAIN;
			}else if( GlobatData.checkChance(4) ){
				return EventList.EventID.EVENT_RUNE_CIRCLE_02_SUB;
			}
		}

		//Rune Circle 03
		if(GlobatData.gv().gAlreadyGetStory == false && currentPercent > 45 
		   && currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10S3){
			if(!GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_079)){
				return EventList.EventID.EVENT_RUNE_CIRCLE_03_MAIN;
			}else if( GlobatData.checkChance(4) ){
				return EventList.EventID.EVENT_RUNE_CIRCLE_03_SUB;
			}
		}

		//Weird greed shrine
		if(!GlobatData.checkHaveMonsterCollect(Monster.MonsterList.MON261_GREED_DEVIL) && GlobatData.checkChance(25)){
			if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9S1 ||
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9S2 || 
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9S3 || 
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9S4 || 
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9S5 || 

			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8S1 ||
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8S2 || 
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8S3 || 
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8S4 || 
			   currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8S5 ){
				return EventList.EventID.EVENT_WEIRD_GREED_SHRINE;
			}
		}

		// A weighted pick: weights are added up until the running sum reaches the roll. For
		// example, with weights 10, 30 and 60 and a roll of 35, the sum goes 10 and then 40, so
		// the second entry is chosen. A plain continue leaves the sum above the roll, so the next
		// entry that is not skipped wins instead.
		foreach(EventList evBuff in currentDungeon.eventList) {
			accumulateProp += evBuff.appearProperbility;
			// A roll of 0 chooses the first entry, even one whose weight is 0.
			if(accumulateProp >= randValue) {
				//Check hidden event, don't have to show once map shard get.
				if(evBuff.ID >= EventList.EventID.EVENT_MAP_SHARD_START &&evBuff.ID <= EventList.EventID.EVENT_MAP_SHARD_END){
					//If we got map shard, don't have to show event any more.

					if(GlobatData.gv().mapShardValue != GlobatData.HiddenStageValue.NONE_FOUND){
						// Shard events are skipped while any map shard is held.
						continue;
					}else{
						//For final stage last map, when player get the map and player clean all the map, don't spawn shard. Out of time!
						if(GlobatData.gv().isFinalStage && GlobatData.getDungeonProgress() == currentDungeon.dungeonProgressValue &&
						   GlobatData.getDungeonProgress() < 10){
							// In the final stage, a shard is not offered on the player's current
							// progress map while that progress is below 10.
							continue;
						}
					}

					EventList.EventData ev = EventList.getEventData(evBuff.ID);
					string stageID = ev.Parameter01;
					// Parameter02 must be numeric, because it is parsed as an int and cast to
					// HiddenStageValue.
					GlobatData.HiddenStageValue hsv = (GlobatData.HiddenStageValue)(int.Parse(ev.Parameter02));

					DungeonList.dungeonID did = DungeonList.getHiddenMapID(stageID, hsv);
					DungeonList floor = DungeonList.getDungeon(did);

					// The shard is skipped once the hidden stage's progress reaches the floor's
					// dungeonType taken as an int.
					if(GlobatData.getHiddenStageProgress(stageID, hsv) >= (int)floor.dungeonType) {
						continue;
					}
				}

				//Check story event, don't have to show once story get.
				if(evBuff.ID > EventList.EventID.EVENT_WORLD_STORY_START){
					EventList.EventData ev = EventList.getEventData(evBuff.ID);
					// Parameter01 must be the exact name of a WorldStoryID member. Events for
					// stories already owned, and STORY_TYPE_GOD, are skipped.
					WorldStory.WorldStoryID storyID = (WorldStory.WorldStoryID)(int)System.Enum.Parse(typeof(WorldStory.WorldStoryID), ev.Parameter01);
					Debug.Log("ev.Parameter01 = " + ev.Parameter01);
					if(GlobatData.checkHaveStory(storyID)||storyID == WorldStory.WorldStoryID.STORY_TYPE_GOD){
						Debug.Log("storyID == WorldStory.WorldStoryID.STORY_TYPE_GOD");
						continue;
					}
				}

				if( (evBuff.ID == EventList.EventID.EVENT_HP_TRAP || 
				    evBuff.ID == EventList.EventID.EVENT_BLADE_TRAP) &&  GlobatData.gv().adventure_HP < 5.0f){
					// Traps are skipped when adventure HP is below 5.
					continue;
				}

				if(evBuff.ID == EventList.EventID.EVENT_RUNE_HUNDRED_FIST &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST)) ){
					
					// Unlike a plain continue, this removes the entry's weight from the running
					// sum and rerolls over the smaller total. For example, with weights 10, 30 and
					// 60 and the second entry owned, the sum drops back to 10 and the new roll
					// comes from rndValue(0, 70). A roll of 50 then gives 10 plus 60, which is 70,
					// so the third entry is chosen.
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}

				if(evBuff.ID == EventList.EventID.EVENT_RUNE_GAMBLER_STRIKE &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE)) ){
					
					// The same removal and reroll for each rune the player already has, owned or
					// in loot.
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}

				if(evBuff.ID == EventList.EventID.EVENT_RUNE_TIME_JUMP &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP)
				 ||  GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP))){
					
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}
				
				if(evBuff.ID == EventList.EventID.EVENT_RUNE_RUN &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_RUN) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_RUN)) ){
					
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}
				
				if(evBuff.ID == EventList.EventID.EVENT_RUNE_BOOMERANG &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG)) ){
					
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}
				
				if(evBuff.ID == EventList.EventID.EVENT_RUNE_CRYSTAL_BLAST &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST)) ){
					
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}
				
				if(evBuff.ID == EventList.EventID.EVENT_RUNE_RUNE_SLASH &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH)) ){
					
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}
				
				if(evBuff.ID == EventList.EventID.EVENT_RUNE_ALERT_EYE &&
				   (GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_EYE_OF_ALERT) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_EYE_OF_ALERT)) ){
					
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}
				
				if(evBuff.ID == EventList.EventID.EVENT_RUNE_LIFE_ORB &&
				   ( GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB) 
				 || 	GlobatData.checkHaveLootRuneGem(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB)) ){
					
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}
				
				if(evBuff.ID == EventList.EventID.EVENT_MON_GOBLIN_MARAUDER &&
				   GlobatData.getEventDB(GlobatData.eventDBValue.EV_GOBLIN_MARAUDER) >= 10){
					
					// The goblin marauder is dropped the same way once its event count reaches 10,
					// the same threshold the goblin gift uses.
					accumulateProp -= evBuff.appearProperbility;
					randValue = (uint)GlobatData.rndValue(0, appearPropSum - (int)evBuff.appearProperbility);
					continue;
				}

				if(evBuff.ID == EventList.EventID.EVENT_ALTAR){
					// The altar IDs are never returned as they are; the result of the EventList
					// altar helper is returned instead.
					return EventList.getAltarEvent();
				}

				if(evBuff.ID == EventList.EventID.EVENT_ALTARC){
					return EventList.getAltarStoleEvent();
				}
				
				return evBuff.ID;
			}
		}

		// Reached when every remaining entry was skipped or the roll is above every running sum. A
		// recovery event is returned so the caller always gets a valid ID.
		Debug.LogError("Can't find event in list");
		return EventList.EventID.EVENT_HP_RECOVERY_01;
	}
}
