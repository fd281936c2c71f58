// GlobatData.cs
using System.Collections.Generic;
using UnityEngine;
using Parse;




public partial class GlobatData {
    
	// God Gift function
    // player select god gift
    // skillnumber: 1-6
    public static GodGift.GodGiftList getPlayerGodGift(uint skillnumber) {

        // skillnumber is unsigned, so a negative slot can't be passed in and the lower check only
        // catches 0; for example, 0 and 7 both log an error and return GOD_GIFT_NONE.
        if( skillnumber > 6 || skillnumber < 1) {
            Debug.LogError( "Invaild god gift number "+skillnumber ); 
            return GodGift.GodGiftList.GOD_GIFT_NONE; 
        }
        
        // Slots 1 to 6 always format as one digit, so slot 3 gives the key
        // DB_GOD_GIFT_EQUIP_PREFIX followed by "3"; setPlayerGodGift builds the same key, which is
        // what pairs a write with a later read.
        string dataKey = DB_GOD_GIFT_EQUIP_PREFIX + skillnumber.ToString("D1");
        // The stored int is cast straight back to the enum with no check that it names a defined
        // gift.
        return (GodGift.GodGiftList)EncryptedPlayerPrefs.GetInt(dataKey); 
    }

    /// <summary>
    /// Stores the gift for a slot under the same key getPlayerGodGift reads; a slot outside 1 to 6
    /// logs an error and writes nothing.
    /// </summary>
    public static void setPlayerGodGift( uint skillnumber, GodGift.GodGiftList rune ) {

        if( skillnumber > 6 || skillnumber < 1) {
            Debug.LogError( "Invaild god gift number "+skillnumber ); 
            return ; 
        }

        string dataKey = DB_GOD_GIFT_EQUIP_PREFIX + skillnumber.ToString("D1");
        // The enum is saved as its int value, so that value must stay stable for saved data to
        // read back as the same gift.
        EncryptedPlayerPrefs.SetInt( dataKey, (int)rune );
    } 

