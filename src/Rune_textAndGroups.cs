/*
 * Builds Rune objects from '@'-separated table rows, turns their localized descriptions into
 * display text by filling placeholder tokens with stats, applies enhancement levels to stats, and
 * sorts rune IDs into groups. setRuneByString fills fields in a fixed column order. The
 * description builders start from the rune returned by getEnhancedRune and chain: runeDescription
 * runs runeSubDescription, then runeSubBufferDescription, which expands one embedded {【ID】}
 * reference into a nested description and then lets replaceRuneNameInDescription swap one 【[[ID]]】
 * marker for a rune name. Painfreeze bounds are generated on first use into shared GlobatData
 * state and reused after that, and most group tests compare the integer value of RuneGameList
 * against fixed ranges.
 */
using UnityEngine;

public partial class Rune {

	/// <summary>
	/// Reads fields by position from 27 columns (indices 0 to 26), so the column order here must
	/// match the table exactly. A row with fewer fields throws IndexOutOfRangeException, extra
	/// fields are ignored, and a non-numeric cell in a numeric column makes Parse throw.
	/// </summary>
	private void setRuneByString( uint ID ,  string excelString ){

		// Every '-' in the row becomes '0', so an empty numeric cell written as '-' parses as 0.
		// Text columns such as keyName and buffer_message get the same replacement.
		string strForConvertEmptyStringToZero = excelString.Replace ('-', '0');
		string[] infoDetailString = strForConvertEmptyStringToZero.Split ('@');

		int counter = 0;

		// Each rune starts at level 1; applyEnhanceLv later raises LV and the stats together.
		LV = 1;
		this.ID = ( RuneGameList )ID;  
		runeNO = int.Parse(infoDetailString[counter]); ++counter;

		keyName = infoDetailString[counter]; ++counter;

		Type = runeTypeDictionary( infoDetailString[counter] ); ++counter;

		power = float.Parse(infoDetailString[counter]); ++counter;

		probability = float.Parse(infoDetailString[counter]); ++counter;

		time = uint.Parse(infoDetailString[counter]); ++counter;

		timeInterval = uint.Parse(infoDetailString[counter]); ++counter;

		cost = uint.Parse(infoDetailString[counter]); ++counter;


		EnhancePower = float.Parse(infoDetailString[counter]); ++counter;

		EnhanceProbability = float.Parse(infoDetailString[counter]); ++counter;

		EnhanceTime = float.Parse(infoDetailString[counter]); ++counter;

		EnhanceBaseCost = uint.Parse(infoDetailString[counter]); ++counter;



		soundName = infoDetailString[counter]; ++counter;

		ShopPrice= uint.Parse(infoDetailString[counter]); ++counter;

		ItemLV = uint.Parse(infoDetailString[counter]); ++counter;




		coolDown = float.Parse(infoDetailString[counter]); ++counter;

		animate_effect = infoDetailString[counter]; ++counter;

		animate_color = getColorByString( infoDetailString[counter] ); ++counter;

		animate_scale = float.Parse(infoDetailString[counter]); ++counter;

		animate_particle = infoDetailString[counter]; ++counter;

		buffer_message = infoDetailString[counter]; ++counter;

		// The red, green and purple defaults are fixed at zero and consume no column, so the three
		// columns read between them are the monster skill level values.
		default_red = 0f;
		monSkillBaseLv = float.Parse(infoDetailString[counter]); ++counter;

		default_green = 0f;
		monSkillIncreaseLvUnit= float.Parse(infoDetailString[counter]); ++counter;

		default_purple = 0f;
		monSkillMaxLv = float.Parse(infoDetailString[counter]); ++counter;

		// Index 26 is the last column, which is why this read does not advance the counter.
		default_white = float.Parse(infoDetailString[counter]); ++counter;
		default_yellow = float.Parse(infoDetailString[counter]); ++counter;
		default_blue = float.Parse(infoDetailString[counter]); 


		// Localization keys come from keyName, e.g. keyName "FOO" looks up "R_FOO" for the name
		// and "R_FOO_D" for the description.
		string loc_name = "R_"+ keyName;
		string loc_description = "R_"+ keyName+"_D";

		name = Localization.Get( loc_name );
		Description = Localization.Get( loc_description );
		// The {lock20} token marks a rune with a level-20 ability. The flag is read by
		// applyEnhanceLv, which also replaces the token with unlock or hint text.
		if (Description.Contains ("{lock20}")) {
			isLV20Unlock = true;
		}
		// The running cost starts at the table cost.
		currentCost = cost;
	}

	private void debugMessage(RuneGameList ID ){
		Debug.LogError ("" + ID + " debugMessage");
	}

	/// <summary>
	/// The match is case-sensitive: only exactly "red" gives the pink tint (255,165,165), and any
	/// other string gives white.
	/// </summary>
	private static Color getColorByString(string colorStr )
	{
		if( colorStr.Equals("red") ){
			return new Color32(255, 165, 165, 255);  
		}
		return Color.white;
	}

