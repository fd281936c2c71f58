/*
 * Static helpers for potions: they map each PotionID to its texture and localized text, roll which
 * potion a brew yields, and track the effect each of two players has in
 * GlobatData.gv().activePotion01 and activePotion02. drinkPotion writes those two slots,
 * checkCurrentEffectivePotion and checkHasPotionEffect read them, and clearPotionEffect resets a
 * matching slot to None, so all of them share that one global state.
 */
using UnityEngine;

public class Potion
{

    /// <summary>
    /// None marks an empty slot. The other names end in _L or _S for large or small, and their
    /// exact text builds the image and localization keys, so renaming a value breaks those lookups.
    /// </summary>
    public enum PotionID {
		None,
		Heal_L,
		Heal_S,
		DigGold_L,
		DigGold_S,
		Surprise_L,
		Surprise_S,
		RuneDrop_L,
		RuneDrop_S,
		EnemyAdd_L,
		EnemyAdd_S,
		EnemySub_L,
		EnemySub_S,
		Life_L,
		Life_S,
	};	
	
    public static int RUNE_DROP_DICE_LESSER = 35;
	public static int RUNE_DROP_DICE_STRONG = 70;
	
	/// <summary>
	/// Each named potion loads the texture at PotionMake/Potion_&lt;name&gt; under Resources, e.g.
	/// Heal_S loads PotionMake/Potion_Heal_S. None or any unlisted value logs an error and returns
	/// null without loading anything.
	/// </summary>
	public static Texture2D getPotionImage(PotionID pID)
	{
		string potionImageName = string.Empty;
		switch(pID)
		{
		case PotionID.Heal_L:
			{
				potionImageName = "Potion_Heal_L";
			}
			break;
		case PotionID.Heal_S:
			{
				potionImageName = "Potion_Heal_S";
			}
			break;
		case PotionID.DigGold_L:
			{
				potionImageName = "Potion_DigGold_L";
			}
			break;
		case PotionID.DigGold_S:
			{
				potionImageName = "Potion_DigGold_S";
			}
			break;
		case PotionID.Surprise_L:
			{
				potionImageName = "Potion_Surprise_L";
			}
			break;
		case PotionID.Surprise_S:
			{
				potionImageName = "Potion_Surprise_S";
			}
			break;
		case PotionID.RuneDrop_L:
			{
				potionImageName = "Potion_RuneDrop_L";
			}
			break;
		case PotionID.RuneDrop_S:
			{
				potionImageName = "Potion_RuneDrop_S";
			}
			break;
		case PotionID.EnemyAdd_L:
			{
				potionImageName = "Potion_EnemyAdd_L";
			}
			break;
		case PotionID.EnemyAdd_S:
			{
				potionImageName = "Potion_EnemyAdd_S";
			}
			break;
		case PotionID.EnemySub_L:
			{
				potionImageName = "Potion_EnemySub_L";
			}
			break;
		case PotionID.EnemySub_S:
			{
				potionImageName = "Potion_EnemySub_S";
			}
			break;
		case PotionID.Life_L:
			{
				potionImageName = "Potion_Life_L";
			}
			break;
		case PotionID.Life_S:
			{
				potionImageName = "Potion_Life_S";
			}
			break;
			
		default:
			Debug.LogError("getPotionImage error: " + pID);
			return null;
		}
		Texture2D imgTxt = (Texture2D)Resources.Load("PotionMake/" + potionImageName, typeof(Texture2D));		
		return imgTxt;
	}
	
	/// <summary>
	/// Keys come from the enum name, so Life_L reads POTION_Life_L here and POTION_D_Life_L in
	/// getPotionDescription.
	/// </summary>
	public static string getPotionName(PotionID pID)
	{
		return Localization.Get("POTION_" + pID.ToString());
	}
	public static string getPotionDescription(PotionID pID)
	{
		return Localization.Get("POTION_D_" + pID.ToString());
	}
	
