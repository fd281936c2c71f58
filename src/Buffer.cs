/*
 * Holds one active buff or debuff on a Player, plus static helpers to build, classify, find and
 * randomly pick them. setBufferParameter and setStillBufferParameter copy stats from the leveled
 * rune returned by Rune.getEnhancedRune. When a casting skill is given, setBufferParameter then
 * scales power, probability and duration through applyElementEffectToBuffer and
 * getElementEffectValue, using the skill's element ability against the target crystal. The check
 * and get helpers scan a Player's buf and debuf lists and classify entries by where the integer
 * value of Type falls against the poison and disease markers of Rune.RuneTypeList. The random
 * pickers draw one rune ID from the static pools through GlobatData.rndValue.
 */
using UnityEngine;

[System.Serializable]
public class Buffer {
	
	/// <summary>
	/// Effect category cast from the rune's type; its integer position relative to the POISON and
	/// DISEASE markers decides how every check helper below classifies this entry.
	/// </summary>
	public 	Rune.RuneTypeList		Type;
	/// <summary>
	/// Rune identifier; checkHasBuffer and getBuffer match on this, not on Type.
	/// </summary>
	public 	Rune.RuneGameList		ID;
	public 	string		keyName;
	public	string		name;
	public 	string		Description;
	
	/// <summary>
	/// Strength copied from the leveled rune; applyElementEffectToBuffer may multiply it and then
	/// round it up to a whole number.
	/// </summary>
	public 	float		power;
	public 	float		probability;
	/// <summary>
	/// Full length taken from the rune's time, scaled and rounded up like power when the skill's
	/// base rune has EnhanceTime set.
	/// </summary>
	public	float		TotalDuration;
	/// <summary>
	/// setBufferParameter starts this at 0 but setStillBufferParameter starts it at TotalDuration,
	/// so the two builders begin at opposite ends.
	/// </summary>
	public	float		CurrentDuration;
	public 	uint		ExistTime;
	/// <summary>
	/// Copied unchanged from the rune; the element scaling never touches it.
	/// </summary>
	public	uint		timeInterval;
	public	uint		addTime;
	
	//Parameter for buffer
	public	bool		isStillBuffer;
	/// <summary>
	/// Rune level given to the builders; the same level also picks the description text.
	/// </summary>
	public	int			LV;
	public	int			runeAbsorbType;

	// normal buffer
	public static  Rune.RuneGameList[] randomBufferArray 		=	new Rune.RuneGameList[] {
		Rune.RuneGameList.RUNE_BUFFER_DCN_AM_CHAIN_ARMOR,
		Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_RUNEFIELD,
		Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE,
		Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD,
		Rune.RuneGameList.RUNE_BUFFER_DIR_SK_HIDE,
		Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE,
		
		Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL,
		Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING,
		Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT,
		Rune.RuneGameList.RUNE_BUFFER_DAP_REGENERATE,
		Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE,
		Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION,
		Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION,
		Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD,
		Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD,
		Rune.RuneGameList.RUNE_MON_BUFFER_AAP_SNATCH_WEAPON
	};


	/// <summary>
	/// Pool for getElementPowerBuffer, one element-power rune for each of the six elements.
	/// </summary>
	public	static  Rune.RuneGameList[] elementPowerArray = new Rune.RuneGameList[] {
		Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_LIGHT,
		Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_EARTH,
		Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_WATER,
		Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_FIRE,
		Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_WIND,
		Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_POWER_DARK
	};

