/*
 * Runs one skill from caster to target as a coroutine, passing through up to five kinds of checks
 * in order: whether the cast is refused outright, then the rune-ID band, then the effect for that
 * band, then a fixed pause. The caster counts as the player exactly when the target is the shared
 * `enemy` field, and that one flag picks the message style, the element-scaling side and which
 * block flags are read. Compose runes often hand off by starting a fresh `applySkillEffect`
 * coroutine with a temporary skill and then ending this one. Multi-hit monster skills repeat the
 * body by raising `runTimes` and set `monsterScheduleSkillFlag`. The body also reads and writes
 * fields shared with the rest of the combat scene: the block results, the last damage dealt by
 * each side, and the eagle-eye last-cast IDs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;

public partial class sceneCtl_combat : MonoBehaviour {
	public IEnumerator applySkillEffect(Skill skill,Player SkillCaster,Player SkillTarget) {
		// A caster already at zero HP or below does nothing, so the coroutine finishes at once.
		if(SkillCaster.hp<=0) {
			yield break;
		}
		// Counts the loop passes; it is raised below for multi-hit monster skills and can grow
		// while the loop is running.
		int runTimes=1;
		Buffer scBuf=Buffer.getBuffer(SkillTarget,Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE);
		// Any cast outside the debuff group removes Shadow Candle from the target, so only debuffs
		// can trigger its reflect effect further down.
		if(scBuf!=null && !Rune.runeIsDeBufferGroup(skill.r1)) {
			removeBuffer(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE,SkillTarget);
		}
		if(skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_DMG_FRENZY_SWOOP) {
			monsterScheduleSkillFlag=true;
			runTimes=5;
		}
		if(skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_EFT_HYDRA_BITE) {
			monsterScheduleSkillFlag=true;
			runTimes=9;
		}
		// Archelon refuses a buff, debuff or heal skill when the pressed colour code matches 5, 6
		// or 4 respectively, and the whole cast is cancelled.
		if(SkillCaster==enemy && enemy.ID==Monster.MonsterList.MON133_ARCHELON) {
			if((Rune.runeIsBufferGroup(skill.r1) && checkCurrentPressedColor()==5) || (Rune.runeIsDeBufferGroup(skill.r1) && checkCurrentPressedColor()==6) || (Rune.runeIsHealGroup(skill.r1) && checkCurrentPressedColor()==4)) {
				displayFloatingMessage(Localization.Get("Combat_MessageArchelon"));
				clearSkillIcon();
				yield break;
			}
		}
		
		// Each pass applies the effect once and then waits 0.75 s. A `yield break` inside the loop
		// ends the entire coroutine, while `break` only leaves the loop.
		for(int t=0; t<runTimes; t++) {
        // Bloody Slash gets one more pass for every pass in which the target is still bleeding, so
        // the repeats continue until the bleed is gone or combat ends.
        if(skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BLOODY_SLASH) {
            if(Buffer.checkHasBuffer(SkillTarget,Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING)) {
				monsterScheduleSkillFlag=true;
                runTimes++;
            }
        }
        if(combatFinish)
        {
            break;
        }
        Player caster=SkillCaster;
        Player target=SkillTarget;
		float hpChangeDelay=0f;
        // True when the target is the enemy, meaning the player cast the skill; every
        // player/monster branch below depends on this.
        bool casterIsPlayer=SkillTarget==enemy?true:false;
        Rune.RuneGameList skillType=skill.r1;
        bool dodgeFlag=false;
        // Player attacks wait 0.4 s before resolving, so the hit lines up with the attack
        // animation.
        float delayTime=casterIsPlayer?0.4f:0f;
		// Clears the caster's buffers that end on a cast-finish event, calling once for each value
		// of the flag.
		removeBufferBySkill(Rune.RuneGameList.COMBAT_EVENT_RUNE_CAST_FINISH,true,caster);
		removeBufferBySkill(Rune.RuneGameList.COMBAT_EVENT_RUNE_CAST_FINISH,false,caster);
		// Only attack and debuff runes can miss. A Flare debuff on the caster forces one miss and
		// is used up by it, the parasitic flag forces a miss without using anything, and otherwise
		// `dodgeHappen` rolls for it.
		if(Rune.runeIsAttackGroup(skill.r1) || Rune.runeIsDeBufferGroup(skill.r1)) {
			if(Buffer.checkHasBuffer(caster,Rune.RuneGameList.RUNE_PLAYER_DEBUFFER_DIR_FLARE)) {
				dodgeFlag=true;
				removeBufferDebuffer(Rune.RuneGameList.RUNE_PLAYER_DEBUFFER_DIR_FLARE,caster);
			}
			else if(sflg_Parasitic) {
				dodgeFlag=true;
			}
			else {
				dodgeFlag=dodgeHappen(caster,target,skill);
			}
		}
		// The two cooking runes need their story unlocked; without it the cast is refused with the
		// no-cookbook message.
		if(skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_OTH_STICKY_INGREDIENT && !GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_017)) {
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			displayNormalMessage(Localization.Get("Combat_MessageNoCookBook"));
			yield break;
		}
		if(skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SLIPPERY_ENTRAILS && !GlobatData.checkHaveStory(WorldStory.WorldStoryID.WS_TRAVEL_015)) {
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			displayNormalMessage(Localization.Get("Combat_MessageNoCookBook"));
			yield break;
		}
		Buffer runeSealBuf=Buffer.getBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_SEAL);
		// A target under Rune Seal refuses every player cast except the three seal-damage runes,
		// Time Jump and Run.
		if(runeSealBuf!=null && skill.r1!=Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_NORMAL && skill.r1!=Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_TRUE && skill.r1!=Rune.RuneGameList.RUNE_MON_ATTACK_DMG_SEAL_DAMAGE_ULTRA && skill.r1!=Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP && skill.r1!=Rune.RuneGameList.RUNE_COMPOSE_RUN && casterIsPlayer) {
				spotBufIcon(runeSealBuf,target);
				displayNormalMessage(Localization.Get("Combat_MessageRuneSeal"));
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_bufferAddFail);
				addParticle("EffectP_SealShield");
				yield break;
		}
		Buffer eagleEyeBuf=Buffer.getBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_EAGLE_EYE);
		// Eagle Eye refuses a rune when it matches the last rune the same side cast, so a side
		// cannot cast the same rune twice in a row against this target. The last-cast IDs are only
		// updated after this check.
		if(eagleEyeBuf!=null) {
			if(casterIsPlayer) {
				if(skill.r1==eagleEyeSkillIDPlayer) {
					spotBufIcon(eagleEyeBuf,target);
					displayNormalMessage(Localization.Get("Combat_MessageEagleEye"));
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_bufferAddFail);
					yield break;
				}
			}
			else {
				if(skill.r1==eagleEyeSkillIDEnemy) {
					spotBufIcon(eagleEyeBuf,target);
					clearSkillIcon();
					yield break;
				}
			}
		}
		// Casting the rune that the attached tip points to removes the tip.
		if(AttachedObj!=null && casterIsPlayer && skill.r1==AttachedObj.GetComponent<runeEffect_tipAttach>().playerSkill.r1) {
			RemoveAttachEffect();
		}
		if(casterIsPlayer) {
			eagleEyeSkillIDPlayer=skill.r1;
		}
		else {
			eagleEyeSkillIDEnemy=skill.r1;
		}
		// The rune ID range decides how the skill resolves, and the bands are tested from the top
		// down: compose runes sit above 536870912, then debuffs above 4000, buffs above 3000,
		// recovery above 2000, heals above 1000 and attacks above 1. For example, ID 3500 fails
		// the first two tests and is handled as a buff. An ID of 0 or 1 matches no band and only
		// gets the end-of-pass wait.
		if((int)skillType>536870912) {
			if(skillType==Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST) {
				ComposeEffect_HundredFist_add();
			}
            else if (skillType == Rune.RuneGameList.RUNEUS_COMPOSE_VIOLENT)
            {
                // Violent shares the Hundred Fist effect and adds the `gFlag_US_Violent` flag on
                // top.
                gFlag_US_Violent = true;
                ComposeEffect_HundredFist_add();
            }
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH) {
				ComposeEffect_RuneSlash_add();
			}
			else if (skillType == Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB)
            {
				ComposeEffect_LifeOrb_add();
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST) {
				// Crystal Blast casts a temporary attack rune at the same level that copies all
				// six colour abilities.
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_CRYSTAL_BLAST,skill.r1Lv);
				atkskill.ability_blue=skill.ability_blue;
				atkskill.ability_green=skill.ability_green;
				atkskill.ability_purple=skill.ability_purple;
				atkskill.ability_red=skill.ability_red;
				atkskill.ability_white=skill.ability_white;
				atkskill.ability_yellow=skill.ability_yellow;
				// The colour opposite the enemy's crystal is zeroed on the original skill object
				// after the copy, so the temporary skill keeps every value. The rune-crystal
				// percentage for that colour is then set to 0.
				GlobatData.crystalType actCrystalType=Monster.getOppositeCrystalType((int)enemy.crystalType);
				switch(actCrystalType) {
					case GlobatData.crystalType.CRYSTAL_RED:
						skill.ability_red=0f;
						break;
					case GlobatData.crystalType.CRYSTAL_GREEN:
						skill.ability_green=0f;
						break;
					case GlobatData.crystalType.CRYSTAL_PURPLE:
						skill.ability_purple=0f;
						break;
					case GlobatData.crystalType.CRYSTAL_WHITE:
						skill.ability_white=0f;
						break;
					case GlobatData.crystalType.CRYSTAL_YELLOW:
						skill.ability_yellow=0f;
						break;
					case GlobatData.crystalType.CRYSTAL_BLUE:
						skill.ability_blue=0f;
						break;
				}
				GlobatData.setRuneCrystalPercentage(Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST,actCrystalType,0);
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP || skillType==Rune.RuneGameList.RUNEG_EYE_YINYANG_YELLOW) {
				// Time Jump, and the yellow yin-yang eye, reset the cooldown of every visible
				// skill. Time Jump skips itself, while the yin-yang variant resets all of them.
				Skill[] randomSkillArray=getPlayerVisibleSkill();
				Skill[] allSkillArray=getPlayerAllSkill();
				Debug.Log("randomSkillArray.Length = "+randomSkillArray.Length);
				Debug.Log("randomSkillArray.Length = "+randomSkillArray.Length);
				for(int idx=0; idx<randomSkillArray.Length; idx++) {
					Skill randomSkill=randomSkillArray[idx];
					Debug.Log("randomSkill = "+randomSkill.r1);
					// Finds the skill's button by reference position in the full skill list; the
					// index matches `skillButtons` only if both lists use the same order.
					int skillIdx=0;
					foreach(Skill skillInArray in allSkillArray) {
						if(randomSkill==skillInArray) {
							break;
						}
						skillIdx++;
					}
					if(skillType==Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP && randomSkill.r1==Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP) {
						continue;
					}
					randomSkill.coolDownCurrent=0f;
					string animatePath="Animate/Effect_timeJumpRuneIcon";
					// Sets the texture and tween delays on the loaded prefab before
					// `NGUITools.AddChild` clones it onto the button.
					GameObject resourceObj=(GameObject)Resources.Load(animatePath);
					string imageName=GlobatData.getRuneImage(randomSkill.r1);
					resourceObj.GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load(imageName,typeof(Texture2D));
					// A roll between 10 and 20 divided by 10 gives a delay of 1.0–2.0 s per icon.
					float delay=GlobatData.rndValue(10,20);
					resourceObj.GetComponent<TweenScale>().delay=delay/10f;
					resourceObj.GetComponent<TweenAlpha>().delay=delay/10f;
					GameObject skillBtn=skillButtons[skillIdx];
					NGUITools.AddChild(skillBtn,resourceObj);
				}
				string animatePath1="Animate/EffectP_TimeJump";
				GameObject resourceObj1=(GameObject)Resources.Load(animatePath1);
				NGUITools.AddChild(gRoot,resourceObj1);
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_RUN || skillType==Rune.RuneGameList.RUNEG_EYE_YINYANG_BLUE) {
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_escape_try);
				Rune r=Rune.getEnhancedRune(skill.r1,skill.r1Lv);
				int dice=GlobatData.dice100();
				// Escape chance is the enhanced rune's probability scaled by the element factor.
				// For example, a probability of 40 with a factor of 1.5 gives 60, which beats any
				// dice value below 60.
				float runeProb=r.probability*Buffer.getElementEffectValue(skill,player.crystalType);
				// Boss, arena, rare-boss, lucky-chest and endless-mission fights refuse escape, as
				// does a fight right after a boss or once the mission is complete. In each case
				// the message is shown and the loop is left.
				if(GlobatData.gv().isBossFight || GlobatData.gv().isArenaFight || GlobatData.gv().lastCombatIsBoss
						|| GlobatData.gv().isRareBossCombat || GlobatData.gv().isLuckyChestFight || gMissionCompleteFlag
						|| GlobatData.gv().isEndlessMissionCombat) {
					displayNormalMessage(Localization.Get("Combat_MessageRunNo"));
					runeProb=0;
					break;
				}
				displayFloatingMessage(Localization.Get("Combat_MessageRun"));
				Debug.Log("ESCAPE dice = "+dice+" Prob = "+runeProb);
				// The blue yin-yang eye escapes without needing the roll. A success sets the
				// dig-success flag and calls `runSuccess` after 1 s.
				if(runeProb>dice || skillType==Rune.RuneGameList.RUNEG_EYE_YINYANG_BLUE) {
					sflg_Dig_Success=true;
					Invoke("runSuccess",1.0f);
				}
				// Leaving the loop here skips the 0.75 s pass wait and any further passes.
				break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG) {
				addBoomerangEffect(false);
				break;
			}
			else if (skillType == Rune.RuneGameList.RUNEUS_COMPOSE_UNRESTRAINED)
            {
				addBoomerangEffect(true);
				break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_EYE_OF_ALERT) {
				// Eye of Alert starts its buff rune as a separate coroutine with the same colour
				// abilities and only plays the particle here.
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_BUFFER_EYE_OF_ALERT,skill.r1Lv);
				atkskill.ability_blue=skill.ability_blue;
				atkskill.ability_green=skill.ability_green;
				atkskill.ability_purple=skill.ability_purple;
				atkskill.ability_red=skill.ability_red;
				atkskill.ability_white=skill.ability_white;
				atkskill.ability_yellow=skill.ability_yellow;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				addParticle("EffectP_AlertEye");
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_GOD_FLAME_SWORD) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_GOD_FLAME_SWORD,skill.r1Lv);
				// Each god-weapon compose casts its attack rune with one colour ability set to
				// 100, where the same-name ability of a temporary skill is otherwise left at its
				// default.
				atkskill.ability_red=100;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_GOD_EBONY_STAFF) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_GOD_EBONY_STAFF,skill.r1Lv);
				atkskill.ability_green=100;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_GOD_DARKTOOTH) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_GOD_DARKTOOTH,skill.r1Lv);
				atkskill.ability_purple=100;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_GOD_SHINING_DAGGER) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_GOD_SHINING_DAGGER,skill.r1Lv);
				atkskill.ability_white=100;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_GOD_LIGHTNING_BAYONET,skill.r1Lv);
				atkskill.ability_yellow=100;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_GOD_ROCKSHELL_AXE) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_GOD_ROCKSHELL_AXE,skill.r1Lv);
				// Rockshell Axe sets yellow, the same colour as Lightning Bayonet.
				atkskill.ability_yellow=100;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_GOD_RIPPLE_WARHAMMER) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_GOD_RIPPLE_WARHAMMER,skill.r1Lv);
				atkskill.ability_blue=100;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_SOULDRAINER) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_ATTACK_SOULDRAINER,skill.r1Lv);
				atkskill.ability_red=skill.ability_red;
				atkskill.ability_green=skill.ability_green;
				atkskill.ability_white=skill.ability_white;
				atkskill.ability_purple=skill.ability_purple;
				atkskill.ability_yellow=skill.ability_yellow;
				atkskill.ability_blue=skill.ability_blue;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE) {
				Skill atkskill=Skill.composeTempSkill(Rune.RuneGameList.RUNE_HEAL_LIFESOURCE,skill.r1Lv);
				atkskill.ability_red=skill.ability_red;
				atkskill.ability_green=skill.ability_green;
				atkskill.ability_white=skill.ability_white;
				atkskill.ability_purple=skill.ability_purple;
				atkskill.ability_yellow=skill.ability_yellow;
				atkskill.ability_blue=skill.ability_blue;
				StartCoroutine(applySkillEffect(atkskill,SkillCaster,SkillTarget));
				yield break;
			}
			else if(skillType==Rune.RuneGameList.RUNE_COMPOSE_RUNE_CONVERT) {
				// Rune Convert toggles between skill sets 1 and 2 and rebuilds all six player
				// skills from the newly selected set.
				if(GlobatData.checkCurrentPlayerSkillSet()==2) {
					GlobatData.setCurrentPlayerSkillSet(1);
				}
				else {
					GlobatData.setCurrentPlayerSkillSet(2);
				}
				player.skill01=Skill.composePlayerSkill(GlobatData.getPlayerSkill(1));
				player.skill02=Skill.composePlayerSkill(GlobatData.getPlayerSkill(2));
				player.skill03=Skill.composePlayerSkill(GlobatData.getPlayerSkill(3));
				player.skill04=Skill.composePlayerSkill(GlobatData.getPlayerSkill(4));
				player.skill05=Skill.composePlayerSkill(GlobatData.getPlayerSkill(5));
				player.skill06=Skill.composePlayerSkill(GlobatData.getPlayerSkill(6));
				godGiftController.changeRuneSetEffect();
				setRuneSetChangeButton();
				addParticle("Panel_ChangeRuneSet");
				yield break;
			}
		}
		else if((int)skillType>4000) {
			// Debuffs go on the target's debuff list and take the target's crystal type. A dodged
			// debuff only plays the miss effect.
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER,true,caster);
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER,false,caster);
			Buffer buffer=Buffer.setBufferParameter(skill.r1,skill.r1Lv,false,skill,target.crystalType);
			if(dodgeFlag) {
				applyAttackVisualEffect(skill,0,casterIsPlayer,false,false,dodgeFlag,true);
				yield break;
			}
			if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_CURSE)) {
				Buffer icBuf=Buffer.getBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_CURSE);
				// Immunize Curse blocks the debuff when its probability beats the dice roll. The
				// message and particle differ by caster, and a monster caster also has its skill
				// icon cleared.
				if(icBuf.probability>GlobatData.dice100()) {
					spotBufIcon(icBuf,target);
					if(casterIsPlayer) {
						displayNormalMessage(Localization.Get("Buffer_MessageImmunizeCurse"));
						addParticle("EffectP_ImmCurse");
					}
					else {
						displayFloatingMessage(Localization.Get("Buffer_MessageImmunizeCurse"));
						addParticle("EffectP_ImmCursePlayer");
						clearSkillIcon();
					}
					yield break;
				}
			}
			// Hibernate blocks every debuff, with no roll.
			if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_HIBERNATE)) {
				Buffer icBuf=Buffer.getBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_HIBERNATE);
				spotBufIcon(icBuf,target);
				if(casterIsPlayer) {
					displayNormalMessage(Localization.Get("Buffer_MessageImmunizeCurse"));
					addParticle("EffectP_Hibernate");
				}
				else {
					displayFloatingMessage(Localization.Get("Buffer_MessageImmunizeCurse"));
					addParticle("EffectP_Hibernate");
					clearSkillIcon();
				}
				yield break;
			}
			// Shadow Candle turns the debuff into damage of probability percent of the target's
			// max HP, without applying the debuff. For example, probability 10 against 500 max HP
			// deals 50.
			if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE)) {
				Buffer icBuf=Buffer.getBuffer(target,Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE);
				damageTarget(false,target,(uint)(icBuf.probability/100.0f*target.maxHp),null,icBuf);
				addParticle("EffectP_ShadowCandle");
				yield break;
			}
			bool bufferAdded=false;
			Buffer endlessBuf=Buffer.getBuffer(SkillCaster,Rune.RuneGameList.RUNE_BUFFER_OTH_ENDLESS);
			// Endless rolls against its probability. On a success the player gets one random
			// skill's cooldown reset, while a monster has its skill cooldowns reset through
			// `resetMonsterSkillCD`.
			if(endlessBuf!=null && endlessBuf.probability>GlobatData.dice100()) {
				if(casterIsPlayer) {
					Skill[] randomSkillArray=getPlayerCooldownSkill();
					Skill[] allSkillArray=getPlayerAllSkill();
					Debug.Log("randomSkillArray.Length = "+randomSkillArray.Length);
					Debug.Log("randomSkillArray.Length = "+randomSkillArray.Length);
					// Picks one index within 0..Length-1 of the skills on cooldown; the icon
					// set-up below matches the Time Jump path, with a fixed 1 s delay.
					int idx=GlobatData.rndValue(0,randomSkillArray.Length-1);
					Skill randomSkill=randomSkillArray[idx];
					Debug.Log("randomSkill = "+randomSkill.r1);
					int skillIdx=0;
					foreach(Skill skillInArray in allSkillArray) {
						if(randomSkill==skillInArray) {
							break;
						}
						skillIdx++;
					}
					randomSkill.coolDownCurrent=0f;
					string animatePath="Animate/Effect_endlessBufIcon";
					GameObject resourceObj=(GameObject)Resources.Load(animatePath);
					string imageName=GlobatData.getRuneImage(randomSkill.r1);
					resourceObj.GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load(imageName,typeof(Texture2D));
					resourceObj.GetComponent<TweenScale>().delay=1.0f;
					resourceObj.GetComponent<TweenAlpha>().delay=1.0f;
					GameObject skillBtn=skillButtons[skillIdx];
					NGUITools.AddChild(skillBtn,resourceObj);
				}
				else {
					Monster.resetMonsterSkillCD(enemy,1);
				}
			}
			applyOtherVisualEffect(skill,0,casterIsPlayer,false);
			// Checked before adding, so that `check_DIR_Buffer` only fires when the debuff is new
			// rather than refreshed.
			bool bufferAlreadyExist=Buffer.checkHasBuffer(target,buffer.ID);
			if(Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNE_BUFFER_TIME_BOOK)) {
				// Time Book halves the tick interval with integer truncation and a floor of 1. For
				// example, 5 becomes 2, and 1 becomes 0 and is raised back to 1.
				buffer.timeInterval=(uint)(buffer.timeInterval*0.5f);
				if(buffer.timeInterval<1) {
					buffer.timeInterval=1;
				}
			}
			// `addBuffer` returns false when the debuff cannot be placed, which shows the
			// cast-fail message and sound.
			bufferAdded=addBuffer(buffer,target.debuf);
			if(bufferAdded) {
				if(!bufferAlreadyExist) {
					check_DIR_Buffer(buffer,target,casterIsPlayer,true);
				}
			}
			else {
				displayFloatingMessage(Localization.Get("Combat_MessageCastFail"));
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_bufferAddFail);
			}
		}
		else if((int)skillType>3000) {
			// Buffs go on the caster's own buff list with the caster's crystal type and cannot
			// miss.
			Buffer buffer=Buffer.setBufferParameter(skill.r1,skill.r1Lv,false,skill,caster.crystalType);
			bool bufferAdded=false;
			applyOtherVisualEffect(skill,0,casterIsPlayer,false);
			bool bufferAlreadyExist=Buffer.checkHasBuffer(caster,buffer.ID);
			bufferAdded=addBuffer(buffer,caster.buf);
			if(bufferAdded) {
				if(!bufferAlreadyExist) {
					check_DIR_Buffer(buffer,caster,casterIsPlayer,true);
				}
			}
			else {
				displayFloatingMessage(Localization.Get("Combat_MessageCastFail"));
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_bufferAddFail);
			}
		}
		else if((int)skillType>2000) {
			if(skill.r1==Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK) {
				// Energy Shock needs at least one debuff on the player and at least one on the
				// enemy; otherwise it stops with a message.
				if(!Buffer.checkHasAnyDeBuffer(player) || !Buffer.checkHasAnyDeBuffer(enemy)) {
					displayFloatingMessage(Localization.Get("Combat_MessageEnergyShock"));
					yield break;
				}
			}
			applyOtherVisualEffect(skill,0,casterIsPlayer,false);
			recoverySkillHandle(skill,caster);
		}
		else if((int)skillType>1000) {
			// Heals start from the enhanced rune's power. The special cases below replace that
			// value before element scaling.
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_2_HEAL,true,caster);
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_2_HEAL,false,caster);
			uint healValue=(uint)Rune.getEnhancedRune(skill.r1,skill.r1Lv).power;
            if (skillType == Rune.RuneGameList.RUNE_MON_HEAL_DMG_VAMPIRE)
            {
                if (casterIsPlayer)
                {
                    // Vampire heals the absolute value of the last damage its side dealt, which is
                    // stored as a negative HP change. For example, a last value of −80 heals 80.
                    healValue = (uint)Mathf.Abs(lastDamage_PlayerCause);
                }
                else
                {
					healValue = (uint)Mathf.Abs(lastDamage_EnemyCause);
				}
			}
			else if(skillType==Rune.RuneGameList.RUNE_MON_HEAL_HEL_HEAL_MASTER) {
				if(casterIsPlayer) {
					healValue=(uint)(player.maxHp-player.hp);
				}
				else {
					healValue=(uint)(enemy.maxHp-enemy.hp);
				}
			}
			else if(skillType==Rune.RuneGameList.RUNEUS_HEAL_PEACE) {
				// Peace first raises the player's max HP by the base heal and then heals up to the
				// full max HP.
				player.maxHp+=healValue;
				if(casterIsPlayer) {
					healValue=(uint)(player.maxHp-player.hp);
				}
				else {
					healValue=(uint)(enemy.maxHp-enemy.hp);
				}
			}
			else if(skillType==Rune.RuneGameList.RUNE_HEAL_WORSHIP) {
				if(casterIsPlayer) {
					// Worship heals a percentage of max HP but must destroy an oblation. If none
					// can be destroyed, the cast stops before healing.
					healValue=(uint)(player.maxHp*Rune.getPlayerRune(skill.r1).probability/100.0f);
					if(!godGiftController.randomDestroyOblation()) {
						displayFloatingMessage(Localization.Get("Combat_MessageNoGodGift"));
						audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button_cancel);
						yield break;
					}
				}
				else {
					healValue=(uint)(enemy.maxHp-enemy.hp);
				}
			}
			else if(skillType==Rune.RuneGameList.RUNE_HEAL_HEAL_ALCHEMY) {
				// Alchemy's amount is based on the enemy's max HP whoever casts it, and it also
				// needs an oblation.
				healValue=(uint)(enemy.maxHp*Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability/100.0f);
				if(!godGiftController.randomDestroyOblation()) {
					displayFloatingMessage(Localization.Get("Combat_MessageCastFail"));
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button_cancel);
					clearSkillIcon();
					yield break;
				}
				addParticle("EffectP_Alchemy");
			}
			else if(skillType==Rune.RuneGameList.RUNE_HEAL_HEL_UNSTABLE_POTION) {
				// Unstable Potion heals a random amount from 1 up to the base value.
				healValue=(uint)GlobatData.rndValue(1,(int)healValue);
			}
			else if(skillType==Rune.RuneGameList.RUNE_HEAL_HEAL_TOTEM) {
				Rune r=Rune.getEnhancedRune(skill.r1,skill.r1Lv);
				// Heal Totem does no direct heal; it places a totem with the element-scaled power
				// and the rune probability, then ends the coroutine.
				uint healTotemValue=(uint)(r.power*Buffer.getElementEffectValue(skill,player.crystalType));
				AddHealTotem(healTotemValue,r.probability);
				yield break;
			}
			// Blasphemy turns the heal into self-damage of probability percent of the heal amount.
			// For example, a heal of 200 with probability 50 deals 100 to the caster.
			if(Buffer.checkHasBuffer(caster,Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY)) {
				if(casterIsPlayer) {
					ShakeSmall();
					displayNormalMessage(fillRuneNameInString(Localization.Get("Combat_MessageBlasphemy"),Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY));
				}
				else {
					monsterAttackAnimation="Mon_CastSkill";
					setMonsterAttackMove();
					clearSkillIcon();
					displayFloatingMessage(fillRuneNameInString(Localization.Get("Combat_MessageBlasphemy"),Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY));
				}
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_blasphemy);
				float damagePercent=Buffer.getBuffer(caster,Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY).probability/100.0f;
				damageTarget(false,caster,(uint)(healValue*damagePercent),null,Buffer.getBuffer(caster,Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY));
			}
			else {
				// Injuries sets the heal to zero, but the visual effect and the later branches
				// still run.
				if(Buffer.checkHasBuffer(caster,Rune.RuneGameList.RUNE_DEBUFFER_OTH_INJURIES)) {
					healValue=0;
				}
				if(casterIsPlayer) {
					float valueAfterApplyElementEffect=healValue*Buffer.getElementEffectValue(skill,player.crystalType);
					// The element-scaled heal is rounded up. For example, 33 × 1.5 = 49.5 becomes
					// 50.
					healValue=(uint)Mathf.CeilToInt(valueAfterApplyElementEffect);
					// These three runes ignore the computed value and heal a probability
					// percentage of the player HP from `GlobatData.playerHP()`.
					if(skill.r1==Rune.RuneGameList.RUNEG_OTHER_BONE_GREEN || skill.r1==Rune.RuneGameList.RUNEG_STONE_BLESS_GREEN || skill.r1==Rune.RuneGameList.RUNEG_EYE_HUMAN_GREEN) {
						healValue=(uint)(GlobatData.playerHP()*(Rune.getBaseRune(skill.r1).probability/100.0f));
					}
					if(skill.r1==Rune.RuneGameList.RUNEG_GOD_RED_RED || skill.r1==Rune.RuneGameList.RUNEG_GOD_GREEN_GREEN || skill.r1==Rune.RuneGameList.RUNEG_GOD_PURPLE_PURPLE
						|| skill.r1==Rune.RuneGameList.RUNEG_GOD_WHITE_WHITE || skill.r1==Rune.RuneGameList.RUNEG_GOD_YELLOW_YELLOW || skill.r1==Rune.RuneGameList.RUNEG_GOD_BLUE_BLUE
						|| skill.r1==Rune.RuneGameList.RUNEG_GOD_ELDER_WHITE) {
						// God runes heal only when the god gift colour matches (Elder White skips
						// the check) and also grant Divine Bless. Otherwise the cast stops with a
						// colour-match message.
						if(GodGift.checkGodColorMatchGift(skill.r1) || skill.r1==Rune.RuneGameList.RUNEG_GOD_ELDER_WHITE) {
							healValue=(uint)(GlobatData.playerHP()*(Rune.getBaseRune(skill.r1).probability/100.0f));
							addBufferToTarget(player,Rune.RuneGameList.RUNE_BUFFER_DIVINE_BLESS,1,true);
						}
						else {
							string displayString=Localization.Get("Combat_MessageGodGiftColorMatch");
							displayFloatingMessage(displayString);
							audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_bufferAddFail);
							yield break;
						}
					}
					// Herb at level 20 or above can roll a full heal to max HP.
					if(skill.r1==Rune.RuneGameList.RUNE_HEAL_HEL_HERB && skill.r1Lv>=20 && Rune.getPlayerRune(skill.r1).probability>=GlobatData.dice100()) {
						string displayString=Localization.Get("Combat_MessageHerbFullHeal");
						displayString=fillRuneNameInString(displayString,skill.r1);
						displayFloatingMessage(displayString);
						healValue=(uint)(player.maxHp-player.hp);
					}
					if(skill.r1==Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_WOUNDS && skill.r1Lv>=20) {
						if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON) || Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON) || Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON)) {
							string displayString=Localization.Get("Combat_MessageHealWoundAntidote");
							displayString=fillRuneNameInString(displayString,skill.r1);
							displayFloatingMessage(displayString);
							// Heal Wounds at level 20 or above on a poisoned player also starts a
							// level-1 lesser antidote as its own coroutine.
							StartCoroutine(applySkillEffect(Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER,1),player,enemy));
						}
					}
					setPlayerHP(healValue);
					// Resentment on the enemy makes the player's heal damage the enemy by the same
					// amount and fades the monster image, with an alpha floor of 0.24.
					if(Buffer.checkHasBuffer(enemy,Rune.RuneGameList.RUNE_BUFFER_OTH_RESENTMENT)) {
						displayFloatingMessage(Localization.Get("Combat_MessageResentment"));
						float alphaValue=(enemy.hp-healValue)/enemy.maxHp;
						if(alphaValue<0.24f) {
							alphaValue=0.24f;
						}
						monsterImage.GetComponent<UITexture>().alpha=alphaValue;
						setEnemyHP(-healValue);
					}
				}
				else {
					float valueAfterApplyElementEffect=healValue*Buffer.getElementEffectValue(skill,enemy.crystalType);
					healValue=(uint)Mathf.CeilToInt(valueAfterApplyElementEffect);
					// Any of the four green god buffs on the player cancels the monster's heal.
					if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_RED) || Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_PURPLE)
							|| Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_WHITE) || Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_BLUE)) {
						healValue=0;
					}
					setEnemyHP(healValue);
				}
				applyHealVisualEffect(skill,healValue,casterIsPlayer,false);
				Player myenemy=casterIsPlayer?enemy:player;
				Buffer chkBuffer=Buffer.getBuffer(myenemy,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_JEALOUS_WORD);
				// Jealous Word on the opponent gives the opponent the same heal, except that the
				// green god buffs cancel it when the opponent is the enemy.
				if(chkBuffer!=null) {
					if(casterIsPlayer) {
						if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_RED) || Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_PURPLE)
								|| Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_WHITE) || Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNEG_GOD_GREEN_BLUE)) {
							healValue=0;
						}
						setEnemyHP(healValue);
					}
					else {
						setPlayerHP(healValue);
					}
					applyHealVisualEffect(skill,healValue,!casterIsPlayer,false);
				}
			}
		}
		else if((int)skillType>1) {
			// Attack band. Order matters: crit, block, base damage, dodge conditions, then the
			// wait, then the final block, dodge and damage resolution.
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_ATTACK,true,caster);
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_ATTACK,false,caster);
			bool criticalHitFlag=false;
			if(casterIsPlayer) {
				// The player's crit comes from the shared `criticalHit` flag or Glower, PvP uses
				// the `PvPCritical` flag, and a monster rolls `criticalHappen`.
				if(criticalHit || Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNE_BUFFER_GLOWER)) {
					criticalHitFlag=true;
				}
			}
			else if(PvPCombat) {
				if(PvPCritical) {
					criticalHitFlag=true;
				}
			}
			else if(criticalHappen(caster)) {
				criticalHitFlag=true;
			}
			if(skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_OTH_BEATEN || skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_EFT_SOUL_TEARING) {
				criticalHitFlag=false;
			}
			bool blockHappenFlg=false;
			// A normal block is rolled only for physical damage runes, or when the target has
			// Energy Master or Energy Shield; in PvP the `PvPBlock` flag replaces the roll.
			if(Rune.getBaseRune(skill.r1).Type==Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE || Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_ENERGY_MASTER)
					|| Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD)) {
				blockHappenFlg=blockHappen(target,skill.r1);
			}
			if(PvPCombat) {
				blockHappenFlg=PvPBlock;
			}
			bool guardingBlockFlg=false;
			if(Rune.getBaseRune(skill.r1).Type==Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE || Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_ENERGY_MASTER)
					|| Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD)) {
				// Guarding always blocks these attacks and marks the defender's block as
				// successful. The buff stays when the dice roll falls within its probability and
				// is removed otherwise.
				if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING)) {
					if(!casterIsPlayer) {
						playerBlockSuccess=true;
					}
					else {
						enemyBlockSuccess=true;
					}
					if(GlobatData.dice100()<=Rune.getPlayerRune(Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING).probability) {
						string displayString=Localization.Get("Combat_MessageGuardKeep");
						displayString=fillRuneNameInString(displayString,Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING);
						displayFloatingMessage(displayString);
					}
					else {
						removeBufferDebuffer(Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING,target);
					}
					guardingBlockFlg=true;
				}
			}
			// When a monster's attack can be blocked, the player gets a timed block button lasting
			// `BLOCK_ATTACK_COUNT_TIME` plus the white gold-ability bonus. Foresight shortens it
			// by its probability percent, so 2 s with probability 25 gives 1.5 s. A player attack
			// blocked by the monster succeeds directly.
			if(blockHappenFlg && !guardingBlockFlg) {
				if(!casterIsPlayer) {
					float blockBouns=sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_WHITE);
					float blockDelayTime=BLOCK_ATTACK_COUNT_TIME+blockBouns;
					Buffer foresightBuf=Buffer.getBuffer(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_FORESIGHT);
					if(foresightBuf!=null) {
						blockDelayTime*=(100f-foresightBuf.probability)/100f;
						spotBufIcon(foresightBuf,enemy);
					}
					addBlockBtn(blockDelayTime);
					// Slows the monster animation to a tenth of its normal speed during the block
					// window, and outside PvP also pauses monster actions.
					monsterAnimateEffect.speed=monsterAnimateEffectNormalSpeed*0.1f;
					if(!PvPCombat) {
						pauseMonsterActionbyBlock=true;
					}
				}
				else {
					enemyBlockSuccess=true;
				}
			}
			Buffer combatMasterBuf=Buffer.getBuffer(SkillCaster,Rune.RuneGameList.RUNES_BUFFER_COMBAT_MASTER);
			float applyDamage=Rune.getEnhancedRune(skill.r1,skill.r1Lv).power;
			if(combatMasterBuf!=null) {
				// Combat Master adds probability percent to three weapon runes. For example, power
				// 40 with probability 50 gives 60.
				if(skill.r1==Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SLASH || skill.r1==Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POWER_ATTACK || skill.r1==Rune.RuneGameList.RUNE_ATTACK_DMG_YIN_YANG) {
					applyDamage+=(applyDamage*(combatMasterBuf.probability/100f));
				}
			}
			int damage=(int)applyDamage;
			if(skill.r1==Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT) {
				Debug.Log("RUNE_ATTACK_DMG_BLOOD_BOLT");
				// Blood Bolt also damages its own caster by the base damage, element-scaled when
				// the player casts it, after the attack resolves.
				int bloodBoltDamage=damage;
				if(casterIsPlayer) {
					bloodBoltDamage=(int)(damage*Buffer.getElementEffectValue(skill,enemy.crystalType));
				}
				StartCoroutine(damageTargetAfterAttack(false,caster,(uint)bloodBoltDamage,Skill.composeTempSkill(skill.r1,skill.r1Lv),null));
			}
			// Player damage is element-scaled except for Bone Dagger, Sigil Charge and Duel Blade.
			// The flat bonus comes from `additionPower` for a monster and from `skiAdjustPower`
			// for the player.
			if(casterIsPlayer && skill.r1!=Rune.RuneGameList.RUNE_ATTACK_BONE_DAGGER && skill.r1!=Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_CHARGE && skill.r1!=Rune.RuneGameList.RUNE_ATTACK_DMG_DUEL_BLADE) {
				damage=(int)(damage*Buffer.getElementEffectValue(skill,enemy.crystalType));
			}
			if(!casterIsPlayer) {
				damage+=caster.additionPower;
			}
			else {
				damage+=skiAdjustPower;
			}
			// A crit doubles the damage, or quadruples it with a red god buff or Sniper. For
			// example, 45 + 5 = 50 becomes 100, or 200.
			if(criticalHitFlag) {
				if(Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNEG_GOD_RED_GREEN) || Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNEG_GOD_RED_PURPLE)
						|| Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNEG_GOD_RED_WHITE) || Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNEG_GOD_RED_YELLOW)
						|| Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNE_BUFFER_SNIPER)) {
					damage*=4;
				}
				else {
					damage*=2;
				}
			}
			// Damage is at least 1, except for zero-power runes, which deal 0 and are resolved as
			// pure effects.
			if(damage<=0) {
				damage=1;
			}
			if(Rune.getEnhancedRune(skill.r1,skill.r1Lv).power==0) {
				damage=0;
			}
			if(!dodgeFlag) {
				dodgeFlag=check_CON_Attack(skill,target,casterIsPlayer);
                if (dodgeFlag && !casterIsPlayer && skill.r1 != Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH)
                {
                    StartCoroutine(displayFloatingMessageDelay(Localization.Get("Combat_MessageAvoidConditionAttack"),0.25f));
                }
			}
			check_OTH_Attack(skill,caster,target,casterIsPlayer);
			if(casterIsPlayer) {
				yield return new WaitForSeconds(delayTime);
			}
			else {
				// A monster attack waits, checking every 0.2 s, until the player's block attempt
				// is resolved.
				while(isWaitingBlockResult) {
					yield return new WaitForSeconds(0.2f);
				}
			}
			if(casterIsPlayer) {
				// A player hit can be taken by Devil Fetus, Split Clone or Cocoon instead; when
				// one of these breaks, the attack ends there.
				if(breakDevilFetus()) {
					yield break;
				}
				if(breakSplitClone()) {
					yield break;
				}
				if(breakCocoon()) {
					yield break;
				}
			}
			// Reads the defender's block flag, which the guard and block steps above and the block
			// button may have set.
			bool blockSuccess=casterIsPlayer?enemyBlockSuccess:playerBlockSuccess;
			foreach(Buffer buf in target.buf) {
				// Block Master blocks any rune whose cost is below the buffer's power.
				if(buf.ID==Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BLOCK_MASTER && (float)Rune.getEnhancedRune(skill.r1,skill.r1Lv).cost<buf.power) {
					blockSuccess=true;
				}
			}
			foreach(Buffer buf in target.debuf) {
				// Search Enemy on the target makes Rush unblockable and undodgeable, and the Seal
				// Watcher can never block or dodge.
				if(buf.ID==Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SEARCH_ENEMY && skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_DMG_RUSH) {
					blockSuccess=false;
					dodgeFlag=false;
				}
			}
			if(SkillTarget==enemy && enemy.ID==Monster.MonsterList.MON999_SEAL_WATCHER) {
				blockSuccess=false;
				dodgeFlag=false;
			}
			Buffer treantForceBuf=Buffer.getBuffer(SkillCaster,Rune.RuneGameList.RUNE_MON_BUFFER_BLK_TREANT_FORCE);
			if(treantForceBuf!=null) {
				int dice=(int)treantForceBuf.probability;
				Debug.Log("RUNE_MON_BUFFER_BLK_TREANT_FORCE = "+treantForceBuf.probability);
				// Treant Force breaks the block when its probability beats the dice roll.
				if(dice>GlobatData.dice100()) {
					blockSuccess=false;
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_shieldBreak);
					if(casterIsPlayer) {
						displayFloatingMessage(Localization.Get("Buffer_MessageBlockPenetration"));
					}
					else {
						displayNormalMessage(Localization.Get("Buffer_MessageBlockPenetration"));
					}
				}
			}
			if(blockSuccess) {
				check_BLK_Buffer(caster,target,skill,(uint)damage);
			}
			// Cleave hits again each time it is not blocked.
			if(!blockSuccess && skill.r1==Rune.RuneGameList.RUNE_MON_ATTACK_DMG_CLEAVE) {
				monsterScheduleSkillFlag=true;
				runTimes++;
			}
			if(!blockSuccess && dodgeFlag) {
				check_DOG_Buffer(SkillCaster,SkillTarget,skill,(uint)damage);
			}
			// Clears the defender's block flag so it cannot carry over to the next attack.
			if(casterIsPlayer) {
				enemyBlockSuccess=false;
			}
			else {
				playerBlockSuccess=false;
			}
			// Examine-group runes, and Sniper crits, can never be dodged.
			if(Rune.runeIsExamineGroup(skill.r1)) {
				dodgeFlag=false;
			}
			if(Buffer.checkHasBuffer(SkillCaster,Rune.RuneGameList.RUNE_BUFFER_SNIPER) && criticalHitFlag) {
				dodgeFlag=false;
			}
			if(!blockSuccess && !dodgeFlag) {
				// Pressed colour code 3 doubles the damage before `calculateDamage`, so a crit of
				// 100 reaches 200 going in.
				if(checkCurrentPressedColor()==3) {
					damage*=2;
				}
				// Zero-power and EFT runes apply their effects through `check_EFT_Attack` and show
				// no damage number.
				if(Rune.getEnhancedRune(skill.r1,skill.r1Lv).power==0 || Rune.checkIsEFTRune(skill.r1)) {
					Debug.Log("apply RUNE_GROUP_1_ATTACK check_EFT_Attack");
					check_EFT_Attack(skill,target,casterIsPlayer,criticalHitFlag);
					applyAttackVisualEffect(skill,0,casterIsPlayer,criticalHitFlag,blockSuccess,dodgeFlag,true);
				}
				else {
					float playerHpChangeValue=0;
					float enemyHpChangeValue=0;
					// `calculateDamage` gives the final amount, and the damage and attack checks
					// react to it before any HP changes.
					damage=calculateDamage(caster,target,skill,null,damage,criticalHitFlag);
					check_DAP_Buffer(caster,target,skill,null,damage,criticalHitFlag);
					check_AAP_Buffer(caster,target,skill,damage,criticalHitFlag);
					if(!casterIsPlayer) {
						playerHpChangeValue=damage*-1;
					}
					else {
						enemyHpChangeValue=damage*-1;
					}
					if (!casterIsPlayer)
                    {
						RevengeBladeDamage_CausedByEnemy = (uint)damage;
					}
                    else
                    {
						RevengeBladeDamage_CausedByPlayer = (uint)damage;
					}
					// The HP change is delayed by the length the visual effect returns, so the HP
					// bar moves when the hit lands. The negative change is also kept for Vampire.
					hpChangeDelay=applyAttackVisualEffect(skill,(uint)damage,casterIsPlayer,criticalHitFlag,blockSuccess,dodgeFlag,true);
					if(casterIsPlayer) {
						StartCoroutine(setEnemyHPWait(enemyHpChangeValue,hpChangeDelay));
						lastDamage_PlayerCause=(int)enemyHpChangeValue;
					}
					else {
						StartCoroutine(setPlayerHPWait(playerHpChangeValue,hpChangeDelay));
						lastDamage_EnemyCause=(int)playerHpChangeValue;
						Invoke("gameGuide_FirstAttack",1.5f);
					}
                    // The death check reads the target's HP right after the delayed change is
                    // scheduled. The first listed survival effect that matches wins: Gregarious
                    // summons a copy, First Aid Device and Rebirth heal to full, the revive buffs
                    // defer to `checkEnemyCanRebirth`, and the Mutant Bear releases a parasite.
                    if (target.hp <= 0 && !combatFinish)
                    {
                        Debug.Log("Death Check 002");
						if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GREGARIOUS)) {
							summonMonster(enemy.ID,false);
						}
						else if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_DAP_FIRST_AID_DEVICE)) {
							healTarget(target,(uint)enemy.maxHp,Buffer.getBuffer(target,Rune.RuneGameList.RUNE_MON_BUFFER_DAP_FIRST_AID_DEVICE));
							addParticle("Particle_FirstAid");
							audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.heal_heal1);
							displayWarningMessage(Localization.Get("Combat_MessageRebirth"));
						}
						else if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNEET_BUFFER_REBIRTH)) {
							healTarget(target,(uint)target.maxHp,Buffer.getBuffer(target,Rune.RuneGameList.RUNEET_BUFFER_REBIRTH));
							removeBuffer(Rune.RuneGameList.RUNEET_BUFFER_REBIRTH,target);
							addParticle("Particle_EnemyRebirth");
							audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_PainSuppression);
							displayWarningMessage(Localization.Get("Combat_MessageRebirth"));
						}
						else if(checkEnemyCanRebirth(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BONE_RESURRECTION)) {
							Debug.Log("RUNE_MON_BUFFER_OTH_BONE_RESURRECTION true!");
						}
						else if(checkEnemyCanRebirth(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_UNDEADMASTER)) {
							Debug.Log("RUNE_MON_BUFFER_OTH_UNDEADMASTER true!");
						}
						else if(checkEnemyCanRebirth(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEADRISING)) {
							Debug.Log("RUNE_MON_BUFFER_OTH_DEADRISING true!");
						}
						else if(checkEnemyCanRebirth(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEVICEREPAIR)) {
							Debug.Log("RUNE_MON_BUFFER_OTH_DEVICEREPAIR true!");
						}
						else if(checkEnemyCanRebirth(target,Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DESPERATERETURN)) {
							Debug.Log("RUNE_MON_BUFFER_OTH_DESPERATERETURN true!");
						}
						else if(Buffer.checkHasBuffer(target,Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN)) {
							deathHealByGodGift(target);
						}
						else if(target==enemy && enemy.ID==Monster.MonsterList.MON184_MUTANT_BEAR) {
							summonMonster(Monster.MonsterList.MON183_ADULT_PARASITE,false,Localization.Get("Combat_MessageParasiticOut"));
						}
					}
				}
				// Buffers that end when their holder is hit are removed only when the attack was
				// neither blocked nor dodged.
				removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED,true,target);
				removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED,false,target);
			}
			else {
				Debug.Log("apply RUNE_GROUP_1_ATTACK blockSuccess = "+blockSuccess+" dodgeFlag = "+dodgeFlag);
				applyAttackVisualEffect(skill,0,casterIsPlayer,criticalHitFlag,blockSuccess,dodgeFlag,true);
			}
		}
		// Pause between passes of a multi-hit skill, and after a single pass.
		yield return new WaitForSeconds(0.75f);
		}
		// Clears the monster schedule flag after a multi-pass skill ends normally.
		if(runTimes>1) {
			monsterScheduleSkillFlag=false;
		}
	}
}
