/*
 * Picks which runes a store offers and sorts them into four shared category lists held by
 * GlobatData.gv(). initRuneTypeArray either gathers every level tier the player has reached
 * through getStoreByLV, or rolls one rune from each of a black market set's four arrays. It then
 * clears the attack, recovery, buffer and debuffer lists and refills them, skipping runes whose
 * gem the player already has. getRuneTypeArray hands out those same lists by rune group, so it
 * reflects only the most recent initRuneTypeArray call.
 */
using UnityEngine;

using System.Collections.Generic;
public class StoreList

{
 /// <summary>
 /// Store001 and any value not listed select the level-based store; each BlackMarket0N selects the
 /// Nth black market set of four arrays.
 /// </summary>
 public enum StoreListEnum
{
		Store001,
		Store_BlackMarket01,
		Store_BlackMarket02,
		Store_BlackMarket03,
}

	/// <summary>
	/// Holds no state; every field and method is static.
	/// </summary>
	public StoreList()
{
	
}
		
	/// <summary>
	/// Offered at every player level; each later Store_LVn array joins the level store once the
	/// player level reaches n, so tiers accumulate.
	/// </summary>
	public static Rune.RuneGameList[] Store_LV0 = {

		Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MINOR,//低級驅解咒
		Rune.RuneGameList.RUNE_HEAL_HEL_HERB,//草藥
		Rune.RuneGameList.RUNE_BUFFER_DIR_SK_HIDE,//隱
		Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE,//集中
		Rune.RuneGameList.RUNE_DEBUFFER_DCN_WEAK,//削弱
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION//欺瞞
		

	};//end Store_LV0
	
	public static Rune.RuneGameList[] Store_LV5  = {

		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_KNIFE,//短刀
		Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FIRE_SPEAR,//火之矛
		Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER,//初級驅解咒
		Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_LESSER,//初級治療咒

		Rune.RuneGameList.RUNE_BUFFER_DCN_AM_LEATHER_ARMOR,//皮甲術
		Rune.RuneGameList.RUNE_BUFFER_DIR_SK_DEFEND//防禦

	};//end Store_LV5




	public static Rune.RuneGameList[] Store_LV10  = {

		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_RAPIER,//刺劍
		Rune.RuneGameList.RUNE_ATTACK_EFT_SK_SHIELD_BREAK,//破盾	
		Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_SPELLFIELD//魔屏

	};//end Store_LV10






	public static Rune.RuneGameList[] Store_LV15  = {

		Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ICE_LANCE,//冰之矛
		Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL,//火球術
		Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MEDIUM,//中級驅解咒
		Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM,//中級治療咒
		Rune.RuneGameList.RUNE_BUFFER_DCN_AM_CHAIN_ARMOR,//鎖甲術
		Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS//祝福

	};//end Store_LV15




	public static Rune.RuneGameList[] Store_LV20  = {
			Rune.RuneGameList.RUNE_ATTACK_DMG_WP_IRON_SWORD,         //梅里坎鐵劍
			Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD,//亡靈骨盾
			Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT//能量倒轉
	};//end Store_LV20





	public static Rune.RuneGameList[] Store_LV25  = {

		Rune.RuneGameList.RUNE_ATTACK_DMG_MG_LIGHT_SPEAR,//光之長矛
		Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DELAYED_PAIN//痛苦倒流

	};//end Store_LV25				



	public static Rune.RuneGameList[] Store_LV30  = {
		
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SCIMITAR,//彎月劍
		Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ROCK_BLADE//岩之刃
		
	};//end Store_LV30	



