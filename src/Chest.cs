/*
 * Rolls the contents of a chest as it is created. getChestByID picks a fixed '@'-separated table
 * of thirteen integers for the chest type, and setChestByString parses it into weight and
 * value-range fields, then rolls the outcome at once. The result is left in treasure_type and
 * treasure_value, plus monType when a mimic is rolled. Outside the test flag, crystal and mimic
 * outcomes need a player god; without one, gold is given instead.
 */
using UnityEngine;

public class Chest {
	
	public enum chestType {
		chestType_LuckyChest,
		chestType_Chest01,
		chestType_Chest02,
		chestType_Chest03,
		chestType_Chest04,
	}
	
	/// <summary>
	/// The crystal entries occupy ordinals 2 to 7, which setChestByString relies on when it casts a
	/// random number from 2 to 7 to this enum.
	/// </summary>
	public enum treasureType {
		treasureType_Gold,
		treasureType_Shard,
		treasureType_Crystal_Red,
		treasureType_Crystal_Green,
		treasureType_Crystal_Purple,
		treasureType_Crystal_White,
		treasureType_Crystal_Yellow,
		treasureType_Crystal_Blue,
		treasureType_Mon,
		treasureType_Diamon,
	}
	
	public	chestType		ID;
	public 	int			goldProb;
	public 	int			shardProb;
	public 	int			crystalProb;
	public 	int			monsterProb;

	public  int 		goldValue_Min;
	public  int 		goldValue_Max;
	public  int 		shardValue_Min;
	public  int 		shardValue_Max;	
	public  int 		crystalValue_Min;
	public  int 		crystalValue_Max;	

	/// <summary>
	/// Percent weights that choose the mimic size, compared against their own roll with strict
	/// greater-than.
	/// </summary>
	public	int			monLow;
	public	int			monMed;
	public	int			monHigh;
	
	public	treasureType	treasure_type;
	public  Monster.MonsterList              monType;

	/// <summary>
	/// Amount rolled from the matching min and max range; it is 0 for a mimic, and monType keeps
	/// its default for other results.
	/// </summary>
	public	int			treasure_value;

	/// <summary>
	/// Returns a Chest whose outcome is already rolled, so repeated calls for one type can differ;
	/// an unknown type logs an error and returns null.
	/// </summary>
	public	static Chest	getChestByID( chestType chestID )
	{
		Chest aChest = new Chest();
		
		switch( chestID )
		{
			case chestType.chestType_LuckyChest:
				// Field order: gold, shard, crystal and monster weights, gold min and max, shard
				// min and max, crystal min and max, then small, large and crazy mimic weights.
				aChest.setChestByString( chestID, "50@20@20@10@50@900@1@2@2@4@100@0@0" );
			break;
			
			case chestType.chestType_Chest01:
				aChest.setChestByString( chestID, "50@20@20@10@50@300@1@2@2@4@100@0@0" );
			break;
			
			case chestType.chestType_Chest02:
				aChest.setChestByString( chestID, "50@25@25@0@500@1500@3@8@5@15@100@0@0" );
			break;
			
			case chestType.chestType_Chest03: 
				aChest.setChestByString( chestID, "45@20@20@15@100@500@2@4@5@8@50@50@0" );
			break;
			
			case chestType.chestType_Chest04:
				aChest.setChestByString( chestID, "45@15@20@20@300@900@3@5@7@10@30@30@40" );
			break;
			
			default:
				Debug.LogError( "Invalid chest type "+chestID);
				return(null);	//must never occur
		}
		
		return(aChest);
	}
	
