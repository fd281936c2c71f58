/*
 * Stores and adjusts player progress through EncryptedPlayerPrefs: experience, stats derived from
 * level, currencies and crystals, stage progress bit fields, skill slots, chosen monsters and
 * bought maps. Per-run adventure state lives on gv() instead, and clearAdventureProgress resets
 * it. Each currency writer follows one pattern: read the stored value, add, floor at 0, cap at
 * MAXIMUN_RESOURCE, then write it back. Hidden-stage data packs found flags and 4-bit counters
 * into one int per key, so the get, set and add helpers must share one bit layout. The remaining
 * helpers open NGUI panels under a UI root, run scene fades and turn rune key names into image
 * paths.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class GlobatData {

  /// <summary>
  /// At or above MAX_PLAYER_LEVEL, experience is held just below the level-up threshold so it can
  /// never trigger another level. Below the cap, or when the gain leaves the total under the
  /// threshold, the amount is added unchanged.
  /// </summary>
  public static void addPlayerEXP(int amount) {
    int newEXP;
    if (playerLV() >= MAX_PLAYER_LEVEL) {
      int levelUpEXP = Player.getLevelUpExp(playerLV());
      if ((playerEXP()+amount)>=levelUpEXP) {
        //in last level
        int exp = levelUpEXP - playerEXP() - 1;
        // Fills up to exactly one point short of the threshold. With threshold 1000, current 950
        // and amount 100, exp is 49 and 999 is stored.
        newEXP = playerEXP() + exp;
        EncryptedPlayerPrefs.SetInt(GAME_DATA_PLAYER_EXP, newEXP);
        return;
      }
    }

    // Also reached at the cap when the gain still leaves the total below the threshold, so EXP can
    // rise freely up to threshold minus one.
    newEXP = playerEXP() + amount;
    EncryptedPlayerPrefs.SetInt(GAME_DATA_PLAYER_EXP, newEXP);
  }

  /// <summary>
  /// Adds the adventure potion's max-HP bonus on top of playerRealHP. clearAdventureProgress zeroes
  /// that bonus, so after a reset both values match.
  /// </summary>
  public static float playerHP() {
    float playerHP = playerRealHP();

    return gv().potionBounsMaxHP + playerHP;
  }
  /// <summary>
  /// Base HP for the stored level plus the HP ability bonus, with no potion bonus.
  /// clearAdventureProgress uses this value as the starting adventure HP.
  /// </summary>
  public static float playerRealHP() {
    return Player.getHpByLv(playerLV()) + getBounsAbility(characterAbility.CH_ABILITY_HP);
  }
  /// <summary>
  /// Each stat getter follows the same rule: the level-based value from Player plus the bonus of
  /// the matching character ability.
  /// </summary>
  public static float playerHitRate() {
    return Player.getHitRateByLv(playerLV()) + getBounsAbility(characterAbility.CH_ABILITY_HIT_RATE);
  }
  public static float playerCritical() {
    return Player.getCriticalByLv(playerLV()) + getBounsAbility(characterAbility.CH_ABILITY_CRITICAL);
  }
  public static float playerDodge() {
    return Player.getDodgebyByLv(playerLV()) + getBounsAbility(characterAbility.CH_ABILITY_DODGE);
  }
  public static float playerBlocking() {
    return Player.getBlockingByLv(playerLV()) + getBounsAbility(characterAbility.CH_ABILITY_BLOCK);
  }

  /// <summary>
  /// Maps each crystal colour to its storage key. An unknown colour logs an error and yields null,
  /// which getCrystal, setCrystal and addCrystal then pass on as the key.
  /// </summary>
  private static string getCrystalTypeDBKey(crystalType type) {
    switch(type) {
    case crystalType.CRYSTAL_RED:
      return GAME_DATA_CRYSTAL_RED;
    case crystalType.CRYSTAL_GREEN:
      return GAME_DATA_CRYSTAL_GREEN;
    case crystalType.CRYSTAL_BLUE:
      return GAME_DATA_CRYSTAL_BLUE;
    case crystalType.CRYSTAL_YELLOW:
      return GAME_DATA_CRYSTAL_YELLOW;
    case crystalType.CRYSTAL_WHITE:
      return GAME_DATA_CRYSTAL_WHITE;
    case crystalType.CRYSTAL_PURPLE:
      return GAME_DATA_CRYSTAL_PURPLE;
    default:
      UnityEngine.Debug.LogError("getCrystalTypeDBKey invalid type: "+type);
      return null;
    }
  }
  
  /// <summary>
  /// Reinterprets the stored int as uint. The value is written by setCrystal and addCrystal, which
  /// both cap it at MAXIMUN_RESOURCE.
  /// </summary>
  public static uint getCrystal(crystalType type){
    string key = getCrystalTypeDBKey(type);
    return (uint)EncryptedPlayerPrefs.GetInt(key);
  }
  
  /// <summary>
  /// Overwrites the stored count, capped at MAXIMUN_RESOURCE. Unlike addCrystal it applies no floor
  /// at 0.
  /// </summary>
  public static void setCrystal(crystalType type, uint amount){
    string key = getCrystalTypeDBKey(type);

    int intdata = (int)amount;
    if (intdata > MAXIMUN_RESOURCE)
      intdata = MAXIMUN_RESOURCE;

    EncryptedPlayerPrefs.SetInt(key, (int)intdata);
  }

  public static void addCrystal(crystalType type, int amount){
    string key = getCrystalTypeDBKey(type);

    // uint plus int is computed as long, so a negative amount does not wrap around here. For
    // example, 30 crystals with amount -50 gives -20, which the floor below turns into 0.
    int intdata = (int)(getCrystal(type) + amount);

    // 不要超過系統值10億
    if(intdata < 0)
      intdata = 0;

    // Upper clamp: any total above MAXIMUN_RESOURCE is stored as MAXIMUN_RESOURCE.
    int overload = intdata;
    if (overload > MAXIMUN_RESOURCE)
      overload = MAXIMUN_RESOURCE;

    EncryptedPlayerPrefs.SetInt(key, (int)overload);
  }

  // 冒險中依顏色獲得結晶，結算時才存入
  public static void giveAdventureCrystalByColor(crystalType type, int amount){
    // Only the gv() run counters change here; stored crystals stay untouched until the run is
    // settled. clearAdventureProgress resets all six counters to 0. A colour without a case is
    // ignored.
    switch(type) {
    case crystalType.CRYSTAL_RED:
      gv().adventure_Crystal_Red += (uint)amount;
      break;
    case crystalType.CRYSTAL_GREEN:
      gv().adventure_Crystal_Green += (uint)amount;
      break;
    case crystalType.CRYSTAL_PURPLE:
      gv().adventure_Crystal_Purple += (uint)amount;
      break;
    case crystalType.CRYSTAL_WHITE:
      gv().adventure_Crystal_White += (uint)amount;
      break;
    case crystalType.CRYSTAL_YELLOW:
      gv().adventure_Crystal_Yellow += (uint)amount;
      break;
    case crystalType.CRYSTAL_BLUE:
      gv().adventure_Crystal_Blue += (uint)amount;
      break;
    }
  }
  
  // Gold 金幣
    public static uint getGold() {
      // Gold, shard and gem follow the crystal pattern. Get reinterprets the stored int as uint,
      // set caps at MAXIMUN_RESOURCE, and add floors at 0 and caps. Both writers then call
      // updateDisplayResource.
      return (uint)EncryptedPlayerPrefs.GetInt(GAME_DATA_GOLD);
    }
    public static void setGold(uint amount) {
      int intdata = (int)amount;
      if (intdata > MAXIMUN_RESOURCE)
        intdata = MAXIMUN_RESOURCE;

      EncryptedPlayerPrefs.SetInt(GAME_DATA_GOLD, (int)intdata);
      
      updateDisplayResource();
    }
    public static void addGold(int amount) {
      // The sum is a long before the cast, as in addCrystal, so spending more gold than is held
      // stores 0 instead of wrapping.
      int intdata = (int)(getGold() + amount);

      // 不要超過系統值10億
      if (intdata < 0)
        intdata = 0;

      int overload = intdata;
      if (overload > MAXIMUN_RESOURCE)
        overload = MAXIMUN_RESOURCE;

      EncryptedPlayerPrefs.SetInt(GAME_DATA_GOLD, (int)overload);

      updateDisplayResource();
    }

  // Shard 結晶
  public static uint getShard() {
    return (uint)EncryptedPlayerPrefs.GetInt(GAME_DATA_SHARD);
  }
  public static void setShard(uint amount) {
    int intdata = (int)amount;
    if (intdata > MAXIMUN_RESOURCE)
      intdata = MAXIMUN_RESOURCE;

    EncryptedPlayerPrefs.SetInt(GAME_DATA_SHARD, (int)intdata);
    updateDisplayResource();
  }
  public static void addShard(int amount) {
    // Same long arithmetic, floor and cap as addGold, applied to the shard key.
    int intdata = (int)(getShard() + amount);

    // 不要超過系統值10億
    if (intdata < 0)
      intdata = 0;

    int overload = intdata;
    if (overload > MAXIMUN_RESOURCE)
      overload = MAXIMUN_RESOURCE;

    EncryptedPlayerPrefs.SetInt(GAME_DATA_SHARD, (int)overload);
    updateDisplayResource();
  }

  // Gem 寶石
  public static uint getGem() {
    return (uint)EncryptedPlayerPrefs.GetInt(GAME_DATA_GEM);
  }
  public static void setGem(uint amount) {

    int intdata = (int)amount;
    if (intdata > MAXIMUN_RESOURCE)
      intdata = MAXIMUN_RESOURCE;

    EncryptedPlayerPrefs.SetInt(GAME_DATA_GEM, (int)intdata);

    updateDisplayResource();
  }
  public static void addGem(int amount) {
    int intdata = (int)(getGem() + amount);

    // 不要超過系統值10億
    if (intdata < 0)
      intdata = 0;

    int overload = intdata;
    if (overload > MAXIMUN_RESOURCE)
      overload = MAXIMUN_RESOURCE;

    EncryptedPlayerPrefs.SetInt(GAME_DATA_GEM, (int)overload);

    updateDisplayResource();

    // A negative amount counts as spending. The counter grows by the requested spend, so
    // addGem(-5) adds 5, even when the floor at 0 stored a smaller change.
    if (amount < 0) {
      UnityEngine.Debug.Log("EV_PAY_DIAMON_MONSTER" + getEventDB(eventDBValue.EV_PAY_DIAMON_TOTAL_NUMBER) + getEventDB(eventDBValue.EV_PAY_DIAMON_MONSTER));
      addEventDB(eventDBValue.EV_PAY_DIAMON_TOTAL_NUMBER, amount * -1);
      // Once more than 10 gems have been spent in total, the monster flag is set to 1. The == 0
      // check means this happens only once, and later spending leaves the flag as it is.
      if (getEventDB(eventDBValue.EV_PAY_DIAMON_TOTAL_NUMBER) > 10 && getEventDB(eventDBValue.EV_PAY_DIAMON_MONSTER) == 0) {
        UnityEngine.Debug.Log("EV_PAY_DIAMON_MONSTER 1");
        setEventDB(eventDBValue.EV_PAY_DIAMON_MONSTER, 1);
      }
    }
  }
 
  // 更新金錢資訊
  static void updateDisplayResource() {
  }

  //-------------------

  // 遊戲進度 - 清除時
  public static void clearAdventureProgress() {

    // Resets every per-run value held on gv(): loot and adventure currency counters, combat-type
    // flags, event buffers, the chosen path, potion effects and story-event flags. Lists are
    // cleared in place, not replaced.
    gv().combatLootEXP = 0;
    // Starts the run at full HP without the potion bonus, which is zeroed further down.
    gv().adventure_HP = playerRealHP();
    gv().adventure_Diamon = 0;
    gv().adventure_Gold = 0;
    gv().adventure_Shard = 0;
    gv().adventure_Crystal_Red = 0;
    gv().adventure_Crystal_Green = 0;
    gv().adventure_Crystal_Purple = 0;
    gv().adventure_Crystal_White = 0;
    gv().adventure_Crystal_Yellow = 0;
    gv().adventure_Crystal_Blue = 0;
    gv().adventure_SaveSymbol = 0;
    gv().combatLootGold = 0;
    gv().combatLootShard = 0;
    gv().combatLoot_Crystal_Blue = 0;
    gv().combatLoot_Crystal_Green = 0;
    gv().combatLoot_Crystal_Purple = 0;
    gv().combatLoot_Crystal_Red = 0;
    gv().combatLoot_Crystal_White = 0;
    gv().combatLoot_Crystal_Yellow = 0;
    gv().gEventPercentList.Clear();
    gv().gEventTypeList.Clear();
    gv().adventure_Rune.Clear();
    gv().adventure_GogGift.Clear();
    gv().adventure_IconPercent.Clear();
    gv().adventure_IconYoffset.Clear();
    gv().adventure_IconName.Clear();
    gv().isArenaFight = false;
    gv().isLadderFight = false;
    gv().isBossFight = false;
    gv().lastCombatIsBoss = false;

    // 專舍給解謎的神秘訊息
    gv().mapShardValue = HiddenStageValue.NONE_FOUND;
    // Cleared together with mapShardValue, so no dungeon key from the previous run stays attached.
    gv().mapShardDungeonKey = null;

    gv().isSummonCombat = false;
    gv().isGregariousCombat = false;
    gv().isReturnFromSummonCombat = false;
    gv().isMineCombat = false;
    gv().isRaiseCombat = false;
    gv().isGreedDevilCombat = false;
    gv().isTestCombat = false;
    gv().uniqueCombatEnemy = Monster.MonsterList.MONSTER_COLLECT_START;//指定必定出這個怪物
    gv().gBounsEXP = 0;

    gv().selectedPurchaseStage = DungeonList.purchaseDungeonID.STAGE_ID_PD_NONE; // 選定的付費地圖

    gv().isLuckyChestFight = false; //是否為幸運寶箱
    gv().choosedPath.Clear();

    // 無止盡模式
    gv().isEndlessMissionCombat = false;

    gv().isGoblinFight = false;

    gv().isGiveGodGift = false;//給予神之恩惠

    //冒險事件緩衝區 靜止型綠色的多次重複使用
    gv().adventureStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
    //冒險事件緩衝區 表情型紅色的多次重複使用
    gv().adventureEventBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
    //故事旅行者緩衝區 消失型黃色的多次重複使用
    gv().storyStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
    // 洗神台被偷跑的神恩
    gv().gRobbedGodGift = GodGift.GodGiftList.GOD_GIFT_NONE;
    gv().gRobbedGodGiftSlot = 0;//被偷的槽位

    gv().gStillBuffer_runeS_Bless = 0;

    gv().isGoblinEngineerCombat = false;

    gv().isOrcShamanCombat      = false;
    gv().isOrcShamanDemonCombat = false;

    gv().isRuneCircleCombat = false;

    // 是否出現黑貓
    gv().isRaiseCombat = false;

    // 隨機事件 稀有BOSS
    gv().isRareBossCombat = false;

    // 隨機事件 稀有小怪
    gv().isRareMonsterCombat = false;

    // 尋找封呪符文
    gv().ancientSealDone = false;
    gv().ancientSealEventAlreadyAppear = false;

    // 記憶探求者事件
    gv().gAlreadyGetStory = false;

    // 舊神挑戰
    gv().gChallengeCombatFlag = false;
    gv().isChallengeCombat = false;

    // 探求記憶探求者
    gv().gMemorySeekerEventMsgNumber = 0;
    gv().gMemorySeekerEventCombatNumber = 0;

    // 新藥水效果
    gv().activePotion01 = Potion.PotionID.None;
    gv().activePotion02 = Potion.PotionID.None;
    gv().potionBounsMaxHP = 0;

    // 緩慢累積神聖守護者的第二次事件
    gv().bFinalCaveHalfEventHappen = false;

    gv().isAjorahFirstCombat = false;//阿召拉第一戰
    gv().isAjorahFinalCombat = false;//阿召拉最終戰
    gv().isAjorahDefeat = false;//阿召拉戰敗
      
    gv().isTransferToFinalCave = false;//移送神聖守護者時的暫存變數

    gv().isMeetRuneExploreAdventurer = false;//探索充能 地圖編號92地點

    // 戰鬥BGM
    audio_manager.randomizeCombatBGM();

  }

  // 地下城遊戲進度
  public static int getDungeonProgress() {
    // A single int for overall dungeon progress. It is written without checks, so callers decide
    // whether the value moves forward or back.
    return EncryptedPlayerPrefs.GetInt(GAME_PROCESS_DUNGEON_NUMBER);
  }
  public static void setDungeonProgress(int value) {
    EncryptedPlayerPrefs.SetInt(GAME_PROCESS_DUNGEON_NUMBER, value);
  }

  // 關卡遊戲進度
  public static int getStageProgress(string key) {
    return EncryptedPlayerPrefs.GetInt(key);
  }

  /// <summary>
  /// Treats the stored int as a bit set. If any bit of value is already set, nothing is written and
  /// false is returned; otherwise the bits are ORed in and true is returned. With stored 0b0101,
  /// value 0b0010 stores 0b0111, while value 0b0100 returns false.
  /// </summary>
  public static bool setStageProgress(string key, int value) {
    int old = EncryptedPlayerPrefs.GetInt(key);
    if ((old & value) != 0)
      return false;

    old |= value;
    EncryptedPlayerPrefs.SetInt(key, old);
    return true;
  }

  /// <summary>
  /// Explored flags live under the key with _HE appended. This keeps them separate from the _H
  /// field, which holds hidden-stage counters and found bits.
  /// </summary>
  public static int getHiddenStageExplored(string key) {
    string keyExplored = key + "_HE";
    return EncryptedPlayerPrefs.GetInt(keyExplored);
  }

  /// <summary>
  /// Same test-and-set rule as setStageProgress, applied to the _HE key.
  /// </summary>
  public static bool setHiddenStageExplored(string key, int value) {
    UnityEngine.Debug.Log("setHiddenStageExplored " + value);
    string keyExplored = key + "_HE";
    int old = EncryptedPlayerPrefs.GetInt(keyExplored);

    if ((old & value) != 0)
      return false;

    old |= value;
    EncryptedPlayerPrefs.SetInt(keyExplored, old);
    return true;
  }

  /// <summary>
  /// Replaces every stored flag with bit 0 alone, so a later setStageProgress(key, 1) returns
  /// false.
  /// </summary>
  public static void clearStageProgress(string key) {
    EncryptedPlayerPrefs.SetInt(key, 1);
  }

  /// <summary>
  /// Found flags sit in the top byte of the _H int. setValue is shifted left by 24 and ORed in,
  /// which keeps earlier found bits and the counters in the lower bits.
  /// </summary>
  public static void setHiddenStageFound(string key, HiddenStageValue setValue) {
    string keyProgress = key + "_H";
    int oldData = EncryptedPlayerPrefs.GetInt(keyProgress);

    int theValue = (int)setValue << 24;
    oldData |= theValue;
    EncryptedPlayerPrefs.SetInt(keyProgress, oldData);
  }

  // key 關卡 setValue 隱藏物類型 value 要設定的次數
  public static void setHiddenStageProgress(string key, HiddenStageValue setValue, int value) {

    // A positive count also marks the item as found. The found check must run before
    // setHiddenStageFound; otherwise newFoundHiddenStage would always end up false.
    if (value > 0) { // 要取得新的神秘訊息
      UnityEngine.Debug.Log("getHiddenStageFound " + key + " checkValue = " + setValue);
      if (!getHiddenStageFound(key, setValue))
        gv().newFoundHiddenStage = true;
      else 
        gv().newFoundHiddenStage = false;

      setHiddenStageFound(key, setValue);
    }

    // Read again after the found bit is written, so the counter update below keeps that bit.
    string keyProgress = key + "_H";
    int oldData = EncryptedPlayerPrefs.GetInt(keyProgress);

    int mask = 0xF; // 這樣會取得4個bit的值，讓使用者可用來修改1~15的值，0則代表隱藏情報沒被擷取過。
    // Turns setValue into a nibble index. 1 gives 0, 2 gives 1 and 4 gives 2; 8 becomes 6 and
    // gives 3, and 16 becomes 8 and gives 4. The counters therefore fill bits 0 to 19, below the
    // found flags at bit 24 and up.
    int myRestrict = (int)setValue;
    if (myRestrict == 8)
      myRestrict = 6;
    if (myRestrict == 16)
      myRestrict = 8;

    System.Int32 num = (System.Int32)(myRestrict / 2);
    int move = 4*num;// 每4bit就換一個計數器
    // With setValue 4 the shift is 8, so a count of 3 becomes 0x300 and the mask covers bits 8 to
    // 11.
    value <<= move;
    mask <<= move;

    // Clears only this counter's nibble and writes the new count, leaving the other counters and
    // the found byte as they were.
    oldData &= ~(mask);
    oldData |= value;

    EncryptedPlayerPrefs.SetInt(keyProgress, (int)oldData);
  }

  //輔助函數 取得隱藏物的次數
  public static int getHiddenStageProgress(string key, HiddenStageValue setValue) {
    // Reads back what setHiddenStageProgress wrote, using the same nibble index mapping.
    string keyProgress = key + "_H";
    int oldData = EncryptedPlayerPrefs.GetInt(keyProgress);

    uint mask = 0xF;// 這樣會取得4個bit的值，讓使用者可用來修改1~15的值，0則代表隱藏情報沒被擷取過。

    int myRestrict = (int)setValue;
    if (myRestrict == 8)
      myRestrict = 6;
    if (myRestrict == 16)
      myRestrict = 8;

    System.Int32 num = (System.Int32)(myRestrict / 2);
    num *= 4; // 每4bit就換一個計數器
    mask <<= (int)num;

   // Keeps only the selected nibble and shifts it down. With setValue 2 and a stored 0x50, the
   // mask is 0xF0 and the result is 5.
   oldData = oldData & (int)mask;
    oldData >>= (int)num;
    return oldData;

  }

  public static void addHiddenStageProgress(string key, HiddenStageValue setValue) {
    // The stored nibble is never negative, so the count passed on is at least 1. That also sets
    // the found flag and updates newFoundHiddenStage.
    int oldData = getHiddenStageProgress(key, setValue);
        oldData += 1;
    setHiddenStageProgress(key, setValue, oldData);
    
  }

  //輔助函數 取得已經找到過的隱藏文件
  public static bool getHiddenStageFound(string key, HiddenStageValue checkValue) {
    string keyProgress = key + "_H";
    int oldData = EncryptedPlayerPrefs.GetInt(keyProgress);
    // Isolates the top byte, where setHiddenStageFound stores its flags, and shifts it down so it
    // lines up with the raw setValue bits.
    oldData = (int)(0xFF000000 & oldData);
    oldData >>= 24;
    if ((oldData & (int)checkValue) != 0)
      return true;
    return false;
  }

  /// <summary>
  /// Writing 0 drops every counter and every found flag for the stage at once. The _HE explored
  /// flags are kept.
  /// </summary>
  public static void clearHiddenStageProgress(string key) {
    string keyProgress = key + "_H";
    EncryptedPlayerPrefs.SetInt(keyProgress, 0);
  }
	
  //顯示神之恩惠時, 清除全域變數
  public static void clearGlobalCombatFlag() {
    gv().isCastForgottenTouch = false;
    gv().gRuneManipulation = 0;
  }



  // 技能相關操作
  //=================================================================================
  public static int checkCurrentPlayerSkillSet() {
    // Returns the stored active set number. The getPlayerSkill and setPlayerSkill overloads
    // without a set argument use set two when this is 2, and set one otherwise.
    return EncryptedPlayerPrefs.GetInt(player_skillset_num);
  }

  public static void setCurrentPlayerSkillSet(int value) {
    EncryptedPlayerPrefs.SetInt(player_skillset_num, value);
  }

  /// <summary>
  /// Each set has six slots, numbered 1 to 6. setNum 2 picks the second set and any other value
  /// picks the first. A slot number outside 1 to 6 gives RUNE_GEM_NONE.
  /// </summary>
  public static Rune.RuneGameList getPlayerSkill(uint skillnumber, int setNum) {
    if (setNum == 2) {
      switch (skillnumber) {
      case 1:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill21);
      case 2:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill22);
      case 3:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill23);
      case 4:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill24);
      case 5:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill25);
      case 6:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill26);
      default:
        return Rune.RuneGameList.RUNE_GEM_NONE;
      }
    } else {
      switch (skillnumber) {
      case 1:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill1);
      case 2:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill2);
      case 3:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill3);
      case 4:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill4);
      case 5:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill5);
      case 6:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill6);
      default:
        return Rune.RuneGameList.RUNE_GEM_NONE;
      }
    }
  }

  /// <summary>
  /// Same slot and set rules as the getter. An out-of-range slot number writes nothing.
  /// </summary>
  public static void setPlayerSkill(uint skillnumber, Rune.RuneGameList rune, int setNum) {
    if (setNum == 2) {
      switch (skillnumber) {
      case 1:
        EncryptedPlayerPrefs.SetInt(player_skill21, (int)rune);
        break;
      case 2:
        EncryptedPlayerPrefs.SetInt(player_skill22, (int)rune);
        break;
      case 3:
        EncryptedPlayerPrefs.SetInt(player_skill23, (int)rune);
        break;
      case 4:
        EncryptedPlayerPrefs.SetInt(player_skill24, (int)rune);
        break;
      case 5:
        EncryptedPlayerPrefs.SetInt(player_skill25, (int)rune);
        break;
      case 6:
        EncryptedPlayerPrefs.SetInt(player_skill26, (int)rune);
        break;
      }
    } else {
      switch (skillnumber) {
      case 1:
        EncryptedPlayerPrefs.SetInt(player_skill1, (int)rune);
        break;
      case 2:
        EncryptedPlayerPrefs.SetInt(player_skill2, (int)rune);
        break;
      case 3:
        EncryptedPlayerPrefs.SetInt(player_skill3, (int)rune);
        break;
      case 4:
        EncryptedPlayerPrefs.SetInt(player_skill4, (int)rune);
        break;
      case 5:
        EncryptedPlayerPrefs.SetInt(player_skill5, (int)rune);
        break;
      case 6:
        EncryptedPlayerPrefs.SetInt(player_skill6, (int)rune);
        break;
      }
    }
  }

  /// <summary>
  /// Works like the setNum overload, but the set comes from checkCurrentPlayerSkillSet. The result
  /// therefore depends on which set is active at the time of the call.
  /// </summary>
  public static Rune.RuneGameList getPlayerSkill(uint skillnumber) {
    if (checkCurrentPlayerSkillSet() == 2) {
      switch (skillnumber) {
      case 1:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill21);
      case 2:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill22);
      case 3:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill23);
      case 4:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill24);
      case 5:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill25);
      case 6:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill26);
      default:
        return Rune.RuneGameList.RUNE_GEM_NONE;
      }
    } else {
      switch (skillnumber) {
      case 1:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill1);
      case 2:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill2);
      case 3:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill3);
      case 4:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill4);
      case 5:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill5);
      case 6:
        return (Rune.RuneGameList)EncryptedPlayerPrefs.GetInt(player_skill6);
      default:
        return Rune.RuneGameList.RUNE_GEM_NONE;
      }
    }


  }

  /// <summary>
  /// Writes into the active set, so calling setCurrentPlayerSkillSet first changes which stored
  /// slot is updated.
  /// </summary>
  public static void setPlayerSkill(uint skillnumber, Rune.RuneGameList rune) {
    if (checkCurrentPlayerSkillSet() == 2) {
      switch (skillnumber) {
      case 1:
        EncryptedPlayerPrefs.SetInt(player_skill21, (int)rune);
        break;
      case 2:
        EncryptedPlayerPrefs.SetInt(player_skill22, (int)rune);
        break;
      case 3:
        EncryptedPlayerPrefs.SetInt(player_skill23, (int)rune);
        break;
      case 4:
        EncryptedPlayerPrefs.SetInt(player_skill24, (int)rune);
        break;
      case 5:
        EncryptedPlayerPrefs.SetInt(player_skill25, (int)rune);
        break;
      case 6:
        EncryptedPlayerPrefs.SetInt(player_skill26, (int)rune);
        break;
      }
    } else {
      switch (skillnumber) {
      case 1:
        EncryptedPlayerPrefs.SetInt(player_skill1, (int)rune);
        break;
      case 2:
        EncryptedPlayerPrefs.SetInt(player_skill2, (int)rune);
        break;
      case 3:
        EncryptedPlayerPrefs.SetInt(player_skill3, (int)rune);
        break;
      case 4:
        EncryptedPlayerPrefs.SetInt(player_skill4, (int)rune);
        break;
      case 5:
        EncryptedPlayerPrefs.SetInt(player_skill5, (int)rune);
        break;
      case 6:
        EncryptedPlayerPrefs.SetInt(player_skill6, (int)rune);
        break;
      }
    }
  }
  
  /// <summary>
  /// Checks only slots 1 to 6 of the active set. A rune equipped only in the other set is not
  /// found.
  /// </summary>
  public static bool chkPlayerEquipSkill (Rune.RuneGameList runeID) {
    // 遍巡一次所有rune 若有相同回傳true
    for( uint i = 1 ; i <= 6 ; i++ ) {
      if( getPlayerSkill(i) == runeID ) {
          return true;
      }
    }
    return false;
  }


  //=================================================================================
  
  // 蛛絲球
  public static Monster.MonsterList getSoulDrainerMonster() {
    // A stored 0 counts as unset. The default monster is then written and read back, so later
    // calls keep it.
    int monID = EncryptedPlayerPrefs.GetInt(DB_SOULDRAINER_MONSTER);

    if (monID == 0) {
      setSoulDrainerMonster(Monster.MonsterList.MON188_ENT);
      monID = EncryptedPlayerPrefs.GetInt(DB_SOULDRAINER_MONSTER);
    }

    return (Monster.MonsterList)monID;
  }

  public static void setSoulDrainerMonster(Monster.MonsterList monID) {
    EncryptedPlayerPrefs.SetInt(DB_SOULDRAINER_MONSTER, (int)monID);
  }

  // 生命指輪
  public static Monster.MonsterList getLifeJewelryMonster() {
    // Same default-on-first-read rule as getSoulDrainerMonster, with its own key and default.
    int monID = EncryptedPlayerPrefs.GetInt(DB_LIFEJEWELRY_MONSTER);

    if (monID == 0) {
      setLifeJewelryMonster(Monster.MonsterList.MON189_REAPER);
      monID = EncryptedPlayerPrefs.GetInt(DB_LIFEJEWELRY_MONSTER);
    }

    return (Monster.MonsterList)monID;
  }
  
  public static void setLifeJewelryMonster(Monster.MonsterList monID) {
    EncryptedPlayerPrefs.SetInt(DB_LIFEJEWELRY_MONSTER, (int)monID);
  }

  // 付費購買地圖
  public static DungeonList.purchaseDungeonID[] getPurchaseMapArray() {
    // Bought maps are kept as a plain int array through PlayerPrefsX, not EncryptedPlayerPrefs.
    // Each entry is cast back to the enum.
    int[] list = PlayerPrefsX.GetIntArray(Purchase_Map_List);
    DungeonList.purchaseDungeonID[] ret = new DungeonList.purchaseDungeonID[list.Length];

    for (int i = 0; i < ret.Length; i++) {
      ret[i] = (DungeonList.purchaseDungeonID)list[i];
    }

    return ret;
  }

  // 解鎖
  public static int givePurchaseMap(DungeonList.purchaseDungeonID ID) {
    int[] list = PlayerPrefsX.GetIntArray(Purchase_Map_List);
    // Appends without looking for an existing entry, so giving the same ID twice stores it twice.
    // The return value is the new entry's index.
    int[] ret = Extensions.AddItemToArray<int>(list, (int)ID);
    PlayerPrefsX.SetIntArray(Purchase_Map_List, ret);

    return ret.Length - 1;
  }
  public static void removePurchaseMap(int index) {
    int[] list = PlayerPrefsX.GetIntArray(Purchase_Map_List);
    // index must be a position in the stored list. The result is exactly one element shorter, and
    // skipping that one position is what keeps the copy inside it.
    int[] ret = new int[list.Length - 1];
    int retIndex = 0;

    for (int i = 0; i < list.Length; i++) {
      if(i!=index) {
        ret[retIndex] = list[i];
        retIndex++;
      }
    }

    PlayerPrefsX.SetIntArray(Purchase_Map_List, ret);
  }

  // 檢查是否有購買過該地圖
  public static bool checkHavePurchaseMap(DungeonList.purchaseDungeonID ID) {
    // Linear scan of the stored list that returns true on the first match.
    DungeonList.purchaseDungeonID[] list = getPurchaseMapArray();

    for (int i = 0; i < list.Length; i++) {
      if (list[i]==ID) {
        return true;
      }
    }

    return false;
  }

  // 關卡跳轉
  public static void setLevelTranslation(float fadeOutDelay, float fadeOutDuration, float fadeInDelay, string levelToTransfer) {
    // Leaves sceneToLoad and fadeInDelay on gv() for the next scene. The fade then runs on UI Root
    // Sub when it exists, and on UI Root otherwise.
    gv().fadeInDelay = fadeInDelay;
    gv().sceneToLoad = levelToTransfer;

    GameObject obj = GameObject.Find("UI Root Sub");
    if (obj == null) {
      obj = GameObject.Find("UI Root");
    }
    rootFadeControl root = obj.GetComponent<rootFadeControl>();
    root.setFadeToLevel(fadeOutDelay, fadeOutDuration, levelToTransfer);
  }


  // 轉換下個地圖，只有在fight內使用有效，不再地圖內只有當前地圖的rootalpha要結為0
  public static void setLevelTranslation2(float fadeOutDelay, float fadeOutDuration, float fadeInDelay, string levelToTransfer) {
    gv().fadeInDelay = fadeInDelay;

    // Fades through the first Root-tagged object whose UIPanel alpha is not 0. Unlike
    // setLevelTranslation it does not store sceneToLoad, and nothing happens when every root is
    // transparent.
    GameObject[] objs = GameObject.FindGameObjectsWithTag("Root");
    foreach (GameObject obj in objs) {
      
      if (obj.GetComponent<UIPanel>().alpha != 0) {
        rootFadeControl root = obj.GetComponent<rootFadeControl>();
        root.setFadeToLevel(fadeOutDelay, fadeOutDuration, levelToTransfer);
        break;
      }
    }

  }

  // 關卡隱藏跳轉
  public static void setAdditiveLevel(float fadeOutDelay, float fadeOutDuration, float fadeInDelay, string levelToTransfer) {
    gv().fadeInDelay = fadeInDelay;
    GameObject obj = GameObject.Find("UI Root Sub");
    if (obj == null) {
      obj = GameObject.Find("UI Root");
    }
    // Adds the chosen root to gv().subRootParents before the additive fade starts.
    gv().subRootParents.Add(obj);
    rootFadeControl root = obj.GetComponent<rootFadeControl>();
    Debug.Log("levelToTransfer " + levelToTransfer);
    root.setAdditiveFade(fadeOutDelay, fadeOutDuration, levelToTransfer);
  }

  // 目前場景的rootFadeControl，返回鍵的訊息由它廣播
  public static rootFadeControl getCurrentRootFadeController() {
    // Returns whichever controller was last passed to setCurrentRootFadeController.
    return gv().gCurRootFade;
  }
  public static void setCurrentRootFadeController(rootFadeControl root) {
    gv().gCurRootFade = root;
  }

  //============================================
  // 在UI Root下開啟 Prefabs/ 內的面板，優先放在 UI Root Sub。找不到root時傳回null
  public static GameObject displaySpecifyPanel(string prefabName, GameObject parent = null) {
    // An explicit parent wins, then UI Root Sub, then UI Root. The prefab is loaded from Resources
    // under Prefabs/ and instantiated as the parent's child by NGUITools.AddChild.
    if (parent == null) {
      parent = GameObject.Find("UI Root Sub");
    }
    if (parent == null) {
      parent = GameObject.Find("UI Root");
    }
    if (parent == null) {
      Debug.LogError("displaySpecifyPanel: Can't find root object");
      return null;
    }
    return NGUITools.AddChild(parent, (GameObject)Resources.Load("Prefabs/" + prefabName));
  }

  // 開啟面板並取得其上的控制元件
  static T displayPanel<T>(string prefabName, GameObject parent = null) where T : Component {
    // Returns null when no root was found. Callers such as displayMessage and displayConfirmDialog
    // check for null before using the component.
    GameObject obj = displaySpecifyPanel(prefabName, parent);
    if (obj == null) {
      return null;
    }
    return obj.GetComponent<T>();
  }

  // 訊息視窗
  static void displayMessage(string prefabName, string message, GameObject parent = null) {
    messageDialog dialog = displayPanel<messageDialog>(prefabName, parent);
    if (dialog != null) {
      dialog.setDisplayString(message);
    }
  }
  static IEnumerator displayMessageDelay(string prefabName, string message, float delay, GameObject parent = null) {
    // This is an iterator body, so nothing waits or opens until the returned enumerator is run,
    // for example by StartCoroutine.
    yield return new WaitForSeconds(delay);
    displayMessage(prefabName, message, parent);
  }
  public static void displayMessageDialog(string message) {
    displayMessage("MessageDialog", message);
  }
  /// <summary>
  /// Returns the enumerator without starting it. The caller has to run it as a coroutine for the
  /// delayed dialog to appear.
  /// </summary>
  public static IEnumerator displayMessageDialogDelay(string message, float delay) {
    return displayMessageDelay("MessageDialog", message, delay);
  }
  public static void displayCenterMessageDialog(string message, GameObject parent = null) {
    displayMessage("MessageCenterDialog", message, parent);
  }
  public static IEnumerator displayCenterMessageDialogDelay(string message, float delay, GameObject parent = null) {
    return displayMessageDelay("MessageCenterDialog", message, delay, parent);
  }
  public static void displayWarningMessageDialog(string message) {
    displayMessage("MessageWarningDialog", message);
  }
  public static IEnumerator displayBottomMessageDialogDelay(string message, float delay) {
    return displayMessageDelay("MessageBottomDialog", message, delay);
  }

  // 確認視窗：按下按鍵先關閉視窗，再執行該鍵的回呼(可為null)
  public static void displayConfirmDialog(string message, eventOptionBtn.OnChooseOption cbYes, eventOptionBtn.OnChooseOption cbNo) {
    // Both buttons get the same closing action, so either choice destroys the panel even when its
    // callback is null.
    eventOptionPanel panel = displayPanel<eventOptionPanel>("MessageConfirmDialog");
    if (panel == null) {
      return;
    }
    panel.label_message.text = message;
    setCloseButton(panel, panel.btn_yes, cbYes);
    setCloseButton(panel, panel.btn_no, cbNo);
  }
  static void setCloseButton(eventOptionPanel panel, eventOptionBtn btn, eventOptionBtn.OnChooseOption cb) {
    // The destroy action is added before the callback. The lambda captures panel, so each button
    // closes its own dialog.
    btn.cbFunctionList.Add(() => Object.Destroy(panel.gameObject));
    if (cb != null) {
      btn.cbFunctionList.Add(cb);
    }
  }

  // 地圖碎片：顯示訊息與目前的碎片數，關閉時執行cbClose
  public static void displayMapShardPanel(string message, int progress, eventOptionBtn.OnChooseOption cbClose, DungeonList.stageType type) {
    eventOptionPanel panel = displayPanel<eventOptionPanel>("Panel_MapShard");
    if (panel == null) {
      return;
    }
    // 需要的碎片數和選關畫面相同: 1、3 或 5 片
    int needShardCount = 5;
    // Any stage type other than the 1- and 3-shard hidden types keeps 5. With progress 2 on a
    // 3-shard stage, the title reads 2/3.
    if (type == DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD) {
      needShardCount = 1;
    } else if (type == DungeonList.stageType.STAGE_TYPE_HIDDEN_3_MAP_SHARD) {
      needShardCount = 3;
    }
    panel.label_message.text = message;
    panel.label_title.setTextContent(progress + "/" + needShardCount);
    // Only the yes button remains, so closing the panel always goes through cbClose.
    panel.btn_no.gameObject.SetActive(false);
    setCloseButton(panel, panel.btn_yes, cbClose);
  }

  // 資源不足時詢問是否購買。askType (iapFirstPage): 0 寶石、1 金錢、2 碎片，askIAPPanel依此顯示
  public static void displayIAPAskMessageDialog(int askType) {
    // The page index and the back button type are both set before the panel is created, so the new
    // panel starts with them in place.
    gv().iapFirstPage = askType;
    setCurBackBtnType(currentBackbtnType.BK_IAPAskDismiss);
    displayPanel<askIAPPanel>("Panel_AskIAP");
  }
  // 同上，並由詢問視窗處理前一個返回鍵狀態 (backBtnHandleResetIAPFlag 清除)
  public static void displayIAPAskMessageDialogTag(int askType) {
    // The flag is set before the dialog opens, so it is already in place when the dialog is
    // created.
    gv().gHandlePreviousBackBtnByOthers = true;
    displayIAPAskMessageDialog(askType);
  }

  public static talkEventPanel displayTalkSelectUI() {
    return displayPanel<talkEventPanel>("Panel_TalkSelect");
  }
  public static greedDevilEventPanel displayGreedDevilSelectUI() {
    return displayPanel<greedDevilEventPanel>("Panel_GreedDevilSelect");
  }
  public static skillDescriptionPanel displaySkillDescriptionUI() {
    return displayPanel<skillDescriptionPanel>("Panel_SkillDescription");
  }
  public static void displayMonsterCollect() {
    displayPanel<monsterCollectPanel>("Panel_MonsterCollect");
  }
  public static void displayWorldStoryList() {
    displayPanel<worldStoryPanel>("Panel_WorldStory");
  }
  public static void displayUnlimitedSkillUI() {
    displayPanel<unlimitedSkillPanel>("Panel_UnlimitedSkill");
  }
  public static void displayAbilityGuide() {
    displayPanel<panel_abilityGuide>("Panel_AbilityGuide");
  }
  public static void displayPresentCodeUI() {
    displayPanel<presentCodePanel>("Panel_PresentCode");
  }

  // 評分：開啟商店頁面，之後不再詢問評分
  public static void rateGame() {
    // The bit is written before the page opens, so it is stored whatever happens on that page.
    SetGameGuide02Bit(GameGuideList.HAS_RATE_GAME);
    Application.OpenURL("https://store.example/app");
  }

  //============================================
  // 取得字型
  public static Font getLocalizeFont() {
    // Fonts load once, on first use. The font is then picked by exact match on
    // Localization.language, and any other language returns null.
    if( gv().fontIsLoaded == false ) {
      gv().loadLocalizeFont() ;
    }
    if (Localization.language == "繁中") {
      return gv().chineseFont;
    }
    else if (Localization.language == "简中") {
      return gv().cs_font;
    }
    else if (Localization.language == "English") {
      return gv().englishFont;
    }
    else if (Localization.language == "Russia") {
      return gv().russiaFont;
    }
    else {
      return null;
    }
  }
  
  
  //========================================
  // 取得靈魂的圖片路徑
  public static string getRuneImage(Rune.RuneGameList runeID) {
    // The branches are tried in order, and the first Contains match wins. For _Player, _Mon and
    // _XX the key is cut at that suffix, so Fire_Player becomes Image_Rune/normal/rune_Fire.
    Rune rune = Rune.getBaseRune(runeID);
    if (rune.keyName.Contains("_Player")) {
      //Check player skill rune
      string newID = rune.keyName.Remove(rune.keyName.IndexOf("_Player"));
      return "Image_Rune/normal/rune_" + newID;
    }
    else if (rune.keyName.Contains("_Mon")) {
      //Check monster skill rune
      string newID = rune.keyName.Remove(rune.keyName.IndexOf("_Mon"));
      return "Image_Rune/normal/rune_" + newID;
    }
    else if (rune.keyName.Contains("_XX")) {
      //Check stillBuffs rune
      string newID = rune.keyName.Remove(rune.keyName.IndexOf("_XX"));
      return "Image_Rune/normal/rune_" + newID;
    }
    else if (rune.keyName.Contains("runeS_Bless")) {
      //bless =Envy rune
      return "Image_Rune/normal/runeS_Bless";
    }
    else if (rune.keyName.Contains("runeS_BufPotion")) {
      //Thermal potion
      return "Image_Rune/normal/runeS_BufPotion";
    }
    else if (rune.keyName.Contains("runeS_Curse")) {
      //Curse =Harmony rune
      return "Image_Rune/normal/runeS_Curse";
    }
    else if (rune.keyName.Contains("runeS_DebufPotion")) {
      //cold potion
      return "Image_Rune/normal/runeS_DebufPotion";
    }
    else if (rune.keyName.Contains("runeS_BufFate")) {
      //Armored rune
      return "Image_Rune/normal/runeS_BufFate";
    }
    else if (rune.keyName.Contains("runeS_DeBufFate")) {
      //Fragility rune
      return "Image_Rune/normal/runeS_DeBufFate";
    }
    else if (rune.keyName.Contains("runeS_God"))
      return "Image_Rune/normal/" + rune.keyName;
    else if (rune.keyName.Contains("DelayedPain")) {
      return "Image_Rune/normal/rune_DelayedPain";
    }
    else if (rune.keyName.Contains("GoblinBomb")) {
      return "Image_Rune/normal/rune_GoblinBomb";
    }
    else if (rune.keyName.Contains("BitterCold")) {
      return "Image_Rune/normal/rune_BitterCold_Attack";
    }
    else if (rune.keyName.Contains("runeG_redbuf")) {
      // runeG_ keys map to GodGood images for buf and GodBad images for debuf. runeG_reddebuf does
      // not contain runeG_redbuf, so the order of these checks never mixes them up.
      return "Image_Rune/normal/runeS_GodGood_Red";
    }
    else if (rune.keyName.Contains("runeG_greenbuf")) {
      return "Image_Rune/normal/runeS_GodGood_Green";
    }
    else if (rune.keyName.Contains("runeG_purplebuf")) {
      return "Image_Rune/normal/runeS_GodGood_Purple";
    }
    else if (rune.keyName.Contains("runeG_whitebuf")) {
      return "Image_Rune/normal/runeS_GodGood_White";
    }
    else if (rune.keyName.Contains("runeG_yellowbuf")) {
      return "Image_Rune/normal/runeS_GodGood_Yellow";

    }
    else if (rune.keyName.Contains("runeG_bluebuf")) {
      return "Image_Rune/normal/runeS_GodGood_Blue";
    }
    else if (rune.keyName.Contains("runeG_reddebuf")) {
      return "Image_Rune/normal/runeS_GodBad_Red";
    }
    else if (rune.keyName.Contains("runeG_greendebuf")) {
      return "Image_Rune/normal/runeS_GodBad_Green";
    }
    else if (rune.keyName.Contains("runeG_purpledebuf")) {
      return "Image_Rune/normal/runeS_GodBad_Purple";
    }
    else if (rune.keyName.Contains("runeG_whitedebuf")) {
      return "Image_Rune/normal/runeS_GodBad_White";
    }
    else if (rune.keyName.Contains("runeG_yellowdebuf")) {
      return "Image_Rune/normal/runeS_GodBad_Yellow";
    }
    else if (rune.keyName.Contains("runeG_bluedebuf")) {
      return "Image_Rune/normal/runeS_GodBad_Blue";
    }
    else if (rune.keyName.Contains("BoneResurrection")) {
      return "Image_Rune/normal/rune_BoneResurrection";
    }
    else if (rune.keyName.Contains("UndeadMaster")) {
      return "Image_Rune/normal/rune_UndeadMaster";
    }
    else if (rune.keyName.Contains("DeadRising")) {
      return "Image_Rune/normal/rune_DeadRising";
    }
    else if (rune.keyName.Contains("DeviceRepair")) {
      return "Image_Rune/normal/rune_DeviceRepair";
    }
    else if (rune.keyName.Contains("DesperateReturn")) {
      return "Image_Rune/normal/rune_DesperateReturn";
    }
    else if (rune.keyName.Contains("runeUS_")) { // SD107 原始　runeUs 轉換為小寫的U
      // Every key containing runeUS_ shares this one image.
      return "Image_Rune/normal/runeUS_Img";
    }
    else if (rune.keyName.Contains("Impermanence")) { // V9.8 恆變
      return "Image_Rune/normal/rune_Impermanence";
    }
    else if (rune.keyName.Contains("HundredFist")) { // V9.8 百裂
      return "Image_Rune/normal/rune_HundredFist";
    }

    // Fallback for keys that match no branch: the whole key name gets the rune_ prefix, so Fire
    // gives Image_Rune/normal/rune_Fire.
    string path = rune.keyName;
    path = "Image_Rune/normal/rune_" + path;
    return path;

  }

}
