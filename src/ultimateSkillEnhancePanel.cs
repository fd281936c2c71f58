/*
 * Drives the skill enhancement screen. setupInitDisplay picks LV1 or LV2 costs from the skill ID
 * and draws the gold, shard and crystal meters, and Update keeps the gold and shard meters in step
 * with stored totals. Crystal buttons feed addCrystal until the crystal cost is met; the rune
 * button then opens a rune list and the OK button shows a final confirmation. startEnhance spends
 * the resources, replaces the current skill with its upgraded ID and plays a timed result
 * sequence. An already-owned upgrade keeps its new values in temporary globals until the player
 * picks a version.
 */
using UnityEngine;
using System.Collections;

public class ultimateSkillEnhancePanel : MonoBehaviour {

	/// <summary>
	/// LV1 costs, used when the skill ID is 200 or below. The rune LV value is passed to the rune
	/// list and shown as the required rune level.
	/// </summary>
	private static readonly int ULTIMATE_SKILL_LV1_COST_GOLD = 30000;
	private static readonly int ULTIMATE_SKILL_LV1_COST_SHARD = 20;
	private static readonly int ULTIMATE_SKILL_LV1_COST_CRYSTAL = 100;
	private static readonly int ULTIMATE_SKILL_LV1_COST_RUNE_LV = 5;

	/// <summary>
	/// LV2 costs, used when the skill ID is above 200. The crystal value 200 also serves as that ID
	/// threshold and as the offset in the new-ID arithmetic of enhancedSkillProcedure.
	/// </summary>
	private static readonly int ULTIMATE_SKILL_LV2_COST_GOLD = 50000;
	private static readonly int ULTIMATE_SKILL_LV2_COST_SHARD = 50;
	private static readonly int ULTIMATE_SKILL_LV2_COST_CRYSTAL = 200;
	private static readonly int ULTIMATE_SKILL_LV2_COST_RUNE_LV = 15;

	public unlimitedSkillPanel parentPanel;

	/// <summary>
	/// Rune consumed by the enhancement. dismissFinalConfirmUI resets it to RUNE_GEM_NONE, so
	/// enhancedSkillProcedure must read it before that call.
	/// </summary>
	public Rune.RuneGameList selectedRune;
	
	public ultimateSkillEnhancePanel_runeBtn runeBtn;
	public GameObject[] runeTypeButtons;

	/// <summary>
	/// Written by the compare skill items and by displayEnhanceResult; read by pressInfoBtn and the
	/// OK button.
	/// </summary>
	public UnlimitedSkill.UnlimitedSkillID selectedUltimateSkillID;				// dispaly detail ID
	public bool selectedUltimateSkillIDIsTemp = false;			// if selected ID is temp
	public int selectedUltimateSkillIDType = 0;
	
	/// <summary>
	/// Skill being enhanced, and the upgraded ID that enhancedSkillProcedure computes from it.
	/// </summary>
	public UnlimitedSkill.UnlimitedSkillID curUltimateSkillID;
	public UnlimitedSkill.UnlimitedSkillID newUltimateSkillID;
	
	public UILabel label_goldValue;
	public UITexture texture_gold;
	public UILabel label_shardValue;
	public UITexture texture_shard;
	public UILabel label_crystalValue;
	public UITexture texture_crystal;
	public UILabel label_message;
	public UITexture texture_rune;
	
	public ultimateSkillEnhancePanel_skillItem skillItem_Original;
	public ultimateSkillEnhancePanel_skillItem skillItem_New;
	
	public ultimateSkillEnhancePanel_skillItem skillItem_CompareOriginal;
	public ultimateSkillEnhancePanel_skillItem skillItem_CompareTemp;
	
	public ultimateSkillEnhancePanel_crystalBtn[] crystalBtns;
	public TweenAlpha fadeEffect;

	public GameObject currentTypeBtn;

	public TweenAlpha warningFadeEffect;
	public GameObject wmCloseBtn;
	public GameObject wmOKBtn;
	public GameObject wmCancelBtn;
	public UILabel label_wm;

