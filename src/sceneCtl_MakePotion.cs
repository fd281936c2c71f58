/*
 * Drives the potion-making panel. The player picks a normal or strong potion, feeds crystals
 * through the crystal buttons until the crystal cost is met, which enables the rune button, then
 * pays gold to run a timed make animation. At the end of that animation the crystal buttons commit
 * their values and gold is deducted. The rolled result then goes into the first empty of two
 * slots, or a confirm window offers replacing a slot or discarding it. isMakingPotion blocks a
 * second make while the coroutine runs, and Update keeps the gold display current.
 */
using UnityEngine;
using System.Collections;

public class sceneCtl_MakePotion : MonoBehaviour {

	public makePotion_runeBtn 		runeBtn;
	public TweenAlpha				panel_potionTypeSelect;
	public TweenAlpha				panel_potionMake;
	public GameObject				myUIBlocker;

	public makePotion_crystalBtn[]	crystalBtns;
	
	public UILabel 					label_crystalValue;
	public UITexture				texture_crystal;
	public UILabel 					label_goldValue;
	public UITexture				texture_gold;
	
	/// <summary>
	/// Set from the constants below by setupInitDisplay, according to currentMakeType.
	/// </summary>
	public int						gCost_Crystal;
	int								gCost_Gold;
	/// <summary>
	/// Crystals fed so far; reset to zero by setupInitDisplay and again after a potion is made.
	/// </summary>
	public int						gCurrentCrystal;

	public ParticleSystem			runeEnableEffect;

	/// <summary>
	/// 0 selects the normal costs; any other value selects the strong costs (the strong panel sets
	/// 1).
	/// </summary>
	public int						currentMakeType;

	public makePotion_potionBtn		potionBtn01;
	public makePotion_potionBtn		potionBtn02;

	public UILabel					label_message;

	public UILabel					label_pdes_name;
	public UILabel					label_pdes_des;
	public UITexture				texture_potionIcon;
	public TweenAlpha				potionDescriptionPanel;
	
	public TweenAlpha				potionMakeEffectPanel;
	public ParticleSystem			particle_potionMakeEffect;
	public UITexture				texture_potionMakeIcon;
	public GameObject				resultMessagePrefab;
	public ParticleSystem			particle_potionMakeDoneEffect;
	/// <summary>
	/// Result of the latest make, kept so the replace handlers can store it after the confirm
	/// window closes.
	/// </summary>
	Potion.PotionID 				gMadeResult;
	/// <summary>
	/// True from makePotion until the make coroutine finishes; while set, makePotion returns at
	/// once.
	/// </summary>
	bool							isMakingPotion				= false;

	public TweenAlpha				confirmWindowFade;
	public UILabel					label_ConfirmMessage;
	public GameObject				confirmButtonContainer_BeforeMade;
	public GameObject				confirmButtonContainer_AfterMade;
	public GameObject				confirmButtonContainer_NoReplace;
	public UISubLabel				potionField01;
	public UISubLabel				potionField02;

	/// <summary>
	/// Zeroed by setupInitDisplay so the next updateResource redraws the gold display, unless gold
	/// itself is zero.
	/// </summary>
	uint							gMyDisplayGold				= 0;

	/// <summary>
	/// Strong costs 500 crystals and 600 gold; normal costs 100 crystals and 300 gold.
	/// </summary>
	int						POTION_CRYSTAL_COST_STRONG				= 500;
	int						POTION_CRYSTAL_COST_NORMAL				= 100;
	int						POTION_GOLD_COST_STRONG					= 600;
	int						POTION_GOLD_COST_NORMAL					= 300;

	void Start () {
		setupInitDisplay ();
		GlobatData.SetGameGuide12Bit(GlobatData.GameGuideList.BIT_12_POTION_UI);
	}

	void Update () {

		updateResource ();
	}

	/// <summary>
	/// Resets the panel for the current make type. It refreshes the crystal buttons, zeroes the
	/// crystal count, picks the costs and shows both slots. The rune button stays greyed and
	/// disabled until enough crystals are fed.
	/// </summary>
	public void setupInitDisplay() {

		gMyDisplayGold = 0;

		foreach(makePotion_crystalBtn cB in crystalBtns) {

			cB.updateMyDisplay();
		}

		runeBtn.GetComponent<UITexture>().color		= Color.gray;

		label_message.text 		= Localization.Get("UltimateSkillEnhanceMsg001");

		gCurrentCrystal 		= 0;

		if (currentMakeType == 0) {

			gCost_Crystal 		= POTION_CRYSTAL_COST_NORMAL;
			gCost_Gold 			= POTION_GOLD_COST_NORMAL;
		}
		else {

			gCost_Crystal 		= POTION_CRYSTAL_COST_STRONG;
			gCost_Gold 			= POTION_GOLD_COST_STRONG;
		}

		// Adding zero just redraws the crystal label and fill bar for the new cost; with a zero
		// count it cannot reach the threshold.
		addCrystal (0);

		potionBtn01.setupImage (GlobatData.getCurrentPotion (1));
		potionBtn02.setupImage (GlobatData.getCurrentPotion (2));

		runeBtn.setEnable (false);
	}

