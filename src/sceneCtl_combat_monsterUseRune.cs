/*
 * Carries out the special effect of a monster's rune skill by switching on the skill's first rune,
 * skill.r1, together with its level, skill.r1Lv. check_OTH_Attack covers targeted attacks. Each
 * case either spawns an effect, starts a damage, heal or buff coroutine, summons a monster, or
 * changes shared combat state, such as the player's rune set or the thorn-warning and dig flags.
 * Most cases read their numbers from the enhanced rune that Rune.getEnhancedRune returns.
 * check_CON_Attack only tests a condition and returns true when it holds, leaving the outcome to
 * its caller.
 */
using UnityEngine;

public partial class sceneCtl_combat : MonoBehaviour {

	// **** 対象攻撃 ****
	void check_OTH_Attack(Skill skill, Player caster,Player target, bool casterIsPlayer)
	{
		// Runes with no case here fall through to the default and do nothing. Any effect strength
		// comes from the rune enhanced to the skill's level, not from the base rune.
		switch(skill.r1)
		{
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ROB:		//怪奇
			//信奉Index取得(敵攻撃順によって、プレイヤー信奉が無い可能性あり)
			robbedGodGiftSlot = godGiftController.randomRobOblation();
			// A slot of zero means nothing was taken, so the rob effect is spawned only when
			// randomRobOblation returns a nonzero slot.
			if(robbedGodGiftSlot != 0){
				string effectFilePath = "Screen_Combat/runeEffect/combatEffect_Rob";
				GameObject robEffect = Resources.Load(effectFilePath) as GameObject;
				NGUITools.AddChild(gRoot,robEffect);
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_HUNTING:	//ハンティング
			int addUp = removeAllWeb(true);
			// Damage scales with the value removeAllWeb returns. For example, 3 times a
			// probability of 20 gives 60 damage, and a result of 0 skips the shake, the effect and
			// the damage entirely.
			if(addUp > 0)
			{
				Rune r = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
				uint damage = (uint)(addUp * (int)r.probability);
				ShakeSmall();
				addMonsterSkillEffect("MonEffect_Hunting");
				StartCoroutine(damageTargetAfterAttack(false,target,damage,skill));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_OUSIDER_TRANSFER:	//アウタートランスファ
			addOutsiderTransferEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_LESSER_TRANSFER:	//ロウアートランスファ
			addLesserTransferEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SPACE_TRANSFER:	//スペーストランスファ
			addSpaceTransferEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_GREED:	//グリード
			addGreedEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ICE_SPEAR:	//アイススピア
			addIceSpearEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ENDLESS_IMPACT:	//エンドレスインパクト
			addruneImpactEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_GOBLIN_MISSILE:	//ゴブリンミサイル
			addgoblinMissileEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ROCKFALL:	//岩石落下
			addRockFallEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_GRASP:	//つかみ
			addGraspEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_TEST_TOOL:
			recoverySkill(Rune.RuneGameList.RUNEG_EYE_MAGIC_BLUE,player);
			setEnemyHP(- (enemy.hp + 100));
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_USURP:	//簒奪
			addParticle("Particle_Usurp");
			// 他方が弱体化を持っている場合は、アウトサイダー自身が回復
			if(Buffer.checkHasAnyDeBuffer(caster)){
				recoverySkill(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_USURP,caster);
			}else
			{
				// The heal is a percentage of the caster's max HP. For example, a max HP of 500
				// and a probability of 10 give 500 * 10 / 100 = 50 HP, truncated to uint.
				StartCoroutine(healTargetAfterAttack(caster,skill,(uint)(caster.maxHp * Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability /100f)));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ADJUDGMENT:	//審判
			addParticle("Particle_Adjudgment");
			StartCoroutine(addAdjudgmentEffect());
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH:	//アシッドブレス
			addAcidBreathEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SILKING:	//女王糸
			// This sets the goblin-grenade flag before the silk web effect is added, so any code
			// reading sflg_goblinGrenade sees it during the web setup.
			sflg_goblinGrenade = true;
			addSilkingWebEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DESPAIR_WORDS:// 絶望の言葉
			removeDespairWordsSkill();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB://ゴブリン大爆弾
			addruneGoblinBigBombEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_CANNIBALIZE://共食い
			int healVal = removeGhoulFood();	// グール食料を消してその数
			displaySpecialBufferMessage(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_CANNIBALIZE, 0.25f);
			// The enemy heals by the count removeGhoulFood returns times the rune probability. For
			// example, 2 foods at 15 heal 30, and no food heals 0.
			healTarget((Player)enemy,(uint)(healVal *Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability));
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_SUMMON_GUARD://ガードの召喚
			// The undead miner is the fallback. Any enemy not matched below, or any roll outside
			// the listed cases, keeps it.
			Monster.MonsterList summonMonsterID = Monster.MonsterList.MON024_UNDEAD_MINER;
			if(enemy.ID == Monster.MonsterList.MON107_SPIDER_QUEEN)
			{
				// The spider queen draws one of four spider types from a single rndValue roll.
				switch(GlobatData.rndValue(1,4))
				{
					case 1:
						summonMonsterID = Monster.MonsterList.MON027_CAVE_SPIDER;
						break;
					case 2:
						summonMonsterID = Monster.MonsterList.MON028_GIANT_CAVE_SPIDER;
						break;
					case 3:
						summonMonsterID = Monster.MonsterList.MON063_BLADE_SPIDER;
						break;
					case 4:
						summonMonsterID = Monster.MonsterList.MON067_FLAME_SPIDER;
						break;
						
				}
			}else if(enemy.ID == Monster.MonsterList.MON116_LIZARD_ENCHANTER)
			{
				summonMonsterID = Monster.MonsterList.MON047_SKELETON_SOLDIER;
			}else if(enemy.ID == Monster.MonsterList.MON164_ORC_SHAMAN)
			{
				// The orc shaman picks between two summons on a 1..2 roll.
				switch(GlobatData.rndValue(1,2))
				{
				case 1:
					summonMonsterID = Monster.MonsterList.MON129_IMP;
					break;
				case 2:
					summonMonsterID = Monster.MonsterList.MON115_SIN_FETUS;
					break;
				}
			}else if(enemy.ID == Monster.MonsterList.MON265_OUTSIDER_RULER)
			{
				// The outsider ruler picks among eight summons on a 1..8 roll.
				switch(GlobatData.rndValue(1,8))
				{
				case 1:
					summonMonsterID = Monster.MonsterList.MON103_CAT_SITH;
					break;
				case 2:
					summonMonsterID = Monster.MonsterList.MON104_BEHEMOTH;
					break;
				case 3:
					summonMonsterID = Monster.MonsterList.MON105_ABOMINATION;
					break;
				case 4:
					summonMonsterID = Monster.MonsterList.MON106_FLOWER_QUEEN;
					break;
				case 5:
					summonMonsterID = Monster.MonsterList.MON133_ARCHELON;
					break;
				case 6:
					summonMonsterID = Monster.MonsterList.MON173_TWISTED_GIANT;
					break;
				case 7:
					summonMonsterID = Monster.MonsterList.MON197_SOUL_RIPPER;
					break;
				case 8:
					summonMonsterID = Monster.MonsterList.MON220_OPPRESSIVE_WYRM;
					break;
					
				}
			}else
			{
				// Every other caster picks one of the two miner types.
				switch(GlobatData.rndValue(1,2))
				{
				case 1:
					summonMonsterID = Monster.MonsterList.MON024_UNDEAD_MINER;
					break;
				case 2:
					summonMonsterID = Monster.MonsterList.MON025_SUFFERING_MINER;
					break;
				}
			}
			// The summon uses the ID chosen above. The second argument is always true here.
			summonMonster(summonMonsterID, true);
			break;
		
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_FEATHER_ARROW://羽の矢
			// displayedThornWarning is shared with the poison-sting case, so the first of either
			// rune to fire shows its warning and later uses of both stay silent.
			if(!displayedThornWarning){
				displayedThornWarning = true;
				displayWarningMessage(Localization.Get("Combat_MessageFeatherArrow"));
			}
			// One arrow is placed on each skill button that is active in the hierarchy, and hidden
			// buttons get none. The prefab is reloaded for each button, and a null load is
			// skipped.
			foreach(GameObject ruleGO in skillButtons){
				if(ruleGO.activeInHierarchy){
					string effectFilePath = "Screen_Combat/runeEffect/Panel_runeEffect_featherArrow";
					GameObject featherArrow = Resources.Load(effectFilePath) as GameObject;
					if(featherArrow != null ){
						GameObject featherArrowObject = NGUITools.AddChild(ruleGO,featherArrow);
						// The arrow lands at a random offset of up to 40 units in x and y from the
						// button's centre.
						float x = GlobatData.rndValue(-40,40);
						float y = GlobatData.rndValue(-40,40) ;
						GameObject featherArrowContainer = featherArrowObject.transform.FindChild("Container_runeEffect_featherArrow").gameObject;
						// The arrow's damage is the enhanced rune's probability, truncated to int.
						featherArrowContainer.GetComponent<runeEffect_featherArrow>().damage = (int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability;
						featherArrowObject.transform.localPosition = new Vector3(x,y,0);
					}
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_POISON_STING://毒アカンサス			
			if(!displayedThornWarning){
				displayedThornWarning = true;
				displayWarningMessage(Localization.Get("Combat_MessagePoisonSting"));
			}
			// This works like the feather-arrow loop, but uses a tighter offset range of -30 to 30
			// and passes the rune level to the sting, not a damage value.
			foreach(GameObject ruleGO in skillButtons){
				if(ruleGO.activeInHierarchy){
					string effectFilePath = "Screen_Combat/runeEffect/Panel_runeEffect_poisonSting";
					GameObject featherArrow = Resources.Load(effectFilePath) as GameObject;
					if(featherArrow != null ){
						GameObject featherArrowObject = NGUITools.AddChild(ruleGO,featherArrow);
						float x = GlobatData.rndValue(-30,30);
						float y = GlobatData.rndValue(-30,30) ;
						GameObject featherArrowContainer = featherArrowObject.transform.FindChild("Container_runeEffect_poisonSting").gameObject;
						featherArrowContainer.GetComponent<runeEffect_poisonSting>().lv = skill.r1Lv;
						featherArrowObject.transform.localPosition = new Vector3(x,y,0);
					}
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ESCAPE://掘る
			
			displayNormalMessage(Localization.Get("Combat_MessageDig"));

			Rune wark = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			int dice = GlobatData.dice100();
			
			Debug.Log("ESCAPE dice = " + dice);
			// A RUNEG_STONE_SKY_WHITE buffer on the caster blocks the dig outright, before the
			// roll is checked. It shows the failure message and highlights that buffer's icon.
			Buffer stopTrapEscape = Buffer.getBuffer(caster, Rune.RuneGameList.RUNEG_STONE_SKY_WHITE);
			if(stopTrapEscape != null)
			{
				displayFloatingMessage(Localization.Get("Combat_MessageRunNo"));	//逃亡失敗
				spotBufIcon(stopTrapEscape, caster);
			}else
			{
				// Success needs a probability strictly above the roll. With a probability of 40, a
				// roll of 39 escapes and a roll of 40 does not.
				if(wark.probability > dice)
				{
					// The flag is set at once, but digSuccess runs through Invoke one second
					// later, so the escape finishes after a delay.
					sflg_Dig_Success = true;
					Invoke("digSuccess",1f);
				}
			}

			
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ELEMENT_POWER://属性の力
			Rune.RuneGameList elementPowerBuf = Buffer.getElementPowerBuffer();
			// The buffer comes from Buffer.getElementPowerBuffer and is applied to the caster
			// itself, not to the target.
			StartCoroutine(addBufferAfterAttack(caster,skill.r1,elementPowerBuf,skill.r1Lv,casterIsPlayer));
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ENHANCE_RAY://強化レイ
			Rune.RuneGameList enhanceRayBuf = Buffer.getRandomBuffer();
			// The buffer pool is chosen by enemy level. Level 55 or higher draws from the LV3
			// pool, 35 to 54 from the LV2 pool, and anything lower keeps the plain random buffer.
			// For example, level 40 gets an LV2 buffer.
			if(enemy.level >= 55f)
			{
				enhanceRayBuf = Buffer.getLV3RandomBuffer();
			}else if(enemy.level >= 35f)
			{
				enhanceRayBuf = Buffer.getLV2RandomBuffer();
			}
			
			StartCoroutine(addBufferAfterAttack(caster,skill.r1,enhanceRayBuf,skill.r1Lv,casterIsPlayer));
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_STICKY_INGREDIENT://粘る材料
			int behemothDiceVal = GlobatData.dice100();
			Rune behemothRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			// The success chance is the probability scaled by the element factor for the enemy's
			// crystal type. For example, 50 * 1.2 gives 60, so a roll of 59 applies the stew
			// debuff to the target and 60 fails.
			int addBehemothRuneProp = (int)(behemothRune.probability * Buffer.getElementEffectValue(skill,enemy.crystalType));
			
			Debug.Log("RUNE_MON_ATTACK_OTH_STICKY_INGREDIENT r.probability = "+addBehemothRuneProp);
			// On failure the player hears the incorrect-symbol sound and sees the cook-fail
			// message. No buffer is applied.
			if(addBehemothRuneProp > behemothDiceVal)
			{
				Rune.RuneGameList addBehemothDeBuffer = Rune.RuneGameList.RUNE_DEBUFFER_DUR_MYCONID_STEW;
				StartCoroutine(addBufferAfterAttack(target,skill.r1,addBehemothDeBuffer,skill.r1Lv,casterIsPlayer));
			}else
			{
				audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
				displayNormalMessage(Localization.Get("Combat_MessageCookFail"));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SLIPPERY_ENTRAILS://つるつるな腸
			int behemoth2DiceVal = GlobatData.dice100();
			Rune behemoth2Rune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			// This uses the same element-scaled roll as the sticky ingredient, but success applies
			// the organ-casserole debuff instead.
			int addbehemoth2RuneProp = (int)(behemoth2Rune.probability * Buffer.getElementEffectValue(skill,enemy.crystalType));
			
			Debug.Log("RUNE_MON_ATTACK_OTH_SLIPPERY_ENTRAILS r.probability = "+addbehemoth2RuneProp);
			if(addbehemoth2RuneProp > behemoth2DiceVal)
			{
				Rune.RuneGameList addBehemoth2DeBuffer = Rune.RuneGameList.RUNE_DEBUFFER_DUR_ORGAN_CASSEROLE;
				StartCoroutine(addBufferAfterAttack(target,skill.r1,addBehemoth2DeBuffer,skill.r1Lv,casterIsPlayer));
			}else
			{
				audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
				displayNormalMessage(Localization.Get("Combat_MessageCookFail"));
			}
			break;
		case Rune.RuneGameList.RUNEG_GOD_ELDER_BLUE:
			// This toggles the player's rune set. A current set of 2 becomes 1, and any other
			// value becomes 2.
			if(GlobatData.checkCurrentPlayerSkillSet() == 2)
			{
				GlobatData.setCurrentPlayerSkillSet(1);
			}else
			{
				GlobatData.setCurrentPlayerSkillSet(2);
			}
			
			// All six skill slots are rebuilt from the newly active set, so the player's buttons
			// match it before the effects are redrawn.
			player.skill01 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(1));
			player.skill02 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(2));
			player.skill03 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(3));
			player.skill04 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(4));
			player.skill05 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(5));
			player.skill06 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(6));
			
			//信奉効果再描画
			godGiftController.changeRuneSetEffect();
			//ルーンセットの変更ボタン画像
			setRuneSetChangeButton();
			
			//ルーンセットが変更された，とわかるパーティクルを出す
			addParticle("Panel_ChangeRuneSet");
			
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DEVIL_FETUS:
			Rune devilFetusRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			// The devil fetus is created from the enhanced rune's timeInterval and power, both
			// truncated to int.
			addDevilFetus((int)devilFetusRune.timeInterval,(int)devilFetusRune.power);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_CHARM://魅了
			addgoblinCharmEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_MADNESS_EYE://狂気の瞳
			addMadnessEyeEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_EARTHQUAKE://地震
			
			// The earthquake warning and its effect coroutine start only when no earthquake
			// warning is shown already, so a repeated cast while one is up adds nothing.
			if(!checkWarningIsDisplayed(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_EARTHQUAKE))
			{
				displayWarningMessage(Localization.Get("Combat_MessageEarthquake"));
				StartCoroutine(addEarthQuakeEffect());
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DEVOUR://むしゃむしゃ
			// This plays the monster image's alpha tween before the devour effect begins.
			monsterImage.GetComponent<TweenAlpha>().PlayForward();
			// The devour amount is the rune probability taken as a percentage of the player's max
			// HP, truncated to int. It is paired with the rune's timeInterval.
			AddDevourEffect((int)((Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability/100)*player.maxHp),(float)Rune.getEnhancedRune(skill.r1,skill.r1Lv).timeInterval);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_HUNDRED_FIST://百烈拳
			monsterImage.GetComponent<TweenAlpha>().PlayForward();
			AddMonHundredFistEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_RUNE_SLASH:
			monsterImage.GetComponent<TweenAlpha>().PlayForward();
			AddMonRuneSlashEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ELEMENT_TOTEM://元素トーテム
			AddTotem();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ICE_SHIELD://アイスシールド
			Rune iceShieldRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			// The ice shield runs as a coroutine, with the rune probability as its integer
			// strength.
			StartCoroutine(AddIceShield((int)iceShieldRune.probability));
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_CRYSTAL_SHIELD://クリスタルシールド
			Rune runeCrystalShield = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			// The crystal shield takes the rune's time and its probability uncast, unlike most
			// cases here.
			AddCrystalShield(runeCrystalShield.time,runeCrystalShield.probability);
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_PARASITIC://寄生
			UITexture paraSiticMon = monsterImage.GetComponent<UITexture>();
			// The monster image is made fully transparent before the parasitic effect starts. The
			// effect gets the probability and time as ints.
			paraSiticMon.alpha = 0;
			AddParasiticEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability,(int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).time);
			break;
		
		case Rune.RuneGameList.RUNE_ATTACK_OTH_ATTACH://付着
			UITexture attachmon = monsterImage.GetComponent<UITexture>();
			// This hides the monster image the same way before the attach effect, which receives
			// only the probability.
			attachmon.alpha = 0;
			AddAttachEffect((int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability);
			break;
		case Rune.RuneGameList.RUNE_ATTACK_CYCLONE://サイクロン
			Rune cycloneRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			createTornado((int)cycloneRune.probability);
			break;
		case Rune.RuneGameList.RUNE_ATTACK_SHADOW_BLADE://シャドウブレード
			Rune shadowBladeRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			createShadowBlade((int)shadowBladeRune.probability);
			break;
		
		case Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_GRENADE:
			Rune goblinGrenadeRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			createGoblinGrenade((int)goblinGrenadeRune.probability);
			break;
		
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DRAGON_ROAR://龍の咆哮
			addDragonRoarEffect();
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SHADOW_OF_FEAR://恐怖の影
			Rune fearShadowRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			createFearShadow((int)fearShadowRune.probability);
			break;
		case Rune.RuneGameList.RUNE_ATTACK_OTH_SEARING_EROSION://焼き付く浸食
			// A target holding 2 or more buffers makes the caster apply the dispel recovery skill
			// twice. With fewer, the bone-poison debuff lands on the target after the attack
			// instead.
			if(target.buf.Count >= 2 ){
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.recovery01);
				recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL,caster);
				recoverySkill(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL,caster);
			}else{
				StartCoroutine(addBufferAfterAttack(target,skill.r1,Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BONE_POISON,skill.r1Lv,casterIsPlayer));
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ASSIMILATION://同化の蛇
			// When the player is the caster, this only shows a wrong-target message and the
			// incorrect sound.
			if(casterIsPlayer)
			{
				displayFloatingMessage(Localization.Get("Combat_MessageWrongTarget"));
				audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			}else
			{
				// Otherwise the current enemy's ID is stored as both challenge values before a
				// challenge combat is entered.
				GlobatData.setChallengeData(enemy.ID,enemy.ID);
				enterChallengeCombat(null);
				addParticle("EffectP_Assimilation");
			}
			break;
		default:
			break;
		}
	}
	
	// **** 条件攻撃 ****
	bool check_CON_Attack(Skill skill, Player target, bool casterIsPlayer)
	{
		// The dice is rolled once for every call, but only the bash case reads it.
		int dice = GlobatData.dice100();
		
		switch(skill.r1)
		{
		// Backstab succeeds only while the player is not in a combo.
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_BACKSTAB:	//暗殺	対象が挙動中でない
			if(!duringCombo)
			{
				return true;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_DECAPITATE:	//断首
			// The check is strictly less than, so a target whose hp equals the threshold does
			// not trigger it.
			if(target.hp < (int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability)
			{
				return true;
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_EFT_AMBUSH:	//待ち伏せ	回避が指定以上
			// Ambush uses an inclusive test, so a target dodge equal to the rune probability
			// already triggers it.
			if(target.dodge >= (int)Rune.getEnhancedRune(skill.r1,skill.r1Lv).probability)
			{
				return true;
			}
			break;
		// A true result makes the attack miss (the caller's dodgeFlag), so bash lands when the
		// roll is at or below the probability: with probability 30 the dice values 1 to 30 land.
		case Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH:
			Rune wetRobeRune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
			int currentE=(int)wetRobeRune.probability;
			if(casterIsPlayer)
			{
				// The element scaling by the enemy's crystal type applies only when the player
				// casts bash. A monster's bash uses the raw probability.
				currentE=(int)(wetRobeRune.probability * Buffer.getElementEffectValue(skill,enemy.crystalType));
			}
			Debug.Log("bash check = "+dice + ",d = "+currentE);
			if(dice > currentE)
			{
				return true;
			}
			break;
			
		//==================``下からアイテム``===============//
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_STAMP:	//スタンプ	対象が挙動中でない ※通常攻撃も対象
			// Stamp uses the same no-combo condition as backstab.
			if(!duringCombo)
			{
				return true;
			}
			break;
		
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_RIGHTFLANK_ATTACK:	//右翼撃 	ルーン4,5,6で発動
			if(duringCombo){
				// The skill in use is compared by reference against the player's slots 4 to 6, and
				// only during a combo. Slots 1 to 3 never trigger the right flank.
				if(currentPlayerSkill == player.skill04||currentPlayerSkill == player.skill05||currentPlayerSkill == player.skill06){
					return true;
				}
			}
			break;
		case Rune.RuneGameList.RUNE_MON_ATTACK_DMG_LEFTFLANK_ATTACK://左翼撃	ルーン1,2,3で発動
			if(duringCombo){
				// The left flank mirrors the right flank, and fires only for slots 1 to 3 during a
				// combo.
				if(currentPlayerSkill == player.skill01||currentPlayerSkill == player.skill02||currentPlayerSkill == player.skill03){
					return true;
				}
			}
			break;
		default:
			break;
		}
		// Unmatched runes, and matched runes whose condition fails, return false.
		return false;
	}
}