	/// <summary>
	/// Like runeSubDescription, but shows the ability bonus as "(+n)" after a stat, where n is the
	/// ceiling of the added value, e.g. power 10 with an added 2.3 becomes "10(+3)". A bonus is
	/// shown only when the rune's matching Enhance value is nonzero and the rounded bonus is
	/// nonzero.
	/// </summary>
	public static string runeSubDescription_Ability( RuneGameList runeID , int enhanceLv  , bool isStillBuffer , int abilityPercent   )
	{

		Rune rune = getEnhancedRune( runeID , enhanceLv );
		string tString = rune.Description;

		float tAddedValue = Rune.getAbilityEffectAddedValue( rune ,  abilityPercent );
		int itAdded = Mathf.CeilToInt( tAddedValue );

		// These two runes take an early return. They get power, probability and monster-name
		// substitution only, and their time tokens are left unreplaced.
		if (runeID == RuneGameList.RUNE_COMPOSE_SOULDRAINER || runeID == RuneGameList.RUNE_COMPOSE_LIFESOURCE )
		{
			// Placeholder only; one of the two branches below always overwrites it.
			Monster.MonsterList monsterID = Monster.MonsterList.MON001_RAT;

			tString = tString.Replace ("<power>", rune.power.ToString ()+ "(+" + itAdded.ToString( "F0") + ")"  );
			tString = tString.Replace ("<probability>", rune.probability.ToString ());

			if (runeID == RuneGameList.RUNE_COMPOSE_SOULDRAINER) {
				monsterID = GlobatData.getSoulDrainerMonster ();
			}else{
				monsterID = GlobatData.getLifeJewelryMonster ();
			}
			tString = tString.Replace ("<mon>", Monster.getMonsterByID( monsterID , false ).name  );

			return tString;
		}

		// Painfreeze bounds come from shared state and may be generated on this call (see
		// getRuneCustomMaxValue).
		if (rune.ID == RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE) {
			
			tString = tString.Replace( "<maxvalue>", Rune.getRuneCustomMaxValue( rune.ID ).ToString() );
			tString = tString.Replace( "<minvalue>", Rune.getRuneCustomMinValue( rune.ID ).ToString() );
			
		}
		if (rune.EnhancePower != 0f && itAdded != 0  ) {
			tString = tString.Replace ("<power>", rune.power.ToString ()+ "(+" + itAdded.ToString( "F0") + ")"  );
		}else{
			tString = tString.Replace ("<power>", rune.power.ToString ());
		}
		// Replacing <time> with "--" here means the later <time> replacement finds nothing, so a
		// still-active buffer never shows a time bonus.
		if (isStillBuffer) {
			tString = tString.Replace ("<time>", "--");
			tString = tString.Replace ("<stilltime>", rune.time.ToString ());
		}


		// The same variable is reused for each stat, so each bonus is recomputed and rounded just
		// before its own token is replaced.
		tAddedValue = Rune.getAbilityEffectTimeValue( rune ,  abilityPercent );
		itAdded = Mathf.CeilToInt( tAddedValue );
		if (rune.EnhanceTime != 0f && itAdded != 0  ) {
			tString = tString.Replace ("<time>", rune.time.ToString ()+ "(+" + itAdded.ToString( "F0") + ")"  );
		}else{
			tString = tString.Replace ("<time>", rune.time.ToString ());
		}
		 
		tAddedValue = Rune.getAbilityEffectProbValue( rune ,  abilityPercent );
		itAdded = Mathf.CeilToInt( tAddedValue );

		// Forcing zero makes the probability branch below fall to the plain value for this rune.
		if( runeID == RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET){
			itAdded =0;
		}

		if (rune.EnhanceProbability != 0f && itAdded != 0 ) {
			tString = tString.Replace ("<probability>", rune.probability.ToString ()+ "(+" + itAdded.ToString( "F0") + ")"  );
		}else{
			tString = tString.Replace ("<probability>", rune.probability.ToString ());
		}
		tString = tString.Replace ("<timeInterval>", rune.timeInterval.ToString ());

		return tString;

	}

