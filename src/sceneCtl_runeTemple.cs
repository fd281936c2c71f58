/*
 * Runs the god-selection scene: the player taps one of six god buttons and confirms, and the
 * chosen god is stored and rewarded with 25 crystals of its color. Tapping then leaves for the
 * combat-result scene. Button numbers 1 to 6 index the name, description, color and icon arrays at
 * number minus 1, with 0 meaning nothing is selected. Delays are chained through Invoke by method
 * name, so renaming a method such as delayApplyGodSelectEffect breaks its timer. A player who
 * already has a god first sees a re-choose panel, and payDimon spends one gem to play that panel's
 * tween.
 */
using UnityEngine;

public class sceneCtl_runeTemple : MonoBehaviour {

	// Init
	int currentSelectBtn = 0;
	/// <summary>
	/// The order must match godColorArray, applyGodIcon and the switch in pressConfirmYesButton:
	/// index 0 is red through index 5 blue.
	/// </summary>
	string[] godNameArray = new string[] {"GOD_NAME_RED", "GOD_NAME_GREEN", "GOD_NAME_PURPLE", "GOD_NAME_WHITE", "GOD_NAME_YELLOW", "GOD_NAME_BLUE"};
	string[] godDesArray = new string[] {"GOD_DESCRIPTION_RED", "GOD_DESCRIPTION_GREEN", "GOD_DESCRIPTION_PURPLE", "GOD_DESCRIPTION_WHITE", "GOD_DESCRIPTION_YELLOW", "GOD_DESCRIPTION_BLUE"};
	Color32[] godColorArray;
	string currentGodName, currentGodDes;
	
	public btn_runeTemple[] btnArray;

	public TweenAlpha btnApply;
	public UISubLabel godName;
	public UILabel godDescription;
	public ParticleSystem fireRight, fireLeft;
	public TweenAlpha confirmPanel;
	public UILabel confirmMessage;
	public GameObject applyEffectPanel;
	public GameObject[] applyGodIcon;
	public UILabel applyGodName;
	public ParticleSystem particleCrystal;
	public UISprite resourceIcon;
	public GameObject resourceMessagePanel;
	public UISubLabel resourceGodName;
	public GameObject resourceValueLabel;
	public GameObject applyGodNameLabel;
	public tapToContinue tapLayer;
	
	// Re-choose
	public GameObject reChoosePanel;
	public UILabel reChooseLabel;

