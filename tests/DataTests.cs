using System;
using Xunit;

/// The rune and monster tables (src/Resources/RuneTable.txt, MonsterTable.txt) read through
/// Rune.getRuneByID and Monster.getMonsterByID.
public class DataTests : GameTest
{
	[Fact]
	public void EveryRuneAndMonsterTheGameNamesBuilds()
	{
		Launch();
		foreach (Rune.RuneGameList id in Enum.GetValues(typeof(Rune.RuneGameList)))
		{
			// Group markers, none-like members and the combat events belong to no rune group.
			if (Rune.getRuneType(id) == Rune.RuneGameList.RUNE_GEM_NONE) continue;
			Assert.Equal(id.ToString(), Rune.getRuneByID(id, 1).keyName);
		}
		foreach (Monster.MonsterList id in Enum.GetValues(typeof(Monster.MonsterList)))
		{
			// The list markers, and the five monsters that no code names, are never created.
			if (id.ToString().StartsWith("MONSTER_")) continue;
			if (id >= Monster.MonsterList.MON256_ECCENTRIC_WYRM && id <= Monster.MonsterList.MON260_HATRED_DEVIL) continue;
			Assert.Equal(id, Monster.getMonsterByID(id, false).ID);
			Assert.Equal(id, Monster.getMonsterByID(id, true).ID);
		}
	}

	[Fact]
	public void AnIdWithNoRowIsAnErrorThatNamesIt()
	{
		Launch();
		Assert.Contains("MONSTER_COLLECT_END", Assert.Throws<ArgumentException>(() => Monster.getMonsterByID(Monster.MonsterList.MONSTER_COLLECT_END)).Message);
		Assert.Contains("RUNE_GROUP_4_BUFFER", Assert.Throws<ArgumentException>(() => Rune.getBaseRune(Rune.RuneGameList.RUNE_GROUP_4_BUFFER)).Message);
	}

	[Fact]
	public void PlayerRuneHasThePowerAndCostOfItsSavedLevel()
	{
		Launch();
		Rune.RuneGameList dagger = Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER;
		GlobatData.giveRune(dagger);
		Rune rune = Rune.getPlayerRune(dagger);
		// Row: power 10, EnhancePower 2, EnhanceBaseCost 50; the enhance cost is base x (LV + 1).
		Assert.Equal(1u, rune.LV);
		Assert.Equal(10f, rune.power);
		Assert.Equal(100u, rune.getEnhanceCost());

		GlobatData.setRuneLv(dagger, 5);
		rune = Rune.getPlayerRune(dagger);
		Assert.Equal(5u, rune.LV);
		Assert.Equal(18f, rune.power);
		Assert.Equal(300u, rune.getEnhanceCost());
	}

	[Fact]
	public void EffectValueTextNamesTheFieldTheRuneEnhances()
	{
		Launch();
		Rune rune = Rune.getBaseRune(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM);
		rune.EnhancePower = 0f;
		rune.EnhanceProbability = 1f;
		Assert.Equal(Localization.Get("AbilityEffectValue_ProbabilityIncrease").Replace("{value}", "5"), Rune.getAbilityEffectValue(rune, 5f));
		rune.EnhanceProbability = 0f;
		rune.EnhanceTime = 1f;
		Assert.Equal(Localization.Get("AbilityEffectValue_TimeIncrease").Replace("{value}", "5"), Rune.getAbilityEffectValue(rune, 5f));
	}

	[Fact]
	public void FirstStageMonsterHasItsRowAndTheLootDefaults()
	{
		Launch();
		DungeonList stage = DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D1S1);
		Monster rat = Monster.getMonsterByID(stage.enemyList[0].monster, false);
		// Row: MON001_RAT@1@12@11@5@11@5@1@0@0@0@0@90@MONSTER_TYPE_BEAST@CRYSTAL_RED@...
		Assert.Equal("MON001_RAT", rat.keyname);
		Assert.Equal(1f, rat.level);
		Assert.Equal(12f, rat.maxHp);
		Assert.Equal(11f, rat.hitRate);
		Assert.Equal(5f, rat.critical);
		Assert.Equal(11f, rat.dodge);
		Assert.Equal(5f, rat.blocking);
		Assert.Equal(1f, rat.speed);
		Assert.Equal(90, rat.IQ);
		Assert.Equal(Monster.MonsterType.MONSTER_TYPE_BEAST, rat.Type);
		Assert.Equal(GlobatData.crystalType.CRYSTAL_RED, rat.crystalType);
		// The row leaves the loot at 0: a level 1 monster then drops one shard, one crystal and
		// the level 1 gold of 40, give or take a tenth.
		Assert.Equal(1u, rat.shard);
		Assert.Equal(1u, rat.crystal);
		Assert.InRange(rat.gold, 36u, 44u);
	}

	[Fact]
	public void FlagGivesTheFightRankFromTheKillCount()
	{
		Launch();
		Monster.MonsterList marauder = Monster.MonsterList.MON999_GOBLIN_MARAUDER;
		GlobatData.giveMonsterCollect(marauder);
		for (int i = 0; i < 6; i++) GlobatData.addMonsterKillNumber(marauder);
		// Six kills make the marauder an overlord (+15 levels) when it is met in a fight.
		Monster plain = Monster.getMonsterByID(marauder, false);
		Monster met = Monster.getMonsterByID(marauder, true);
		Assert.Equal(Monster.MonsterRank.MON_RANK_NORMAL, plain.rank);
		Assert.Equal(Monster.MonsterRank.MON_RANK_OVERLORD, met.rank);
		Assert.Equal(plain.level + 15, met.level);
	}
}