	/// <summary>
	/// Fills &lt;power&gt;, &lt;time&gt;, &lt;probability&gt; and &lt;timeInterval&gt; from the
	/// rune at the given level, with no ability bonus. When isStillBuffer is set, &lt;time&gt;
	/// shows "--" and &lt;stilltime&gt; carries the duration.
	/// </summary>
	public static string runeSubDescription( RuneGameList runeID , int enhanceLv  , bool isStillBuffer   )
	{
		Rune rune = getEnhancedRune( runeID , enhanceLv );
		string tString = rune.Description;

		tString = tString.Replace ("<power>", rune.power.ToString ());
		if (isStillBuffer) {
			tString = tString.Replace ("<time>", "--");
			tString = tString.Replace ("<stilltime>", rune.time.ToString ());
		} else {
			tString = tString.Replace ("<time>", rune.time.ToString ());
		}

		tString = tString.Replace ("<probability>", rune.probability.ToString ());
		tString = tString.Replace ("<timeInterval>", rune.timeInterval.ToString ());

		// The <mon> token is filled from the monster that GlobatData currently holds for that
		// rune, so the text can change between calls.
		if (runeID == RuneGameList.RUNE_COMPOSE_SOULDRAINER || runeID == RuneGameList.RUNE_COMPOSE_LIFESOURCE )
		{
			Monster.MonsterList monsterID = Monster.MonsterList.MON001_RAT;

			if (runeID == RuneGameList.RUNE_COMPOSE_SOULDRAINER) {
				monsterID = GlobatData.getSoulDrainerMonster ();
			}else{
				monsterID = GlobatData.getLifeJewelryMonster ();
			}
			tString = tString.Replace ("<mon>", Monster.getMonsterByID( monsterID , false ).name  );
		}

		if (rune.ID == RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE) {
			
			tString = tString.Replace( "<maxvalue>", Rune.getRuneCustomMaxValue( rune.ID ).ToString() );
			tString = tString.Replace( "<minvalue>", Rune.getRuneCustomMinValue( rune.ID ).ToString() );
			
		}

		return tString;
	}



	/// <summary>
	/// Expands the first {【ID】} reference in originString into "【Name:nested description】", where
	/// ID must be a RuneGameList member name. The end marker must come after the start marker. A
	/// string with neither marker still goes through the rune-name pass.
	/// </summary>
	public static string runeSubBufferDescription( RuneGameList mainRuneID , int enhanceLv , string originString , bool isLevelUpDescription  )
	{

		string tString = originString;

		int indexStart = originString.IndexOf("{【") ;
		int indexEnd = originString.IndexOf("】}") ;

		if( indexStart == -1 || indexEnd == -1 ){ 
		
			tString = replaceRuneNameInDescription( tString );
			return tString;
		}

		// Both markers are two characters long. In "A{【RUNE_X】}B", start is 1 and end is 9, so
		// length is 9-1-2=6 and the Substring starting at 3 gives "RUNE_X".
		int length = indexEnd - indexStart - 2;



		string bufferRuneName = originString.Substring (indexStart + 2, length);
		// Enum.Parse is case-sensitive and throws ArgumentException when the text names no member.
		RuneGameList bufferRuneID = ( RuneGameList )System.Enum.Parse(typeof( RuneGameList ) , bufferRuneName );
		Rune tBaseRune = getBaseRune( bufferRuneID );

		// God weapons describe their nested rune at four times their own level, e.g. level 3 shows
		// the nested rune at level 12.
		if (Rune.checkIsGodWeapon (mainRuneID)) {
			enhanceLv *= 4;
		}
		string replacString = Rune.runeSubDescription(bufferRuneID , enhanceLv , false );


		// A level-up preview swaps in runeLvUpSubDescription of the enhanced nested rune.
		// tBaseRune now holds that enhanced rune, and its name is used below.
		if (isLevelUpDescription) {
			tBaseRune = getEnhancedRune( bufferRuneID , enhanceLv );
			replacString = Rune.runeLvUpSubDescription( tBaseRune , mainRuneID  );
		}



		string header =  originString.Substring (0, indexStart  );
		// The part after "】}" starts two characters past indexEnd. In the example above that is
		// Substring(11, 1), giving "B".
		string adder = originString.Substring (indexEnd +2, originString.Length - indexEnd -2 );

		string replacRuneNameString =  "【" + tBaseRune.name +":" + replacString +"】";

		tString =  header +  replacRuneNameString + adder ;

		// The name marker pass runs after expansion, so it also catches a marker that came in with
		// the nested description.
		tString = replaceRuneNameInDescription(tString );
		return tString;
	}


	/// <summary>
	/// Swaps the first 【[[ID]]】 marker for 【Name】 using the base rune's localized name. Both
	/// markers are three characters long, which gives the +3 and -3 offsets. A string lacking
	/// either marker is returned unchanged.
	/// </summary>
	private static string replaceRuneNameInDescription(string originString )
	{
		int indexStart = originString.IndexOf("【[[") ;
		int indexEnd = originString.IndexOf("]]】") ;
		if( indexStart == -1 || indexEnd == -1 ){ 
			
			return originString;
		}
		
		int length = indexEnd - indexStart - 3;
		string bufferRuneName = originString.Substring (indexStart + 3, length);
		RuneGameList bufferRuneID = ( RuneGameList )System.Enum.Parse(typeof( RuneGameList ) , bufferRuneName );
		Rune tBaseRune = getBaseRune( bufferRuneID );
		
		string header =  originString.Substring (0, indexStart  );
		string adder = originString.Substring (indexEnd + 3, originString.Length - indexEnd - 3 );
		
		
		string replacRuneNameString =  "【" + tBaseRune.name +"】"; 
		
		return header +  replacRuneNameString + adder;
	}