	void setChestByString( chestType ID, string excelString )
	{
		// Needs at least thirteen fields; int.Parse throws on any non-numeric one.
		string[] tString		= excelString.Split('@');
		int index=0;
	
		
		this.ID					= ID;
		goldProb				= int.Parse( tString[index]); index++;
		shardProb				= int.Parse( tString[index]); index++;
		crystalProb				= int.Parse( tString[index]); index++;
		monsterProb				= int.Parse( tString[index]); index++;
		goldValue_Min			= int.Parse( tString[index]); index++;
		goldValue_Max			= int.Parse( tString[index]); index++;
		shardValue_Min			= int.Parse( tString[index]); index++;
		shardValue_Max			= int.Parse( tString[index]); index++;
		crystalValue_Min		= int.Parse( tString[index]); index++;
		crystalValue_Max		= int.Parse( tString[index]); index++;
		monLow					= int.Parse( tString[index]); index++;
		monMed					= int.Parse( tString[index]); index++;
		monHigh					= int.Parse( tString[index]); index++;

		// The four weights must add up to 100; otherwise a fixed 250 gold is given without
		// rolling.
		if ( ( goldProb + shardProb + crystalProb + monsterProb ) != 100 )
		{
			Debug.LogError( "Incorrect treasure prob: "+ID);
			this.treasure_type = treasureType.treasureType_Gold;
			this.treasure_value = 250;
		}
		else
		{
			// One roll walks the cumulative weights: for Chest03 (45, 20, 20, 15) a roll of 50
			// passes 45 but not 65, so shard is given.
			int tValue = GlobatData.rndValue( 1, 100 );
			// While this global flag is set, every chest becomes a mimic, whatever the weights or
			// the player's god.
			if ( GlobatData.gv ().TEST_FLAG_CHEST_MIMIC_FIGHT )	//TEST ONLY
			{
				this.treasure_type		=	Chest.treasureType.treasureType_Mon ;
				this.treasure_value		=	0;
				
				int tProb = GlobatData.rndValue ( 1, 100 );
				// With Chest04's 30, 30, 40 weights, a tProb of 29 gives a mimic, 30 a large mimic
				// and 60 a crazy mimic, because each test is strict.
				if ( monLow > tProb )
				{
					this.monType = Monster.MonsterList.MON0999_MIMIC;
				}
				else if ( ( monLow + monMed ) > tProb )
				{
					this.monType = Monster.MonsterList.MON0999_LARGE_MIMIC;
				}
				else
				{
					this.monType = Monster.MonsterList.MON0999_CRAZY_MIMIC;
				}
			}
			else if ( goldProb >= tValue )
			{
				this.treasure_type		=	Chest.treasureType.treasureType_Gold;
				this.treasure_value		=	GlobatData.rndValue ( goldValue_Min,	goldValue_Max );
			}
			else if ( ( goldProb + shardProb ) >= tValue )
			{
				this.treasure_type		=	Chest.treasureType.treasureType_Shard;
				this.treasure_value		=	GlobatData.rndValue ( shardValue_Min,	shardValue_Max );
			}
			else if ( ( goldProb + shardProb + crystalProb ) >= tValue )
			{
				// A player god of -1 turns the crystal result into gold.
				if ( GlobatData.getPlayerGod() != -1 ) 
				{
					// The roll is cast straight to treasureType, relying on the crystal entries'
					// ordinals.
					int tRnd	=	GlobatData.rndValue ( 2, 7 );
					this.treasure_type = (treasureType) ( tRnd );
					this.treasure_value = GlobatData.rndValue( crystalValue_Min,	crystalValue_Max);
				}
				else
				{
					this.treasure_type		=	Chest.treasureType.treasureType_Gold;
					this.treasure_value		=	GlobatData.rndValue ( goldValue_Min,	goldValue_Max );
				}
			}
			else if ( ( goldProb + shardProb + crystalProb + monsterProb ) >= tValue )
			{
				if ( GlobatData.getPlayerGod() != -1 ) 
				{
					this.treasure_type		=	Chest.treasureType.treasureType_Mon ;
					this.treasure_value		=	0;
					
					int tProb = GlobatData.rndValue ( 1, 100 );
					if ( monLow > tProb )
					{
						this.monType = Monster.MonsterList.MON0999_MIMIC;
					}
					else if ( ( monLow + monMed ) > tProb )
					{
						this.monType = Monster.MonsterList.MON0999_LARGE_MIMIC;
					}
					else
					{
						this.monType = Monster.MonsterList.MON0999_CRAZY_MIMIC;
					}
				}
				else
				{
					this.treasure_type		=	Chest.treasureType.treasureType_Gold;
					this.treasure_value		=	GlobatData.rndValue ( goldValue_Min,	goldValue_Max );
				}
			}
			else
			{
				// Reached only if the roll is above the total of 100.
				Debug.LogError( "Incorrect treasure prob sum: "+ID);
				this.treasure_type		=	Chest.treasureType.treasureType_Gold;
				this.treasure_value		=	GlobatData.rndValue ( goldValue_Min,	goldValue_Max );
			}
		}
	}
}
