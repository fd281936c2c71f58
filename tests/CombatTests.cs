using UnityEngine;
using Xunit;

/// The combat screen: skills cast through their QTE symbols, the monster's turns and the block,
/// buffers, the win and the lose paths, the tutorial fight.
public class CombatTests : GameTest
{
	const Rune.RuneGameList Dagger = Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER;
	const Rune.RuneGameList Aim = Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM;
	const Monster.MonsterList Rat = Monster.MonsterList.MON001_RAT;

	/// A new player (the dagger in slot 6) meets a monster on the first stage, as the exploration
	/// hands the encounter on. The player never dodges nor hits critically, and the monster never
	/// dodges, blocks nor hits critically, so every hit is the rune's own value.
	static Monster Meet(Monster.MonsterList id)
	{
		GlobatData.setBounsAbility(GlobatData.characterAbility.CH_ABILITY_DODGE, -100);
		GlobatData.setBounsAbility(GlobatData.characterAbility.CH_ABILITY_CRITICAL, -100);
		Monster monster = Monster.getMonsterByID(id, true);
		monster.dodge = monster.blocking = monster.critical = 0;
		GlobatData.gv().selectedStage = DungeonList.dungeonID.STAGE_ID_D1S1;
		GlobatData.gv().combatEnemy = monster;
		GlobatData.gv().adventure_HP = GlobatData.playerHP();
		return monster;
	}

	static float PlayerHP { get { return Object.FindObjectOfType<sceneCtl_combat>().player.hp; } }

	[Fact]
	public void CastSkillLowersTheMonsterHPByItsRuneValues()
	{
		NewPlayer();
		// Level 5 and half of the white crystal: against a purple monster the dagger hits for its
		// level-5 power, raised by half.
		GlobatData.setRuneLv(Dagger, 5);
		GlobatData.setRuneCrystalPercentage(Dagger, GlobatData.crystalType.CRYSTAL_WHITE, 50);
		Monster monster = Meet(Monster.MonsterList.MON057_GIANT_BAT);
		Assert.Equal(GlobatData.crystalType.CRYSTAL_PURPLE, monster.crystalType);
		Run("load CombatScreen", "wait 0.5");
		int hp = (int)monster.maxHp;
		int hit = (int)(Rune.getPlayerRune(Dagger).power * 1.5f);
		Assert.Equal(27, hit);

		Cast(6);
		Run("wait 2");
		Assert.Equal(hp - hit, monster.hp);
		Assert.Equal((hp - hit) + "/" + hp, Label("enemyHPLabel"));
		// The skill cools down before it can be cast again.
		Run("click skillBtn6");
		Assert.Null(GameObject.Find("Panel_Symbol/symbol1"));
		Run("wait 4");
		Cast(6);
		Run("wait 2");
		Assert.Equal(hp - 2 * hit, monster.hp);
	}

	[Fact]
	public void MonsterAttackHitsAndABlockStopsIt()
	{
		NewPlayer();
		GlobatData.setBounsAbility(GlobatData.characterAbility.CH_ABILITY_BLOCK, 100);
		Meet(Rat);
		Run("load CombatScreen", "wait 0.1");
		float full = PlayerHP, bite = Rune.getEnhancedRune(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1).power;
		// Each attack drops a shield to tap; left alone, it goes and the bite lands.
		for (int i = 0; i < 100 && GameObject.Find("ShieldImage") == null; i++) Run("wait 0.1");
		Assert.NotNull(GameObject.Find("ShieldImage"));
		Run("wait 2");
		Assert.Equal(full - bite, PlayerHP);
		Assert.Equal((full - bite) + "/" + full, Label("playerHPLabel"));
		// Tapped in time, it stops the next bite.
		for (int i = 0; i < 100 && GameObject.Find("ShieldImage") == null; i++) Run("wait 0.1");
		Run("wait 0.2", "click ShieldImage", "wait 2");
		Assert.Equal(full - bite, PlayerHP);
	}