	/// <summary>
	/// Full player-facing description: the rune's own tokens first, then the embedded buffer
	/// expansion. The level defaults to 1.
	/// </summary>
	public static string runeDescription( RuneGameList runeID , int enhanceLv = 1, bool isStillBuffer = false){
		
		string tString = runeSubDescription( runeID , enhanceLv , isStillBuffer  ); 

		tString = runeSubBufferDescription( runeID , enhanceLv  , tString , false );

		return tString;
	}

	/// <summary>
	/// Same chain as runeDescription, but the first step shows ability-percent bonuses.
	/// </summary>
	public static string runeDescription_Ability( RuneGameList runeID , int enhanceLv , bool isStillBuffer , int percent ){
		
		string tString = runeSubDescription_Ability( runeID , enhanceLv , isStillBuffer , percent   ); 
		tString = runeSubBufferDescription( runeID , enhanceLv  , tString , false );
		
		return tString;
	}

	/// <summary>
	/// Previews the next level using the stats of the rune passed in. It shows value plus
	/// increment, e.g. power 10 with EnhancePower 2 under a god weapon (chk 4) becomes "18(+8)".
	/// Bracketed hex colour tags wrap the changed numbers, and [-] closes the colour opened before
	/// it.
	/// </summary>
	public static string runeLvUpSubDescription( Rune rune  , RuneGameList mainRuneID   ){

		string tString = "[000000]" + rune.Description;

		// The multiplier matches runeSubBufferDescription, which raises nested levels fourfold for
		// god weapons.
		int chk = 1;
		if (Rune.checkIsGodWeapon (mainRuneID)) {
			chk = 4;
		}


		tString = tString.Replace ("<timeInterval>", rune.timeInterval.ToString ());

		if (rune.EnhancePower != 0f) {
			float tValue = rune.power + rune.EnhancePower*chk;
			tString = tString.Replace ("<power>", "[-][FFFFFF]"+ tValue.ToString()+"(+"+ rune.EnhancePower*chk+ ")[-][000000]");
		}else{
			tString = tString.Replace ("<power>", rune.power.ToString ());
		}
			

		if (rune.EnhanceProbability != 0f) {
			float tValue = rune.probability + rune.EnhanceProbability*chk;
			tString = tString.Replace ("<probability>", "[-][FFFFFF]"+ tValue.ToString()+"(+"+rune.EnhanceProbability*chk + ")[-][000000]");
		}else{
			tString = tString.Replace ("<probability>", rune.probability.ToString ());
		}

		if (rune.EnhanceTime != 0f) {
			
			float tValue = rune.time + rune.EnhanceTime*chk;
			tString = tString.Replace ("<time>", "[-][FFFFFF]"+ tValue.ToString()+"(+" + rune.EnhanceTime*chk+ ")[-][000000]");
		}else{
			tString = tString.Replace ("<time>", rune.time.ToString ());
		}


		// These three runes lose 5 cooldown per level in applyEnhanceLv, so the preview shows
		// coolDown minus 5, e.g. 60 becomes 55.
		if (rune.ID == RuneGameList.RUNE_COMPOSE_TIME_JUMP || rune.ID == RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER ||rune.ID == RuneGameList.RUNE_COMPOSE_RUNE_CONVERT ) {

			string timejumpMsg = Localization.Get ("RuneLevelUpMessage_TimeJump");
			timejumpMsg = timejumpMsg.Replace ("{cooldown}", (rune.coolDown - 5).ToString ());
			tString += timejumpMsg;
		}


		if (rune.ID == RuneGameList.RUNE_COMPOSE_SOULDRAINER || rune.ID == RuneGameList.RUNE_COMPOSE_LIFESOURCE )
		{
			Monster.MonsterList monsterID = Monster.MonsterList.MON001_RAT;

			if (rune.ID == RuneGameList.RUNE_COMPOSE_SOULDRAINER) {
				monsterID = GlobatData.getSoulDrainerMonster ();
			}else{
				monsterID = GlobatData.getLifeJewelryMonster ();
			}
			tString = tString.Replace ("<mon>", Monster.getMonsterByID( monsterID , false ).name  );
		}

		if (rune.ID == RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE) {
			
			tString = tString.Replace( "<maxvalue>", Rune.getRuneCustomMaxValue( rune.ID ).ToString() );
			tString = tString.Replace( "<minvalue>", Rune.getRuneCustomMinValue( rune.ID ).ToString() );
			
		}

		// Closes the colour opened by the leading tag.
		tString += "[-]";
		return tString;
	}





