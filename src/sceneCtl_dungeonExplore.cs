/*
 * Drives the dungeon-exploration scene by advancing the player along a scrolling map once per
 * physics step and firing scripted or queued events at set progress percentages. Start restores
 * saved progress, names and map icons from the global GlobatData store, and setupExploreSpeed
 * turns the dungeon's adventure time into a per-step progress increment and map scroll distance.
 * FixedUpdate first handles one pending post-combat flag, then moves the map, checks for start,
 * rat, demon-run and goal triggers, and otherwise calls eventHappenCheck to consume the next entry
 * of the queued event-percent and event-type lists. Update runs the screen shake and the timed HP
 * bar animation.
 */
using UnityEngine;
using System.Collections.Generic;
using Parse;

public partial class sceneCtl_dungeonExplore : MonoBehaviour {
	
	/// <summary>
	/// Seconds over which Update interpolates the HP label and bar from the old value to the new
	/// one.
	/// </summary>
	private const float VALUE_CHANGE_DURATION = 0.5f;
	/// <summary>
	/// Used as the 100 that maps progress fractions to percentages and as the divisor of the speed
	/// ability value in setupExploreSpeed.
	/// </summary>
	private const float BOUNS_HP_UNIT 		  = 100.0f;
	private const float BOUNS_HITRATE_UNIT 	  = 1.0f;
	private const float BOUNS_DODGE_UNIT 	  = 1.0f;
	private const float BOUNS_BLOCK_UNIT 	  = 0.2f;
	private const float BOUNS_CRITICAL_UNIT	  = 0.2f;
	
	
	public UIRoot root					= null;
	public Transform mapBG;
	
	public UISubLabel dungeonName;
	public UISubLabel stageName;
	public UISprite pathProgress;
	public UISprite demonRunPathProgress;
	public UISprite exclamationSymbol;
	public Animator    exclamationAnimate;
	public tapToContinue tapLayer;
	
	public UISprite playerHPBar;
	public UILabel playerHPLabel;
	public UIButton btn_exit;
	public UIButton btn_character;
	public makePotion_potionBtn potionBtn01;
	public makePotion_potionBtn potionBtn02;
	
	public UISubLabel label_value_Gold;
	public UISubLabel label_value_Shard;
	public UISubLabel label_value_Rune;
	public UISubLabel label_value_Diamon;
	
	//lootBag - page1
	public UISubLabel crystal_value_red;      
	public UISubLabel crystal_value_green;    
	public UISubLabel crystal_value_blue;     
	public UISubLabel crystal_value_yellow;
	public UISubLabel crystal_value_white;    
	public UISubLabel crystal_value_purple;
	
	public UISprite godGiftLoot01;   
	public UISprite godGiftLoot02;   
	public UISprite godGiftLoot03;    
	public UISubLabel save_symbol_value;  
	
	public GameObject lootPage01;
	public GameObject lootPage02;
	
	public GameObject nextLootPageBtn;
	public GameObject previousLootPageBtn;
	public GameObject stillBufferBtn;
	public ParticleSystem stillBufferParticle;
	
	public GameObject resourcePanel;
	public crystalPanel cPanel;
	
	public bool isPause = false;
	private bool lootBagIsDisplay = false;
	private bool exitConfirmIsDisplay = false;
	
	
	public DungeonList currentDungeon;
	private int gCurrentETFloorNumber	= 0;
	private int gCurrentETStageNumber	= 0;
	
	
	
	/// <summary>
	/// Fraction of the progress bar added each fixed step; setupExploreSpeed recomputes it from the
	/// dungeon's adventure time.
	/// </summary>
	private float pathProgressUnit 	= 0.002f;
	private float currentYPos 		= -40f;
	/// <summary>
	/// Whole-number progress from 0 to 100, the truncated value of currentFloatPercent; all trigger
	/// checks compare against it.
	/// </summary>
	private uint currentPercent	 	= 0;
	/// <summary>
	/// Accumulates the exact progress, since one step adds much less than one percent and a uint
	/// alone could not grow.
	/// </summary>
	private float currentFloatPercent = 0f;
	
