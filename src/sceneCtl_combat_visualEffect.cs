/*
 * Drives the combat scene's on-screen feedback: camera shake, monster portrait animations, buff
 * icon highlights, and the sprites, particles, labels and sounds spawned for buff, heal and attack
 * skills. The skill routines resolve the enhanced rune from skill.r1 and skill.r1Lv and load its
 * animation prefab from Resources under "Animate/". They parent copies under the monster,
 * player-buffer, HP-bar or root objects, then write shared fields such as the chosen sounds,
 * particle objects and monster animation names. Follow-ups are scheduled with Invoke by method
 * name at the spawned animation's delays, so the named handlers read those fields only when they
 * fire, and a second call that overwrites a field first changes what the pending handler plays.
 * applyAttackVisualEffect returns the delay it used for the damage number.
 */
using UnityEngine;
using System;
//---------------------------
public partial class sceneCtl_combat : MonoBehaviour
{
	/// <summary>
	/// Only records the values in shake_intensity and shake_decay; a second call replaces the
	/// values of a shake already in progress instead of adding to them.
	/// </summary>
	public void Shake(float intensity,float decay)
	{
		shake_intensity = intensity;
		shake_decay		= decay;
	}

	void dodgeScreen ()
	{
		// Only raises dodgeCameraStart. It is reached through Invoke("dodgeScreen") in the dodge
		// branch, so renaming this method breaks that string call without a compile error; the
		// same holds for ShakeSmall, ShakeBig, ShakeBlock and the other Invoke targets.
		dodgeCameraStart = true;
	}

	public void ShakeThin ()
	{
		// Unlike the fixed presets, the intensity comes from the dodgeCameraIntensity field; every
		// preset uses the same decay of 0.01.
		Shake(dodgeCameraIntensity,0.01f);
	}

	void ShakeSmall ()
	{
		Shake(0.05f,0.01f);
	}

	public void ShakeBig ()
	{
		Shake(0.1f,0.01f);
	}
	public void ShakeBlock ()
	{
		Shake(0.02f,0.01f);
	}

	public void ShakeTEST()
	{
		// At 20.0 this is two hundred times ShakeBig's 0.1 intensity.
		Shake(20.0f,0.01f);
	}
	#region mon animation part
	void setMonsterAttackMove()
	{
		// Plays whatever name is in monsterAttackAnimation, so callers must set that field before
		// calling.
		monsterAnimate.Play(monsterAttackAnimation,1);
		// Toggle reverses the shadow's alpha tween each time, so successive attacks alternate the
		// fade between its two ends.
		monsterShadowImage.GetComponent<TweenAlpha>().Toggle();
	}
	
	void setMonsterBeAttackedMove ()
	{
		monsterAnimate.Play(monsterBeAttackedAnimation,2);
	}
	#endregion
	