	public static Rune.RuneGameList[] Store_LV35  = {
		
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_STEEL_SWORD,//勇士鋼劍
		Rune.RuneGameList.RUNE_ATTACK_DMG_MG_HOLY_BOLT//神聖術
		
	};//end Store_LV35	



/**
     * 黑市打造的物品
  */
	public static Rune.RuneGameList[] Store_BlackMarket_Attack = {
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD, //短劍
		Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GHOST_TOUCH, //鬼觸之爪
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SLASH, //橫斬
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POWER_ATTACK, //強力打擊
		Rune.RuneGameList.RUNE_ATTACK_EFT_SK_AIM_ATTACK, //瞄準
		Rune.RuneGameList.RUNE_ATTACK_EFT_SK_INTERRUPT //干擾
	};
	/// <summary>
	/// With the attack array above, forms the first black market set: Store_BlackMarket01 draws one
	/// rune from each of its four arrays.
	/// </summary>
	public static Rune.RuneGameList[] Store_BlackMarket_Recovery = {
		Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE, //恢復術
		Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_WOUNDS //治癒術
	};
	public static Rune.RuneGameList[] Store_BlackMarket_Buffer = {
		Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING, //警戒
		Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT//興奮術
	};
	public static Rune.RuneGameList[] Store_BlackMarket_Debuffer = {
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP,//長矛陷阱
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK,//破壞
		Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW,//緩速術
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION,//腐朽
		Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION,//反報
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON//毒印
	};
/**
     * 黑市日1的物品
  */
	public static Rune.RuneGameList[] Store_BlackMarket2_Attack = {
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_LONG_SWORD, //長劍
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BOARD_SWORD, //厚板劍
		Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FROST_BOLT, //寒霜飛弩
		Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ARROW, //能量弓
		Rune.RuneGameList.RUNE_ATTACK_DMG_UNDEAD_SLASH, //亡靈斬
		Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POISON_DAGGER//毒牙匕首
	};
	/// <summary>
	/// Second set, used by Store_BlackMarket02 in the same one-per-array way.
	/// </summary>
	public static Rune.RuneGameList[] Store_BlackMarket2_Recovery = {
		Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL,//驅散
		Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_POTION//治癒藥水學
	};
	public static Rune.RuneGameList[] Store_BlackMarket2_Buffer = {
		Rune.RuneGameList.RUNE_BUFFER_OTH_FOCUS,//專注
		Rune.RuneGameList.RUNE_BUFFER_DAP_REGENERATE,//恢復
		Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE,//加速
		Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION//攻擊吸收
	};
	public static Rune.RuneGameList[] Store_BlackMarket2_Debuffer = {
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE,//吸血術
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_BLADE_TRAP,//刀刃陷阱
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON,//小毒印
		Rune.RuneGameList.RUNE_PLAYER_DEBUFFER_DIR_FLARE,//閃擊
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY//損壞肉體
	};
/**
     * 黑市日1的物品
  */
	public static Rune.RuneGameList[] Store_BlackMarket3_Attack = {
		Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITTER_COLD, // 刺骨冰寒
		Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FIRE_BREATH, //火焰吐息
		Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB_PLAYER// 炸藥包I

	};
	/// <summary>
	/// Third set, used by Store_BlackMarket03.
	/// </summary>
	public static Rune.RuneGameList[] Store_BlackMarket3_Recovery = {
		Rune.RuneGameList.RUNE_HEAL_WORSHIP, //恢復術
		Rune.RuneGameList.RUNE_HEAL_HEL_UNSTABLE_POTION //恢復藥水
	};
	public static Rune.RuneGameList[] Store_BlackMarket3_Buffer = {
		Rune.RuneGameList.RUNE_BUFFER_HEL_CHRONIC_POTION, //持續藥水
		Rune.RuneGameList.RUNES_BUFFER_ENPOWER_CURSE,//強化詛咒
		Rune.RuneGameList.RUNES_BUFFER_COMBAT_MASTER,//戰鬥專家
		Rune.RuneGameList.RUNE_BUFFER_OTH_RECYCLE//回收
		
	};
	public static Rune.RuneGameList[] Store_BlackMarket3_Debuffer = {
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DETERIORATION, //腐蝕
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_GOBLIN_STICKY_BOMB,//粘性炸彈
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_CRIPPLE_RAY//殘毀
	};

	/// <summary>
	/// Rebuilds the four store lists for the given store type; earlier contents are discarded even
	/// if the new selection adds nothing to a list.
	/// </summary>
	public static void initRuneTypeArray(StoreListEnum type) {

		// Black market branches fill slots 0 to 3 in attack, recovery, buffer, debuffer order;
		// level branches replace this array with one of any length.
		Rune.RuneGameList[] TempStoreList = new Rune.RuneGameList[4];
		switch (type) {
		case StoreListEnum.Store001 :

				TempStoreList= getStoreByLV ();
				break;
		case StoreListEnum.Store_BlackMarket01 :
				// The bounds passed are 0 and the last valid index of the array being drawn from,
				// so a two-entry array such as this recovery one is indexed within 0 and 1.
				TempStoreList[0] = Store_BlackMarket_Attack [GlobatData.rndValue (0, Store_BlackMarket_Attack.Length-1)];
				TempStoreList[1] = Store_BlackMarket_Recovery [GlobatData.rndValue (0, Store_BlackMarket_Recovery.Length-1)];
				TempStoreList[2] = Store_BlackMarket_Buffer [GlobatData.rndValue (0, Store_BlackMarket_Buffer.Length-1)];
				TempStoreList[3] = Store_BlackMarket_Debuffer [GlobatData.rndValue (0, Store_BlackMarket_Debuffer.Length-1)];
				break;
		case StoreListEnum.Store_BlackMarket02 :
				TempStoreList[0] = Store_BlackMarket2_Attack [GlobatData.rndValue (0, Store_BlackMarket2_Attack.Length-1)];
				TempStoreList[1] = Store_BlackMarket2_Recovery [GlobatData.rndValue (0, Store_BlackMarket2_Recovery.Length-1)];
				TempStoreList[2] = Store_BlackMarket2_Buffer [GlobatData.rndValue (0, Store_BlackMarket2_Buffer.Length-1)];
				TempStoreList[3] = Store_BlackMarket2_Debuffer [GlobatData.rndValue (0, Store_BlackMarket2_Debuffer.Length-1)];
				break;
		case StoreListEnum.Store_BlackMarket03 :
				TempStoreList[0] = Store_BlackMarket3_Attack [GlobatData.rndValue (0, Store_BlackMarket3_Attack.Length-1)];
				TempStoreList[1] = Store_BlackMarket3_Recovery [GlobatData.rndValue (0, Store_BlackMarket3_Recovery.Length-1)];
				TempStoreList[2] = Store_BlackMarket3_Buffer [GlobatData.rndValue (0, Store_BlackMarket3_Buffer.Length-1)];
				TempStoreList[3] = Store_BlackMarket3_Debuffer [GlobatData.rndValue (0, Store_BlackMarket3_Debuffer.Length-1)];
				break;

		default:
				TempStoreList= getStoreByLV ();
				break;
		}


		int length = TempStoreList.Length;

		int coutn = 0;
		// Clearing before the loop keeps runes from an earlier store build out of the new one.
		GlobatData.gv ().runeStoreAttack.Clear ();
		GlobatData.gv ().runeStoreRevovery.Clear ();
		GlobatData.gv ().runeStoreBuffer.Clear ();
		GlobatData.gv ().runeStoreDebuffer.Clear ();
		for (; coutn< length; coutn++) {

			Rune.RuneGameList temp = TempStoreList [coutn];
			// Each rune lands in the first list whose group test passes, whatever slot it came
			// from. Heal and recovery runes share one list, and a rune whose gem the player
			// already owns, or which matches no group, is dropped. Because && binds tighter than
			// ||, the heal/recovery test reads as (heal and not owned) or (recovery and not
			// owned).
			if (Rune.runeIsAttackGroup (temp) && !GlobatData.checkHaveRuneGem (temp)) {
				GlobatData.gv ().runeStoreAttack.Add (temp);
			} else if (Rune.runeIsHealGroup (temp) && !GlobatData.checkHaveRuneGem (temp) || (Rune.runeIsRecoveryGroup (temp) && !GlobatData.checkHaveRuneGem (temp))) {
				GlobatData.gv ().runeStoreRevovery.Add (temp);
			} else if (Rune.runeIsBufferGroup (temp) && !GlobatData.checkHaveRuneGem (temp)) {
				GlobatData.gv ().runeStoreBuffer.Add (temp);
			} else if (Rune.runeIsDeBufferGroup (temp) && !GlobatData.checkHaveRuneGem (temp)) {
				GlobatData.gv ().runeStoreDebuffer.Add (temp);
			}
		}

	}