	//normal debuffer
	public	static  Rune.RuneGameList[] randomDeBufferArray =	new Rune.RuneGameList[] {
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK,
		Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW,
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION,
		
		Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION,
		Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT,
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE,
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_BLADE_TRAP,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY,
		
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SPRINKLE_SAND,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_FLARE,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DISTURB,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_ENERGY_FEEDBACK,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_RUNE_CURSE,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_FRENZY_CURSE,
		
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_THORNS
	};
	// LV2 rune
	public static  Rune.RuneGameList[] randomL2BufferArray		=	new Rune.RuneGameList[] {
		Rune.RuneGameList.RUNE_BUFFER_DCN_AM_CHAIN_ARMOR,
		Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_RUNEFIELD,
		Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE,
		Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD,
		Rune.RuneGameList.RUNE_BUFFER_DIR_SK_HIDE,
		Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE,

		Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL,
		Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING,
		Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT,
		Rune.RuneGameList.RUNE_BUFFER_DAP_REGENERATE,
		Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE,
		Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION,
		Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION,
		Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD,
		Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD,
		Rune.RuneGameList.RUNE_MON_BUFFER_AAP_SNATCH_WEAPON
	};

	/// <summary>
	/// Pool for getLV2RandomDeBuffer; it lists the same nineteen entries as randomDeBufferArray, as
	/// randomL2BufferArray does for randomBufferArray, but the arrays are separate, so editing one
	/// leaves the other unchanged.
	/// </summary>
	public static  Rune.RuneGameList[] randomL2DeBufferArray 	=	new Rune.RuneGameList[] {
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK,
		Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW,
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION,
		
		Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION,
		Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT,
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE,
		Rune.RuneGameList.RUNE_DEBUFFER_DUR_BLADE_TRAP,
		Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY,
		
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SPRINKLE_SAND,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_FLARE,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DISTURB,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_ENERGY_FEEDBACK,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_RUNE_CURSE,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_FRENZY_CURSE,
		
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_THORNS
	};
	
	//MadMetalMachine debuff list
	public	static  Rune.RuneGameList[] randomMadDeBufferArray 	=	new Rune.RuneGameList[] {
		Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DISTURB,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_THORNS,
		Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DOUBT_WORD
	};
	
	// LV3 Rune
	public	static  Rune.RuneGameList[] randomL3BufferArray 	=	new Rune.RuneGameList[] {
		Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE,
		Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION,
		Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION,
		Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD,
		Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD,
		Rune.RuneGameList.RUNE_BUFFER_OTH_SNIPER_EYE,
		Rune.RuneGameList.RUNE_BUFFER_OTH_TWIST_ENERGY,
		Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_CURSE,
		Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_ABSORB
	};
	
	
	/// <summary>
	/// Builds a new Buffer from the rune at runeLV; when bufSkill is null the copied stats and
	/// plain description are returned as they are, otherwise they pass through the element
	/// adjustment below.
	/// </summary>
	public static Buffer setBufferParameter( Rune.RuneGameList runeID, int runeLV, bool isStillBuffer, Skill bufSkill, GlobatData.crystalType targetCrystalType )
	{
		Buffer retValue = new Buffer();
		
		Rune aRune = Rune.getEnhancedRune( runeID, runeLV );
		retValue.ID		=	aRune.ID;
		retValue.LV		=	runeLV;
		retValue.isStillBuffer = isStillBuffer;
		retValue.Type	=	(Rune.RuneTypeList) aRune.Type;

		retValue.keyName		=	aRune.keyName;
		retValue.name			=	aRune.name;
		retValue.Description	=	Rune.runeDescription( runeID, runeLV, isStillBuffer );
		retValue.power			=	aRune.power;
		retValue.probability	=	aRune.probability;
		
		retValue.TotalDuration	=	(float) aRune.time;
		// Starts at zero here, unlike setStillBufferParameter, which starts it at TotalDuration.
		retValue.CurrentDuration = 0;
		retValue.timeInterval	=	aRune.timeInterval;
		retValue.ExistTime		=	0;
		
		if ( bufSkill != null )
		{
			// Scaling must come after every stat is copied, because it multiplies the values
			// already stored in retValue.
			applyElementEffectToBuffer( retValue, bufSkill, targetCrystalType );

			// Recomputes the same factor to show it as a percent: a factor of 1.5 gives (1.5 - 1)
			// * 100 = 50, the int cast drops any fraction, and a factor of 1, as with
			// CRYSTAL_NONE, gives 0.
			float tIncRate = ( getElementEffectValue( bufSkill, targetCrystalType ) - 1 ) * 100;
			// Overwrites the description set above, so with a skill the text is the ability
			// variant carrying that percent.
			retValue.Description	=	Rune.runeDescription_Ability( runeID, runeLV, isStillBuffer, (int) tIncRate );
		}
		return(retValue);
	}
	/// <summary>
	/// Multiplies only the stats that the skill's base rune marks as enhanceable, using the same
	/// crystal factor for each, then rounds each up with CeilToInt; for example power 7 with factor
	/// 1.5 becomes 10.5 and then 11.
	/// </summary>
	public static void applyElementEffectToBuffer( Buffer bufferToAdjust, Skill bufSkill, GlobatData.crystalType targetCrystalType )
	{
		// The enhance flags come from the base rune of the skill's first rune, not from the
		// buffer's own rune.
		Rune origin	=	Rune.getBaseRune( bufSkill.r1 );
		
		//adjust parameter by skill element ability
		if ( origin.EnhancePower != 0 )
		{
			bufferToAdjust.power *=	getElementEffectValue( bufSkill, targetCrystalType );	//adjust by crystal type
			// Rounding up happens even when the factor is 1, so a fractional power still becomes
			// the next whole number.
			bufferToAdjust.power = Mathf.CeilToInt( bufferToAdjust.power );
		}
		
		if ( origin.EnhanceProbability != 0 )
		{
			bufferToAdjust.probability *=	getElementEffectValue( bufSkill, targetCrystalType );	//adjust by crystal type
			bufferToAdjust.probability = Mathf.CeilToInt( bufferToAdjust.probability );
		}
		
		if ( origin.EnhanceTime != 0 )
		{
			bufferToAdjust.TotalDuration *=	getElementEffectValue( bufSkill, targetCrystalType );	//adjust by crystal type
			bufferToAdjust.TotalDuration = Mathf.CeilToInt( bufferToAdjust.TotalDuration );
		}
	}
	