	public UISubLabel label_necessaryLV;
	
	public ParticleSystem runeEnableEffect;
	public ParticleSystem finalConfirmEffect;
	public ParticleSystem finalConfirmBackgroundEffect;
	public ParticleSystem finalSkillChooseEffect;
	
	public TweenAlpha finalConfirmUI;
	public GameObject resourcePanel;
	public GameObject resultPanel;
	
	public UILabel label_finalMessage;
	public TweenAlpha resultMessage;

	public TweenAlpha resultNewSkill;
	public TweenAlpha resultCompareSkill;

	public GameObject testOKBtn;
	public GameObject resultInfoBtn;

	public ParticleSystem resultZoomLight;
	public ParticleSystem resultRotateStar;
	public ParticleSystem resultRotateStarSub;
	public ParticleSystem resultLighting;

	public UISubLabel resultTitleMessage;


	/// <summary>
	/// Set to true once the result sequence starts. It switches the OK button from confirming the
	/// rune to closing the result.
	/// </summary>
	public bool isShowResult = false;
	
	///////////Enhance Cost
	private bool isDisable = false;
	/// <summary>
	/// Costs chosen by setupInitDisplay. gCost_Crystal and gCurrentCrystal are public so crystal
	/// buttons can clamp each transfer to the remaining shortfall.
	/// </summary>
	public int gCost_RuneLV;
	private int gCost_Gold;
	private int gCost_Shard;
	public int gCost_Crystal;
	public int gCurrentCrystal;
	
	//	to detaect difference
	private uint gMyDisplayGold;
	/// <summary>
	/// This field and gMyDisplayGold hold the last totals drawn, so updateResource repaints only
	/// when a stored total changes.
	/// </summary>
	private uint gMyDisplayShard;

	/// <summary>
	/// Set by enhancedSkillProcedure when the upgraded skill was already owned; it selects the
	/// compare branch of displayEnhanceResult.
	/// </summary>
	private bool gHasThisSkill = false;

