/*
 * Resolves the monster's chosen skill, animates both HP bars, applies HP changes with clamping and
 * revival rules, and sets up the player's skill buttons and cooldown overlays. applyMonsterSkill
 * starts applySkillEffect coroutines and then zeroes the skill cost, sets the skill cooldown and
 * raises monsterSkillAlreadyApply. setEnemyHP and setPlayerHP store the old whole-number HP as a
 * lerp start, apply the change, clamp it and reset that side's timer. updateHPBar lerps each
 * displayed value toward the real HP over 0.5 seconds of accumulated Time.deltaTime and calls
 * exitCombat on a death with no revival buffer. Death checks there wait for initDone, which is
 * only set once both timers reach 0.5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;
using System;

public partial class sceneCtl_combat : MonoBehaviour {

	/// <summary>
	/// Runs the current monster skill against the player. A Rune Destruction debuff on the enemy
	/// makes the cast a gamble: with probability 30 a roll of 20 goes through, while a roll of 45
	/// fails. A failed cast still costs the full cooldown and returns early.
	/// </summary>
	public void applyMonsterSkill(){
		// Puts the monster effect animation back to its normal speed before anything else plays.
		monsterAnimateEffect.speed = monsterAnimateEffectNormalSpeed;

		// Under the mirror buffer, attack-group skills are also applied with player and enemy
		// swapped. This runs in addition to the normal application below, not instead of it.
		if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_RUNE_MIRROR)
			&& Rune.runeIsAttackGroup (currentMonsterSkill.r1)) {
			StartCoroutine (applySkillEffect (currentMonsterSkill, player, enemy));
		}

		// A null result means no destruction debuff, so the skill applies without a roll.
		Buffer dser_check= Buffer.getBuffer (enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_RUNE_DESTRUCTION);

		if (dser_check==null) {
			// The normal application, with the enemy first and the player second.
			StartCoroutine (applySkillEffect (currentMonsterSkill, enemy, player));

			// Greed Devil murmurs on every skill except Usurp, using a key suffix from rndValue(1,
			// 3).
			if (enemy.ID == Monster.MonsterList.MON261_GREED_DEVIL && currentMonsterSkill.r1 != Rune.RuneGameList.RUNE_MON_ATTACK_OTH_USURP) {
				StartCoroutine (displayChatMessageDelay (Localization.Get ("combat_ev_greeddevil_murmur0" + GlobatData.rndValue (1, 3).ToString ()), 1.0f));
			}
			// The three final-combat bosses murmur only when the roll is above 60 and the defeat
			// guide bit is still unset. The else-if below repeats the same murmurs when the test
			// flag is on, so the flag bypasses both the roll and the bit.
			if (GlobatData.dice100 () > 60 && GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH) == false) {
				if (enemy.ID == Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH) {
					if (GlobatData.gv ().isAjorahFinalCombat || GlobatData.gv ().TEST_FLAG_AJORAH_FINAL_COMBAT) {
						StartCoroutine (displayChatMessageDelay (Localization.Get ("combat_ev_Ajorah01_murmur0" + GlobatData.rndValue (1, 5).ToString ()), 1.0f));
					}
				}
				if (enemy.ID == Monster.MonsterList.MON267_VARIED_AJORAH) {
					if (GlobatData.gv ().isAjorahFinalCombat || GlobatData.gv ().TEST_FLAG_AJORAH_FINAL_COMBAT) {
						StartCoroutine (displayChatMessageDelay (Localization.Get ("combat_ev_Ajorah02_murmur0" + GlobatData.rndValue (1, 5).ToString ()), 1.0f));
					}
				}
				if (enemy.ID == Monster.MonsterList.MON268_VICIOUS_COMPLEX) {
					if (GlobatData.gv ().isAjorahFinalCombat || GlobatData.gv ().TEST_FLAG_AJORAH_FINAL_COMBAT) {
						StartCoroutine (displayChatMessageDelay (Localization.Get ("combat_ev_Ajorah03_murmur0" + GlobatData.rndValue (1, 5).ToString ()), 1.0f));
					}
				}
			}else if (GlobatData.gv().TEST_FLAG_AJORAH_FINAL_COMBAT){
				if(enemy.ID==Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH){
					if(GlobatData.gv().isAjorahFinalCombat || GlobatData.gv().TEST_FLAG_AJORAH_FINAL_COMBAT){
						StartCoroutine(displayChatMessageDelay(Localization.Get("combat_ev_Ajorah01_murmur0"+GlobatData.rndValue(1,5).ToString()),1.0f));
					}
				}
				if(enemy.ID==Monster.MonsterList.MON267_VARIED_AJORAH){
					if(GlobatData.gv().isAjorahFinalCombat || GlobatData.gv().TEST_FLAG_AJORAH_FINAL_COMBAT){
						StartCoroutine(displayChatMessageDelay(Localization.Get("combat_ev_Ajorah02_murmur0"+GlobatData.rndValue(1,5).ToString()),1.0f));
					}
				}
				if(enemy.ID==Monster.MonsterList.MON268_VICIOUS_COMPLEX){
					if(GlobatData.gv().isAjorahFinalCombat || GlobatData.gv().TEST_FLAG_AJORAH_FINAL_COMBAT){
						StartCoroutine(displayChatMessageDelay(Localization.Get("combat_ev_Ajorah03_murmur0"+GlobatData.rndValue(1,5).ToString()),1.0f));
					}
				}
			}

			// Eye of Alert cancels a combo in progress: it spawns the trigger particle on the
			// symbol panel, disables the QTE button and calls descreaseQteSymbols(0).
			if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNE_BUFFER_EYE_OF_ALERT) && duringCombo){
				string eyeOfAlert = "Particle/EffectP_AlertEyeTrigger";
				GameObject eyeOfAlertPrefab = (GameObject)Resources.Load(eyeOfAlert);
				NGUITools.AddChild(symbolPanel.gameObject, eyeOfAlertPrefab);
				disableQteButton();
				descreaseQteSymbols(0);
			}
		} else {
			// The skill lands only when dice100() is below the debuff's probability.
			if(GlobatData.dice100() < dser_check.probability){
				StartCoroutine (applySkillEffect (currentMonsterSkill, enemy, player));

				if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNE_BUFFER_EYE_OF_ALERT) && duringCombo){
					string eyeOfAlert = "Particle/EffectP_AlertEyeTrigger";
					GameObject eyeOfAlertPrefab = (GameObject)Resources.Load(eyeOfAlert);
					NGUITools.AddChild(symbolPanel.gameObject, eyeOfAlertPrefab);
					disableQteButton();
					descreaseQteSymbols(0);
				}
			}else{
				// On a failed cast the cost is cleared, the cooldown goes to full, the skill
				// counts as applied and clearSkillIcon runs. The crafty reduction below is
				// skipped.
				monsterSkillCurrentCost = 0;
				displayFloatingMessage (Localization.Get ("Combat_MessageCastFail"));
				currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
				monsterSkillAlreadyApply = true;
				clearSkillIcon ();
				return;
			}
		} 
		// Reached only when the skill was applied, with or without the destruction roll.
		monsterSkillCurrentCost = 0;

		// Crafty scales the cooldown by its probability as a percentage: a total of 10 with
		// probability 60 gives 6.
		Buffer debuff = Buffer.getBuffer (enemy, Rune.RuneGameList.RUNEET_BUFFER_CRAFTY);
		if (debuff != null) {
			currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal * (((float)debuff.probability)/100.0f);
		} else {
			currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
		}
		monsterSkillAlreadyApply = true;
	}

	/// <summary>
	/// Ends the monster's skill action and raises the flag for its next action.
	/// </summary>
	private void clearSkillIcon(){
		monsterSkillAction = false;
		monsterNextAction = true;
	}

	/// <summary>
	/// For each side, the shown value is Mathf.Lerp(start, hp, elapsed/0.5). The start is the HP
	/// recorded by setEnemyHP or setPlayerHP, and Lerp clamps t to 1. Going from 100 to 40, at 0.25
	/// seconds t is 0.5 and the bar shows 70. At 0.5 seconds or later it shows 40.
	/// </summary>
	private void updateHPBar(){
		// Enemy side while the shown number still differs from real HP. Nothing animates after
		// combatFinish.
		if (currentEnemyHPDisplayValue != enemy.hp && !combatFinish) {
			currentDur_HP_enemy += Time.deltaTime;
			float number_in = Mathf.Lerp ((float)this.enemyHpLabelDisplayNumber, enemy.hp, currentDur_HP_enemy/0.5f);
			int new_number = (int)number_in;
			currentEnemyHPDisplayValue = new_number;
			string number_out = new_number.ToString ();

			// The two watcher monsters hide their HP numbers, but the fill bar still moves.
			if (enemy.ID == Monster.MonsterList.MON999_OUTSIDER_WATCHER || enemy.ID == Monster.MonsterList.MON999_SEAL_WATCHER) {
				enemyHPLabel.text = "???/???";
			} else {
				enemyHPLabel.text = number_out + "/" + ((int)enemy.maxHp).ToString ();
			}
			enemyHPBar.fillAmount = number_in / enemy.maxHp;

			// Death is judged on the animated number, not the real HP. Any listed revival buffer,
			// or the Mutant Bear, blocks exitCombat here. setEnemyHP handles those cases.
			if (new_number <= 0 && initDone && !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GREGARIOUS) 
				&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DAP_FIRST_AID_DEVICE) 
				&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION) 
				&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER)  
				&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING) 
				&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEVICEREPAIR) 
				&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN)
				&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNEET_BUFFER_REBIRTH)
				&& enemy.ID!=Monster.MonsterList.MON184_MUTANT_BEAR
			   ) {
				exitCombat (true);
			}
		}	else if (enemyHPBar.fillAmount != currentEnemyHPDisplayValue / enemy.maxHp) {
			currentDur_HP_enemy += Time.deltaTime;
			float number_in = Mathf.Lerp ((float)this.enemyHpLabelDisplayNumber, enemy.hp, currentDur_HP_enemy/0.5f);
			enemyHPBar.fillAmount = number_in / enemy.maxHp;
			int number_out_num = (int)number_in;
			string number_out = number_out_num.ToString ();
			enemyHPLabel.text = number_out + "/" + ((int)enemy.maxHp).ToString ();
		} else if (currentEnemyHPDisplayValue == enemy.hp && !combatFinish && enemy.hp <= 0 && initDone && !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GREGARIOUS) 
			&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DAP_FIRST_AID_DEVICE) 
			&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION) 
			&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER) 
			&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING) 
			&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEVICEREPAIR) 
			&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN) 
			&& !Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNEET_BUFFER_REBIRTH) 
			&& enemy.ID!=Monster.MonsterList.MON184_MUTANT_BEAR
			) {
			// Catches a death whose number reached zero before initDone was true. The first branch
			// then no longer runs because the shown and real values are equal.
			Debug.Log ("Death Check 002");
			exitCombat (true);
		}
		// Player side, animated the same way as the enemy side.
		if (playerDisplayHP != player.hp && !combatFinish) {
			currentDur_HP_player += Time.deltaTime;
			float number_in = Mathf.Lerp ((float)this.playerHpLabelDisplayNumber, player.hp, currentDur_HP_player/0.5f);
			int number_out_num = (int)number_in;
			string number_out = number_out_num.ToString ();
			// Parsing the string back gives the same truncated integer as number_out_num.
			playerDisplayHP = int.Parse (number_out);
			playerHPLabel.text = number_out + "/" + ((int)player.maxHp).ToString ();
			playerHPBar.fillAmount = number_in / player.maxHp;
			// A player death ends the combat as a loss unless the enemy carries
			// RUNEG_EYE_OUTSIDER_GREEN.
			if ((int)number_in <= 0 && initDone && !Buffer.checkHasBuffer(enemy,Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN)) {
				exitCombat (false);
			}
		}	else if (playerHPBar.fillAmount != playerDisplayHP / player.maxHp) {
			currentDur_HP_player += Time.deltaTime;
			float number_in = Mathf.Lerp ((float)this.playerHpLabelDisplayNumber, player.hp, currentDur_HP_player/0.5f);
			playerHPBar.fillAmount = number_in / player.maxHp;
			int number_out_num = (int)number_in;
			string number_out = number_out_num.ToString ();
			playerHPLabel.text = number_out + "/" + ((int)player.maxHp).ToString ();
		}

		// initDone is only set here, once both animations have run their full 0.5 seconds. Until
		// then neither side can die in this method.
		if (currentDur_HP_player >= 0.5f && currentDur_HP_enemy >= 0.5f) {
			initDone = true;
		}
	}

	/// <summary>
	/// Applies a signed HP change to the enemy. Positive values heal and negative values damage.
	/// Nothing happens after combatFinish.
	/// </summary>
	private void setEnemyHP(float changeValue){
		if (combatFinish) {
			return;
		}
		// Becomes the lerp start for updateHPBar.
		this.enemyHpLabelDisplayNumber = (int)enemy.hp;
		enemy.hp += changeValue;

		// While the player is in Lich Form, any heal on the enemy schedules a change of minus the
		// player's full max HP one second later.
		if (changeValue > 0 && Buffer.checkHasBuffer (player, Rune.RuneGameList.RUNES_BUFFER_LICH_FORM)) {
			addParticle ("Particle_LichFormHeal");
			StartCoroutine( setPlayerHPWait(-player.maxHp,1.0f) );
		}

		if (enemy.hp > enemy.maxHp) {
			enemy.hp = enemy.maxHp;
		}
		// Anything below 1 counts as 0, so a leftover of 0.6 HP is treated as dead.
		if (enemy.hp < 1) {
			enemy.hp = 0;
		} 
		// God Abandoner holds HP at 9 whenever it falls below 10, including after the clamp to 0,
		// so the death block below is never reached.
		if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GOD_ABANDONER) && enemy.hp < 10) {
			enemy.hp = 9;
		}

		// Alchemy Revive fires when HP drops below the rune's base probability as a percent of max
		// HP. With max 200 and 30 percent the threshold is 60, and a hit down to 50 gives max 400
		// and full HP 400. Abilities are first set to the stored origin values, and then the
		// origins are doubled. Nothing here removes the buffer, so it can fire again against the
		// new, larger threshold.
		if (Buffer.checkHasBuffer (enemy, Rune.RuneGameList.RUNE_MON_BUFFER_ALCHEMY_REVIVE) && !alchemyIsDispel) {
			float percent = Rune.getBaseRune(Rune.RuneGameList.RUNE_MON_BUFFER_ALCHEMY_REVIVE).probability / 100.0f;
			if (enemy.hp < (enemy.maxHp * percent)) {
				enemy.maxHp = enemy.maxHp*2;
				setAbilityValue(enemy,playerAbility.ABILITY_HIT_RATE,origin_enemy_hitRate, false);
				setAbilityValue(enemy,playerAbility.ABILITY_DODGE, origin_enemy_dodge, false);
				setAbilityValue(enemy,playerAbility.ABILITY_CRITICAL, origin_enemy_critical, false);
				setAbilityValue(enemy,playerAbility.ABILITY_BLOCK, origin_enemy_block, false);
				
				origin_enemy_hitRate = origin_enemy_hitRate*2;
				origin_enemy_dodge = origin_enemy_dodge*2;
				origin_enemy_block = origin_enemy_block*2;
				origin_enemy_critical = origin_enemy_critical*2;
				enemy.hp = enemy.maxHp;
				enemy.crystalType = Monster.getRandomCrystalType ();
				monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString (enemy.crystalType);
				addParticle ("Particle_AlchemyRevive");
			}
		}
		// Restarts the enemy animation from the new start and refreshes it at once.
		currentDur_HP_enemy = 0;
		updateHPBar ();

		// Only the first matching revival runs. The order is Gregarious summon, First Aid Device
		// heal (the buffer stays), Rebirth heal (the buffer is removed), the checkEnemyCanRebirth
		// runes, and then the Mutant Bear releasing an Adult Parasite.
		if (enemy.hp <= 0 && !combatFinish) {
			Debug.Log ("Death Check 003");

			if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GREGARIOUS)) {
				summonMonster(enemy.ID,false);
			} else if(Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DAP_FIRST_AID_DEVICE)){
				healTarget ((Player)enemy, (uint)enemy.maxHp, Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DAP_FIRST_AID_DEVICE));
				addParticle ("Particle_FirstAid");
				audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.heal_heal1);
				displayWarningMessage (Localization.Get("Combat_MessageRebirth"));
			}else if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNEET_BUFFER_REBIRTH)) {
				healTarget ((Player)enemy, (uint)enemy.maxHp, Buffer.getBuffer(enemy, Rune.RuneGameList.RUNEET_BUFFER_REBIRTH));
				removeBuffer(Rune.RuneGameList.RUNEET_BUFFER_REBIRTH,enemy);
				addParticle ("Particle_EnemyRebirth");
				audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_PainSuppression);
				displayWarningMessage (Localization.Get("Combat_MessageRebirth"));
			} else if (checkEnemyCanRebirth(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION)) {
				Debug.Log ("RUNE_MON_BUFFER_OTH_BONE_RESURRECTION true!");
			} else if (checkEnemyCanRebirth(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER)) {
				Debug.Log ("RUNE_MON_BUFFER_OTH_UNDEADMASTER true!");
			} else if (checkEnemyCanRebirth(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING)) {
				Debug.Log ("RUNE_MON_BUFFER_OTH_DEADRISING true!");
			} else if (checkEnemyCanRebirth(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEVICEREPAIR)) {
				Debug.Log ("RUNE_MON_BUFFER_OTH_DEVICEREPAIR true!");
			} else if (checkEnemyCanRebirth(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN)) {
				Debug.Log ("RUNE_MON_BUFFER_OTH_DESPERATERETURN true!");
			} else if (enemy.ID == Monster.MonsterList.MON184_MUTANT_BEAR) {
				summonMonster(Monster.MonsterList.MON183_ADULT_PARASITE,false, Localization.Get("Combat_MessageParasiticOut"));
			}
		}


	}

	/// <summary>
	/// Changes to player HP are dropped after combatFinish, once enemy HP is exactly 0, or while
	/// the player has RUNEG_GOD_ELDER_GREEN. That last case drops heals as well as damage.
	/// </summary>
	private void setPlayerHP(float changeValue){
		if (combatFinish || enemy.hp == 0.0f) {
			return;
		}
		if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_ELDER_GREEN) ){
			return;
		}
		this.playerHpLabelDisplayNumber = (int)player.hp;
		player.hp += changeValue;



		// Clamps HP to the range 0 to max HP.
		if (player.hp > player.maxHp) {
			player.hp = player.maxHp;
		}
		if (player.hp < 0) {
			player.hp = 0;
		} 
		currentDur_HP_player = 0;

		// Shows the near-death overlay below one fifth of max HP: with max 500, at 99 or lower.
		if (player.hp < (player.maxHp / 5)) {
			nearDeadSprite.SetActive (true);
		} else {
			nearDeadSprite.SetActive (false);
		}

		// Only the god-gift heal is triggered here. A player loss is decided in updateHPBar.
		if (player.hp <= 0 && !combatFinish && Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN)) {
			deathHealByGodGift(player);
		}
	}

	/// <summary>
	/// Delayed version. The combatFinish check runs when the change fires, not when it was
	/// scheduled.
	/// </summary>
	IEnumerator setEnemyHPWait(float changeValue, float delay){
		yield return new WaitForSeconds (delay);
		setEnemyHP (changeValue);
	}

	/// <summary>
	/// Delayed player version, with the same timing of its checks.
	/// </summary>
	IEnumerator setPlayerHPWait(float changeValue, float delay){
		yield return new WaitForSeconds (delay);
		setPlayerHP (changeValue);
	}

	/// <summary>
	/// Challenge combats take runes from the player's six skill slots, and other combats use
	/// GlobatData.getPlayerSkill with slot numbers starting at 1. The challenge path indexes a
	/// six-entry array, so skillButtons must have at most six entries.
	/// </summary>
	private void setButton(){
		if (GlobatData.gv ().gChallengeCombatFlag) {
			Skill[] skills=new Skill[]{player.skill01,player.skill02,player.skill03,player.skill04,player.skill05,player.skill06};
			for(uint i=0;i<skillButtons.Length;i++){
				setButtonIcon(i,skills[i].r1);
			}
		} else {
			for(uint i=0;i<skillButtons.Length;i++){
				setButtonIcon(i,GlobatData.getPlayerSkill(i+1));
			}
		}
	}

	/// <summary>
	/// Rebuilds the icons from the stored rune set with ignoreCD, so no opening cooldown is
	/// applied.
	/// </summary>
	private void setRuneSetChangeButton(){
		for(uint i=0;i<skillButtons.Length;i++){
			setButtonIcon(i,GlobatData.getPlayerSkill(i+1),true);
		}
	}

	/// <summary>
	/// The default overload applies the opening cooldown rule.
	/// </summary>
	private void setButtonIcon(uint btnNum, Rune.RuneGameList skillNum){
		setButtonIcon (btnNum, skillNum, false);
	}

	/// <summary>
	/// The button is bound to the player's skill in the same slot, while its textures come from
	/// skillNum. The name label uses the bound skill's rune.
	/// </summary>
	private void setButtonIcon(uint btnNum, Rune.RuneGameList skillNum, bool ignoreCD){
		Skill[] skills=new Skill[]{player.skill01,player.skill02,player.skill03,player.skill04,player.skill05,player.skill06};
		
		GameObject skillBtn = skillButtons[btnNum];
		skillButtonPosition [btnNum] = skillBtn.transform.localPosition;
		pressSkillBtn pressBtn = skillBtn.GetComponent<pressSkillBtn>();
		UITexture skillBtnTexture = skillBtn.transform.FindChild ("btnTexture").GetComponent<UITexture> ();

		// An empty rune hides the button and its texture.
		if (skillNum == Rune.RuneGameList.rune_null) {
			skillBtn.SetActive (false);
			skillBtnTexture.enabled = false;
			return;
		}

		pressBtn.playerSkill = skills [btnNum];
		skillBtnTexture.enabled = true;

		string runeName = GlobatData.getRuneImage (skillNum);
		pressBtn.normalImage = (Texture2D)Resources.Load(runeName, typeof(Texture2D));
		
		runeName = GlobatData.getRunePressedImage (skillNum);
		pressBtn.pressedImage = (Texture2D)Resources.Load(runeName, typeof(Texture2D));
		
		pressBtn.label_skillName.text = Rune.getBaseRune (pressBtn.playerSkill.r1).name;
		skillBtnTexture.mainTexture = pressBtn.normalImage;

		// Guide combats configure the button and then hide it.
		if (GlobatData.gv ().isGuideCombat) {
			skillBtn.SetActive (false);
			return;
		}
		// Compose-group runes start the combat on half cooldown: a total of 8 starts at 4. Exempt
		// are the test flag, four listed compose runes, a Displacement still-buffer, the Seal
		// Watcher fight and ignoreCD.
		if (Rune.runeIsComposeGroup (((Skill)skills [btnNum]).r1) && !GlobatData.gv ().TEST_FLAG_COMPOSE_SKILL_NOCD &&
			((Skill)skills [btnNum]).r1 != Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE && 
			((Skill)skills [btnNum]).r1 != Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP && 
			((Skill)skills [btnNum]).r1 != Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST &&
			((Skill)skills [btnNum]).r1 != Rune.RuneGameList.RUNE_COMPOSE_EYE_OF_ALERT &&
		    GlobatData.gv().adventureStillBuffer != Rune.RuneGameList.RUNE_DEBUFFER_DIR_DISPLACEMENT &&
		    enemy.ID!=Monster.MonsterList.MON999_SEAL_WATCHER && !ignoreCD) {
			
			GameObject skillBtn2 = skillButtons [btnNum];
			((Skill)skills [btnNum]).coolDownTotalTemp = ((Skill)skills [btnNum]).coolDownTotal;
			((Skill)skills [btnNum]).coolDownTotalTemp = ((Skill)skills [btnNum]).coolDownTotalTemp / 2;
			((Skill)skills [btnNum]).coolDownCurrent = ((Skill)skills [btnNum]).coolDownTotalTemp;
			pressSkillBtn pressBtn2 = skillBtn2.GetComponent<pressSkillBtn> ();
			skillBtnTexture.color = Color.gray;
			// Builds the overlay by packing the rune's cooldown image into a new 256 by 256
			// texture. A new Unlit/Transparent Colored material is set on the sprite's atlas
			// before coolDownCount starts the countdown.
			UISprite coolDown = skillBtn2.transform.FindChild ("Sprite_coolDown").GetComponent<UISprite> ();
			string coolDownImage = GlobatData.getRuneCoolDownImage (((Skill)skills [btnNum]).r1);
			Texture2D coolDown_t = (Texture2D)Resources.Load (coolDownImage, typeof(Texture2D));
			Texture2D[] coolDown_ta = new Texture2D[] { coolDown_t };
			Texture2D coolDown_ta2 = new Texture2D (256, 256);
			coolDown_ta2.PackTextures (coolDown_ta, 1, 256);
			Material coolDownImageMat = new Material (Shader.Find ("Unlit/Transparent Colored"));
			coolDownImageMat.mainTexture = coolDown_ta2;
			coolDown.atlas.spriteMaterial = coolDownImageMat;
			pressBtn2.coolDownCount ();
			
		}
	}

	/// <summary>
	/// Adds the triggering skill's enhanced-rune time to every visible skill's base cooldown: a
	/// total of 5 plus a time of 3 gives 8.
	/// </summary>
	private void addPlayerSkillCooddown(Skill skill){
		Skill[] skills = getPlayerVisibleSkill ();
		Skill[] s2 = getPlayerAllSkill ();
		Debug.Log ("addPlayerSkillCooddown start");
		foreach (Skill s in skills) {
			GameObject skillBtn;
			int idx = 0;
			// Button index is the skill's position in the full skill list, matched by reference.
			foreach(Skill s3 in s2){
				if((object)s==(object)s3){
					break;
				}
				idx++;
			}
			skillBtn = skillButtons [idx];
			s.coolDownTotalTemp = s.coolDownTotal;
			s.coolDownTotalTemp = s.coolDownTotalTemp + Rune.getEnhancedRune (skill.r1, skill.r1Lv).time;
			s.coolDownCurrent = s.coolDownTotalTemp;
			UITexture skillBtnTexture = skillBtn.transform.FindChild ("btnTexture").GetComponent<UITexture> ();
			pressSkillBtn pressBtn2 = skillBtn.GetComponent<pressSkillBtn> ();
			skillBtnTexture.color = Color.gray;
			UISprite coolDown = skillBtn.transform.FindChild ("Sprite_coolDown").GetComponent<UISprite> ();
			string coolDownImage = GlobatData.getRuneCoolDownImage (s.r1);
			Texture2D coolDown_t = (Texture2D)Resources.Load (coolDownImage, typeof(Texture2D));
			Texture2D[] coolDown_ta = new Texture2D[] { coolDown_t };
			Texture2D coolDown_ta2 = new Texture2D (256, 256);
			coolDown_ta2.PackTextures (coolDown_ta, 1, 256);
			Material coolDownImageMat = new Material (Shader.Find ("Unlit/Transparent Colored"));
			coolDownImageMat.mainTexture = coolDown_ta2;
			coolDown.atlas.spriteMaterial = coolDownImageMat;
			pressBtn2.coolDownCount ();
			// If the skill being comboed is hit, Hammer only stops the QTE. Any other skill calls
			// returnBtnClick.
			if(s==currentPlayerSkill && duringCombo){
				Debug.Log ("addPlayerSkillCooddown returnBtnClick");
				if(currentPlayerSkill.r1==Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER){
					disableQteButton();
					descreaseQteSymbols(0);
				}else{
					returnBtnClick ();
				}
			}
		}
		Debug.Log ("addPlayerSkillCooddown end");
	}

	/// <summary>
	/// Same cooldown penalty as above, but on one random visible skill, with a message naming the
	/// rune.
	/// </summary>
	private void addPlayerOneSkillCooddown(Skill skill){
		Skill[] skills = getPlayerVisibleSkill ();
		Skill[] s2 = getPlayerAllSkill ();
		GameObject skillBtn;
		
		// Draws the index from rndValue(0, skills.Length - 1), and the full list gives the button
		// index below.
		int randomSkillIdx = GlobatData.rndValue (0, skills.Length - 1);
		Skill randomSkill = skills [randomSkillIdx];
		int idx = 0;
		foreach(Skill s3 in s2){
			if((object)randomSkill==(object)s3){
				break;
			}
			idx++;
		}
		
		Debug.Log("skillIdx = "+idx);
		Debug.Log("randomSkill = "+randomSkill.r1);
		
		skillBtn = skillButtons [idx];
		displayNormalMessage( fillRuneNameInString(Localization.Get("Combat_MessageRuneEnterCooldown"), randomSkill.r1) );
		randomSkill.coolDownTotalTemp = randomSkill.coolDownTotal;
		randomSkill.coolDownTotalTemp = randomSkill.coolDownTotalTemp + Rune.getEnhancedRune (skill.r1, skill.r1Lv).time;
		randomSkill.coolDownCurrent = randomSkill.coolDownTotalTemp;
		UITexture skillBtnTexture = skillBtn.transform.FindChild ("btnTexture").GetComponent<UITexture> ();
		pressSkillBtn pressBtn2 = skillBtn.GetComponent<pressSkillBtn> ();
		skillBtnTexture.color = Color.gray;
		UISprite coolDown = skillBtn.transform.FindChild ("Sprite_coolDown").GetComponent<UISprite> ();
		string coolDownImage = GlobatData.getRuneCoolDownImage (randomSkill.r1);
		Texture2D coolDown_t = (Texture2D)Resources.Load (coolDownImage, typeof(Texture2D));
		Texture2D[] coolDown_ta = new Texture2D[] { coolDown_t };
		Texture2D coolDown_ta2 = new Texture2D (256, 256);
		coolDown_ta2.PackTextures (coolDown_ta, 1, 256);
		Material coolDownImageMat = new Material (Shader.Find ("Unlit/Transparent Colored"));
		coolDownImageMat.mainTexture = coolDown_ta2;
		coolDown.atlas.spriteMaterial = coolDownImageMat;
		pressBtn2.coolDownCount ();
		// Stops the combo in the same way when the chosen skill is the one in use.
		if(randomSkill==currentPlayerSkill && duringCombo){
			if(currentPlayerSkill.r1==Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER){
				disableQteButton();
				descreaseQteSymbols(0);
			}else{
				returnBtnClick ();
			}
		}
	}

}