	public void displayStrongPotionMakePanel() {

		currentMakeType 	= 1;

		doDisplayPotionMakePanel();
	}

	public void displayWeakPotionMakePanel() {

		currentMakeType 	= 0;

		doDisplayPotionMakePanel ();
	}

	/// <summary>
	/// Shows the make panel and resets it. If both slots are already full, the before-made confirm
	/// window warns the player up front.
	/// </summary>
	void doDisplayPotionMakePanel() {

		panel_potionTypeSelect.PlayForward();
		panel_potionMake.PlayForward();

		setupInitDisplay ();

		if (checkPotionSlotIsFull() == true) {

			displayBeforeMadeConfirmWindow();
		}
	}
	
	public void dismissPotionMakePanel() {

		panel_potionTypeSelect.PlayReverse();
		panel_potionMake.PlayReverse();
	}

	public void dismissMySelf() {

		myUIBlocker.SetActive (true);

		transform.GetComponent<TweenAlpha>(). PlayReverse();

		// Destruction waits one second past the fade-out tween's duration so the reverse fade can
		// finish.
		GameObject.DestroyObject (transform.gameObject, transform.GetComponent<TweenAlpha>().duration + 1);
	}

	/// <summary>
	/// Adds crystals and redraws. Once the count already meets the cost, further calls are ignored.
	/// The call that crosses the threshold is applied in full: with a cost of 100 and 80 fed,
	/// adding 50 gives 130. That shows 130/100 with a full bar, a sound, three rune particles and
	/// the rune button enabled.
	/// </summary>
	public void addCrystal(int value) {

		if (crystalIsEnough() == true) {
			return;
		}

		gCurrentCrystal 	+= value;

		if (gCurrentCrystal >= gCost_Crystal) {

			label_crystalValue.text = gCurrentCrystal.ToString()
										+ "/" + gCost_Crystal.ToString();

			texture_crystal.fillAmount = 1;

			audio_manager.playUISoundClip(audio_manager.SoundList.us_triggersnd02);

			runeEnableEffect.Emit(3);

			runeBtn.setEnable(true);
		}
		else {

			// Below cost, the count is wrapped in the red colour prefix and closed with [-]; for
			// example 40 of 100 shows a red 40 and a fill of 0.4.
			label_crystalValue.text = GlobatData.RED_COLOR
										+ gCurrentCrystal.ToString()
										+ "[-]/" + gCost_Crystal.ToString();

			// The float cast keeps integer division from truncating the ratio to zero.
			texture_crystal.fillAmount = (gCurrentCrystal / (float)gCost_Crystal);
		}
	}

	public bool crystalIsEnough() {

		if (gCurrentCrystal >= gCost_Crystal) {

			return true;
		}
		else {

			return false;
		}
	}

	/// <summary>
	/// Replaces the message text and replays its scale and colour tweens from the start, beginning
	/// transparent at 1.2 scale.
	/// </summary>
	void messageChangeEffect(string displayString) {

		label_message.alpha				= 0;

		label_message.transform.localScale 	= new Vector3(1.2f, 1.2f);
		label_message.text 					= displayString;
		
		label_message.GetComponent<TweenScale>().ResetToBeginning();
		label_message.GetComponent<TweenScale>().PlayForward();

		label_message.GetComponent<TweenColor>().ResetToBeginning();
		label_message.GetComponent<TweenColor>().PlayForward();
	}

	public void displayPotionDescription(Potion.PotionID pID) {

		label_pdes_name.text 			= Potion.getPotionName(pID);
		label_pdes_des.text 			= Potion.getPotionDescription(pID);

		texture_potionIcon.mainTexture	= Potion.getPotionImage(pID);

		potionDescriptionPanel.PlayForward();
	}

	public void closePotionDescription() {

		potionDescriptionPanel.PlayReverse();
	}

