/*
 * Holds the game's shared state in one component that survives scene loads: test settings, the
 * chosen stage, adventure and combat results, loot buffers, back-button state and music state.
 * Most fields are public and have no logic here, so other scripts read and write them directly.
 * Start launches an endless coroutine that adds one minute to the adventure-time leaderboard
 * record every 60 seconds. Update handles a debounced Escape press, which it broadcasts to the
 * current root fade controller, and steps the music fade that playBGM and stopBGM set up. The bb*
 * handlers wait 0.5 s before changing the back-button state, and sortExploreEvent lays out the
 * combat/event nodes for a stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Because the object persists across scenes (see Awake), a value written in one scene is still
/// there in the next until code overwrites or clears it.
/// </summary>
public class GV : MonoBehaviour
{
    /// <summary>
    /// Unity serializes public fields, so values set in the Inspector on the scene object replace
    /// these initializers at load time.
    /// </summary>
    public bool TEST_FLAG_COMBAT_SCENE = false;
    public bool TEST_FLAG_MULTI_TOUCH = false;
    public bool TEST_FLAG_BETA_TEST = false;
    public bool TEST_FLAG_AJORAH_FINAL_COMBAT = false;
    public bool TEST_FLAG_FOR_SHOW_DEMO = false;
    public bool TEST_FLAG_ENABLE_DEBUG_FUNCTION = false;
    public bool TEST_FLAG_ENABLE_PRESENT_UI = false;
    public bool TEST_FLAG_IGNORE_CHANCE = false;
    public bool TEST_FLAG_VERIFY_PLAYER_CLOUD_DATA = false;
    public bool TEST_FLAG_GIVE_POTION = false;
    public bool TEST_FLAG_COMPOSE_SKILL_NOCD = false;
    public bool TEST_FLAG_CRITICAL_TEST = false;
    public bool TEST_FLAG_BLOCK_TEST = false;
    public bool TEST_FLAG_GIVE_TEST_RUNE = false;
    public bool TEST_FLAG_INIT_IN_EVERY_SCENE = false;
    public bool TEST_FLAG_RUSH_DUNGEON = false;
    public int TEST_VAR_RUSH_DUNGEON_COMBAT_INTERVAL = 0;
    public int TEST_VAR_RUSH_DUNGEON_EVENT_INTERVAL = 3;
    public bool TEST_FLAG_STAGE_CLEAR = false;
    public bool TEST_FLAG_ARENA_RANK_TEST = false;
    public bool TEST_FLAG_INIT_STAGE = false;
    public bool TEST_FLAG_SHOW_ALL_WORLD_STORY = false;
    public bool TEST_FLAG_SHOW_ALL_MONSTER_COLLECT = false;
    public bool TEST_FLAG_ARENA_MONSTER_TEST = false;
    public bool TEST_FLAG_COMBAT_RESULT_LOOT = false;
    public bool TEST_FLAG_CHEST_MIMIC_FIGHT = false;
    public bool TEST_FLAG_RAT_SHOOT = false;
    public bool TEST_FLAG_GOLD_ABILITY = false;
    public bool TEST_FLAG_TEST_DUNGEON_CONTENT = false;
    public bool TEST_FLAG_TEST_GAME_GUIDE = false;
    public bool TEST_FLAG_BUY_MAP = false;
    public bool TEST_FLAG_BAR_MESSAGE = false;
    public bool TEST_FLAG_EVALUATION_VERSION = false;
    public bool TEST_FLAG_DEMO_VERSION = false;
    public bool TEST_FLAG_MISSION_TEST = false;
    public bool TEST_FLAG_EVENT_TRIGGER_TEST = false;
    public bool TEST_FLAG_SHOW_ALL_GOD_GIFT = false;
    public bool TEST_FLAG_COMBAT_BUF_DEBUF = false;
    public bool TEST_FLAG_MONSTER_RANK = false;
    public bool TEST_FLAG_ENDLESS_STAGE = false;
    public Monster.MonsterList TEST_VAR_TESTMONID = Monster.MonsterList.MON268_VICIOUS_COMPLEX;
    public int TEST_VAR_TESTPLAYER_LV = 45;
    public Rune.RuneGameList TEST_RUNE_01 = Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB;
    public int TEST_RUNE_01_LV = 5;
    public Rune.RuneGameList TEST_RUNE_02 = Rune.RuneGameList.RUNE_MON_ATTACK_TEST_TOOL;
    public int TEST_RUNE_02_LV = 1;
    public Rune.RuneGameList TEST_RUNE_03 = Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP;
    public int TEST_RUNE_03_LV = 20;
    public Rune.RuneGameList TEST_RUNE_04 = Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD;
    public int TEST_RUNE_04_LV = 20;
    public Rune.RuneGameList TEST_RUNE_05 = Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER;
    public int TEST_RUNE_05_LV = 20;
    public Rune.RuneGameList TEST_RUNE_06 = Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM;
    public int TEST_RUNE_06_LV = 1;
    public int TEST_VALUE_001 = 0;
    public int TEST_VALUE_002 = 0;
    public Rune.RuneGameList runeInfo_runeID;

    //ending demo
    public int demoType = 0;
    public int demoFightNumber = 0;
    public int demoEventNumber = 0;
    //Player type
    public uint explorePercent = 0;
    public UnityEngine.Font chineseFont;
    public UnityEngine.Font englishFont;
    public UnityEngine.Font cs_font;
    public UnityEngine.Font russiaFont;
    public bool fontIsLoaded = false;

    //game init inform
    public bool gameInitDone = false;
    //select stage
    public DungeonList.dungeonID selectedStage;
    public GlobatData.HexValue currentStageHexValue;
    public DungeonList.stageType stageType;
    public bool isFinalStage;
    //New stage unlock
    public int newDungeonAppear = 0;
    //New stage unlock
    public GlobatData.HexValue newStageAppear;
    //New hidden stage unlock
    public GlobatData.HiddenStageValue newHiddenStageAppear;
    public string newHiddenStageAppearKey;
    //Stage adventure info equal to old battle report
    public bool isReturnFromExplore = false;
    public bool isGoFromMapPurchase = false;
    /// <summary>
    /// Adventure summary values collected during a stage run. Nothing in this component resets
    /// them, so callers must clear them before a new run.
    /// </summary>
    public float adventure_HP = 0;
    public uint adventure_Diamon = 0;
    public uint adventure_Gold = 0;
    public uint adventure_Shard = 0;
    public uint adventure_Crystal_Red = 0;
    public uint adventure_Crystal_Green = 0;
    public uint adventure_Crystal_Purple = 0;
    public uint adventure_Crystal_White = 0;
    public uint adventure_Crystal_Yellow = 0;
    public uint adventure_Crystal_Blue = 0;
    public uint adventure_SaveSymbol = 0;
    /// <summary>
    /// These lists are created once per component instance and are never reallocated here, so they
    /// keep their contents until callers Clear them.
    /// </summary>
    public List<Rune.RuneGameList> adventure_Rune = new List<Rune.RuneGameList>();
    public List<GodGift.GodGiftList> adventure_GogGift = new List<GodGift.GodGiftList>();
    public List<float> adventure_IconPercent = new List<float>();
    public List<float> adventure_IconYoffset = new List<float>();
    public List<string> adventure_IconName = new List<string>();
    //End of battle report
    //Purchase map info
    public bool gRemovePurchaseMap = false;
    public DungeonList.purchaseDungeonID selectedPurchaseStage;

    //endless tower map
    public DungeonList.EndlessTowerDungeonID selectedEndlessTowerStage;

    //Combat inform
    //rune
    public Rune.RuneGameList adventureStillBuffer;
    public Rune.RuneGameList adventureEventBuffer;
    public Rune.RuneGameList storyStillBuffer;
    //god gift
    public GodGift.GodGiftList gRobbedGodGift;
    public int gRobbedGodGiftSlot = 0;

    public int lastPressEventOptionBtn = 0;

    public Monster.MonsterList uniqueCombatEnemy;
    public Monster combatEnemy;
    public bool isBossFight = false;
    public bool isArenaFight = false;
    public bool isLadderFight = false;
    public bool isLuckyChestFight = false;
    public bool isGuideCombat = false;
    public bool isSummonCombat = false;
    public bool isGregariousCombat = false;
    public bool isReturnFromSummonCombat = false;
    public bool isArenaSummonCombat = false;
    public bool isRaiseCombat = false;
    public bool isGreedDevilCombat = false;
    public bool isMineCombat = false;
    public bool isTestCombat = false;
    public bool isRareMonsterCombat = false;
    public bool isRareBossCombat = false;
    public List<Monster> ladderMonsterList = new List<Monster>();
    public int arenaRound = 0;
    public int arenaRank = 0;
    public int arenaGoldLoot = 0;
    public int gStillBuffer_runeS_Bless = 0;
    public int gRuneManipulation = 0;
    public int gBounsEXP = 0;

    //last dungeon battle inform
    public Monster lastEnemy;
    public bool lastCombatIsBoss;
    public Rune.RuneGameList lastStillBuffer;

    //combat result inform
    public float lastEmenyHP;

    /// <summary>
    /// Loot from the last combat. The crystal counters mirror the six crystal colours used by the
    /// adventure_Crystal_* fields.
    /// </summary>
    public uint combatLootGold = 0;
    public uint combatLootShard = 0;
    public uint combatLootEXP = 0;
    public List<int> cenhanceSymbolEXP = new List<int>();
    public List<GlobatData.crystalType> enhanceSymbol = new List<GlobatData.crystalType>();
    public uint combatLoot_Crystal_Red = 0;
    public uint combatLoot_Crystal_Green = 0;
    public uint combatLoot_Crystal_Purple = 0;
    public uint combatLoot_Crystal_White = 0;
    public uint combatLoot_Crystal_Yellow = 0;
    public uint combatLoot_Crystal_Blue = 0;

    public int gGhoulFoodNumber = 0;

    //rune loot buffer
    public List<Rune.RuneGameList> runeStoreAttack = new List<Rune.RuneGameList>();
    public List<Rune.RuneGameList> runeStoreRevovery = new List<Rune.RuneGameList>();
    public List<Rune.RuneGameList> runeStoreBuffer = new List<Rune.RuneGameList>();
    public List<Rune.RuneGameList> runeStoreDebuffer = new List<Rune.RuneGameList>();

    //fade setting 
    public float fadeInDelay;
    public string sceneToLoad;

    //controll panel prefabs list
    public List<GameObject> subRootParents = new List<GameObject>();

    //bgm control
    private string currentBGM;
    /// <summary>
    /// Music state driven by Update. currentBGM is the Resources path of the loaded clip (null when
    /// none), nextBGM is the clip to switch to, the two flags mark the fade phase, and
    /// currentVolume is the running volume during a fade.
    /// </summary>
    private string nextBGM;
    private bool startFadeOut = false;
    private bool startFadeIn = false;
    public AudioSource bgmSource;
    private float currentVolume;

    //localize
    //internet package
    public int iapFirstPage = 0;
    public bool resetLocalizeFont = false;


    //combat BGM
    public audio_manager.BGMList combatBGM_normal;
    public audio_manager.BGMList combatBGM_boss;
    public audio_manager.BGMList combatBGM_rareboss;
    public audio_manager.BGMList combatBGM_mission;

    //Create key map parameter
    public bool gameGuide_RuneEnhance = false;
    public bool gameGuide_RuneEquip = false;
    public string mapShardDungeonKey;
    public GlobatData.HiddenStageValue mapShardValue;
    public bool newFoundHiddenStage = false;
    public Rune.RuneGameList selectedRuneID;

    public combatScreen_crystalMine.mineType gMineType;
    public combatScreen_crystalMine.mineLV gMineLV;

    public bool isBeenTransfer = false;
    public bool isFromDungeonSelect = false;
    public bool isCastForgottenTouch = false;
    public bool FBInitDone = false;
    /// <summary>
    /// When true, the fade-out step subtracts the whole current volume, so the fade-out finishes in
    /// a single frame.
    /// </summary>
    private bool directSwitchBGM = false;
    public bool inFromStageSelect = false;

    public int lastEventDice = 0;
    public int lastCombatDice = 0;

    public bool isNecromancerCircle = false;

    public bool gGCIsInit = false;

    public bool isCrackVersion = false;

    //test unity ads
    public bool testUnityAdFlag = false;

    public bool fGodGiftGuideBegin = false;

    //endless tower
    public bool isReturnFromEndlessTower = false;

    public bool bEndlessTowerPassFloor = false;
    public bool bEndlessTowerPassStage = false;
    public bool bElementEffectAdd_Red = false;
    public bool bElementEffectAdd_Green = false;
    public bool bElementEffectAdd_Purple = false;
    public bool bElementEffectAdd_White = false;
    public bool bElementEffectAdd_Yellow = false;
    public bool bElementEffectAdd_Blue = false;
    public bool isFromEndlessTowerToBar = false;

    //stage event
    public List<int> gEventPercentList = new List<int>();
    public List<int> gEventTypeList = new List<int>();
    /// <summary>
    /// Bounds for the evenly spaced node positions in sortExploreEvent; they only apply when there
    /// are two or more nodes.
    /// </summary>
    public float EVENT_START_PERCENT = 20F;
    public float EVENT_END_PERCENT = 90F;
    public bool abilityBtnDisplayPercent = true;
    public List<int> choosedPath = new List<int>();
    public bool canEnemyGroupEventHappen = false;

    //mission
    public bool isEndlessMissionCombat = false;
    public int gEndlessMissionCombatNumber = 0;
    public List<Monster.MonsterList> endlessMissionMonster = new List<Monster.MonsterList>();

    public GameObject label_ETmission_complete = null;
    public GameObject btn_ETmission_complete = null;

    //add enemy potion
    public bool isAddEnemyPotionCombat = false;
    public List<Monster.MonsterList> addEnemyPotionMonster = new List<Monster.MonsterList>();

    public uint monsterKillNumber = 0;
    public int worldStoryNumber = 0;

    //monster lists in collection page
    public List<Monster.MonsterList> gMonster_all_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_red_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_green_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_purple_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_white_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_yellow_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_blue_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_beast_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_humanoid_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_human_mon_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_magic_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_undead_list = new List<Monster.MonsterList>();
    public List<Monster.MonsterList> gMonster_demon_list = new List<Monster.MonsterList>();

    //other things
    public bool isGoblinFight = false;
    public bool isGiveGodGift = false;
    public DungeonList.dungeonID gDivinerLocation;
    public bool isFromLogoToCloudSaveUI = false;

    public bool is43ratio = false;

    public bool isGoblinEngineerCombat = false;
    public bool isOrcShamanCombat = false;
    public bool isOrcShamanDemonCombat = false;

    public bool isRuneCircleCombat = false;

    public bool isChallengeCombat = false;
    public int tempUSEnhanceRuneDecreaseNumber = 0;
    public float tempUSEnhancePowerValue = 0;
    public UnlimitedSkill.UnlimitedSkillID gUSCastingSkill;
    public sceneCtl_characterSum charScreenCtl = null;
    public bool gIsGeneratingPresentCode = false;
    public float fScreenWidth;
    public float fScreenHeight;


    //For Ancient Seal
    public GlobatData.crystalType sealMonsterColor = GlobatData.crystalType.CRYSTAL_NONE;
    public int oppTypeOfCurrentAddingCrystal = 999;
    public bool ancientSealDone = false;
    public bool ancientSealEventAlreadyAppear;
    public bool gAlreadyGetStory;

    public bool fDisplayUSkillFromRuneSelect;

    //Gaint combat
    public Monster.MonsterList CHALLENGE_COMBAT_VAR_TESTMONID = Monster.MonsterList.MON999_TEST_MON;
    public Monster.MonsterList CHALLENGE_COMBAT_VAR_PLAYERMONID = Monster.MonsterList.MON999_TEST_MON;
    public int CHALLENGE_COMBAT_VAR_TESTPLAYER_LV = 40;
    public Rune.RuneGameList CHALLENGE_COMBAT_RUNE_01 = Rune.RuneGameList.RUNE_HEAL_HEAL_TOTEM;
    public int CHALLENGE_COMBAT_RUNE_01_LV = 20;
    public Rune.RuneGameList CHALLENGE_COMBAT_RUNE_02 = Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST;
    public int CHALLENGE_COMBAT_RUNE_02_LV = 5;
    public Rune.RuneGameList CHALLENGE_COMBAT_RUNE_03 = Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD;
    public int CHALLENGE_COMBAT_RUNE_03_LV = 5;
    public Rune.RuneGameList CHALLENGE_COMBAT_RUNE_04 = Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP;
    public int CHALLENGE_COMBAT_RUNE_04_LV = 1;

    public Rune.RuneGameList CHALLENGE_COMBAT_RUNE_05 = Rune.RuneGameList.RUNE_ATTACK_DMG_SMASH_FIST;
    public int CHALLENGE_COMBAT_RUNE_05_LV = 20;
    public Rune.RuneGameList CHALLENGE_COMBAT_RUNE_06 = Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE;
    public int CHALLENGE_COMBAT_RUNE_06_LV = 20;

    public bool gChallengeCombatFlag = false;
    public Rune.RuneGameList CHALLENGE_STILL_BUFFER;
    public int CHALLENGE_STILL_BUFFER_LV = 20;
    public bool isPaySummonCombat = false;

    //Back Button handle
    public GlobatData.currentBackbtnType gPreviousBackbtnCurrent;
    /// <summary>
    /// gBackbtnNext is the value bbSetterReceiverHandle applies, so it must be assigned before that
    /// handler's 0.5 s wait ends.
    /// </summary>
    public GlobatData.currentBackbtnType gBackbtnNext = new GlobatData.currentBackbtnType();
    public List<GlobatData.currentBackbtnType> gBackbtnStack = new List<GlobatData.currentBackbtnType>();
    public GlobatData.currentBackbtnType gBackbtnCurrent = GlobatData.currentBackbtnType.BK_LevelTransfer;
    public bool gCheckBackKey = true;
    public rootFadeControl gCurRootFade;
    /// <summary>
    /// When set, bbRemoverHandleSub does not switch to the previous back-button type. Both
    /// bbRemoverHandleSub and bbResetIAPFlagHandleSub clear it after their wait.
    /// </summary>
    public bool gHandlePreviousBackBtnByOthers = false;
    //boolean to avoid double-typing back key touching.
    private bool fDetectBackKey = true;

    //Memory Seeker Rune:
    public int gMemorySeekerEventMsgNumber;
    public int gMemorySeekerEventCombatNumber;

    //Ogrin Warriors Rune:
    public int gRUNE_MON_BUFFER_OTH_PAINFREEZE_MAXVALUE = 0;
    public int gRUNE_MON_BUFFER_OTH_PAINFREEZE_MINVALUE = 0;

    public int gGreedDevilCombatTurn;

    //Potion Behaviour
    public Potion.PotionID activePotion01 = Potion.PotionID.None;
    public Potion.PotionID activePotion02 = Potion.PotionID.None;
    public float potionBounsMaxHP = 0.0f;

    //final cave
    public bool bFinalCavePassFloor = false;
    public bool bFinalCavePassStage = false;
    public bool bFinalCaveHalfEventHappen = false;
    //ajorah
    public bool isAjorahFirstCombat = false;
    public bool isAjorahFinalCombat = false;
    public bool isAjorahDefeat = false;
    public bool isTransferToFinalCave = false;
    public bool isFirstDefeatAjorah = false;
    public bool isMeetRuneExploreAdventurer = false;


    // Use this for initialization
    void Awake()
    {
        // Keeps this GameObject alive across scene loads. Without it, every field here would reset
        // to its initializer on each scene change.
        MonoBehaviour.DontDestroyOnLoad(transform.gameObject);
    }
    // Use this for initialization
    void Start()
    {
        // The counter coroutine is started once, and its loop never exits, so it runs for as long
        // as this component's GameObject lives.
        StartCoroutine(this.adventureTimeCounter());
    }

    IEnumerator adventureTimeCounter()
    {
        while (true)
        {
            // WaitForSeconds uses scaled game time, so one record is added per 60 seconds of game
            // time. For example, 10 minutes of play gives 10 additions of 1.
            yield return new WaitForSeconds(60.0f);
            GlobatData.addLeaderboardRecord(GameCenter.LeaderboardID.LID_ADVENTURE_TIME, 1);
        }
    }

    public void bbReceiverHandle()
    {
        StartCoroutine(this.bbReceiverHandleSub());
    }

    IEnumerator bbReceiverHandleSub()
    {
        // Each bb*Sub coroutine first waits 0.5 s through GlobatData.WaitForRealTime and only then
        // acts, so the change lands after the current input has been handled.
        yield return StartCoroutine(GlobatData.WaitForRealTime(0.5f));
        GlobatData.switchToPreviousBackBtnType();
    }

    public void bbSetterReceiverHandle()
    {
        StartCoroutine(this.bbSetterReceiverHandleSub());
    }

    IEnumerator bbSetterReceiverHandleSub()
    {
        yield return StartCoroutine(GlobatData.WaitForRealTime(0.5f));
        // Reads gBackbtnNext when the wait ends, not when the call is made, so a write during the
        // 0.5 s window wins.
        GlobatData.setCurBackBtnType(gBackbtnNext);
    }

    public void bbRemoverHandle()
    {
        StartCoroutine(this.bbRemoverHandleSub());
    }

    IEnumerator bbRemoverHandleSub()
    {
        yield return StartCoroutine(GlobatData.WaitForRealTime(0.5f));
        // Lets other code take over the return to the previous back-button type by setting the
        // flag before this wait ends.
        if (gHandlePreviousBackBtnByOthers == false)
        {
            GlobatData.switchToPreviousBackBtnType();
        }

        // Cleared in both cases so the flag covers only one removal.
        gHandlePreviousBackBtnByOthers = false;
    }

    public void bbResetIAPFlagHandle()
    {
        StartCoroutine(this.bbResetIAPFlagHandleSub());
    }

    IEnumerator bbResetIAPFlagHandleSub()
    {
        yield return StartCoroutine(GlobatData.WaitForRealTime(0.5f));
        gHandlePreviousBackBtnByOthers = false;
    }

    public void setCurBackBtnType()
    {
        // Turns off Escape handling in Update until the coroutine turns it back on 0.5 s later.
        gCheckBackKey = false;
        StartCoroutine(this.setCurBackBtnTypeSub());
    }

    IEnumerator setCurBackBtnTypeSub()
    {
        yield return StartCoroutine(GlobatData.WaitForRealTime(0.5f));
        gCheckBackKey = true;
        // Restores the back-button type saved in gPreviousBackbtnCurrent, which callers must set
        // beforehand.
        gBackbtnCurrent = gPreviousBackbtnCurrent;

    }

    // Update is called once per frame
    void Update()
    {
        // All four conditions must hold. gCheckBackKey is off during setCurBackBtnType's wait,
        // fDetectBackKey gives the debounce, and a missing root fade controller means there is no
        // receiver.
        if (Input.GetKeyDown(KeyCode.Escape) && gCheckBackKey && fDetectBackKey && GlobatData.getCurrentRootFadeController() != null)
        {
            fDetectBackKey = false;
            // BroadcastMessage calls backBtnPressed on the controller's GameObject and all its
            // children. DontRequireReceiver stops Unity from logging an error when none of them
            // has that method.
            GlobatData.getCurrentRootFadeController().BroadcastMessage("backBtnPressed",
                                                 SendMessageOptions.DontRequireReceiver);
            // Re-enables detection after 0.5 s, so repeated Escape presses within that window are
            // ignored.
            Invoke("enableDetectBackKey", 0.5f);
        }

        if (startFadeOut)
        {
            if (currentVolume > 0)
            {
                if(directSwitchBGM)
                {
                    // Subtracting the value from itself sets it to 0 at once, ending the fade on
                    // the next frame.
                    currentVolume -= currentVolume;
                }
                else
                {
                    // Lowers the volume by the frame time, so from 0.5 it takes about 0.5 s. At 60
                    // fps (deltaTime ≈ 0.0167) that is about 30 frames. The last step can take the
                    // value below zero.
                    currentVolume -= Time.deltaTime;
                }

                
                bgmSource.volume = currentVolume;
            }
            else
            {
                directSwitchBGM = false;
                startFadeOut = false;
                // Takes the source's current volume as the start point for the fade-in below.
                currentVolume = bgmSource.volume;
                // A null nextBGM comes from stopBGM. In that case the clip is unloaded and no
                // fade-in starts.
                if (nextBGM != null)
                {
                    startFadeIn = true;
                    // load new bgm
                    this.bgmSource.clip = (AudioClip)Resources.Load(nextBGM, typeof(AudioClip));
                    this.bgmSource.Play();
                }
                else
                {
                    // Clearing the clip here, together with currentBGM becoming null below, makes
                    // the next playBGM take its immediate-start branch.
                    this.bgmSource.clip = null;
                }
                // Only updated once the fade-out completes, so during a fade currentBGM still
                // names the old clip.
                currentBGM = nextBGM;
            }
        }

        if (startFadeIn)
        {
            // Raises the volume by the frame time until it reaches 0.5, which is the ceiling used
            // by every play path here. From 0, that takes about 0.5 s. The last step may pass 0.5
            // by up to one frame's deltaTime.
            if (currentVolume < 0.5f)
            {
                currentVolume += Time.deltaTime;
                bgmSource.volume = currentVolume;
            }
            else
            {
                startFadeIn = false;
            }
        }

    }

    public bool checkMineIsShard()
    {
        // Only MINE_SHARD_LV1 counts as a shard mine; every other mine type returns false.
        if (gMineType == combatScreen_crystalMine.mineType.MINE_SHARD_LV1)
            return true;
        return false;
    }

    private void enableDetectBackKey()
    {
        fDetectBackKey = true;
    }

    public void playBGM(string bgm)
    {
        // Stored first because the fade-out step in Update loads nextBGM once the volume reaches
        // zero.
        nextBGM = bgm;
        // No BGM or change backbtnScreen
        if (currentBGM == null)
        {
            startFadeIn = true;
            startFadeOut = false;

            currentBGM = bgm;
            bgmSource.volume = 0.5f;
            // load new bgm
            this.bgmSource.clip = (AudioClip)Resources.Load(nextBGM, typeof(AudioClip));
            this.bgmSource.Play();
        }
        // the same bgm
        else if (currentBGM.Equals(nextBGM))
        {
            return;
        }
        else
        {
            if (currentBGM != null)
            {
                // Starts the fade-out from the real current level. Update then loads nextBGM and
                // fades it in.
                currentVolume = bgmSource.volume;
                startFadeOut = true;
                startFadeIn = false;
            }
        }
    }

    public void playDirectBGM(string bgm)
    {
        // Switches at once with no fade-out: any fade-out in progress is cancelled and the new
        // clip plays at 0.5.
        nextBGM = bgm;
        startFadeIn = true;
        startFadeOut = false;

        currentBGM = bgm;
        bgmSource.volume = 0.5f;
        // load new bgm
        this.bgmSource.clip = (AudioClip)Resources.Load(nextBGM, typeof(AudioClip));
        this.bgmSource.Play();
    }

    public void stopBGM()
    {
        // A null target tells Update to unload the clip after the fade-out and to skip the
        // fade-in.
        nextBGM = null;
        currentVolume = bgmSource.volume;
        startFadeOut = true;
        startFadeIn = false;
    }

    //Play sound
    public void playSound(AudioClip returnClip)
    {
        // A null clip is ignored, so no empty AudioSource is added.
        if (returnClip == null)
            return;
        // Each call adds its own AudioSource component, so overlapping sounds do not cut each
        // other off.
        AudioSource tempSource = gameObject.AddComponent<AudioSource>() as AudioSource;
        tempSource.clip = returnClip;
        tempSource.Play();
        // The temporary source is removed after the clip's length in seconds, so these components
        // do not pile up.
        Destroy(tempSource, returnClip.length);
    }

    /*********************************************** Localize *******************************************/

    public void loadLocalizeFont()
    {
        // The fonts load from Resources only on the first call. Setting fontIsLoaded back to false
        // makes the next call reload all four.
        if (!fontIsLoaded)
        {
            this.chineseFont = (Font)Resources.Load("Font/SongTi", typeof(Font));
            this.englishFont = (Font)Resources.Load("Font/Chelsea", typeof(Font));
            cs_font = (Font)Resources.Load("Font/SongTi_CS", typeof(Font));
            russiaFont = (Font)Resources.Load("Font/Washington", typeof(Font));
            fontIsLoaded = true;
        }
    }

    public void sortExploreEvent(int combatNumber, int eventNumber)
    {
        // These two counters track the current run of same-type nodes. They cap a run at two while
        // the other type still has nodes left.
        int combat_continous = 0;
        int event_continous = 0;

        int cTemp = combatNumber;
        int eTemp = eventNumber;

        int cnt = cTemp + eTemp;

        gEventPercentList.Clear();
        gEventTypeList.Clear();

        // With no nodes, both lists are left empty. A single node is placed at 50 percent, since
        // the spacing formula below would divide by zero.
        if (cnt == 0) return;
        else if (cnt == 1)
        {
            if (cTemp != 0)
                gEventTypeList.Add((int)GlobatData.NodeEventType.NET_combat);
            else
                gEventTypeList.Add((int)GlobatData.NodeEventType.NET_event);

            gEventPercentList.Add(50);
            return;
        }

        // Spaces the nodes evenly, truncated to an int. With the default bounds 20 and 90 and cnt
        // = 4: 70 / 3 = 23.33, giving 23, so positions are 20, 43, 66 and 89; the last can fall
        // short of EVENT_END_PERCENT.
        int interval = (int)((EVENT_END_PERCENT - EVENT_START_PERCENT) / (cnt - 1));

        for (int i = 0; i < cnt; ++i)
        {
            // Takes the combat branch when the roll gives 1 and there are fewer than two combats
            // in a row. If no combats remain, that branch places an event instead. Each step
            // consumes one node, and the remaining total is cnt − i, so the count being
            // decremented is always positive.
            if (GlobatData.rndValue(1, 2) == 1 && combat_continous < 2)
            {
                if (cTemp != 0)
                {
                    --cTemp;
                    gEventTypeList.Add((int)GlobatData.NodeEventType.NET_combat);
                    combat_continous++;
                    event_continous = 0;
                }
                else
                {
                    --eTemp;
                    gEventTypeList.Add((int)GlobatData.NodeEventType.NET_event);
                    event_continous++;
                    combat_continous = 0;
                }
            }
            else
            {
                // Places an event if any remain and either the event run is under two or no
                // combats are left. Otherwise it places a combat, even if that makes a third
                // combat in a row once events are used up.
                if (eTemp != 0 && (event_continous < 2 || cTemp == 0))
                {
                    --eTemp;
                    gEventTypeList.Add((int)GlobatData.NodeEventType.NET_event);
                    event_continous++;
                    combat_continous = 0;
                }
                else
                {
                    --cTemp;
                    gEventTypeList.Add((int)GlobatData.NodeEventType.NET_combat);
                    combat_continous++;
                    event_continous = 0;
                }
            }

            // The position depends only on the index, so the types are random but positions always
            // run from EVENT_START_PERCENT upward in steps of interval.
            gEventPercentList.Add((int)(EVENT_START_PERCENT + i * interval));
        }
    }
}