	/// <summary>
	/// Progress percentage at which the opening message fires; the rat event uses this value plus 5
	/// and rat shooting starts after this value plus 6.
	/// </summary>
	private int START_MESSAGE_PERCENT = 10;
	
	public eventOptionPanel eventWindow;
	public TweenAlpha eventDialog;
	public TweenAlpha eventMessageTween;
	private EventList.EventData lastEvent;
	private bool mAnswerIsCorrect;
	private bool mPayResource;
	private bool mUnknownEnemyAppear;
	
	//Monster
	public GameObject monsterImage;
	public GameObject monsterName;
	public TweenAlpha monsterPlane;
	public UITexture monsterImg01;
	public UITexture monsterImg02;
	public UITexture monsterImg03;
	public UITexture monsterImg04;
	public GameObject monsterGroupImgContainer;
	
	/// <summary>
	/// While set, Update animates the HP display from currentValue_HP to changedValue_HP, with
	/// currentDur_HP counting the elapsed time.
	/// </summary>
	private bool changeFlg_HP;
    private float currentDur_HP;
    private float currentValue_HP;
    private float changedValue_HP;
	
	
	/// <summary>
	/// Map offset applied per fixed step so the background scrolls in step with the progress bar.
	/// </summary>
	private float mapScrollUnitX = 0;
	private float mapScrollUnitY = 0;
	
	public TweenAlpha texture_lootBag;
	public TweenAlpha exitConfirmPanel;
	public TweenRotation compassRotate;
	public TweenPosition floatingCursor;
	
	public GameObject label_mission_target;
    private bool isMissionTarget = false;
	
	
	//震動
	Vector3 originPosition;
    float shake_decay;
    float shake_intensity;
	
	
	private int eventCheckValue;
	private int combatCheckValue;
	
	public dungeonExplore_worldStory panel_worldStory;
	
	public potionPanel potionCTL;
	public GameObject particle_invisible;
	
	public allCrystalPanel panel_allCrystal;
	
	private string eventSecondMessage;
	private audio_manager.EventSoundList gMessageSound;
	private dungeonExplore_ratHuntPanel ratPanel;
	private int gMonsterSelectResult;
	private int ratShootPercent;
	private int ratShootCurrentPercent;
	private int isTrollRatTrade;
	private int select_GoblinMarauder;
	private bool gMageTransferStart;
	private GameObject gMageTransferEffect;
	private int roguePriestEventMsgNumberTotal;
	private int roguePriestEventMsgNumberCurrent;
	private int gCurrentEventPage;
	private int gTotalEventPage;
	private string gEventMsgPrefix;
	private GodGift.GodGiftList gGoblinGift01;
	private GodGift.GodGiftList gGoblinGift02;
	private float currentDemonSoundInterval;
	private float defaultDemonSoundInterval = 1f;
	private bool isBeatOrcShamanDemon;
	private GameObject orcShamanQTEPanel;
	private int weaponryResult = 1;
	private int weaponrySubResult;
	private Rune.RuneGameList godWeaponID;
	private GlobatData.crystalType ancientAltarCrystal;
	private int cocoonResult;
	private int cocoonValue;
	private int entEventStep;
	private int entEventLastPressEventOptionBtn;
	private bool entHasSkill;
	private int gAncientTombChooseResult;
	private WorldStory.WorldStoryID cookBookID = WorldStory.WorldStoryID.STORY_TYPE_TRAVEL_END;
	private int gCookbookRewardType;
	private int gLizardElementStep;
	private GameObject gPanelEffect;
	private int gChallengeCombat = 1;
	private List<int> optionKeyArray;
	private talkEventPanel gRuneCircleTalkPanel;
	private int gRuneCircleStage = 1;
	private int gRuneCircleCurrentRound;
	private int gRuneCircleTotalRound;
	private int gMelancholyPrincessResult;
	private int gWeirdShrineResult;
	private int gRandomResultEventValue;
	private int gRandomResultEventResourceValue;
	private Rune.RuneGameList gRandomResultEventDebuffID;
	private Monster.MonsterList gRandomResultEventMonsterID;
	private bool fDemonRunStart;
	private int nDemonRunStep;
	
	
	void Awake () 
	{
        //在drop combat將會改變音樂
        audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
	}
	