	/// <summary>
	/// Handler for the make button. It does nothing while a make runs. With less gold than the
	/// cost, it opens the purchase dialog and stops without touching crystals; otherwise it hides
	/// the result icon and starts the coroutine.
	/// </summary>
	public void makePotion() {

		if (isMakingPotion == true) {

			return;
		}

		if (GlobatData.getGold() < (uint)gCost_Gold) {

			GlobatData.displayIAPAskMessageDialog(1);

			audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button);
			return;
		}

		audio_manager.playUISoundClip(audio_manager.SoundList.potion_makeBtn);

		texture_potionMakeIcon.alpha	= 0;
		isMakingPotion 					= true;

		playPotionMakeEffect ();
	}
	
	public void playPotionMakeEffect() {
		
		StartCoroutine (doPlayPotionMakeEffect());
	}
	
	/// <summary>
	/// The animation lasts 8.25 seconds plus the icon tween's duration (0.5 + tween + 1.5 + 0.25 +
	/// 2 + 4). Crystals and gold are committed only after it ends.
	/// </summary>
	IEnumerator doPlayPotionMakeEffect() {
		
		potionMakeEffectPanel.PlayForward();

		audio_manager.stopBGM();

		// The result is rolled before any waiting so the icon and message can show it during the
		// animation.
		gMadeResult 		= Potion.getPotionMadeResult (currentMakeType);

		texture_potionMakeIcon.mainTexture	= Potion.getPotionImage(gMadeResult);

		// The result message is created under the effect panel now, set active after the done
		// effect, and destroyed at the end of the coroutine.
		GameObject label_mdeResult 		= (GameObject)NGUITools.AddChild (potionMakeEffectPanel.gameObject, resultMessagePrefab);

		string displayString 			= Localization.Get ("PotionMadeResult");
		displayString 					= displayString.Replace("<potion>", Potion.getPotionName(gMadeResult));

		label_mdeResult.GetComponent<UISubLabel>().setTextContent(displayString);

		yield return new WaitForSeconds (.5f);

		texture_potionMakeIcon.GetComponent<TweenAlpha>().ResetToBeginning();
		texture_potionMakeIcon.GetComponent<TweenAlpha> ().PlayForward ();

		particle_potionMakeEffect.Play();

		audio_manager.playUISoundClip(audio_manager.SoundList.potion_make);

		yield return new WaitForSeconds (texture_potionMakeIcon.GetComponent<TweenAlpha>().duration + 1.5f);

		
		texture_potionMakeIcon.GetComponent<TweenScale>().Toggle();

		audio_manager.playUISoundClip(audio_manager.SoundList.effect_arena_rank_up);

		yield return new WaitForSeconds (.25f);


		particle_potionMakeDoneEffect.Emit (20);

		yield return new WaitForSeconds (2.0f);

		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_map_shard_got);

		label_mdeResult.SetActive (true);

		yield return new WaitForSeconds (4.0f);


		// Each crystal button's updateMyValueToDb is called only here, after the animation.
		foreach(makePotion_crystalBtn cB in crystalBtns) {

			cB.updateMyValueToDb();
		}

		// Gold is deducted after the animation, not when the button was pressed.
		GlobatData.addGold(-gCost_Gold);

		gCurrentCrystal 				= 0;
		label_crystalValue.text 		= gCurrentCrystal.ToString()
										+ "/" + gCost_Crystal.ToString();
		texture_crystal.fillAmount 		= 0;

		runeBtn.setEnable (false);

		potionMakeEffectPanel.PlayReverse();


		//make Potion

		if (checkPotionSlotIsFull() == true) {

			displayAfterMadeConfirmWindow();
		}
		else if ((int)GlobatData.getCurrentPotion (1) == (int)Potion.PotionID.None) {

			GlobatData.setCurrentPotion(1, gMadeResult);

			audio_manager.playUISoundClip(audio_manager.SoundList.potion_use);
		}
		else if ((int)GlobatData.getCurrentPotion (2) == (int)Potion.PotionID.None) {

			GlobatData.setCurrentPotion(2, gMadeResult);

			audio_manager.playUISoundClip(audio_manager.SoundList.potion_use);
		}

		updateDisplayPotion ();

		audio_manager.playBGM(audio_manager.BGMList.BGM_MAIN_MENU);
		
		// Cleared only at the very end, so no new make can start until the whole sequence is over.
		isMakingPotion 					= false;

		GameObject.DestroyObject (label_mdeResult);
	}

	void displayBeforeMadeConfirmWindow() {

		label_ConfirmMessage.text				= Localization.Get ("PotionBeforeMadeConfirm");

		confirmButtonContainer_BeforeMade.SetActive (true);
		confirmButtonContainer_AfterMade.SetActive (false);
		confirmButtonContainer_NoReplace.SetActive (false);

		confirmWindowFade.PlayForward ();
	}

	/// <summary>
	/// Lists both current slot potions by name so the player can pick which one the new result
	/// replaces.
	/// </summary>
	void displayAfterMadeConfirmWindow() {
		
		label_ConfirmMessage.text				= Localization.Get ("PotionAfterMadeConfirm");

		potionField01.setTextContent ( Potion.getPotionName(GlobatData.getCurrentPotion (1)) );
		potionField02.setTextContent ( Potion.getPotionName(GlobatData.getCurrentPotion (2)) );
		
		confirmButtonContainer_BeforeMade.SetActive (false);
		confirmButtonContainer_AfterMade.SetActive (true);
		confirmButtonContainer_NoReplace.SetActive (false);

		confirmWindowFade.PlayForward ();
	}

	/// <summary>
	/// Swaps in the discard button set without replaying the window fade, since the window is
	/// already shown.
	/// </summary>
	void displayNoReplaceConfirmWindow() {

		label_ConfirmMessage.text				= Localization.Get ("PotionNoReplaceConfirm");

		confirmButtonContainer_BeforeMade.SetActive (false);
		confirmButtonContainer_AfterMade.SetActive (false);
		confirmButtonContainer_NoReplace.SetActive (true);
	}

	/// <summary>
	/// Stores the pending result in slot 1 or 2, refreshes the slot images and closes the confirm
	/// window.
	/// </summary>
	void replacePotion(int slot) {

		GlobatData.setCurrentPotion(slot, gMadeResult);
		
		audio_manager.playUISoundClip(audio_manager.SoundList.potion_use);
		
		updateDisplayPotion ();

		dismissConfirmWindow ();
	}

	public void replaceSlot01Potion() {
		replacePotion (1);
	}

	public void replaceSlot02Potion() {
		replacePotion (2);
	}

	/// <summary>
	/// Returns from the discard prompt to the slot choice with the current slot names, without
	/// replaying the fade.
	/// </summary>
	public void backToReplaceConfirmWindow() {

		label_ConfirmMessage.text				= Localization.Get ("PotionAfterMadeConfirm");
		
		potionField01.setTextContent ( Potion.getPotionName(GlobatData.getCurrentPotion (1)) );
		potionField02.setTextContent ( Potion.getPotionName(GlobatData.getCurrentPotion (2)) );
		
		confirmButtonContainer_BeforeMade.SetActive (false);
		confirmButtonContainer_AfterMade.SetActive (true);
		confirmButtonContainer_NoReplace.SetActive (false);
	}

	public void dontReplace() {

		displayNoReplaceConfirmWindow ();
	}

	/// <summary>
	/// Fades the window out and hides all three button sets, so the next display shows only the set
	/// it enables.
	/// </summary>
	public void dismissConfirmWindow() {

		confirmWindowFade.PlayReverse ();

		confirmButtonContainer_BeforeMade.SetActive (false);
		confirmButtonContainer_AfterMade.SetActive (false);
		confirmButtonContainer_NoReplace.SetActive (false);
	}

	/// <summary>
	/// Full means neither slot holds PotionID.None, compared as ints.
	/// </summary>
	bool checkPotionSlotIsFull() {

		if ((int)GlobatData.getCurrentPotion (1) != (int)Potion.PotionID.None
		    && (int)GlobatData.getCurrentPotion (2) != (int)Potion.PotionID.None) {

			return true;
		}
		else {
			
			return false;
		}
	}

	void updateDisplayPotion() {

		potionBtn01.setupImage (GlobatData.getCurrentPotion (1));
		potionBtn02.setupImage (GlobatData.getCurrentPotion (2));
	}

	/// <summary>
	/// Runs every frame but redraws only when gold differs from the last shown value. With enough
	/// gold, the label shows the cost over itself and a full bar. Otherwise it shows the current
	/// gold in red over the cost; for example, 150 of 300 gives a fill of 0.5.
	/// </summary>
	public void updateResource() {

		if (gMyDisplayGold != GlobatData.getGold ()) {

			gMyDisplayGold		= GlobatData.getGold ();

			if (GlobatData.getGold () >= (uint)gCost_Gold) {

				label_goldValue.text = gCost_Gold.ToString()
					+ "/" + gCost_Gold.ToString();
				texture_gold.fillAmount = 1;
			}
			else {
				
				label_goldValue.text = GlobatData.RED_COLOR + GlobatData.getGold ().ToString()
					+ "[-]/" + gCost_Gold.ToString();
				texture_gold.fillAmount = ((float)GlobatData.getGold () / (float)gCost_Gold);
			}
		}

	}
}