	#region buffericon spoted
	/// <summary>
	/// IDs of 4000 and above are searched in target.debuf, 3000 to 3999 in target.buf, and anything
	/// below 3000 leaves bufBtList null so nothing happens. index ends as the position of the first
	/// entry with the same ID and is used as an index into the button array. Example: debuf holds
	/// 4002 then 4007 and buf.ID is 4007, so index is 1 and the second button is pulsed.
	/// </summary>
	void spotBufIcon(Buffer buf,Player target)
	{
		GameObject[] bufBtList = null ;
		int index = 0;
		bool atListedFound = false;

		if((int)(buf.ID) >= 4000)
		{
				bufBtList = getBtnArrayByBufList(target.debuf);
				foreach(Buffer b in target.debuf)
				{
				if(b.ID == buf.ID)
					{
						atListedFound = true;
						break;
					}
					index++;
				}
		}else if((int)buf.ID >= 3000 && (int)buf.ID < 4000)
		{
				bufBtList = getBtnArrayByBufList(target.buf);
				foreach(Buffer b in target.buf)
				{
				if(b.ID == buf.ID)
					{
						atListedFound = true;
						break;
					}
					index++;
				}
		}
		// An ID not in the list leaves atListedFound false, and the length check keeps a list
		// longer than its button array from indexing past the end.
		if(bufBtList != null && atListedFound && index < bufBtList.Length)
		{
			string path_label_playerBuf = "Prefabs/Container_combatBufferActive";
			GameObject go_label_prefab_playerBuf = (GameObject)Resources.Load(path_label_playerBuf);
			if(go_label_prefab_playerBuf != null)
			{
				// The pulse and the active overlay happen only when the overlay prefab loaded;
				// otherwise the icon is left untouched.
				bufBtList[index].GetComponent<TweenScale>().Toggle();
				NGUITools.AddChild(bufBtList[index],go_label_prefab_playerBuf);
			}
			
			return;
		}
		
	}
	#endregion
	#region apply effect part pass in skill ,and the flag of the caster
	void applyOtherVisualEffect(Skill skill,UInt32 heal,bool casterIsPlayer,bool critical)
	{
		Rune r = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
		// True for r1 up to and including 4000, false above it. It chooses which side's container
		// the effect is parented to in both branches below.
		bool buf_atBufferContainer = ((int)skill.r1 > 4000)?false:true;
		string animateName = "Animate/" + r.animate_effect;	
		UnityEngine.Object prefab = Resources.Load(animateName);
		GameObject goprefab = (GameObject)prefab;

		if(!casterIsPlayer)
		{
			//clear current skill icon 
			if(skill != null)
			{
				clearSkillIcon();
			}
			GameObject goAttachedGameObject = null;

			// For a monster caster, its own buffs (4000 and below) plus thorns and time stop go on
			// the monster; every other rune goes on the player's buffer container.
			if(buf_atBufferContainer || skill.r1 == Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_THORNS || skill.r1 == Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_TIME_STOP) {
				goAttachedGameObject = monsterContainer;
			}else{
				goAttachedGameObject = playerBufferContainer;
			}

			GameObject go = NGUITools.AddChild(goAttachedGameObject,goprefab);
			// NGUITools.AddChild resets the child's local transform, so the prefab's authored
			// offset is copied back onto the copy.
			go.transform.localPosition = new Vector3(goprefab.transform.localPosition.x,goprefab.transform.localPosition.y,goprefab.transform.localPosition.z);
			UI2DSpriteAnimationOnce ssa = go.GetComponent<UI2DSpriteAnimationOnce>();
			ssa.customColor = r.animate_color;
			ssa.customScale = new Vector3(r.animate_scale,r.animate_scale,r.animate_scale);
			// Set before setMonsterAttackMove because that method plays the name in this field.
			// The later check against "Mon_Attack" in this branch therefore sees "Mon_CastSkill".
			monsterAttackAnimation = "Mon_CastSkill";
			setMonsterAttackMove();//
			buffer_snd_enemy = ssa.hitSound;
			// Recovery runes schedule the prefab's default hit sound. soundOnly runes replace it
			// with the base rune's soundName; Enum.Parse throws if that name is not a member of
			// RuneSoundList. Any other rune only stores the sound here.
			if(Rune.runeIsRecoveryGroup(skill.r1))
			{
				Invoke("playBufferSound_Enemy",ssa.hpChangeDelay);
			}else if(ssa.soundOnly)
			{
				string runeSoundName = Rune.getBaseRune(skill.r1).soundName;
				buffer_snd_enemy = (audio_manager.RuneSoundList)(System.Enum.Parse(typeof(audio_manager.RuneSoundList),runeSoundName));
				Invoke("playBufferSound_Enemy",ssa.hpChangeDelay);
			}

			ssa.customParticle = "Particle/" + r.animate_particle;
			GameObject result = (GameObject)Resources.Load(ssa.customParticle);
			if(result != null)
			{
				bufferParticle_Enemy = NGUITools.AddChild(goAttachedGameObject,result);
				bufferParticle_Enemy.transform.localPosition = new Vector3(result.transform.localPosition.x,result.transform.localPosition.y,result.transform.localPosition.z);

				// Scales particle start size by the container's x scale when parented to the
				// player buffer container. Example: a container scale of 0.5 turns a start size of
				// 2 into 1.
				if(goAttachedGameObject == playerBufferContainer)
				{
					bufferParticle_Enemy.GetComponent<ParticleSystem>().startSize = bufferParticle_Enemy.GetComponent<ParticleSystem>().startSize * goAttachedGameObject.transform.localScale.x;
					if(go.GetComponent<ParticleSystem>() != null)
					{
						go.GetComponent<ParticleSystem>().startSize = go.GetComponent<ParticleSystem>().startSize * goAttachedGameObject.transform.localScale.x;
					}
				}
				
				// The particle is held back until the animation's hpChangeDelay, lining it up with
				// the HP change.
				Invoke("displayEnemyBufferSkillParticle",ssa.hpChangeDelay);
			}


			string msg = r.buffer_message;
			// Messages of zero or one character go to displaySpecialBufferMessage instead of a
			// label. A null buffer_message would throw on Length.
			if(msg.Length > 1)
			{
				//buffer or Debuffer path
				string path_label_buffer = null;
				if(Rune.runeIsBufferGroup(skill.r1))
				{
					path_label_buffer = "Particle/Label_BufferLabel";
				}else{
					path_label_buffer = "Particle/Label_DeBufferLabel";
				}
				GameObject go_label_prefab = (GameObject)Resources.Load(path_label_buffer);
				GameObject go_label = (GameObject)NGUITools.AddChild(goAttachedGameObject,go_label_prefab);
				bufferLabel bufLabel = go_label.GetComponent<bufferLabel>();
				//spot the buffer strip
				bufLabel.setupBufferMessage(msg,ssa.hpChangeDelay);
			}else{
				displaySpecialBufferMessage(skill.r1,ssa.hpChangeDelay);
			}
			
			if(ssa.soundOnly == true)
			{
				string runeSoundName = Rune.getBaseRune(skill.r1).soundName;

				if(monsterAttackAnimation.Equals("Mon_Attack"))
				{
				    hit_snd_enemy = (audio_manager.RuneSoundList)(System.Enum.Parse(typeof(audio_manager.RuneSoundList),runeSoundName));
				}else{
					buffer_snd_enemy = (audio_manager.RuneSoundList)(System.Enum.Parse(typeof(audio_manager.RuneSoundList),runeSoundName));
					Invoke("playBufferSound_Enemy",ssa.hpChangeDelay);
				}
			}

			// Rune absorb and soul trade both store their object in gEfectObj_runeAbsorb and both
			// expect a runeEffect_runeAbsorb component on it. The displayed symbol is drawn from
			// GlobatData.rndValue(1,6).
			if(skill.r1 == Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_ABSORB)
			{
				gEfectObj_runeAbsorb = addMonsterSkillEffect("MonEffect_RuneAbsorb");
				gEfectObj_runeAbsorb.GetComponent<runeEffect_runeAbsorb>().setDisplayRuneSymbol(GlobatData.rndValue(1,6));
			}

			if(skill.r1 == Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SOUL_TRADE)
			{
				gEfectObj_runeAbsorb = addMonsterSkillEffect("MonEffect_SoulTrade");
				gEfectObj_runeAbsorb.GetComponent<runeEffect_runeAbsorb>().setDisplayRuneSymbol(GlobatData.rndValue(1,6));
			}

		}else{

			GameObject goAttachedGameObject = null;
			// For a player caster the mapping is reversed: buffs of 4000 and below land on the
			// player's own buffer container, and the rest on the monster.
			if(buf_atBufferContainer)
			{
				goAttachedGameObject = playerBufferContainer;
			}else{
				goAttachedGameObject = monsterContainer;
			}
			// those belong to debufer at players head
			if(skill.r1 == Rune.RuneGameList.RUNEUS_BUFFER_REBUKED || skill.r1 == Rune.RuneGameList.RUNEUS_BUFFER_COURAGEOUS)
			{
				// These two player buffs are drawn on the monster container regardless of their ID
				// range.
				goAttachedGameObject = monsterContainer;
			}

			if(Rune.runeIsRecoveryGroup(skill.r1))
			{
				//rune effect will attach on monster
				goAttachedGameObject = monsterContainer;
			}
			// The recovery override above runs last, so it wins over the ID-range choice for
			// recovery runes.
			GameObject go = NGUITools.AddChild(goAttachedGameObject,goprefab);
			
			go.transform.localPosition = new Vector3(goprefab.transform.localPosition.x,goprefab.transform.localPosition.y,goprefab.transform.localPosition.z);
			
			UI2DSpriteAnimationOnce ssa = go.GetComponent<UI2DSpriteAnimationOnce>();
			ssa.customColor = r.animate_color;
			ssa.customScale = new Vector3(r.animate_scale,r.animate_scale,r.animate_scale);
			buffer_snd_player = ssa.hitSound;
			// Same sound choice as the enemy branch, but it writes buffer_snd_player and schedules
			// playBufferSound_Player.
			if(Rune.runeIsRecoveryGroup(skill.r1))
			{
				Invoke("playBufferSound_Player",ssa.hpChangeDelay);
			}else if(ssa.soundOnly)
			{
				string runeSoundName = Rune.getBaseRune(skill.r1).soundName;
				Debug.Log("soundName = " + runeSoundName);
				buffer_snd_player = (audio_manager.RuneSoundList)(System.Enum.Parse(typeof(audio_manager.RuneSoundList),runeSoundName));
				Invoke("playBufferSound_Player",ssa.hpChangeDelay);
			}
			
			//skill attack particle
			ssa.customParticle = "Particle/" + r.animate_particle;
			
			GameObject result = (GameObject)Resources.Load(ssa.customParticle);
			
			if(result != null)
			{
				bufferParticle_Player = NGUITools.AddChild(goAttachedGameObject,result);
				bufferParticle_Player.transform.localPosition = new Vector3(result.transform.localPosition.x,result.transform.localPosition.y,result.transform.localPosition.z);
				
				// In this branch the scaling applies only to buffs of 4000 and below that none of
				// the overrides above moved to the monster.
				if(goAttachedGameObject == playerBufferContainer)
				{
					bufferParticle_Player.GetComponent<ParticleSystem>().startSize = bufferParticle_Player.GetComponent<ParticleSystem>().startSize * goAttachedGameObject.transform.localScale.x;
					if(go.GetComponent<ParticleSystem>() != null)
					{
						go.GetComponent<ParticleSystem>().startSize = go.GetComponent<ParticleSystem>().startSize * goAttachedGameObject.transform.localScale.x;
					}
				}
				
				Invoke("displayPlayerBufferSkillParticle",ssa.hpChangeDelay);
			}
			// Unlike the enemy branch, a message of one character or less shows no label and has
			// no special-message fallback.
			string msg = r.buffer_message;
			
			if(msg.Length > 1)
			{
				//buffer or Debuffer path
				string path_label_buffer = null;
				if(Rune.runeIsBufferGroup(skill.r1))
				{
					path_label_buffer = "Particle/Label_BufferLabel";
				}else{
					path_label_buffer = "Particle/Label_DeBufferLabel";
				}
				
				GameObject go_label_prefab = (GameObject)Resources.Load(path_label_buffer);
				GameObject go_label = (GameObject)NGUITools.AddChild(goAttachedGameObject,go_label_prefab);
				bufferLabel bufLabel = go_label.GetComponent<bufferLabel>();
				//spot the buffer strip
				bufLabel.setupBufferMessage(msg,ssa.hpChangeDelay);
			}
		}
	}
	#endregion 
	
	
	#region applying visual effect of healing
	/// <summary>
	/// Picks the healed side from casterIsPlayer: false targets the enemy HP bar, true the
	/// player's.
	/// </summary>
	void applyHealVisualEffect(Skill skill,uint heal,bool casterIsPlayer,bool critical = false)
	{
		// With no skill, the generic heal particle is parented to the HP bar and shown at once by
		// a direct call rather than through Invoke. The heal number follows immediately.
		if (skill == null) {
			if (!casterIsPlayer)
			{
				// Assumes this asset exists: a null load would fail when its transform is read.
				GameObject result = (GameObject)Resources.Load("Particle/Particle_Heal01");
				healParticle_Enemy = NGUITools.AddChild(enemyHPBar.gameObject,result);
				healParticle_Enemy.transform.localPosition = new Vector3(result.transform.localPosition.x,result.transform.localPosition.y,result.transform.localPosition.z);
				
				displayEnemyHealSkillParticle();
				
				displayHealNumber(heal,false);
			}else{
				GameObject result = (GameObject)Resources.Load("Particle/Particle_Heal01");
				healParticle_Player = NGUITools.AddChild(playerHPBar.gameObject,result);
				healParticle_Player.transform.localPosition = new Vector3(result.transform.localPosition.x,result.transform.localPosition.y,result.transform.localPosition.z);
				
				displayPlayerHealSkillParticle();
				
				displayHealNumber(heal,true);
			}
			return ;
		}
		
		// With a skill, the rune's animation goes under the healed side's HP bar and its particle
		// is shown after the animation's hpChangeDelay.
		Rune r = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
		string animateName  = "Animate/" + r.animate_effect;
		UnityEngine.Object prefab = Resources.Load(animateName);
		
		GameObject goprefab = (GameObject)prefab;
		if(!casterIsPlayer)
		{
			//clear current skill icon 
			if(skill != null)
			{
				clearSkillIcon();
			}
			
			// No color, scale or position is copied onto this copy, unlike the buff and attack
			// paths.
			GameObject go = NGUITools.AddChild(enemyHPBar.gameObject,goprefab);
			
			UI2DSpriteAnimationOnce ssa = go.GetComponent<UI2DSpriteAnimationOnce>();
			
			monsterAttackAnimation = "Mon_CastSkill";
			setMonsterAttackMove();//
			
			heal_snd_enemy = ssa.hitSound;
			
			//skill attack particle
			ssa.customParticle = "Particle/" + r.animate_particle;
			Debug.Log("healParticle" + ssa.customParticle);
			
			// The particle load is not null-checked here, so every healing rune must name an
			// existing particle asset.
			GameObject result = (GameObject)Resources.Load(ssa.customParticle);
			healParticle_Enemy = NGUITools.AddChild(enemyHPBar.gameObject,result);
			healParticle_Enemy.transform.localPosition = new Vector3(result.transform.localPosition.x,result.transform.localPosition.y,result.transform.localPosition.z);
			
			Invoke("displayEnemyHealSkillParticle",ssa.hpChangeDelay);
			
			// A zero sound value schedules nothing, and playHealSound_Enemy repeats the same guard
			// when it fires.
			if(heal_snd_enemy != 0)
			{
				Invoke("playHealSound_Enemy",ssa.hpChangeDelay);
			}
			
			// The number is shown right away, while the particle and sound wait for hpChangeDelay.
			displayHealNumber(heal,false);
		}else{
			//on player
			//show the rune icon
			GameObject go = NGUITools.AddChild(playerHPBar.gameObject,goprefab);
			UI2DSpriteAnimationOnce ssa = go.GetComponent<UI2DSpriteAnimationOnce>();

			Debug.Log("applyHealVisualEffect"+go.name);
			heal_snd_player = ssa.hitSound;
			
			//skill attack particle
			ssa.customParticle = "Particle/" + r.animate_particle;
			Debug.Log("healParticle" + ssa.customParticle);
			
			GameObject result = (GameObject)Resources.Load(ssa.customParticle);
			// Particles whose path contains "GodGift" are parented to gRoot instead of the
			// player's HP bar.
			if(ssa.customParticle.Contains("GodGift"))
			{
				healParticle_Player = NGUITools.AddChild(gRoot,result);
			}else{
				healParticle_Player = NGUITools.AddChild(playerHPBar.gameObject,result);
			}
			healParticle_Player.transform.localPosition = new Vector3(result.transform.localPosition.x,result.transform.localPosition.y,result.transform.localPosition.z);
			
			Invoke("displayPlayerHealSkillParticle",ssa.hpChangeDelay);
			
			if(heal_snd_player != 0)
			{
				Invoke("playHealSound_Player",ssa.hpChangeDelay);
			}
			
			displayHealNumber(heal,true);
		}
		
	}
	#endregion
	#region visual effect using error
	/*
	 * apply visual effect using error
	 */
	void applyEFTAttackVisualEffect(Skill skill,uint damage,bool casterIsPlayer,bool critical,bool block,bool dodge,
			bool displayBlade,Buffer buffer)
	{
		// Forwards every argument and discards the returned hit delay.
		applyAttackVisualEffect(skill,damage,casterIsPlayer,critical,block,dodge,displayBlade,buffer);
	}
	

