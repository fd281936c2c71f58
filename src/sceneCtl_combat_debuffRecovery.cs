/*
 * Handles the presentation and buff bookkeeping side of the combat scene: sound cues, one-shot
 * particle effects, floating damage and heal numbers, coin particle bursts, and removing buffs and
 * debuffs from the player and enemy. Recovery runes enter through recoverySkillHandle, which maps
 * a skill's first rune to an ID and calls recoverySkill. That method picks which entries to strip
 * from which side and may deal damage or heal along the way. It then sends each chosen entry
 * through check_DIR_Buffer, list removal and updateBufferDisplay. The removal methods here collect
 * candidates into a separate list before removing them, and they share the player, enemy,
 * criticalBloodEffect and eyeOfBlasphemyTry state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public partial class sceneCtl_combat : MonoBehaviour {
			
	/// <summary>
	/// Unlike the buffer sounds below, this one plays even while the game is paused; only the
	/// no_sound value suppresses it.
	/// </summary>
	public void playHealSound_Player(){
		if (heal_snd_player == audio_manager.RuneSoundList.no_sound)
			return;
		audio_manager.playRuneSoundClip (heal_snd_player);
	}	                    
			
	/// <summary>
	/// Skipped both when no clip is assigned and while gameIsPause() is true.
	/// </summary>
	public void playBufferSound_Enemy(){
		if (buffer_snd_enemy == audio_manager.RuneSoundList.no_sound || gameIsPause())
			return;		
		audio_manager.playRuneSoundClip (buffer_snd_enemy);
	}			
			
	/// <summary>
	/// Player-side counterpart of playBufferSound_Enemy, with the same no_sound and pause checks.
	/// </summary>
	public void playBufferSound_Player(){
		if (buffer_snd_player == audio_manager.RuneSoundList.no_sound || gameIsPause())
			return;		
		audio_manager.playRuneSoundClip (buffer_snd_player);
	}
	
	/// <summary>
	/// When hit_snd_enemy is no_sound, the miss clip hit_miss_snd_enemy plays on the UI channel
	/// instead, and the pending blood effect is left untouched for a later hit.
	/// </summary>
	public void playHitSound_Enemy(){
		if (hit_snd_enemy == audio_manager.RuneSoundList.no_sound) {
			audio_manager.playUISoundClip (hit_miss_snd_enemy);
			return;
		}
		
		audio_manager.playRuneSoundClip (hit_snd_enemy);
		// criticalBloodEffect is a one-shot flag shared with playHitSound_Player. It is cleared
		// before addBloodEffect runs, so the blood splash appears for only one hit sound,
		// whichever side plays first.
		if(criticalBloodEffect){
			criticalBloodEffect = false;
			addBloodEffect();
		}			
	}
	
	/// <summary>
	/// Plays attack_snd_player with no no_sound or pause check.
	/// </summary>
	private void playAttackSound_Player(){
		audio_manager.playRuneSoundClip (attack_snd_player);					
	}
	/// <summary>
	/// Mirror of playHitSound_Enemy for the player's hit clip; it consumes the same shared
	/// criticalBloodEffect flag.
	/// </summary>
	private void playHitSound_Player(){
		if (hit_snd_player == audio_manager.RuneSoundList.no_sound) {
			audio_manager.playUISoundClip (hit_miss_snd_player);
			return;
		}
			
		audio_manager.playRuneSoundClip (hit_snd_player);			
		if(criticalBloodEffect){
			criticalBloodEffect = false;
			addBloodEffect();
		}				
	}						
	//--particle effect control
	private void displayPlayerSkillParticle(){
		// Starts the particle system on the stored object and schedules that GameObject for
		// destruction once ps.duration seconds pass. Each call therefore uses up the instance
		// currently held in attackParticle_Player.
		ParticleSystem ps = attackParticle_Player.GetComponent<ParticleSystem>();
		ps.Play();
		Destroy(attackParticle_Player,ps.duration);
	}
	
	/// <summary>
	/// Same play-then-destroy pattern as displayPlayerSkillParticle, applied to
	/// bufferParticle_Player.
	/// </summary>
	private void displayPlayerBufferSkillParticle(){
		ParticleSystem ps = bufferParticle_Player.GetComponent<ParticleSystem>();
		ps.Play();
		Destroy(bufferParticle_Player,ps.duration);
	}
			
	/// <summary>
	/// Same play-then-destroy pattern, applied to the enemy's buffer particle object.
	/// </summary>
	private void displayEnemyBufferSkillParticle(){
		ParticleSystem ps = bufferParticle_Enemy.GetComponent<ParticleSystem>();
		ps.Play();
		Destroy(bufferParticle_Enemy,ps.duration);
	}
		
	/// <summary>
	/// Same play-then-destroy pattern, applied to the player's heal particle object.
	/// </summary>
	private void displayPlayerHealSkillParticle(){
		ParticleSystem ps = healParticle_Player.GetComponent<ParticleSystem>();
		ps.Play();
		Destroy(healParticle_Player,ps.duration);
	}
	/// <summary>
	/// Same play-then-destroy pattern, applied to the enemy's heal particle object.
	/// </summary>
	private void displayEnemyHealSkillParticle(){
		ParticleSystem ps = healParticle_Enemy.GetComponent<ParticleSystem>();
		ps.Play();
		Destroy(healParticle_Enemy,ps.duration);
	}
		
	/// <summary>
	/// Spawns a floating damage label from a Resources prefab and passes its settings to the
	/// randomDamagePosition component on it. That component must exist on the prefab, or
	/// GetComponent returns null and the assignments below fail.
	/// </summary>
	private void displayDamageNumber(uint damageNumber,bool isCritical, bool isBlock, bool isDodge, bool casterIsPlayer, float startDelay){
		string loadPath="Screen_Combat/Label_DamageNumberMon";
		GameObject _child = (GameObject)Resources.Load(loadPath);		
		GameObject _damageNumber;		
		// When the player is the attacker, the label starts at the monster image's world position
		// and is reparented to this object's parent. Otherwise it is added as an NGUI child of the
		// player's HP bar.
		if(casterIsPlayer){
			_damageNumber = (GameObject)Instantiate(_child , monsterImage.transform.position, monsterImage.transform.rotation);
			_damageNumber.transform.parent = transform.parent;
		}else{
			_damageNumber = NGUITools.AddChild(playerHPBar.gameObject,_child);
		}
		
		randomDamagePosition position = _damageNumber.GetComponent<randomDamagePosition>();
		position.damageNumber =(int) damageNumber;
		position.startDelay =startDelay;
		position.isCritical = isCritical;
		position.isBlock = isBlock;
		position.isDodge = isDodge;
		position.attackerIsPlayer = casterIsPlayer;
	}
	
	/// <summary>
	/// Places a "+N" label at the current edge of the target's HP bar fill.
	/// </summary>
	private void displayHealNumber(uint healNumber, bool targetIsPlayer){
		string loadPath="Screen_Combat/Label_HealNumber";
		GameObject _child = (GameObject)Resources.Load(loadPath);
		GameObject _healNumber;
		if(targetIsPlayer){
			// Local x of the fill edge, measured from a left end at -width/2 plus the filled
			// length width*fillAmount. Example: width 200 and fillAmount 0.75 give -100 + 150 =
			// 50.
			float startX = ((playerHPBar.width*-1)/2)+(playerHPBar.width*playerHPBar.fillAmount);
			_healNumber = NGUITools.AddChild(playerHPBar.gameObject,_child);
			_healNumber.transform.localPosition = new Vector3(startX,0,0);			
		}else{
			float startX = ((enemyHPBar.width*-1)/2)+(enemyHPBar.width*enemyHPBar.fillAmount);
			_healNumber = NGUITools.AddChild(enemyHPBar.gameObject,_child);
			_healNumber.transform.localPosition = new Vector3(startX,0,0);		
		}
		Transform _number = _healNumber.transform;
		UILabel label = (UILabel)_number.GetComponent<UILabel>();
		label.text = "+"+healNumber.ToString();
	}
	
	/// <summary>
	/// Splits an amount into coin counts: 500 per gold and 50 per silver, then one copper for each
	/// remaining 5. Integer division drops anything under 5. Example: 1234 gives 2 gold (234 left),
	/// 4 silver (34 left) and 6 copper, with 4 discarded.
	/// </summary>
	private void emitGoldParticle(int number){		
		int copper, silver, gold;
		gold = number / 500;
		number = number - (gold*500);
		silver = number/50;
		number = number - (silver*50);
		copper = number /5;				
		particleCopper.Emit(copper);
		particleSilver.Emit(silver);
		particleGold.Emit(gold);
	}
	/// <summary>
	/// Dispatches on the skill's first rune r1. Most cases pass that same ID straight to
	/// recoverySkill at level 1. The exceptions are Crush, which forwards r1Lv and adds screen
	/// effects, and Eye of Blasphemy, which also spawns an overlay. Two RUNEG IDs reuse the Restore
	/// and Dispel rules. Any unlisted ID does nothing.
	/// </summary>
	private void recoverySkillHandle(Skill skill,Player caster){				
		switch(skill.r1){
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR,caster);				
			break;			
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_LESSER:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_LESSER,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_STRONG:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_STRONG,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_SUPER:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_SUPER,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MINOR:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MINOR,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MEDIUM:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MEDIUM,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_STRONG:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_STRONG,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_SUPER:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_SUPER,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_PAIN_SUPPRESSION:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_PAIN_SUPPRESSION,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_MYSTERY_MASTER:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_MYSTERY_MASTER,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_NAMELESS_RELIC:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_NAMELESS_RELIC,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_PURGE:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_PURGE,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_UNDEAD_HOWL:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_UNDEAD_HOWL,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_EYE_OF_BLASPHEMY:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_EYE_OF_BLASPHEMY,caster);	
			// Besides the recovery logic, loads the MonEffect_EyeOfBlasphemy prefab and attaches
			// it under monsterBreathImage.
			string loadPath="Animate/MonEffect_EyeOfBlasphemy";
			UnityEngine.Object child =  Resources.Load(loadPath);
			GameObject _child = (GameObject)child;	
			NGUITools.AddChild(monsterBreathImage.gameObject,_child);	
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_DEMON_HOWL:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DEMON_HOWL,caster);				
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED,caster);
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_DEVOUR_ENERGY:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DEVOUR_ENERGY,caster);						
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CRUSH:
			// Crush is the only case here that passes the rune level, which recoverySkill uses to
			// look up the enhanced damage value.
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_CRUSH,skill.r1Lv,caster);		
			addMonsterSkillEffect("MonEffect_Crush");
			// Invoke calls ShakeBig by name after half a second, so renaming that method would
			// break the shake without a compile error.
			Invoke("ShakeBig",0.5f);				
			break;
		// RUNEG_STONE_WIND_BLUE is handled exactly as Restore, and RUNEG_OTHER_BONE_PURPLE below
		// is handled exactly as Dispel.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE:
		case Rune.RuneGameList.RUNEG_STONE_WIND_BLUE:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE,caster);				
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL:
		case Rune.RuneGameList.RUNEG_OTHER_BONE_PURPLE:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL,caster);				
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION,caster);				
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE,caster);				
			break;
		case Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE:
			recoverySkill(Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE,caster);				
			break;
		case Rune.RuneGameList.RUNEG_EYE_YINYANG_RED:
			recoverySkill(Rune.RuneGameList.RUNEG_EYE_YINYANG_RED,caster);				
			break;
		case Rune.RuneGameList.RUNEG_EYE_YINYANG_GREEN:
			recoverySkill(Rune.RuneGameList.RUNEG_EYE_YINYANG_GREEN,caster);				
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK:
			recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK,caster);				
			break;						
		default:				
		break;
		}
	}		
	/// <summary>
	/// Level-1 shortcut; among the cases, only Crush reads the level.
	/// </summary>
	private void recoverySkill(Rune.RuneGameList deBufferID,Player caster){
		recoverySkill(deBufferID,1,caster);
	}
	/// <summary>
	/// Decides which buff or debuff entries to strip for a recovery rune, and from whom. target and
	/// allBuffers default to the caster and the caster's debuf list; cases that act on the other
	/// side reassign both. Entries are removed from whichever list allBuffers holds when the shared
	/// loop at the end runs. Cases that return early skip that loop and do their own removal
	/// through the removeBothSide helpers.
	/// </summary>
	private void recoverySkill(Rune.RuneGameList deBufferID,int skillLV, Player caster){	
		Player target = caster;	
		// Entries flagged isStillBuffer are filtered out, so by default they are never candidates.
		List<Buffer> allBuffers = caster.debuf;
		List<Buffer> debuf = new List<Buffer>();
		foreach(Buffer item in allBuffers)
		{
			if(!item.isStillBuffer)
				debuf.Add(item);
		}
		
		Buffer checkBuffer;
		Player opponent;
		List<Buffer> shouldRemove1 = new List<Buffer>();
		List<Buffer> shouldRemove2 = new List<Buffer>();
		// opponent is whichever of player or enemy is not the caster; a caster that is neither
		// gets enemy as its opponent.
		if(caster == enemy)
			opponent = player;
		else
			opponent = enemy;
			
		switch(deBufferID){
		// The cure tiers are cumulative: each tier removes every disease type of its own severity
		// and all lower ones. For example, MEDIUM removes MINOR, LESSER and MEDIUM.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MINOR){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_LESSER:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_LESSER){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_LESSER
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MEDIUM){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_STRONG:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_LESSER
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MEDIUM
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_SERIOUS){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_SUPER:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_LESSER
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_MEDIUM
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_SERIOUS
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_DISEASE_DEADLY){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		//--	AD
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MINOR:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MINOR){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_LESSER){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MEDIUM:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_LESSER
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MEDIUM){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_STRONG:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_LESSER
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MEDIUM
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_SERIOUS){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_SUPER:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_LESSER
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MEDIUM
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_SERIOUS
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_DEADLY){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		// Targets one specific debuff by its ID rather than by type.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_PAIN_SUPPRESSION:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.ID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;
		// These three share one rule: every candidate whose Type value sorts below
		// RuneTypeList.MAG is removed, relying on the enum's ordering.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_MYSTERY_MASTER:
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_NAMELESS_RELIC:
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_PURGE:	
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type<Rune.RuneTypeList.MAG){
					shouldRemove2.Add(checkBuffer);
				}
			}			
			break;			
		// Elapse strips qualifying entries from the opponent's buf list, then damages the caster
		// for a share of the caster's own max HP for each entry removed.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE:
			target = opponent;
			allBuffers = opponent.buf;
			debuf.Clear();
			foreach(Buffer item in allBuffers)
			{
				if(!item.isStillBuffer)
					debuf.Add(item);
			}
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type<Rune.RuneTypeList.MAG){
					shouldRemove2.Add(checkBuffer);
				}
			}
			if(shouldRemove2.Count>0){
				Skill skill = Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE,1);
				Rune baseRune = Rune.getBaseRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE);
				// Example: maxHp 1000, probability 5 and 3 entries removed give 1000 * 0.05 * 3 =
				// 150 damage. No damage is dealt when nothing qualifies.
				damageTarget(false,caster,(uint)(caster.maxHp * (baseRune.probability / 100f)*(shouldRemove2.Count)),skill,null);
			}
			break;
		// Immolation works on the caster's own debuffs and charges the caster the same per-entry
		// HP cost as Elapse.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type<Rune.RuneTypeList.MAG){
					shouldRemove2.Add(checkBuffer);
				}
			}	
			if(shouldRemove2.Count>0){
				Skill skill = Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION,1);
				Rune baseRune = Rune.getBaseRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION);
				damageTarget(false,caster,(uint)(caster.maxHp * (baseRune.probability / 100f)*(shouldRemove2.Count)),skill,null);
			}		
			break;
		// Dispel collects every qualifying entry on the opponent's buf list but removes just one,
		// picked with rndValue when there is more than one.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL:
			target = opponent;			
			allBuffers = opponent.buf;
			debuf.Clear();
			foreach(Buffer item in allBuffers)
			{
				if(!item.isStillBuffer)
					debuf.Add(item);
			}
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type<Rune.RuneTypeList.MAG){
					shouldRemove1.Add(checkBuffer);
				}
			}	
			if(shouldRemove1.Count>0){
				if(shouldRemove1.Count>1){
					shouldRemove2.Add(shouldRemove1[GlobatData.rndValue(0,shouldRemove1.Count-1)]);
				}else{
					shouldRemove2.Add(shouldRemove1[0]);
				}
					
			}			
			break;
		// Restore applies Dispel's single random pick to the caster's own debuffs.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type<Rune.RuneTypeList.MAG){
					shouldRemove1.Add(checkBuffer);
				}
			}	
			if(shouldRemove1.Count>0){
				if(shouldRemove1.Count>1){
					shouldRemove2.Add(shouldRemove1[GlobatData.rndValue(0,shouldRemove1.Count-1)]);
				}else{
					shouldRemove2.Add(shouldRemove1[0]);
				}
				
			}			
			break;
		// Energy Shock calls removeBothSideOneBufferDebuffer on both sides' debuf lists, then
		// damages the opponent by a share of the opponent's max HP. It returns early, so the
		// shared removal loop never runs.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK:			
			removeBothSideOneBufferDebuffer(player.debuf);			
			removeBothSideOneBufferDebuffer(enemy.debuf);						
			
			Skill skill2 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK,1);
			Rune baseRune2 = Rune.getBaseRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK);			
			damageTarget(false,opponent,(uint)(opponent.maxHp * (baseRune2.probability / 100f)),skill2,null);
			return;
		// Passes all four lists, both sides' buf and debuf, to removeBothSideBufferDebuffer and
		// returns.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_UNDEAD_HOWL:
			removeBothSideBufferDebuffer(player.buf);	
			removeBothSideBufferDebuffer(player.debuf);
			removeBothSideBufferDebuffer(enemy.buf);	
			removeBothSideBufferDebuffer(enemy.debuf);	
			return;
		// Ignores the caster: it always works on player.buf and enemy.debuf and uses the counts
		// returned for those two lists.
		case Rune.RuneGameList.RUNE_RECOVERY_EYE_OF_BLASPHEMY:
			int count1 = removeBothSideBufferDebuffer(player.buf,true);
			int count2 = removeBothSideBufferDebuffer(enemy.debuf,true);
			float damageProbability = Rune.getBaseRune(Rune.RuneGameList.RUNE_RECOVERY_EYE_OF_BLASPHEMY).probability;
			Skill skill3 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_RECOVERY_EYE_OF_BLASPHEMY,1);			
			// When probability plus eyeOfBlasphemyTry exceeds dice100() and the enemy holds the
			// Alchemy Revive buffer, this method recurses with RUNEG_EYE_MAGIC_BLUE for the
			// player, taking one of the enemy's buffs. Otherwise the player takes damage scaled by
			// the combined count. Example: probability 10 with 2 + 1 entries costs 30% of
			// player.maxHp.
			if(damageProbability + eyeOfBlasphemyTry> GlobatData.dice100() && Buffer.checkHasBuffer(enemy,Rune.RuneGameList.RUNE_MON_BUFFER_ALCHEMY_REVIVE)){				
				recoverySkill(Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE,player);
			}else{				
				damageTarget(false, player, (uint)(player.maxHp*((damageProbability*(count1+count2))/100f)), skill3, null);
			}
			// The bonus grows by 10 on every use, whichever branch ran, raising the threshold for
			// the next check.
			eyeOfBlasphemyTry += 10;
			return;
		
		// Demon Howl passes only the opponent's debuf list to removeBothSideBufferDebuffer.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_DEMON_HOWL:
			target = opponent;			
			removeBothSideBufferDebuffer(opponent.debuf);	
			return;
		// Feed takes the first poison entry found on the opponent's debuffs. It deals that entry's
		// power as damage to the opponent and heals the caster by the same amount, then stops. The
		// entry is removed in the shared loop, because allBuffers now holds opponent.debuf.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED:
			target = opponent;			
			allBuffers = opponent.debuf;
			debuf.Clear();
			foreach(Buffer item in allBuffers)
			{
				if(!item.isStillBuffer)
					debuf.Add(item);
			}
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MINOR
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_LESSER
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_MEDIUM
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_SERIOUS
					||checkBuffer.Type == Rune.RuneTypeList.RUNE_TYPE_POISON_DEADLY){
					shouldRemove2.Add(checkBuffer);					
					damageTarget(false, opponent, (uint)checkBuffer.power, null, checkBuffer);
					healTarget(caster,(uint)checkBuffer.power,checkBuffer);
					break;
				}
			}
			break;
		// The heal is computed from opponent.buf.Count before removeBothSideBufferDebuffer runs,
		// so it counts every entry, isStillBuffer ones included. Example: maxHp 800, probability 5
		// and 4 buffs heal 160.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_DEVOUR_ENERGY:
			target = opponent;	
			Rune baseRune4 = Rune.getBaseRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_DEVOUR_ENERGY);
			healTarget(caster,(uint)(caster.maxHp*(baseRune4.probability/100f)*opponent.buf.Count),null);
			removeBothSideBufferDebuffer(opponent.buf);	
			return;
		case Rune.RuneGameList.RUNES_BUFFER_NIGHTFALL:
			target = opponent;
			removeBothSideBufferDebuffer(opponent.buf);	
			return;
		// Crush removes only the first capture debuff found on the opponent and deals the power of
		// the enhanced rune at skillLV.
		case Rune.RuneGameList.RUNE_RECOVERY_DIS_CRUSH:
			target = opponent;
			allBuffers = opponent.debuf;
			debuf.Clear();
			foreach(Buffer item in allBuffers)
			{
				if(!item.isStillBuffer)
					debuf.Add(item);
			}
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.ID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE){					
					shouldRemove2.Add(checkBuffer);								
					Rune re = Rune.getEnhancedRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_CRUSH,skillLV);									
					damageTarget(false, opponent, (uint)re.power, null, checkBuffer);
					break;
				}
			}
			break;
		// Picks a random debuff and removes the first entry with the same ID, which may be an
		// earlier duplicate rather than the one picked. With no candidates, nothing is removed.
		case Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER:
			int count = debuf.Count;				
			if(count==0) break;
			int id = GlobatData.rndValue(0,count-1);
			checkBuffer = debuf[id];		
			deBufferID = checkBuffer.ID;				
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.ID == deBufferID){					
					shouldRemove2.Add(checkBuffer);
					break;
				}
			}					
			break;
		// Unlike the other cases, this filter keeps only entries whose isStillBuffer is true. It
		// then removes one random entry below MAG from the opponent's buf list.
		case Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE:
			target = opponent;			
			allBuffers = opponent.buf;
			debuf.Clear();
			foreach(Buffer item in allBuffers)
			{
				if(item.isStillBuffer)
					debuf.Add(item);
			}
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type<Rune.RuneTypeList.MAG){
					shouldRemove1.Add(checkBuffer);
				}
			}	
			if(shouldRemove1.Count>0){
				if(shouldRemove1.Count>1){
					shouldRemove2.Add(shouldRemove1[GlobatData.rndValue(0,shouldRemove1.Count-1)]);
				}else{
					shouldRemove2.Add(shouldRemove1[0]);
				}
				
			}			
			break;
		// Green removes all of the caster's qualifying debuffs; Red below does the same to the
		// opponent's buffs.
		case Rune.RuneGameList.RUNEG_EYE_YINYANG_GREEN:
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type < Rune.RuneTypeList.MAG){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;			
		case Rune.RuneGameList.RUNEG_EYE_YINYANG_RED:	
			target = opponent;			
			allBuffers = opponent.buf;
			debuf.Clear();
			foreach(Buffer item in allBuffers)
			{
				if(!item.isStillBuffer)
					debuf.Add(item);
			}
			for(int i=0;i<debuf.Count;i++){
				checkBuffer = debuf[i];
				if(checkBuffer.Type < Rune.RuneTypeList.MAG){
					shouldRemove2.Add(checkBuffer);
				}
			}
			break;			
			
		// These three pass fixed lists to removeBothSideAllStatusSub and return early. Only
		// Prehistoric Claw depends on the caster, using the caster's debuffs.
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_USURP:
			removeBothSideAllStatusSub(enemy.debuf,enemy);
			return;	
		case Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_BITE:
			removeBothSideAllStatusSub(player.buf,player);
			return;	
		case Rune.RuneGameList.RUNE_MON_ATTACK_PREHISTORIC_CLAW:
			removeBothSideAllStatusSub(caster.debuf,caster);
			return;		
		default:				
			break;
		}		
		// Shared removal: each chosen entry goes through check_DIR_Buffer first and is then taken
		// out of allBuffers. Both of the target's display lists are refreshed, because allBuffers
		// may be either of them.
		if(shouldRemove2.Count>0){		
			foreach(Buffer item in shouldRemove2){
				bool target1 = (target == player)?true:false;
				check_DIR_Buffer(item,target,target1,false);
				allBuffers.Remove(item);
				updateBufferDisplay(target.buf,item,true);
				updateBufferDisplay(target.debuf,item,true);
			}
		}
	}		
	/// <summary>
	/// Removes the caster's own buffs that a given skill consumes. Only the bless-blade ID has a
	/// rule, so any other ID leaves shouldRemove empty and nothing changes.
	/// </summary>
	private void removeBufferForSkill(Rune.RuneGameList bufferID,Player caster){
		Player target = caster;	
		List<Buffer> allBuffers = caster.buf;
		List<Buffer> buf = new List<Buffer>();
		foreach(Buffer item in allBuffers)
		{
			if(!item.isStillBuffer)
				buf.Add(item);
		}
		
		//只有術士 奉獻之刃[1110014001]須要移除祝禱
		Buffer checkBuffer;
		List<Buffer> shouldRemove = new List<Buffer>();
		checkBuffer=null;
		switch(bufferID){
		case Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BLESS_BLADE:
			for(int i=0;i<buf.Count;i++){
				checkBuffer = buf[i];
				if(checkBuffer.ID == Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS){
					shouldRemove.Add(checkBuffer);
				}
			}
			break;
		
		}
	
		if(shouldRemove.Count>0){		
			foreach(Buffer item in shouldRemove){
				bool target1 = (target == player)?true:false;
				check_DIR_Buffer(item,caster,target1,false);
				allBuffers.Remove(item);
				updateBufferDisplay(caster.buf,item,true);
				updateBufferDisplay(caster.debuf,item,true);
			}
		}
	}			
	/// <summary>
	/// Removes every non-still entry whose ID matches bufferID from the caster's buf list, then
	/// repeats the same pass over the caster's debuf list. Each pass refreshes only the display of
	/// the list it changed.
	/// </summary>
	private void removeBufferDebuffer(Rune.RuneGameList bufferID,Player caster){
		List<Buffer> allBuffers = caster.buf;
		List<Buffer> buf = new List<Buffer>();
		foreach(Buffer item in allBuffers)
		{
			if(!item.isStillBuffer)
				buf.Add(item);
		}
		
		Buffer checkBuffer;
		List<Buffer> shouldRemove = new List<Buffer>();
		for(int i=0;i<buf.Count;i++){
			checkBuffer = buf[i];
			if(checkBuffer.ID == bufferID){
				shouldRemove.Add(checkBuffer);
			}
		}
		if(shouldRemove.Count>0){		
			foreach(Buffer item in shouldRemove){
				bool target = (caster == player)?true:false;
				check_DIR_Buffer(item,caster,target,false);
				allBuffers.Remove(item);
				updateBufferDisplay(caster.buf,item,true);
			}
		}
		// The scratch lists are reused for the second pass, so they are cleared first.
		shouldRemove.Clear();		
		allBuffers = caster.debuf;
		buf.Clear();
		foreach(Buffer item in allBuffers)
		{
			if(!item.isStillBuffer)
				buf.Add(item);
		}
		
		for(int i=0;i<buf.Count;i++){
			checkBuffer = buf[i];
			if(checkBuffer.ID == bufferID){
				shouldRemove.Add(checkBuffer);
			}
		}
		if(shouldRemove.Count>0){		
			foreach(Buffer item in shouldRemove){
				bool target = (caster == player)?true:false;
				check_DIR_Buffer(item,caster,target,false);
				allBuffers.Remove(item);
				updateBufferDisplay(caster.debuf,item,true);
			}
		}
	}			
	/// <summary>
	/// Strips every entry from player.debuf and then player.buf, including isStillBuffer ones,
	/// since no filter is applied. Items are copied into buf first, because removing from a List
	/// while a foreach enumerates it throws InvalidOperationException.
	/// </summary>
	private void removeAllPlayerBuffer(){
		Player caster = player;	
		List<Buffer> allBuffers = player.debuf;
		List<Buffer> buf = new List<Buffer>();
		foreach(Buffer item in allBuffers)
		{			
			buf.Add(item);
		}
		
		if(buf.Count>0){		
			foreach(Buffer item in buf){
				bool target = (caster == player)?true:false;
				check_DIR_Buffer(item,caster,target,false);
				allBuffers.Remove(item);
				updateBufferDisplay(caster.debuf,item,true);
			}
		}
		allBuffers = player.buf;
		buf.Clear();
		foreach(Buffer item in allBuffers)
		{			
			buf.Add(item);
		}
		
		if(buf.Count>0){		
			foreach(Buffer item in buf){
				bool target = (caster == player)?true:false;
				check_DIR_Buffer(item,caster,target,false);
				allBuffers.Remove(item);
				updateBufferDisplay(caster.buf,item,true);
			}
		}		
	}
}
