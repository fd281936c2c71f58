/*
 * Drives the dungeon's two potion slots: it shows each slot's stored or already-active potion,
 * opens a description dialog that pauses the dungeon controller, and applies the chosen potion
 * when the player confirms. Heals take effect at once and close the dialog. Surprise and enemy-add
 * potions switch the dialog to a result view and defer their real effect to closePotionDescription
 * through closeAdditionAction and surpriseBuffer. Lasting potions are registered through
 * Potion.drinkPotion and their slot is marked in use. Every branch of closePotionDescription calls
 * releasePause, undoing the setPause made when the dialog opened.
 */
using UnityEngine;

public class potionPanel : MonoBehaviour {

	public sceneCtl_dungeonExplore myCTL;
	public makePotion_potionBtn potionBtn01;
	public makePotion_potionBtn potionBtn02;
	public UILabel label_pdes_name;
	public UILabel label_pdes_des;
	public UILabel label_confirm_use;
	public UILabel label_in_use;
	public GameObject btn_drink_potion;
	public UITexture texture_potionIcon;
	public TweenAlpha potionDescriptionPanel;
	public GameObject container_potionDescription;
	public GameObject container_drinkResult;
	public UISubLabel label_drinkResult;

	/// <summary>
	/// Set by displayPotionDescription; confirmToUsePotion dereferences it, so the dialog must have
	/// been opened first.
	/// </summary>
	private makePotion_potionBtn currentSelectPotion;
	/// <summary>
	/// Deferred close effect: 1 applies surpriseBuffer, 2 and 3 add enemies (L and S), 0 does
	/// nothing extra; it is reset to 0 once handled.
	/// </summary>
	private int closeAdditionAction;
	/// <summary>
	/// Rune rolled when a surprise potion is drunk, kept until the dialog closes so the applied
	/// rune matches the one described.
	/// </summary>
	private Rune.RuneGameList surpriseBuffer;

	void Start () {
		updateDisplayPotion ();
		// Re-adds the invisibility particle when an EnemySub effect is already active as the panel
		// starts.
		if(Potion.checkHasPotionEffect(Potion.PotionID.EnemySub_L)
		||Potion.checkHasPotionEffect(Potion.PotionID.EnemySub_S))
		{
			addInvisibleEffect();
		}
	}

	public void updateDisplayPotion()
	{
		// In these two purchase dungeons both slots show empty and stored or active potions are
		// not looked at.
		if(myCTL.currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_53 
		||myCTL.currentDungeon.purchaseID == DungeonList.purchaseDungeonID.STAGE_ID_PD_54	){
			potionBtn01.setupImage(Potion.PotionID.None);
			potionBtn02.setupImage(Potion.PotionID.None);
			return;
		}

		// A stored potion wins; failing that, an active potion is shown and marked in use;
		// otherwise the slot shows empty.
		if(GlobatData.getCurrentPotion(1) == Potion.PotionID.None){
			if(GlobatData.gv().activePotion01 != Potion.PotionID.None){
				potionBtn01.setupImage(GlobatData.gv().activePotion01);
				potionBtn01.setInUse();
			}else{
				potionBtn01.setupImage(Potion.PotionID.None);
			}
		}else{
			potionBtn01.setupImage(GlobatData.getCurrentPotion(1));
		}
		
		if(GlobatData.getCurrentPotion(2) == Potion.PotionID.None){
			if(GlobatData.gv().activePotion02 != Potion.PotionID.None){
				potionBtn02.setupImage(GlobatData.gv().activePotion02);
				potionBtn02.setInUse();
			}else{
				potionBtn02.setupImage(Potion.PotionID.None);
			}
		}else{
			potionBtn02.setupImage(GlobatData.getCurrentPotion(2));
		}
	}

