/*
 * Applies the heal and damage side of combat for the player and the enemy, and also runs the mine
 * loot result screen, a monster image browser and the reactions to buffers. Coroutine wrappers
 * wait either 0.25 seconds or the skill rune's hpChangeDelay, then call healTarget, damageTarget
 * or damageTargetByEFTAttack. Those methods scale the value, run the buffer hooks, start the
 * visual effect and schedule the HP change for when that effect ends. Heal and damage feed into
 * each other: Blasphemy turns a heal into damage, Stone Wind Green turns dealt damage into a heal,
 * and check_BUF_DEBUF_Buffer can start further damage or heals. The shared player and enemy
 * objects and the GlobatData.gv() totals hold the state these methods read and change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour {
	
	#region SHOW LOOT
	/// <summary>
	/// Credits the finished mine to the adventure totals, copies those totals into the combat loot
	/// fields, lays out the loot icon and then starts the move to the combat result scene. A shard
	/// mine pays additionShard shards; any other mine pays additionCrystal crystals of the colour
	/// given by gMineType.
	/// </summary>
	public void displayMineLoot(){
		List<Transform> activeLoot = new List<Transform>();
		float lootPopUpTime = 1.5f;
		float popUpInterval = 0.25f;

		if (GlobatData.gv().checkMineIsShard()) {
			activeLoot.Add (lootShard.transform);
			lootShard.setLootLabel (additionShard, lootPopUpTime);
			GlobatData.gv().adventure_Shard += (uint)additionShard;
		}
		else {
			// If gMineType matches none of the six colours, no crystal total grows, yet the
			// crystal icon below still shows additionCrystal.
			if (GlobatData.gv().gMineType == combatScreen_crystalMine.mineType.MINE_CRYSTAL_RED)
				GlobatData.gv().adventure_Crystal_Red += (uint)additionCrystal;
			else if (GlobatData.gv().gMineType == combatScreen_crystalMine.mineType.MINE_CRYSTAL_GREEN)
				GlobatData.gv().adventure_Crystal_Green += (uint)additionCrystal;
			else if (GlobatData.gv().gMineType == combatScreen_crystalMine.mineType.MINE_CRYSTAL_PURPLE)
				GlobatData.gv().adventure_Crystal_Purple += (uint)additionCrystal;
			else if (GlobatData.gv().gMineType == combatScreen_crystalMine.mineType.MINE_CRYSTAL_WHITE)
				GlobatData.gv().adventure_Crystal_White += (uint)additionCrystal;
			else if (GlobatData.gv().gMineType == combatScreen_crystalMine.mineType.MINE_CRYSTAL_YELLOW)
				GlobatData.gv().adventure_Crystal_Yellow += (uint)additionCrystal;
			else if (GlobatData.gv().gMineType == combatScreen_crystalMine.mineType.MINE_CRYSTAL_BLUE)
				GlobatData.gv().adventure_Crystal_Blue += (uint)additionCrystal;

			activeLoot.Add (lootCrystal.transform);
			lootCrystal.setLootLabel (additionCrystal, lootPopUpTime);
		}
		
		// Shard, gold and crystal loot fields are overwritten with the running adventure totals,
		// but EXP is added to, so each call adds the selected stage's dungeon exp once more.
		GlobatData.gv().combatLootShard = GlobatData.gv().adventure_Shard;
		GlobatData.gv().combatLootGold = GlobatData.gv().adventure_Gold;
		GlobatData.gv().combatLootEXP += (uint)DungeonList.getDungeon(GlobatData.gv().selectedStage).exp;

		GlobatData.gv().combatLoot_Crystal_Red 		= 	GlobatData.gv().adventure_Crystal_Red;
		GlobatData.gv().combatLoot_Crystal_Green 	= 	GlobatData.gv().adventure_Crystal_Green;
		GlobatData.gv().combatLoot_Crystal_Purple 	= 	GlobatData.gv().adventure_Crystal_Purple;
		GlobatData.gv().combatLoot_Crystal_White 	= 	GlobatData.gv().adventure_Crystal_White;
		GlobatData.gv().combatLoot_Crystal_Yellow 	= 	GlobatData.gv().adventure_Crystal_Yellow;
		GlobatData.gv().combatLoot_Crystal_Blue 	= 	GlobatData.gv().adventure_Crystal_Blue;
		
		lootPopUpTime += popUpInterval;

		float btnY = 0.0f;
		// The branches above add exactly one icon, so the single centred layout is the one reached
		// here. The other layouts spread icons evenly around x = 0, e.g. two icons at -120 and
		// 120, or four at -270, -90, 90 and 270, each 180 apart.
		if(activeLoot.Count == 1){
			activeLoot [0].localPosition = new Vector3 (0.0f, btnY, 0.0f);
		}
		else if(activeLoot.Count == 2){
			activeLoot [0].localPosition = new Vector3 (-120.0f, btnY, 0.0f);
			activeLoot [1].localPosition = new Vector3 (120.0f, btnY, 0.0f);
		}
		else if(activeLoot.Count == 3){
			activeLoot [0].localPosition = new Vector3 (-180.0f, btnY, 0.0f);
			activeLoot [1].localPosition = new Vector3 (0.0f, btnY, 0.0f);
			activeLoot [2].localPosition = new Vector3 (180.0f, btnY, 0.0f);
		}
		else if(activeLoot.Count == 4){
			activeLoot [0].localPosition = new Vector3 (-270.0f, btnY, 0.0f);
			activeLoot [1].localPosition = new Vector3 (-90.0f, btnY, 0.0f);
			activeLoot [2].localPosition = new Vector3 (90.0f, btnY, 0.0f);
			activeLoot [3].localPosition = new Vector3 (270.0f, btnY, 0.0f);
		}
		else{
			// Any other count leaves the method before the table, sound and scene change, though
			// the totals above are already updated.
			return;
		}

		// The table's alpha tween waits one second before it starts.
		lootTable.GetComponent<TweenAlpha>().delay = 1.0f;
		lootTable.SetActive(true);
		GlobatData.gv().isBossFight = true;
		audio_manager.stopBGM();
		// Invoke finds the method by its name string, so renaming playMineLootSound silently stops
		// the sound; the sound plays 2.5 seconds after the BGM stops.
		Invoke("playMineLootSound",2.5f );
		GlobatData.setLevelTranslation((6.0f), 1f,1f,GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult));
	}

	void playMineLootSound(){
		audio_manager.playUISoundClip(audio_manager.SoundList.mine_loot);
	}

	#endregion
	
	#region TEST FEATURE
	
	/// <summary>
	/// Steps to the next name in monsterImageArray, wrapping from the last name back to index 0,
	/// and rebuilds the monster display from that texture. Each name must match a Texture2D under
	/// Resources at Image_Monster/Temp, because the loaded texture's width and height are read
	/// without a null check.
	/// </summary>
	public void nextMonImage(){
		testMonsterImageIdx++;	
		if(testMonsterImageIdx == monsterImageArray.Length){
			testMonsterImageIdx = 0;
		}
		string tempMSImage = "Image_Monster/Temp/" + monsterImageArray[testMonsterImageIdx];
		monsterName.setTextContent(monsterImageArray[testMonsterImageIdx]);

		Texture2D monsterTex2D = (Texture2D)Resources.Load(tempMSImage, typeof(Texture2D));
		monsterBreathImage.mainTexture = monsterTex2D;
		monsterImage.SetDimensions(monsterTex2D.width,monsterTex2D.height);
		monsterBreathImage.SetDimensions(monsterTex2D.width,monsterTex2D.height);
		// Integer division: a 201-pixel-tall texture puts the breath image at y = -100.
		monsterBreathImage.transform.localPosition = new Vector3(0,-(monsterTex2D.height/2), 0);
		
		
		TweenPosition breathTweenPos = monsterBreathImage.transform.GetComponent<TweenPosition>();
		// The position tween restarts from the newly set position, so the breathing motion follows
		// the new texture's size.
		breathTweenPos.from = new Vector3(monsterBreathImage.transform.localPosition.x,monsterBreathImage.transform.localPosition.y ,monsterBreathImage.transform.localPosition.z );
		
		
		// The height tween grows the breath image by 10 pixels, e.g. from 200 to 210.
		TweenHeight breathHeight =  monsterBreathImage.GetComponent<TweenHeight>();
		breathHeight.from =  monsterTex2D.height;
		breathHeight.to = monsterTex2D.height + 10 ;
		
		
		this.setMonsterShadow(monsterTex2D);
	}
	
	/// <summary>
	/// Mirror of nextMonImage that steps backwards; going below 0 wraps to the last index, so with
	/// five names index 0 goes to 4.
	/// </summary>
	public void preMonImage(){
		testMonsterImageIdx--;	
		if(testMonsterImageIdx < 0 ){
			testMonsterImageIdx = monsterImageArray.Length -1;
		}
		string tempMSImage = "Image_Monster/Temp/" + monsterImageArray[testMonsterImageIdx];
		monsterName.setTextContent(monsterImageArray[testMonsterImageIdx]);
		
		Texture2D  monsterTex2D = (Texture2D)Resources.Load(tempMSImage, typeof(Texture2D));
		monsterBreathImage.mainTexture = monsterTex2D;
		monsterImage.SetDimensions(monsterTex2D.width,monsterTex2D.height);
		monsterBreathImage.SetDimensions(monsterTex2D.width,monsterTex2D.height);
		monsterBreathImage.transform.localPosition = new Vector3(0,-(monsterTex2D.height/2), 0);

		
		TweenPosition breathTweenPos = monsterBreathImage.transform.GetComponent<TweenPosition>();
		breathTweenPos.from = new Vector3(monsterBreathImage.transform.localPosition.x,monsterBreathImage.transform.localPosition.y ,monsterBreathImage.transform.localPosition.z );
		
		
		TweenHeight breathHeight =  monsterBreathImage.GetComponent<TweenHeight>();
		breathHeight.from =  monsterTex2D.height;
		breathHeight.to = monsterTex2D.height + 10 ;

		this.setMonsterShadow(monsterTex2D);
		
	}
	#endregion

	#region AFFECT - Heal Effect
	/// <summary>
	/// Waits, then applies the heal through healTarget with applyAbility set to true. When the
	/// target is the enemy, the wait is the hpChangeDelay of skill.r1's animation script, so skill
	/// must not be null on that path; any other target waits 0.25 seconds.
	/// </summary>
	IEnumerator healTargetAfterAttack(Player target, Skill skill, uint heal, Buffer buffer = null){
		bool casterIsPlayer = (target == enemy)? true:false;
		
		float addDelay = 0.25f;	
		if(casterIsPlayer){
			addDelay = Rune.getRuneAnimateScript(skill.r1).hpChangeDelay;
		}
		Debug.Log("addDelay = " + addDelay );
		yield return new WaitForSeconds(addDelay);
		
		healTarget(target, heal, buffer);
	}

	/// <summary>
	/// Changes HP without any of the rules in healTarget: Blasphemy, Injuries, element scaling, the
	/// green god buffers and Jealous Word are all skipped. The heal goes in as a positive value,
	/// the opposite sign to the damage paths, which pass negative changes.
	/// </summary>
	private void healTargetDirectly(Player target, uint healValue){
		bool casterIsPlayer = (target == enemy)? false:true;

		if (casterIsPlayer) {
			setPlayerHP ((float)healValue);
		} else {
			setEnemyHP ((float)healValue);
		}
		
		applyHealVisualEffect ( null,healValue,casterIsPlayer);
	}

	/// <summary>
	/// Short form that passes applyAbility as true.
	/// </summary>
	private void healTarget(Player target, uint heal, Buffer buffer = null){
		healTarget(target, heal, buffer, true);
	}


	/// <summary>
	/// Resolves a heal on target. With Blasphemy on the target, the heal is turned into damage
	/// instead. Otherwise Injuries may cancel it, a buffer-based heal is scaled by its rune's
	/// element value, green god buffers on the player can cancel enemy heals, and Jealous Word on
	/// the other side gives the healer the same amount. Any target other than the enemy object is
	/// treated as the player.
	/// </summary>
	private void healTarget(Player target, uint heal, Buffer buffer,bool applyAbility){
		bool targetIsPlayer = (target == enemy)? false:true;

		uint healValue = heal;

		// A heal coming from the first-aid device buffer is never redirected by Blasphemy.
		bool applyMonBufBlasphemy = true;
		if(buffer != null){
			if(buffer.ID == Rune.RuneGameList.RUNE_MON_BUFFER_DAP_FIRST_AID_DEVICE){
				applyMonBufBlasphemy = false;
			}
		}
			

		if (Buffer.checkHasBuffer (target, Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY) && applyMonBufBlasphemy) 
		{
			if(targetIsPlayer){
				ShakeSmall();
				displayNormalMessage(fillRuneNameInString(Localization.Get("Combat_MessageBlasphemy") , Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY));
			}
			else{
				displayFloatingMessage(fillRuneNameInString(Localization.Get("Combat_MessageBlasphemy") , Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY));
			}

			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_blasphemy);
			
			// Damage equals the heal times the Blasphemy probability as a percent, truncated: a
			// 200 heal at probability 50 deals 100. That damage goes to damageTarget, where
			// calculateDamage can change it further; the target's HP does not rise.
			float prob = Buffer.getBuffer(target,Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY).probability / 100.0f;
			damageTarget(false, target,(uint)( (float)healValue * prob), null,Buffer.getBuffer(target,Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY) );
		} else {
			// Injuries only zeroes the amount; the heal visual and the Jealous Word step still run
			// with 0.
			if (Buffer.checkHasBuffer (target, Rune.RuneGameList.RUNE_DEBUFFER_OTH_INJURIES)) {
				healValue = 0;
			}

			if (targetIsPlayer) {
				if (buffer != null) {
					Rune buffer_rune;
					Skill skill_rune;

					// A rune gem the player owns uses the player's own rune and skill; otherwise
					// the base rune and a temporary skill at the buffer's level are used.
					if (GlobatData.checkHaveRuneGem (buffer.ID)) {
						buffer_rune = Rune.getPlayerRune (buffer.ID);
						skill_rune = Skill.composePlayerSkill (buffer.ID);
					} else {
						buffer_rune = Rune.getBaseRune (buffer.ID);
						skill_rune = Skill.composeTempSkill (buffer.ID, buffer.LV);
					}
											
					// Scaling needs applyAbility and a rune with some enhance power or
					// probability. The heal is multiplied by the element value against the
					// player's crystal type and rounded up, e.g. 100 × 1.204 = 120.4 becomes 121.
					if (applyAbility) {
						if (buffer_rune.EnhancePower > 0  || buffer_rune.EnhanceProbability > 0 ){
							float ypower = ((float)healValue * Buffer.getElementEffectValue(skill_rune, player.crystalType));
							healValue = (uint)Mathf.CeilToInt(ypower);
						}
					}	
				}

				setPlayerHP((float)healValue);
			} else {
				if (buffer != null) {
					// Enemy heals use the enhanced rune for the buffer's level, scale against the
					// enemy's crystal type and round up the same way.
					Rune buffer_rune = Rune.getEnhancedRune(buffer.ID, buffer.LV);
					if (buffer_rune.EnhancePower > 0  || buffer_rune.EnhanceProbability > 0 ){
						Skill tempS = Skill.composeTempSkill (buffer.ID, buffer.LV);
						float ypower = ((float)healValue * Buffer.getElementEffectValue(tempS, enemy.crystalType));

						healValue = (uint)Mathf.CeilToInt(ypower);
					}
				}
				
				
				// Any one of these four player buffers cancels each enemy heal that reaches this
				// branch, after scaling and including heals from buffers.
				if ( (Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_RED) ||
				      Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_PURPLE)||
				      Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_WHITE) ||
				      Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_BLUE) )  ) {
					healValue = 0;
				}
				
				setEnemyHP((float)healValue);
				
			}
			// The shown number is the final value, 0 included.
			applyHealVisualEffect ( null,healValue,targetIsPlayer);
			
			//Buffer - Jealous Word (heal to healer)
			Player tempHealer = targetIsPlayer? enemy : player;
			// The healer is the side other than the target; if it carries Jealous Word, it gains
			// the same healValue already given to the target. When the enemy is the healer, the
			// green god buffers on the player zero that second heal, and the visual then shows 0.
			Buffer jealousWordBuff = Buffer.getBuffer(tempHealer, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_JEALOUS_WORD);
			if(jealousWordBuff != null){
				if(targetIsPlayer){	
					if ( (Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_RED) ||
					      Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_PURPLE)||
					      Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_WHITE) ||
					      Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNEG_GOD_GREEN_BLUE) )  ) {
						healValue = 0;
					}
					setEnemyHP((float)healValue);
				}else{
					setPlayerHP((float)healValue);
				}
				
				applyHealVisualEffect ( null,healValue,!targetIsPlayer);
			}
		}

	}
	#endregion

	#region AFFECT - Damage Effect

	/// <summary>
	/// Waits, then runs damageTarget. The rune's hpChangeDelay is used when the target is the
	/// enemy, or for Blood Bolt when the target is the player; in every other case, and whenever
	/// skill is null, the wait is 0.25 seconds.
	/// </summary>
	IEnumerator damageTargetAfterAttack(bool applyDCN, Player target, uint damage, Skill skill,Buffer buffer = null){
		bool casterIsPlayer = (target == enemy)? true:false;

		if (skill != null) {
			if(skill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT ){
				casterIsPlayer = (target == enemy)? false:true;
			}
		}

		float addDelay = 0.25f;			
		if(casterIsPlayer){
			if(skill != null){
				addDelay = Rune.getRuneAnimateScript(skill.r1).hpChangeDelay;
			}
		}
		Debug.Log("addDelay = " + addDelay );
		yield return new WaitForSeconds(addDelay);
		Debug.Log("damageTargetAfterAttack = " + addDelay );
		damageTarget(applyDCN,target, damage,skill, buffer);
	}

	/// <summary>
	/// Works like damageTargetAfterAttack, but the rune delay is used when the target is the
	/// player, the side a reflected hit returns to.
	/// </summary>
	IEnumerator reflectDamageAfterAttack(bool applyDCN, Player target, uint damage, Skill skill, Buffer buffer){
		bool casterIsPlayer = (target == player)? true:false;

		float addDelay = 0.25f;			
		if(casterIsPlayer){
			if(skill != null){
				addDelay = Rune.getRuneAnimateScript(skill.r1).hpChangeDelay;
			}
		}
		Debug.Log("addDelay = " + addDelay );
		yield return new WaitForSeconds(addDelay);

		damageTarget(applyDCN,target, damage,skill, buffer);
	}

	/// <summary>
	/// Waits a caller-given number of seconds instead of the rune delay.
	/// </summary>
	IEnumerator damageTargetDelay(bool applyDCN, Player target, uint damage, Skill skill,Buffer buffer,float delay){
		yield return new WaitForSeconds(delay);	
		damageTarget(applyDCN,target, damage,skill, buffer);
	}


	/// <summary>
	/// Resolves a hit on target: calculateDamage turns the raw value into final damage,
	/// check_DAP_Buffer runs on that value, the visual effect starts, and the HP change is
	/// scheduled for when the effect ends. Only a target equal to the player object counts as the
	/// player.
	/// </summary>
	private void damageTarget(bool applyDCN, Player target, uint damage, Skill skill = null,Buffer buffer = null){
		bool targetIsPlayer = (target == player)? true:false;

		bool hasAttackSelf = false;
		float effectDuration = (float)(0.0f);

		int refinedDamageValue = 0;
		//修正黑血傷害
		if (skill!= null && skill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT && !targetIsPlayer){
			hasAttackSelf = true;

			// calculateDamage returns an int, and a negative result wraps when cast to uint. The
			// cast back to int restores the sign so the negative can be caught: -5 becomes
			// 4294967291, goes back to -5, then is set to 0.
			damage = (uint)(calculateDamage (enemy, enemy, skill, buffer, (int)damage, false,applyDCN));
			refinedDamageValue = (int)damage;

			if (refinedDamageValue < 0) {
				damage = 0;
			}
			check_DAP_Buffer (enemy, enemy, skill, buffer, (int)damage, false);
		}

		// In the normal case the attacker is the side opposite the target.
		if (!hasAttackSelf) {
			if (targetIsPlayer){
				damage = (uint)(calculateDamage (enemy, player, skill, buffer, (int)damage, false,applyDCN));
				refinedDamageValue = (int)damage;

				if (refinedDamageValue < 0) {
					damage = 0;
				}
				check_DAP_Buffer (enemy, player, skill, buffer, (int)damage, false);
			} else {
				damage = (uint)(calculateDamage (player, enemy, skill, buffer, (int)damage, false,applyDCN));
				refinedDamageValue = (int)damage;

				if (refinedDamageValue < 0) {
					damage = 0;
				} 
				check_DAP_Buffer (player, enemy, skill, buffer, (int)damage, false);
			}
		}

		// Blood Bolt only shows a damage number and leaves effectDuration at 0, so its HP change
		// is not delayed. Every other skill, and a null skill, plays the full attack effect and
		// waits the duration it returns.
		if (skill != null) {
			if (skill.r1 != Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT) {
				effectDuration = applyAttackVisualEffect (skill, damage, !targetIsPlayer,false,false,false,false,buffer);
			} else {
				displayDamageNumber(damage, false, false,false, !targetIsPlayer,0.25f);
			}
		} else {
			effectDuration = applyAttackVisualEffect (skill, damage, !targetIsPlayer,false,false,false,false,buffer);
		}

		if (targetIsPlayer == false) {
			// A uint times an int is computed as a long, so the negation does not wrap.
			float actualHP = (float)(damage * -1);
			// When bPlayerWillDie is set and the player lacks Outsider Eye Green, the hit is
			// replaced by one that takes all but rndValue(10,20) of the enemy's HP: with 500 HP
			// and a roll of 15, the change is -485.
			if(bPlayerWillDie && !Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN)){
				actualHP = -(enemy.hp-GlobatData.rndValue(10,20));
			}
			StartCoroutine(setEnemyHPWait(actualHP, effectDuration));
		} else {
			float actualHP = (float)(damage * -1);
			StartCoroutine(setPlayerHPWait(actualHP, effectDuration));
		}

	}

	/// <summary>
	/// Waits the skill's hpChangeDelay whenever skill is non-null, whichever side is hit, and 0.25
	/// seconds otherwise, then runs damageTargetByEFTAttack.
	/// </summary>
	IEnumerator damageTargetByEFTAttackFixDelay(bool applyDCN, Player target, int damage, Skill skill,Buffer buffer ,bool criticalHit){
		float addDelay = 0.25f;			
		if(skill != null){
			addDelay = Rune.getRuneAnimateScript(skill.r1).hpChangeDelay;
		}
		Debug.Log("addDelay = " + addDelay );
		yield return new WaitForSeconds(addDelay);
		damageTargetByEFTAttack(applyDCN,target, damage,skill, buffer,criticalHit);
	}

	/// <summary>
	/// Same as the fixed-delay form, except the rune delay applies only when the target is the
	/// enemy.
	/// </summary>
	IEnumerator damageTargetByEFTAttackDelay(bool applyDCN, Player target, int damage, Skill skill,Buffer buffer ,bool criticalHit){
		bool casterIsPlayer = (target == enemy)? true:false;
		
		float addDelay = 0.25f;			
		if(casterIsPlayer){
			if(skill != null){
				addDelay = Rune.getRuneAnimateScript(skill.r1).hpChangeDelay;
			}
		}
		Debug.Log("addDelay = " + addDelay );
		yield return new WaitForSeconds(addDelay);
		damageTargetByEFTAttack(applyDCN,target, damage,skill, buffer,criticalHit);
	}

	/// <summary>
	/// Resolves an attack hit, applying its multipliers before calculateDamage sees the value:
	/// element value, then critical, then the pressed colour check. The result feeds the DAP and
	/// AAP buffer hooks, the visual, Stone Wind Green's heal, the scheduled HP change and the
	/// Revenge Blade record. The caster is the side opposite a player or enemy target.
	/// </summary>
	private void damageTargetByEFTAttack(bool applyDCN, Player target, int damage, Skill skill,Buffer buffer = null,bool criticalHit = false){
		bool targetIsPlayer = (target == player)? true:false;
		float effectDuration = (float)(0.0f);

		Player caster = (targetIsPlayer == false)? player : enemy;

		// Element scaling applies only to hits on the enemy and skips Crystal Blast; the int cast
		// truncates, e.g. 101 × 1.5 = 151.5 gives 151.
		if (skill != null) {
			if (target == enemy) {
				if (skill.r1 != Rune.RuneGameList.RUNE_ATTACK_CRYSTAL_BLAST) {
					damage = (int)((float)damage * Buffer.getElementEffectValue (skill, enemy.crystalType));
				}
			}
		}
				
		// A critical hit doubles damage, or quadruples it if the caster has any of these four red
		// god buffers.
		if (criticalHit) {

			if ( (Buffer.checkHasBuffer (caster, Rune.RuneGameList.RUNEG_GOD_RED_GREEN) ||
			      Buffer.checkHasBuffer (caster, Rune.RuneGameList.RUNEG_GOD_RED_PURPLE)||
			      Buffer.checkHasBuffer (caster, Rune.RuneGameList.RUNEG_GOD_RED_WHITE) ||
			      Buffer.checkHasBuffer (caster, Rune.RuneGameList.RUNEG_GOD_RED_YELLOW) ) ) {
				damage *= 4;
			} else {
				damage *= 2;
			}
			
		}

		// This doubling stacks with the critical one: 100 with a red god crit and a result of 3
		// becomes 800.
		if (checkCurrentPressedColor () == 3) {
			damage *= 2;
		}

		if (targetIsPlayer) {
			damage = calculateDamage (enemy, player, skill, buffer, damage, criticalHit,applyDCN);
		} else {
			damage = calculateDamage (player, enemy, skill, buffer, damage, criticalHit,applyDCN);
		}	

		// Negative results from calculateDamage are clamped to 0 before the buffer hooks and the
		// visual see them.
		if(damage < 0){
			damage = 0;
		}

		if (targetIsPlayer) {
			check_DAP_Buffer (enemy, player, skill, buffer, damage, criticalHit);
		} else {
			check_DAP_Buffer (player, enemy, skill, buffer, damage, criticalHit);
		}
		
		check_AAP_Buffer ( caster, target, skill, damage, criticalHit);

		effectDuration = applyAttackVisualEffect (skill, (uint)damage, !targetIsPlayer, criticalHit,false, false,false,buffer);


		// The caster heals by the damage dealt, through healTarget with no buffer, so Blasphemy or
		// Injuries on the caster still act on that heal.
		if (Buffer.checkHasBuffer (caster, Rune.RuneGameList.RUNEG_STONE_WIND_GREEN)) {
			if(damage > 0 ){
				healTarget(caster, (uint)damage, null);
			}
		}




		if (targetIsPlayer == false) {

			float actualHP = damage * -1;
			StartCoroutine (setEnemyHPWait (actualHP, effectDuration));

			// Goblin Big Bomb also takes the same amount from the player and shakes the screen
			// hard once the effect ends.
			if(skill != null && skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB_PLAYER){
				Invoke("ShakeBig",effectDuration);
				StartCoroutine (setPlayerHPWait (actualHP, effectDuration));
			}

		} else {
			float actualHP = damage * -1;

			StartCoroutine (setPlayerHPWait (actualHP, effectDuration));
		}	


		//for buffer MON_BUFFER_REVENGE_BLADE
		if(targetIsPlayer){
			// Stores only the latest hit per side; a later call replaces it, and a zero hit stores
			// 0.
			RevengeBladeDamage_CausedByEnemy = (uint)(damage);
		}
		else{
			RevengeBladeDamage_CausedByPlayer = (uint)(damage);
		}
	}

	/// <summary>
	/// Deals damage as given, with no calculateDamage, no buffer hooks and no clamp. The HP change
	/// waits a fixed 1.0 second rather than the effect duration.
	/// </summary>
	private void directDamageTarget(Player target, uint damage, Skill skill = null, Buffer buffer = null){
		bool chkIsPlayer = (target == player)? true:false;

		applyAttackVisualEffect (skill, damage, !chkIsPlayer,false,false, false,false,buffer);

		if (chkIsPlayer == false) {
			Debug.Log("directDamageTarget: "+ damage );

			float actualHP = (float)(damage * -1);

			StartCoroutine (setEnemyHPWait (actualHP, 1.0f));


		} else {
			float actualHP = (float)(damage * -1);


			StartCoroutine (setPlayerHPWait (actualHP, 1.0f));
		}
	}
	#endregion
	

	#region Ability - Add / Check

	/// <summary>
	/// Adds or removes one buffer's element ability on every player skill. The amount is the rune's
	/// crystal percentage for cType scaled by the buffer's probability and truncated, e.g. 20 at
	/// probability 50 gives 10. Removing subtracts the recomputed figure, so it cancels the earlier
	/// add only if the buffer's probability and cType are unchanged.
	/// </summary>
	private void add_Skill_Element_Ability(Buffer buf, GlobatData.crystalType cType, bool isAdd){
		Skill[] skillArray = getPlayerAllSkill();
		int ablityValue = GlobatData.getRuneCrystalPercentage(buf.ID,cType);
		ablityValue = (int)((float)ablityValue * (buf.probability/100f));
		

		if (!isAdd) {
			ablityValue = -ablityValue;
		}
		
		// Empty skill slots are skipped, as are Crystal Blast composition and the six element core
		// skills, whose abilities this method leaves unchanged.
		foreach (Skill s in skillArray) {
			if (s == null) {
				continue;
			}

			if(s.r1 == Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST ||
			   s.r1 == Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_LIGHT||
			   s.r1 == Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_EARTH||
			   s.r1 == Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WATER||
			   s.r1 == Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_FIRE||
			   s.r1 == Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WIND||
			   s.r1 == Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_DARK	){
				continue;
			}
			
			// A crystal type without a case changes nothing.
			switch (cType) {	
				case GlobatData.crystalType.CRYSTAL_RED :		
					s.ability_red += ablityValue;
					break;
				case GlobatData.crystalType.CRYSTAL_GREEN :	
					s.ability_green += ablityValue;
					break; 
				case GlobatData.crystalType.CRYSTAL_PURPLE :	
					s.ability_purple += ablityValue;
					break;
				case GlobatData.crystalType.CRYSTAL_WHITE :	
					s.ability_white += ablityValue;
					break;
				case GlobatData.crystalType.CRYSTAL_YELLOW :	
					s.ability_yellow += ablityValue;
					break;
				case GlobatData.crystalType.CRYSTAL_BLUE :	
					s.ability_blue += ablityValue;
					break;				
			}
		}



	}

	/// <summary>
	/// Heals the enemy when it carries an element power buffer. Only the first one found is used,
	/// in the order light, earth, water, fire, wind, dark. Each maps to one of skill s's ability
	/// values: light to white, earth to yellow, water to blue, fire to red, wind to green and dark
	/// to purple.
	/// </summary>
	private void check_Element_Power(Skill s){

		uint healTargetValue = 0;

		float bufValue = 0.0f;

		if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_LIGHT)) {
			spotBufIcon(Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_LIGHT),enemy);
			bufValue = s.ability_white;
		} else if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_EARTH)) {
			spotBufIcon(Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_EARTH),enemy);
			bufValue = s.ability_yellow;
		} else if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_WATER)) {
			spotBufIcon(Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_WATER),enemy);
			bufValue = s.ability_blue;
		} else if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_FIRE)) {
			spotBufIcon(Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_FIRE),enemy);
			bufValue = s.ability_red;
		} else if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_WIND)) {
			spotBufIcon(Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_WIND),enemy);
			bufValue = s.ability_green;
		} else if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_DARK)) {
			spotBufIcon(Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_DARK),enemy);
			bufValue = s.ability_purple;
		}


		// The heal is that ability as a percent of enemy max HP, truncated: 15 on 1000 max HP
		// gives 150. A zero or negative ability heals nothing, and healTargetDirectly bypasses the
		// heal rules.
		if (bufValue > 0) {
			healTargetValue = (uint)(enemy.maxHp*(bufValue/100f));
		}

		if (healTargetValue > 0) {
			healTargetDirectly ( enemy,  healTargetValue);
		}
	}

	/// <summary>
	/// Reacts after bufferID lands on target: opposite buffers on the caster strike back, Energy
	/// Feedback may daze, and the target's existing buffs and debuffs fire their effects and flash
	/// their icons. IDs strictly between 4000 and 65535 take the targetIsPlayer = false branch,
	/// where the caster is the side opposite target; otherwise the caster is target itself.
	/// </summary>
	private void check_BUF_DEBUF_Buffer(Player target, Rune.RuneGameList bufferID){
		Player caster;

		bool addIconToList = true;

		List<Rune.RuneGameList> applyDelayBuffers = new List<Rune.RuneGameList>();

		bool targetIsPlayer = true;
		if((int)bufferID>4000 && (int)bufferID<65535)
			targetIsPlayer = false;
		
		if(targetIsPlayer){
			caster = (target == player)? player : enemy;
		}else{
			caster = (target == player)? enemy : player;
		}
		
		//OPPOSITE BUFFER

		Buffer bRetribution = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION);
		// Retribution on the caster acts only in the false branch. Its damage is its power raised
		// by the opposing side's Curse probability: power 40 with Curse 25 gives 50. That figure
		// is shown rounded to a whole number before damageTarget recalculates it.
		if (bRetribution != null && targetIsPlayer==false) {
			string damageDescription = Localization.Get ("Combat_MessageRetribution");
			
			float tempValue = (float)bRetribution.power;



			Buffer buf_cursePlayer = Buffer.getBuffer(player, Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE);
			Buffer buf_curseEnemy = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE);

			if(caster == enemy && buf_cursePlayer != null ){	

				tempValue =tempValue+ (tempValue*(buf_cursePlayer.probability/100.0f));
			}

			if(caster == player && buf_curseEnemy != null ){	

				tempValue =tempValue+ (tempValue*(buf_curseEnemy.probability/100.0f));
			}

			damageDescription = fillRuneNameInString(damageDescription , Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION);
			damageDescription = damageDescription.Replace ("<damage>", tempValue.ToString ("F0"));

			displayFloatingMessage ( damageDescription);
			
			damageTarget (false, caster, (uint)tempValue, null, bRetribution);
		}

		
		Buffer bEnergyInvert = Buffer.getBuffer(caster, Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT);
		// Energy Invert is the true-branch counterpart of Retribution, with the same Curse boost
		// and the same message key.
		if (bEnergyInvert != null && targetIsPlayer) {
			string damageDescription = Localization.Get ("Combat_MessageRetribution");
		
			float tempValue = (float)bEnergyInvert.power;

			Buffer buf_cursePlayer = Buffer.getBuffer(player, Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE);
			Buffer buf_curseEnemy = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE);
			
			if(caster == enemy && buf_cursePlayer != null ){	
				tempValue =tempValue+ (tempValue*(buf_cursePlayer.probability/100.0f));
			}
			
			if(caster == player && buf_curseEnemy != null ){	
				tempValue =tempValue+ (tempValue*(buf_curseEnemy.probability/100.0f));
			}

			damageDescription = fillRuneNameInString(damageDescription , Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT);
			damageDescription = damageDescription.Replace ("<damage>", tempValue.ToString ("F0"));
			displayFloatingMessage ( damageDescription);

			damageTarget (false, caster, (uint)tempValue, null, bEnergyInvert);
		}		

		Buffer health_yehOne_converter = Buffer.getBuffer(target, Rune.RuneGameList.RUNE_DEBUFFER_PLAYER_ENERGY_FEEDBACK);
		if (health_yehOne_converter != null) 
		{
			
			// Energy Feedback on the target starts a delayed Daze at its level when three things
			// hold: the branch is false, the new buffer is not Energy Feedback itself, and dice100
			// rolls at or under its probability.
			if(targetIsPlayer == false && bufferID != Rune.RuneGameList.RUNE_DEBUFFER_PLAYER_ENERGY_FEEDBACK && GlobatData.dice100() <= health_yehOne_converter.probability){
				spotBufIcon (health_yehOne_converter, target);
				StartCoroutine(addDelayBufferToTarget (target, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, health_yehOne_converter.LV, true));
			}
		}
		
		foreach (Buffer b in target.buf) {
			
			Rune.RuneGameList bufID = b.ID;
			switch (bufID) {	
				// Debuffer Absorption heals an enemy target by its probability as a percent of max
				// HP, through healTarget with that buffer, so Blasphemy and element scaling apply;
				// in the player branch it does nothing.
				case Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEBUFFER_ABSORPTION :		 
					
					if(!targetIsPlayer){
						healTarget (target, (uint)(target.maxHp * (b.probability/100.0f)), b);
					}else{
						addIconToList = false;
					}

					
					break;
				default:
					addIconToList = false;
					break;
			}
			
			if (addIconToList) {
				spotBufIcon (b, target);
			}
		}
		
		
		
		foreach (Buffer deb in target.debuf) {
			
			// Each debuff starts with its icon enabled; Poisoned keeps the icon without any other
			// effect.
			addIconToList = true;
			
			switch (deb.ID) {	
				
				
				case Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_POISONED :			
					break;
				case Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DETERIORATION :			 
					
					if(bufferID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON || 
					   bufferID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON ||
					   bufferID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON ||
					   bufferID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_POISON ||
					   bufferID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON){
						// When one of the five poisons is applied, Deterioration adds a hit of the
						// target's current HP times its probability: 800 HP at 5 gives 40. A
						// result of 0 deals nothing, but the icon still flashes.
						uint newPoisonDamage = (uint)((float)(target.hp) * (deb.probability/100.0f));
						if(newPoisonDamage > 0){
							damageTarget (false, target, newPoisonDamage, null,deb);
						}
					}else{
						addIconToList = false;
					}
					
					
					break;
				case Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY :	
					if(targetIsPlayer == false){
					
						// Broken Body deals its power as damage when another buffer lands, only in
						// the false branch; reapplying Broken Body itself does nothing.
						if(bufferID != Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY){
							damageTarget (false, target, (uint)deb.power , null,deb);
						}else{
							addIconToList = false;	

						}
					}else{
						addIconToList = false;
					}
					
					break;
				default:
					addIconToList = false;
					break;
				
			}
			

			if(addIconToList){
				spotBufIcon (deb, target);
			}
		}
		

		foreach (Rune.RuneGameList id in applyDelayBuffers) {
			
			addBufferToTarget (target, id, 1,false);
		}


	}
	
	#endregion




}
