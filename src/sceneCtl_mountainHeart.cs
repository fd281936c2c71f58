/*
 * Lets the player pick a crystal color and a skill, then raises that skill rune's percentage for
 * the color by five points. Start builds a Player from the six stored skill slots, fills the skill
 * buttons and selects the first color. A skill button click opens a confirmation showing that
 * skill's current percentages, and the Yes button saves the new value, plays a timed effect
 * sequence and locks the color buttons. The chosen color and its button are stored on the
 * controller by pressMountColorBtn and read when confirming; the tap after the result leads to the
 * combat result scene.
 */
using UnityEngine;
using System.Collections;
#region UI hepler

/// <summary>
/// Same press and click handling as the forge skill button, but it reports to
/// sceneCtl_mountainHeart; setButtonIcon fills in its images, skill and label.
/// </summary>
public class preeeMountSkillBtn : MonoBehaviour {
	public Texture2D normalImage;
	public Texture2D pressedImage;
	[HideInInspector]
	public UILabel label_skillName;
	public Skill playerSkill;
	private sceneCtl_mountainHeart controller;
	
	private void Awake(){
		label_skillName = this.transform.FindChild("Label_SkillName").GetComponent<UILabel>();
	}
	
	void Start () {
		controller = GameObject.Find("Camera").GetComponent<sceneCtl_mountainHeart>();
	}
	
	void OnPress (bool isPressed)
	{
		UITexture tex = this.transform.FindChild("btnTexture").GetComponent<UITexture>();
		if (isPressed){
			tex.mainTexture = pressedImage;
		}else{
			tex.mainTexture = normalImage;
		}
	}
	
	void OnClick(){
		controller.runeLevelUpconfirm(playerSkill);
	}
}

/// <summary>
/// Color choice button; setMeSelected stops every button's effect through the controller before
/// recording this color and button, so only one effect shows at a time.
/// </summary>
public class pressMountColorBtn : MonoBehaviour {
	public sceneCtl_mountainHeart myCTL;
	public ParticleSystem mySelectEffect;
	public GlobatData.crystalType myColor;
	public TweenAlpha myFade;
	public TweenPosition myMove;
	public bool startScaleParticle;
	public bool isDisable;
	private float maxParticleSize = 2.75f;

	public void setMeSelected(){
		myCTL.disableAllColorSelectEffect();
		myCTL.selectColor = myColor;
		myCTL.currentBtn = this;
		mySelectEffect.gameObject.SetActive(true);
		mySelectEffect.Play();
	}

	void Update () {
		// grow the selection effect while it moves
		if (startScaleParticle && (mySelectEffect.startSize < maxParticleSize)){
			// The size grows 0.1 per frame and stops once it reaches 2.75, so it can overshoot by
			// less than one step; for example 2.7 becomes 2.8 and then holds.
			mySelectEffect.startSize += 0.1f;
		}
	}

	void OnClick(){
		// Set by fadeAllColorSelectBtn after confirming, so the color can no longer change once
		// the enhancement has started.
		if (isDisable){
			return;
		}
		audio_manager.playUISoundClip(audio_manager.SoundList.Btn_god);
		setMeSelected();
	}
}

#endregion


public class sceneCtl_mountainHeart : MonoBehaviour {
	
	#region Unity Editor

	public GameObject[] skillButtons;
	public pressMountColorBtn[] colorSelectBtn;

	public UILabel label_confirmMessage;
	public TweenAlpha panel_confirmMessage;
	public GameObject panel_enhanceEffect;
	public GameObject btn_confirmYES;
	public GameObject btn_confirmNO;
	public GameObject btn_exit;
	public UITexture enhanceTexture;
	public UISubLabel label_enhanceResult;
	public GameObject panel_label;
	public tapToContinue tapLayer;

