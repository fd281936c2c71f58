/*
 * Part of the dungeon explore scene controller that drives the demon run and picks a special
 * challenge. startDemonRun sets the run flag and hides the compass holder and floating cursor.
 * demonRunMoveForward sets the step value to 40 and demonRunStop sets it to 0. setSpecialChallenge
 * hands one of several fixed monster and rune setups to GlobatData.
 */
using UnityEngine;

public partial class sceneCtl_dungeonExplore : MonoBehaviour {
	/// <summary>
	/// Event kinds are numbered from 1, so E_event is 2.
	/// </summary>
	public enum eventType
	{
		E_combat = 1,
		E_event,
	}
	public void startDemonRun(){
		fDemonRunStart = true;
		// The compass's parent object is hidden, which takes the whole holder off screen, not just
		// the rotating part.
		compassRotate.transform.parent.gameObject.SetActive (false);
		floatingCursor.gameObject.SetActive (false);
	}
	public void demonRunStop()
	{	
		nDemonRunStep = 0;
	}
	public void demonRunMoveForward()
	{
		nDemonRunStep = 40;

		//////////////////////////////////provide a chest to player////////////////////////////
		if (GlobatData.rndValue (1, 4) == 4) {
			addMapChest ((float)currentPercent, 0.0f);
		}
	}
	private void setSpecialChallenge()
	{
		// The drawn code selects one preset, and any value outside 1 to 6 falls to the default
		// setup.
		int specialChallengeCode = GlobatData.rndValue (1, 6);
		switch (specialChallengeCode) 
		{
		// Every preset passes a main monster, the same second monster, a number, six rune slots
		// and six numbers in the same order, with RUNE_GEM_NONE filling unused rune slots.
		case 1:
			GlobatData.setChallengeData (Monster.MonsterList.MON086_DIRE_BEAR, Monster.MonsterList.MON999_TEST_MON ,15, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BARKSKIN, Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_CHARGE, 	   
				Rune.RuneGameList.RUNE_BUFFER_OTH_FOCUS, Rune.RuneGameList.RUNE_ATTACK_DMG_VOID_BLAST, Rune.RuneGameList.RUNE_ATTACK_DMG_UNDEAD_SLASH, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_WHIRLWIND, 
				3, 10, 10, 1, 1, 1);						
			break;
		case 2:
			GlobatData.setChallengeData (Monster.MonsterList.MON073_GNOLL, Monster.MonsterList.MON999_TEST_MON, 6, Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG, Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP, Rune.RuneGameList.RUNE_HEAL_HEL_UNSTABLE_POTION, 
				Rune.RuneGameList.RUNE_GEM_NONE, Rune.RuneGameList.RUNE_GEM_NONE, Rune.RuneGameList.RUNE_GEM_NONE, 5, 5, 20, 1, 1, 1);
			break;
		case 3:
			GlobatData.setChallengeData (Monster.MonsterList.MON052_TROLL, Monster.MonsterList.MON999_TEST_MON, 13, Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POISON_DAGGER, Rune.RuneGameList.RUNE_BUFFER_OTH_POISONOUS_GLANDS_PLAYER, 
				Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DETERIORATION, Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY, 1, 10, 1, 5, 5, 5);
			break;
		case 4:
			GlobatData.setChallengeData (Monster.MonsterList.MON077_ADVENTURER_HUMAN, Monster.MonsterList.MON999_TEST_MON, 8, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE, Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED, 
				Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD, Rune.RuneGameList.RUNE_GEM_NONE, 12, 11, 8, 5, 2, 1);
			break;
		case 5:
			GlobatData.setChallengeData (Monster.MonsterList.MON097_TREEFOLK, Monster.MonsterList.MON999_TEST_MON, 25, Rune.RuneGameList.RUNE_ATTACK_DMG_CLASH, Rune.RuneGameList.RUNE_HEAL_HEL_HERB, Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_POTION, 
				Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL, Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD, Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW, 20, 20, 20, 20, 20, 20);
			break;
		case 6:
			GlobatData.setChallengeData (Monster.MonsterList.MON042_OGRE, Monster.MonsterList.MON999_TEST_MON, 3, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_LONG_SWORD, Rune.RuneGameList.RUNE_BUFFER_DIR_BATTLE_CRY, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DELAYED_PAIN, 
				Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE, Rune.RuneGameList.RUNE_HEAL_HEL_HERB, Rune.RuneGameList.RUNE_BUFFER_RUNE_DOMINANCE, 2, 5, 20, 20, 5, 5);
			break;
		// The default is a rat with a single dagger rune and all six trailing numbers set to 1.
		default:
			GlobatData.setChallengeData (Monster.MonsterList.MON001_RAT, Monster.MonsterList.MON999_TEST_MON, 1, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, Rune.RuneGameList.RUNE_GEM_NONE, Rune.RuneGameList.RUNE_GEM_NONE, 
				Rune.RuneGameList.RUNE_GEM_NONE, Rune.RuneGameList.RUNE_GEM_NONE, Rune.RuneGameList.RUNE_GEM_NONE, 1, 1, 1, 1, 1, 1);
			break;
		}
	}
}
