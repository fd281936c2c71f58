/*
 * Holds the whole state of one combat screen as fields of a Unity MonoBehaviour, and declares no
 * methods. The fields cover Inspector-wired UI, particle and tween references, the HP values shown
 * for both sides, buff and debuff lists, skill flags for the player and the enemy, camera-shake
 * and animation settings, and per-fight counters. A static table of monster image names ends the
 * file. Unassigned fields start at C# defaults: false, 0, 0f, null or the zero vector. Code that
 * reads a flag or counter before setting it sees those defaults.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;

public partial class sceneCtl_combat : MonoBehaviour {
	//////////Resource/////////////
	private const int MAX_BUFFER_NUMBER = 3;
	/// <summary>
	/// These timing values are const, so they are fixed at compile time, are not serialized, and
	/// cannot be tuned in the Inspector.
	/// </summary>
	private const float BLOCK_ATTACK_COUNT_TIME = 0.9f;
	private const float SKILL_COUNT_DOWN_INTERVAL = 0.5f;
	private const float CRITICAL_HIT_COUNT_TIME = 3.5f;
	private const float VALUE_CHANGE_DURATION = 0.5f;
	private const float dodgeCameraIntensity = 0.025f;
	
	
	/// <summary>
	/// Public fields of Unity object types are serialized and set in the Inspector; any left
	/// unassigned there are null at runtime.
	/// </summary>
	public GameObject longpressSkillHint;
	public GameObject tapMonsterSkillHint;
	public UITexture combatBackground;
	public GameObject playerBufferContainer;
	
	/// <summary>
	/// These particle systems are scene references only; nothing in the declarations starts or
	/// stops them.
	/// </summary>
	public ParticleSystem particleMonsterDead;
	public ParticleSystem particleCrystal;
	public ParticleSystem particleCopper;
	public ParticleSystem particleSilver;
	public ParticleSystem particleGold;
	public ParticleSystem particleShard;
	public ParticleSystem particleRune;
	public ParticleSystem particleGodGift;
	public ParticleSystem particleDiamon;
	
	/// <summary>
	/// Each loot label shares the same combatScreen_lootLabel type, so all loot kinds are shown
	/// through one component.
	/// </summary>
	public GameObject lootTable;
	public combatScreen_lootLabel lootGold;
	public combatScreen_lootLabel lootShard;
	public combatScreen_lootLabel lootRune;
	public combatScreen_lootLabel lootCrystal;
	public combatScreen_lootLabel lootDiamon;
	public combatScreen_lootLabel lootGodGift;
	public Animator monsterAnimate;

	public Transform backGroundImage;
	public UISprite	blockSuccessShield;
	public UISprite criticalIcon;
	public UISprite criticalEffectSprite;
	/// <summary>
	/// Unlike its neighbours this icon is private and so not serialized; it stays null until code
	/// assigns it.
	/// </summary>
	private UISprite criticalCountDownIcon;
	public GameObject returnBtn;
	public GameObject infoBtn_on;
	public GameObject infoBtn_off;
	public UIButton pauseBtn;
	
	public GameObject monsterSkillBtn;

	public UISprite pauseLayer;
	public UISubLabel pauseText;

	public GameObject pauseSigilBtn;
	
	public GameObject skillDescriptionLayer;

	/// <summary>
	/// These four arrays get their lengths from the Inspector; nothing in the declarations makes
	/// them match each other.
	/// </summary>
	public GameObject[] enemyBufferBtns;	
	public GameObject[] enemyDeBufferBtns;	
	public GameObject[] playerBufferBtns;	
	public GameObject[] playerDeBufferBtns;	
	//monster
	public List<GameObject> symbols;		//符文
	public TweenAlpha symbolPanel;			//符文背景
	public UISubLabel monsterName;			//怪物名稱
	public UISubLabel monsterType;			//怪物種族
	public UISprite monsterCrystalSprite;
	public GameObject monsterContainer;		//怪物畫面物件
	public UITexture monsterImage;			//怪物圖片
	public UITexture monsterBreathImage;	//怪物呼吸效果
	public UITexture monsterShadowImage;	//怪物陰影
	
	public TweenByPosition skillBG_R;		//技能面板
	public TweenByPosition skillBG_L;		//技能面板
	/// <summary>
	/// The three arrays for skill buttons, their positions and their name labels are sized
	/// separately, so any index shared across them must be valid in each.
	/// </summary>
	public GameObject[] skillButtons;		//技能按鈕
	public Vector3[] skillButtonPosition;	//技能按鈕位置
	public GameObject[] skillNameLabel;		//技能名稱
	/// <summary>
	/// MagicBombBtn and ParasiticMon are private and start null, while ParasiticBtn is public and
	/// Inspector-assigned.
	/// </summary>
	private GameObject MagicBombBtn;
	public GameObject ParasiticBtn;
	private GameObject ParasiticMon;
	public GameObject[] qteButtons;			//QTE按鈕
	

	
	//	player
	public UISprite enemyHPBar;
	public UILabel enemyHPLabel;//顯示文字的label
		
	public UISprite playerHPBar;
	public UILabel playerHPLabel;//顯示文字的label
	
	public UISubLabel rune_ability_Red;
	public UISubLabel rune_ability_Green;
	public UISubLabel rune_ability_Purple;
	public UISubLabel rune_ability_White;
	public UISubLabel rune_ability_Yellow;
	public UISubLabel rune_ability_Blue;
	public UISubLabel rune_ability_Effect;
	public changeQteBtnSkin sigilSetBtn;
	/// <summary>
	/// A float accumulator that starts at 0f for each new component instance.
	/// </summary>
	private float skillCountdownCount;
	
	public Monster enemy;//用來接上monstercs的物件
	public GameObject[] rankLabelArray;
		
	/// <summary>
	/// The displayed HP numbers are kept apart from the real HP values, so what is shown can lag
	/// behind them.
	/// </summary>
	private int enemyHpLabelDisplayNumber;
	private int currentEnemyHPDisplayValue;
	
	public Player player;
	
	private int playerHpLabelDisplayNumber;
	private int playerDisplayHP;
	//以及設定hp變化時間
	private float currentDur_HP_enemy;
	/// <summary>
	/// Each side has its own duration counter, so the two HP changes can run independently.
	/// </summary>
	private float currentDur_HP_player;
	
	/// <summary>
	/// Both skill references start null, so reading them before a skill is chosen gives null.
	/// </summary>
	public Skill currentPlayerSkill;
	public Skill currentMonsterSkill;
	
	/// <summary>
	/// Starts at the zero vector until a symbol position is stored.
	/// </summary>
	private Vector3 lastSymbolPos;
	
	public UISubLabel ability_enemy_hitRate;
	public UISubLabel ability_enemy_dodge;
	public UISubLabel ability_enemy_critical;
	public UISubLabel ability_enemy_block;
	
	public UISubLabel ability_player_hitRate;
	public UISubLabel ability_player_dodge;
	public UISubLabel ability_player_critical;
	public UISubLabel ability_player_block;
	
	public GameObject ability_player_Container;
	public GameObject bufferContainer_PlayerBuffer;
	public GameObject bufferContainer_PlayerDeBuffer;
	public GameObject bufferContainer_EnemyBuffer;
	public GameObject bufferContainer_EnemyDeBuffer;
	
	//WonderFinish
	public GameObject continueEffectPanel;
	public TweenAlpha continueBtnContainer;
	public TweenAlpha loseTexture;
	
	public GameObject raiseMessagePanel;

	public UIButton godGiftReturnBtn;
	public UIButton godGiftBtn;

	//Enemy baisl ability
	private float origin_enemy_hitRate;
	/// <summary>
	/// The origin_ values hold base abilities kept beside the live ones, so buffs can be measured
	/// against them; all start at 0f.
	/// </summary>
	private float origin_enemy_dodge;
	private float origin_enemy_critical;
	private float origin_enemy_block;
	private float origin_enemy_speed;
	
	/// <summary>
	/// The player's base abilities mirror the enemy's four stats, but have no speed entry.
	/// </summary>
	private float origin_player_hitRate;
	private float origin_player_dodge;
	private float origin_player_critical;
	private float origin_player_block;
	
	public GameObject combatVictoryText;
	public GameObject missionCompleteLabel;
	public GameObject combatLosePlane;
	public GameObject arenaCombatEndLabel;

	public combatScreen_exitConfirm exitConfirmPanel;//返回確認的panel
	
	private bool monsterSkillAction;
	/// <summary>
	/// Both monster action flags start false.
	/// </summary>
	private bool monsterNextAction;	//是否為連續攻擊的動作
		
	//Player STAR10 怪物是否固定使用SKILL2
	private bool monsterScheduleSkillFlag;
	/// <summary>
	/// Guards the new monster controller path so a skill is not applied twice in the same action.
	/// </summary>
	private bool monsterSkillAlreadyApply;//新版monsterContronler, 避免怪物使用技能兩次
	public GameObject currentSkillBtn;
	
	/// <summary>
	/// These particle objects are private and null until created or found by code.
	/// </summary>
	private GameObject attackParticle_Player;
	private GameObject healParticle_Enemy;
	private GameObject healParticle_Player;
	private GameObject bufferParticle_Enemy;
	private GameObject bufferParticle_Player;
	
	public sceneCtl_combatGuide		guideScript;
	public panel_godGift			godGiftController;				//神奇禮物小面板
	
	public GameObject nearDeadSprite;							//瀕死時顯示的ani
	
	private float specialRuneEffectCheckInterval;
	
//	PlayerBuffer cs
	public List<Buffer> enemyBuffer = new List<Buffer>();
	/// <summary>
	/// All four buffer lists start empty rather than null, so items can be added without setup.
	/// </summary>
	public List<Buffer> enemyDeBuffer = new List<Buffer>();
	public List<Buffer> playerBuffer = new List<Buffer>();
	public List<Buffer> playerDeBuffer = new List<Buffer>();
	/// <summary>
	/// Starts as "1" rather than empty, unlike the memory-seeker string below it.
	/// </summary>
	private string symbolString = "1";	//符文string
	public List<GodGiftBuf> godGiftBufIndex = new List<GodGiftBuf>();
	public string memorySeekerComboArray = string.Empty;		//Skill20 記憶符文會抓Array來重灌
	/// <summary>
	/// A private list, initialized empty, holding rune entries for warnings that are shown.
	/// </summary>
	private List<Rune.RuneGameList> warningDisplayRune = new List<Rune.RuneGameList>();


	//Combat Particle Mamager
	private List<combatParticleObject> particleObjectList = new List<combatParticleObject>();
	
	//Combat Function
	public bool duringCombo;						//這一整場戰鬥有沒有進入combo (碰撞模式
	/// <summary>
	/// Starts false with each new component, so a fresh scene instance begins with the fight
	/// unfinished.
	/// </summary>
	public bool combatFinish;
	
	public bool waterEffect;

	//控制技能發動 Flag
	private bool sflg_daze_player;
	/// <summary>
	/// Each sflg_ skill flag is kept in a player and an enemy form where both apply, and all start
	/// false.
	/// </summary>
	private bool sflg_daze_enemy;
	
	private bool sflg_AncientForce_player;
	private bool sflg_AncientForce_enemy;
	private bool sflg_dazeStamp_player;
	private bool sflg_dazeStamp_enemy;
	private bool sflg_dazePowerStrength_player;
	private bool sflg_dazePowerStrength_enemy;
	private bool sflg_dazeCharge_player;
	private bool sflg_dazeCharge_enemy;
	private bool sflg_dazeEarthQuake_player;
	private bool sflg_dazeEarthQuake_enemy;
	private bool sflg_vine_player;
	private bool sflg_vine_enemy;
	private bool sflg_Cyclone_player;
	private bool sflg_Cyclone_enemy;
	public bool sflg_dragonRoar_enemy;
	private bool sflg_Shock_player;
	private bool sflg_Shock_enemy;
	private bool sflg_Dig_Success;
	/// <summary>
	/// Some skill flags are public, so other components can read or set them directly.
	/// </summary>
	public bool sflg_Parasitic;
	private bool sflg_AcidBreath;
	private bool sflg_GodGiftPurpleDaze;
	
	public bool sflg_goblinGrenade;
	
	public bool sflg_foodDaze;
	public bool sflg_baitDaze;
	public bool sflg_RestInPeace;

	private GameObject enemyDazeEffect;
	private GameObject playerDazeEffect;
	private GameObject godGiftPurpleDazeEffect;

	public bool sflg_Assimilation_player;

	/// <summary>
	/// These are ints rather than bools, so they can hold a count or level instead of just on or
	/// off.
	/// </summary>
	private int sflg_BloodSacrifice_player;
	private int sflg_BloodSacrifice_enemy;

//non-battle skill
	private bool sflg_Combo_enemy;
	/// <summary>
	/// The enemy combo flag is private, while the player one is public.
	/// </summary>
	public bool sflg_Combo_player;
	private bool sflg_Puzzle_player;
	private int sflg_ShrinkRay_Player;
	/// <summary>
	/// The eagle-eye skill IDs start at default(Rune.RuneGameList) until assigned.
	/// </summary>
	private Rune.RuneGameList eagleEyeSkillIDPlayer;
	private Rune.RuneGameList eagleEyeSkillIDEnemy;
	public Skill memorySeekerSkill;
	private Skill memorySeekerSelfSkill;
	public bool gFlag_HundredFist;
	public bool gFlag_TouchSlash;
	public bool gFlag_MushroomFog;
	public bool gFlag_MyconidGas;
	public bool gFlag_MushroomFogIsRemove;
	
	private GameObject mushroomFogParticleObj;
	
	public bool gFlag_BloodEye;
	public bool gFlag_US_Violent;
	private int lastDamage_PlayerCause;
	private int lastDamage_EnemyCause;
	
	public bool criticalHit;
	private bool criticalBloodEffect;
	
	private bool PvPCombat;
	private bool PvPCritical;
	private bool PvPBlock;
	
	public bool waitArenaTitle;
	
	public bool playerBlockSuccess;
	private bool enemyBlockSuccess;
	
	private int skiAdjustPower;
	
	/// <summary>
	/// Being uint, these damage totals cannot go negative; under C#'s default unchecked arithmetic
	/// a subtraction below zero wraps to a very large value.
	/// </summary>
	private uint RevengeBladeDamage_CausedByPlayer;
	private uint RevengeBladeDamage_CausedByEnemy;
	
	/// <summary>
	/// The total and current monster skill costs are also uint, with the same wrap-around rule as
	/// the damage totals above.
	/// </summary>
	private uint monsterSkillTotalCost;
	private uint monsterSkillCurrentCost;
	
	private float monsterMoveSpeed;
	
	private float currentCriticalCount;
	private float totalCriticalCount;
	
	/// <summary>
	/// Pairs a last skill ID with a count, which together let repeats of the same skill be tallied.
	/// </summary>
	private Rune.RuneGameList LastSkillIDForSpellPiercing;
	private int SpellPiercingNum;
	

	//Check Skill Authority Flag
	private bool qteDisable;
	
	//Shake Camera
	private Vector3 originPosition;
	/// <summary>
	/// The shake decay is set to 0 explicitly, which is the same as the default, and the intensity
	/// starts at 0f.
	/// </summary>
	private float shake_decay = 0;//振動衰退
	private float shake_intensity;
	private bool dodgeCameraStart;
	private bool dodgeCameraRecovery;

	/// <summary>
	/// Starts false, so monster actions are not paused by a block until code sets it.
	/// </summary>
	private bool pauseMonsterActionbyBlock;

	//怪物動畫效果
	//monsterAnimateEffect.speed需要依照怪物行為調整
	private Animator monsterAnimateEffect;

	/// <summary>
	/// Stores a normal speed value beside the effect Animator, so the speed can be set back after a
	/// change.
	/// </summary>
	private float monsterAnimateEffectNormalSpeed;
	/// <summary>
	/// These are const ints; where used as Animator layer indexes, 0 is the base layer, so 1 and 2
	/// would be the next two layers.
	/// </summary>
	private const int monAnimate_AttackLayer = 1;
	private const int monAnimate_BeAttackedLayer = 2;
	private string monsterAttackAnimation;
	private string monsterBeAttackedAnimation;


	//Audio
	audio_manager.RuneSoundList attack_snd_player;
	/// <summary>
	/// Fields with no access modifier are private in a C# class, so these sound choices are not
	/// serialized or visible in the Inspector.
	/// </summary>
	audio_manager.RuneSoundList hit_snd_player;
	audio_manager.SoundList    hit_miss_snd_player;

	audio_manager.RuneSoundList hit_snd_enemy;
	audio_manager.SoundList    hit_miss_snd_enemy;

	audio_manager.RuneSoundList heal_snd_player;
	audio_manager.RuneSoundList heal_snd_enemy;
	
	audio_manager.RuneSoundList buffer_snd_player;
	audio_manager.RuneSoundList buffer_snd_enemy;

	audio_manager.SoundList monsterDeatSound;


	
	/// <summary>
	/// Starts false for every new instance of the component.
	/// </summary>
	private bool initDone;

	//以下做遺言
	GameObject gMineObject;
	/// <summary>
	/// The public and the private mission-complete flags are separate fields and are not linked by
	/// their declarations.
	/// </summary>
	public bool gMissionCompleteFlag;
	private bool gETMissionCompleteFlag;
	
	private bool isWaitingBlockResult;

	/// <summary>
	/// The extra crystal, shard and gold counts are ints that start at 0.
	/// </summary>
	private int additionCrystal;
	private int additionShard;
	private int additionGold;
	
	private int bitterColdDamage_Enemy;
	
	/// <summary>
	/// Has no access modifier, so it is private and null until assigned.
	/// </summary>
	GameObject endlessTowerMonsterEffectObj;

	private int gUSCurrentIndex;
	public ParticleSystem gUnlimitedSkillHPEffect;
	public ParticleSystem gUnlimitedSkillQTEEffect;
	public ParticleSystem gUnlimitedSkillSubHPEffect;
	public ParticleSystem gUnlimitedSkillTriggerMainEffect;
	public ParticleSystem gUnlimitedSkillTriggerSubEffect;
	public ParticleSystem Particle_USkillMainEffectCircleZoom;
	public TweenAlpha unlimitedSkillTriggerGackground;
	public TweenScale unlimitedSkillTriggerGackgroundScale;
	public GameObject gUnlimitedSkillLabelEffect;
	public UISubLabel gLabel_USTitle;
	
	/// <summary>
	/// HideInInspector only hides a public field in the editor; the field is still serialized and
	/// public to other scripts.
	/// </summary>
	[HideInInspector]
	public GameObject gRoot;

	//必殺QTE效果成功音效
	[HideInInspector]
	public audio_manager.SoundList gQteSnd;
	/// <summary>
	/// The pressed color is an int starting at 0 and, like gQteSnd above it, is hidden from the
	/// Inspector.
	/// </summary>
	[HideInInspector]
	public int gCurrentPressedColor;		//Display skill resutlt text
	[HideInInspector]
	public bool			floatingMsgIsActive;					//Control floating message
	
	GameObject gEfectObj_runeAbsorb;							//符文可以吃狀態下顯示的效果
	
	//skill matrix
	private float 	rune_swift_enemy_value;
	
	/// <summary>
	/// The player swift value is kept beside the enemy one, and both start at 0f.
	/// </summary>
	private float		rune_swift_player_value;
	
	private int robbedGodGiftSlot;				//神賜被竊盜的格子
	public bool fMon_hundredFist;
	private bool isAttackWithUS;

	private int gPainConfusionDamage;
	private int gSigilChargeNumber;
	private int gBlockChargeDamage;
	private int gBloodyDstroyHP;
	private int gBloodyDstroyEnemyHP;
	
	public bool fTimeStop;
	
	/// <summary>
	/// An int despite its flag-like name, so it can hold more than two states.
	/// </summary>
	private int gFLICKER_PLAYER;

	/// <summary>
	/// Two separate playerAbility references, one for each side, both null until assigned.
	/// </summary>
	private playerAbility prayPlayerAbility;
	private playerAbility prayMonsterAbility;

	private int eyeOfBlasphemyTry;
	
	private bool alchemyIsDispel;	//isDispel判斷 for alchemy use

	public bool bPlayerWillDie;		//when player's HP<0

	public combatTalkPanel			cTalkPanel;

	public GameObject blindFightObj;
	
	/*勇力的鐵拳*/
	public int hammerAttackBonusDamage;
	/// <summary>
	/// Set to 0 explicitly; a running total for the fight, so it must be reset if the component is
	/// reused.
	/// </summary>
	public int hammerTotalAttackBonusDamage=0;		// 紀錄本場戰鬥造成的所有額外傷害

	private  int unstableGunpowderBlockNumber;

	// pause button Flags
	private bool pauseFlag_pauseBtn;
	/// <summary>
	/// Each pause reason has its own flag, so clearing one does not clear the others.
	/// </summary>
	private bool pauseFlag_exitConfirm;
	private bool pauseFlag_skillDescription;
	public bool pauseFlag_unlimitedSkill;
	// collider semaphore
	private bool sem_SkillQteBtn;

	/// <summary>
	/// A public reference to the unlimited-skill screen, assigned in the Inspector.
	/// </summary>
	public combatScreen_unlimitedSkill usCtl;

	/// <summary>
	/// The array is null until allocated, so its length cannot be read before then.
	/// </summary>
	private int[] ConfusionArray;

	private greedDevilEventPanel gGreedDevilPanel;
	// 施法前警告與技能映射表
	private bool displayedGhoulFoodWarning;		//噬屍鬼的食物
	private bool displayedThornWarning;		//荊棘
	private bool displayedCaptureWarning;		//捕獲
	private bool displayedDuelWarning;		//我來打
	private bool displayedWebWarning;		//蜘蛛網
	private bool displayedMushroomFogWarning;		//孢子雲
	private bool displayedFlare;		//極光閃爍
	private bool displayedTornade;		//居合斬
	private bool displayedGoblinGrenade;		//哥布林手榴彈
	private bool displayedSand;		//抽一鞭
	private bool displayedBomb;		//爆破陷阱
	private bool displayedDevilFetus;		//惡魔之惡魔
	private bool displayedDeathBurn;		//死亡燎星
	private bool displayedHeresy;		//異端
	private bool displayedBloodEye;		//狂喜之瞳
	private bool displayedSearchEnemy;		//審判的回響
	private bool displayedOutsiderTransfer;		//破界
	private bool displayedGreed;		//貪婪
	private bool displayedAutotomy;		//斷臂求生
	private bool displayedIceSpear;		//冰之長矛
	private bool displayedRuneImpact;		//符文衝擊
	private bool displayedGoblinMissile;		//哥布林導彈
	private bool displayedFreeze;		//冰封
	private bool displayedRevive;		//復活
	private bool displayedParasiticWarning;		//寄生
	private bool displayedHealSeedWarning;		//種子
	private bool displayedBoomerang;		//回旋鏢
	private bool displayedHoldPerson;		//捕獲
	private bool displayedColorEffect;		//必殺
	private bool displayedGoblinBigBomb;		//哥布林巨大炸彈

	private GameObject gEffectHundredFist;						//百裂拳動畫效果
	private int gRuneSlashTimes;		//ですラッシュ 攻擊次數紀錄

	private bool fIsDarkCloudIsRemoved;	//CFrag_IsRemove
	private bool fIsDarkCloudEnable;

	private GameObject darkCloudParticleObj;

	/// <summary>
	/// Explicitly 0, which matches the int default.
	/// </summary>
	private int myconidGasDamageProbability=0;	//方便計算的三個點

	private GameObject effect_flare;			//極光閃爍動畫效果
	
	private GameObject effect_Vine;				//藤蔓爆發動畫效果

	private GameObject effect_sand;				//抽一鞭

	private GameObject effect_GoblinMine;		//地雷效果

	private GameObject effect_AlchemyVortex;	//怪物使用 Skill38 通通化金渦流
	private int alchemyVortexDamage;
	private int alchemyVortexBtnNum;
	/// <summary>
	/// Public, so another component can set it when the button is pressed.
	/// </summary>
	public bool gambleBtnIsPressed;						//Skill34 怪物用壓按鈕的flag

	//Skill 34 連擊二號 怪物用
	private GameObject gamblerStrikePanel;
	
	private GameObject gBloodHowlObject;		//血的嚎哭effect
	
	private GameObject obj_autotomy;			//skill39 斷臂求生drag物件

	private GameObject acidBreathObj;			//魔晶酸之吐息 effect for monster

	public bool fMadnessEyeActive;		//Device spell倒數顯示
	
	/// <summary>
	/// Unlike the lists further down, these two public lists have no initializer.
	/// </summary>
	public List<GameObject> healSeedEffectObjs;			//skill67 復甦 特效動畫有幾個
	public List<GameObject> reviveEffectObjs;			//skill67 復甦 特效動畫有幾個
	/// <summary>
	/// A counter, not a list, so only the number of mucus effects is tracked.
	/// </summary>
	private int gMucusEffectNumber;			//skill74 破傷粘液 特效動畫數量
	
	private int gBoomerangClickTimes;		//怪物回旋鏢點擊次數(計數)
	private GameObject obj_Boomerang;
	

	private GameObject AttachedMon;
	private GameObject AttachedObj;
	
	
	public runeEffect_crystalShield crystalShieldObject;
	private bool bVisionEffectActive;
	private GameObject trueSeeingObject;
	public GameObject effect_tornado;
	public GameObject effect_shadowBlade;
	private runeEffect_cursedHeart gCursedHeart;
	private GameObject effect_lava_core;
	/// <summary>
	/// Starts at 0 for each new component instance.
	/// </summary>
	private int lavaShellBreakCount;
	
	/// <summary>
	/// A public list, initialized empty, that other components can read and add to.
	/// </summary>
	public List<Rune.RuneGameList> warningList = new List<Rune.RuneGameList>();
	/// <summary>
	/// Starts at -1, below the lowest valid array index of 0.
	/// </summary>
	private int testMonsterImageIdx = -1;
	/// <summary>
	/// These public effect lists all start empty, not null.
	/// </summary>
	public List<runeEffect_corpse> ghoulFoodList = new List<runeEffect_corpse>();
	public List<runeEffect_Cocoon> cocoonList = new List<runeEffect_Cocoon>();
	public List<runeEffect_devilFetus> devilFetusList = new List<runeEffect_devilFetus>();
	public List<GameObject> PollutionObjs = new List<GameObject>();
	private List<runeEffect_totem> totemAry = new List<runeEffect_totem>();
	public List<runeEffect_iceShield> iceShieldAry = new List<runeEffect_iceShield>();
	private List<runeEffect_totemHeal> totemHealAry = new List<runeEffect_totemHeal>();
	/// <summary>
	/// Unlike the other flags, this one starts true, so the first check sees it as already set.
	/// </summary>
	private bool sFlagEarthQuake = true;
	private List<GameObject> splitObjsList = new List<GameObject>();



	/// <summary>
	/// The array is static, so all instances of the component share one copy of these image names.
	/// </summary>
	public static string[] monsterImageArray = 
	{	
		"m000半人馬", "m000半人馬衛哨","m002切肉高腳蛛", "m002灼熱蛛", "m002刺蛛", "m002巢蛛", "m002惡劣八腳", "m003亡魂之火",
		"m003惡魔之火", "m004鬼鼠", "m006催心眼魔 ", "m007妖鬼", "m007異變食屍鬼", "m009人類土匪", "m009人類強盜",
		"m010吞食蟲", "m10巨噬虐蚊", "m10飛襲蛭", "m10吸腦蛭", "m011蜥蜴人", "m011蜥蜴人斥候", "m011蜥蜴人巫醫",
		"m011蜥蜴人咒師", "m011蜥蜴人戰士", "m011蜥蜴人薩滿", "m012凶暴食人妖", "m012食人妖", "m012食人妖族長", "m012寒霜食人魔",
		"m012嗍食人妖", "m013夜行巨魔", "m013悲鳴巨魔", "m014哥布林工匠", "m014哥布林技師", "m014哥布林隊長", "m014哥布林戰爭機器",
		"m014哥布林霸主", "m015巨人", "m015巨人法師", "m015獨眼巨人", "m016戰寵災難巨豬", "m016戰寵狂暴野豬", "m018巨大魔化蝙蝠",
		"m018死靈蝙蝠", "m019狂暴魔精", "m020半獸人千夫長", "m020半獸人兵長", "m020半獸人戰士", "m20半獸人狂戰士", "m20半獸人薩滿",
		"m20半獸人靈魂祭司", "m20豺狼人", "m021人面犬", "m021惡熊", "m21恐蜥獸", "m021大汙穢禿鷹", "m021巨疣猿",
		"m021灰熊", "m021蝠狒狒老大", "m021冽燄獅", "m021大撕肉鸚鵡", "m021寄生怪幼體", "m021寄生怪完全體", "m021異變熊",
		"m021巨鱷鳥", "m021黑羽大鸚鵡", "m021諾雷氏巨虎", "m021地獄犬", "m021劍齒虎", "m21鷹身妖后", "m022岩石魔像",
		"m023大王食人花", "m023毒葷人", "m023葷群人", "m023花樹精", "m023樹人", "m023樹妖", "m023藤樹魔",
		"m024小惡魔", "m024心魔", "m024古代惡魔", "m024夜魔", "m024苦痛刺魔", "m024深淵魔物", "m024惡魔", "m024煉獄魔",
		"m024夢魔", "m024憎恨魔王", "m024魅魔", "m025毒爆行屍", "m025浮腫活屍", "m025惡意的腐屍", "m025暴衝巨屍",
		"m26腐臭軟泥怪", "m26灰燼軟泥怪", "m26沼氣軟泥怪", "m26泥漿軟泥怪", "m26金屬軟泥怪", "m26幽光軟泥怪", "m26毒瘴障軟泥怪",
		"m26熔岩軟泥怪", "m26綠藻軟泥怪","m30九頭蛇", "m30奇形龍", "m30偽龍", "m30翼龍", "m31土元素", "m31水元素",
		"m31火元素", "m31光元素", "m31風元素", "m31闇元素", "m32巨型嗜肉蝸牛", "m35骷髏護衛", "m35骸骨法師",
		"m036冒險者-矮人", "m036冒險者-矮人武士", "m036冒險者-人類", "m36冒險者-人類祭師","m036冒險者-人類騎士",
		"m036冒險者-半獸人", "m036冒險者-半獸人放逐者", "m036冒險者-血族半獸人", "m36冒險者-白精靈法師",
		"m36冒險者-精靈", "m037咒怨惡鬼", "m037幽靈", "m037怨靈", "m037惡靈", "m037煉魔亡靈", "m38巫妖", "m38巫妖法王",
		//怪物进化图
		"m38原生魔胎", "m38汙衊魔胎", "m38邪惡魔寵", "m38兇惡巨獸", "m38花樹精女王", "m38拼湊魔屍", "m38嗜鼠怪魔",
		"m38金幣怪盜", "m38碎片怪盜", "m38鑽石怪盜", "m40魔晶突擊妖", "m40魔晶異特龍", "m40魔晶移行怪", "m40魔晶巨蠍",
		"m40魔晶飛禽", "m40魔晶蜈蚣", "m40魔晶猛奔怪",
	};


}