	// Guide
	public GameObject btn_guide;
	// Use this for initialization
	void Start () {
		audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
		
		godName.setTextContent(Localization.Get("GOD_SELECT"));
		godDescription.text = string.Empty;
		
		// Built in Start, so setCurrentBtnNumber must not run before it; index 2 (button 3) tints
		// the fires (192,60,255).
		godColorArray = new Color32[6];
		godColorArray[0] = new Color32(255,69,69,255);
		godColorArray[1] = new Color32(100,255,69,255);
		godColorArray[2] = new Color32(192,60,255,255);
		godColorArray[3] = new Color32(164,164,164,255);
		godColorArray[4] = new Color32(255,255,69,255);
		godColorArray[5] = new Color32(69,255,255,255);
		
		// Tapping the layer will call exitRuneTemple, leaving the temple.
		tapLayer.tapScreen = exitRuneTemple;
		// re-choose
		if(GlobatData.getPlayerGod() != -1)
		{
			// A stored god other than -1 means one was already chosen, so the re-choose prompt
			// names it in place of <godname>; an unknown value leaves the name empty.
			string k = Localization.Get("GOD_ReChoose_Confirm");
			string s = string.Empty;
			switch((GlobatData.crystalType)GlobatData.getPlayerGod())
			{
			case GlobatData.crystalType.CRYSTAL_RED:
				s = Localization.Get("GOD_NAME_RED");
				break;
			case GlobatData.crystalType.CRYSTAL_GREEN:
				s = Localization.Get("GOD_NAME_GREEN");
				break;
			case GlobatData.crystalType.CRYSTAL_PURPLE:
				s = Localization.Get("GOD_NAME_PURPLE");
				break;
			case GlobatData.crystalType.CRYSTAL_WHITE:
				s = Localization.Get("GOD_NAME_WHITE");
				break;
			case GlobatData.crystalType.CRYSTAL_YELLOW:
				s = Localization.Get("GOD_NAME_YELLOW");
				break;
			case GlobatData.crystalType.CRYSTAL_BLUE:
				s = Localization.Get("GOD_NAME_BLUE");
				break;
			default:
				break;
			}
			k = k.Replace("<godname>", s);
			reChooseLabel.text = k;
			reChoosePanel.SetActive(true);
		}

		// give story
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_011);
		// All twelve god stories, WS_GOD_011 through WS_GOD_022, are granted on every visit.
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_012);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_013);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_014);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_015);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_016);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_017);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_018);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_019);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_020);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_021);
		GlobatData.giveStory(WorldStory.WorldStoryID.WS_GOD_022);
	}
	
	public int checkCurrentBtnNumber()
	{
		return currentSelectBtn;
	}
	
	/// <summary>
	/// The first selection (current 0) plays the apply button's tween, and picking the same god
	/// again changes nothing else. For example, number 3 loads godNameArray[2] (purple), tints both
	/// fires, plays the label tweens forward and reverses them 0.25 s later.
	/// </summary>
	public void setCurrentBtnNumber(int number)
	{
		if(currentSelectBtn == 0) // display btn 
		{
			btnApply.PlayForward();
		}
		if(currentSelectBtn != number)
		{
			currentSelectBtn = number;
			currentGodName = Localization.Get(godNameArray[currentSelectBtn-1]);
			currentGodDes = Localization.Get(godDesArray[currentSelectBtn-1]);
			
			fireLeft.startColor = godColorArray[currentSelectBtn-1];
			fireLeft.Play();
			fireRight.startColor = godColorArray[currentSelectBtn-1];
			fireRight.Play();
			
			godName.GetComponent<TweenAlpha>().PlayForward();
			godDescription.GetComponent<TweenAlpha>().PlayForward();
			Invoke("delayGodNameLabelDisplay", 0.25f);
		}
	}
	
	public void disableCurrentBtn()
	{
		// Locks every button and reverses the highlight of the current one; enableAllBtn unlocks
		// them 0.5 s later.
		foreach(btn_runeTemple _btn in btnArray)
		{
			_btn.GetComponent<UIButton>().isEnabled = false;
			if(_btn.myBtnNumber == currentSelectBtn)
			{
				_btn.selectSprite.PlayReverse();
			}
		}
		Invoke("enableAllBtn", 0.5f);
	}
	
	public void setGodNameLabel()
	{
		godName.setTextContent(currentGodName);
		godDescription.text = currentGodDes;
		
		// The confirm prompt gets the current god name in place of <godname>.
		string k = Localization.Get("GOD_APPLY_Confirm");
		k = k.Replace("<godname>", currentGodName);
		confirmMessage.text = k; 
	}
	
	public void enableAllBtn()
	{
		foreach(btn_runeTemple _btn in btnArray)
		{
			_btn.GetComponent<UIButton>().isEnabled = true;
		}
	}
	
	public void pressApplyBtn()
	{
		confirmPanel.PlayForward();
	}
	
	public void pressConfirmYesButton()
	{
		// Starts at -1, the same value Start treats as no god, so a currentSelectBtn outside 1 to
		// 6 stores it.
		GlobatData.crystalType gType = (GlobatData.crystalType)(-1);
		switch(currentSelectBtn)
		{
		case 1:
			gType = GlobatData.crystalType.CRYSTAL_RED;
			break;
		case 2:
			gType = GlobatData.crystalType.CRYSTAL_GREEN;
			break;
		case 3:
			gType = GlobatData.crystalType.CRYSTAL_PURPLE;
			break;
		case 4:
			gType = GlobatData.crystalType.CRYSTAL_WHITE;
			break;
		case 5:
			gType = GlobatData.crystalType.CRYSTAL_YELLOW;
			break;
		case 6:
			gType = GlobatData.crystalType.CRYSTAL_BLUE;
			break;
		}
		
		GlobatData.setPlayerGod((int)gType);
		
		// applyGodIcon is indexed like the name arrays, at number minus 1.
		applyGodIcon[currentSelectBtn-1].SetActive(true); // active power sprite
		
		string s = Localization.Get("GOD_Guide_06");
		s = s.Replace("<godname>", currentGodName);
		applyGodName.text = s;
		
		s = Localization.Get("GOD_Guide_07");
		s = s.Replace("<godname>", currentGodName);
		resourceGodName.setTextContent(s);
		
		applyEffectPanel.SetActive(true); // execute next step
		btn_guide.SetActive(false);

		// Music stays off through the reward effect until resumeBGM runs.
		audio_manager.stopBGM ();
	}
	
	public void exitRuneTemple()
	{
		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure, false);
		audio_manager.stopBGM ();
		
		// update camera controller bool bossBFight;
		GlobatData.gv().isBossFight = true;
		
		// isBossFight is set before the transition starts.
		string levelName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult);
		GlobatData.setLevelTranslation(0, 0.5f, 0.5f, levelName);
	}

	public void payDimon()
	{
		// Costs one gem; without one, it calls displayIAPAskMessageDialog(0) and leaves the panel
		// as it is.
		if(GlobatData.getGem()>= 1)
		{
			GlobatData.addGem(-1);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem, false);

			reChoosePanel.GetComponent<TweenAlpha>().PlayForward();
		}
		else
		{
            GlobatData.displayIAPAskMessageDialog(0);
		}
	}

	public void pressGuideBtn()
	{
		GlobatData.displayAbilityGuide();
	}





	// Functions here
	void delayGodNameLabelDisplay()
	{
		godName.GetComponent<TweenAlpha>().PlayReverse();
		godDescription.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	public void applyGodSelectEffect()
	{
		// The crystal reward follows one second later, while applyGodName plays its tween now.
		Invoke("delayApplyGodSelectEffect", 1.0f);
		applyGodName.GetComponent<TweenAlpha>().PlayForward();
	}
	
	void delayApplyGodSelectEffect()
	{
		fireLeft.Stop();
		fireRight.Stop();
		
		// Twenty-five crystals of the god's color are added to the adventure total and emitted as
		// 25 particles; an unmatched god adds nothing and keeps the red material and the current
		// icon.
		int addCrystal = 25;
		string materialPath = "Particle/Material/Crystal_Red";
		switch((GlobatData.crystalType)GlobatData.getPlayerGod())
		{
		case GlobatData.crystalType.CRYSTAL_RED:
			resourceIcon.spriteName = "res_c_red";
			materialPath = "Particle/Material/Crystal_Red";
			GlobatData.gv().adventure_Crystal_Red +=(uint)addCrystal;
			break;
		case GlobatData.crystalType.CRYSTAL_GREEN:
			resourceIcon.spriteName = "res_c_green";
			materialPath = "Particle/Material/Crystal_Green";
			GlobatData.gv().adventure_Crystal_Green +=(uint)addCrystal;
			break;
		case GlobatData.crystalType.CRYSTAL_PURPLE:
			resourceIcon.spriteName = "res_c_purple";
			materialPath = "Particle/Material/Crystal_Purple";
			GlobatData.gv().adventure_Crystal_Purple +=(uint)addCrystal;
			break;
		case GlobatData.crystalType.CRYSTAL_WHITE:
			resourceIcon.spriteName = "res_c_white";
			materialPath = "Particle/Material/Crystal_White";
			GlobatData.gv().adventure_Crystal_White +=(uint)addCrystal;
			break;
		case GlobatData.crystalType.CRYSTAL_YELLOW:
			resourceIcon.spriteName = "res_c_yellow";
			materialPath = "Particle/Material/Crystal_Yellow";
			GlobatData.gv().adventure_Crystal_Yellow +=(uint)addCrystal;
			break;
		case GlobatData.crystalType.CRYSTAL_BLUE:
			resourceIcon.spriteName = "res_c_blue";
			materialPath = "Particle/Material/Crystal_Blue";
			GlobatData.gv().adventure_Crystal_Blue +=(uint)addCrystal;
			break;
		default:
			break;
		}
		
		// All six adventure totals are copied into the combat-loot fields, not just the new color,
		// so both sets match after the reward.
		GlobatData.gv().combatLoot_Crystal_Red = GlobatData.gv().adventure_Crystal_Red;
		GlobatData.gv().combatLoot_Crystal_Green = GlobatData.gv().adventure_Crystal_Green;
		GlobatData.gv().combatLoot_Crystal_Purple = GlobatData.gv().adventure_Crystal_Purple;
		GlobatData.gv().combatLoot_Crystal_White = GlobatData.gv().adventure_Crystal_White;
		GlobatData.gv().combatLoot_Crystal_Yellow = GlobatData.gv().adventure_Crystal_Yellow;
		GlobatData.gv().combatLoot_Crystal_Blue = GlobatData.gv().adventure_Crystal_Blue;
		
		// The path is relative to a Resources folder.
		Material mater = (Material)Resources.Load(materialPath);
		particleCrystal.renderer.material = mater;
		particleCrystal.Emit(addCrystal);
		
		resourceValueLabel.GetComponent<UISubLabel>().setTextContent("x"+addCrystal.ToString());
		
		audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop, false);
		
		resourceMessagePanel.SetActive(true);
	}
	
	/// <summary>
	/// Ends the reward sequence: the value shows now, music resumes after 1.5 s, and tap-to-exit is
	/// armed after 2 s.
	/// </summary>
	public void enableResourceValuePanel()
	{
		resourceValueLabel.SetActive(true);
		Invoke("resumeBGM", 1.5f);
		tapLayer.enableTapAfter(2.0f);
	}
	/// <summary>
	/// Same track that Start plays.
	/// </summary>
	void resumeBGM()
	{
		audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);
	}
	
	public void enableApplyGodNameLabel()
	{
		applyGodNameLabel.SetActive(true);
	}
}
