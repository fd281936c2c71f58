/*
 * Combat-scene actions that end or switch a fight, and the on-screen messages used during combat.
 * The exit handlers reset tower or cave progress, restore time scale and load the stage-select
 * scene. pressedContinue and summonMonster copy the current enemy and player state into
 * GlobatData.gv() and reload the combat scene after a delay. The damage/heal QTE checks, ghoul
 * food and blood effects spawn prefabs under gRoot. Floating and chat messages share
 * floatingMsgIsActive, so each waits until the one on screen clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour {
	public void confirmExitEndlessTowerCombat()
	{
		// A nonzero respawn floor resumes the tower there. It is then set back to 0, so it is used
		// only once; with no respawn floor the run restarts at floor 1 with score 0.
		int floor = GlobatData.getEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR);
		if (floor != 0) {
			GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR, floor);
			GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR, 0);
			GlobatData.generateEndlessTowerStage (floor);
		}
		else {
			GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR, 1);
			GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE, 0);
			GlobatData.generateEndlessTowerStage (1);
		}
		// Both branches start at stage 1 of the chosen floor and clear the near-dead flag before
		// leaving.
		GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE, 1);
		GlobatData.setEndlessTowerDB (GlobatData.endlessTowerDB.ENDLESS_TOWER_NEAR_DEAD, 0);
		
		// The combat screen may have changed the time scale, so it is reset to 1 before the scene
		// change.
		Time.timeScale = 1f;
		GlobatData.gv ().gStillBuffer_runeS_Bless = 0;
		// A delay of 0 leaves for stage select at once.
		GlobatData.setLevelTranslation(0f, 1f, 1f, GlobatData.getSceneName(GlobatData.sceneList.scene_StageSelect));
	}
	
	public void confirmExitFinalCaveCombat()
	{
		// Leaving the final cave clears its guide bit and sets its progress to 0, so the next
		// entry starts from the beginning.
		GlobatData.ClrGameGuide11Bit (GlobatData.GameGuideList.BIT_11_FINAL_CAVE);
		GlobatData.setFinalCaveProgress(0);

		Time.timeScale = 1f;
		GlobatData.gv ().gStillBuffer_runeS_Bless = 0;

		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_outsiderTransfer);
		GlobatData.setLevelTranslation(0f, 1f, 1f, GlobatData.getSceneName(GlobatData.sceneList.scene_StageSelect));
	}
	public void pressedContinue()
	{
		// The green gold ability gives a chance to continue without spending a gem. For example, a
		// rate of 15 wins when dice100() returns less than 15.
		float goldRate = sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_GREEN);
		bool useChance = goldRate > GlobatData.dice100() ? true:false;
		// The free chance is dropped when the player has no gems. So with 0 gems the purchase
		// dialog always opens, and the chance can only save a gem the player already has.
		if (GlobatData.getGem() < 1) {
			useChance = false;
		}
		if (GlobatData.getGem() < 1 && (useChance == false)) {
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_metal_btn_big);
			GlobatData.displayIAPAskMessageDialog((int)IAP.iapOperationList.BUY_GEMS_NORMAL);
		}
		else {
			// A winning chance shows the gold-ability message instead of taking the gem.
			if (useChance == false) {
				GlobatData.addGem(-1);
			}
			else {
				GlobatData.displayCenterMessageDialog(Localization.Get("Gold_Ability_MSG_02"));
			}

			audio_manager.playUISoundClip(audio_manager.SoundList.combat_raise);
			// The continue button and lose texture tween back out while the monster is hidden and
			// the raise effect is shown.
			monsterContainer.SetActive(false);
			continueEffectPanel.SetActive(true);
			continueBtnContainer.duration = 0.5f;
			continueBtnContainer.delay = 0;
			continueBtnContainer.PlayReverse();
			loseTexture.duration = 0.5f;
			loseTexture.delay = 0;
			loseTexture.PlayReverse();
			string sName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
			monsterContainer.GetComponent<UIPlayTween>().Play(true);
			GlobatData.gv ().isRaiseCombat = true;
			
			// The enemy comes back with at least 1 HP, so the reloaded fight does not start with
			// it already dead.
			if (enemy.hp <= 0) {
				enemy.hp = 1;
			}
			GlobatData.gv ().lastEmenyHP = enemy.hp;
			// The enemy's fight-time stat changes are undone from the saved origin values before
			// the state is carried over.
			enemy.hitRate = origin_enemy_hitRate;
			enemy.dodge = origin_enemy_dodge;
			enemy.critical = origin_enemy_critical;
			enemy.blocking = origin_enemy_block;
			enemy.speed = origin_enemy_speed;
			Debug.Log ("GlobatData.gv ().lastEmenyHP = " + GlobatData.gv ().lastEmenyHP);
			// Player HP, the still buffer and any robbed god-gift slot are stored globally so the
			// reloaded combat scene can restore them.
			GlobatData.gv ().adventure_HP = GlobatData.playerHP();
			GlobatData.gv().adventureStillBuffer = GlobatData.gv().lastStillBuffer;
			GlobatData.gv ().gRobbedGodGiftSlot = robbedGodGiftSlot;
			GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_NEAR_DEAD, 0);
			// The 5-second delay lets the reverse tweens and raise effect play before the combat
			// scene reloads.
			GlobatData.setLevelTranslation(5f, 1f, 1f, sName);
		}
	}
	/// <summary>
	/// Calls the full overload with a null custom string, so the default localized warning text is
	/// used.
	/// </summary>
	void summonMonster(Monster.MonsterList monsterID, bool summonCombat)
	{
		summonMonster (monsterID, summonCombat, null);
	}
	/// <summary>
	/// Runs the mutant bear's parasite-out sequence: 1 s of movement, the effect panel, 2 s later
	/// the death tint, scale, sound and blood, and 2 s later the rare-monster flag and mission
	/// music. The waits total 5 s, which fits inside the 7.5 s delay that summonMonster uses for
	/// this monster.
	/// </summary>
	IEnumerator ParasiticOutEffect()
	{
		monsterImage.transform.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds (1f);

		string msg = Localization.Get ("Combat_MessageParasiticOut");
		monsterImage.transform.GetComponent<Animator> ().enabled = false;
		monsterImage.transform.GetComponent<AnimatedAlpha>().enabled = false;
		
		string effectPath = "Screen_Combat/runeEffect/Panel_ParasiticOut";
		GameObject effectOrgObj = (GameObject)Resources.Load (effectPath);
		GameObject effectObj = NGUITools.AddChild (gRoot, effectOrgObj);
		
		yield return new WaitForSeconds (2f);

		monsterImage.transform.GetComponent<TweenColor> ().enabled = true;
		monsterImage.transform.GetComponent<TweenScale>().enabled = true;
		audio_manager.playUISoundClip(monsterDeatSound);
		addBloodEffect ();
		addBloodEffect ();
		
		yield return new WaitForSeconds (2f);

		GlobatData.gv ().isRareMonsterCombat = true;
		
		audio_manager.playCombatMissionBGM ();
	}
	/// <summary>
	/// Ends the current fight and loads a new combat against monsterID. summonCombat true means a
	/// summoned guard; false means a gregarious fight where the new monster takes over the current
	/// one's rank and SP type.
	/// </summary>
	public void summonMonster(Monster.MonsterList monsterID, bool summonCombat, string customString)
	{
		float delayTime = CRITICAL_HIT_COUNT_TIME;
		
		// combatFinish makes this run only once per fight. A second call, or a call after
		// enterChallengeCombat, returns without doing anything.
		if (combatFinish == true) {
			return;
		}
		
		combatFinish = true;
		stopAllItemForExitCombat (false);
		
		// The enemy's stats are reset to their origin values before it is stored as lastEnemy.
		enemy.hitRate = origin_enemy_hitRate;
		enemy.dodge = origin_enemy_dodge;
		enemy.critical = origin_enemy_critical;
		enemy.blocking = origin_enemy_block;
		enemy.speed = origin_enemy_speed;

		GlobatData.gv ().lastEnemy = enemy;
		// lastCombatIsBoss is copied before a summon clears isBossFight. Reversing these steps
		// would lose the boss state of the fight being left.
		GlobatData.gv ().lastCombatIsBoss = GlobatData.gv ().isBossFight;
		GlobatData.gv ().lastEmenyHP = enemy.hp;
		GlobatData.gv ().adventure_HP = playerDisplayHP;
		GlobatData.gv ().combatEnemy = Monster.getMonsterByID(monsterID, false);
		if (summonCombat == false) {
			Monster.setMonsterRankByMission(GlobatData.gv ().combatEnemy, enemy.rank);
			Monster.setMonsterSPType(GlobatData.gv ().combatEnemy, enemy.spType);
		}
		
		if (summonCombat == true) {
			GlobatData.gv ().isBossFight = false;
		}
		GlobatData.gv().adventureStillBuffer = GlobatData.gv().lastStillBuffer;
		// The two combat-type flags are always opposite.
		GlobatData.gv ().isSummonCombat = summonCombat;
		GlobatData.gv ().isGregariousCombat = !summonCombat;
		
		string sName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
		// The mutant bear check uses the current enemy, not monsterID. It takes priority over both
		// summon types, stops the music and waits 7.5 s for ParasiticOutEffect.
		if (enemy.ID == Monster.MonsterList.MON184_MUTANT_BEAR) {
			audio_manager.stopBGM();
			delayTime = 7.5f;
			StartCoroutine (ParasiticOutEffect ());
		}
		else if (summonCombat == false) {
			delayTime = CRITICAL_HIT_COUNT_TIME;
			
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_gregarious);
			if (customString != null) {
				displayWarningMessage (customString);
			}
			else {
				displayWarningMessage (Localization.Get("Combat_MessageGregarious"));
			}
			monsterContainer.GetComponent<UIPlayTween>().Play(true);
		}
		else {
			if (customString != null) {
				displayWarningMessage (customString);
			}
			else {
				displayWarningMessage (Localization.Get("Combat_MessageSummonGuard"));
			}
			// A summoned guard transitions after 2.5 s. A gregarious fight uses
			// CRITICAL_HIT_COUNT_TIME.
			delayTime = 2.5f;
		}

		GlobatData.setLevelTranslation(delayTime, 0.25f, 0.5f, sName);
	}
	/// <summary>
	/// Same guard and shutdown as summonMonster, but the enemy state is not stored. A null
	/// customString shows no warning, and the scene changes after 2.5 s.
	/// </summary>
	public void enterChallengeCombat(string customString)
	{
		float delayTime = 2.5f;

		if (combatFinish == true) {
			return;
		}
		combatFinish = true;

		stopAllItemForExitCombat (false);

		string sName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);

		if (customString != null) {
			displayWarningMessage (customString);
		}

		GlobatData.setLevelTranslation(delayTime, 0.25f, 0.5f, sName);
	}
	/// <summary>
	/// Sizes and places the monster's shadow from its texture. By default it is 1.05× the width and
	/// half the height, offset by moveY. For example, a 200×160 image gives a 210×80 shadow at y =
	/// -80 + 20 = -60. A snake gives 190×160 at y = -80 - 15 = -95.
	/// </summary>
	public void setMonsterShadow(Texture2D img)
	{
		int moveY = 20;
		monsterShadowImage.mainTexture = img;
		monsterShadowImage.SetDimensions ((int)(img.width * 1.05f), img.height / 2);
		monsterShadowImage.GetComponent<TweenHeight>().from = img.height / 2;
		monsterShadowImage.GetComponent<TweenHeight>().to = img.height / 2 + 3;

		// Each branch changes the offset, size or scale for one set of monsters. Branches that do
		// not set localScale leave it as it was. The outsider branch hides the shadow, and nothing
		// in this method shows it again.
		if (enemy.ID == Monster.MonsterList.MON008_GREEN_SNAKE
		    || enemy.ID == Monster.MonsterList.MON019_TIKUI_SNAKE
		    || enemy.ID == Monster.MonsterList.MON065_KILLER_SNAKE) {
			monsterShadowImage.SetDimensions ((int)(img.width * 0.95f), img.height);
			moveY = -15;
			monsterShadowImage.GetComponent<TweenHeight>().from = img.height;
			monsterShadowImage.GetComponent<TweenHeight>().to = img.height + 5;
		}
		else if (enemy.ID == Monster.MonsterList.MON014_VECTOR_MOSQUITO || enemy.ID == Monster.MonsterList.MON045_MOSQUITO) {
			moveY = -20;
			monsterShadowImage.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		}
		else if (enemy.ID == Monster.MonsterList.MON054_HARPY) {
			moveY = -40;
			monsterShadowImage.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		}
		else if (enemy.ID == Monster.MonsterList.MON060_WILL_O_THE_WISP) {
			moveY = -50;
			monsterShadowImage.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		}
		else if (enemy.ID == Monster.MonsterList.MON062_BLOOD_WOLF) {
			moveY = -50;
		}
		else if (enemy.ID == Monster.MonsterList.MON071_ORC_SOLDIER || enemy.ID == Monster.MonsterList.MON098_ASSAULT_ZOMBIE) {
			moveY = 50;
		}
		else if (enemy.ID == Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE) {
			moveY = -50;
			monsterShadowImage.transform.localScale = new Vector3 (0.5f, 0.5f, 1f);
		}
		else if (enemy.ID == Monster.MonsterList.MON088_RESTLESS_SOUL) {
			moveY = -50;
			monsterShadowImage.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		}
		else if (enemy.ID == Monster.MonsterList.MON059_FAMILIARS) {
			moveY = -80;
			monsterShadowImage.transform.localScale = new Vector3 (0.5f, 0.5f, 1f);
		}
		else if (enemy.ID == Monster.MonsterList.MON168_EVIL_FAMILIARS) {
			moveY = -80;
			monsterShadowImage.transform.localScale = new Vector3 (0.5f, 0.5f, 1f);
		}
		else if (enemy.ID == Monster.MonsterList.MON999_OUTSIDER_WATCHER || enemy.ID == Monster.MonsterList.MON139_OUTSIDER || enemy.ID == Monster.MonsterList.MON144_WATCHER || enemy.ID == Monster.MonsterList.MON265_OUTSIDER_RULER) {
			monsterShadowImage.gameObject.SetActive(false);
		}
		
		// Starting at -(height/2) puts the shadow under the bottom of the sprite; moveY then
		// shifts it up or down.
		monsterShadowImage.transform.localPosition = new Vector3 (0f, -(img.height/2) + moveY, 0f);
	}
	/// <summary>
	/// Spawns a random number of blood sprites, from GlobatData.rndValue(2, 5). Each is placed at a
	/// random point within the monster image's width and height around the parent's origin.
	/// </summary>
	public void addBloodEffect()
	{
		int action = GlobatData.rndValue (2, 5);
		for (int i = 0; i < action; i++) {
			float xRange = GlobatData.rndValue (monsterImage.width / 2 * -1, monsterImage.width / 2);
			float yRange = GlobatData.rndValue (monsterImage.height / 2 * -1, monsterImage.height / 2);
			
			string effectPath = "Screen_Combat/Sprite_blood";
			GameObject effectOrgObj = (GameObject)Resources.Load (effectPath);
			GameObject effectObj = (GameObject)GameObject.Instantiate (effectOrgObj, new Vector3 (xRange, yRange, this.monsterImage.transform.position.z), this.monsterImage.transform.rotation);
			// localPosition is set after reparenting, so the random offset is in the parent's
			// local space and not in world space.
			effectObj.transform.parent = this.transform.parent;
			effectObj.transform.localPosition = new Vector3 (xRange, yRange, this.monsterImage.transform.position.z);
		}
	}
	/// <summary>
	/// Shows the extra damage from a rune attack bonus as a floating "+N" message and returns true.
	/// Runes not listed return false. This method only shows the number; it does not apply the
	/// damage.
	/// </summary>
	bool display_EFT_Attack_Damage(Skill skill, Player target, bool casterIsPlayer, bool criticalHit)
	{
		Player caster = casterIsPlayer?player:enemy;
		
		// Most cases work out a stat × enhanced probability / 100. When the player is the caster,
		// the result is then scaled by the element effect against the enemy's crystal type.
		switch (skill.r1) {
		// bonus 255 decrease shield by percentage
		case Rune.RuneGameList.RUNE_ATTACK_EFT_SK_SHIELD_BREAK: 
			int realStamp255 = (int)(target.blocking * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			if (casterIsPlayer) {
				realStamp255 = (int)(realStamp255 * Buffer.getElementEffectValue(skill, enemy.crystalType));
			}
			
			// Only the shield-break value is floored at 0. Because displaySkillAdjustMessage skips
			// 0, a zero value shows nothing.
			if (realStamp255 < 0) {
				realStamp255 = 0;
			}
			displaySkillAdjustMessage(realStamp255, 0, 0);
			break;
		// bonus 212 yin and yang
		case Rune.RuneGameList.RUNE_ATTACK_DMG_YIN_YANG:
			int realStamp212 = (int)Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability;
			Buffer bufferCombatMaster = Buffer.getBuffer(caster, Rune.RuneGameList.RUNES_BUFFER_COMBAT_MASTER);
			float f =(float)realStamp212;
			// Combat master raises the yin-yang value by its own percentage. For example, 40 with
			// a 50% buffer gives 40 + 20 = 60.
			if (bufferCombatMaster != null) {
				f += f * (bufferCombatMaster.probability / 100f);
				realStamp212 = (int)(f);
			}
			if (casterIsPlayer) {
				realStamp212 = (int)(realStamp212 * Buffer.getElementEffectValue(skill, enemy.crystalType));
			}

			// The yin-yang value is shown only when the caster has at least one buff and one
			// debuff. Either way the case still returns true.
			if ((caster.buf.Count > 0) && (caster.debuf.Count > 0)) {
				displaySkillAdjustMessage(realStamp212, 0, 0);
			}
			break;
		// bonus 213 dodge
		case Rune.RuneGameList.RUNE_ATTACK_DMG_BLITZ:
			int realStamp213 = (int)(caster.dodge * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			if (casterIsPlayer) {
				realStamp213 = (int)(realStamp213 * Buffer.getElementEffectValue(skill, enemy.crystalType));
			}
			
			displaySkillAdjustMessage(realStamp213, 0, 0);
			break;
		// bonus 218 hit
		case Rune.RuneGameList.RUNE_ATTACK_DMG_PRECISE_STRIKE:
			int realStamp218 = (int)(caster.hitRate * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			if (casterIsPlayer) {
				realStamp218 = (int)(realStamp218 * Buffer.getElementEffectValue(skill, enemy.crystalType));
			}
			displaySkillAdjustMessage(realStamp218, 0, 0);
			break;
		// bonus 200 force striking 1
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FORCE_STRIKE:
			// Force strike adds up the caster's own dodge, blocking, critical and hit-rate parts.
			// Implosion below uses the target's stats instead.
			int realStamp200p = (int)(caster.dodge * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			realStamp200p += (int)(caster.blocking * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			realStamp200p += (int)(caster.critical * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			realStamp200p += (int)(caster.hitRate * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			if (casterIsPlayer) {
				realStamp200p = (int)(realStamp200p * Buffer.getElementEffectValue(skill, enemy.crystalType));
			}
			displaySkillAdjustMessage(realStamp200p, 0, 0);
			break;
			// bonus 201 force striking 2
		case Rune.RuneGameList.RUNE_ATTACK_EFT_IMPLOSION:
			int realStamp201p = (int)(target.dodge * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			realStamp201p += (int)(target.blocking * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			realStamp201p += (int)(target.critical * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			realStamp201p += (int)(target.hitRate * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability /100));
			if (casterIsPlayer) {
				realStamp201p = (int)(realStamp201p * Buffer.getElementEffectValue(skill, enemy.crystalType));
			}
			displaySkillAdjustMessage(realStamp201p, 0, 0);
			break;
			// bonus 215 revenge blade
		case Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE:
			int realStamp215;
			// Revenge blade scales the damage that the other side caused, as recorded in the
			// matching RevengeBladeDamage field.
			if (casterIsPlayer) {
                realStamp215 = (int)(RevengeBladeDamage_CausedByEnemy * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability / 100));
			}
			else {
				realStamp215 = (int)(RevengeBladeDamage_CausedByPlayer * (Rune.getEnhancedRune(skill.r1, skill.r1Lv).probability / 100));
			}
			if (casterIsPlayer) {
                realStamp215 = (int)(realStamp215 * Buffer.getElementEffectValue(skill, enemy.crystalType));
			}
			displaySkillAdjustMessage(realStamp215, 0, 0);
			break;
		default:
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Shows a warning once per rune per fight, using warningDisplayRune. The rune is recorded
	/// before the switch, so runes with no case are also marked as shown.
	/// </summary>
	private void displaySpecialBufferMessage(Rune.RuneGameList runeID, float delay)
	{
		foreach (Rune.RuneGameList rID in warningDisplayRune) {
			if (rID == runeID) {
				return;
			}
		}
		warningDisplayRune.Add (runeID);

		switch (runeID) {
		// bonus 242
		case Rune.RuneGameList.RUNE_MON_BUFFER_AAP_SNATCH_WEAPON:
			// The snatch-weapon warning waits for delay. The cannibalize warning is shown at once
			// with the rune name filled in.
			StartCoroutine (displayWarningMessageDelay (Localization.Get ("Combat_MessageSnatchWeapon"), delay));
			break;
			// bonus 252
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_CANNIBALIZE:
			displayWarningMessage (fillRuneNameInString (Localization.Get ("Combat_MessageGhoul"), Rune.RuneGameList.RUNE_MON_ATTACK_EFT_CANNIBALIZE));
			break;
		}
	}
	
	/// <summary>
	/// Builds one signed message from the first nonzero value, checked in the order power, time,
	/// probability. For example, power 30 gives "+30 " plus the damage text, and any time or
	/// probability is ignored. If all three are 0, nothing is shown.
	/// </summary>
	private void displaySkillAdjustMessage(int power, int time, int probability)
	{
		string msg = string.Empty;
		if (power > 0) {
			msg = "+" + power.ToString() + " " + Localization.Get("Combat_AdjustDamage");
		}
		else if (power < 0) {
			msg = power.ToString() + " " + Localization.Get("Combat_AdjustDamage");
		}
		else if (time > 0) {
			msg = "+" + time.ToString() + Localization.Get("Combat_AdjustTime");
		}
		else if (time < 0) {
			msg = time.ToString() + Localization.Get("Combat_AdjustTime");
		}
		else if (probability > 0) {
			msg = "+" + probability.ToString() + Localization.Get("Combat_AdjustProb");
		}
		else if (probability < 0) {
			msg = probability.ToString() + Localization.Get("Combat_AdjustProb");
		}
		else {
			return;
		}
		displayFloatingMessage (msg);
	}
	/// <summary>
	/// Replaces each "{runename}" placeholder with the base rune's name.
	/// </summary>
	string fillRuneNameInString(string message, Rune.RuneGameList runeID)
	{
		Rune rObj = Rune.getBaseRune (runeID);
		string msg = message.Replace ("{runename}", rObj.name);
		return msg;
	}
	
	IEnumerator displayFloatingMessageDelay(string message, float addDelay)
	{
		yield return new WaitForSeconds (addDelay);
		displayFloatingMessage (message);
	}
	public void displayFloatingMessage(string message)
	{
		StartCoroutine (doDisplayFloatingMessage (message));
	}
	/// <summary>
	/// Waits in 0.5 s steps while another floating message is active, then spawns this one and sets
	/// the flag. Something else has to clear the flag, or every later floating or chat message
	/// waits forever.
	/// </summary>
	IEnumerator doDisplayFloatingMessage(string message)
	{
		while (floatingMsgIsActive) {
			yield return new WaitForSeconds(0.5f);
		}
		
		string dialogPath = "Prefabs/Panel_CombatFloatingMessage";
		GameObject dialogObj = (GameObject)Resources.Load (dialogPath);
		GameObject messageObj = NGUITools.AddChild (gRoot, dialogObj);
		messageObj.GetComponent<combatFloatingMessage>().setDisplayString (message);
		messageObj.GetComponent<combatFloatingMessage>().controlScript = this;
		floatingMsgIsActive = true;
	}

	IEnumerator displayChatMessageDelay(string message, float addDelay)
	{
		yield return new WaitForSeconds (addDelay);
		displayChatMessage (message);
	}
	public void displayChatMessage(string message)
	{
		StartCoroutine (doDisplayChatMessage (message));
	}
	/// <summary>
	/// Chat messages use the same flag as floating messages, so the two kinds queue behind each
	/// other.
	/// </summary>
	IEnumerator doDisplayChatMessage(string message)
	{
		while (floatingMsgIsActive) {
			yield return new WaitForSeconds(0.5f);
		}
		
		string dialogPath = "Prefabs/Panel_CombatFloatingChat";
		GameObject dialogObj = (GameObject)Resources.Load (dialogPath);
		GameObject messageObj = NGUITools.AddChild (gRoot, dialogObj);
		messageObj.GetComponent<combatFloatingMessage>().setDisplayString (message);
		messageObj.GetComponent<combatFloatingMessage>().controlScript = this;
		floatingMsgIsActive = true;
	}
	
	IEnumerator displayWarningMessageDelay(string message, float addDelay)
	{
		yield return new WaitForSeconds (addDelay);
		displayWarningMessage (message);
	}
	/// <summary>
	/// Returns false the first time a rune is checked and records it. Later checks for the same
	/// rune return true.
	/// </summary>
	private bool checkWarningIsDisplayed(Rune.RuneGameList rID)
	{
		foreach (Rune.RuneGameList r0 in warningList) {
			if (r0 == rID) {
				return true;
			}
		}
		warningList.Add (rID);
		return false;
	}
	/// <summary>
	/// Warning messages are not queued: each call adds a new panel under gRoot straight away.
	/// </summary>
	public void displayWarningMessage(string message)
	{
		string dialogPath = "Prefabs/Panel_CombatWarningMessageNew";
		GameObject dialogObj = (GameObject)Resources.Load (dialogPath);
		GameObject messageObj = NGUITools.AddChild (gRoot, dialogObj);
		messageObj.GetComponent<combatWarningMessage>().setDisplayString (message);
	}
	
	IEnumerator displayNormalMessageDelay(string message, float addDelay)
	{
		yield return new WaitForSeconds (addDelay);
		displayNormalMessage (message);
	}
	public void displayNormalMessage(string message)
	{
		string dialogPath = "Prefabs/Panel_CombatNormalMessage";
		GameObject dialogObj = (GameObject)Resources.Load (dialogPath);
		GameObject messageObj = NGUITools.AddChild (gRoot, dialogObj);
		// The normal-message prefab is driven by the same combatWarningMessage component as
		// warnings.
		messageObj.GetComponent<combatWarningMessage>().setDisplayString (message);
	}
	
	IEnumerator addParticleDelay(string path, GameObject parent, float addDelay)
	{
		yield return new WaitForSeconds (addDelay);

		// The auto-destroy component is added to the loaded prefab itself if it lacks one, so the
		// clone made below includes it.
		GameObject effectOrgObj = (GameObject)Resources.Load (path);
		if (effectOrgObj.GetComponent<ParticleSystemAutoDestroy>() == null) {
			effectOrgObj.AddComponent<ParticleSystemAutoDestroy>();
		}
		GameObject effectObj = NGUITools.AddChild (parent, effectOrgObj);
	}

	/// <summary>
	/// QTE numbers 1–6 each map to one colored fangs buffer on the player. Any other number, or a
	/// missing buffer, does nothing.
	/// </summary>
	void checkPressQTEDamage(int qteNumber)
	{
		Buffer bf = null;
		if (player == null) {
			return;
		}
		switch (qteNumber) {
		case 1:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_FANGS_RED);
			break;
		case 2:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_FANGS_GREEN);
			break;
		case 3:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_FANGS_PURPLE);
			break;
		case 4:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_FANGS_WHITE);
			break;
		case 5:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_FANGS_YELLOW);
			break;
		case 6:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_FANGS_BLUE);
			break;
		}
		if (bf != null) {
			Rune r = Rune.getBaseRune (bf.ID);
			// Breaking a devil fetus, split clone or cocoon uses up the press, and then no damage
			// is dealt.
			if (breakDevilFetus ()) {
				return;
			}
			if (breakSplitClone ()) {
				return;
			}
			if (breakCocoon ()) {
				return;
			}
			// Damage is the rune's probability as a percent of enemy max HP, with a minimum of 1.
			// For example, 5 with 3000 max HP deals 150.
			float d = (r.probability / 100f) * enemy.maxHp;
			if (d < 1) {
				d = 1;
			}
			damageTarget (false, enemy, (uint)(d), null, bf);
			monsterBreathImage.GetComponent<combatScreen_monsterBreathImage>().damageShake (audio_manager.RuneSoundList.hit_dagger, "Particle/ParticleG_PhysicalAttack01");
			// Both calls remove the be-attacked group buffers on the enemy, once with each flag
			// value. Then the after-attack checks run as for a normal hit.
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, true, enemy);
			removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, false, enemy);
			check_AAP_Buffer(player, enemy, Skill.composeTempSkill (r.ID, 1), (int)r.power, false);
            goblinRocketCheck(true);
			spotBufIcon (bf, player);
		}
	}
	void checkPressQTEHeal(int qteNumber)
	{
		Buffer bf = null;
		Buffer bufImprisoned = null;
		if (player == null) {
			return;
		}
		// While the player is imprisoned, every QTE press heals by the imprisonment power as a
		// percent of max HP, whatever the button. The color buffers are skipped.
		bufImprisoned = Buffer.getBuffer (player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_IMPRISONMENT);
		if (bufImprisoned != null) {
			float heal = (bufImprisoned.power / 100f) * player.maxHp;
			if (heal <= 0) {
				heal = 1;
			}
			healTarget (player, (uint)heal, bufImprisoned);
			spotBufIcon (bufImprisoned, player);
			return;
		}
		switch (qteNumber) {
		case 1:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_BONE_RED);
			break;
		case 2:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_DRY_SKIN_GREEN);
			break;
		case 3:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_STONE_WIND_PURPLE);
			break;
		case 4:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_TOOTH_WHITE);
			break;
		case 5:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_TOOTH_YELLOW);
			break;
		case 6:
			bf = Buffer.getBuffer (player, Rune.RuneGameList.RUNEG_OTHER_BONE_BLUE);
			break;
		}
		if (bf != null) {
			// The heal is probability % of player max HP, with a minimum of 1. For example, 10
			// with 800 max HP heals 80.
			float heal = (bf.probability / 100f) * player.maxHp;
			if (heal <= 0) {
				heal = 1;
			}
			healTarget (player, (uint)heal, bf);
			audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.heal_heal1);
			spotBufIcon (bf, player);
		}
	}
	
	public void playLootSound()
	{
		audio_manager.playUISoundClip (audio_manager.SoundList.combatResult_gotLoot);
	}

	void gameGuide_FirstAttack()
	{
		// This happens only once in the guide combat, before its first hit. It sets the enemy
		// speed to 1.5, pauses the fight and lets the guide script take over.
		if (GlobatData.gv().isGuideCombat && !guideScript.firstBeAttack) {
			GlobatData.gv().combatEnemy.speed = 1.5f;
			Debug.Log("gameGuide_FirstAttack");
			pauseFlag_pauseBtn = true;
			guideScript.firstBeAttacked();
		}
	}

	private void specialRuneEffectChk()
	{
		if (enemy.ID == Monster.MonsterList.MON026_GHOUL
		    || enemy.ID == Monster.MonsterList.MON089_MUTATION_GHOUL
		    || enemy.ID == Monster.MonsterList.MON152_GHAST) {
			// Ghouls and ghasts may drop a corpse when GlobatData.rndValue(1, 3) returns 3, with
			// at most 5 on screen. Hive spiders add cocoons under the same limit.
			if (ghoulFoodList.Count < 5 && GlobatData.rndValue (1, 3) == 3) {
				addGhoulFood ();
			}
		}
		if (enemy.ID == Monster.MonsterList.MON178_HIVE_SPIDER && cocoonList.Count < 5 && GlobatData.rndValue (1, 3) == 3) {
			addCocoon ();
		}
	}

	private void addInsightBookStar()
	{
		string fxPath = "Screen_Combat/runeEffect/combatEffect_insightBook";
		GameObject fxOrgObj = (GameObject)Resources.Load (fxPath);
		NGUITools.AddChild (monsterBreathImage.gameObject, fxOrgObj);
	}
	public void pressInsightBookStar()
	{
		// Touching the insight-book star applies the daze debuff to the enemy.
		addBufferToTarget (enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, false);
	}
    private void addGhoulFood()
    {
		// The click-the-corpse hint is shown only for the first corpse.
		if (!displayedGhoulFoodWarning) {
			displayedGhoulFoodWarning = true;
			displayWarningMessage (Localization.Get ("Combat_MessageClickGhoulFood"));
		}

        Debug.Log("addGhoulFood " + (monsterImage.width / 2 * -1).ToString() + " " + (monsterImage.width / 2).ToString());
        float xRange = GlobatData.rndValue(monsterImage.width / 2 * -1, monsterImage.width / 2);
        Debug.Log("xRange = " + xRange);
		string fxPath = "Screen_Combat/runeEffect/combatEffect_corpse";
		GameObject fxOrgObj = (GameObject)Resources.Load (fxPath);

		GameObject fxObj = NGUITools.AddChild (gRoot, fxOrgObj);
		// The corpse gets a random x across the monster's width and the symbol panel's height, and
		// is drawn one depth above the breath image.
		fxObj.transform.localPosition = new Vector3 (xRange, symbolPanel.transform.localPosition.y, 0f);
		fxObj.GetComponent<UIWidget> ().depth = monsterBreathImage.GetComponent<UIWidget> ().depth + 1;
		ghoulFoodList.Add (fxObj.GetComponent<runeEffect_corpse> ());
		// The global corpse count is updated after every add or remove so it stays equal to
		// ghoulFoodList.Count.
		GlobatData.gv ().gGhoulFoodNumber = ghoulFoodList.Count;
    }
	/// <summary>
	/// Destroys every corpse, empties the list and returns how many there were, which is 0 if the
	/// list was already empty.
	/// </summary>
	private int removeGhoulFood()
	{
		int i = 0;
		foreach (runeEffect_corpse ref0 in ghoulFoodList) {
			i++;
			ref0.destoryEffect ();
		}
		ghoulFoodList.Clear ();
		GlobatData.gv ().gGhoulFoodNumber = ghoulFoodList.Count;
		return i;
	}
	/// <summary>
	/// Removes one clicked corpse and updates the count.
	/// </summary>
	public void breakGhoulFood(runeEffect_corpse obj)
	{
		obj.destoryEffect ();
		ghoulFoodList.Remove (obj);
		GlobatData.gv ().gGhoulFoodNumber = ghoulFoodList.Count;
	}
}
