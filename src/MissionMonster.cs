/*
 * Holds one monster identifier and rank pair, both assigned by its constructor.
 */
using UnityEngine;
public class MissionMonster
{

	public Monster.MonsterList monsterID;
	public Monster.MonsterRank monsterRank;
	public MissionMonster (Monster.MonsterList ID , Monster.MonsterRank rank)
	{
		this.monsterID = ID;
		this.monsterRank = rank;
	}
}