	/// <summary>
	/// Returns the live list object held by GlobatData, so changes by the caller alter the store.
	/// GROUP_2_HEAL and GROUP_3_RECOVERY both return the shared recovery list, and any other value
	/// logs an error and returns null.
	/// </summary>
	public static List<Rune.RuneGameList> getRuneTypeArray(Rune.RuneGameList type) {
		switch (type) {
		case Rune.RuneGameList.RUNE_GROUP_1_ATTACK :

			return GlobatData.gv().runeStoreAttack;
		case Rune.RuneGameList.RUNE_GROUP_2_HEAL :
		case Rune.RuneGameList.RUNE_GROUP_3_RECOVERY :
			return GlobatData.gv().runeStoreRevovery;
		case Rune.RuneGameList.RUNE_GROUP_4_BUFFER :

			return GlobatData.gv().runeStoreBuffer;
		case Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER :
			return GlobatData.gv().runeStoreDebuffer;
		default:
			Debug.LogError ("Invalid Rune type: " + type);
			return null;
		}
	}
	
	/// <summary>
	/// Concatenates tier arrays in ascending order: LV0 always, then each tier whose threshold the
	/// player level meets. For level 17 that is LV0, LV5, LV10 and LV15, giving 6 + 6 + 3 + 6 = 21
	/// runes.
	/// </summary>
	private static Rune.RuneGameList[] getStoreByLV() {
	// Every tier threshold is compared against this integer cast of the player level.
	int lv = (int) GlobatData.playerLV ();
		List<Rune.RuneGameList> temp = new List<Rune.RuneGameList>();


		foreach(Rune.RuneGameList item in Store_LV0){
			temp.Add(item);
		}

		if (lv>=5) {
			foreach(Rune.RuneGameList item in Store_LV5){
				temp.Add(item);
			}
		}


		if (lv>=10) {
			foreach(Rune.RuneGameList item in Store_LV10){
				temp.Add(item);
			}
		}


		if (lv>=15) {
			foreach(Rune.RuneGameList item in Store_LV15){
				temp.Add(item);
			}
		}



		if (lv>=20) {
			foreach(Rune.RuneGameList item in Store_LV20){
				temp.Add(item);
			}
		}

		if (lv>=25) {
			foreach(Rune.RuneGameList item in Store_LV25){
				temp.Add(item);
			}
		}

		if (lv>=30) {
			foreach(Rune.RuneGameList item in Store_LV30){
				temp.Add(item);
			}
		}

		if (lv>=35) {
			foreach(Rune.RuneGameList item in Store_LV35){
				temp.Add(item);
			}
		}

		// Copies the list element by element into an array of exactly temp.Count entries, so a
		// player below level 5 gets just the six LV0 runes.
		Rune.RuneGameList[] array = new Rune.RuneGameList[temp.Count];
		for (int i = 0; i < temp.Count; i++) {
			array[i] = temp[i];
		}
		return array;
	}

}