	public void displayPotionDescription(makePotion_potionBtn pBtn, bool isInUse){
		container_potionDescription.SetActive (true);
		container_drinkResult.SetActive (false);
		currentSelectPotion = pBtn;
		label_pdes_name.text = Potion.getPotionName (pBtn.myPID);
		label_pdes_des.text = Potion.getPotionDescription (pBtn.myPID);
		texture_potionIcon.mainTexture = Potion.getPotionImage (pBtn.myPID);
		// An in-use potion can only be read about: the drink button and confirm label are hidden.
		if (isInUse) {
			btn_drink_potion.SetActive(false);
			label_confirm_use.gameObject.SetActive(false);
			label_in_use.gameObject.SetActive(true);
		}else{
			btn_drink_potion.SetActive(true);
			label_confirm_use.gameObject.SetActive(true);
			label_in_use.gameObject.SetActive(false);
		}

		this.potionDescriptionPanel.PlayForward ();
		// Paired with releasePause in closePotionDescription.
		myCTL.setPause ();
	}

	public void displayPotionDrinkResult(Potion.PotionID pID){
		string topText = "1";
		container_potionDescription.SetActive (false);
		container_drinkResult.SetActive (true);
		btn_drink_potion.SetActive (false);

		Debug.Log ("displayPotionDrinkResult "+pID);
		// For any other ID the label keeps the initial text and closeAdditionAction is left
		// unchanged.
		switch (pID) {
		case Potion.PotionID.Surprise_L:
			this.surpriseBuffer = Potion.getLesserSurpriseBuff();

			Rune rBuffer = Rune.getBaseRune(this.surpriseBuffer);

			topText = Localization.Get("ev_etquestion_effect");
			// Fills the localized template's placeholders with the rolled rune's name and its
			// description.
			topText = topText.Replace("<runename>",rBuffer.name);
			topText = topText.Replace("<runedes>",Rune.runeDescription(rBuffer.ID,1,true));
			this.closeAdditionAction = 1;
			break;
		case Potion.PotionID.Surprise_S:
			this.surpriseBuffer = Potion.getStrongSurpriseBuff();

			Rune rBuffer2 = Rune.getBaseRune(this.surpriseBuffer);
			
			topText = Localization.Get("ev_etquestion_effect");
			topText = topText.Replace("<runename>",rBuffer2.name);
			topText = topText.Replace("<runedes>",Rune.runeDescription(rBuffer2.ID,1,true));
			this.closeAdditionAction = 1;
			break;
		case Potion.PotionID.EnemyAdd_L:
			topText = Localization.Get("ev_addemenypotionL_effect");
			StartCoroutine(audio_manager.playEventSoundClipDelay(audio_manager.EventSoundList.event_unknown_enemy,1));
			this.closeAdditionAction = 2;
			break;
		case Potion.PotionID.EnemyAdd_S:
			topText = Localization.Get("ev_addemenypotionS_effect");
			StartCoroutine(audio_manager.playEventSoundClipDelay(audio_manager.EventSoundList.event_unknown_enemy,1));
			this.closeAdditionAction = 3;
			break;

		default:
			break;
		}
		label_drinkResult.setTextContent (topText);
	}