	/// <summary>
	/// Restores saved exploration state from GlobatData and sets up the labels, speed, HP display,
	/// loot counters and map icons before the first FixedUpdate runs.
	/// </summary>
	void Start () 
	{
        originPosition = transform.position;
        GlobatData.gv().isReturnFromExplore = true;
		GlobatData.gv().isEndlessMissionCombat = false;
		GlobatData.gv().isAddEnemyPotionCombat = false;
        // The selected stage and the endless tower floor and stage numbers all come from global
        // state written before this scene loads.
        currentDungeon = DungeonList.getDungeon(GlobatData.gv().selectedStage);
		gCurrentETFloorNumber = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
		gCurrentETStageNumber = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);
		
		// Stage values 1001 to 1010 map to purchased-map slots 0 to 9; for example stage 1003
		// removes slot 2, and the flag is cleared so the removal happens once.
		if((int)GlobatData.gv().selectedStage >= 1001 && (int)GlobatData.gv().selectedStage <= 1010 && GlobatData.gv().gRemovePurchaseMap)
		{
			GlobatData.removePurchaseMap((int)GlobatData.gv().selectedStage - 1001);
			GlobatData.gv().gRemovePurchaseMap = false;
		}
		
		
		// For the endless tower the title shows the floor number in a sub tag, and a non-empty
		// stage effect rune is prefixed to the stage name.
		if(GlobatData.gv().isReturnFromEndlessTower){
			string FloorNumber = Localization.Get("ET_UI_FLOOR_NUMBER");
			FloorNumber = FloorNumber.Replace("<number>", gCurrentETFloorNumber.ToString());
			dungeonName.setTextContent(Localization.Get("EndlessTower_Name")+ "[sub] " + FloorNumber + "[/sub]");
			
			string fullDungeonName = "";
			Rune.RuneGameList effectID;
			DungeonList.EndlessTowerDungeonID currentStageID = GlobatData.getDBEndlessTowerStageID(gCurrentETStageNumber);
			DungeonList dungeon = DungeonList.getEndlessTowerDungeon(currentStageID);
			fullDungeonName = Localization.Get(dungeon.subkeyName);
			
			effectID = GlobatData.getDBEndlessTowerStageEffect(gCurrentETStageNumber);
			if(effectID != Rune.RuneGameList.RUNE_GEM_NONE){
				Rune rune = Rune.getBaseRune(effectID);
				fullDungeonName = rune.name + Localization.Get("UI_MsgETStageNameOF") + fullDungeonName;
			}
			stageName.setTextContent(fullDungeonName);
		}else{
			dungeonName.setTextContent(Localization.Get(currentDungeon.keyName));
			
			stageName.setTextContent(Localization.Get(currentDungeon.subkeyName));
		}
		
        // Passing 0 keeps the gold ability value as the speed bonus, and true also restores saved
        // progress and the map position.
        setupExploreSpeed(0f, true);
		playerHPLabel.text = GlobatData.gv().adventure_HP.ToString() + "/" + GlobatData.playerHP();
		playerHPBar.fillAmount = ((float)GlobatData.gv().adventure_HP / (float)GlobatData.playerHP());

        updateLootLabelDisplay();