	/// <summary>
	/// The outer rune is previewed with RUNE_GEM_NONE as the main ID, so its own increments use a
	/// multiplier of 1. The rune's own ID and LV still drive the god-weapon scaling of any nested
	/// reference.
	/// </summary>
	public static string runeLvUpDescription( Rune rune  ){

		string tSubRune = runeLvUpSubDescription (rune , RuneGameList.RUNE_GEM_NONE );


		string tString = runeSubBufferDescription ( rune.ID ,(int) rune.LV , tSubRune , true );
		return tString;
	}

	/// <summary>
	/// Adds Enhance value × (lv-1) to the stats held in the rune, changing the object in place. It
	/// expects base stats, and a second call adds the increments again. Example: power 10,
	/// EnhancePower 1.5, lv 5 gives 10+1.5×4 = 16.
	/// </summary>
	public static void applyEnhanceLv( Rune rune , int lv ){

		int valueX = lv - 1;

		if (rune.EnhancePower != 0f) {
			rune.power = rune.power + rune.EnhancePower*valueX;
		}
		if (rune.EnhanceProbability != 0f) {
			rune.probability = rune.probability + rune.EnhanceProbability*valueX;
		}
		if (rune.EnhanceTime != 0f) {
			// The time increment is truncated to uint, e.g. EnhanceTime 0.5 at lv 4 adds (uint)1.5
			// = 1.
			rune.time = rune.time + (uint)(rune.EnhanceTime*valueX);
		}

		if (rune.ID == RuneGameList.RUNE_COMPOSE_TIME_JUMP || 
			rune.ID == RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER || 
			rune.ID == RuneGameList.RUNE_COMPOSE_RUNE_CONVERT ) {
			
			// Cooldown drops 5 per level above 1, e.g. lv 5 subtracts 20.
			rune.coolDown = rune.coolDown - ( 5 * (lv-1) );
		}


		// The unlock needs both the level and the {lock20} flag set in setRuneByString. Without
		// both, the token becomes the level-20 hint text instead.
		if( lv >= MAX_RUNE_LV  && rune.isLV20Unlock  )
		{

			if (rune.ID == RuneGameList.RUNE_ATTACK_DMG_WP_KNIFE ||
				rune.ID == RuneGameList.RUNE_ATTACK_DMG_WP_RAPIER ||
				rune.ID == RuneGameList.RUNE_ATTACK_DMG_WP_IRON_SWORD ||
				rune.ID == RuneGameList.RUNE_ATTACK_DMG_WP_SCIMITAR ||
				rune.ID == RuneGameList.RUNE_ATTACK_DMG_WP_STEEL_SWORD ) 
			{
				
				rune.cost = 3;

			}else if( rune.ID == RuneGameList.RUNE_ATTACK_DMG_MG_FIRE_SPEAR ||
						rune.ID == RuneGameList.RUNE_ATTACK_DMG_MG_ICE_LANCE ||
						rune.ID == RuneGameList.RUNE_ATTACK_DMG_MG_LIGHT_SPEAR ||
						rune.ID == RuneGameList.RUNE_ATTACK_DMG_MG_ROCK_BLADE ||
						rune.ID == RuneGameList.RUNE_ATTACK_DMG_MG_HOLY_BOLT ) 
			{
				rune.cost= 2;
			}else if(rune.ID == RuneGameList.RUNE_BUFFER_OTH_DEFEND_STANCE ){
				
				// At unlock, Defend Stance's duration grows by its power, truncated to uint.
				rune.time += ( uint )rune.power;
			}



			rune.Description = rune.Description.Replace( "{lock20}",  Localization.Get("RuneSpecialAbilityUnlock") ) ;
		}else{
			rune.Description = rune.Description.Replace( "{lock20}",  Localization.Get("RuneSpecialAbilityLV20") ) ;
		}

		// LV is set last, after every stat has been derived from the lv argument.
		rune.LV = ( uint )lv;

	}


	/// <summary>
	/// True for exactly the four listed monster examine effects.
	/// </summary>
	public static bool runeIsExamineGroup( RuneGameList runeID  ){
		
		

		if( runeID == RuneGameList.RUNE_MON_ATTACK_EFT_ACCURATE_EXAMINE ||
			runeID == RuneGameList.RUNE_MON_ATTACK_EFT_AGILITY_EXAMINE ||
			runeID == RuneGameList.RUNE_MON_ATTACK_EFT_COMBAT_EXAMINE ||
			runeID == RuneGameList.RUNE_MON_ATTACK_EFT_DEFENSE_EXAMINE ){
			
			return true;
		}
		return false;
	}


