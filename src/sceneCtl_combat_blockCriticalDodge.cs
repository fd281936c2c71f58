/*
 * Resolves block, critical and dodge outcomes for the combat scene, strips buffers and debuffers
 * from either side, and runs the rebirth, greed devil and end-of-combat steps. The removal helpers
 * share one pattern: collect eligible entries into a separate list, then for each one call
 * check_DIR_Buffer, remove it from the source list and refresh the display. Blocking is a
 * handshake: addBlockBtn spawns the button and raises isWaitingBlockResult, and
 * setPlayerBlockSuccess or blockCountDown clear it. The block, critical and dodge rolls compare a
 * stat against a random value on a 0.1-step percentage scale.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour {

	/// <summary>
	/// Removes one randomly picked entry that is not a still buffer and whose Type value is below
	/// 10. Candidates are gathered first because removing from bufArrayTotal inside its own foreach
	/// would throw.
	/// </summary>
	void removeBothSideOneBufferDebuffer(List<Buffer> bufArrayTotal){

		Player checkTarget;
		// Owner is decided by list reference, so any list that is not the player's own buf or
		// debuf list is treated as the enemy's.
		if(bufArrayTotal == player.buf || bufArrayTotal == player.debuf){
			checkTarget = player;
		}else{
			checkTarget = enemy;
		}
		
		List<Buffer> removedBuffers = new List<Buffer> ();
		foreach (Buffer buf in bufArrayTotal) {
			
			if(buf.isStillBuffer == false && (int)buf.Type <10){
				
				removedBuffers.Add(buf);
			}
		}
		if (removedBuffers.Count > 0){
			// The bounds passed are 0 and Count-1; with three candidates the pick is one of
			// indices 0, 1 or 2.
			Buffer buf = removedBuffers[GlobatData.rndValue(0,(removedBuffers.Count-1))];

			bool isPlayer = checkTarget == player? true : false;

			// check_DIR_Buffer runs while the entry is still in the list, before it is removed and
			// the display is refreshed with the shortened list.
			check_DIR_Buffer(buf, checkTarget, isPlayer, false);
			
			bufArrayTotal.Remove(buf);
			updateBufferDisplay(bufArrayTotal, buf, true);
		}
	}
	
	/// <summary>
	/// Overload that keeps the Type-below-10 filter by passing includePoison as false.
	/// </summary>
	int removeBothSideBufferDebuffer(List<Buffer> bufArrayTotal){
		return removeBothSideBufferDebuffer (bufArrayTotal, false);
	}

	/// <summary>
	/// Removes every eligible entry and returns how many were removed. With includePoison true the
	/// Type check is dropped, so every non-still entry goes. For example, five entries with two
	/// still buffers and one of Type 10 or above return 2 when false and 3 when true; an empty list
	/// returns 0.
	/// </summary>
	int removeBothSideBufferDebuffer(List<Buffer> bufArrayTotal, bool includePoison){

		Player checkTarget;
		int ret = 0;
		if(bufArrayTotal == player.buf || bufArrayTotal == player.debuf){
			checkTarget = player;
		}else{
			checkTarget = enemy;
		}
		
		List<Buffer> removedBuffers = new List<Buffer> ();
		foreach (Buffer buf in bufArrayTotal) {

			if(includePoison == true){
				if(buf.isStillBuffer == false){
					removedBuffers.Add(buf);
				}
			}else{
				if(buf.isStillBuffer == false && (int)buf.Type <10){
					removedBuffers.Add(buf);
				}
			}
		}

		if (removedBuffers.Count > 0){
			ret = removedBuffers.Count;
			// Iterates the snapshot rather than bufArrayTotal, so removing from the source list
			// here is allowed.
			foreach (Buffer buf in removedBuffers) {
				bool isPlayer = checkTarget == player? true : false;
				check_DIR_Buffer(buf, checkTarget, isPlayer, false);
				bufArrayTotal.Remove(buf);
				updateBufferDisplay(bufArrayTotal, buf, true);
			}
		}
		return ret;
	}

	/// <summary>
	/// Clears both lists on both sides, passing the owner explicitly instead of inferring it from
	/// the list reference.
	/// </summary>
	void removeBothSideAllStatusForDuel(){
		
		removeBothSideAllStatusSub (player.buf, player);
		removeBothSideAllStatusSub (player.debuf, player);
		removeBothSideAllStatusSub (enemy.buf, enemy);
		removeBothSideAllStatusSub (enemy.debuf, enemy);
	}
	
	void removeBothSideAllStatusSub(List<Buffer> bufArrayTotal, Player removeTarget){
		
		List<Buffer> removedBuffers = new List<Buffer> ();
		foreach (Buffer buf in bufArrayTotal) {
			
			// Unlike the other helpers there is no Type filter here; only still buffers and the
			// duel buffer survive.
			if(buf.isStillBuffer == false && buf.ID != Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DUEL){
				
				removedBuffers.Add(buf);
			}
		}
		
		if (removedBuffers.Count > 0){
			foreach (Buffer buf in removedBuffers) {

				bool isPlayer = removeTarget == player? true : false;
				check_DIR_Buffer(buf, removeTarget, isPlayer, false);
				bufArrayTotal.Remove(buf);
				updateBufferDisplay(bufArrayTotal, buf, true);
			}
		}
	}
	

	/// <summary>
	/// The early return makes repeated calls harmless once a block has registered. It also restores
	/// the monster animation speed and ends the wait for a block result.
	/// </summary>
	public void setPlayerBlockSuccess(){
		
		if(playerBlockSuccess == true)	return;
		//  play monster attacking animation
		monsterAnimateEffect.speed = monsterAnimateEffectNormalSpeed;
		playerBlockSuccess = true;
		isWaitingBlockResult = false;

	}

	void hideBlockSuccessIcon(){
		
		blockSuccessShield.gameObject.SetActive (false);
	}

	/// <summary>
	/// Spawns the block button at a random spot within ±280 horizontally and ±125 vertically. If
	/// the player carries the cursed shield debuff, a second, cursed button is spawned as well.
	/// Both buttons disappear after duration, and the wait flag is raised for blockCountDown or
	/// setPlayerBlockSuccess to clear.
	/// </summary>
	void addBlockBtn(float duration){
		
		int hLimit = 280;
		int vLimit = 125;
		
		float tx = GlobatData.rndValue(hLimit * -1, hLimit);
		float ty = GlobatData.rndValue(vLimit * -1, vLimit);
		
		string btnName = "Screen_Combat/Btn_Block";

		GameObject o = (GameObject)Resources.Load(btnName);
		
		GameObject	targetBox = (GameObject)Instantiate (o, new Vector3 (tx, ty, monsterImage.transform.position.z), monsterImage.transform.rotation);
		// Changing the parent keeps the world position, so localPosition is set again next to
		// place the button at (tx, ty) relative to the new parent.
		targetBox.transform.parent = transform.parent;
		
		targetBox.transform.localPosition = new Vector3 (tx, ty, monsterImage.transform.position.z);
		pressBlockBtn pressblockBtn = targetBox.transform.FindChild ("ShieldImage").gameObject.GetComponent<pressBlockBtn>();
		pressblockBtn.disappearDelay = duration;
		
		isWaitingBlockResult = true;

		Buffer cursedBuf = Buffer.getBuffer (player, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CURSED_SHIELD);
		if (cursedBuf != null) {
			// The cursed button mirrors the real one through the origin and is pushed 150 further
			// on any axis where the two sit closer than 150. For example, tx 50 gives cx -50, a
			// gap of 100, so cx becomes 200; tx 100 gives cx -100, a gap of 200, so it stays.
			float cx = 0 - tx;
			float cy = 0 - ty;
			if(Mathf.Abs(cx - tx) < 150){
				cx = tx + 150;
			}
			if(Mathf.Abs(cy - ty) < 150){
				cy = ty + 150;
			}

			string cursedBtnName = "Screen_Combat/Btn_CusedBlock";
			GameObject o1 = (GameObject)Resources.Load(cursedBtnName);
			GameObject	cursedBox = (GameObject)Instantiate (o1, new Vector3 (cx, cy, monsterImage.transform.position.z), monsterImage.transform.rotation);
			cursedBox.transform.parent = transform.parent;
			cursedBox.transform.localPosition = new Vector3 (cx, cy, monsterImage.transform.position.z);
			pressBlockBtn pressCursedBtn = cursedBox.transform.FindChild ("ShieldImage").gameObject.GetComponent<pressBlockBtn>();
			pressCursedBtn.isCursedShield = true;
			// The cursed button carries the debuff's power, truncated to int, as its damage.
			pressCursedBtn.damage = (int)cursedBuf.power;
			pressCursedBtn.disappearDelay = duration;
		}

	}

	/// <summary>
	/// Ends the block window: restores animation speed, clears the wait and PvPBlock flags, and
	/// resumes monster actions outside PvP. In PvP it sends the block result instead.
	/// </summary>
	public void blockCountDown(){
		
		monsterAnimateEffect.speed = monsterAnimateEffectNormalSpeed;
		//  stop waiting block delay and go back to normal attacking feedback
		isWaitingBlockResult = false;
		
		PvPBlock = false;
		if(!PvPCombat){
			pauseMonsterActionbyBlock = false;
		}
		if(PvPCombat){
			sendBlockResultMessage(playerBlockSuccess);
		}

	}


	
	/// <summary>
	/// Checks are ordered and the first match wins: guide combat never blocks, the test flag always
	/// blocks, charge bite always blocks and acid breath never does. Anything else falls through to
	/// the roll.
	/// </summary>
	bool blockHappen(Player checker, Rune.RuneGameList attackSkillID){
		
		if(GlobatData.gv().isGuideCombat){
			return false;
		}

		if (GlobatData.gv ().TEST_FLAG_BLOCK_TEST) {
			return true;
		}

		if (attackSkillID == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_CHARGE_BITE) {
			return true;
		}

		if (attackSkillID == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH) {
			return false;
		}
		
		float randNum = GlobatData.rndValue (1, 1000);
		// A roll of 1–1000 becomes 0.1–100.0. With blocking 25, a roll of 240 (24.0) blocks, while
		// 250 (25.0) does not because the comparison is strict.
		float hitPercentage = randNum / 10f;	// 0.1% based
		
		if (checker.blocking > hitPercentage) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rolls the recycle buffer's probability with an inclusive comparison, so probability 30
	/// triggers on a dice value of 30. On success it shows the message with the rune name filled in
	/// and removes the buffer, so it triggers at most once per buffer.
	/// </summary>
	public bool checkKeepOblation(){

		Buffer BuffRecycle = Buffer.getBuffer (player, Rune.RuneGameList.RUNE_BUFFER_OTH_RECYCLE);
		if (BuffRecycle != null) {
			bool isTrigger = GlobatData.dice100 () <= BuffRecycle.probability;
			if (isTrigger) {
				Rune baseRune = Rune.getBaseRune (Rune.RuneGameList.RUNE_BUFFER_OTH_RECYCLE);
				string fTmp = Localization.Get("Combat_MessageRecycle");
				string fTmp2 = fTmp.Replace("{runename}", baseRune.name);
				displayFloatingMessage(
					fTmp2
				);
				removeBuffer(Rune.RuneGameList.RUNE_BUFFER_OTH_RECYCLE,player);
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}


	}

	/// <summary>
	/// Opens the critical window. Its length is the base count plus the red gold ability value,
	/// raised by the player's proficiency probability and cut by the enemy's foresight probability.
	/// For example, base 2 plus 0.5 gives 2.5; proficiency 20 makes it 3.0; foresight 50 then
	/// halves it to 1.5. Both the current and total counts start equal, and the countdown icon
	/// starts full.
	/// </summary>
	public void displayCriticalSword(){

		Buffer b1 = Buffer.getBuffer(player,Rune.RuneGameList.RUNE_BUFFER_GLOWER);
		if(b1 != null){
			removeBuffer(Rune.RuneGameList.RUNE_BUFFER_GLOWER,player);
		}

		float abilityValue = sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_RED);

		float countTime =  CRITICAL_HIT_COUNT_TIME + abilityValue;

		Buffer b = Buffer.getBuffer (player, Rune.RuneGameList.RUNE_BUFFER_OTH_CRITICAL_PROFICIENT);
		if (b != null) {
			countTime *= 1f + b.probability/100f;
			spotBufIcon(b, player);
		}
		Buffer eb = Buffer.getBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_FORESIGHT);
		if (eb != null) {
			countTime *= (100f-eb.probability)/100f;
			spotBufIcon(eb, enemy);
		}

		currentCriticalCount = countTime;
		totalCriticalCount = countTime;
		criticalCountDownIcon.fillAmount = 1f;
		criticalIcon.transform.gameObject.SetActive (true);
		audio_manager.playUISoundClip (audio_manager.SoundList.combat_btn_critical_appear);
	}

	/// <summary>
	/// When the critical window closes, the icon is hidden and a frenzy curse on the player deals
	/// its power as damage to the player.
	/// </summary>
	void criticalCountDown(){
		criticalIcon.transform.gameObject.SetActive (false);

		Buffer buf = Buffer.getBuffer(player,Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_FRENZY_CURSE);
		if (buf != null) {
			ShakeSmall();
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
			displayNormalMessage(
				fillRuneNameInString(
					Localization.Get("Combat_MessageFrenzyCurse"), Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_FRENZY_CURSE
				)
			);
			damageTarget(false, player, (uint)buf.power, null, buf);
		}
	}

	/// <summary>
	/// Tweens are reset before the sprite is enabled, so each critical replays the scale and fade
	/// from the start.
	/// </summary>
	public void playCriticalEffect(){
		criticalEffectSprite.transform.GetComponent<TweenScale>().ResetToBeginning();
		criticalEffectSprite.transform.GetComponent<TweenAlpha>().ResetToBeginning();
		criticalEffectSprite.gameObject.SetActive(true);
		criticalEffectSprite.transform.GetComponent<TweenScale>().PlayForward();
		criticalEffectSprite.transform.GetComponent<TweenAlpha>().PlayForward();
		displayFloatingMessage(Localization.Get ("CriticalHit"));
	}

	public void disableCriticalEffect(){
		
		criticalEffectSprite.gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns false for the four listed rune IDs and true for every other ID.
	/// </summary>
	public bool noCriticalSkillFilter(Rune.RuneGameList rID){

		if( 
			rID == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_HAUNT
			||
			rID == Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH
			||
			rID == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_STICKY_INGREDIENT
			||
			rID == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SLIPPERY_ENTRAILS
		){
			return false;
		} else {
			return true;
		}
	}


	/// <summary>
	/// Uses the same ordering as blockHappen: guide combat never crits and the test flag always
	/// does. The bloody destroy buffer forces a critical; otherwise checker.critical is compared
	/// against the 0.1-step roll.
	/// </summary>
	public bool criticalHappen(Player checker){
		
		if(GlobatData.gv().isGuideCombat){
			return false;
		}

		if (GlobatData.gv ().TEST_FLAG_CRITICAL_TEST) {
			return true;
		}

		bool activateBuffVorpalHit = Buffer.checkHasBuffer (checker, Rune.RuneGameList.RUNE_BUFFER_OTH_BLOODY_DESTROY);
		if (activateBuffVorpalHit) {
			return true;
		}

		float randNum = GlobatData.rndValue (1, 1000);
		float hitPercentage = randNum / 10f;	// 0.1% based

		if (checker.critical > hitPercentage) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// True if either side carries the duel buffer.
	/// </summary>
	public bool check_RUNE_MON_BUFFER_DIR_DUEL(){
		if(Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DUEL)){
			return true;
		}
		if(Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DUEL)){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rules are checked in order and the first match decides. Guide combat dodges only for the
	/// player with hp below 3. Sniper eye on the attacker or lure on the defender makes
	/// attack-group skills undodgeable. Dominate does the same for debuffer-group skills.
	/// </summary>
	bool dodgeHappen(Player attacker, Player defensor, Skill attackSkill){
		
		if(GlobatData.gv().isGuideCombat){
			if(defensor == player && defensor.hp < 3){
				return true;
			}
			return false;
		}
		
		if (Buffer.checkHasBuffer (attacker, Rune.RuneGameList.RUNE_BUFFER_OTH_SNIPER_EYE)) {
			if(Rune.runeIsAttackGroup (attackSkill.r1)){
				return false;
			}
		}

		if (Buffer.checkHasBuffer (defensor, Rune.RuneGameList.RUNE_BUFFER_ENEMY_LURE)) {
			if(Rune.runeIsAttackGroup (attackSkill.r1)){
				return false;
			}
		}

		if (Buffer.checkHasBuffer (attacker, Rune.RuneGameList.RUNE_BUFFER_OTH_DEBUFFER_DOMINATE)) {
			if(Rune.runeIsDeBufferGroup (attackSkill.r1)){
				return false;
			}
		}
		
		Buffer glutKeepActivY = Buffer.getBuffer (attacker, Rune.RuneGameList.RUNE_BUFFER_WRATH_OF_OGRE);
		// When the attacker has this buffer, the method always returns here. An attack-type skill
		// is dodged when power beats dice100; any other skill is not dodged. Every rule below is
		// skipped.
		if(glutKeepActivY != null){
			if(Rune.runeIsAttackGroup (attackSkill.r1) && Rune.getBaseRune (attackSkill.r1).Type == Rune.RuneTypeList.RUNE_ATTACK){
				bool dh = glutKeepActivY.power > GlobatData.dice100()? true : false;
				if(dh){

					return true;
				}else{
					return false;
				}
			}else{
				return false;
			}
			
		}

		Buffer b = Buffer.getBuffer(defensor,Rune.RuneGameList.RUNE_BUFFER_OTH_THINY);
		if(b!= null){
			// The thiny buffer lets the defender dodge attack-group skills when dice100 falls
			// below its probability.
			if(Rune.runeIsAttackGroup (attackSkill.r1) && GlobatData.dice100() < b.probability){
				spotBufIcon(b, defensor);
				return true;
			}
		}
		
		if(checkCurrentPressedColor() == 1 && attacker == enemy){
			return true;
		}
		// During a combo, the enemy's flaws-finding buffer stops the player from dodging before
		// any roll is made.
		if(duringCombo && defensor == player){
			Buffer buf = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FLAWS_FINDING);
			if(buf != null){
				spotBufIcon(buf, enemy);
				return false;
			}
		}

		float randNum = GlobatData.rndValue (1, 1000);
		float dodgePercentage = randNum / 10f;	// 0.1% based
		float probPatch = 0;
		// A player dagger at level 20 or above adds the rune's probability to hit rate and shows
		// the bonus message after 0.25 seconds.
		if(attackSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER && attackSkill.r1Lv >= 20 && attacker == player){
			probPatch = Rune.getPlayerRune(attackSkill.r1).probability;
			string fTmp = Localization.Get("Buffer_MessageHitRateBouns");
			fTmp = fTmp.Replace("{prob}", probPatch.ToString("F0"));
			StartCoroutine(displayFloatingMessageDelay(fTmp, 0.25f)); 
		}
		// Truncation and the floor at 0 keep a negative hit rate from widening the defender's
		// margin. With dodge 30 and hitRate 10 the margin is 20, so a roll of 150 (15.0) dodges.
		int hitRateTmp = (int)(attacker.hitRate + probPatch);
		if(hitRateTmp < 0){
			hitRateTmp =0;
		}
		
		if (defensor.dodge - hitRateTmp > dodgePercentage) {
			return true;
		}


		// The dodge master fallback ignores the roll and the dagger bonus; it compares only the
		// attacker's raw hitRate against the buffer's probability.
		foreach(Buffer buf in defensor.buf){
			if(buf.ID == Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DODGE_MASTER){
				if(attacker.hitRate < buf.probability){
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// A null skill counts as no match. Otherwise the base rune of r1 is compared against the type.
	/// </summary>
	bool checkSkillType(Skill s, Rune.RuneTypeList type){

		if (s == null) {
			return false;
		} else if (Rune.getBaseRune (s.r1).Type == type) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// A null buffer counts as no match.
	/// </summary>
	bool checkBufferType(Buffer b, Rune.RuneTypeList type){
		
		if (b == null) {
			return false;
		} else if (b.Type == type) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Maps each rebirth buffer to its matching effect still buffer with a value of 1; any other ID
	/// adds nothing.
	/// </summary>
	void addRebirthEffect(Player target, Rune.RuneGameList bufferID){
		switch (bufferID) {
			case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION:
				addStillBufferToTarget (target, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION_EFFECT,1, false);
				break;
			case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER:
				addStillBufferToTarget (target, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER_EFFECT,1, false);
				break;
			case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING:
				addStillBufferToTarget (target, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING_EFFECT,1, false);
				break;
			case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEVICEREPAIR:
				addStillBufferToTarget (target, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEVICEREPAIR_EFFECT,1, false);
				break;
			case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN:
				addStillBufferToTarget (target, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN_EFFECT,1, false);
				break;
			default:
				break;
		}
	}

	// Check Enemy has Rebirth Buffer
	// If the roll succeeds, enemy hp recovers by the buffer's percentage
	bool checkEnemyCanRebirth(Player target, Rune.RuneGameList bufferID){

		// The dice is rolled before the null check. The test monster forces it to 0, so any
		// non-negative probability succeeds.
		Buffer buf = Buffer.getBuffer (target, bufferID);
		int odd = GlobatData.dice100 ();
		if (enemy.ID == Monster.MonsterList.MON999_TEST_MON) {
			odd = 0;
		}
		if (buf != null) {
			if(buf.probability >= odd){
				// Heals by that percentage of max hp; for example, maxHp 500 at probability 30
				// heals 150.
				healTarget ((Player)enemy, (uint)(enemy.maxHp * buf.probability/100f), buf);
				addParticle("Particle_EnemyRebirth");
				audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_PainSuppression);
				displayWarningMessage(
					Localization.Get("Combat_MessageRebirth")
				);
				// play effect
				addRebirthEffect(target,buf.ID);
				removeBuffer(bufferID, enemy);
				Debug.Log ("checkEnemyCanRebirth true, dice = " + odd);
				return true;
			}
		} else {
			return false;
		}
		// A failed roll also removes the buffer, so each rebirth buffer gets one attempt. A
		// missing buffer returns false without any removal.
		removeBuffer (bufferID, enemy);
		Debug.Log ("checkEnemyCanRebirth false");
		Debug.Log ("checkEnemyCanRebirth false, dice = " + odd);
		return false;
	}

	/// <summary>
	/// The selection argument is ignored; it only re-enables the panel's buttons.
	/// </summary>
	public void enableTalkSelectCB(int selection){
		gGreedDevilPanel.enableSelectBtnDelay(0);
	}
	
	// After selecting option
	public void selectedOptionCB(int selection){
		// Every choice first clears the greed devil flag and dazes the enemy. Option 1 forfeits
		// all adventure and combat loot, option 2 halves gold with integer division (7 becomes 3),
		// and option 3 spends 5 gems. Any other value forfeits on dice100 below 30; otherwise the
		// fight starts after 3 seconds.
		gGreedDevilPanel.disableSelectBtnDelay(0);
		GlobatData.gv().isGreedDevilCombat = false;
		sflg_daze_enemy = true;
		if(selection == 1){
			// give up
			GlobatData.gv().adventure_Diamon = 0;
			GlobatData.gv().adventure_Gold = 0;
			GlobatData.gv().adventure_Shard = 0;
			GlobatData.gv().adventure_Crystal_Red = 0;
			GlobatData.gv().adventure_Crystal_Green = 0;
			GlobatData.gv().adventure_Crystal_Purple=0;
			GlobatData.gv().adventure_Crystal_White = 0;
			GlobatData.gv().adventure_Crystal_Yellow = 0;
			GlobatData.gv().adventure_Crystal_Blue = 0;
			GlobatData.gv().combatLootGold = 0;
			GlobatData.gv().combatLootShard = 0;
			GlobatData.gv().combatLoot_Crystal_Blue = 0;
			GlobatData.gv().combatLoot_Crystal_Green = 0;
			GlobatData.gv().combatLoot_Crystal_Purple=0;
			GlobatData.gv().combatLoot_Crystal_Red = 0;
			GlobatData.gv().combatLoot_Crystal_White = 0;
			GlobatData.gv().combatLoot_Crystal_Yellow = 0;
			GlobatData.gv().adventure_Rune.Clear();
			GlobatData.gv().adventure_GogGift.Clear();
			audio_manager.playUISoundClip( audio_manager.SoundList.UI_btn_buy_rune );
			greedDevilExit();
		}else if(selection == 2){
			//pay 50%
			GlobatData.setGold(GlobatData.getGold() / 2u);
			audio_manager.playUISoundClip( audio_manager.SoundList.UI_btn_buy_rune );
			greedDevilExit();
		}else if(selection == 3){
			// use gem
			GlobatData.addGem(-5);
			audio_manager.playUISoundClip( audio_manager.SoundList.UI_buy_gem_used );
			greedDevilExit();
		}else{
			if(GlobatData.dice100()<30){
				// give up
				GlobatData.gv().adventure_Diamon = 0;
				GlobatData.gv().adventure_Gold = 0;
				GlobatData.gv().adventure_Shard = 0;
				GlobatData.gv().adventure_Crystal_Red = 0;
				GlobatData.gv().adventure_Crystal_Green = 0;
				GlobatData.gv().adventure_Crystal_Purple = 0;
				GlobatData.gv().adventure_Crystal_White = 0;
				GlobatData.gv().adventure_Crystal_Yellow = 0;
				GlobatData.gv().adventure_Crystal_Blue = 0;
				GlobatData.gv().combatLootGold = 0;
				GlobatData.gv().combatLootShard = 0;
				GlobatData.gv().combatLoot_Crystal_Blue = 0;
				GlobatData.gv().combatLoot_Crystal_Green = 0;
				GlobatData.gv().combatLoot_Crystal_Purple = 0;
				GlobatData.gv().combatLoot_Crystal_Red = 0;
				GlobatData.gv().combatLoot_Crystal_White = 0;
				GlobatData.gv().combatLoot_Crystal_Yellow = 0;
				GlobatData.gv().adventure_Rune.Clear();
				GlobatData.gv().adventure_GogGift.Clear();
				audio_manager.playUISoundClip( audio_manager.SoundList.UI_btn_buy_rune );
				greedDevilExit();
			}else{
				// The message key ends in a two-digit suffix from the random value, such as 03.
				gGreedDevilPanel.setMessage(Localization.Get("combat_ev_greeddevil02_"+GlobatData.rndValue(1,4).ToString("D2")),0);
				pauseByExitConfirm(false);
				Invoke("greedDevilFight",3);
			}
		}
	}

	/// <summary>
	/// Shows a random farewell line, then the end message at 4.5 seconds, stops the music and
	/// leaves the level at 7.5 seconds.
	/// </summary>
	void greedDevilExit(){
		gGreedDevilPanel.setMessage(Localization.Get("combat_ev_greeddevil02_"+GlobatData.rndValue(1,4).ToString("D2")),0);
		gGreedDevilPanel.setMessage(Localization.Get("combat_ev_greeddevilEnd"),4.5f);
		audio_manager.stopBGM();
		Invoke("normalCombatLevelTranslation",7.5f);
		pauseByExitConfirm(false);
	}

	/// <summary>
	/// Clears the daze and restores the HUD elements hidden during the event.
	/// </summary>
	void greedDevilFight(){
		sflg_daze_enemy = false;
		gGreedDevilPanel.destoryPanel();
		
		monsterName.gameObject.SetActive(true);
		enemyHPBar.gameObject.SetActive(true);
		enemyHPLabel.gameObject.SetActive(true);
		playerHPBar.gameObject.SetActive(true);
		playerHPLabel.gameObject.SetActive(true);
		monsterBreathImage.gameObject.SetActive(true);
	}

	/// <summary>
	/// Tears down lingering combat effects before leaving. The fetus, tower and clone effects are
	/// removed only when removeEffect is true; the rest runs every time. References that are
	/// destroyed are nulled so a second call skips them.
	/// </summary>
	void stopAllItemForExitCombat(bool removeEffect=false){
		GlobatData.setCheckBackKeyOnOff(false);

		if(removeEffect == true){
			removeDevilFetus();
			if(endlessTowerMonsterEffectObj!= null){
				endlessTowerMonsterEffectObj.SetActive(false);
			}
			removeSplitClone();
		}

		if (ParasiticMon != null) {
			ParasiticMon.SetActive(false);
		}

		if(AttachedObj != null){
			RemoveAttachEffect();
		}

		if(crystalShieldObject != null){
			Destroy(crystalShieldObject.gameObject);
			crystalShieldObject = null;
		}

		ComposeEffect_HundredFist_remove();
		removeLavaCore();
		removeVine();
		removeFlare();
		removeTornado();
		removeShadowBlade();
		removeMagicBomb();
		RemoveAcidBreathEffect();
		addTrueSeeingEffect(false);
		removeAllParticleObjectFromList();
		sFlagEarthQuake = false;

		if(gEfectObj_runeAbsorb != null){
			gEfectObj_runeAbsorb.GetComponent<runeEffect_runeAbsorb>().destoryParticle();
			DestroyObject(gEfectObj_runeAbsorb,0.5f);
			gEfectObj_runeAbsorb = null;
		}

		if(bVisionEffectActive){
			StartCoroutine(addVisionEffect(false));
		}

		if (PollutionObjs.Count > 0) {
			foreach(GameObject o in PollutionObjs){
				o.SetActive(false);
			}
		}
		monsterSkillBtn.SetActive(false);
		if(enemyDazeEffect != null){
			DestroyObject(enemyDazeEffect);
		}

		if(playerDazeEffect != null){
			DestroyObject(playerDazeEffect);
		}

		if(godGiftPurpleDazeEffect != null){
			DestroyObject(godGiftPurpleDazeEffect);
		}

		// Both pause states are lifted so exiting cannot leave the scene paused.
		returnBtn.transform.parent.gameObject.SetActive(false);	//  also stops disappearing effect
		if(pauseFlag_exitConfirm){
			pauseByExitConfirm(false);
		}
		if(pauseFlag_pauseBtn){
			pauseByPauseBtn(false);
		}
		symbolPanel.gameObject.SetActive(false);
		ability_player_Container.SetActive(false);
		removeGhoulFood();
	}
	
	/// <summary>
	/// Plays the monster death animation unless a dig succeeded or this is the Ajorah final; those
	/// cases only fade the container through its zero-delay alpha tweens. Summon-return and
	/// endless-mission combats stop after that, without victory text or loot.
	/// </summary>
	void displayVictoryText(){

		if( sflg_Dig_Success == false && !GlobatData.gv().isAjorahFinalCombat){
			audio_manager.playUISoundClip(monsterDeatSound);
			audio_manager.playUISoundClip(audio_manager.SoundList.effect_combat_monster_dead);
			monsterImage.transform.GetComponent<Animator>().enabled = false;
			monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
			monsterImage.transform.GetComponent<TweenColor>().enabled = true;
			monsterImage.transform.GetComponent<TweenScale>().enabled = true;
			particleMonsterDead.Play();
		}else{
			TweenAlpha[] allTA = monsterContainer.GetComponents<TweenAlpha>();
			foreach(TweenAlpha ta in allTA){
				if(ta.delay == 0){
					ta.PlayForward();
				}
			}
		}

		if(GlobatData.gv().isReturnFromSummonCombat){
			return;
		}

		if(GlobatData.gv ().isEndlessMissionCombat){
			return;
		}

		
		if(!GlobatData.gv().isArenaFight){
			if(gMissionCompleteFlag){
				combatVictoryText.GetComponent<UITexture>().mainTexture = 
					(Texture2D)Resources.Load("Screen_CombatResult/勝負圖字Clear",typeof(Texture2D));
				missionCompleteLabel.SetActive(true);
				// The ET mission flag decides which progress record is marked complete.
				if (gETMissionCompleteFlag) {
					GlobatData.changeGlobalETMissionProgress (Mission.MissionProgress.MP_COMPLETE);
				}else{
					GlobatData.changeGlobalMissionProgress(Mission.MissionProgress.MP_COMPLETE);
				}
			}
			// Potion combats delay the loot table to 2 seconds instead of enabling the victory
			// text tweens.
			if(GlobatData.gv().isAddEnemyPotionCombat){
				lootTable.GetComponent<TweenAlpha>().delay = 2f;
			}else{
				combatVictoryText.GetComponent<TweenAlpha>().enabled = true;
				combatVictoryText.GetComponent<TweenScale>().enabled = true;
			}
			if(Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNES_DEBUFFER_YELLOW_RICH) == false && 
				sflg_Dig_Success == false && 
				GlobatData.gv().isAjorahFinalCombat == false
			){
				displayCrystalParticle();
			}
		}else{
			displayArenaLoot();
		}
	}

	/// <summary>
	/// The mission-complete sound replaces the normal win sound.
	/// </summary>
	public void playVictorySound(){

		if(gMissionCompleteFlag){
			audio_manager.playUISoundClip(audio_manager.SoundList.effect_combat_mission_complete);
		}else{
			audio_manager.playUISoundClip(audio_manager.SoundList.effect_combat_win);
		}
	}

	/// <summary>
	/// Ladder fights pay only on every fifth round, so round 10 pays and round 7 returns without
	/// showing the loot table. Death matches pay every round. The prize goes to the global gold and
	/// to the running arena total.
	/// </summary>
	public void displayArenaLoot(){
		List<Transform> allLoot = new List<Transform>();
		
		float lootDisplayDelay = 1.5f;
		float lootDisplaySpace = 0.25f;
		
		if(GlobatData.gv().isLadderFight){
			if(GlobatData.gv().arenaRound % 5 == 0){
				int ladderMilestonePrize = ArenaRank.getArenaLadderPrize(GlobatData.gv().arenaRound);
				allLoot.Add(lootGold.transform);
				emitGoldParticle(ladderMilestonePrize);
				lootGold.setLootLabel(ladderMilestonePrize, lootDisplayDelay);
				GlobatData.addGold(ladderMilestonePrize);
				GlobatData.gv().arenaGoldLoot+=ladderMilestonePrize;
				lootDisplayDelay += lootDisplaySpace;
			}else{
				return;
			}
		}else{
			int deathMatchPrize = ArenaRank.getArenaDeathMatchPrize(GlobatData.gv().arenaRound);
			allLoot.Add(lootGold.transform);
			emitGoldParticle(deathMatchPrize);
			lootGold.setLootLabel(deathMatchPrize, lootDisplayDelay);
			GlobatData.addGold(deathMatchPrize);
			GlobatData.gv().arenaGoldLoot+=deathMatchPrize;
			lootDisplayDelay += lootDisplaySpace;
		}
		
		float yVal = 0f;
		
		// Lays out one to four entries symmetrically; here exactly one entry is added, so it is
		// centred at x 0.
		if(allLoot.Count == 1){
			allLoot[0].localPosition = new Vector3(0,yVal,0);
		}
		else if(allLoot.Count == 2){
			allLoot[0].localPosition = new Vector3(-120,yVal,0);
			allLoot[1].localPosition = new Vector3(120,yVal,0);
		}
		else if(allLoot.Count == 3){
			allLoot[0].localPosition = new Vector3(-180,yVal,0);
			allLoot[1].localPosition = new Vector3(0,yVal,0);
			allLoot[2].localPosition = new Vector3(180,yVal,0);
		}
		else if(allLoot.Count == 4){
			allLoot[0].localPosition = new Vector3(-270,yVal,0);
			allLoot[1].localPosition = new Vector3(-90,yVal,0);
			allLoot[2].localPosition = new Vector3(90,yVal,0);
			allLoot[3].localPosition = new Vector3(270,yVal,0);
		}
		else{
			return;
		}
		
		lootTable.GetComponent<TweenAlpha>().delay = 1f;
		lootTable.SetActive(true);
	}
	

}
