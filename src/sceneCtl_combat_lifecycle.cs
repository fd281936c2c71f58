/*
 * Sets up and drives the combat scene through Unity's lifecycle, working mostly on shared state
 * held in GlobatData.gv(). Awake prepares that state before any UI exists. When the test flag is
 * set it builds a test player and enemy, then applies fixed challenge presets for two dungeons,
 * marks mission completion, picks the BGM through a first-match chain of combat kinds, and loads
 * the background texture. Start wires the UI: mine combat builds a crystal-mine panel and returns
 * early, while other combats give player and enemy fresh buffer lists, fill both info displays and
 * start a once-per-second buffer check. Update runs camera shake and the dodge zoom each frame,
 * FixedUpdate paces monster actions, cooldowns, the critical countdown and rune checks, and
 * startMine/endMine bracket a mine round.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour {

	/// <summary>
	/// Runs before Start, so the enemy, flags and BGM chosen here are already in place when Start
	/// reads GlobatData.gv().combatEnemy.
	/// </summary>
	void Awake(){

		// Called first so every check below runs after the global combat flag has been cleared.
		GlobatData.clearGlobalCombatFlag();
		// Test-only setup that builds the player and enemy from the TEST_* values instead of
		// adventure progress.
		if(GlobatData.gv().TEST_FLAG_COMBAT_SCENE){
			audio_manager.randomizeCombatBGM();
			// The flag is cleared right away, so a later load of this scene skips this block
			// unless something sets the flag again.
			GlobatData.gv().TEST_FLAG_COMBAT_SCENE = false;
			// Game data is reinitialised before the test values below are written on top of it.
			GlobatData.gameDataInit(false);
			GlobatData.setPlayerGod((int)3);
			GlobatData.gv().combatBGM_normal = audio_manager.BGMList.BGM_COMBAT_NORMAL01;
			// A challenge test picks the enemy by CHALLENGE_COMBAT_VAR_TESTMONID; otherwise it
			// uses TEST_VAR_TESTMONID, passing an extra true argument.
			if(GlobatData.gv().gChallengeCombatFlag){
				GlobatData.gv().combatEnemy = Monster.getMonsterByID(GlobatData.gv().CHALLENGE_COMBAT_VAR_TESTMONID);
			}else{
				GlobatData.gv().combatEnemy = Monster.getMonsterByID(GlobatData.gv().TEST_VAR_TESTMONID, true);
			}
			// The test enemy's rank is forced to normal whatever monster was picked.
			Monster.setMonsterRankByMission(GlobatData.gv().combatEnemy, Monster.MonsterRank.MON_RANK_NORMAL);
			GlobatData.setPlayerLV(GlobatData.gv().TEST_VAR_TESTPLAYER_LV); // <- TEST PLAYER LV.
			GlobatData.setPlayerGod((int)3);
			// Read after setPlayerLV, so adventure_HP starts from the HP of the level just set.
			GlobatData.gv().adventure_HP = GlobatData.playerHP();

			// All six god gift slots, 1 to 6, receive the same gift.
			GlobatData.setPlayerGodGift((uint)1, GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
			GlobatData.setPlayerGodGift((uint)2, GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
			GlobatData.setPlayerGodGift((uint)3, GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
			GlobatData.setPlayerGodGift((uint)4, GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
			GlobatData.setPlayerGodGift((uint)5, GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
			GlobatData.setPlayerGodGift((uint)6, GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
			// All six skill slots are emptied first, so only the slots whose test rune has a level
			// above zero end up holding a rune.
			GlobatData.setPlayerSkill((uint)1, Rune.RuneGameList.RUNE_GEM_NONE);
			GlobatData.setPlayerSkill((uint)2, Rune.RuneGameList.RUNE_GEM_NONE);
			GlobatData.setPlayerSkill((uint)3, Rune.RuneGameList.RUNE_GEM_NONE);
			GlobatData.setPlayerSkill((uint)4, Rune.RuneGameList.RUNE_GEM_NONE);
			GlobatData.setPlayerSkill((uint)5, Rune.RuneGameList.RUNE_GEM_NONE);
			GlobatData.setPlayerSkill((uint)6, Rune.RuneGameList.RUNE_GEM_NONE);
			// The six blocks from here on follow one pattern for slots 1 to 6: a level of 0 or
			// less leaves the slot empty; otherwise the rune is given, leveled, has all six
			// crystal percentages set to 100 and is placed in its slot. For example,
			// TEST_RUNE_03_LV = 2 puts rune 03 at level 2 into slot 3.
			if(GlobatData.gv().TEST_RUNE_01_LV > 0){
				GlobatData.giveRune(GlobatData.gv().TEST_RUNE_01);
				GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_01, GlobatData.gv().TEST_RUNE_01_LV);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01, GlobatData.crystalType.CRYSTAL_RED, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01, GlobatData.crystalType.CRYSTAL_GREEN, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01, GlobatData.crystalType.CRYSTAL_WHITE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01, GlobatData.crystalType.CRYSTAL_PURPLE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01, GlobatData.crystalType.CRYSTAL_BLUE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
				GlobatData.setPlayerSkill((uint)1, GlobatData.gv().TEST_RUNE_01);
			}
			// Same pattern for slot 2.
			if(GlobatData.gv().TEST_RUNE_02_LV > 0){
				GlobatData.giveRune(GlobatData.gv().TEST_RUNE_02);
				GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_02, GlobatData.gv().TEST_RUNE_02_LV);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02, GlobatData.crystalType.CRYSTAL_RED, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02, GlobatData.crystalType.CRYSTAL_GREEN, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02, GlobatData.crystalType.CRYSTAL_WHITE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02, GlobatData.crystalType.CRYSTAL_PURPLE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02, GlobatData.crystalType.CRYSTAL_BLUE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
				GlobatData.setPlayerSkill((uint)2, GlobatData.gv().TEST_RUNE_02);
			}
			// Same pattern for slot 3.
			if(GlobatData.gv().TEST_RUNE_03_LV > 0){
				GlobatData.giveRune(GlobatData.gv().TEST_RUNE_03);
				GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_03, GlobatData.gv().TEST_RUNE_03_LV);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03, GlobatData.crystalType.CRYSTAL_RED, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03, GlobatData.crystalType.CRYSTAL_GREEN, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03, GlobatData.crystalType.CRYSTAL_WHITE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03, GlobatData.crystalType.CRYSTAL_PURPLE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03, GlobatData.crystalType.CRYSTAL_BLUE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
				GlobatData.setPlayerSkill((uint)3, GlobatData.gv().TEST_RUNE_03);
			}
			// Same pattern for slot 4.
			if(GlobatData.gv().TEST_RUNE_04_LV > 0){
				GlobatData.giveRune(GlobatData.gv().TEST_RUNE_04);
				GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_04, GlobatData.gv().TEST_RUNE_04_LV);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04, GlobatData.crystalType.CRYSTAL_RED, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04, GlobatData.crystalType.CRYSTAL_GREEN, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04, GlobatData.crystalType.CRYSTAL_WHITE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04, GlobatData.crystalType.CRYSTAL_PURPLE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04, GlobatData.crystalType.CRYSTAL_BLUE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
				GlobatData.setPlayerSkill((uint)4, GlobatData.gv().TEST_RUNE_04);
			}
			// Same pattern for slot 5.
			if(GlobatData.gv().TEST_RUNE_05_LV > 0){
				GlobatData.giveRune(GlobatData.gv().TEST_RUNE_05);
				GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_05, GlobatData.gv().TEST_RUNE_05_LV);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05, GlobatData.crystalType.CRYSTAL_RED, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05, GlobatData.crystalType.CRYSTAL_GREEN, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05, GlobatData.crystalType.CRYSTAL_WHITE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05, GlobatData.crystalType.CRYSTAL_PURPLE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05, GlobatData.crystalType.CRYSTAL_BLUE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
				GlobatData.setPlayerSkill((uint)5, GlobatData.gv().TEST_RUNE_05);
			}
			// Same pattern for slot 6.
			if(GlobatData.gv().TEST_RUNE_06_LV > 0){
				GlobatData.giveRune(GlobatData.gv().TEST_RUNE_06);
				GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_06, GlobatData.gv().TEST_RUNE_06_LV);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06, GlobatData.crystalType.CRYSTAL_RED, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06, GlobatData.crystalType.CRYSTAL_GREEN, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06, GlobatData.crystalType.CRYSTAL_WHITE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06, GlobatData.crystalType.CRYSTAL_PURPLE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06, GlobatData.crystalType.CRYSTAL_BLUE, 100);
				GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06, GlobatData.crystalType.CRYSTAL_YELLOW, 100);
				GlobatData.setPlayerSkill((uint)6, GlobatData.gv().TEST_RUNE_06);
			}
		}

		// CHALLENGE MODE.
		DungeonList dun = DungeonList.getDungeon(GlobatData.gv().selectedStage);
		// Two dungeons overwrite the challenge data with fixed presets, in the argument order the
		// inline comments mark. Every other dungeon leaves the challenge data as it was.
		if(dun.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_53){
			GlobatData.setChallengeData( Monster.MonsterList.MON999_TEST_MON				// TARGET MONSTER.
										,Monster.MonsterList.MON999_TEST_MON				// MONSTER.
										,10													// MonsterLV.
										,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_FIST 			// useRuneA.
										,Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST 		// useRuneB.
										,Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG 			// useRuneC.
										,Rune.RuneGameList.RUNE_BUFFER_DIR_SK_HIDE 			// useRuneD.
										,Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SWIFT 		// useRuneE.
										,Rune.RuneGameList.RUNE_BUFFER_OTH_PRECISION_SHOT 	// useRuneF.
										,10													// PlayerLv.
										,2													// PlayerBless.
										,2													// PlayerBlessLV.
										,40													// PlayerHP.
										,20													// PlayerATK.
										,20);												// PlayerDEF.
		} else if(dun.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_54){
			// Second preset: the monster level rises to 20, but the player starts at level 1 with
			// bless 5 at bless level 20 and lower HP, ATK and DEF.
			GlobatData.setChallengeData( Monster.MonsterList.MON999_TEST_MON				// TARGET MONSTER.
										,Monster.MonsterList.MON999_TEST_MON				// MONSTER.
										,20													// MonsterLV.
										,Rune.RuneGameList.RUNE_ATTACK_DMG_WP_STRAIGHT_PUUNCH 			// useRuneA.
										,Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST 		// useRuneB.
										,Rune.RuneGameList.RUNE_BUFFER_DIR_SK_DEFEND 			// useRuneC.
										,Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE 			// useRuneD.
										,Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FANATICISM 		// useRuneE.
										,Rune.RuneGameList.RUNE_BUFFER_OTH_DEFEND_STANCE 	// useRuneF.
										,1													// PlayerLv.
										,5													// PlayerBless.
										,20													// PlayerBlessLV.
										,20													// PlayerHP.
										,10													// PlayerATK.
										,10);												// PlayerDEF.
		}

		//save global mission target.
		Mission mission = GlobatData.getGlobalMission();
		// Mission completion needs all five conditions together: the target monster matches, the
		// mission is ongoing, it is on the selected stage, and the fight is neither arena nor
		// summon. The flag is only set here, never cleared, and it steers the BGM choice below.
		if(GlobatData.gv().combatEnemy != null){
			if(GlobatData.gv().combatEnemy.ID == mission.targetMonster 
			   && mission.progress == Mission.MissionProgress.MP_ON_GOING && mission.location == GlobatData.gv().selectedStage
			   && !GlobatData.gv().isArenaFight && !GlobatData.gv().isSummonCombat)
			{
				gMissionCompleteFlag = true;
			}

			// Clearing isBossFight also stops the BGM chain below from taking the boss branch.
			// isRareBossCombat sends it to the rare-boss track unless an earlier branch matches
			// first, such as lastCombatIsBoss.
			if(GlobatData.gv().isBossFight && GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON265_OUTSIDER_RULER 
			   && dun.ID == DungeonList.dungeonID.STAGE_ID_D10S5)
			{
				//第5区５層のボス戦の場合は、最後の第5区６層の珍しいボス戦に出現するように差し替える。（ボス戦の表示はしない）
				GlobatData.gv().isBossFight = false;
				GlobatData.gv().isRareBossCombat = true;
				GlobatData.gv().isTransferToFinalCave = true;
			}
		}

		//BGM DIFFERENT
		if(GlobatData.gv().isRaiseCombat){
			//不定形モンスターとの戦闘場合は、bossのようにUIと挨拶文で操作不可にして戦闘させる。
			//ＢＯＳＳと戦っているつもりでいいか？
			//なので、ＢＯＳＳ用のプレイヤーアビリティ表示をなくして、ＨＰと体力のみ表示。
			pauseByExitConfirm(true);
			raiseMessagePanel.SetActive(true);
		} else if(GlobatData.gv().isGreedDevilCombat){
			// The enemy is replaced with MON261 after the mission check above has run, so that
			// check saw the previously set enemy.
			GlobatData.gv().combatEnemy = Monster.getMonsterByID(Monster.MonsterList.MON261_GREED_DEVIL);
			audio_manager.playBGM(audio_manager.BGMList.BGM_STORY_BOSS);
			
			pauseByExitConfirm(true);
			// The scene is paused before the selection panel opens, and the HUD elements below are
			// hidden while it is shown.
			gGreedDevilPanel = GlobatData.displayGreedDevilSelectUI();

			monsterName.gameObject.SetActive(false);
			enemyHPBar.gameObject.SetActive(false);
			enemyHPLabel.gameObject.SetActive(false);
			playerHPBar.gameObject.SetActive(false);
			playerHPLabel.gameObject.SetActive(false);
			monsterBreathImage.gameObject.SetActive(false);
			// If no panel is returned, the option setup is skipped and the HUD stays hidden.
			if(gGreedDevilPanel != null){
				// Takes four localized option texts, four key strings, a localized start text, and
				// the callbacks selectedOptionCB and enableTalkSelectCB that this panel calls back
				// into.
				gGreedDevilPanel.setupDisplay(Localization.Get("combat_ev_greeddevil_opt01")
											  , Localization.Get("combat_ev_greeddevil_opt02")
											  , Localization.Get("combat_ev_greeddevil_opt03")
											  , Localization.Get("combat_ev_greeddevil_opt04")
											  , "combat_ev_greeddevil"
											  , "combat_ev_greeddevil"
											  , "combat_ev_greeddevil"
											  , "combat_ev_greeddevil"
											  , Localization.Get("combat_ev_greeddevilStart")
											  , (int)3
											  , new greedDevilEventPanel.OnChooseOption(selectedOptionCB)
											  , null
											  , new greedDevilEventPanel.OnSpecificPage(enableTalkSelectCB)
											  , (int)3
											  , false);
				// Select buttons are disabled with no delay.
				gGreedDevilPanel.disableSelectBtnDelay(0f);
			}
		} else if(GlobatData.gv().isMineCombat){
			// Mine combat turns the back-key check off and plays the dungeon exploring BGM instead
			// of a combat track.
			GlobatData.setCheckBackKeyOnOff(false);
			audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
		} else if(GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON999_MELANCHOLY_PRINCESS
		          || GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON999_SEEGUL_EMPEROR
			 	  || GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON261_GREED_DEVIL
			 	  || GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON268_VICIOUS_COMPLEX
			 	  || GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON261_GREED_DEVIL
				  || GlobatData.gv().isOrcShamanDemonCombat)
		{
			// Story bosses and the orc shaman demon combat share the story boss track.
			audio_manager.playBGM(audio_manager.BGMList.BGM_STORY_BOSS);
		} else if(GlobatData.gv().combatEnemy.ID == Monster.MonsterList.MON267_VARIED_AJORAH){
			//最後の戦闘。大魔道と対峙して欲しいから
			audio_manager.playCombatRareBossBGM();
		} else if(gMissionCompleteFlag || GlobatData.gv().isEndlessMissionCombat){
			// The chain is first-match, so the order decides the track when several flags are set.
			// For example, a boss that is also the mission target gets the mission BGM, because
			// this branch comes before the boss one.
			audio_manager.playCombatMissionBGM();
		} else if(GlobatData.gv().isRareMonsterCombat){
			audio_manager.playCombatMissionBGM();
		} else if(GlobatData.gv().isBossFight || GlobatData.gv().lastCombatIsBoss){
			// lastCombatIsBoss also selects the boss track, even when the current fight is not
			// flagged as a boss fight.
			audio_manager.playCombatBossBGM();
		} else if(GlobatData.gv().isRareBossCombat){
			audio_manager.playCombatRareBossBGM();
		} else{
			// Reached only when none of the special cases above match.
			audio_manager.playCombatNormalBGM();
		}

		//SPコンプ戦
		GlobatData.gv().gGreedDevilCombatTurn = 0;//常にリセットしておく。

		//backgrounf image setup.
		//玩具箱オラの場合に特別背景バーとする。
		string combatBgName;
		// Arena and lucky chest fights use fixed backgrounds and reset the still buffer, the
		// robbed god gift slot and the runeS bless, so those carried-over values have no effect in
		// these fights. Other fights use the dungeon's background, or the bar background when no
		// dungeon is found.
		if(GlobatData.gv().isArenaFight){
			combatBgName = DungeonList.getCombatBackground(DungeonList.combatBackgroundID.COMBAT_BG_ARENA);
			GlobatData.gv().adventureStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
			GlobatData.gv().gRobbedGodGiftSlot = 0;
			GlobatData.gv().gStillBuffer_runeS_Bless = 0;
		}else if(GlobatData.gv().isLuckyChestFight){
			combatBgName = DungeonList.getCombatBackground(DungeonList.combatBackgroundID.COMBAT_BG_BAR);
			GlobatData.gv().adventureStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
			GlobatData.gv().gRobbedGodGiftSlot = 0;
			GlobatData.gv().gStillBuffer_runeS_Bless = 0;
		} else{
			if(dun == null){
				combatBgName = DungeonList.getCombatBackground(DungeonList.combatBackgroundID.COMBAT_BG_BAR);
			}else{
				combatBgName = DungeonList.getCombatBackground(dun.backgroundID);
			}
		}
		Debug.Log("combatBgName = "+combatBgName);
		// The texture is loaded by name from Resources; if no asset has that name, Resources.Load
		// returns null and the background gets no texture.
		combatBackground.mainTexture = (Texture2D)Resources.Load("Screen_Combat/combatBackground/"+combatBgName, typeof(Texture2D));

		// All six element effect flags start false in every combat.
		GlobatData.gv().bElementEffectAdd_Red = false;
		GlobatData.gv().bElementEffectAdd_Green = false;
		GlobatData.gv().bElementEffectAdd_Purple = false;
		GlobatData.gv().bElementEffectAdd_White = false;
		GlobatData.gv().bElementEffectAdd_Yellow = false;
		GlobatData.gv().bElementEffectAdd_Blue = false;
	}

	// Use this for initialization
	void Start () {
		// Cached for later use by other methods of this class.
		gRoot = GameObject.Find("UI Root");

		// Runs before the mine branch returns, so the QTE UI is initialised for both mine and
		// normal combats.
		sigilSetBtn.initQteUI();

		// At most one hint shows per combat: the skill long-press hint until its guide bit is set,
		// then the monster hint. Guide combats show neither.
		if(!GlobatData.gv().isGuideCombat){
			//スキルを長押しすると、そのスキルのタイプが確認出来ます。
			if(!GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_PRESS_SKILL_HINT)){
				longpressSkillHint.SetActive(true);
				//敵のモンスタータイプをタップすると、そのタイプの長所短所がわかります。
			} else if(!GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_PRESS_MONSTER_SKILL_HINT)){
				tapMonsterSkillHint.SetActive(true);
			}
		}
		// Mine combat hides skill buttons, monster info, the ability blocks and the return button,
		// then reuses the enemy HP bar and label as the mine's countdown display.
		if(GlobatData.gv().isMineCombat){
			foreach(GameObject sbtn in skillButtons){
				sbtn.SetActive(false);
			}

			// Reads the last element of symbols, so the list must not be empty.
			lastSymbolPos = symbols[symbols.Count - 1].transform.localPosition;
			monsterName.gameObject.SetActive(false);
			monsterType.gameObject.SetActive(false);
			monsterCrystalSprite.gameObject.SetActive(false);
			ability_enemy_block.transform.parent.parent.gameObject.SetActive(false);
			ability_player_block.transform.parent.parent.parent.gameObject.SetActive(false);

			returnBtn.transform.parent.gameObject.SetActive(false);

			GameObject tRoot = GameObject.Find("UI Root");
			string cPath = "Prefabs/Panel_CrystalMine";
			GameObject cObject = (GameObject)Resources.Load(cPath);
			// The mine panel is created as a child of the UI Root.
			gMineObject = NGUITools.AddChild(tRoot, cObject);
			gMineObject.GetComponent<combatScreen_crystalMine>().countDownBar = enemyHPBar;
			gMineObject.GetComponent<combatScreen_crystalMine>().countDownLabel = enemyHPLabel;

			// The second setupParameter argument depends on the mine kind and level: shard gives 3
			// at LV2, 2 at LV3 and 4 otherwise; normal gives 2, 1 and 3. At the same level, a
			// shard mine always gets one more than a normal mine.
			if(GlobatData.gv().checkMineIsShard()){
				if(GlobatData.gv().gMineLV == combatScreen_crystalMine.mineLV.MINE_LV2){
					gMineObject.GetComponent<combatScreen_crystalMine>().setupParameter(1.0f, 3);
				} else if(GlobatData.gv().gMineLV == combatScreen_crystalMine.mineLV.MINE_LV3){
					gMineObject.GetComponent<combatScreen_crystalMine>().setupParameter(1.0f, 2);
				} else{
					gMineObject.GetComponent<combatScreen_crystalMine>().setupParameter(1.0f, 4);
				}
			} else{
				//通常の鉱脈
				if(GlobatData.gv().gMineLV == combatScreen_crystalMine.mineLV.MINE_LV2){
					gMineObject.GetComponent<combatScreen_crystalMine>().setupParameter(1.0f, 2);
				} else if(GlobatData.gv().gMineLV == combatScreen_crystalMine.mineLV.MINE_LV3){
					gMineObject.GetComponent<combatScreen_crystalMine>().setupParameter(1.0f, 1);
				} else{
					gMineObject.GetComponent<combatScreen_crystalMine>().setupParameter(1.0f, 3);
				}
			}

			// Normal mines map their type to a crystal sprite index from 1 to 6 and a matching
			// particle material; an unknown type falls back to red, index 1.
			if(!GlobatData.gv().checkMineIsShard()){
				//通常の場合これを使う。
				string mat;
				int index = 1;
				switch(GlobatData.gv().gMineType){
				case combatScreen_crystalMine.mineType.MINE_CRYSTAL_RED:
					index = 1;
					mat = "Particle/Material/Crystal_Red";
					break;
				case combatScreen_crystalMine.mineType.MINE_CRYSTAL_GREEN:
					index = 2;
					mat = "Particle/Material/Crystal_Green";
					break;
				case combatScreen_crystalMine.mineType.MINE_CRYSTAL_PURPLE:
					index = 3;
					mat = "Particle/Material/Crystal_Purple";
					break;
				case combatScreen_crystalMine.mineType.MINE_CRYSTAL_WHITE:
					index = 4;
					mat = "Particle/Material/Crystal_White";
					break;
				case combatScreen_crystalMine.mineType.MINE_CRYSTAL_YELLOW:
					index = 5;
					mat = "Particle/Material/Crystal_Yellow";
					break;
				case combatScreen_crystalMine.mineType.MINE_CRYSTAL_BLUE:
					index = 6;
					mat = "Particle/Material/Crystal_Blue";
					break;
				default: //NG
					index = 1;
					mat = "Particle/Material/Crystal_Red";
					break;
				}
				lootCrystal.setCrystalSprite(index);
				Material pMat = (Material)Resources.Load(mat);
				particleCrystal.renderer.material = pMat;
			}
			// Returning here skips the rest of Start, so in mine combat enemy, player, the buffer
			// lists and the repeating buffer check are never set up. Update and FixedUpdate also
			// return early in mine combat, so they never touch those fields.
			return;
		}
		// This is the rest position that the camera shake and the dodge zoom return to.
		originPosition = transform.position;
		criticalCountDownIcon = criticalIcon.transform.FindChild("Sprite_CriticalCountDown").GetComponent<UISprite>();

		// enemy refers to the same object as the global combatEnemy, so replacing its buf and
		// debuf lists below also empties them on the global enemy.
		enemy = GlobatData.gv().combatEnemy;
		player = new Player();

		// Player.
		player.buf = new List<Buffer>();
		player.debuf = new List<Buffer>();

		// These fields alias the same list objects, so additions made through either name are seen
		// by both.
		playerBuffer = player.buf;
		playerDeBuffer = player.debuf;

		// Enemy.
		enemy.buf = new List<Buffer>();
		enemy.debuf = new List<Buffer>();

		enemyBuffer = enemy.buf;
		enemyDeBuffer = enemy.debuf;
		
		monsterName.setTextContent(enemy.name);
		// Special monsters get a dark red name.
		if(enemy.spType != Monster.SpecialMonster.MON_SP_NONE){
			// SP。
			monsterName.GetComponent<UILabel>().color = new Color32(110, 0, 0, 255);
		}
		// The rank is cast to an index, so rankLabelArray needs one entry for each rank value.
		rankLabelArray[(int)enemy.rank].SetActive(true);
		monsterType.setTextContent(Monster.getMonsterTypeString(enemy.Type));
		monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(enemy.crystalType);
		
		// The order matters: both info displays are filled before addStillBuffer adds the
		// carried-over buffer.
		setEnemyInfo();
		setPlayerInfo();
		addStillBuffer();

		// Test-only: each side gets the same three buffs and three debuffs, with the same
		// arguments.
		if(GlobatData.gv().TEST_FLAG_COMBAT_BUF_DEBUF){
			// For Test.
			addBufferToTarget(player, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE, 1, false);
			addBufferToTarget(player, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD, 1, false);
			addBufferToTarget(player, Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD, 1, false);
			addBufferToTarget(player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW, 1, false);
			addBufferToTarget(player, Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY, 1, false);
			addBufferToTarget(player, Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN, 1, false);
			
			// For Test.
			addBufferToTarget(enemy, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE, 1, false);
			addBufferToTarget(enemy, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD, 1, false);
			addBufferToTarget(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD, 1, false);
			addBufferToTarget(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW, 1, false);
			addBufferToTarget(enemy, Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY, 1, false);
			addBufferToTarget(enemy, Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN, 1, false);
		}
		
		// Read on the normal path as well, because the mine path returned before reaching this
		// point.
		lastSymbolPos = symbols[symbols.Count - 1].transform.localPosition;
		monsterAnimateEffect = monsterImage.transform.gameObject.GetComponent<Animator>();
		monsterAnimateEffect.StopPlayback();
		// The animator's normal speed is saved so it can be restored after it is changed. Right
		// after this, check_DUR_Buffer starts repeating every second, first run one second in.
		monsterAnimateEffectNormalSpeed = monsterAnimateEffect.speed;
		
		//check UI status per second.
		InvokeRepeating("check_DUR_Buffer", 1.0f, 1.0f);

		// ルーンエクスプローラートンファ or ドラミ or ミックル or アイカのどれかが出現した場合はメッセージを表示。
		if(enemy.ID == Monster.MonsterList.MON271_GADRA
		   || enemy.ID == Monster.MonsterList.MON272_PAZZ
		   || enemy.ID == Monster.MonsterList.MON273_WARRE
		   || enemy.ID == Monster.MonsterList.MON274_SHAR)
		{
			// Shown only for the four listed monsters.
			displayRuneExploreAdventurerMessage();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// While paused, the shake keeps running only under pauseFlag_unlimitedSkill. Intensity
		// drops by shake_decay each frame: with 0.25 and 0.1 the camera shakes at 0.25, 0.15 and
		// 0.05, then snaps back to rest.
		if(gameIsPause()){
			if(pauseFlag_unlimitedSkill){
				if (shake_intensity > 0){
					transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
					shake_intensity -= shake_decay;
				}else{
					transform.position = originPosition;		
				}
			}
			return;
		}
		// Mine combat never runs the HP bar or camera code, since the combat fields were never set
		// up.
		if(GlobatData.gv().isMineCombat){
			return;
		}

		updateHPBar();
		// The shake only snaps the camera back when no dodge zoom is running, so the two effects
		// do not fight over the position.
		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			shake_intensity -= shake_decay;
		}else if(!dodgeCameraStart){
			transform.position = originPosition;		
		}
		
		// Dodge zoom: the background scale grows 0.01 per frame until x reaches 1.10, about ten
		// frames from 1.0, then shrinks 0.01 per frame until x is at most 1.0. There it is set to
		// (1,1,1) and both flags are cleared.
		if(dodgeCameraStart){
			if(dodgeCameraRecovery){
				backGroundImage.transform.localScale = new Vector3(backGroundImage.transform.localScale.x - 0.01f,
				                                                   backGroundImage.transform.localScale.y - 0.01f,
				                                                   backGroundImage.transform.localScale.z);
				if(backGroundImage.transform.localScale.x <= 1.0f){
					backGroundImage.transform.localScale = new Vector3(1.0f,
					                                                   1.0f,
					                                                   1.0f);
					dodgeCameraRecovery = false;
					dodgeCameraStart = false;
				}
			}else{
				// The dodge sound plays once, because resetting the sound to no_sound stops it
				// from matching on later frames.
				if(hit_miss_snd_enemy == audio_manager.SoundList.combat_dodge){
					audio_manager.playUISoundClip(hit_miss_snd_enemy);
					hit_miss_snd_enemy = audio_manager.SoundList.no_sound;
				}
				backGroundImage.transform.localScale = new Vector3(backGroundImage.transform.localScale.x + 0.01f,
				                                                   backGroundImage.transform.localScale.y + 0.01f,
				                                                   backGroundImage.transform.localScale.z);
				if(backGroundImage.transform.localScale.x >= 1.10){
					dodgeCameraRecovery = true;
				}
			}
		}
	}

	/// <summary>
	/// Early returns come in order: pause, mine combat, finished combat and arena title each stop
	/// all timed work below.
	/// </summary>
	void FixedUpdate(){
		if(gameIsPause()){
			return;
		}
		if(GlobatData.gv().isMineCombat){
			return;
		}
		if(combatFinish){
			return;
		}
		if(waitArenaTitle){
			//TitleDisplay中なので何もしない。
			return;
		}
		// The monster acts once the timer reaches the smaller of enemy.speed and 2 seconds. For
		// example, speed 1.5 acts every 1.5 s, while speed 3 is capped at 2 s. When
		// sflg_Dig_Success is set, the timer still resets but no action or skill count happens.
		if(!pauseMonsterActionbyBlock){
			monsterMoveSpeed += Time.deltaTime;
			float timel = 2f; //max
			if(enemy.speed <= 2f){
				timel = enemy.speed;
			}
			if(monsterMoveSpeed >= timel){
				if(!sflg_Dig_Success){
					monsterAction();
					skillCount();
				}
				monsterMoveSpeed = 0.0f;
			}
		}

		// Skill cooldowns tick every 0.5 s, independent of the monster's pace.
		skillCountdownCount += Time.deltaTime;
		if(skillCountdownCount >= 0.5f){
			skillCountdownCount = 0.0f;
			skillCooldown();
		}

		// The icon fill shows the remaining fraction: with a total of 4 and 1 left it is 0.25.
		// Once the time reaches zero or below, criticalCountDown runs once, because the guard
		// above then fails.
		if(currentCriticalCount > 0f){
			currentCriticalCount -= Time.deltaTime;
			criticalCountDownIcon.fillAmount = Mathf.Lerp(0f, 1f, currentCriticalCount / totalCriticalCount);
			if(currentCriticalCount <= 0f){
				criticalCountDown();
			}
		}

		// Runs once the interval passes strictly more than one second.
		specialRuneEffectCheckInterval += Time.deltaTime;
		if(specialRuneEffectCheckInterval > 1f){
			specialRuneEffectCheckInterval = 0f;
			specialRuneEffectChk();
		}
	}
	
	/// <summary>
	/// Builds a seed string by appending 999 values from GlobatData.rndValue(1, 6), then shows the
	/// skill buttons and the QTE symbols built from that seed.
	/// </summary>
	public void startMine(){
		string sym_seed = string.Empty;
		for (uint i = 999; i > 0; i--) {
			uint get = (uint)GlobatData.rndValue(1, 6);
			sym_seed += get.ToString();
		}
		displaySkillBtn();
		displayQteSymbols(sym_seed);
	}

	/// <summary>
	/// Only shows the skill buttons again; the QTE symbols from startMine are not touched here.
	/// </summary>
	public void endMine(){
		displaySkillBtn();
	}
}