	/// <summary>
	/// One roll from rndValue(1, 100) picks the result: up to 16 gives Heal, 17–32 DigGold, 33–48
	/// EnemyAdd, 49–64 EnemySub, 65–80 Life, 81–95 Surprise, and above 95 RuneDrop. A make type of
	/// 1 gives the small version and any other value gives the large one, e.g. a roll of 50 with
	/// type 2 yields EnemySub_L.
	/// </summary>
	public static PotionID getPotionMadeResult( int currentMakeType )
	{
		int dice = GlobatData.rndValue(1, 100);
		if(currentMakeType == 1) {
		// make small
			if(dice <= 16) {
				return PotionID.Heal_S;
			}
			else if(dice <= 32) {
				return PotionID.DigGold_S;
			}
			else if(dice <= 48) {
				return PotionID.EnemyAdd_S;
			}
			else if(dice <= 64) {
				return PotionID.EnemySub_S;
			}
			else if(dice <= 80) {
				return PotionID.Life_S;
			}
			else if(dice <= 95) {
				return PotionID.Surprise_S;
			}
			else {
				return PotionID.RuneDrop_S;
			}
		}else {
		// make large
			if(dice <= 16) {
				return PotionID.Heal_L;
			}
			else if(dice <= 32) {
				return PotionID.DigGold_L;
			}
			else if(dice <= 48) {
				return PotionID.EnemyAdd_L;
			}
			else if(dice <= 64) {
				return PotionID.EnemySub_L;
			}
			else if(dice <= 80) {
				return PotionID.Life_L;
			}
			else if(dice <= 95) {
				return PotionID.Surprise_L;
			}
			else {
				return PotionID.RuneDrop_L;
			}
		}
	}

	/// <summary>
	/// Slot 1 or 2 overwrites that player's stored potion, replacing any earlier one; any other
	/// slot number changes nothing.
	/// </summary>
	public static void drinkPotion(PotionID pID, int slot)
	{
		if(slot == 1) {
			GlobatData.gv().activePotion01 = pID;
		}else if(slot == 2) {
			GlobatData.gv().activePotion02 = pID;
		}
	}
	
	// 站在玩家的角度來看，自己目前有效的 potion effect是哪個？
	public static PotionID checkCurrentEffectivePotion(int myNumber)
	{

		if(myNumber == 1) {
			return GlobatData.gv().activePotion01;
		}else if(myNumber == 2) { 
			return GlobatData.gv().activePotion02;
		}else {
			return PotionID.None;
		}
	}
	
	/// <summary>
	/// Both slots are checked, so this is true if either player has pID active; asking for None is
	/// true whenever a slot is empty.
	/// </summary>
	public static bool checkHasPotionEffect(PotionID pID)
	{
		if( (GlobatData.gv().activePotion01 == pID) ||(GlobatData.gv().activePotion02 == pID) ) {
			return true;
		}else {
			return false;
		}
	}
	
	/// <summary>
	/// Each slot is checked separately, so a potion active in both slots is cleared from both.
	/// </summary>
	public static void clearPotionEffect( PotionID pID )
	{
		if(GlobatData.gv().activePotion01 == pID) {
			GlobatData.gv().activePotion01 = PotionID.None;
		}
		if(GlobatData.gv().activePotion02 == pID) {
			GlobatData.gv().activePotion02 = PotionID.None;
		}
	}
	
	/// <summary>
	/// Picks one of these twelve effects with an index from rndValue over 0 to Length - 1, so the
	/// bounds follow the array size.
	/// </summary>
	public static Rune.RuneGameList getLesserSurpriseBuff()
	{
		Rune.RuneGameList[] buffList = new Rune.RuneGameList[]{
			Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD, 
			Rune.RuneGameList.RUNE_BUFFER_OTH_FOCUS, 
			Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE, 
			Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FANATICISM, 
			Rune.RuneGameList.RUNE_MON_BUFFER_BLK_TREANT_FORCE, 
			Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DISTURB, 
			Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_RUNE_CURSE, 
			Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_FREEZE, 
			Rune.RuneGameList.RUNE_MON_BUFFER_POISON_BLOOD, 
			Rune.RuneGameList.RUNE_BUFFER_OTH_PRECISION_SHOT, 
			Rune.RuneGameList.RUNE_BUFFER_OTH_DEBUFFER_DOMINATE, 
			Rune.RuneGameList.RUNE_BUFFER_DAP_POISON_SHELL_PLAYER 
		};
		return buffList[GlobatData.rndValue(0, buffList.Length - 1)];
	}

	/// <summary>
	/// Uses the same draw as getLesserSurpriseBuff over eleven entries; DISTURB, RUNE_CURSE and
	/// FREEZE appear in both lists.
	/// </summary>
	public static Rune.RuneGameList getStrongSurpriseBuff()
	{
		Rune.RuneGameList[] buffList = new Rune.RuneGameList[]{
			Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION, 
			Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION, 
			Rune.RuneGameList.RUNE_BUFFER_RUNE_DOMINANCE, 
			Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD, 
			Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DISTURB,
			Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_RUNE_CURSE,
			Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_FREEZE,
			Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD,
			Rune.RuneGameList.RUNE_BUFFER_OTH_SNIPER_EYE,
			Rune.RuneGameList.RUNE_MON_BUFFER_AAP_COMBO,
			Rune.RuneGameList.RUNE_BUFFER_OTH_OVERWHELM
		};
		return buffList[GlobatData.rndValue(0, buffList.Length - 1)];		
	}
}