	/// <summary>
	/// Resets the panel for skill sID. It has to run before the other methods, since it sets every
	/// cost field and the cached totals.
	/// </summary>
	public void setupInitDisplay(UnlimitedSkill.UnlimitedSkillID sID){

		// Clears pending values so that an earlier already-owned result cannot be applied by the
		// OK button.
		GlobatData.gv().tempUSEnhancePowerValue = 0;
		GlobatData.gv().tempUSEnhanceRuneDecreaseNumber = 0;

		isDisable = false;
		isShowResult = false;

		// Result tweens and widgets start hidden, so the panel can be reopened after a previous
		// run.
		resultNewSkill.value = 0;
		resultCompareSkill.value = 0;
		resultMessage.value = 0;

		resultPanel.GetComponent<UIPanel>().alpha = 0;
		resultNewSkill.GetComponent<UIWidget>().alpha = 0;
		resultCompareSkill.GetComponent<UIWidget>().alpha = 0;
		resultMessage.GetComponent<UITexture>().alpha = 0;

		testOKBtn.SetActive(false);
		resultInfoBtn.SetActive(false);

		curUltimateSkillID = sID;
		skillItem_Original.setDisplayInfo(sID, false, 0);
		
		// Reloads each crystal button's count from stored data, which discards any amount moved
		// into the meter but not yet spent.
		foreach(ultimateSkillEnhancePanel_crystalBtn cBtn in crystalBtns){
			cBtn.updateMyDisplay();
		}
		// Gray marks the rune button as not ready; addCrystal turns it white once the crystal
		// meter is full.
		runeBtn.GetComponent<UITexture>().color = Color.gray;
		
		label_message.text = Localization.Get("UltimateSkillEnhanceMsg001");
		gCurrentCrystal = 0;

		// The ID alone selects the tier. For example, ID 203 is above 200 and gets LV2 costs,
		// while ID 3 gets LV1 costs.
		if((int)sID > (ULTIMATE_SKILL_LV2_COST_CRYSTAL)){
			// LV2
			gCost_RuneLV = ULTIMATE_SKILL_LV2_COST_RUNE_LV;
			gCost_Gold = ULTIMATE_SKILL_LV2_COST_GOLD;
			gCost_Shard = ULTIMATE_SKILL_LV2_COST_SHARD;
			gCost_Crystal = ULTIMATE_SKILL_LV2_COST_CRYSTAL;

			resultTitleMessage.setTextContent(Localization.Get("Uskill_Header_Ultimate")+Localization.Get("BtnName_RuneAwaken"));
		}else{
			// LV1
			gCost_RuneLV = ULTIMATE_SKILL_LV1_COST_RUNE_LV;
			gCost_Gold = ULTIMATE_SKILL_LV1_COST_GOLD;
			gCost_Shard = ULTIMATE_SKILL_LV1_COST_SHARD;
			gCost_Crystal = ULTIMATE_SKILL_LV1_COST_CRYSTAL;

			resultTitleMessage.setTextContent(Localization.Get("Uskill_Header_Ultra")+Localization.Get("BtnName_RuneAwaken"));
		}

		string lvString = Localization.Get("RuneEnhance_Lv");
		// The placeholder is replaced together with its leading space.
		lvString = lvString.Replace(" {lv}",gCost_RuneLV.ToString());
		label_necessaryLV.setTextContent(lvString);



		// The crystal meter starts empty and red, matching gCurrentCrystal reset to 0.
		label_crystalValue.text = GlobatData.RED_COLOR + "0[-]/"+gCost_Crystal.ToString();
		texture_crystal.fillAmount = 0;
		
		// When gold covers the cost, the label shows cost/cost at full fill. Otherwise it shows
		// the held amount in red with a partial fill; for example, 15000 gold against 30000 gives
		// 0.5.
		gMyDisplayGold = GlobatData.getGold();
		if(GlobatData.getGold() >= gCost_Gold){
			label_goldValue.text = gCost_Gold.ToString() + "/" + gCost_Gold.ToString();
			texture_gold.fillAmount = 1.0f;

		}else{
			label_goldValue.text = GlobatData.RED_COLOR + GlobatData.getGold().ToString() + "[-]/"+gCost_Gold.ToString();
			texture_gold.fillAmount = (float)GlobatData.getGold()/(float)gCost_Gold;
		}
		
		gMyDisplayShard = GlobatData.getShard();
		if(GlobatData.getShard() >= gCost_Shard){
			label_shardValue.text = gCost_Shard.ToString() + "/" + gCost_Shard.ToString();
			texture_shard.fillAmount = 1.0f;
			
		}else{
			label_shardValue.text = GlobatData.RED_COLOR + GlobatData.getShard().ToString() + "[-]/"+gCost_Shard.ToString();
			texture_shard.fillAmount = (float)GlobatData.getShard()/(float)gCost_Shard;
		}
		
		fadeEffect.PlayForward();
	}

	// Update is called once per frame
	void Update () {
		updateResource();
	}

	/// <summary>
	/// Repaints the gold and shard meters with the same rules as setupInitDisplay, but only when a
	/// stored total differs from the last drawn value.
	/// </summary>
	public void updateResource(){
		if((gMyDisplayGold != GlobatData.getGold())){
			gMyDisplayGold = GlobatData.getGold();
			
			if(GlobatData.getGold() >= gCost_Gold){
				label_goldValue.text = gCost_Gold.ToString() + "/" + gCost_Gold.ToString();
				texture_gold.fillAmount = 1.0f;
				
			}else{
				label_goldValue.text = GlobatData.RED_COLOR + GlobatData.getGold().ToString() + "[-]/"+gCost_Gold.ToString();
				texture_gold.fillAmount = (float)GlobatData.getGold()/(float)gCost_Gold;
			}
		}
		if((gMyDisplayShard != GlobatData.getShard())){
			gMyDisplayShard = GlobatData.getShard();
			
			if(GlobatData.getShard() >= gCost_Shard){
				label_shardValue.text = gCost_Shard.ToString() + "/" + gCost_Shard.ToString();
				texture_shard.fillAmount = 1.0f;
				
			}else{
				label_shardValue.text = GlobatData.RED_COLOR + GlobatData.getShard().ToString() + "[-]/"+gCost_Shard.ToString();
				texture_shard.fillAmount = (float)GlobatData.getShard()/(float)gCost_Shard;
			}
		}
	}