	[Fact]
	public void BufferAddsItsValueAndEndsAfterItsTime()
	{
		NewPlayer();
		GlobatData.giveRune(Aim);
		GlobatData.setPlayerSkill(1, Aim);
		Meet(Rat);
		Run("load CombatScreen", "wait 0.5");
		sceneCtl_combat combat = Object.FindObjectOfType<sceneCtl_combat>();
		float hitRate = combat.player.hitRate;
		Rune aim = Rune.getPlayerRune(Aim);

		Cast(1);
		Run("wait 1");
		Assert.True(Buffer.checkHasBuffer(combat.player, Aim));
		Assert.Equal(hitRate + aim.probability, combat.player.hitRate);
		Assert.Equal((aim.time - 1).ToString(), Label("playerBuffer1/Label_countDown"));
		Run("wait " + aim.time);
		Assert.False(Buffer.checkHasBuffer(combat.player, Aim));
		Assert.Equal(hitRate, combat.player.hitRate);
		Assert.Null(GameObject.Find("playerBuffer1"));
	}

	[Fact]
	public void PauseHoldsTheFightAndAGodGiftIsUsedUp()
	{
		NewPlayer();
		GlobatData.setPlayerGodGift(1, GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
		Meet(Rat);
		Run("load CombatScreen", "wait 0.5", "click btn_Pause", "wait 10");
		Assert.Equal(GlobatData.playerHP(), PlayerHP);
		Run("click btn_Pause", "wait 0.5");
		// The red slot's gift: its rune's buffer on the player, the slot emptied; its first use
		// shows its description (and pauses) until closed.
		Run("click godGiftBtn1", "wait 0.5");
		sceneCtl_combat combat = Object.FindObjectOfType<sceneCtl_combat>();
		Rune.RuneGameList gift = GodGift.getGodGiftRuneID(GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC, GlobatData.crystalType.CRYSTAL_RED);
		Assert.True(Buffer.checkHasBuffer(combat.player, gift));
		Assert.Equal(GodGift.GodGiftList.GOD_GIFT_NONE, GlobatData.getPlayerGodGift(1));
		Assert.True(combat.gameIsPause());
		Run("click Sprite_Close", "wait 0.5");
		Assert.False(combat.gameIsPause());
	}

	[Fact]
	public void WinCountsTheKillAddsTheLootAndGoesBackToTheAdventure()
	{
		NewPlayer();
		GlobatData.setRuneLv(Dagger, 5);
		Monster rat = Meet(Rat);
		uint gold = rat.gold;
		Run("load CombatScreen", "wait 0.5");
		Cast(6);
		Run("wait 3");
		Assert.True(Object.FindObjectOfType<sceneCtl_combat>().combatFinish);
		Assert.Equal(1u, GlobatData.getMonsterKillNumber(Rat));
		// The leaderboard counts a kill as the monster's level, once.
		Assert.Equal((uint)rat.level, GlobatData.getTotalMonsterKillNumber());
		Assert.Equal(gold, GlobatData.gv().adventure_Gold);
		Run("wait 8");
		Assert.Equal("Adventure", Scene);
	}

	[Fact]
	public void ABossWithTwoRunesDropsOnlyItsSecondOnceTheFirstIsOwned()
	{
		NewPlayer();
		GlobatData.giveRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL);
		int drops = 0;
		for (int i = 0; i < 2000; i++)
		{
			var loot = Monster.getMonsterLoot(Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR, false);
			Assert.All(loot, r => Assert.Equal(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ARROW, r));
			drops += loot.Count;
		}
		Assert.True(drops > 0);
	}

	[Fact]
	public void ARankedOrTowerSpecialMonsterStartsItsFightWithTheBreathGlowing()
	{
		NewPlayer();
		foreach (System.Action<Monster> special in new System.Action<Monster>[] {
			m => Monster.setMonsterRankByMission(m, Monster.MonsterRank.MON_RANK_LEADER),
			m => Monster.setMonsterSPType(m, Monster.SpecialMonster.MON_SP_ENDLESS_TOWER) })
		{
			Monster monster = Meet(Rat);
			special(monster);
			Run("load CombatScreen", "wait 0.5");
			int hp = (int)monster.maxHp;
			Assert.Equal(hp + "/" + hp, Label("enemyHPLabel"));
			Assert.Equal(PlayerHP + "/" + PlayerHP, Label("playerHPLabel"));
			Assert.True(GameObject.Find("monsterBreathImage").GetComponent<TweenColor>().enabled);
		}
	}