	/******************************************************************************** 
	 * function name : applyAttackVisualEffect
	 * @parameter:pass in skill information
	 *			  pass in damage,and caster,critical is true or false,and display_slash is true or false
	 * @return  : float , delay time
	 * function description:apply different effect by different attack skill
	 ********************************************************************************/
	float applyAttackVisualEffect(Skill skill,UInt32 damage,bool casterIsPlayer,
			bool critical,bool block,bool dodge,bool displayBlade,Buffer buffer = null)
	{

		//if there is no skill at all
		if(skill == null)
		{
			// With no skill only the number is shown, with no delay, and 0 is returned.
			displayDamageNumber(damage,critical,block,dodge,casterIsPlayer,0);
			return 0;
		}
		
		float hitDelay = 0.0f;

		//per rune icon information
		Rune r = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
		
		string animateName  = "Animate/" + r.animate_effect;
		UnityEngine.Object prefab = Resources.Load(animateName);
		if(!casterIsPlayer && skill != null)
		{
			// Keeps the skill icon when the monster is replaying the player's current skill while
			// holding the rune-mirror buffer; every other monster skill clears it.
			if(!(skill == currentPlayerSkill && Buffer.checkHasBuffer(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_RUNE_MIRROR)))
			{
				clearSkillIcon();
			}

		}
		if(!casterIsPlayer)
		{
			// Monster hits use a fixed 0.25 second delay for shakes, the block icon and the damage
			// number. It is also returned when displayBlade is false.
			hitDelay = 0.25f;
			if(displayBlade)
			{
				monsterAttackAnimation = "Mon_Attack";
				
				hit_miss_snd_enemy = audio_manager.SoundList.no_sound;
				
				GameObject goprefab = (GameObject)prefab;
				// No copy is spawned on the monster side, so the settings are read straight from
				// the prefab asset.
				UI2DSpriteAnimationOnce ssa = goprefab.GetComponent<UI2DSpriteAnimationOnce>();
				
				
				/***************monster blink icon action ,before attack with sth.*******************/
				if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_SUMMON_GUARD || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ESCAPE || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DEVIL_FETUS || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ENHANCE_RAY || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_NEGATIVE_RAY || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_OUSIDER_TRANSFER || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_LESSER_TRANSFER || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SPACE_TRANSFER || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_GREED || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_POSSESSED || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_CANNIBALIZE || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ICE_SPEAR || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_GRENADE || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SILKING || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DEVOUR || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_HUNDRED_FIST || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_RUNE_SLASH || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_HUNTING || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_CHARM || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_EARTHQUAKE || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ROB || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SHADOW_OF_FEAR || skill.r1 == Rune.RuneGameList.RUNE_ATTACK_OTH_ATTACH || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ROCKFALL || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_GRASP || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_USURP || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ADJUDGMENT || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ELEMENT_TOTEM || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ICE_SHIELD || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_CRYSTAL_SHIELD || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ASSIMILATION || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DRAGON_ROAR)
				{
					// Each rune in this list plays the cast animation and can never show as
					// blocked or dodged. block and dodge are value parameters, so clearing them
					// changes only this call's damage number and goblin check.
					monsterAttackAnimation = "Mon_CastSkill";
					
					block = false;
					dodge = false;
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ELEMENT_POWER)
				{
					addMonsterSkillEffect("MonEffect_ElementPower");
					
					monsterAttackAnimation = "Mon_CastSkill";
					
					block = false;
					dodge = false;
				}else if(skill.r1 == Rune.RuneGameList.RUNE_ATTACK_OTH_SEARING_EROSION)
				{
					addMonsterSkillEffect("MonEffect_SearingErosion");
					
					monsterAttackAnimation = "Mon_CastSkill";
					
					block = false;
					dodge = false;
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_FEATHER_ARROW)
				{
					addMonsterSkillEffect("MonEffect_FeatherArrow");
					
					block = false;
					dodge = false;
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_POISON_STING)
				{
					addMonsterSkillEffect("MonEffect_PoisonSting");
					
					block = false;
					dodge = false;
					
				}else if(skill.r1 == Rune.RuneGameList.RUNE_ATTACK_CYCLONE)
				{
					addMonsterSkillEffect("MonEffect_Tornado");

					monsterAttackAnimation = "Mon_CastSkill";
					
					block = false;
					dodge = false;
				}else if(skill.r1 == Rune.RuneGameList.RUNE_ATTACK_SHADOW_BLADE)
				{
					addMonsterSkillEffect("MonEffect_ShadowBlade");

					monsterAttackAnimation = "Mon_CastSkill";
					
					block = false;
					dodge = false;
				}else if(Rune.runeIsExamineGroup(skill.r1))
				{
					monsterAttackAnimation = "Mon_CastSkill";
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_examine);
					
					block = false;
					dodge = false;
				}else if(block)
				{
					// Runes placed before this block test keep their effect even when the hit was
					// blocked or dodged. Runes tested after the dodge branch get theirs only on a
					// clean hit, so a blocked acid spit shows the shield and no acid effect.
					hit_snd_enemy = audio_manager.RuneSoundList.no_sound;
					hit_miss_snd_enemy = audio_manager.SoundList.combat_btn_block;
					
					// The shield appears now, the block shake runs at 0.25 seconds and the icon is
					// hidden at 0.5 seconds.
					blockSuccessShield.gameObject.SetActive(true);
					Invoke("ShakeBlock",hitDelay);
					Invoke("hideBlockSuccessIcon",hitDelay * 2);
				}else if(dodge)
				{
					hit_snd_enemy = audio_manager.RuneSoundList.no_sound;
					hit_miss_snd_enemy = audio_manager.SoundList.combat_dodge;
					
					monsterAttackAnimation = "Mon_PlayerDodge";
					
					Invoke("dodgeScreen",hitDelay);
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_SPIT)
				{
					addMonsterSkillEffect("MonEffect_AcidSpit");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DESPAIR_WORDS)
				{
					addMonsterSkillEffect("MonEffect_DespairWords");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_HOLD_PERSON)
				{
					// The hold-person warning is shown only when displayedHoldPerson is still
					// false, and the flag is then set. The symbol panel is hidden on every such
					// hit.
					if(displayedHoldPerson == false)
					{
						displayedHoldPerson = true;
						displayWarningMessage(Localization.Get("Combat_MessageHoldPerson"));
					}
					symbolPanel.gameObject.SetActive(false);

					addMonsterSkillEffect("MonEffect_HoldPerson");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FIRE_BREATH)
				{
					addMonsterSkillEffect("MonEffect_FireBreath");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_CHAOS_STRIKE)
				{
					addMonsterSkillEffect("MonEffect_ChaosStrike");
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_PRISMATIC_BREATH)
				{
					addMonsterSkillEffect("MonEffect_PrismaticBreath");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_TAIL_SWEEP)
				{
					addMonsterSkillEffect("MonEffect_TailSweep");
					// Tail sweep never shows as critical, so the damage number is drawn without
					// the critical style.
					critical = false;
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FROST_BREATH)
				{
					addMonsterSkillEffect("MonEffect_FrostBreath");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FRIGHTEN)
				{
					addMonsterSkillEffect("MonEffect_Frighten");
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_BEATEN)
				{
					addMonsterSkillEffect("MonEffect_Beaten");
					Invoke("ShakeBig",hitDelay);
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_SKULLSPLITTER)
				{
					addMonsterSkillEffect("MonEffect_Skullsplitter");
					Invoke("ShakeBig",hitDelay);
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_MEGA_POISON)
				{
					addMonsterSkillEffect("MonEffect_MegaPoison");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITTER_COLD)
				{
					addMonsterSkillEffect("MonEffect_BitterCold");
					monsterAttackAnimation = "Mon_CastSkill";
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_WAIL_OF_BANSHEE)
				{

					addMonsterSkillEffect("MonEffect_WailOfBanshee");
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_CURSED_BLADE)
				{
					addMonsterSkillEffect("MonEffect_CursedBlade");

					Invoke("ShakeBig",hitDelay);
				}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_DEATH_RAY)
				{
					addMonsterSkillEffect("MonEffect_DeathRay");
					
					Rune enhanceRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
					// Reads the enhanced rune's time and probability, truncated to int, to drive
					// the burn coroutine. Example: a time of 3.0 passes 3.
					StartCoroutine(addDeathRayBurns((int)enhanceRune.time,(int)enhanceRune.probability));
					Invoke("ShakeSmall",hitDelay);
				}else{
					// Only this fallback takes hit_snd_enemy from the prefab. The special branches
					// above leave it holding the value from an earlier call unless the soundOnly
					// step below replaces it.
					if(critical)
					{
						criticalBloodEffect = true;
						Invoke("ShakeBig",hitDelay);
					}else{
						Invoke("ShakeSmall",hitDelay);
					}
					
					//hit snd
					hit_snd_enemy = ssa.hitSound;
				}
				