    /// <summary>
    /// Fills the three god gift shop slots, each with a gift drawn at random from one pool, a stock
    /// count and a price. Every slot's gift, count and price are written to storage right away.
    /// </summary>
    public static void generateGodGiftShopItem(){
        
        // The pool holds every enum value strictly between each *_START marker and the fixed upper
        // bounds that the three loops below test.
        List<GodGift.GodGiftList> tmpGodGift = new List<GodGift.GodGiftList>() ;

        // Counts up from the value after GOD_GIFT_EYE_START and adds each value below 208; it
        // relies on every value in that span being a real gift.
        for( GodGift.GodGiftList godgift = (GodGift.GodGiftList.GOD_GIFT_EYE_START+1) ;
            (int)godgift < 208 ;
            godgift++ ) tmpGodGift.Add( godgift );

        // Same pattern for the span after GOD_GIFT_STONE_START, stopping before 307.
        for( GodGift.GodGiftList godgift = (GodGift.GodGiftList.GOD_GIFT_STONE_START+1) ;
            (int)godgift < 307 ;
            godgift++ ) tmpGodGift.Add( godgift );

        // Same pattern for the span after GOD_GIFT_OTHER_START, stopping before 405.
        for( GodGift.GodGiftList godgift = (GodGift.GodGiftList.GOD_GIFT_OTHER_START+1) ;
            (int)godgift < 405 ;
            godgift++ ) tmpGodGift.Add( godgift );

        GodGift.GodGiftList tmpGift = default(GodGift.GodGiftList) ;

        // Draws slot 1 from the pool, indexing with rndValue over 0 to Count-1.
        tmpGift = tmpGodGift[ rndValue(0,tmpGodGift.Count-1) ] ;
        Debug.Log( "generateGodGiftShopItem: "+tmpGift ) ;
        // Drops the chosen gift from the pool before the next draw, so slot 2 can't pick this
        // entry again.
        tmpGodGift.Remove( tmpGift ) ;
        EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITME_01, (int)tmpGift );
        // The count is forced to 1 when a 1-in-10 roll hits or when the gift's value is below 107.
        // Otherwise it is rolled between 5 and MAX_GOD_GIFT_SHOP_COUNT. For example, a gift valued
        // 106 always gets 1, while one valued 300 gets 1 only on a roll of 1.
        if( rndValue( 1 , 10 ) == 1 ||  (int)tmpGift < 107 ) {
            EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_COUNT_01 , 1 );
        }
        else {
            EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_COUNT_01 , rndValue( 5 , MAX_GOD_GIFT_SHOP_COUNT ) );

        }
        // The price is fixed when the slot is generated and stored, so later changes to
        // getGodGiftPrice don't affect a shop that is already generated.
        EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_PRICE_01 , GodGift.getGodGiftPrice( tmpGift ) ) ;

        // Slot 2 draws from the pool that is now one entry smaller, then follows the same count
        // and price rules as slot 1.
        tmpGift = tmpGodGift[ rndValue(0,tmpGodGift.Count-1) ] ;
        Debug.Log( "generateGodGiftShopItem: "+tmpGift ) ;
        tmpGodGift.Remove( tmpGift ) ;
        EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITME_02, (int)tmpGift );
        if( rndValue( 1 , 10 ) == 1 ||  (int)tmpGift < 107 ) {
            EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_COUNT_02 , 1 );
        }
        else {
            EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_COUNT_02 , rndValue( 5 , MAX_GOD_GIFT_SHOP_COUNT ) );
        }
        EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_PRICE_02 , GodGift.getGodGiftPrice( tmpGift ) ) ;

        // Slot 3 draws from the pool with slots 1 and 2 already taken out.
        tmpGift = tmpGodGift[ rndValue(0,tmpGodGift.Count-1) ] ;
        Debug.Log( "generateGodGiftShopItem: "+tmpGift ) ;

        EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITME_03, (int)tmpGift );

        // Removing the gift here, after it is stored, changes nothing, because the pool isn't read
        // again.
        tmpGodGift.Remove( tmpGift ) ;
        if( rndValue( 1 , 10 ) == 1 ||  (int)tmpGift < 107 ) {
            EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_COUNT_03 , 1 );
        }
        else {
            EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_COUNT_03 , rndValue( 5 , MAX_GOD_GIFT_SHOP_COUNT ) );
        }
        EncryptedPlayerPrefs.SetInt( DB_GOD_GIFT_SHOP_ITEM_PRICE_03 , GodGift.getGodGiftPrice( tmpGift ) ) ;
    }
    /// <summary>
    /// Returns the stored gift for shop slot 1, 2 or 3. Any other number logs an error and returns
    /// GOD_GIFT_OTHER_DRY_SKIN as a fallback, not a "none" value.
    /// </summary>
    public static GodGift.GodGiftList getGodGiftShopItem( int number ){
        switch( number )
        {
        case 1:
            return (GodGift.GodGiftList)EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITME_01);
        case 2:
            return (GodGift.GodGiftList)EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITME_02);
        case 3:
            return (GodGift.GodGiftList)EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITME_03);
        }
        Debug.LogError( "getGodGiftShopItem: "+number ) ;
        return GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN ;
    }
    /// <summary>
    /// Returns the remaining stock of shop slot 1 to 3. Any other number logs an error and returns
    /// 0.
    /// </summary>
    public static int getGodGiftShopItemCount( int number ){
        switch( number )
        {
        case 1:
            return EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITEM_COUNT_01);
        case 2:
            return EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITEM_COUNT_02);
        case 3:
            return EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITEM_COUNT_03);
        }
        Debug.LogError( "getGodGiftShopItemCount: "+number ) ;
        return 0;
    }
    /// <summary>
    /// Adds value, which may be negative, to a slot's stock through a read, clamp and write.
    /// </summary>
    public static void addGodGiftShopItemCount( int number , int value ){
        // The read goes through getGodGiftShopItemCount, so an invalid slot reads as 0 and logs
        // there as well as in the default branch below.
        int oldValue = getGodGiftShopItemCount(number);
        int newNumber = oldValue + value ;
        // The stock never drops below zero. For example, a stock of 2 with value -3 gives -1,
        // which logs an error and is stored as 0.
        if( newNumber < 0 ) {
            Debug.LogError( "addGodGiftShopItemCount: newNumber < 0 " ) ;
            newNumber = 0 ;
        }
        // An invalid slot reaches default and nothing is written.
        switch( number )
        {
        case 1:
            EncryptedPlayerPrefs.SetInt(DB_GOD_GIFT_SHOP_ITEM_COUNT_01,newNumber);
            break;
        case 2:
            EncryptedPlayerPrefs.SetInt(DB_GOD_GIFT_SHOP_ITEM_COUNT_02,newNumber);
            break;
        case 3:
            EncryptedPlayerPrefs.SetInt(DB_GOD_GIFT_SHOP_ITEM_COUNT_03,newNumber);
            break;
        default:
            Debug.LogError( "addGodGiftShopItemCount: "+number ) ;
            break;
    }
    }
    /// <summary>
    /// Returns the price stored for slot 1 to 3 by generateGodGiftShopItem. Any other number logs
    /// an error and returns 0.
    /// </summary>
    public static int getGodGiftShopItemPrice( int number ){
        switch( number )
        {
        case 1:
            return EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITEM_PRICE_01);
        case 2:
            return EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITEM_PRICE_02);
        case 3:
            return EncryptedPlayerPrefs.GetInt(DB_GOD_GIFT_SHOP_ITEM_PRICE_03);
        }
        Debug.LogError( "getGodGiftShopItemPrice: "+number ) ;
        return 0;
    }

    // function for endless tower
    public static void generateEndlessTowerStage( int floorNumber ){
        // The stage index 1 to 5 passed here is what lets getEndlessStage tell the slots apart.
        setEndlessTowerStageID( DB_ENDLESS_TOWER_STAGE_01 , floorNumber , 1 ) ;
        setEndlessTowerStageID( DB_ENDLESS_TOWER_STAGE_02 , floorNumber , 2 ) ;
        setEndlessTowerStageID( DB_ENDLESS_TOWER_STAGE_03 , floorNumber , 3 ) ;
        setEndlessTowerStageID( DB_ENDLESS_TOWER_STAGE_04 , floorNumber , 4 ) ;
        setEndlessTowerStageID( DB_ENDLESS_TOWER_STAGE_05 , floorNumber , 5 ) ;
    }

    /// <summary>
    /// Reads the dungeon stored for stage slot 1 to 5. Any other number logs an error and returns
    /// the enum value for 0.
    /// </summary>
    public static DungeonList.EndlessTowerDungeonID getDBEndlessTowerStageID( int number ){
        int value = 0 ;
        switch( number )
        {
        case 1:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_01);
            break;
        case 2:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_02);
            break;
        case 3:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_03);
            break;
        case 4:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_04);
            break;
        case 5:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_05);
            break;
        default:
            Debug.LogError( "Invalid getDBEndlessTowerStageID type: "+number );
            break;
        }
        return (DungeonList.EndlessTowerDungeonID)value;
    }
    /// <summary>
    /// Reads the rune effect for stage slot 1 to 5 from the DB_ENDLESS_TOWER_STAGE_0N_EFFECT keys.
    /// Any other number logs an error and returns the enum value for 0.
    /// </summary>
    public static Rune.RuneGameList getDBEndlessTowerStageEffect( int number ){
        int value = 0 ;
        switch( number )
        {
        case 1:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_01_EFFECT);
            break;
        case 2:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_02_EFFECT);
            break;
        case 3:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_03_EFFECT);
            break;
        case 4:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_04_EFFECT);
            break;
        case 5:
            value = EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_STAGE_05_EFFECT);
            break;
        default:
            Debug.LogError( "Invalid getDBEndlessTowerStageEffect type: "+number );
            break;
        }
        return (Rune.RuneGameList)value;
    }
    // private function
    private static void setEndlessTowerStageID( string dbKey , int floorNumber , int stage ){
        int tmporal = (int)EndlessTower.getEndlessStage( floorNumber , stage );
        // The effect depends only on floorNumber and not on stage, unlike the dungeon choice on
        // the line above.
        int tmporalEffect = (int)EndlessTower.getEndlessStageEffect( floorNumber );
        EncryptedPlayerPrefs.SetInt(dbKey, tmporal );
        EncryptedPlayerPrefs.SetInt(dbKey+"e", tmporalEffect );
    }
	