	[Fact]
	public void LoseWithoutAGemShowsTheGemOfferAndDontContinueLeaves()
	{
		NewPlayer();
		Meet(Rat);
		Run("load CombatScreen", "wait 40");
		Assert.Equal(0, PlayerHP);
		Assert.NotNull(GameObject.Find("Panel_Lose"));
		Run("click btn_Continue", "wait 1");
		Assert.Equal("IAP_Message_ExchangeDiamon", Label("Panel_AskIAP(Clone)/messageLabel"));
		Assert.Equal("CombatScreen", Scene);
		Run("click btn_DontContinue", "wait 2");
		Assert.Equal("StageSelect", Scene);
	}

	[Fact]
	public void LoseWithAGemContinuesAtFullHPAgainstTheSameMonster()
	{
		NewPlayer();
		GlobatData.setRuneLv(Dagger, 5);
		GlobatData.addGem(1);
		Monster monster = Meet(Monster.MonsterList.MON057_GIANT_BAT);
		Run("load CombatScreen", "wait 0.5");
		Cast(6);
		Run("wait 40");
		float left = monster.hp;
		Assert.Equal(0, PlayerHP);
		Run("click btn_Continue", "wait 8");
		Assert.Equal(0u, GlobatData.getGem());
		// The fight comes back paused under the raise message.
		Run("click btn_Next", "click btn_Close", "wait 0.5");
		Assert.Equal(GlobatData.playerHP(), PlayerHP);
		Assert.Equal(left, Object.FindObjectOfType<sceneCtl_combat>().enemy.hp);
		Assert.False(Object.FindObjectOfType<sceneCtl_combat>().combatFinish);
	}

	[Fact]
	public void TutorialFightRunsToItsResult()
	{
		Launch();
		Run(ToGuide);
		Run("call sceneCtl_gameGuide startGide", "wait 3");
		Run("wait 8");
		Assert.Equal("CombatScreen", Scene);
		// After the first bite the guide stops the fight and explains; closing it frees the punch.
		Assert.Equal("GAME_GUIDE_MSG004", Label("label_guideMessage"));
		Run("click btn_msg_nextPage", "click btn_msg_close", "click skillBtn6");
		// The guide's first punch always asks for the same two symbols.
		Assert.Equal("qteSymbol2", GameObject.Find("Panel_Symbol/symbol1").GetComponent<UISprite>().spriteName);
		Run("click qteBtn2", "click qteBtn5", "wait 3");
		Assert.Equal(1u, GlobatData.getMonsterKillNumber(Monster.MonsterList.MON999_WEAK_RAT));
		Run("wait 8");
		Assert.Equal("CombatResult", Scene);
	}

	[Fact]
	public void ArenaFightWaitsForItsTitleAndALossGoesToTheRanks()
	{
		NewPlayer();
		GlobatData.setGold(800);
		Run("load StageSelect", "wait 2", "call GlobatData setAdditiveLevel 0 0.5 1 SubScene_Arena", "wait 2",
			"call sceneCtl_Arena displayDeathMatchArena", "call sceneCtl_Arena startArenaBattle", "wait 3");
		Assert.Equal("CombatScreen", Scene);
		Assert.Equal("Arena_Message_StartCombat", Label("label_combatStartMessage"));
		// Under the title nothing can be cast and the monster waits; when it fades the fight starts.
		Run("click skillBtn6");
		Assert.Null(GameObject.Find("Panel_Symbol/symbol1"));
		Assert.Equal(GlobatData.playerRealHP(), PlayerHP);
		Run("wait 2.5", "click skillBtn6");
		Assert.NotNull(GameObject.Find("Panel_Symbol/symbol1"));
		Run("wait 60");
		Assert.Equal("SubScene_ArenaRank", Scene);
	}
}