        // Display event icon if exist
        int index = 0;
        // The icon name, percent and y-offset lists are parallel and read by the same index, so
        // they must stay the same length.
        foreach (string icon in GlobatData.gv().adventure_IconName)
        {
            addMapIcon(GlobatData.gv().adventure_IconPercent[index], GlobatData.gv().adventure_IconYoffset[index], icon, false);
            index++;
        }
		
		// Progress is above START_MESSAGE_PERCENT only when a saved run is resumed, so the fixed
		// memory-seeker debuff is reapplied on return to stages PD_53 and PD_54.
		if((long)currentPercent > START_MESSAGE_PERCENT)
		{
			//巨牙魔ID_53,吸魄魔ID_54
			if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_53 ||
				currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_54)
			{
				event_FreeBuffer(Rune.RuneGameList.RUNE_GEM_NONE, EventList.getEventData(EventList.EventID.EVENT_MEMORY_SEEKER_FIXED_DEBUF), false);
			}	
		}
		
    }

    /// <summary>
    /// Computes the per-step progress and scroll units; a nonzero bounsLv replaces the gold ability
    /// value, and isStart also loads the saved percent, the map texture and the map offset.
    /// </summary>
    private void setupExploreSpeed(float bounsLv, bool isStart)
    {

        float time = currentDungeon.adventureTime;
		
        float bounsBonus = sceneCtl_goldAbility.getCurrentAbilityValue(GlobatData.goldAbilityType.GA_OLDGOD) ;
        if (bounsLv != 0)
        {
            bounsBonus = bounsLv;
        }
        // The bonus cuts the time by up to half at a value of 100; for example a value of 20 gives
        // a factor of 1 - 0.2 * 0.5 = 0.9.
        bounsBonus = 1.0f - (bounsBonus / BOUNS_HP_UNIT) * 0.5f;

        time = time * bounsBonus;

        // time / 0.02 is the number of 0.02-second steps the trip lasts; for example 30 s times
        // 0.9 gives 27 s, 1350 steps and a unit of about 0.00074.
        pathProgressUnit = 1.0f / ((time / 0.02f));
		
		// Each step scrolls the map by its scaled size divided by the step count, halved, so a
		// full trip moves the map half its scaled width and height.
		mapScrollUnitX = ((mapBG.GetComponent<UIWidget>().localSize.x / (1.0f / pathProgressUnit))*mapBG.localScale.x)*0.5f;
		mapScrollUnitY = ((mapBG.GetComponent<UIWidget>().localSize.y / (1.0f / pathProgressUnit))*mapBG.localScale.y)*0.5f;
		
        // The FixedUpdate mage-transfer path recalculates only the units and leaves progress and
        // map position unchanged.
        if (!isStart) return;

        currentPercent = GlobatData.gv().explorePercent;
        currentFloatPercent = (float)currentPercent;
        pathProgress.fillAmount = (float)currentPercent / BOUNS_HP_UNIT;

        mapBG.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Screen_DungeonExplore/ScrollMap/" + currentDungeon.scrollBG.ToString(), typeof(Texture2D));
		
		// Shifts the map by the distance it would already have scrolled at the saved percent:
		// steps / 100 * percent steps of one scroll unit each.
		mapBG.localPosition = new Vector3(mapBG.localPosition.x - (mapScrollUnitX * ((1.0f / pathProgressUnit)/BOUNS_HP_UNIT))*(float)currentPercent,
		                                  mapBG.localPosition.y - (mapScrollUnitY * ((1.0f / pathProgressUnit)/BOUNS_HP_UNIT))*(float)currentPercent,
		                                  mapBG.localPosition.z);

		

    }

    /// <summary>
    /// Runs per frame for visual effects only; progress itself moves in FixedUpdate.
    /// </summary>
    void Update()
    {
        if (shake_intensity > 0)
        {
            // Shakes within a sphere whose radius shrinks by shake_decay each frame until it
            // reaches zero.
            transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
            shake_intensity -= shake_decay;
        }
        else
        {
            transform.position = originPosition;
        }
        if (changeFlg_HP)
        {
            currentDur_HP += Time.deltaTime;
            // Mathf.Lerp clamps the ratio at 1, so the shown value stops at changedValue_HP even
            // if the elapsed time overshoots the duration.
            string getValue = Mathf.Lerp(currentValue_HP, changedValue_HP, currentDur_HP / VALUE_CHANGE_DURATION).ToString("F0");
			playerHPLabel.text = getValue + "/" + GlobatData.playerHP().ToString();
			// Parses the rounded label text back so the bar matches the displayed whole number.
			playerHPBar.fillAmount = float.Parse(getValue) / GlobatData.playerHP();
            if (currentDur_HP >= VALUE_CHANGE_DURATION)
            {
                changeFlg_HP = false;
            }
        }
    }
	
	/// <summary>
	/// Ensure the start message and the rat event each fire once, since currentPercent stays at one
	/// integer value for many steps.
	/// </summary>
	private bool displayStartMessage    = false;
    private bool displayRatMessage      = false;
	
	/// <summary>
	/// Each physics step handles at most one post-combat flag from the else-if chain, then advances
	/// exploration unless paused.
	/// </summary>
	void FixedUpdate()
    {
		// These flags are set outside this scene, typically after a combat returns; each branch
		// clears its own flag so the follow-up event runs once, and most branches wait while
		// isRareMonsterCombat is set.
		if (GlobatData.gv().isBeenTransfer)
        {
            setTransferMessage();
            GlobatData.gv().isBeenTransfer = false;
        }
        else if (GlobatData.gv().isGoblinFight && !GlobatData.gv().isRareMonsterCombat)
        {
            setCombatFinishMessage(Localization.Get("evmsg_PayEnemy03_07"));
            GlobatData.gv().isGoblinFight = false;
        }
        else if (GlobatData.gv().isGoblinEngineerCombat && !GlobatData.gv().isRareMonsterCombat)
        {
            GlobatData.gv().isGoblinEngineerCombat = false;
            displayWeaponryResult();
        }
		else if (GlobatData.gv().isRuneCircleCombat && !GlobatData.gv().isRareMonsterCombat)
        {
            GlobatData.gv().isRuneCircleCombat = false;
			
			lastEvent = EventList.getEventData(EventList.EventID.EVENT_RUNE_CIRCLE_END);
            if(currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9S3)
                lastEvent.TitleString  = Localization.Get("evtitle_MagicCircle02");
			triggerRuneCircleEndEvent();
        }
		else if (GlobatData.gv().isOrcShamanCombat && !GlobatData.gv().isRareMonsterCombat)
        {
			GlobatData.gv().isOrcShamanCombat = false;
			
			triggerOrcShamanDemonEvent();
			// During the orc shaman demon sequence the exit, character and potion buttons are
			// hidden.
			btn_exit.transform.parent.gameObject.SetActive(false);
			btn_character.transform.parent.gameObject.SetActive(false);
			potionBtn01.gameObject.SetActive(false);
			potionBtn02.gameObject.SetActive(false);
		}
		else if (GlobatData.gv().isAjorahFirstCombat && !GlobatData.gv().isRareMonsterCombat)
		{
			GlobatData.gv().isAjorahFirstCombat = false;
			
			triggerFinalCaveAjorahAfterCombatEvent();
		}
		else if (GlobatData.gv().isTransferToFinalCave)
        {
			GlobatData.gv().isTransferToFinalCave = false;
			
			triggerEnterFinalCaveEvent();
		}
		else if (GlobatData.gv().isAjorahDefeat)
		{
			GlobatData.gv().isAjorahDefeat = false;
			
			triggerAjorahLetterEvent();
		}
		else if (GlobatData.gv().isOrcShamanDemonCombat && !GlobatData.gv().isRareMonsterCombat)
		{
			GlobatData.gv().isOrcShamanDemonCombat = false;
			
			isBeatOrcShamanDemon = true;
			triggerOrcShamanDemonBeatEvent();
		}
		else if (GlobatData.gv().isChallengeCombat && !GlobatData.gv().isRareMonsterCombat)
		{
			GlobatData.gv().isChallengeCombat = false;
			
			triggerChallengeCombatRewardEvent();
		}

        // While paused, flags are still processed above, but progress and the map do not move.
        if (isPause) return;

        if (currentPercent < 100)
        {
			// During the demon run the chaser bar advances at 0.75 of the player's unit, and
			// combat starts once it reaches the player's bar.
			if (fDemonRunStart)
			{
				if (!isBeatOrcShamanDemon)
				{
					currentDemonSoundInterval += Time.deltaTime;
					if (currentDemonSoundInterval > defaultDemonSoundInterval)
					{
						audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_rudeAttack);
						currentDemonSoundInterval = 0f;
					}
					demonRunPathProgress.fillAmount += pathProgressUnit * 0.75f;
					if (demonRunPathProgress.fillAmount >= pathProgress.fillAmount)
					{
						triggerOrcShamanDemonCombatEvent();
						return;
					}
				}
				// The player advances only while nDemonRunStep is positive, one step per tick; at
				// zero the tick ends without player movement.
				if (nDemonRunStep > 0)
				{
					nDemonRunStep--;
				}
				else
				{
					return;
				}
			}
			
			Vector3 mapPos = mapBG.localPosition;
			mapBG.localPosition = new Vector3(mapPos.x - mapScrollUnitX, mapPos.y - mapScrollUnitY, mapPos.z);
			pathProgress.fillAmount += pathProgressUnit;
			
			// Checked before the increment below, so the message fires during the first step in
			// which currentPercent is exactly 10.
			if ((long)currentPercent == START_MESSAGE_PERCENT && !displayStartMessage)
			{
				displayStartMessage = true;
				switchOptionBtn(false);
				if (GlobatData.gv().TEST_FLAG_EVENT_TRIGGER_TEST)
				{
					triggerWeaponryEvent();
				}
				else if (GlobatData.gv().isReturnFromEndlessTower)
				{
					setETStartTitle();
				}
				else if (GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH) && currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_FINAL_CAVE)
				{
					setFinalCavePassStartMessage();
				}
				else if (currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_FINAL_CAVE)
				{
					setFinalCaveStartMessage();
				}
				else if (currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_53 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_54)
				{
					setMemorySeekerStartMessage();
				}
				else
				{
					setStartMessage();
				}
			}
			
			// Dungeon D4H5 starts the rat event at 15 percent, 5 past the start message.
			if ((long)currentPercent == START_MESSAGE_PERCENT + 5 && !displayRatMessage && currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D4H5)
			{
				displayRatMessage = true;
				switchOptionBtn(false);
				triggerRatEvent();
			}
			
			// Adding unit * 100 means the float reaches 100 after exactly the computed number of
			// steps.
			currentFloatPercent += pathProgressUnit * BOUNS_HP_UNIT;
			currentPercent = (uint)currentFloatPercent;
			ratShootCurrentPercent = (int)currentPercent;
			
	        // Reaching the goal turns off the back-key check and picks exactly one ending: a
	        // target scene, a dungeon-specific event or a boss fight, checked in this order.
	        if (currentPercent >= 100)
	        {
				
				if(particle_invisible != null)
					particle_invisible.GetComponent<ParticleSystem>().Stop();
				
	            GlobatData.setCheckBackKeyOnOff(false);
	            if (currentDungeon.targetScene != GlobatData.sceneList.none)
	            {
	                setGoalMessage();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D4H1)
	            {
	                triggerVoodooAltarEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D4H5)
	            {
	                triggerRatTradeEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D5H5 || currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_33)
	            {
	                triggerSecludeBarEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D6H2 && (checkTriggerAddAbilityEvent() != (int)GlobatData.goldAbilityType.GA_MAX_COUNT))
	            {
	                triggerAncientAltarEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D6H3)
	            {
	                triggerMidnightTrollEvent();
	            }
				//桃色吐息ID_45,致命侏儒ID_46,魔界樂DJ總長ID_47,魔界攝政王ID_48,壓頭蛆ID_49,冰之藏身處ID_50,齧世之惡玩具ID_51,魔界摯友ID_52
				else if(currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_45 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_46 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_47 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_48 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_49 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_50 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_51 ||
					currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_52)
				{
					triggerUnlimitedSkillEvent();
				}
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D7H4)
	            {
	                triggerWeaponryEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D7H2)
	            {
	                triggerGoblinOverlordEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8H4)
	            {
	                triggerEntEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D8H5)
	            {
	                triggerReaperEvent();
	            }
	            else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9H1)
	            {
	                triggerSummonCombatEvent();
	            }
				else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9H3)
	            {
	                triggerLizardElement_Event();
	            }
				else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D9H4)
	            {
	                triggerChallengeCombatEvent();
	            }
				else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10H2)
	            {
					triggerCookBookEvent();
	            }
				else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10H4)
	            {
					triggerAncientTombEvent();
	            }
				else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D10H3)
	            {
	                // The random map event is offered only while fewer than 10 purchased maps
	                // exist; otherwise D10H3 ends in a normal boss fight.
	                if(GlobatData.getPurchaseMapArray().Length < 10)
					{
						triggerRandomMapEvent();
					}
					else
					{
						bossFight();
					}
	            }
				else if (currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_53)
	            {
	                triggerMemorySeekerEndAEvent();
	            }
				else if (currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_54)
	            {
	                triggerMemorySeekerEndBEvent();
	            }
				else if(currentDungeon.dungeonType == DungeonList.stageType.STAGE_TYPE_FINAL_CAVE &&
					    currentDungeon.ID != DungeonList.dungeonID.STAGE_ID_D11S1 &&
						!GlobatData.ChkGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH))
				{
					setFinalCaveBossMessage();
				}
				else
	            {
	                bossFight();
	            }
				
	        }
	        else if (currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D4H5 && (long)currentPercent > START_MESSAGE_PERCENT + 6)
	        {
	            if(ratShootCurrentPercent - ratShootPercent > 4)
				{
					ratShootPercent = ratShootCurrentPercent;
					ratPanel.shootRat(GlobatData.rndValue(1,2));
				}
	        }
	        else
	        {
				// Queued random events are suppressed during a mage transfer or a demon run.
				if(!gMageTransferStart && !fDemonRunStart)
				{
		            eventHappenCheck();
				}
	        }
	        
			//魔法師換地圖效果
			if(currentFloatPercent >= 90 && gMageTransferStart)
			{
				gMageTransferStart = false;
				if(gMageTransferEffect != null)
				{
					gMageTransferEffect.GetComponent<TweenAlpha>().PlayForward();
	               	UnityEngine.Object.DestroyObject(gMageTransferEffect, gMageTransferEffect.GetComponent<TweenAlpha>().duration + 1f);
				}
				setupExploreSpeed(0f,false);
			}
        }
    }

    /// <summary>
    /// Fires the next queued event when progress reaches the percent at the head of GlobatData's
    /// parallel percent and type lists, then removes both heads.
    /// </summary>
    private void eventHappenCheck()
    {
        int enemyResult;
		
		//採礦場的特定事件
        if (currentPercent == 95 && currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D5H1)
        {
            EventList.EventID currentEvent;
            currentEvent = EventList.EventID.EVENT_MON_SELECT_001;
            addMapIcon((float)currentPercent, 0.0f, getEventIcon(currentEvent), true);
            eventHappen(currentEvent);
            switchOptionBtn(false);

			currentFloatPercent++;
            ++currentPercent;
			return;
        }
		
		//已經沒有事件可以觸發
		if(GlobatData.gv().gEventPercentList.Count == 0)
			return;
		
		// Uses >= so an event whose percent was skipped still fires on the next check; only one
		// event is handled per call.
		if ((long)currentPercent >= GlobatData.gv().gEventPercentList[0])
        {
            switch ((eventType)GlobatData.gv().gEventTypeList[0])
            {
                case eventType.E_combat:
					//閃避事件
                    EventList.EventID[] avoidEnemyArr = new EventList.EventID[] 
					{
						EventList.EventID.EVENT_AVOID_ENEMY01, 
						EventList.EventID.EVENT_AVOID_ENEMY02, 
						EventList.EventID.EVENT_AVOID_ENEMY03, 
						EventList.EventID.EVENT_AVOID_ENEMY04, 
						EventList.EventID.EVENT_AVOID_ENEMY05
					};

					// The large invisibility potion is consumed and turns one combat into a random
					// avoid event; the small potion effect is not cleared here.
					if(Potion.checkHasPotionEffect(Potion.PotionID.EnemySub_L))
					{
						Potion.clearPotionEffect(Potion.PotionID.EnemySub_L);
						if(particle_invisible != null)
							particle_invisible.GetComponent<ParticleSystem>().Stop();
						//魔靈藥提示
						potionCTL.updateDisplayPotion();
						
						// rndValue picks an index between 0 and Length - 1 from the five avoid
						// events.
						EventList.EventID currentEvent_s = avoidEnemyArr[GlobatData.rndValue(0, avoidEnemyArr.Length-1)];
						addMapIcon((float)currentPercent, 0.0f, getEventIcon(currentEvent_s), true);
	                    eventHappen(currentEvent_s);
						switchOptionBtn(false);
					}
					else if(Potion.checkHasPotionEffect(Potion.PotionID.EnemySub_S))
					{
						EventList.EventID currentEvent_s = avoidEnemyArr[GlobatData.rndValue(0, avoidEnemyArr.Length-1)];
						addMapIcon((float)currentPercent, 0.0f, getEventIcon(currentEvent_s), true);
	                    eventHappen(currentEvent_s);

						switchOptionBtn(false);
					}
					else
					{
						// A result of 1 marks a mission monster and gets the mission combat icon;
						// any other result gets the normal combat icon.
						enemyResult = enterCombat(false, true);
                        if (enemyResult == 1)  //任務怪
	                    {
	                        addMapIcon((float)currentPercent, 0.0f, getEventIcon(EventList.EventID.EVENT_MISSION_COMBAT), true);
	                    }
	                    else
	                    {
	                        addMapIcon((float)currentPercent, 0.0f, getEventIcon(EventList.EventID.EVENT_NORMAL_COMBAT), true);
	                    }
	                    switchOptionBtn(false);
					}
                    break;
                case eventType.E_event:
                    //判斷這次trigger的類型
                    EventList.EventID currentEvent = getEventFromList();
					
					// In dungeon D6S5 the last queued event is always replaced with the lizard
					// free-buffer event.
					if(GlobatData.gv().gEventPercentList.Count == 1 && currentDungeon.ID == DungeonList.dungeonID.STAGE_ID_D6S5)
					{
						currentEvent = EventList.EventID.EVENT_FREE_BUFFER_LIZARD;
					}
					
                    addMapIcon((float)currentPercent, 0.0f, getEventIcon(currentEvent), true);

                    eventHappen(currentEvent);

                    switchOptionBtn(false);
                    break;
            }
            // Both lists are shortened together so percent and type entries stay paired.
            GlobatData.gv().gEventPercentList.RemoveAt(0);
            GlobatData.gv().gEventTypeList.RemoveAt(0);
        }
    }
	
}