	public void confirmToUsePotion(){

		// The slot is emptied in storage before any effect runs, for every ID including unhandled
		// ones.
		GlobatData.setCurrentPotion (this.currentSelectPotion.myDBNumber, Potion.PotionID.None);
		audio_manager.playUISoundClip (audio_manager.SoundList.explore_drinkPotion);

		switch (this.currentSelectPotion.myPID) {
		case Potion.PotionID.Heal_L:
			this.currentSelectPotion.displayDrinkEffect();
			// Heals half of playerHP(); e.g. 201 gives 100.5, cut to 100 by the int cast.
			this.myCTL.healPlayer((int)(GlobatData.playerHP()*0.5f));
			this.updateDisplayPotion();
			this.closePotionDescription();
			break;
		case Potion.PotionID.Heal_S:
			this.currentSelectPotion.displayDrinkEffect();
			this.myCTL.healPlayer((int)(GlobatData.playerHP()*1f));
			this.updateDisplayPotion();
			this.closePotionDescription();
			break;

		case Potion.PotionID.Surprise_L:
		case Potion.PotionID.Surprise_S:
		case Potion.PotionID.EnemyAdd_L:
		case Potion.PotionID.EnemyAdd_S:
			// The dialog stays open on the result view; the effect itself runs when the player
			// closes it.
			this.displayPotionDrinkResult(this.currentSelectPotion.myPID);
			this.currentSelectPotion.displayDrinkEffect();
			this.updateDisplayPotion();
			break;

		case Potion.PotionID.DigGold_L:
		case Potion.PotionID.DigGold_S:
		case Potion.PotionID.RuneDrop_L:
		case Potion.PotionID.RuneDrop_S:		
			// Unlike the heal and result branches, the slots are not rebuilt; the button is marked
			// in use directly.
			Potion.drinkPotion(this.currentSelectPotion.myPID, this.currentSelectPotion.myDBNumber);
			this.currentSelectPotion.setInUse();
			this.currentSelectPotion.displayDrinkEffect();
			this.closePotionDescription();
			break;

		case Potion.PotionID.EnemySub_L:
		case Potion.PotionID.EnemySub_S:
			addInvisibleEffect();
			Potion.drinkPotion(this.currentSelectPotion.myPID, this.currentSelectPotion.myDBNumber);
			this.currentSelectPotion.setInUse();
			this.currentSelectPotion.displayDrinkEffect();
			this.closePotionDescription();
			break;

		case Potion.PotionID.Life_L:
			// Raises the bonus max HP by a quarter of playerRealHP(), rounded; e.g. 130 gives
			// 32.5, which RoundToInt makes 32 (halves go to the even number).
			GlobatData.gv().potionBounsMaxHP += Mathf.RoundToInt(GlobatData.playerRealHP()*0.25f);
			// Called with zero change after the bonus is added.
			this.myCTL.setPlayerHPChange(0);
			Potion.drinkPotion(this.currentSelectPotion.myPID, this.currentSelectPotion.myDBNumber);
			this.currentSelectPotion.setInUse();
			this.currentSelectPotion.displayDrinkEffect();
			this.closePotionDescription();
			break;
		case Potion.PotionID.Life_S:
			// Same as Life_L with half instead of a quarter; e.g. 130 adds 65.
			GlobatData.gv().potionBounsMaxHP += Mathf.RoundToInt(GlobatData.playerRealHP()*0.50f);
			this.myCTL.setPlayerHPChange(0);
			Potion.drinkPotion(this.currentSelectPotion.myPID, this.currentSelectPotion.myDBNumber);
			this.currentSelectPotion.setInUse();
			this.currentSelectPotion.displayDrinkEffect();
			this.closePotionDescription();
			break;

		default:
			break;
		}
	}

	void addInvisibleEffect(){
		string path = "Particle/EffectP_Invisible";
		GameObject obj = (GameObject)Resources.Load(path);
		// Each call instantiates a new child under this panel and overwrites the controller's
		// reference to it.
		myCTL.particle_invisible = NGUITools.AddChild(gameObject, obj);
	}

	public void closePotionDescription(){
		this.potionDescriptionPanel.PlayReverse ();
		// Enemy-add potions release the pause before asking the controller to add enemies.
		if (closeAdditionAction == 2) {
			myCTL.releasePause();
			myCTL.addEmenyPotionEffect_L();
			closeAdditionAction = 0;
		}else if (closeAdditionAction == 3) {
			myCTL.releasePause();
			myCTL.addEmenyPotionEffect_S();
			closeAdditionAction = 0;
		}else if (closeAdditionAction == 1) {
			// Applies the rolled rune, then plays the debuff sound for debuff runes or the buff
			// sound otherwise.
			myCTL.event_PotionBuffer(this.surpriseBuffer);
			if(Rune.runeIsDeBufferGroup(this.surpriseBuffer)){
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.deBuff_abilityDown);
			}else{
				audio_manager.playUISoundClip(audio_manager.SoundList.explore_stillBufferAdd);
			}
			closeAdditionAction = 0;
			// Cleared so a later close cannot apply the same rune again.
			this.surpriseBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
			myCTL.releasePause();
		}else{
			myCTL.releasePause();
		}
	}
}
