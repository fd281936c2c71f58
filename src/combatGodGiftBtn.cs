/*
 * Drives one god gift slot button in combat. It shows the gift stored in slot myGodGiftNo, shows
 * the gift's skill description after a one-second long press, and on click applies the gift's
 * skill. getMyGodGift reloads the slot's look and cached skill, and it runs again after every use
 * or removal so the button follows the stored slot. Presses and clicks are ignored while
 * Time.timeScale is 0.
 */
using UnityEngine;

public class combatGodGiftBtn : MonoBehaviour {
	
	public int myGodGiftNo;
	public GlobatData.crystalType myCrystalType;
	
	public UISprite slotItemSprite;
	public GameObject pressEffectSprite;
	public TweenAlpha panelAlpha;
	
	private sceneCtl_combat controller;
	
	//skill description display delay.
	private const float skillDescriptionAppearDelay = 1f;
	private bool longPressStart;
	private float skillDescriptionCurrentDelay;
	
	private GodGift.GodGiftList myGodGiftID;
	public panel_godGift controlPanel;
	private Skill mySkill;
	
	// Use this for initialization
	void Start () {
	
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		getMyGodGift();
	}
	
	/// <summary>
	/// A filled slot gets a white frame and a level 1 temporary skill built from the gift's rune
	/// for myCrystalType. An empty slot hides the icon and grays the frame, but mySkill keeps its
	/// previous value.
	/// </summary>
	void getMyGodGift(){
		myGodGiftID = GlobatData.getPlayerGodGift((uint)myGodGiftNo);
		
		if(myGodGiftID != GodGift.GodGiftList.GOD_GIFT_NONE){
			slotItemSprite.gameObject.SetActive(true);
			string gSpriteName = GodGift.getGodGiftSpriteNameByID(myGodGiftID);
			
			slotItemSprite.spriteName = gSpriteName;
			
			GetComponent<UISprite>().color = Color.white;
			
			Rune _gR = GodGift.getGodGiftRune(GlobatData.getPlayerGodGift((uint)myGodGiftNo), myCrystalType);
			mySkill = Skill.composeTempSkill(_gR.ID, 1);
		}else{
			slotItemSprite.gameObject.SetActive(false);
			GetComponent<UISprite>().color = Color.gray;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Hold time builds up across frames. Once it reaches skillDescriptionAppearDelay, the
		// description shows once and both the timer and the flag reset. During guide combat the
		// description is never shown.
		if(longPressStart){
			skillDescriptionCurrentDelay += Time.deltaTime;
			if(skillDescriptionCurrentDelay >= skillDescriptionAppearDelay && GlobatData.gv().isGuideCombat == false){
				controller.displaySkillDescription(mySkill, null, false, myGodGiftID, myCrystalType);
				pressEffectSprite.SetActive(false);
				skillDescriptionCurrentDelay = 0;
				longPressStart = false;
			}
		}
	}
	
	void OnPress(bool isPressed){
		if (Time.timeScale == 0) {
			return;
		}
		
		// Empty slots get no press effect, so a long press does nothing for them.
		if(myGodGiftID != GodGift.GodGiftList.GOD_GIFT_NONE){
			pressEffectSprite.SetActive(isPressed);
			longPressStart = isPressed;
		}
	}
	
	void OnClick(){
		if (Time.timeScale == 0 || controller.combatFinish) {
			return;
		}
		
		if(GlobatData.getPlayerGodGift((uint)myGodGiftNo)!= GodGift.GodGiftList.GOD_GIFT_NONE){
			
			// The first use of a gift in a given crystal colour records the unlock and shows the
			// description, with its third argument set to true.
			if(!GlobatData.getGodGiftColorUnlock(myGodGiftID, myCrystalType)){
				GlobatData.setGodGiftColorUnlock(myGodGiftID, myCrystalType);
				controller.displaySkillDescription(mySkill, null, true, myGodGiftID, myCrystalType);
			}
			
			GodGiftBuf _g_buf = new GodGiftBuf();
			
			_g_buf.runeID = mySkill.r1;
			_g_buf.myCrystalType = myCrystalType;
			_g_buf.myGodGiftID = myGodGiftID;
			controller.godGiftBufIndex.Add(_g_buf);
			
			controller.criticalHit = false;
			// If the enemy carries the god-abandoner buffer, only a particle plays and the skill
			// effect is skipped. The buff record above has already been added, and the slot is
			// still cleared below unless the oblation is kept.
			if(Buffer.checkHasBuffer(controller.enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_GOD_ABANDONER)){
				controller.addParticle("Particle_GodAbandoner");
			}else{
				StartCoroutine(controller.applySkillEffect(mySkill, controller.player, controller.enemy));
			}
			
			GlobatData.SetGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_USED_IN_COMBAT);
			
			// The slot is emptied unless the controller reports that the oblation is kept.
			if(controller.checkKeepOblation() == false){
				GlobatData.setPlayerGodGift((uint)myGodGiftNo, GodGift.GodGiftList.GOD_GIFT_NONE);
			}
			
			GlobatData.addLeaderboardRecord(GameCenter.LeaderboardID.LID_GOD_GIFT_USED, 1);
			
			getMyGodGift();
			
			panelAlpha.PlayReverse();
			
			
			audio_manager.playUISoundClip(audio_manager.SoundList.godGift_Use);
			
			controlPanel.useGodGift(this.transform);
			
		}
	}

	public void destroyMyGift(){
		GlobatData.setPlayerGodGift((uint)myGodGiftNo, GodGift.GodGiftList.GOD_GIFT_NONE);
		getMyGodGift();
	}
}