	public UISubLabel loot_ability_red;
	public UISubLabel loot_ability_blue;
	public UISubLabel loot_ability_green;
	public UISubLabel loot_ability_yellow;
	public UISubLabel loot_ability_white;
	public UISubLabel loot_ability_purple;
	public GameObject loot_ability_red_hint;
	public GameObject loot_ability_blue_hint;
	public GameObject loot_ability_green_hint;
	public GameObject loot_ability_yellow_hint;
	public GameObject loot_ability_white_hint;
	public GameObject loot_ability_purple_hint;

	public GlobatData.crystalType selectColor;
	public pressMountColorBtn currentBtn;
	public ParticleSystem imbueParticle;
	public ParticleSystem backgroundParticle;
	public ParticleSystem sparkParticle;

	#endregion

	private void Awake(){
		
		// Reinitializes global data only when TEST_FLAG_COMBAT_SCENE is set; otherwise the current
		// game data is kept.
		if (GlobatData.gv().TEST_FLAG_COMBAT_SCENE)
		{
			
			// Initialize Gameplay global data, disable it when you can make sure the status is right
			// even in the combat scene first load! Especailly the value of counter variables in GlobalData
			GlobatData.gameDataInit();
		}
		

	}
	
	private Player player;
	
	// Use this for initialization
	void Start () {
		// generate combat player
		player = new Player();
		player.skill01 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(1));
		player.skill02 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(2));
		player.skill03 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(3));
		player.skill04 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(4));
		player.skill05 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(5));
		player.skill06 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(6));
		
		tapLayer.tapScreen = goCombatResultScreen;
		setButton();
		// Selecting the first color here sets selectColor and currentBtn before any confirm, and
		// pressConfirmYesButton reads currentBtn's effect.
		colorSelectBtn[0].setMeSelected();
	}
	
	private void setButton(){
		// Buttons count from zero while stored skill slots start at 1, so button i shows slot i+1.
		for (uint i = 0; i < skillButtons.Length; i++){
			setButtonIcon(i,(Rune.RuneGameList)GlobatData.getPlayerSkill(i+1));

			if (Rune.runeCanBeEnhance((Rune.RuneGameList)GlobatData.getPlayerSkill(i+1))){
				noAnyRuneCanBeEnhance = true;
			}
		}
	}
	
	private void setButtonIcon(uint btnNum, Rune.RuneGameList skillNum){
		// btnNum picks the matching Player skill built in Start, so this must run after player
		// exists; a skill id of 0 hides the button instead.
		Skill[] skills = {player.skill01,player.skill02,player.skill03,player.skill04,player.skill05,player.skill06};
		GameObject button = skillButtons[btnNum];
		preeeMountSkillBtn controller = button.GetComponent<preeeMountSkillBtn>();
		UITexture tex = button.transform.FindChild("btnTexture").GetComponent<UITexture>();
		if (skillNum == 0){
			button.SetActive(false);
			tex.enabled = false;
			return;
		}
		
		controller.playerSkill = skills[btnNum];
		tex.enabled = true;
		string path = GlobatData.getRuneImage(skillNum);
		controller.normalImage = (Texture2D)Resources.Load(path, typeof(Texture2D));
		path = GlobatData.getRunePressedImage(skillNum);
		controller.pressedImage = (Texture2D)Resources.Load(path, typeof(Texture2D));
		controller.label_skillName.text = Rune.getPlayerRune(controller.playerSkill.r1).name;
		tex.mainTexture = controller.normalImage;
	}



	private Skill currentSelectSkill;
	private int enhanceValue;
	private bool noAnyRuneCanBeEnhance;

	/// <summary>
	/// All six hints are hidden first because getColorString turns on the hint for the selected
	/// color, so only that hint is left showing.
	/// </summary>
	public void runeLevelUpconfirm(Skill playerSkill){
		loot_ability_red_hint.SetActive(false);
		loot_ability_blue_hint.SetActive(false);
		loot_ability_green_hint.SetActive(false);
		loot_ability_yellow_hint.SetActive(false);
		loot_ability_white_hint.SetActive(false);
		loot_ability_purple_hint.SetActive(false);

		string tmpString = Localization.Get("UI_MountainHeartConfirm");
		string colorString = getColorString();
		tmpString = tmpString.Replace("{rune}", Rune.getBaseRune(playerSkill.r1).name);
		tmpString = tmpString.Replace("<color>", colorString);
		label_confirmMessage.text = tmpString;
		// Kept for pressConfirmYesButton, which applies the increase to this skill's r1.
		currentSelectSkill = playerSkill;

		loot_ability_red.setTextContent(currentSelectSkill.ability_red + "%");
		loot_ability_blue.setTextContent(currentSelectSkill.ability_blue + "%");
		loot_ability_green.setTextContent(currentSelectSkill.ability_green + "%");
		loot_ability_yellow.setTextContent(currentSelectSkill.ability_yellow + "%");
		loot_ability_white.setTextContent(currentSelectSkill.ability_white + "%");
		loot_ability_purple.setTextContent(currentSelectSkill.ability_purple + "%");

		btn_confirmYES.SetActive(true);
		panel_confirmMessage.PlayForward();
		GlobatData.gv().gBackbtnCurrent = GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss;
	}

	/// <summary>
	/// Maps selectColor to its localized name and also shows that color's hint; a value with no
	/// case returns an empty string and shows no hint.
	/// </summary>
	private string getColorString(){
		string colorString = string.Empty;
		switch (selectColor)
		{
		case GlobatData.crystalType.CRYSTAL_RED:
			colorString = Localization.Get("Ability_Red_Fire");
			loot_ability_red_hint.SetActive(true);
			break;
		case GlobatData.crystalType.CRYSTAL_GREEN:
			colorString = Localization.Get("Ability_Green_Wood");
			loot_ability_green_hint.SetActive(true);
			break;
		case GlobatData.crystalType.CRYSTAL_PURPLE:
			colorString = Localization.Get("Ability_Pruple_Dark");
			loot_ability_purple_hint.SetActive(true);
			break;
		case GlobatData.crystalType.CRYSTAL_WHITE:
			colorString = Localization.Get("Ability_White_Light");
			loot_ability_white_hint.SetActive(true);
			break;
		case GlobatData.crystalType.CRYSTAL_YELLOW:
			colorString = Localization.Get("Ability_Yellow_Rock");
			loot_ability_yellow_hint.SetActive(true);
			break;
		case GlobatData.crystalType.CRYSTAL_BLUE:
			colorString = Localization.Get("Ability_Blue_Water");
			loot_ability_blue_hint.SetActive(true);
			break;
		}
		return colorString;
	}
	
	public void pressConfirmYesButton(){

		// Back key checks are switched off once the enhancement begins.
		GlobatData.setCheckBackKeyOnOff(false);

		string tmpString = Localization.Get("UI_MountainHeartResult");
		string colorString = getColorString();
		tmpString = tmpString.Replace("<color>", colorString);
		tmpString = tmpString.Replace("{rune}",Rune.getBaseRune(currentSelectSkill.r1).name);
		// find the crystal value and get the percentage to increase
		int curValue = GlobatData.getRuneCrystalPercentage(currentSelectSkill.r1,selectColor);
		// Adds five points and caps the result at 100; for example 97 becomes 102, is clamped to
		// 100, saved, and shown as 100 in the result text.
		curValue += 5;
		if (curValue > 100){
			curValue = 100;
		}
		GlobatData.setRuneCrystalPercentage(currentSelectSkill.r1,selectColor,curValue);
		
		tmpString = tmpString.Replace("{prob}",curValue.ToString());
		label_enhanceResult.setTextContent(tmpString);
		panel_confirmMessage.PlayReverse();

		// set rune image to be enhance
		string path = GlobatData.getRuneImage(currentSelectSkill.r1);
		enhanceTexture.mainTexture = (Texture2D)Resources.Load(path, typeof(Texture2D));

		// The background takes the selected button's effect color, so the effect matches the
		// chosen crystal.
		backgroundParticle.startColor = currentBtn.mySelectEffect.startColor;
		sparkParticle.Stop();
		panel_enhanceEffect.SetActive(true);

		audio_manager.stopBGM();
		StartCoroutine(playEnhanceSound());

		// Runs right away while the coroutine is still waiting, so every color button fades and
		// ignores clicks during the sequence.
		fadeAllColorSelectBtn();



	}

	/// <summary>
	/// Timed from the Yes press: at 0.5 s the chosen button starts moving and its particle grows;
	/// at 2.0 s the growth and the effect stop and ten imbue particles burst in the same color; at
	/// 3.0 s the hit sound plays.
	/// </summary>
	private IEnumerator playEnhanceSound(){
		yield return new WaitForSeconds(0.5f);
		audio_manager.playUISoundClip(audio_manager.SoundList.god_selected);

		currentBtn.myMove.PlayForward();
		currentBtn.startScaleParticle = true;

		yield return new WaitForSeconds(1.5f);

		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_runeForgeBegin);
		currentBtn.startScaleParticle = false;
		
		currentBtn.mySelectEffect.Stop();
		
		imbueParticle.startColor = currentBtn.mySelectEffect.startColor;
		imbueParticle.Emit(10);

		yield return new WaitForSeconds(1f);
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_runeForgeHit);

	}
	
	/// <summary>
	/// Shows the result label and arms the tap layer through enableTapAfter(4); the tap then calls
	/// goCombatResultScreen, as set up in Start.
	/// </summary>
	public void enableResultLabel(){
		panel_label.gameObject.SetActive(true);

		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_map_shard_got);

		tapLayer.enableTapAfter(4);
	}

	/// <summary>
	/// Copies the adventure crystal and shard counts into the combat loot fields and marks a boss
	/// fight before switching to the combat result scene.
	/// </summary>
	public void goCombatResultScreen(){
		// move extra material to Combat
		GlobatData.gv().combatLoot_Crystal_Red = GlobatData.gv().adventure_Crystal_Red;
		GlobatData.gv().combatLoot_Crystal_Green = GlobatData.gv().adventure_Crystal_Green;
		GlobatData.gv().combatLoot_Crystal_Purple = GlobatData.gv().adventure_Crystal_Purple;
		GlobatData.gv().combatLoot_Crystal_White = GlobatData.gv().adventure_Crystal_White;
		GlobatData.gv().combatLoot_Crystal_Yellow = GlobatData.gv().adventure_Crystal_Yellow;
		GlobatData.gv().combatLoot_Crystal_Blue = GlobatData.gv().adventure_Crystal_Blue;
		
		GlobatData.gv().combatLootShard = GlobatData.gv().adventure_Shard;
		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
		audio_manager.stopBGM();

		GlobatData.gv().isBossFight = true;


			
		string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult);
		
		GlobatData.setLevelTranslation(0f,0.5f,0.5f,sceneName);
	}


	/// <summary>
	/// Stops and hides every color effect; setMeSelected calls this before it shows its own effect.
	/// </summary>
	public void disableAllColorSelectEffect(){
		foreach(pressMountColorBtn btn in colorSelectBtn){
			btn.mySelectEffect.Stop();
			btn.mySelectEffect.gameObject.SetActive(false);
		}
	}

	public void fadeAllColorSelectBtn(){
		foreach (pressMountColorBtn btn in colorSelectBtn){
			btn.myFade.PlayForward();
			btn.isDisable = true;
		}
	}

	/// <summary>
	/// Moves every color button and grows each particle, the same step playEnhanceSound applies to
	/// the chosen button alone.
	/// </summary>
	public void moveAllColorSelectBtn(){
		foreach (pressMountColorBtn btn in colorSelectBtn){
			btn.myMove.PlayForward();
			btn.startScaleParticle = true;
		}
	}
}