				// soundOnly runes use the base rune's sound name on a clean hit. When the cast
				// animation was chosen, that sound is also scheduled at hpChangeDelay; for
				// "Mon_Attack" it is only stored.
				if(ssa.soundOnly && !dodge && !block)
				{
					//normal_attack
					string runeSoundName = Rune.getBaseRune(skill.r1).soundName;
					
					if(monsterAttackAnimation.Equals("Mon_Attack"))
					{
						hit_snd_enemy = (audio_manager.RuneSoundList)(System.Enum.Parse(typeof(audio_manager.RuneSoundList),runeSoundName));
					}else{
						hit_snd_enemy = (audio_manager.RuneSoundList)(System.Enum.Parse(typeof(audio_manager.RuneSoundList),runeSoundName));
						Invoke("playHitSound_Enemy",ssa.hpChangeDelay);
					}
				}
				// Plays the animation chosen by the branches above, which stays "Mon_Attack"
				// unless a branch changed it.
				setMonsterAttackMove();//monster is attacking player
			}
		}else{
			// These runes always land on the player side, so their block and dodge flags are
			// cleared.
			if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_STICKY_INGREDIENT || skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SLIPPERY_ENTRAILS || skill.r1 == Rune.RuneGameList.RUNEG_GOD_ELDER_BLUE)
			{
				block = false;
				dodge = false;
			}

			//attack icon slash animate
			GameObject goprefab = (GameObject)prefab;
			
			// This starts as the prefab's component and is replaced by the spawned copy's
			// component when displayBlade is set. hitDelay below is read from whichever one it
			// ends up as.
			UI2DSpriteAnimationOnce ssa = goprefab.GetComponent<UI2DSpriteAnimationOnce>();
			
			

			//icon blink effect apply with skill name
			if(displayBlade)
			{
				GameObject go = NGUITools.AddChild(gRoot,goprefab);
				go.transform.localPosition = new Vector3(goprefab.transform.localPosition.x,goprefab.transform.localPosition.y,goprefab.transform.localPosition.z);
				// The prefab asset's root has no parent, so its world rotation equals the local
				// rotation being copied.
				go.transform.localRotation = new Quaternion(goprefab.transform.rotation.x,goprefab.transform.rotation.y,goprefab.transform.rotation.z,goprefab.transform.rotation.w);
				// The color, particle and scale are written onto the spawned copy's component.
				ssa = go.GetComponent<UI2DSpriteAnimationOnce>();
				ssa.customColor = r.animate_color;
				//skill attack particle
				
				ssa.customParticle = "Particle/" + r.animate_particle;
				
				GameObject result = (GameObject)Resources.Load(ssa.customParticle);
				if(result != null)
				{
					attackParticle_Player = NGUITools.AddChild(gRoot,result);
					attackParticle_Player.transform.localPosition = new Vector3(result.transform.localPosition.x,result.transform.localPosition.y,result.transform.localPosition.z);
					
					// The player's attack particle is timed with monsterMoveDelay, the same delay
					// used for the monster's reaction, not with hpChangeDelay.
					Invoke("displayPlayerSkillParticle",ssa.monsterMoveDelay);
				}
				
				ssa.customScale = new Vector3(r.animate_scale,r.animate_scale,r.animate_scale);
				
				attack_snd_player = ssa.attackSound;
				// Block and dodge swap the hit sound for no_sound and pick the matching miss
				// sound; a clean hit plays the prefab's hit sound and no miss sound.
				if(block)
				{
					hit_snd_player = audio_manager.RuneSoundList.no_sound;
					hit_miss_snd_player = audio_manager.SoundList.combat_btn_block;
		
				}else if(dodge)
				{
					hit_snd_player = audio_manager.RuneSoundList.no_sound;
					hit_miss_snd_player = audio_manager.SoundList.combat_dodge;
				}else{
					hit_snd_player = ssa.hitSound;
					hit_miss_snd_player = audio_manager.SoundList.no_sound;
				}
				
				// The attack sound plays immediately when set, while the hit or miss sound is
				// scheduled for hpChangeDelay.
				if(attack_snd_player != 0)
				{
					playAttackSound_Player();
				}
				
				Invoke("playHitSound_Player",ssa.hpChangeDelay);
				
				if(critical && !block && !dodge)
				{
					criticalBloodEffect = true; 
				}
				
				//data error has no monsterIconMove key;
				if(ssa.monsterIconMove != string.Empty)
				{
					// Block and dodge replace the prefab's reaction animation with "Mon_Block" or
					// "Mon_Dodge", and it plays at monsterMoveDelay.
					monsterBeAttackedAnimation = ssa.monsterIconMove;
					if(block)
					{
						monsterBeAttackedAnimation = "Mon_Block";
					}else if(dodge)
					{
						monsterBeAttackedAnimation = "Mon_Dodge";
					}
					Invoke("setMonsterBeAttackedMove",ssa.monsterMoveDelay);//
				}
			}
			// Becomes both the damage-number delay and the return value. Example: with
			// hpChangeDelay 0.6 the number appears after 0.6 seconds and 0.6 is returned.
			hitDelay = ssa.hpChangeDelay;
			// These player-cast runes add their side effect whether or not displayBlade is set.
			if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FIRE_BREATH)
			{
				addMonsterSkillEffect("PlayerEffect_FireBreath");
			}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITTER_COLD)
			{
				addMonsterSkillEffect("PlayerEffect_BitterCold");
			}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_OTH_TAIL_SWEEP)
			{
				addMonsterSkillEffect("MonEffect_TailSweep");
			}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_WAIL_OF_BANSHEE)
			{
				addMonsterSkillEffect("PlayerEffect_WailOfBanshee");
			}else if(skill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_EFT_HAUNT)
			{
				addMonsterSkillEffect("PlayerEffect_HauntAttack");
			}
		}
		// A zero-damage hit that was neither blocked nor dodged shows no number at all.
		if(damage != 0 || block || dodge)
		{
			displayDamageNumber(damage,critical,block,dodge,casterIsPlayer,hitDelay);
		}
		
		//attach effect for goblin part when player using attack rune (not debuft ,not magic atk),after rune attack on
		if(displayBlade && damage != 0 && !block && !dodge)
		{
			goblinRocketCheck(casterIsPlayer);
		}

		// For a monster caster this is 0.25; for the player it is the animation's hpChangeDelay.
		return hitDelay;
	}
	#endregion
	//---------------------------------------------------------------------------
	#region AUDIO PART
	public void playHealSound_Enemy()
	{
		// Runs after the Invoke delay, so it plays whatever heal_snd_enemy holds at that moment,
		// not the value it had when scheduled.
		if(heal_snd_enemy == 0)
		{
			return;
		}
		audio_manager.playRuneSoundClip(heal_snd_enemy);
	}
	#endregion
}