/// <summary>
/// Central writer for the endless tower values. Several types carry side effects beyond storing the
/// value, so callers should go through here rather than writing the keys directly.
/// </summary>
public static void setEndlessTowerDB( endlessTowerDB type , int value ){
        // This first test casts both sides to int, while the branches below compare the enums
        // directly; the two forms behave the same.
        if( (int)type == (int)endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR ) {
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_CURRENT_FLOOR,value ); 
            // Runs after the new floor is stored, so any floor lookup inside initEndlessMonster
            // sees the new value.
            EndlessTower.initEndlessMonster() ;
            // update mission 
            Mission tmpMission = getGlobalETMission() ;
            // An ongoing tower mission fails once the floor leaves the range minFloor to maxFloor,
            // both ends allowed. For example, with a range of 10 to 20, moving to floor 21 or 9
            // calls changeGlobalETMissionProgress with MP_FAIL, while floor 20 leaves it ongoing.
            if( tmpMission.progress == Mission.MissionProgress.MP_ON_GOING){
                if( value > tmpMission.maxFloor || value < tmpMission.minFloor )
                    changeGlobalETMissionProgress( Mission.MissionProgress.MP_FAIL ) ;  
            } 
            else if( tmpMission.progress == Mission.MissionProgress.MP_NO_MISSION )
            {
				// With no active mission, every floor change clears the global tower mission.
				// Other progress states leave it untouched.
				clearGlobalETMission() ;
            }
            
        }
        else if( type == endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE ) {
            // clear boss info 
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_BOSS_RANDOM_SEED ,-1); 
            // Setting a new stage first resets the boss seed to -1 and clears both guide bits,
            // then stores the stage, so stage-specific boss data doesn't carry over.
            ClrGameGuide05Bit( GameGuideList.BANSHEE_BOSS_INFO ) ;
            ClrGameGuide05Bit( GameGuideList.BANSHEE_STAGE_INFO ) ;
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_CURRENT_STAGE,value ); 
        }
        else if( type == endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR ) {
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_RESPAWN_FLOOR,value ); 
        }
        else if( type == endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE ) {
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_CURRENT_SCORE,value ); 
        }
        else if( type == endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE ) {
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_HIGH_SCORE,value ); 
            // The high score goes to the leaderboard on every write, including writes made through
            // addEndlessTowerDB, with no check that it went up.
            GameCenter.gc_ReportScore( value , GameCenter.LeaderboardID.LID_ENDLESS_TOWER ) ;
        } 
        else if( type == endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL ) {
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_SAVE_SYMBOL,value ); 
        }  
        else if( type == endlessTowerDB.ENDLESS_TOWER_NEAR_DEAD ) {
			Debug.Log("Set ENDLESS_TOWER_NEAR_DEAD" + value);
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_NEAR_DEAD,value ); 
        }
        else if( type == endlessTowerDB.ENDLESS_TOWER_BOSS_RANDOM_SEED ) {
            EncryptedPlayerPrefs.SetInt(DB_ENDLESS_TOWER_BOSS_RANDOM_SEED,value ); 
        }
        else {
            // An unknown type logs an error and stores nothing.
            Debug.LogError ("Invalid setEndlessTowerDB type: "+type) ;
        }
    }

    /// <summary>
    /// Adds value through a read from getEndlessTowerDB and a write to setEndlessTowerDB, so the
    /// setter's side effects still run. For example, adding 1 to the current floor reruns
    /// initEndlessMonster and the mission range check.
    /// </summary>
    public static void addEndlessTowerDB( endlessTowerDB type , int value ){
        
       // An unknown type reads as 0 here, and then the setter logs an error and stores nothing.
       int oldValue = getEndlessTowerDB( type );

       int newValue = oldValue + value ;

       // There is no clamp, so a negative value can push a counter below zero.
       setEndlessTowerDB( type , newValue );
 
    }
    
    /// <summary>
    /// Reads back any value that setEndlessTowerDB stores, using the same key for each type.
    /// </summary>
    public static int getEndlessTowerDB( endlessTowerDB type ){
		
        if( (int)type == (int)endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_CURRENT_FLOOR);
       
        else if( type == endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_CURRENT_STAGE); 
       
        else if( type == endlessTowerDB.ENDLESS_TOWER_RESPAWN_FLOOR ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_RESPAWN_FLOOR); 
        
        else if( type == endlessTowerDB.ENDLESS_TOWER_CURRENT_SCORE ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_CURRENT_SCORE); 
        
        else if( type == endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_HIGH_SCORE);  
        
        else if( type == endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_SAVE_SYMBOL);  
        else if( type == endlessTowerDB.ENDLESS_TOWER_NEAR_DEAD ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_NEAR_DEAD);
        else if( type == endlessTowerDB.ENDLESS_TOWER_BOSS_RANDOM_SEED ) 
            return EncryptedPlayerPrefs.GetInt(DB_ENDLESS_TOWER_BOSS_RANDOM_SEED); 
        else {
            // Unknown types only log a plain message here, unlike the setter's error, and return
            // 0.
            Debug.Log ("Invalid getEndlessTowerDB type: "+type) ;
            return 0;
        }
    }

    /// <summary>
    /// Stores the chosen skin for one UI element. UI_COMPASS and UI_COMPASS_POINTER share
    /// DB_SKIN_COMPASS, so setting either changes both.
    /// </summary>
    public static void setSkinSettingDB( skinableUIType uiType , skinType skin ){
        Debug.Log( "setSkinSettingDB"+uiType);
         if( uiType == skinableUIType.UI_MAP_CURSOR )
             EncryptedPlayerPrefs.SetInt(DB_SKIN_MAP_CURSOR,(int)skin);
        else if( uiType == skinableUIType.UI_MAP_MISSION_CURSOR )
            EncryptedPlayerPrefs.SetInt(DB_SKIN_MAP_CURSOR_MISSION,(int)skin);
        else if( uiType == skinableUIType.UI_FLOAT_POINTER )
            EncryptedPlayerPrefs.SetInt(DB_SKIN_FLOAT_POINTER,(int)skin);
        else if( uiType == skinableUIType.UI_COMPASS || uiType == skinableUIType.UI_COMPASS_POINTER )
            EncryptedPlayerPrefs.SetInt(DB_SKIN_COMPASS,(int)skin);
        else if( uiType == skinableUIType.UI_DIALOG )
            EncryptedPlayerPrefs.SetInt(DB_SKIN_DIALOG,(int)skin);
        else 
            Debug.LogError("Invalid setSkinSettingDB type: "+uiType );
    }

    /// <summary>
    /// Reads the skin stored by setSkinSettingDB, using the same shared compass key. An unknown UI
    /// type falls back to SKIN_ORIGINAL.
    /// </summary>
    public static skinType getSkinSetingDB( skinableUIType uiType ){

        if( uiType == skinableUIType.UI_MAP_CURSOR )
            return (skinType)EncryptedPlayerPrefs.GetInt(DB_SKIN_MAP_CURSOR);
        else if( uiType == skinableUIType.UI_MAP_MISSION_CURSOR )
            return (skinType)EncryptedPlayerPrefs.GetInt(DB_SKIN_MAP_CURSOR_MISSION);
        else if( uiType == skinableUIType.UI_FLOAT_POINTER )
            return (skinType)EncryptedPlayerPrefs.GetInt(DB_SKIN_FLOAT_POINTER);
        else if( uiType == skinableUIType.UI_COMPASS || uiType == skinableUIType.UI_COMPASS_POINTER )
            return (skinType)EncryptedPlayerPrefs.GetInt(DB_SKIN_COMPASS);
        else if( uiType == skinableUIType.UI_DIALOG )
            return (skinType)EncryptedPlayerPrefs.GetInt(DB_SKIN_DIALOG);
        else {
            Debug.Log ("Invalid getSkinSetingDB type: "+uiType) ; 
            return skinType.SKIN_ORIGINAL;
        }
    }
    /// <summary>
    /// The sigil button has one skin key, so there is no UI type to choose between.
    /// </summary>
    public static void setSigilSettingDB( sigilType skin ){
        EncryptedPlayerPrefs.SetInt(DB_SKIN_SIGIL_BUTTON,(int)skin);
    }

    public static sigilType getSigilSetingDB( ){
        return (sigilType)EncryptedPlayerPrefs.GetInt(DB_SKIN_SIGIL_BUTTON);
    }

    // function for Event
    public static int  getEventDB( eventDBValue type ){
        
        if( (int)type == (int)eventDBValue.EV_GOBLIN_MARAUDER ) return EncryptedPlayerPrefs.GetInt(EV_DB_GOBLIN_MARAUDER); 
        if( type == eventDBValue.EV_NEW_STORE_ITEM ) return EncryptedPlayerPrefs.GetInt(EV_DB_NEW_STORE_ITEM); 
        if( type == eventDBValue.EV_LV10_NEW_MONSTER ) return EncryptedPlayerPrefs.GetInt(EV_DB_LV10_NEW_MONSTER); 
        if( type == eventDBValue.EV_LV15_NEW_MONSTER ) return EncryptedPlayerPrefs.GetInt(EV_DB_LV15_NEW_MONSTER); 
        if( type == eventDBValue.EV_LV20_NEW_MONSTER ) return EncryptedPlayerPrefs.GetInt(EV_DB_LV20_NEW_MONSTER); 
        if( type == eventDBValue.EV_LV25_NEW_MONSTER ) return EncryptedPlayerPrefs.GetInt(EV_DB_LV25_NEW_MONSTER); 
        if( type == eventDBValue.EV_LV30_NEW_MONSTER ) return EncryptedPlayerPrefs.GetInt(EV_DB_LV30_NEW_MONSTER); 
        if( type == eventDBValue.EV_PAY_DIAMON_TOTAL_NUMBER ) return EncryptedPlayerPrefs.GetInt(EV_DB_PAY_DIAMON_TOTAL_NUMBER); 
        if( type == eventDBValue.EV_PAY_DIAMON_MONSTER ) return EncryptedPlayerPrefs.GetInt(EV_DB_PAY_DIAMON_MONSTER); 
        if( type == eventDBValue.EV_SECLUDE_BAR_DIAMOND ) return EncryptedPlayerPrefs.GetInt(EV_DB_SECLUDE_BAR_DIAMOND); 
        if( type == eventDBValue.EV_DEMON_RUN_DIAMOND ) return EncryptedPlayerPrefs.GetInt(EV_DB_DEMON_RUN_DIAMOND); 
        if( type == eventDBValue.EV_COCOON_DIAMOND ) return EncryptedPlayerPrefs.GetInt(EV_DB_COCOON_DIAMOND); 
        if( type == eventDBValue.EV_CHALLENGE_DIAMOND ) return EncryptedPlayerPrefs.GetInt(EV_DB_CHALLENGE_DIAMOND); 
        if( type == eventDBValue.EV_REALPOOL_DIAMOND ) return EncryptedPlayerPrefs.GetInt(EV_DB_REALPOOL_DIAMOND); 
        Debug.Log ("Invalid eventDBValue type: "+type) ; 
        return 0;
    }
    /// <summary>
    /// Overwrites the counter for a type using the same type-to-key mapping as getEventDB; an
    /// unknown type only logs.
    /// </summary>
    public static void  setEventDB( eventDBValue type , int amount ){
        if( (int)type == (int)eventDBValue.EV_GOBLIN_MARAUDER ) EncryptedPlayerPrefs.SetInt(EV_DB_GOBLIN_MARAUDER,amount);
        else if( type == eventDBValue.EV_NEW_STORE_ITEM ) EncryptedPlayerPrefs.SetInt(EV_DB_NEW_STORE_ITEM,amount);
        else if( type == eventDBValue.EV_LV10_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV10_NEW_MONSTER,amount);
        else if( type == eventDBValue.EV_LV15_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV15_NEW_MONSTER,amount);
        else if( type == eventDBValue.EV_LV20_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV20_NEW_MONSTER,amount);
        else if( type == eventDBValue.EV_LV25_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV25_NEW_MONSTER,amount);
        else if( type == eventDBValue.EV_LV30_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV30_NEW_MONSTER,amount);
        else if( type == eventDBValue.EV_PAY_DIAMON_TOTAL_NUMBER ) EncryptedPlayerPrefs.SetInt(EV_DB_PAY_DIAMON_TOTAL_NUMBER,amount);
        else if( type == eventDBValue.EV_PAY_DIAMON_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_PAY_DIAMON_MONSTER,amount);
        else if( type == eventDBValue.EV_SECLUDE_BAR_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_SECLUDE_BAR_DIAMOND,amount);
        else if( type == eventDBValue.EV_DEMON_RUN_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_DEMON_RUN_DIAMOND,amount);
        else if( type == eventDBValue.EV_COCOON_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_COCOON_DIAMOND,amount);
        else if( type == eventDBValue.EV_CHALLENGE_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_CHALLENGE_DIAMOND,amount);
        else if( type == eventDBValue.EV_REALPOOL_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_REALPOOL_DIAMOND,amount);
        else Debug.Log ("Invalid eventDBValue type: "+type) ; 
    }
    /// <summary>
    /// Adds amount through a read from getEventDB and a write back to the same key, with no lower
    /// bound, so a negative amount can drive the stored value below zero.
    /// </summary>
    public static void  addEventDB( eventDBValue type , int amount ){
        // An unknown type gets 0 and a log line from getEventDB, then another log line from the
        // final else, and nothing is written.
        int oldValue = getEventDB( type );
        if( (int)type == (int)eventDBValue.EV_GOBLIN_MARAUDER ) EncryptedPlayerPrefs.SetInt(EV_DB_GOBLIN_MARAUDER,oldValue+amount);
        else if( type == eventDBValue.EV_NEW_STORE_ITEM ) EncryptedPlayerPrefs.SetInt( EV_DB_NEW_STORE_ITEM, oldValue + amount );
        else if( type == eventDBValue.EV_LV10_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV10_NEW_MONSTER,oldValue+amount);
        else if( type == eventDBValue.EV_LV15_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV15_NEW_MONSTER,oldValue+amount);
        else if( type == eventDBValue.EV_LV20_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV20_NEW_MONSTER,oldValue+amount);
        else if( type == eventDBValue.EV_LV25_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV25_NEW_MONSTER,oldValue+amount);
        else if( type == eventDBValue.EV_LV30_NEW_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_LV30_NEW_MONSTER,oldValue+amount);
        else if( type == eventDBValue.EV_PAY_DIAMON_TOTAL_NUMBER ) EncryptedPlayerPrefs.SetInt(EV_DB_PAY_DIAMON_TOTAL_NUMBER,oldValue+amount);
        else if( type == eventDBValue.EV_PAY_DIAMON_MONSTER ) EncryptedPlayerPrefs.SetInt(EV_DB_PAY_DIAMON_MONSTER,oldValue+amount);
        else if( type == eventDBValue.EV_SECLUDE_BAR_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_SECLUDE_BAR_DIAMOND,oldValue+amount);
        else if( type == eventDBValue.EV_DEMON_RUN_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_DEMON_RUN_DIAMOND,oldValue+amount);
        else if( type == eventDBValue.EV_COCOON_DIAMOND ) {
            // Only the cocoon and challenge diamond counters also log the new total after writing
            // it.
            EncryptedPlayerPrefs.SetInt(EV_DB_COCOON_DIAMOND,oldValue+amount);
            Debug.Log( "addEventDB EV_DB_COCOON_DIAMOND: "+(oldValue+amount)) ; 
        }
        else if( type == eventDBValue.EV_CHALLENGE_DIAMOND ) {
            EncryptedPlayerPrefs.SetInt(EV_DB_CHALLENGE_DIAMOND,oldValue+amount);
            Debug.Log( "addEventDB EV_DB_CHALLENGE_DIAMOND: "+(oldValue+amount)) ; 
        }
        else if( type == eventDBValue.EV_REALPOOL_DIAMOND ) EncryptedPlayerPrefs.SetInt(EV_DB_REALPOOL_DIAMOND,oldValue+amount);
        else Debug.Log ("Invalid eventDBValue type: "+type) ; 

    } 
    

    // DB method 
    public static Mission getGlobalMission(  ) { 
        // Builds a Mission from the global mission keys, generating a new mission first if none is
        // stored.
        Mission.MissionID tmpID ;

        tmpID = (Mission.MissionID) EncryptedPlayerPrefs.GetInt(GLOBAL_MISSION_ID);

        // A stored ID of MI_NONE triggers generation first. Every field is then read back
        // from storage, so the returned mission reflects the newly generated values.
        if( tmpID == Mission.MissionID.MI_NONE ) 
            generateGlobalMission(); 

        Mission tmpMission = new Mission() ;
        // The ID is read again rather than reusing tmpID, because generation above may have just
        // replaced it.
        tmpMission.ID = (Mission.MissionID) EncryptedPlayerPrefs.GetInt(GLOBAL_MISSION_ID);
        tmpMission.level = (Mission.MissionLevel) EncryptedPlayerPrefs.GetInt(GLOBAL_MISSION_LEVEL);
        tmpMission.location = (DungeonList.dungeonID) EncryptedPlayerPrefs.GetInt(GLOBAL_MISSION_LOCATION);
        tmpMission.targetMonster = (Monster.MonsterList) EncryptedPlayerPrefs.GetInt(GLOBAL_MISSION_MONSTER);
        tmpMission.targetMonsterRank = (Monster.MonsterRank) EncryptedPlayerPrefs.GetInt(GLOBAL_MISSION_MONSTER_RANK);
        // Progress is read from storage, so a mission that was just generated comes back as
        // MP_NO_MISSION.
        tmpMission.progress = (Mission.MissionProgress) EncryptedPlayerPrefs.GetInt(GLOBAL_MISSION_PROGRESS);

        // The text keys come from the enum name of the ID. For example, an ID whose name is X
        // gives X_name, X_start_message and so on.
        tmpMission.key_name= tmpMission.ID.ToString()+"_name" ; 
        tmpMission.key_start_message = tmpMission.ID.ToString()+"_start_message" ; 
        tmpMission.key_target_message = tmpMission.ID.ToString()+"_target_message" ; 
        tmpMission.key_complete_message = tmpMission.ID.ToString()+"_complete_message" ; 

        // Every mission shares this one ongoing message key.
        tmpMission.key_ongoing_message = "mission_ongoing_message";

        return tmpMission ; 
    }

    /// <summary>
    /// Updates only the stored progress; the other fields of the stored mission are left as they
    /// are.
    /// </summary>
    public static void changeGlobalMissionProgress( Mission.MissionProgress p ){
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_PROGRESS,(int) p) ;
    }

    /// <summary>
    /// Picks a new mission and stores all six fields, replacing whatever was stored before.
    /// </summary>
    public static void generateGlobalMission() {
        
        Mission.MissionID tmpID = Mission.getMissionID() ;

        // The order matters: level depends on the ID, location on the level, and the target
        // monster on both ID and level.
        Mission.MissionLevel tmpLevel = Mission.getMissionLevel( tmpID );
        DungeonList.dungeonID tmpLocation = Mission.getMissionLocation( tmpLevel );
        MissionMonster tmpTargetMonsterStruct = Mission.getMissionMonster( tmpID , tmpLevel );
        Monster.MonsterList tmpTargetMonster = tmpTargetMonsterStruct.monsterID ;
        Monster.MonsterRank tmpTargetMonsterRank = tmpTargetMonsterStruct.monsterRank;
        
        // A fresh mission starts as MP_NO_MISSION, so it isn't in progress until
        // changeGlobalMissionProgress moves it on.
        Mission.MissionProgress tmpProgress = Mission.MissionProgress.MP_NO_MISSION;

        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_ID,(int) tmpID);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_LEVEL,(int) tmpLevel);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_LOCATION,(int) tmpLocation);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_MONSTER,(int) tmpTargetMonster);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_MONSTER_RANK,(int) tmpTargetMonsterRank);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_PROGRESS,(int) tmpProgress);
    } 


    /// <summary>
    /// Writes 0 to every mission field, so the next getGlobalMission regenerates only if 0 reads
    /// back as MI_NONE.
    /// </summary>
    public static void clearGlobalMission() {
      
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_ID,0);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_LEVEL,0);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_LOCATION,0);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_MONSTER,0);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_MONSTER_RANK,0);
        EncryptedPlayerPrefs.SetInt(GLOBAL_MISSION_PROGRESS,0);

    }

    /// <summary>
    /// Deactivates the object named Btn_DSToBar if one is found. GameObject.Find only returns
    /// active objects, so if it is already hidden or absent, the call does nothing.
    /// </summary>
    public static void hideDSToBarBtn(){
        GameObject ss = GameObject.Find("Btn_DSToBar");
        if( ss != null ){
            ss.SetActive( false );
        }
    }
}
