/*
 * Builds Skill records through static factories rather than the empty constructor. Each record
 * pairs a rune and level with six colour values and cooldown figures. Monster skills read enhanced
 * rune defaults, player skills read the stored rune level and crystal percentages from GlobatData,
 * temporary skills carry only rune, level and cooldown, and the random factory swaps an arcane
 * monster attack for a rolled rune at a fixed level. Every factory copies coolDownTotal into
 * coolDownTotalTemp.
 */
using UnityEngine;

public class Skill {

	/// <summary>
	/// The rune and level the skill is built from; the random magic factory overwrites both with
	/// the rolled rune, not the one passed in.
	/// </summary>
	public Rune.RuneGameList r1;
	public int r1Lv;

	/// <summary>
	/// Monster skills copy the enhanced rune's defaults and player skills copy crystal percentages;
	/// the temporary and random factories leave all six at zero.
	/// </summary>
	public float ability_red;
	public float ability_green;
	public float ability_purple;
	public float ability_white;
	public float ability_yellow;
	public float ability_blue;

	/// <summary>
	/// Only getMonsterSkill sets coolDownCurrent, to -1; skills from the other factories start it
	/// at 0.
	/// </summary>
	public float coolDownTotal;
	public float coolDownTotalTemp;
	public float coolDownCurrent;
	
	
		
	public Skill(){
		
	}
	
	
	/// <summary>
	/// Colour values and cooldown both come from Rune.getEnhancedRune for the same ID and level, so
	/// enhanceLV drives both.
	/// </summary>
	public static Skill getMonsterSkill(Rune.RuneGameList ID, int enhanceLV){
		
	Skill temp = new Skill();
		
	Rune runes = Rune.getEnhancedRune(ID, enhanceLV);	
		
	temp.r1 = ID;
	temp.r1Lv = enhanceLV;
		
	temp.ability_red = (runes.default_red );

	temp.ability_green = (runes.default_green );

	temp.ability_purple = (runes.default_purple );

	temp.ability_white = (runes.default_white );
		
	temp.ability_yellow = (runes.default_yellow );
		
	temp.ability_blue = (runes.default_blue );


	temp.coolDownTotal = Rune.getEnhancedRune(ID, enhanceLV).coolDown;
	temp.coolDownTotalTemp = temp.coolDownTotal; 
	temp.coolDownCurrent = -1;
		
	return temp;	
	}
	
	
	
	/// <summary>
	/// Returns null for NONE, so callers must check the result; the cooldown comes from
	/// Rune.getPlayerRune, not an enhanced lookup.
	/// </summary>
	public static Skill composePlayerSkill(Rune.RuneGameList r1){
		if ( r1 ==  Rune.RuneGameList.NONE )
		 return null;
		 
	Skill temp = new Skill();
	 
	temp.r1 = r1;
	temp.r1Lv = GlobatData.getRuneLv ( r1);
		
	temp.ability_red = GlobatData.getRuneCrystalPercentage ( r1, GlobatData.crystalType.CRYSTAL_RED );

	temp.ability_green = GlobatData.getRuneCrystalPercentage ( r1, GlobatData.crystalType.CRYSTAL_GREEN );

	temp.ability_purple = GlobatData.getRuneCrystalPercentage ( r1, GlobatData.crystalType.CRYSTAL_PURPLE );

	temp.ability_white = GlobatData.getRuneCrystalPercentage ( r1, GlobatData.crystalType.CRYSTAL_WHITE );
		
	temp.ability_yellow = GlobatData.getRuneCrystalPercentage ( r1, GlobatData.crystalType.CRYSTAL_YELLOW );
		
	temp.ability_blue = GlobatData.getRuneCrystalPercentage ( r1, GlobatData.crystalType.CRYSTAL_BLUE );

	temp.coolDownTotal = Rune.getPlayerRune(r1).coolDown;
	temp.coolDownTotalTemp = temp.coolDownTotal; 
		
	return temp;	
	}
	
	
	
