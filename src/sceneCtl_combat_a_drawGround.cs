/*
 * Applies the extra effect of an attack rune after a hit, as one method of the partial combat
 * scene controller. It works out the attacker from casterIsPlayer and then switches on skill.r1,
 * with its strength taken from Rune.getEnhancedRune at the skill's level. Most branches turn that
 * value and a combat stat into an integer amount and pass it to damageTargetByEFTAttack or one of
 * its delayed coroutine forms. Other branches queue debuffs through addBufferAfterAttack, lengthen
 * cooldowns, disable or hide skill buttons, move hp between the two sides, or change the enemy's
 * crystal type. The branches share the controller's player, enemy, skillButtons,
 * currentPlayerSkill, currentMonsterSkill and duringCombo state, and several read player and enemy
 * directly rather than attacker and target.
 */
using System;
using UnityEngine;


public partial class sceneCtl_combat : MonoBehaviour
{
	/// <summary>
	/// target is the side receiving the effect, and criticalHit is passed on to the damage calls.
	/// Any rune with no case below does nothing.
	/// </summary>
	private void check_EFT_Attack (Skill skill, Player target, bool casterIsPlayer, bool criticalHit)
	{
		Player attackerPlayer;
		// attackerPlayer is used where a branch scales by the caster's own stats or damages the
		// caster. Branches that name player or enemy directly ignore casterIsPlayer.
		if (casterIsPlayer == true) {
			attackerPlayer = player;
		} else {
			attackerPlayer = enemy;
		}

		switch (skill.r1) {
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FORCE_OF_NATURE:
			
			// Each visible player skill in the heal group adds the casting rune's probability
			// once. For example, three heal skills at probability 20 give 60.
			int recoverySkillPoints = 0;
			Skill[] skilllist = getPlayerVisibleSkill ();
			foreach (Skill skillone in skilllist) {
				if (Rune.runeIsHealGroup (skillone.r1) == true) {
					recoverySkillPoints += (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability;
				}
			}
		
			// With no heal skills visible the total stays 0 and no damage coroutine is started.
			if (recoverySkillPoints > 0) {
				StartCoroutine (damageTargetByEFTAttackDelay (true, target, recoverySkillPoints, skill, null, criticalHit));
			}
			break;
			
		case Rune.RuneGameList.RUNEG_OTHER_TOOTH_PURPLE:
		case Rune.RuneGameList.RUNEG_STONE_BLESS_PURPLE:
		case Rune.RuneGameList.RUNEG_EYE_BEAST_PURPLE:
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_SOUL_TEARING:
			// Damage is a share of the target's current hp, truncated to an int. For example, hp
			// 250 at probability 30 gives 75.
			float percent = (float)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability / 100f;
			int recoveryPoints = (int)(target.hp * percent);
			StartCoroutine (damageTargetByEFTAttackDelay (true, target, recoveryPoints, skill, null, criticalHit));
			break;
			
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_BEATEN:
			float percent_not = (float)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability / 100f;
			int recoveryPoints_not = (int)(target.hp * percent_not);
			StartCoroutine (damageTargetByEFTAttackDelay (true, target, recoveryPoints_not, skill, null, criticalHit));
			
			// Besides the hp-share damage, this passes the negative of the attacker's hp less one
			// after a 0.5 second wait. For example, attacker hp 120 passes -119.
			StartCoroutine (setEnemyHPWait ((attackerPlayer.hp-1)*-1, 0.5f));
			break;
			
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_NORMAL:
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_TRUE:
        case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_ULTRA:
			// Scales by maximum hp rather than current hp. For example, maxHp 1000 at probability
			// 5 gives 50.
			float percent3 = (float)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability / 100f;
			int recoveryPoints3 = (int)(target.maxHp * percent3);
			StartCoroutine (damageTargetByEFTAttackDelay (true, target, recoveryPoints3, skill, null, criticalHit));
			break;

		case Rune.RuneGameList.RUNEG_GOD_RED_BLUE:
		case Rune.RuneGameList.RUNEG_GOD_GREEN_YELLOW:
		case Rune.RuneGameList.RUNEG_GOD_PURPLE_WHITE:
		case Rune.RuneGameList.RUNEG_GOD_WHITE_PURPLE:
		case Rune.RuneGameList.RUNEG_GOD_YELLOW_GREEN:
		case Rune.RuneGameList.RUNEG_GOD_BLUE_RED:
			ShakeBig();
			// The same percentage is taken from the target's maxHp and then from the attacker's
			// own maxHp, so both sides are hit through the Fix delay variant.
			float percent4 = (float)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability / 100f;
			int recoveryPoints4 = (int)(target.maxHp * percent4);
			StartCoroutine (damageTargetByEFTAttackFixDelay (true, target, recoveryPoints4, skill, null, criticalHit));

			int recoveryPoints5 = (int)(attackerPlayer.maxHp * percent4);
			StartCoroutine (damageTargetByEFTAttackFixDelay (true, attackerPlayer, recoveryPoints5, skill, null, criticalHit));
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_AGING_TOUCH:
			addPlayerOneSkillCooddown(skill);
			break;
			
		case Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH:
			// The daze is queued through a coroutine at the casting rune's own level.
			StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, skill.r1Lv, casterIsPlayer));
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_NEGATIVE_RAY:
			// A general random debuff is the default. The two listed monster IDs are checked first
			// and take the mad list even when their level is 35 or more. Any other enemy at level
			// 35 or above uses the LV2 list.
			Rune.RuneGameList debufferList = Buffer.getRandomDeBuffer ();
			if (enemy.ID == Monster.MonsterList.MON255_NEFARIOUS_EYE || enemy.ID == Monster.MonsterList.MON264_FALLEN_EYE) {
				debufferList = Buffer.getMadRandomDeBuffer ();

			} else if (enemy.level >= 35) {
				debufferList = Buffer.getLV2RandomDeBuffer ();
			}
			
			StartCoroutine (addBufferAfterAttack (target, skill.r1, debufferList, skill.r1Lv, casterIsPlayer));
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ROAR:
			Skill[] visiableSkill_temp = getPlayerVisibleSkill ();
			Skill[] allSkill_temp = getPlayerAllSkill ();
			
			Debug.Log ("RUNE_MON_ATTACK_EFT_ROAR start");
			
			// Each visible skill has its cooldown lengthened and its button redrawn as cooling
			// down.
			foreach (Skill skillone in visiableSkill_temp) {
				GameObject currentSkillBtn_temp;
				int skillIdx_temp = 0;
				// Finds the skill's position in the full skill list by reference equality, because
				// skillButtons is indexed by that position and not by the visible list.
				foreach (Skill allskillone in allSkill_temp) {
					if (skillone == allskillone) {
						break;
					}
					
					skillIdx_temp++;
				}
				
				currentSkillBtn_temp = skillButtons [skillIdx_temp];
				// The cooldown is rebuilt from coolDownTotal, not added to what is left. For
				// example, total 3 with rune time 2 sets both temp and current to 5.
				skillone.coolDownTotalTemp = skillone.coolDownTotal;
				skillone.coolDownTotalTemp += Rune.getEnhancedRune (skill.r1, skill.r1Lv).time;
				skillone.coolDownCurrent = skillone.coolDownTotalTemp;
				
				UITexture btnTexture_inner = currentSkillBtn_temp.transform.FindChild ("btnTexture").GetComponent<UITexture> ();
				pressSkillBtn pressSkillBtn_inner = currentSkillBtn_temp.GetComponent<pressSkillBtn> ();
				btnTexture_inner.color = Color.gray;
				
				UISprite coolDownSprite_inner = currentSkillBtn_temp.transform.FindChild ("Sprite_coolDown").GetComponent<UISprite> ();
				
				string coolDownSprinte = GlobatData.getRuneCoolDownImage (skillone.r1);
				// Loads the rune's cooldown image and packs it into a new 256x256 texture with 1
				// pixel padding. It then wraps that texture in an unlit transparent material on
				// the sprite's atlas.
				Texture2D coolDownTex = (Texture2D)Resources.Load (coolDownSprinte, typeof(Texture2D));
				Texture2D[] texs = { coolDownTex };
				Texture2D atlasTex = new Texture2D (256, 256);
				atlasTex.PackTextures (texs, 1, 256);
				
				Material newMat = new Material(Shader.Find("Unlit/Transparent Colored"));
				newMat.mainTexture = atlasTex;
				coolDownSprite_inner.atlas.spriteMaterial = newMat;
				
				pressSkillBtn_inner.coolDownCount ();
				
				// If the skill being lengthened is the one the player is mid-combo with, the combo
				// is ended. The hammer rune does this by disabling QTE input and clearing its
				// symbols; every other rune returns through returnBtnClick.
				if (skillone == currentPlayerSkill && duringCombo == true) {
					Debug.Log ("RUNE_MON_ATTACK_EFT_ROAR returnBtnClick");
					if (currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER) {
						disableQteButton();		
						descreaseQteSymbols(0);			
					} else {
						returnBtnClick ();
					}
				}
			}

			Debug.Log ("RUNE_MON_ATTACK_EFT_ROAR end");
			break;

		case Rune.RuneGameList.RUNEG_EYE_OUTSIDER_PURPLE:
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_POSSESSED:
			// The local names are crossed: copyEnemyHPForExchange holds the player's hp and
			// copyPlayerHPForExchange holds the enemy's.
			int copyEnemyHPForExchange = (int)(player.hp);
			int copyPlayerHPForExchange = (int)(enemy.hp);

			// The two setters get the hp difference with opposite signs. For example, player 100
			// and enemy 300 give 200 to setPlayerHP and -200 to setEnemyHP.
			int exchangePlayerHP = copyPlayerHPForExchange - copyEnemyHPForExchange;
			int echangeEnemyHP = copyEnemyHPForExchange - copyPlayerHPForExchange;


			setPlayerHP(exchangePlayerHP);
			setEnemyHP(echangeEnemyHP);

			string Effect_path_possessed = "Screen_Combat/runeEffect/Effect_Prossessed";
			GameObject Effect_go_possessed = (GameObject)Resources.Load(Effect_path_possessed);
			// The possession effect prefab is instanced under gRoot.
			NGUITools.AddChild(gRoot, Effect_go_possessed);
			break;

		
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FORGOTTEN_TOUCH:
			Skill[] visiableSkill = getPlayerVisibleSkill ();
			Skill[] allSkill = getPlayerAllSkill ();

			GameObject forgottenSkillBtn;
			// Picks one visible skill at random and then finds its index in the full list, which
			// skillButtons follows.
			int randomSkillIdx = GlobatData.rndValue(0, (visiableSkill.Length-1));
			Skill randomSkill = visiableSkill [randomSkillIdx];
			int skillIdx = 0;
			foreach (Skill skillone in allSkill) {
				if (randomSkill == skillone) {
					break;
				}

				skillIdx++;
			}

			Debug.Log ("skillIdx = " + skillIdx);
			Debug.Log ("randomSkill = " + randomSkill.r1);
		

			forgottenSkillBtn = skillButtons [skillIdx];
			// Only the chosen button's UIButton is disabled. The effect prefab is parented to that
			// button so it sits on it.
			forgottenSkillBtn.GetComponent<UIButton> ().isEnabled = false;

			string Effect_path = "Screen_Combat/runeEffect/Effect_ForgottenTouch";
			GameObject Effect_go = (GameObject)Resources.Load(Effect_path);
			NGUITools.AddChild(forgottenSkillBtn, Effect_go);

			// A global flag records that the touch was cast, for code elsewhere to read.
			GlobatData.gv().isCastForgottenTouch = true;
			break;
		
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACCURATE_EXAMINE:
			// The side with the lower hit rate takes the absolute difference as damage. For
			// example, player 40 and enemy 65 give -25, so the player takes 25. On a tie the enemy
			// branch runs with 0.
			int accuratePoints = (int)(player.hitRate - enemy.hitRate);
			if (accuratePoints < 0) {
				accuratePoints *= -1;
				StartCoroutine (damageTargetByEFTAttackDelay (true, player, accuratePoints, skill, null, criticalHit));
			} else {
				StartCoroutine (damageTargetByEFTAttackDelay (true, enemy, accuratePoints, skill, null, criticalHit));
			}
			break;
			
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_AGILITY_EXAMINE:
			// Same rule as the hit rate check, applied to dodge.
			int agilityPoints  = (int)(player.dodge - enemy.dodge);
			if (agilityPoints < 0) {
				agilityPoints *= -1;
				StartCoroutine (damageTargetByEFTAttackDelay (true, player, agilityPoints, skill, null, criticalHit));
			} else {
				StartCoroutine (damageTargetByEFTAttackDelay (true, enemy, agilityPoints, skill, null, criticalHit));
			}
			break;
			
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_COMBAT_EXAMINE:
			// Same rule, applied to critical.
			int combatPoints = (int)(player.critical - enemy.critical);
			if (combatPoints < 0) {
				combatPoints *= -1;
				StartCoroutine (damageTargetByEFTAttackDelay (true, player, combatPoints, skill, null, criticalHit));
			} else {
				StartCoroutine (damageTargetByEFTAttackDelay (true, enemy, combatPoints, skill, null, criticalHit));
			}
			break;
		
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_DEFENSE_EXAMINE:
			// Same rule, applied to blocking.
			int defensePoints = (int)(player.blocking - enemy.blocking);
			if (defensePoints < 0) {
				defensePoints *= -1;
				StartCoroutine (damageTargetByEFTAttackDelay (true, player, defensePoints, skill, null, criticalHit));
			} else {
				StartCoroutine (damageTargetByEFTAttackDelay (true, enemy, defensePoints, skill, null, criticalHit));
			}
			break; 

		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_CURSED_BLADE:
			Rune cursedRune = Rune.getEnhancedRune(skill.r1, skill.r1Lv);
			// Cuts the player's maxHp by the rune's percentage, whoever cast it. For example,
			// maxHp 500 at probability 10 becomes 450.
			player.maxHp = player.maxHp - player.maxHp*(cursedRune.probability/100f);

			int damageSplit = 0;
			// If current hp is now above the new cap it is clamped, and the excess is passed on as
			// damage. For example, hp 480 against cap 450 passes 30; otherwise 0 is passed.
			if (player.hp > player.maxHp) {
				damageSplit = (int)(player.hp - player.maxHp);
				player.hp = player.maxHp;
			}
			
			check_AAP_Buffer(attackerPlayer, target, skill, damageSplit, criticalHit);

			// The displayed player hp is set to one above the real value.
			playerDisplayHP = (int)(player.hp + 1);
			break;
			
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_DECAPITATE:
			// Only triggers when the target's hp is below the rune's probability, read as a flat
			// threshold. The damage is then the whole of the target's current hp.
			if (target.hp < (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability) {
				directDamageTarget(target, (uint)target.hp, skill, null);
				// directDamageTarget lowers hp only after a one second wait, so target.hp is still
				// the damage dealt here.
				check_AAP_Buffer(attackerPlayer, target, skill, (int)target.hp, criticalHit);
			}
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_MEGA_POISON:
			// Builds four poison debuffs at level 1 and shuffles them. Every entry except the one
			// at the randomly drawn index is then queued on the target.
			Skill[] CandidatSkill = new Skill[] {Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON, 1), Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON, 1), Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON, 1), Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_SERIOUS_POISON, 1)};
			CandidatSkill = Monster.shuffleSkill(CandidatSkill);

			int skippedIndex = GlobatData.rndValue(0, (CandidatSkill.Length - 1));
			for(uint i=0; i<CandidatSkill.Length; i++){
				if (i == skippedIndex) continue;
				
				Rune.RuneGameList debufferList_inner = CandidatSkill[i].r1;
				StartCoroutine (addBufferAfterAttack (target, skill.r1, debufferList_inner, skill.r1Lv, casterIsPlayer));
			}
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ROCK_THROWING:
			int skillSplit = 0;
			Skill[] visiableSkill3 = getPlayerVisibleSkill ();
			foreach (Skill skillone in visiableSkill3) {
				// Each visible skill still on cooldown adds the rune's probability once. For
				// example, two cooling skills at 15 give 30; none gives no damage.
				if (skillone.coolDownCurrent > 0) {
					skillSplit += (int)Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability;
				}
			}
			
			if (skillSplit > 0) {
				StartCoroutine (damageTargetByEFTAttackDelay (true, target, skillSplit, skill, null, criticalHit));
			}
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_INTIMIDATE:
			// Damage is the attacker's missing hp times the rune's percentage. For example, maxHp
			// 800, hp 300 and probability 50 give 250. This call passes false and no critical
			// flag.
			uint damageSplit3 = (uint)(attackerPlayer.maxHp - attackerPlayer.hp);
			Rune intimidateRune = Rune.getEnhancedRune(skill.r1, skill.r1Lv);
			damageSplit3 = (uint)((float)damageSplit3 * (intimidateRune.probability/100f));
			damageTargetByEFTAttack(false, target, (int)damageSplit3, skill);
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_SKULLSPLITTER:
			// Damage is how far current hp sits above the rune's percentage of max hp. For
			// example, hp 600, maxHp 1000 and probability 25 give 350; a target already below that
			// line gets 0.
			int damageSplit4 = (int)(target.hp - target.maxHp*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			if (damageSplit4 < 0) damageSplit4 = 0;
			damageTargetByEFTAttack(false, target, damageSplit4, skill);
			break;

		case Rune.RuneGameList.RUNE_ATTACK_EFT_SK_SHIELD_BREAK:
			// Damage is a percentage of the target's blocking, and is forced to 0 when blocking or
			// the result is negative.
			int damageSplit5 = (int)(target.blocking*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			if (damageSplit5 < 0 || target.blocking < 0) damageSplit5 = 0;
			damageTargetByEFTAttack(true, target, damageSplit5, skill, null, criticalHit);
			break; 

           					
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FRIGHTEN:
		case Rune.RuneGameList.RUNE_ATTACK_EFT_SK_INTERRUPT:
			// Frighten never shows the failure message. With displayMsg false the failure test
			// cannot pass, so it always goes to the success branch.
			bool displayMsg = true;
			if (skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FRIGHTEN) {
				displayMsg = false;
			}
			// Builds the failure and the success text from two localized templates by putting the
			// rune's base name into {runename}. message_fail is reused for the second template.
			string message_fail = Localization.Get("Combat_MessageInterruptFail");
			Rune runeObj_inter = Rune.getBaseRune(skill.r1);
			string messageCheck_fail = message_fail.Replace("{runename}", runeObj_inter.name);

			message_fail = Localization.Get("Combat_MessageInterrupt");
			string messageCheck_sucess = message_fail.Replace("{runename}", runeObj_inter.name);


			float runeProb_inten = (float)Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability;

			// Only a player caster has the chance scaled by the element effect against the enemy's
			// crystal type.
			if (casterIsPlayer == true) {
				runeProb_inten = runeProb_inten*Buffer.getElementEffectValue(skill, enemy.crystalType);
			}

			Debug.Log ("runeProb = " + runeProb_inten);
			
			// The roll fails when it is above the chance. For example, a chance of 40 fails on a
			// roll of 70 and succeeds on 30.
			if (GlobatData.rndValue (0, 100) > (int)runeProb_inten && displayMsg == true) {
				if (casterIsPlayer == true) {
					displayNormalMessage (messageCheck_fail);
				} else {
					displayFloatingMessage (messageCheck_fail);
				}
			} else {
				if (casterIsPlayer == true) {
					// The interrupt lands only if the monster is mid-skill. Its skill then goes
					// straight to full cooldown, is marked as already applied, and its icon and
					// button are cleared. If the monster is not mid-skill, the failure text is
					// shown instead.
					if (monsterSkillAction == true) {
                        currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
						monsterSkillAlreadyApply = true;
						clearSkillIcon ();
						monsterSkillBtn.SetActive (false);
						displayFloatingMessage (messageCheck_sucess);
					} else {
						displayNormalMessage (messageCheck_fail);
					}
				} else {
					// A monster caster interrupts only a player who is mid-combo. That combo is
					// ended, the skill buttons return, and the interrupted rune is stored in
					// LastSkillIDForSpellPiercing.
					if (duringCombo == true) {
						setDuringCombo (false);
						
						displayNormalMessage (messageCheck_sucess);
						displaySkillBtn ();
						
						Rune.RuneGameList currentRuneID = currentPlayerSkill.r1;
						LastSkillIDForSpellPiercing = currentRuneID;
						
						if (criticalIcon.transform.gameObject.activeSelf) {
							criticalIcon.transform.gameObject.SetActive (false);
						}
						
						disableQteButton ();
						enableSkillButton ();
						
						// The interrupted player skill goes to its full base cooldown. Its button
						// is greyed and given a fresh cooldown sprite material the same way as in
						// the roar branch.
						currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;
						currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;
						
						UITexture btnTexture_inner = currentSkillBtn.transform.FindChild ("btnTexture").GetComponent<UITexture> ();
						pressSkillBtn pressSkillBtn_inner = currentSkillBtn.GetComponent<pressSkillBtn> ();
						btnTexture_inner.color = Color.gray;
						
						UISprite coolDownSprite_inner = currentSkillBtn.transform.FindChild ("Sprite_coolDown").GetComponent<UISprite> ();
						
						string coolDownSprinte = GlobatData.getRuneCoolDownImage (currentPlayerSkill.r1);
						Texture2D coolDownTex = (Texture2D)Resources.Load (coolDownSprinte, typeof(Texture2D));
						Texture2D[] texs = { coolDownTex };
						Texture2D atlasTex = new Texture2D (256, 256);
						atlasTex.PackTextures (texs, 1, 256);
						
						Material newMat = new Material(Shader.Find("Unlit/Transparent Colored"));
						newMat.mainTexture = atlasTex;
						coolDownSprite_inner.atlas.spriteMaterial = newMat;
						
						pressSkillBtn_inner.coolDownCount ();
					} else {
						displayFloatingMessage (messageCheck_fail);
					}
				}
					
				// The visual effect plays on every path that reaches the success branch, including
				// the cases where the fallback failure text was shown.
				applyEFTAttackVisualEffect(skill, 0, casterIsPlayer, false, false, false, false, null);
				break;
			}
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_TAIL_SWEEP:
			string message_fail2 = Localization.Get("Combat_MessageInterruptFail");
			Rune runeObj_tail = Rune.getBaseRune(skill.r1);
			string messageCheck_fail2 = message_fail2.Replace("{runename}", runeObj_tail.name);
			
			message_fail2 = Localization.Get("Combat_MessageInterrupt");
			string messageCheck_sucess2 = message_fail2.Replace("{runename}", runeObj_tail.name);

			// Works like the interrupt branch above, except that every caster can fail the roll.
			float runeProb_tail = (float)Rune.getEnhancedRune (skill.r1, skill.r1Lv).probability;
			if(casterIsPlayer == true){
				runeProb_tail = runeProb_tail*Buffer.getElementEffectValue(skill, enemy.crystalType);
			}
			Debug.Log ("runeProb = " + runeProb_tail);

			if (GlobatData.rndValue (0, 100) > (int)runeProb_tail) {
				if(casterIsPlayer == true){
					displayNormalMessage(messageCheck_fail2);
				}else{
					displayFloatingMessage(messageCheck_fail2);
				}
			} else {
				if(casterIsPlayer == true){
					// Success also needs the interrupted skill to be in the attack group. That
					// skill is then passed to applySkillEffect before its cooldown is reset.
					if(monsterSkillAction == true && Rune.runeIsAttackGroup(currentMonsterSkill.r1) == true){
						StartCoroutine(applySkillEffect(currentMonsterSkill, player, enemy));

                        currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
						monsterSkillAlreadyApply = true;
						clearSkillIcon();
						monsterSkillBtn.SetActive(false);

						displayFloatingMessage(messageCheck_sucess2);
					}else{
						displayNormalMessage(messageCheck_fail2);
					}
				}else{
					// The player-side interrupt also needs an attack-group skill and starts
					// applySkillEffect with it before the combo is torn down as in the interrupt
					// branch.
					if(duringCombo == true && Rune.runeIsAttackGroup(currentPlayerSkill.r1) == true){
						StartCoroutine(applySkillEffect(currentPlayerSkill, enemy, player));
						setDuringCombo(false);
						
						displayNormalMessage(messageCheck_sucess2);
						displaySkillBtn();
						
						Rune.RuneGameList currentRuneID = currentPlayerSkill.r1;
						LastSkillIDForSpellPiercing = currentRuneID;
						
						if(criticalIcon.transform.gameObject.activeSelf) {
							criticalIcon.transform.gameObject.SetActive(false);
						}	
						
						disableQteButton();
						enableSkillButton();
						
						currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;
						currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;
						
						UITexture btnTexture_inner = currentSkillBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
						pressSkillBtn pressSkillBtn_inner = currentSkillBtn.GetComponent<pressSkillBtn>();
						btnTexture_inner.color = Color.gray;
						
						UISprite coolDownSprite_inner = currentSkillBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
						
						
						
						string coolDownSprinte = GlobatData.getRuneCoolDownImage(currentPlayerSkill.r1);
						Texture2D coolDownTex = (Texture2D)Resources.Load(coolDownSprinte, typeof(Texture2D));
						Texture2D[] texs = { coolDownTex };
						Texture2D atlasTex = new Texture2D(256, 256);
						atlasTex.PackTextures(texs, 1, 256);
						
						Material newMat = new Material(Shader.Find("Unlit/Transparent Colored"));
						newMat.mainTexture = atlasTex;
						coolDownSprite_inner.atlas.spriteMaterial = newMat;
						
						pressSkillBtn_inner.coolDownCount();
					}else{
						displayFloatingMessage(messageCheck_fail2);
					}
				}
					
				applyEFTAttackVisualEffect(skill, 0, casterIsPlayer, false, false, false, false, null);break;
			}
			break;

		case Rune.RuneGameList.RUNE_ATTACK_DMG_YIN_YANG:
			// The flat damage is raised by the attacker's combat master buffer when one is
			// present. For example, 100 with a buffer probability of 20 becomes 120.
			int damageSplit6 = (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability;
			Buffer yinYongBuffer = Buffer.getBuffer(attackerPlayer, Rune.RuneGameList.RUNES_BUFFER_COMBAT_MASTER);
			float damageSplit6_temp = damageSplit6;
			if (yinYongBuffer != null){
				damageSplit6_temp += damageSplit6_temp*(yinYongBuffer.probability/100f);
				damageSplit6 = (int)damageSplit6_temp;
			}

			// Damage is dealt only while the player holds at least one buff and at least one
			// debuff, whoever cast the rune.
			if(player.buf.Count != 0 && player.debuf.Count != 0){
				damageTargetByEFTAttack(true, target, damageSplit6, skill, null, criticalHit);
			}
			break;
			
		case Rune.RuneGameList.RUNE_ATTACK_DMG_BLITZ:
			// Damage is a percentage of the attacker's dodge.
			int damageSplit7 = (int)(attackerPlayer.dodge*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageTargetByEFTAttack(true, target, damageSplit7, skill, null, criticalHit);
			break;

		case Rune.RuneGameList.RUNE_ATTACK_DMG_PRECISE_STRIKE:
			// Damage is a percentage of the attacker's hit rate.
			int damageSplit8 = (int)(attackerPlayer.hitRate*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageTargetByEFTAttack(true, target, damageSplit8, skill, null, criticalHit);
			break;

		case Rune.RuneGameList.RUNE_ATTACK_DMG_DOUBLE_EDGED_SWORD:
			// get damage
			int damageSplit10 = (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability;
			// The same flat damage goes either to the target or back to the attacker, decided by
			// GlobatData.checkChance(2).
			if(GlobatData.checkChance(2)) {
				damageTargetByEFTAttack(true, target, damageSplit10, skill, null, criticalHit);
			} else {
				damageTargetByEFTAttack(true, attackerPlayer, damageSplit10, skill, null, criticalHit);
			}

			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_THROWING_SPEAR:
			// The attacker's critical is read as a percentage of the target's current hp, with
			// negatives clamped to 0. For example, critical 15 against hp 400 gives 60.
			float hpPercent = (attackerPlayer.critical/100f);
			if (hpPercent < 0) hpPercent = 0;
			
			Debug.Log ("hpPercent = " + hpPercent);
			int damageSplit11 = (int)(hpPercent*target.hp);
			damageTargetByEFTAttack(true, target, damageSplit11, skill, null, criticalHit);
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_THROWING_SPEAR_PLAYER:
			Skill[] skillarray = getPlayerAllSkill();			
			
			bool isExist = false;
			int skillIdx_spear = 0;
			// Looks for the spear rune among all player skills, counting its index to find its
			// button.
			foreach(Skill s in skillarray){
				if (s.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SPEAR) {
					isExist = true;
					break;
				}
				skillIdx_spear ++;
			}
			
			if ( isExist == false ){
				displayNormalMessage (Localization.Get("Combat_MessageThrowingSpear"));
			} else {
				// The spear rune is deleted from global data and its button hidden, so it can be
				// thrown only once.
				GlobatData.deleteRune(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SPEAR);
				skillButtons[skillIdx_spear].SetActive (false);
				
				float runeProb_spear = Rune.getPlayerRune (skill.r1).probability;
				// The chance is taken from the player's own rune, converted to a fraction and
				// scaled by the element effect. It then multiplies the critical fraction. For
				// example, 50, an effect of 1, critical 20 and hp 400 give 0.1 of hp, which is 40.
				runeProb_spear = (runeProb_spear/100) * Buffer.getElementEffectValue(skill, enemy.crystalType);
				float hpPercent2 = (attackerPlayer.critical/100f)*runeProb_spear;
				if (hpPercent2 < 0) hpPercent2 = 0;
				
				Debug.Log ("hpPercent = " + hpPercent2);
				int damageSplit12 = (int)(hpPercent2*target.hp);
				
				Debug.Log ("damage = " + damageSplit12);
				damageTargetByEFTAttack(true, target, damageSplit12, skill, null, criticalHit);
			}			
			break;
			
		case Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE:
			uint damageSplit13;
			// Uses the damage last stored as caused by the other side. A player caster reads the
			// enemy-caused total and a monster caster reads the player-caused total.
			if(casterIsPlayer == true){
				damageSplit13 = (uint)((float)RevengeBladeDamage_CausedByEnemy * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			}else{
				damageSplit13 = (uint)((float)RevengeBladeDamage_CausedByPlayer * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			}
			damageTargetByEFTAttack(true, target, (int)damageSplit13, skill, null, criticalHit);
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FORCE_STRIKE:
			// Each of the attacker's four stats is scaled and truncated separately before summing.
			// For example, probability 10 with dodge 25, blocking 30, critical 15 and hit 40 gives
			// 2+3+1+4 = 10.
			int damageSplit14 = (int)(attackerPlayer.dodge*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageSplit14 += (int)(attackerPlayer.blocking*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageSplit14 += (int)(attackerPlayer.critical*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageSplit14 += (int)(attackerPlayer.hitRate*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageTargetByEFTAttack(true, target, damageSplit14, skill, null, criticalHit);
			break;

		case Rune.RuneGameList.RUNE_ATTACK_EFT_IMPLOSION:
			// Same per-stat sum as force strike, but read from the target's stats.
			int damageSplit15 = (int)(target.dodge*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageSplit15 += (int)(target.blocking*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageSplit15 += (int)(target.critical*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageSplit15 += (int)(target.hitRate*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			damageTargetByEFTAttack(true, target, damageSplit15, skill, null, criticalHit);
			break;

        case Rune.RuneGameList.RUNEG_EYE_PUPIL_RED:
            // Each pupil rune sets the enemy's crystal type to its colour and updates the crystal
            // sprite to match.
            enemy.crystalType = GlobatData.crystalType.CRYSTAL_RED;
            monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(enemy.crystalType);
			break;

        case Rune.RuneGameList.RUNEG_EYE_PUPIL_GREEN:
            enemy.crystalType = GlobatData.crystalType.CRYSTAL_GREEN;
            monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(enemy.crystalType);
			break;

        case Rune.RuneGameList.RUNEG_EYE_PUPIL_PURPLE:
            enemy.crystalType = GlobatData.crystalType.CRYSTAL_PURPLE;
            monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(enemy.crystalType);
			break;

        case Rune.RuneGameList.RUNEG_EYE_PUPIL_WHITE:
            enemy.crystalType = GlobatData.crystalType.CRYSTAL_WHITE;
            monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(enemy.crystalType);
			break;

        case Rune.RuneGameList.RUNEG_EYE_PUPIL_YELLOW:
            enemy.crystalType = GlobatData.crystalType.CRYSTAL_YELLOW;
            monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(enemy.crystalType);
			break;

        case Rune.RuneGameList.RUNEG_EYE_PUPIL_BLUE:
            enemy.crystalType = GlobatData.crystalType.CRYSTAL_BLUE;
            monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(enemy.crystalType);
			break;

		case Rune.RuneGameList.RUNEG_EYE_EVIL_RED:
			// Each evil eye dazes at level 1 only against one paired crystal colour. Red needs
			// blue, green needs yellow, purple needs white, white needs purple, yellow needs green
			// and blue needs red; any other colour shows the wrong target message.
			if (enemy.crystalType == GlobatData.crystalType.CRYSTAL_BLUE) {
				StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, casterIsPlayer));
			} else {
				displayNormalMessage (Localization.Get("Combat_MessageWrongTarget"));
			}
			break;
			
		case Rune.RuneGameList.RUNEG_EYE_EVIL_GREEN:
			if (enemy.crystalType == GlobatData.crystalType.CRYSTAL_YELLOW) {
				StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, casterIsPlayer));
			} else {
				displayNormalMessage (Localization.Get("Combat_MessageWrongTarget"));
			}
			break;
			
		case Rune.RuneGameList.RUNEG_EYE_EVIL_PURPLE:
			if (enemy.crystalType == GlobatData.crystalType.CRYSTAL_WHITE) {
				StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, casterIsPlayer));
			} else {
				displayNormalMessage (Localization.Get("Combat_MessageWrongTarget"));
			}
			break;
			
		case Rune.RuneGameList.RUNEG_EYE_EVIL_WHITE:
			if (enemy.crystalType == GlobatData.crystalType.CRYSTAL_PURPLE) {
				StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, casterIsPlayer));
			} else {
				displayNormalMessage (Localization.Get("Combat_MessageWrongTarget"));
			}
			break;
			
		case Rune.RuneGameList.RUNEG_EYE_EVIL_YELLOW:
			if (enemy.crystalType == GlobatData.crystalType.CRYSTAL_GREEN) {
				StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, casterIsPlayer));
			} else {
				displayNormalMessage (Localization.Get("Combat_MessageWrongTarget"));
			}
			break;
			
		case Rune.RuneGameList.RUNEG_EYE_EVIL_BLUE:
			if (enemy.crystalType == GlobatData.crystalType.CRYSTAL_RED) {
				StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, casterIsPlayer));
			} else {
				displayNormalMessage (Localization.Get("Combat_MessageWrongTarget"));
			}
			break;

		case Rune.RuneGameList.RUNEG_EYE_YINYANG_WHITE:
			// Dazes at level 1 with no crystal check.
			StartCoroutine (addBufferAfterAttack (target, skill.r1, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, casterIsPlayer));
			break;

		case Rune.RuneGameList.RUNE_ATTACK_CRYSTAL_BLAST:
			float ability_value_target = 0f;
			// The skill's ability value is picked by the crystal opposite the enemy's. If that
			// type matches no case, the value stays 0 and so does the damage.
			GlobatData.crystalType oppositeCrystalType = Monster.getOppositeCrystalType((int)enemy.crystalType);
			switch (oppositeCrystalType) {
				case GlobatData.crystalType.CRYSTAL_RED:
					ability_value_target = skill.ability_red;
					break;
				
				case GlobatData.crystalType.CRYSTAL_GREEN:
					ability_value_target = skill.ability_green;
					break;
				
				case GlobatData.crystalType.CRYSTAL_PURPLE:
					ability_value_target = skill.ability_purple;
					break;
				
				case GlobatData.crystalType.CRYSTAL_WHITE:
					ability_value_target = skill.ability_white;
					break;
				
				case GlobatData.crystalType.CRYSTAL_YELLOW:
					ability_value_target = skill.ability_yellow;
					break;
				
				case GlobatData.crystalType.CRYSTAL_BLUE:
					ability_value_target = skill.ability_blue;
					break;
			}
			
			// Damage is enemy maxHp times the ability percent times the rune percent. For example,
			// 2000, 50 and 20 give 200. The critical flag is always passed as false here.
			int damageSplit16 = (int)(enemy.maxHp*(ability_value_target/100)*(Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability/100f));
			Debug.Log ("RUNE_ATTACK_CRYSTAL_BLAST dmg = " + damageSplit16);
			damageTargetByEFTAttack(true, target, damageSplit16, skill, null, false);
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB_PLAYER:
			// Flat damage equal to the rune's probability.
			int damageSplit17 = (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability;
			damageTargetByEFTAttack(true, target, damageSplit17, skill, null, criticalHit);
			break;

		case Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_BLAST:
			int damageSplit18 = 0;
			int power = (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability;
			Skill[] visiableSkill9 = getPlayerVisibleSkill ();
			foreach (Skill skillone in visiableSkill9) {
				// Adds the cost of each visible skill's player rune and multiplies the sum by the
				// rune's power. For example, costs 3, 5 and 2 at power 10 give 100; a total of 0
				// deals nothing.
				Rune skillRune = Rune.getPlayerRune(skillone.r1);
				damageSplit18 += (int)skillRune.cost;
			}
			damageSplit18 *= power;
			
			if (damageSplit18 > 0) {
				StartCoroutine (damageTargetByEFTAttackDelay (true, target, damageSplit18, skill, null, criticalHit));
			}
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_BITE:
			addParticle("MonEffect_PrehistoricBite");
			// If the target holds any buffer, recoverySkill runs for the attacker. Otherwise the
			// damage is taken from the rune's time field rather than its probability.
			if (Buffer.checkHasAnyBuffer(target) == true){
				recoverySkill(Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_BITE, attackerPlayer);
			} else {
				int damageSplit19 = (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).time;
				damageTargetByEFTAttack(true, target, damageSplit19, skill, null, criticalHit);
			}
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_CLAW:
			addParticle("MonEffect_PrehistoricClaw");
			// Like the bite, but the test is whether the attacker itself holds any debuff.
			if (Buffer.checkHasAnyDeBuffer(attackerPlayer) == true){
				recoverySkill(Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_CLAW, attackerPlayer);
			} else {
				int damageSplit19 = (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).time;
				damageTargetByEFTAttack(true, target, damageSplit19, skill, null, criticalHit);
			}
			break;

		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_HAUNT:
			Rune runeHaunt = Rune.getEnhancedRune(skill.r1, skill.r1Lv);
			// Succeeds when dice100 rolls below the probability. It always acts on the enemy's hp,
			// whoever cast the rune.
			if (GlobatData.dice100() < runeHaunt.probability){
				// Halves the enemy's maxHp. Hp is clamped only when it reaches the new cap, and
				// then the displayed value is set one above it.
				enemy.maxHp = enemy.maxHp/2;

				if (enemy.hp >= enemy.maxHp) {
					enemy.hp = enemy.maxHp;
					currentEnemyHPDisplayValue = (int)(enemy.hp + 1);
				}

				string message_haunt = Localization.Get("Combat_MessageHaunt");
				string messageCheck_shaunt = message_haunt.Replace("{runename}", runeHaunt.name);
				displayFloatingMessage(messageCheck_shaunt);
				addParticle("PlayerEffect_HauntSuccess");
			}else{
				// A failed roll reuses the interrupt failure text with the haunt rune's name.
				string message_fail_a = Localization.Get("Combat_MessageInterruptFail");
				string messageCheck_fail_a = message_fail_a.Replace("{runename}", runeHaunt.name);
				displayNormalMessage(messageCheck_fail_a);
			}
			break;
		
		}
	}
}