	/// <summary>
	/// A fixed list of compose attacks, including every god weapon, that fall outside the numeric
	/// attack range.
	/// </summary>
	public static bool runeIsUniqueAttackGroup( RuneGameList runeID  ){

		if( runeID == RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE ||
			runeID == RuneGameList.RUNE_COMPOSE_HUNDRED_FIST ||
			runeID == RuneGameList.RUNE_COMPOSE_BOOMERANG ||
			runeID == RuneGameList.RUNE_COMPOSE_RUNE_SLASH ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_FLAME_SWORD ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_EBONY_STAFF ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_DARKTOOTH ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_SHINING_DAGGER ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_ROCKSHELL_AXE ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_RIPPLE_WARHAMMER ||
			runeID == RuneGameList.RUNE_COMPOSE_SOULDRAINER ||
			runeID == RuneGameList.RUNE_COMPOSE_LIFE_ORB ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The list is consulted only when includeUnique is set and the range test fails.
	/// </summary>
	public static bool runeIsAttackGroup( RuneGameList runeID , bool includeUnique ){
		bool flag = runeIsAttackGroup( runeID );  
		if (includeUnique && !flag) {
			flag = runeIsUniqueAttackGroup( runeID );
		}
		return flag;
	}

	/// <summary>
	/// Values 2 to 999 count as attack. The bounds 1 and 1000 are excluded.
	/// </summary>
	public static bool runeIsAttackGroup( RuneGameList runeID ){
		if( (int)runeID > 1 && (int)runeID < 1000  )
		{ return true ;}
		return false;
	}

	/// <summary>
	/// Loads the base rune and returns false only for the three damage types. Every other type,
	/// defenses included, returns true.
	/// </summary>
	public static bool runeIsOTHAttackGroup( RuneGameList runeID  ){
		Rune tRune = Rune.getBaseRune( runeID );

		if (tRune.Type == RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE ||
			tRune.Type == RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE ||
			tRune.Type == RuneTypeList.RUNE_TYPE_VOID_DAMAGE) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Values 1001 to 1999. Like the other range tests, the exact bounds 1000 and 2000 belong to no
	/// group.
	/// </summary>
	public static bool runeIsHealGroup( RuneGameList runeID ){

		if( (int)runeID > 1000 && (int)runeID < 2000  )
		{ return true ;}
		return false;
	}

	/// <summary>
	/// Values 2001 to 2999.
	/// </summary>
	public static bool runeIsRecoveryGroup( RuneGameList runeID ){
		if( (int)runeID > 2000 && (int)runeID < 3000  )
		{ return true ;}
		return false;

	}

	/// <summary>
	/// Values 3001 to 3999.
	/// </summary>
	public static bool runeIsBufferGroup( RuneGameList runeID ){
		if( (int)runeID > 3000 && (int)runeID < 4000  )
		{ return true ;}
		return false;
	}
	/// <summary>
	/// Values 4001 to 65534.
	/// </summary>
	public static bool runeIsDeBufferGroup( RuneGameList runeID ){

		if( (int)runeID > 4000 && (int)runeID < 65535  )
		{ return true ;}
		return false;

	}

	/// <summary>
	/// Any value above 536870912 counts as compose.
	/// </summary>
	public static bool runeIsComposeGroup( RuneGameList runeID ){
		if( (int)runeID > 536870912  )
		{ return true ;}
		return false;
	}
	/// <summary>
	/// Compares the base rune's type by integer value, 11 to 15. Each check loads the base rune
	/// through a separate call.
	/// </summary>
	public static bool runeIsPoisonGroup( RuneGameList runeID ){
		if( (int)getBaseRune( runeID ).Type > 10 && (int)getBaseRune( runeID ).Type < 16  )
		{ return true ;}
		return false;
	}

	/// <summary>
	/// The same seven god weapons that checkIsGodWeapon lists.
	/// </summary>
	public static bool runeIsNoEnhanceGroup( RuneGameList runeID ){

		if( runeID == RuneGameList.RUNE_COMPOSE_GOD_FLAME_SWORD ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_EBONY_STAFF ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_DARKTOOTH  ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_SHINING_DAGGER  ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET  ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_ROCKSHELL_AXE  ||
			runeID == RuneGameList.RUNE_COMPOSE_GOD_RIPPLE_WARHAMMER 
			){
			
			return true;
		}
		return false;
	}

	/// <summary>
	/// Scans the six skill slots, skips empty ones and checks only each skill's r1 rune. The first
	/// heal-range rune found returns true.
	/// </summary>
	public static bool hasHealRune( Player target  ){
		Skill[] skillArr = new Skill[]{ target.skill01, target.skill02 , target.skill03 , target.skill04 , target.skill05 , target.skill06   };

		foreach( Skill skill in skillArr ){
			

			if( skill == null ){ 
				continue;
			}

			if( Rune.runeIsHealGroup( skill.r1 )  ){ 
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// ID 0 and recovery runes cannot be enhanced. Compose runes stop at player level 5 and all
	/// others at 20, using the player's current copy from getPlayerRune.
	/// </summary>
	public static bool runeCanBeEnhance( Rune.RuneGameList runeID )
	{
		if ((int)runeID == 0) {
			return false;
		}

		if (Rune.runeIsRecoveryGroup (runeID)) {
			return false;
		}

		if (Rune.runeIsComposeGroup (runeID) && Rune.getPlayerRune (runeID).LV >= 5) {
			return false;
		}

		if( Rune.getPlayerRune( runeID ).LV >= 20  ){
			return false;
		}

		return true;
	}

	/// <summary>
	/// The order of checks picks the class when ranges could overlap. IDs in no range, such as 1 or
	/// 1000, fall back to Class1.
	/// </summary>
	public static string runeClassName( RuneGameList runeID ){
		if( runeIsAttackGroup( runeID ) ){
			return Localization.Get( "Rune_Class1" );
		}else if( runeIsRecoveryGroup( runeID ) || runeIsHealGroup( runeID)  ){
			return Localization.Get( "Rune_Class2" );
		}else if( runeIsBufferGroup( runeID ) ){
			return Localization.Get( "Rune_Class3" );
		}else if( runeIsDeBufferGroup( runeID ) ){
			return Localization.Get( "Rune_Class4" );
		}else if(runeIsComposeGroup( runeID ) ){
			return Localization.Get( "Rune_Class5" );
		}
		return Localization.Get( "Rune_Class1" );
	}

	/// <summary>
	/// Types missing from the switch return an empty string.
	/// </summary>
	public static string runeTypeName( Rune rune ){
		string tString = string.Empty;
		switch (rune.Type) {
		case RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE: tString = Localization.Get( "PHYSICAL_DAMAGE" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE: tString = Localization.Get( "MAGICAL_DAMAGE" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_VOID_DAMAGE: tString = Localization.Get( "VOID_DAMAGE" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_PHYSICAL_DEFENSE: tString = Localization.Get( "PHYSICAL_DEFENSE" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_MAGICAL_DEFENSE: tString = Localization.Get( "MAGICAL_DEFENSE" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_BUFFER: tString = Localization.Get( "BUFFER" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_DEBUFFER: tString = Localization.Get( "DEBUFFER" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_HEAL: tString = Localization.Get( "HEAL" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_DISPEL: tString = Localization.Get( "DISPEL" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_CHARACTERISTICS: tString = Localization.Get( "CHARACTERISTICS" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_POISON_MINOR: tString = Localization.Get( "POISON_MINOR" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_POISON_LESSER: tString =Localization.Get( "POISON_LESSER" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_POISON_MEDIUM: tString = Localization.Get( "POISON_MEDIUM" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_POISON_SERIOUS: tString = Localization.Get( "POISON_SERIOUS" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_POISON_DEADLY: tString = Localization.Get( "POISON_DEADLY" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_DISEASE_MINOR: tString = Localization.Get( "DISEASE_MINOR" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_DISEASE_LESSER: tString = Localization.Get( "DISEASE_LESSER" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_DISEASE_MEDIUM: tString = Localization.Get( "DISEASE_MEDIUM" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_DISEASE_SERIOUS: tString = Localization.Get( "DISEASE_SERIOUS" ) ;
			break;
		case RuneTypeList.RUNE_TYPE_DISEASE_DEADLY: tString = Localization.Get( "DISEASE_DEADLY" ) ;
			break;
		}
		return tString;
	}


	/// <summary>
	/// Table cells carry a trailing comma, so each key includes one. Any unmatched text falls back
	/// to physical damage instead of failing.
	/// </summary>
	private RuneTypeList runeTypeDictionary( string typeString  ){
		switch (typeString) {
			
		case "RUNE_TYPE_PHYSICAL_DAMAGE," : 
			return RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE;	
		case "RUNE_TYPE_MAGICAL_DAMAGE,": 
			return RuneTypeList.RUNE_TYPE_MAGICAL_DAMAGE;	
		case "RUNE_TYPE_VOID_DAMAGE,": 
			return RuneTypeList.RUNE_TYPE_VOID_DAMAGE;	
		case "RUNE_TYPE_PHYSICAL_DEFENSE,": 
			return RuneTypeList.RUNE_TYPE_PHYSICAL_DEFENSE;	
		case "RUNE_TYPE_MAGICAL_DEFENSE,": 
			return RuneTypeList.RUNE_TYPE_MAGICAL_DEFENSE;	
		case "RUNE_TYPE_BUFFER,": 
			return RuneTypeList.RUNE_TYPE_BUFFER;
		case "RUNE_TYPE_DEBUFFER,": 
			return RuneTypeList.RUNE_TYPE_DEBUFFER;
		case "RUNE_TYPE_HEAL,": 
			return RuneTypeList.RUNE_TYPE_HEAL;
		case "RUNE_TYPE_DISPEL," : 
			return RuneTypeList.RUNE_TYPE_DISPEL;
			
		case "RUNE_TYPE_CHARACTERISTICS," : 
			return RuneTypeList.RUNE_TYPE_CHARACTERISTICS;	
			
		case "RUNE_TYPE_POISON_MINOR,": 
			return RuneTypeList.RUNE_TYPE_POISON_MINOR;	
		case "RUNE_TYPE_POISON_LESSER,": 
			return RuneTypeList.RUNE_TYPE_POISON_LESSER;	
		case "RUNE_TYPE_POISON_MEDIUM,": 
			return RuneTypeList.RUNE_TYPE_POISON_MEDIUM;	
		case "RUNE_TYPE_POISON_SERIOUS,": 
			return RuneTypeList.RUNE_TYPE_POISON_SERIOUS;	
		case "RUNE_TYPE_POISON_DEADLY,": 
			return RuneTypeList.RUNE_TYPE_POISON_DEADLY;	
		case "RUNE_TYPE_DISEASE_MINOR,": 
			return RuneTypeList.RUNE_TYPE_DISEASE_MINOR;	
		case "RUNE_TYPE_DISEASE_LESSER,": 
			return RuneTypeList.RUNE_TYPE_DISEASE_LESSER;	
		case "RUNE_TYPE_DISEASE_MEDIUM,": 
			return RuneTypeList.RUNE_TYPE_DISEASE_MEDIUM;	
		case "RUNE_TYPE_DISEASE_SERIOUS," : 
			return RuneTypeList.RUNE_TYPE_DISEASE_SERIOUS;	
		case "RUNE_TYPE_DISEASE_DEADLY,": 
			return RuneTypeList.RUNE_TYPE_DISEASE_DEADLY;	
		}
		return RuneTypeList.RUNE_TYPE_PHYSICAL_DAMAGE;
	}

	private static bool checkIsGodWeapon( RuneGameList rID  ){

		if(  rID == RuneGameList.RUNE_COMPOSE_GOD_FLAME_SWORD ||
			rID == RuneGameList.RUNE_COMPOSE_GOD_EBONY_STAFF ||
			rID == RuneGameList.RUNE_COMPOSE_GOD_DARKTOOTH ||
			rID == RuneGameList.RUNE_COMPOSE_GOD_SHINING_DAGGER ||
			rID == RuneGameList.RUNE_COMPOSE_GOD_LIGHTNING_BAYONET ||
			rID == RuneGameList.RUNE_COMPOSE_GOD_ROCKSHELL_AXE ||
			rID == RuneGameList.RUNE_COMPOSE_GOD_RIPPLE_WARHAMMER  ){
			return true;
		}
		return false;
	}

	/// <summary>
	/// The heal totem is the only rune that answers true.
	/// </summary>
	public static bool checkIsEFTRune( RuneGameList rID   ){ 

		if( rID == RuneGameList.RUNE_HEAL_HEAL_TOTEM  ){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Zero in the shared GlobatData field means "not generated yet". Generating sets both bounds
	/// together, so max and min stay paired across calls.
	/// </summary>
	public static int getRuneCustomMaxValue( RuneGameList rID ){
		switch ( rID ) {
		case RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE:
			if( GlobatData.gv().gRUNE_MON_BUFFER_OTH_PAINFREEZE_MAXVALUE == 0  ){
				generateRuneCustomValue( rID );

			}
			return GlobatData.gv().gRUNE_MON_BUFFER_OTH_PAINFREEZE_MAXVALUE;
		}


		return 0;
	}

	/// <summary>
	/// Mirrors getRuneCustomMaxValue. A zero min also regenerates both bounds, replacing any max
	/// already shown.
	/// </summary>
	public static int getRuneCustomMinValue( RuneGameList rID ){
		switch ( rID ) {
		case RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE:
			if( GlobatData.gv().gRUNE_MON_BUFFER_OTH_PAINFREEZE_MINVALUE == 0  ){
				generateRuneCustomValue( rID );
				
			}
			return GlobatData.gv().gRUNE_MON_BUFFER_OTH_PAINFREEZE_MINVALUE;
		}
		

		return 0;
	}

	/// <summary>
	/// Both bounds sit 80 either side of one random draw, e.g. a draw of 250 gives max 330 and min
	/// 170. A draw of 100 still gives a nonzero min of 20, so the zero check in the getters does
	/// not keep regenerating.
	/// </summary>
	public static void generateRuneCustomValue( RuneGameList rID ){
		int maxValue = 0;
		switch ( rID ) {
		case RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE:
			maxValue = GlobatData.rndValue( 100 , 400 );
			
			GlobatData.gv().gRUNE_MON_BUFFER_OTH_PAINFREEZE_MAXVALUE = maxValue + 80;
			GlobatData.gv().gRUNE_MON_BUFFER_OTH_PAINFREEZE_MINVALUE = maxValue - 80;
			
			
			break;
		}
		
	}
}