	/// <summary>
	/// Only cooldown is derived, from the enhanced rune at runeLV, which defaults to 1.
	/// </summary>
	public static Skill composeTempSkill(Rune.RuneGameList r1, int runeLV = 1){
		
	Skill temp = new Skill();
		
	temp.r1 = r1;
	temp.r1Lv = runeLV;
		
	temp.coolDownTotal = Rune.getEnhancedRune(r1, runeLV).coolDown;
	temp.coolDownTotalTemp = temp.coolDownTotal; 
		
	return temp;	
	}
	
	
	
	
	/// <summary>
	/// Only RUNE_MON_ATTACK_DMG_ARCANE is replaced; any other r1 yields a Skill with default rune,
	/// level and zero cooldowns. Below level 5 the roll uses the nine-case table, otherwise the
	/// eight-case table, and a roll outside the listed cases falls back to fireball at level 100.
	/// </summary>
	public static Skill composeRandomMagicDamageSkill(Rune.RuneGameList r1, int runeLV){
		Skill temp = new Skill();
		
		if ( r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ARCANE ){
		
			if ( runeLV < 5 ){
			int tempRnd = GlobatData.rndValue (1, 9);
			
				switch ( tempRnd ){
				case 1:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL;
					temp.r1Lv = 100;
					break;
				case 2:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW;
					temp.r1Lv = 100;
					break;
				case 3:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FROST_BOLT;
					temp.r1Lv = 135;
					break;
				case 4:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ORB;
					temp.r1Lv = 35;
					break;
				case 5:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE;
					temp.r1Lv = 4;
					break;
				case 6:
					temp.r1 = Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GHOST_TOUCH;
					temp.r1Lv = 145;
					break;
				case 7:
					temp.r1 =  Rune.RuneGameList.RUNE_MON_ATTACK_EFT_AGING_TOUCH;
					temp.r1Lv = 1;
					break;
				case 8:
					temp.r1 =  Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ENDLESS_IMPACT;
					temp.r1Lv = 1;
					break;
				case 9:
					temp.r1 =  Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FROST_BREATH;
					temp.r1Lv = 1;
					break;
				default:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL;
					temp.r1Lv = 100;
					break;	
				}//end switch
				
			}else {
				
				 int tempRnd = GlobatData.rndValue (1, 8);
				
				switch ( tempRnd ){
				case 1:
					temp.r1 =  Rune.RuneGameList.RUNE_MON_ATTACK_EFT_AGING_TOUCH;
					temp.r1Lv = 20;
					break;
				case 2:
					temp.r1 =  Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITTER_COLD;
					temp.r1Lv = 200;
					break;
				case 3:
					temp.r1 =  Rune.RuneGameList.RUNE_MON_ATTACK_OTH_ENDLESS_IMPACT;
					temp.r1Lv = 5;
					break;
				case 4:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_ORB;
					temp.r1Lv = 70;
					break;
				case 5:
					temp.r1 =  Rune.RuneGameList.RUNE_MON_ATTACK_EFT_FROST_BREATH;
					temp.r1Lv = 2;
					break;
				case 6:
					temp.r1 =  Rune.RuneGameList.RUNE_ATTACK_ENERGY_SLASH;
					temp.r1Lv = 20;
					break;
				case 7:
					temp.r1 = Rune.RuneGameList.RUNE_MON_ATTACK_DMG_THUNDER_CLAP;
					temp.r1Lv = 1;
					break;
				case 8:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE;
					temp.r1Lv = 4;
					break;
				default:
					temp.r1 = Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL;
					temp.r1Lv = 100;
					break;	
				}//end switch
			}
			
			// For example runeLV 3 with roll 3 gives frost bolt at level 135 and the cooldown of
			// getEnhancedRune for that pair.
			temp.coolDownTotal = Rune.getEnhancedRune(temp.r1, temp.r1Lv).coolDown;
			temp.coolDownTotalTemp = temp.coolDownTotal; 
		 }
		
		return temp;
	
	}
	
}