	/// <summary>
	/// Returns 1 + percent / 100, where the percent is the skill's ability value for a colour
	/// chosen from the target crystal; with CRYSTAL_NONE, or when r1 is in none of the groups
	/// tested, the result is 1 and stats stay unscaled.
	/// </summary>
	public static float getElementEffectValue( Skill bufSkill, GlobatData.crystalType targetCrystalType )
	{
		float valueToApply = 0;
		float resultValue = 1;
		
		if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_NONE )
		{
			// setBufferParameter and applyElementEffectToBuffer call this several times, so this
			// message can appear more than once for one buffer.
			Debug.Log( "No god");
			return ( 1 );
		}
		
		// Attack and debuff runes read the ability of a different colour than the target crystal:
		// blue reads red, yellow reads green, white reads purple, purple reads white, green reads
		// yellow and red reads blue. The buffer and heal branch below reads the matching colour
		// instead.
		if ( ( Rune.runeIsAttackGroup( bufSkill.r1, true ) ) || ( Rune.runeIsDeBufferGroup( bufSkill.r1 ) ) )
		{
			if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_BLUE )
				{	valueToApply = bufSkill.ability_red;
					// When the global flag for the colour read is set, the ability is scaled by
					// that colour's stone rune probability as a percent; ability 40 with a stone
					// probability of 50 becomes 40 * 50 / 100 = 20.
					if ( GlobatData.gv ().bElementEffectAdd_Red )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_SKY_RED ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_YELLOW )
				{	valueToApply = bufSkill.ability_green;
					if ( GlobatData.gv ().bElementEffectAdd_Green )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_LIGHT_GREEN ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_WHITE )
				{	valueToApply = bufSkill.ability_purple;
					if ( GlobatData.gv ().bElementEffectAdd_Purple )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_DARK_PURPLE ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_PURPLE )
				{	valueToApply = bufSkill.ability_white;
					if ( GlobatData.gv ().bElementEffectAdd_White )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_DARK_WHITE ).probability / 100 );
				}				
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_GREEN )
				{	valueToApply = bufSkill.ability_yellow;
					if ( GlobatData.gv ().bElementEffectAdd_Yellow )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_BLESS_YELLOW ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_RED )
				{	valueToApply = bufSkill.ability_blue;
					if ( GlobatData.gv ().bElementEffectAdd_Blue )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_BLESS_BLUE ).probability / 100 );
				}
				
			
			// A flaming-arrow skill at r1Lv 20 or more scales the chosen value once more by the
			// player's rune probability in percent; this happens only inside the attack and debuff
			// branch.
			if ( bufSkill.r1Lv >= 20 )
			{
				if ( bufSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FLAMING_ARROW )
				{
					valueToApply = valueToApply * Rune.getPlayerRune( bufSkill.r1 ).probability / 100;
				}
			}
			
		}
		else if ( (Rune.runeIsBufferGroup( bufSkill.r1 ) ) || (Rune.runeIsHealGroup( bufSkill.r1 ) ) || ( bufSkill.r1 == Rune.RuneGameList.RUNE_COMPOSE_RUN ) || ( bufSkill.r1 == Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE ) )
		{
			// Buffer, heal and the two compose runes read the ability of the same colour as the
			// target crystal.
			if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_RED )
				{	valueToApply = bufSkill.ability_red;
					if ( GlobatData.gv ().bElementEffectAdd_Red )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_SKY_RED ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_GREEN )
				{	valueToApply = bufSkill.ability_green;
					if ( GlobatData.gv ().bElementEffectAdd_Green )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_LIGHT_GREEN ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_PURPLE )
				{	valueToApply = bufSkill.ability_purple;
					if ( GlobatData.gv ().bElementEffectAdd_Purple )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_DARK_PURPLE ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_WHITE )
				{	valueToApply = bufSkill.ability_white;
					if ( GlobatData.gv ().bElementEffectAdd_White )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_DARK_WHITE ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_YELLOW )
				{	valueToApply = bufSkill.ability_yellow;
					if ( GlobatData.gv ().bElementEffectAdd_Yellow )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_BLESS_YELLOW ).probability / 100 );
				}
			else if ( targetCrystalType == GlobatData.crystalType.CRYSTAL_BLUE )
				{	valueToApply = bufSkill.ability_blue;
					if ( GlobatData.gv ().bElementEffectAdd_Blue )
						valueToApply *= ( Rune.getBaseRune( Rune.RuneGameList.RUNEG_STONE_BLESS_BLUE ).probability / 100 );
				}
		}
		
		// Example: an ability value of 30 with no flag set gives 1 + 30 / 100 = 1.3; a negative
		// ability value gives a factor below 1.
		float tValue = ( valueToApply / 100);
		resultValue = 1 + tValue;
		return(resultValue);
	}

	/// <summary>
	/// Builds a still buffer: isStillBuffer is set to true, no skill scaling is applied, and
	/// CurrentDuration starts at the full TotalDuration.
	/// </summary>
	public static Buffer setStillBufferParameter( Rune.RuneGameList runeID, int lv )
	{
		Buffer retValue = new Buffer();
		//store param.
		Rune aRune = Rune.getEnhancedRune( runeID, lv );
		retValue.ID		=	aRune.ID;
		retValue.LV		=	lv;
		retValue.keyName		=	aRune.keyName;
		retValue.name			=	aRune.name;
		retValue.Description	=	Rune.runeDescription( runeID, lv, true );
		retValue.power			=	aRune.power;
		retValue.probability	=	aRune.probability;

		retValue.TotalDuration	=	(float) aRune.time;
		retValue.CurrentDuration =	retValue.TotalDuration;
		retValue.timeInterval	=	aRune.timeInterval;
		retValue.ExistTime		=	0;
		retValue.isStillBuffer = true;
		
		retValue.Type			=	(Rune.RuneTypeList) aRune.Type;

		return( retValue );
	}
	
	/// <summary>
	/// Returns true at the first buf entry with an ordinary type; an empty list returns false.
	/// </summary>
	public static bool checkHasAnyBuffer( Player target )
	{
		foreach( Buffer aBuf in target.buf )
		{
			// Type values below RUNE_TYPE_POISON_START count as ordinary effects; poison and
			// disease types sit above it, so reordering the RuneTypeList enum changes every check
			// in this class.
			if ( (int) aBuf.Type < (int) Rune.RuneTypeList.RUNE_TYPE_POISON_START )
				return ( true );
		}
		
		return( false );
	}

	/// <summary>
	/// Same test as checkHasAnyBuffer but over debuf, so poison or disease entries alone do not
	/// count.
	/// </summary>
	public static bool checkHasAnyDeBuffer( Player target )
	{
		foreach( Buffer aBuf in target.debuf )
		{
			if ( (int) aBuf.Type < (int) Rune.RuneTypeList.RUNE_TYPE_POISON_START )	// debuffer
				return ( true );
		}
		
		return( false );
	}
	
	/// <summary>
	/// Like checkHasAnyDeBuffer, but entries built as still buffers are skipped.
	/// </summary>
	public static bool checkHasAnyNonStillDeBuffer( Player target )
	{
		foreach( Buffer aBuf in target.debuf )
		{
			if ( ( (int) aBuf.Type < (int) Rune.RuneTypeList.RUNE_TYPE_POISON_START ) && ( !aBuf.isStillBuffer ) )	// debuffer
				return ( true );
		}
		
		return( false );
	}	
	
	public static bool checkHasAnyPoison( Player target )
	{
		foreach( Buffer aBuf in target.debuf )
		{
			// Poison is the open range strictly between the POISON_START and POISON_END markers; the
			// markers themselves never match.
			if ( (int) aBuf.Type > (int) Rune.RuneTypeList.RUNE_TYPE_POISON_START )
				if ( (int) aBuf.Type < (int) Rune.RuneTypeList.RUNE_TYPE_POISON_END )
					return ( true );
		}
		
		return( false );
	}
	
	/// <summary>
	/// With isIncludeLower, any poison whose type lies above POISON_START and at or below
	/// poisonType matches, so poison types ordered earlier in the enum also count. Without it only
	/// an exact Type match counts, and that path does not test the poison range at all.
	/// </summary>
	public static bool checkHasSpecificPoison( Player target, Rune.RuneTypeList poisonType, bool isIncludeLower )
	{
		if ( isIncludeLower )
		{
			foreach( Buffer aBuf in target.debuf )
			{
				if ( (int) aBuf.Type > (int) Rune.RuneTypeList.RUNE_TYPE_POISON_START )
					if ( (int) aBuf.Type <= (int) poisonType )
						if ( (int) aBuf.Type < (int) Rune.RuneTypeList.RUNE_TYPE_POISON_END )
							return ( true );
			}
		}
		else
		{
			foreach( Buffer aBuf in target.debuf )
			{
				if ( aBuf.Type == poisonType )
					return ( true );
			}
		}
		return( false );
	}
	
	public static bool checkHasAnyDisease( Player target )
	{
		foreach( Buffer aBuf in target.debuf )
		{
			// Disease uses its own open range between DISEASE_START and DISEASE_END, separate from the
			// poison range.
			if ( (int) aBuf.Type > (int) Rune.RuneTypeList.RUNE_TYPE_DISEASE_START )
				if ( (int) aBuf.Type < (int) Rune.RuneTypeList.RUNE_TYPE_DISEASE_END )
					return ( true );
		}
		
		return( false );
	}
	
	/// <summary>
	/// Mirrors checkHasSpecificPoison over the disease range; the parameter named poisonType
	/// carries the disease type to compare.
	/// </summary>
	public static bool checkHasSpecificDisease( Player target, Rune.RuneTypeList poisonType, bool isIncludeLower )
	{
		if ( isIncludeLower )
		{
			foreach( Buffer aBuf in target.debuf )
			{
				if ( (int) aBuf.Type > (int) Rune.RuneTypeList.RUNE_TYPE_DISEASE_START )
					if ( (int) aBuf.Type <= (int) poisonType )
						if ( (int) aBuf.Type < (int) Rune.RuneTypeList.RUNE_TYPE_DISEASE_END )
							return ( true );
			}
		}
		else
		{
			foreach( Buffer aBuf in target.debuf )
			{
				if ( aBuf.Type == poisonType )
					return ( true );
			}
		}
		return( false );
	}
	
	/// <summary>
	/// A null target or buf returns false. debuf is then scanned with no null test of its own, so
	/// it must be set whenever buf is. Matches by rune ID in either list.
	/// </summary>
	public static bool checkHasBuffer( Player target, Rune.RuneGameList ID )
	{
		if ( target == null )
			return(false);
		
		if ( target.buf == null )
			return(false);
		
		foreach( Buffer aBuf in target.buf )
		{
			if ( aBuf.ID == ID )
				return ( true );
		}
		
		foreach( Buffer aBuf in target.debuf )
		{
			if ( aBuf.ID == ID )
				return ( true );
		}

		return( false );
	}
	
	/// <summary>
	/// Returns the first entry with this ID, searching buf before debuf, or null when none matches;
	/// target and both of its lists must be non-null.
	/// </summary>
	public static Buffer getBuffer( Player target, Rune.RuneGameList ID )
	{
		foreach( Buffer aBuf in target.buf )
		{
			if ( aBuf.ID == ID )
				return ( aBuf );
		}		
		foreach( Buffer aBuf in target.debuf )
		{
			if ( aBuf.ID == ID )
				return ( aBuf );
		}	
		return ( null );
	}
	
	public static Rune.RuneTypeList bufferTypeID( Buffer buffer )
	{
		return(buffer.Type);
	}
  
  	/// <summary>
  	/// Each picker passes the pool's last valid index as the upper bound of GlobatData.rndValue and
  	/// uses the result directly as the index, so the pool must not be empty.
  	/// </summary>
  	public static Rune.RuneGameList getElementPowerBuffer()
	{
		return( Buffer.elementPowerArray[ GlobatData.rndValue ( 0, Buffer.elementPowerArray.Length - 1 ) ] );
  	}
	
	public static Rune.RuneGameList getRandomBuffer()
	{
		return( Buffer.randomBufferArray[ GlobatData.rndValue ( 0, Buffer.randomBufferArray.Length - 1 ) ] );
	}
	
  	public static Rune.RuneGameList getRandomDeBuffer()
	{
		return( Buffer.randomDeBufferArray[ GlobatData.rndValue ( 0, Buffer.randomDeBufferArray.Length - 1 ) ] );
  	}
	
  	public static Rune.RuneGameList getLV2RandomBuffer()
	{
		return( Buffer.randomL2BufferArray[ GlobatData.rndValue ( 0, Buffer.randomL2BufferArray.Length - 1 ) ] );
  	}
  	public static Rune.RuneGameList getLV2RandomDeBuffer()
	{
		return( Buffer.randomL2DeBufferArray[ GlobatData.rndValue ( 0, Buffer.randomL2DeBufferArray.Length - 1 ) ] );
  	}
 	
	/// <summary>
	/// Draws from the five-entry pool, the only one holding RUNE_MON_DEBUFFER_OTH_DOUBT_WORD.
	/// </summary>
	public static Rune.RuneGameList getMadRandomDeBuffer()
	{
		return( Buffer.randomMadDeBufferArray[ GlobatData.rndValue ( 0, Buffer.randomMadDeBufferArray.Length - 1 ) ] );
  	}
 
  	public static Rune.RuneGameList getLV3RandomBuffer()
	{
		return( Buffer.randomL3BufferArray[ GlobatData.rndValue ( 0, Buffer.randomL3BufferArray.Length - 1 ) ] );
  	}
}