	/// <summary>
	/// isDisable stops a second call from restarting the fade. The object is deactivated only after
	/// the fade duration, so the tween can finish.
	/// </summary>
	public void disableEnhancePanel(){
		if(isDisable){
			return;
		}

		isDisable = true;
		fadeEffect.PlayReverse();
		Invoke("disActiveMySelf",fadeEffect.duration);
	}

	void disActiveMySelf(){
		transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Moves the selection highlight. A repeat press on the current button is ignored; otherwise
	/// the new button is selected and the previous one, if any, is deselected.
	/// </summary>
	public void pressTypeButton(GameObject btn)
	{
		if (btn == currentTypeBtn) { return; }

		ultimateSkillEnhancePanel_typeBtn tb = btn.GetComponent<ultimateSkillEnhancePanel_typeBtn>();
		tb.setSelected(true);

		if (currentTypeBtn != null)
		{
			tb = currentTypeBtn.GetComponent<ultimateSkillEnhancePanel_typeBtn>();
			tb.setSelected(false);
		}

		currentTypeBtn = btn;

	}

	/// <summary>
	/// Cost checks used by the rune button before it opens the rune list. Gold and shard read
	/// stored totals, while crystal reads the amount already moved into the meter.
	/// </summary>
	public bool goldIsEnough(){
		if(GlobatData.getGold() >= gCost_Gold){
			return true;
		}else{
			return false;
		}
	}
	public bool shardIsEnough(){
		if(GlobatData.getShard() >= gCost_Shard){
			return true;
		}else{
			return false;
		}
	}
	public bool crystalIsEnough(){
		if(gCurrentCrystal >= gCost_Crystal){
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Adds crystals from a crystal button; once the meter is full, further calls do nothing.
	/// Buttons clamp value to the shortfall, so with cost 100 and 98 held, adding 2 reaches 100.
	/// That fills the meter, enables the rune button and shows the required rune level.
	/// </summary>
	public void addCrystal(int value){

		if(crystalIsEnough()){
			return ;// full power
		}

		gCurrentCrystal+=value;
		
		if(gCurrentCrystal >= gCost_Crystal){
			label_crystalValue.text = gCurrentCrystal.ToString() + "/" + gCost_Crystal.ToString();
			texture_crystal.fillAmount = 1.0f;

			string skill_number = Localization.Get("UltimateSkillEnhanceMsg002");
			runeBtn.GetComponent<UITexture>().color = Color.white;
			skill_number = skill_number.Replace("{lv}",gCost_RuneLV.ToString());
			messageChangeEffect(skill_number);
			audio_manager.playUISoundClip(audio_manager.SoundList.us_triggersnd02);

			runeEnableEffect.Emit(3);
		}else{
			label_crystalValue.text = GlobatData.RED_COLOR + gCurrentCrystal.ToString() + "[-]/"+gCost_Crystal.ToString();
			texture_crystal.fillAmount = (float)gCurrentCrystal/(float)gCost_Crystal;
		}
	}

	/// <summary>
	/// Restarts the label's scale and color tweens from the beginning, so each new message animates
	/// in.
	/// </summary>
	void messageChangeEffect(string displayString){
		label_message.alpha = 0;
		label_message.transform.localScale = new Vector3(1.2f,1.2f);
		label_message.text = displayString;
		
		// scaleChange
		label_message.GetComponent<TweenScale>().ResetToBeginning();
		label_message.GetComponent<TweenScale>().PlayForward();
		// colorChange
		label_message.GetComponent<TweenColor>().ResetToBeginning();
		label_message.GetComponent<TweenColor>().PlayForward();
	}

	/// <summary>
	/// Warning dialogs: the crystal warning offers only a close button, while the rune and
	/// final-skill warnings offer OK and Cancel.
	/// </summary>
	public void displayWM_CrystalNotEnough(){
		label_wm.text = Localization.Get("USEnhanceMsg_CrystalNotEnough");
		wmCloseBtn.SetActive(true);
		wmOKBtn.SetActive(false);
		wmCancelBtn.SetActive(false);
		warningFadeEffect.PlayForward();
	}
	public void displayWM_RuneDestroy(){
		label_wm.text = Localization.Get("USEnhanceMsg_RuneWarning");
		wmCloseBtn.SetActive(false);
		wmOKBtn.SetActive(true);
		wmCancelBtn.SetActive(true);
		warningFadeEffect.PlayForward();
	}
	public void displayWM_SelectFinalSkill(){
		label_wm.text = Localization.Get("USEnhanceMsg_FinalSelectSkill");
		wmCloseBtn.SetActive(false);
		wmOKBtn.SetActive(true);
		wmCancelBtn.SetActive(true);
		warningFadeEffect.PlayForward();		
	}
	public void dismissWm(){
		warningFadeEffect.PlayReverse();
	}
	
	/// <summary>
	/// Enters the confirmation state and hides the resource meters; dismissFinalConfirmUI reverses
	/// both.
	/// </summary>
	public void displayFinalConfirmUI(){
		finalConfirmBackgroundEffect.enableEmission = true;
		messageChangeEffect(Localization.Get("USEnhanceMsg_FinalConfirm"));
		audio_manager.playUISoundClip(audio_manager.SoundList.us_triggersnd03);
		finalConfirmEffect.Emit(3);
		
		finalConfirmUI.PlayForward();
		resourcePanel.SetActive(false);
	}

	/// <summary>
	/// Leaves the confirmation state and clears the chosen rune and its icon, so a rune must be
	/// picked again before the next confirmation.
	/// </summary>
	public void dismissFinalConfirmUI(){
		finalConfirmBackgroundEffect.enableEmission = false;
		string skill_number = Localization.Get("UltimateSkillEnhanceMsg002");
		skill_number = skill_number.Replace("{lv}",gCost_RuneLV.ToString());
		label_message.text = skill_number;

		selectedRune = Rune.RuneGameList.RUNE_GEM_NONE;
		runeBtn.setButtonIcon(selectedRune);

		finalConfirmUI.PlayReverse();
		resourcePanel.SetActive(true);
	}

	/// <summary>
	/// The backend step runs first because it computes newUltimateSkillID and gHasThisSkill, which
	/// the coroutine reads. It also deletes selectedRune before dismissFinalConfirmUI resets it.
	/// </summary>
	public void startEnhance(){

		enhancedSkillProcedure();				// handle backend

		audio_manager.stopBGM();
		audio_manager.playUISoundClip(audio_manager.SoundList.us_ehance);
		
		resultPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		resultPanel.SetActive(true);
		resultPanel.GetComponent<TweenAlpha>().PlayForward();
		dismissFinalConfirmUI();

		StartCoroutine(displayEnhanceResult());
	}

	/// <summary>
	/// Timed reveal: star and lighting effects fill the first 10 seconds, then the upgraded skill
	/// card appears, and 2.5 seconds later the old-to-new message.
	/// </summary>
	IEnumerator displayEnhanceResult(){

		isShowResult = true;

		resultRotateStar.enableEmission = true;
		resultRotateStarSub.enableEmission = true;

		yield return new WaitForSeconds(2.0f);

		resultZoomLight.Emit(5);


		yield return new WaitForSeconds(2.0f);

		resultLighting.enableEmission = true;

		yield return new WaitForSeconds(1.0f);

		resultRotateStar.enableEmission = false;
		resultRotateStarSub.enableEmission = false;
		resultLighting.enableEmission = false;

		yield return new WaitForSeconds(1.0f);

		resultTitleMessage.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(4.0f);

		label_finalMessage.text = string.Empty;

		Debug.Log("[USEN] skillItem_New.setDisplayInfo");

		// An already-owned upgrade is displayed with the temporary flag set.
		if(gHasThisSkill){
			skillItem_New.setDisplayInfo(newUltimateSkillID,true,0);
		}else{
			skillItem_New.setDisplayInfo(newUltimateSkillID,false,0);
		}
		// Compare cards: the owned version is type 1 and not temporary, the pending version is
		// type 2 and temporary.
		skillItem_CompareOriginal.setDisplayInfo(newUltimateSkillID,false,1);
		skillItem_CompareTemp.setDisplayInfo(newUltimateSkillID,true,2);

		resultNewSkill.PlayForward();
		audio_manager.playUISoundClip(audio_manager.SoundList.us_triggersnd01);


		yield return new WaitForSeconds(2.0f);
		resultMessage.PlayForward();
		yield return new WaitForSeconds(0.5f);

		audio_manager.playBGM(audio_manager.BGMList.BGM_COMBAT_RESULT);
		string displayString = Localization.Get("USEnhanceMsg_Result");

		UnlimitedSkill uOrgSkill = UnlimitedSkill.getUnlimitedSkillByID(curUltimateSkillID);
		UnlimitedSkill uNewSkill = UnlimitedSkill.getUnlimitedSkillByID(newUltimateSkillID);		
		
		displayString = displayString.Replace("{oldskill}",uOrgSkill.name);
		displayString = displayString.Replace("{newskill}",uNewSkill.name);
		resultMessageChangeEffect(displayString);
		audio_manager.playUISoundClip(audio_manager.SoundList.us_triggersnd01);

		// Owned case: after 4 more seconds the compare cards replace the new card, and the
		// player's pick arrives through the skill items. Otherwise the new skill is selected
		// directly and the OK button appears.
		if(gHasThisSkill){
			yield return new WaitForSeconds(4.0f);

			audio_manager.playUISoundClip(audio_manager.SoundList.us_triggersnd02);
			resultNewSkill.PlayReverse();
			resultCompareSkill.PlayForward();
			resultInfoBtn.SetActive(true);
			resultMessageChangeEffect(Localization.Get("USEnhanceMsg_SameSkill"));

		}else{
			selectedUltimateSkillID = newUltimateSkillID;
			selectedUltimateSkillIDIsTemp = false;
			selectedUltimateSkillIDType = 0;
			resultInfoBtn.SetActive(true);
			testOKBtn.SetActive(true);

		}

	}




	/// <summary>
	/// Spends gold, shard, the chosen rune and the current skill, and writes each crystal button's
	/// remaining count back to storage. It then derives the upgraded ID and records its values.
	/// </summary>
	void enhancedSkillProcedure(){
		GlobatData.addGold(-gCost_Gold);
		GlobatData.addShard(-gCost_Shard);
		GlobatData.deleteRune(selectedRune);

		// Refreshes the character screen when one is registered, first closing its rune selection
		// if this panel was opened from there.
		if (GlobatData.gv().charScreenCtl != null)
		{
			// close char screen from rune select( blue button)
			if(GlobatData.gv().fDisplayUSkillFromRuneSelect==true){
				GlobatData.gv().charScreenCtl.closeRuneSelectViaUnlimitedSkillEnhance();
			}
			// udpate char screen button
			GlobatData.gv().charScreenCtl.setButton();
		}

		GlobatData.deleteUnlimitedSkill(curUltimateSkillID);



		// Crystal stock is deducted only here; until now the buttons have changed only their
		// labels.
		foreach(ultimateSkillEnhancePanel_crystalBtn cBtn in crystalBtns){
			cBtn.updateMyValueToDb();
		}

		// new skill
		int newSkillId = 0;

		// LV2 IDs move from the 200s to the 400s by subtracting 200 and adding 400, while LV1 IDs
		// gain 200.
		if((int)curUltimateSkillID > ULTIMATE_SKILL_LV2_COST_CRYSTAL){
			// LV2
			// 203 -> 403, 204 -> 404, 205 -> 405, 206 -> 406
			newSkillId = (int)curUltimateSkillID - ULTIMATE_SKILL_LV2_COST_CRYSTAL + 400;

		}else{
			// LV1
			// 2 -> 202, 3 -> 203, 4 -> 204, 5 -> 205
			newSkillId = (int) curUltimateSkillID + ULTIMATE_SKILL_LV2_COST_CRYSTAL;
		}

		newUltimateSkillID = (UnlimitedSkill.UnlimitedSkillID)newSkillId;

		// Already owned: the rune decrease and power go only into the temporary globals, which the
		// OK button saves if the pending version is chosen. Not owned: the skill is given and both
		// values are saved at once.
		if(GlobatData.checkHaveUnlimitedSkill(newUltimateSkillID)){
			// have new skill
			gHasThisSkill = true;
			// not give because already have before
			int downRune = UnlimitedSkill.checkNeedRuneDescrease(newUltimateSkillID);
			GlobatData.gv().tempUSEnhanceRuneDecreaseNumber = downRune;
			GlobatData.gv().tempUSEnhancePowerValue = UnlimitedSkill.checkPowerIncrease(newUltimateSkillID,downRune);
			// temp current value
		}else{
			gHasThisSkill = false;
			Debug.Log("[USEN] giveUnlimitedSkill");
			// new skill
			GlobatData.giveUnlimitedSkill(newUltimateSkillID);

			// 1. set save value
			int downRune = UnlimitedSkill.checkNeedRuneDescrease(newUltimateSkillID);
			GlobatData.setUnilimitedSkillEnhanceRuneNumber(newUltimateSkillID,downRune);
			float myEnhanceValue = UnlimitedSkill.checkPowerIncrease(newUltimateSkillID,downRune);
			Debug.Log("[USEN] env = "+myEnhanceValue);
			GlobatData.setUnilimitedSkillEnhanceValue(newUltimateSkillID,myEnhanceValue );
		}
		Debug.Log("getEnhancedSkill = "+newUltimateSkillID);
	}

	/// <summary>
	/// Same animation as messageChangeEffect, applied to the result message label.
	/// </summary>
	void resultMessageChangeEffect(string displayString){
		label_finalMessage.alpha = 0;
		label_finalMessage.transform.localScale = new Vector3(1.2f,1.2f);
		label_finalMessage.text = displayString;
		
		// scaleChange
		label_finalMessage.GetComponent<TweenScale>().ResetToBeginning();
		label_finalMessage.GetComponent<TweenScale>().PlayForward();
		// colorChange
		label_finalMessage.GetComponent<TweenColor>().ResetToBeginning();
		label_finalMessage.GetComponent<TweenColor>().PlayForward();
	}


	/// <summary>
	/// Emits 20 particles, the value of the LV1 shard constant, then closes the panel and has the
	/// parent refresh its skill display. Main-menu music returns after one second.
	/// </summary>
	public void closeResultPanel(){
		audio_manager.playUISoundClip(audio_manager.SoundList.us_triggersnd03);
		finalSkillChooseEffect.Emit(ULTIMATE_SKILL_LV1_COST_SHARD);

		Invoke("resumeMainManuBGM",1.0f);

		disableEnhancePanel();
		parentPanel.refreshSkillDisplay();
		
	}

	void resumeMainManuBGM(){
		audio_manager.playBGM(audio_manager.BGMList.BGM_MAIN_MENU);
	}

	
	/// <summary>
	/// Opens the parent's detail view for whichever skill is currently selected.
	/// </summary>
	public void pressInfoBtn(){
		parentPanel.setupEnhanceResultDetailInfo(selectedUltimateSkillID,
		                                         selectedUltimateSkillIDIsTemp,
		                                         selectedUltimateSkillIDType);
	}
}
