/*
 * Drives the gold ability upgrade screen, with one page per GlobatData.goldAbilityType.
 * updateDisplay is a coroutine that redraws a type's page: name, icon, page indicator, current and
 * next effect text, cost, level bars and tinted side fires. The arrow buttons cycle the type and
 * restart that coroutine, stopping the previous one through displayRoutine. The level-up button
 * spends gold, or gems for GA_OLDGOD, raises the stored level by one and redraws with levelUpBar
 * set, locking the arrows for two seconds. Effect values grow linearly with level, and costs come
 * from fixed per-level tables.
 */
using System.Diagnostics;
using UnityEngine;
using System.Collections;

public class sceneCtl_goldAbility : MonoBehaviour
{
	/// <summary>
	/// Level cap: at this level updateDisplay hides the level-up controls and shows the max text
	/// instead of a next effect; abilityLV_bar_array is indexed up to one below this.
	/// </summary>
	private const int MAX_ABILITY_LV = 10;
	
	public UISubLabel label_abilityName;
	public UISprite sprite_abilityIcon;
	public UISubLabel label_abilityCurrentDescription;
	public UILabel label_abilityNextDescription;
	public UISubLabel label_levelupCost;
	public UIButton btn_left;
	public UIButton btn_right;
	public GameObject[] abilityLV_bar_array;
	public GameObject[] page_indicator_array;
	public GameObject symbol_level_up_normal;
	public GameObject symbol_level_up_oldgod;
	public TweenAlpha labelSwitchEffect;
	public GameObject btn_levelUp;
	public ParticleSystem fireRight;
	public ParticleSystem fireLeft;
	public ParticleSystem[] lightingEffect;
	public TweenAlpha panel_arrowSprite;
	public TweenAlpha panel_arrowBtn;
	
	/// <summary>
	/// Type whose page is shown; its integer value indexes page_indicator_array and godColorArray.
	/// </summary>
	private GlobatData.goldAbilityType currentDisplayType;
	/// <summary>
	/// False only while Start's first updateDisplay runs, which therefore skips every wait and
	/// draws synchronously.
	/// </summary>
	private bool initDisplay = false;
	/// <summary>
	/// Set by pressLevelUpBtn just before a redraw so updateDisplay keeps the existing bars and
	/// leaves the fires hidden; updateDisplay clears it after use.
	/// </summary>
	private bool levelUpBar = false;
	private Color32[] godColorArray;
	/// <summary>
	/// Handle of the latest button-started updateDisplay, so an arrow press can stop a redraw that
	/// is still waiting.
	/// </summary>
	private Coroutine displayRoutine;
	
	
	private void Awake()
	{
		// With the test flag set, game data is initialised in Awake, before Start reads ability
		// levels.
		if (GlobatData.gv().TEST_FLAG_COMBAT_SCENE)
		{
			GlobatData.gameDataInit(false);
		}
	}

	private void Start()
	{
		// Fire tint per type, indexed by the type's integer value; seven entries, one per case
		// handled in getAbilityValueByLV.
		godColorArray = new Color32[7];
		godColorArray[0] = new Color32(0xff, 0x45, 0x45, 0xff);
		godColorArray[1] = new Color32(0x64, 0xff, 0x45, 0xff);
		godColorArray[2] = new Color32(0x45, 0xff, 0xff, 0xff);
		godColorArray[3] = new Color32(0xff, 0xff, 0x45, 0xff);
		godColorArray[4] = new Color32(0xa4, 0xa4, 0xa4, 0xff);
		godColorArray[5] = new Color32(0xC0, 0x3C, 0xff, 0xff);
		godColorArray[6] = new Color32(0xff, 0xff, 0xff, 0xff);

		currentDisplayType = GlobatData.goldAbilityType.GA_RED;
		// With initDisplay still false this call runs to its end at once, so the first page gets
		// no switch fade and no bar delay; setting initDisplay afterwards turns both on for later
		// redraws.
		StartCoroutine(updateDisplay(currentDisplayType));
		
		initDisplay = true;
	}

	private IEnumerator updateDisplay(GlobatData.goldAbilityType type)
	{
		// One-based index used in localization keys and to pick the tint; for example, a type with
		// value 2 gives indexValue 3, keys ending in "_03" and godColorArray[2].
		int indexValue = (int)type + 1;
		int currentLV = GlobatData.getGoldAbility(type);
		
		// Fires start hidden on every redraw; only a plain page switch shows them again below,
		// while after a level up enableArrowBtn restores them.
		fireLeft.gameObject.SetActive(false);
		fireRight.gameObject.SetActive(false);
		
		//名稱
		label_abilityName.setTextContent(Localization.Get("Gold_Ability_" + indexValue.ToString("D2")));
		
		//圖示
		sprite_abilityIcon.spriteName = getGodSymbol(type);
		if (type == GlobatData.goldAbilityType.GA_OLDGOD)
		{	sprite_abilityIcon.transform.GetComponent<UIWidget>().SetDimensions(80, 80);	}
		else
		{	sprite_abilityIcon.transform.GetComponent<UIWidget>().SetDimensions(80, 60);	}
		
		//切換提示
		foreach (GameObject indicator in page_indicator_array)
		{	indicator.SetActive(false);		}
		page_indicator_array[(int)type].SetActive(true);
		
		//升級用
		if (!levelUpBar)
		{
			// Plain page switch: clear every bar so the loop at the end shows only this type's
			// level.
			foreach (GameObject bar in abilityLV_bar_array)
			{	bar.SetActive(false);		}
			fireLeft.gameObject.SetActive(true);
			fireRight.gameObject.SetActive(true);
		}
		
		//如果已升至極限，則取消升級按鈕
		if (currentLV == MAX_ABILITY_LV)
		{
			symbol_level_up_normal.SetActive(false);
			symbol_level_up_oldgod.SetActive(false);
			label_levelupCost.gameObject.SetActive(false);
			btn_levelUp.SetActive(false);
		}
		
		//切換顯示
		if (initDisplay)
		{
			// Restart the label switch fade and wait a quarter second before the new text and tint
			// are set.
			labelSwitchEffect.ResetToBeginning();
			labelSwitchEffect.PlayForward();
			
			yield return new WaitForSeconds(0.25f);
		}
		fireLeft.startColor = godColorArray[indexValue - 1];
		fireLeft.Play();
		fireRight.startColor = godColorArray[indexValue - 1];
		fireRight.Play();

		//目前效果
		string displayString = 	Localization.Get("Gold_Ability_D_" + indexValue.ToString("D2"));
		float currentValue = getCurrentAbilityValue(type);
		// Replaces the <value> token in the localized text with the computed effect; for example,
		// GA_GREEN at level 4 shows 12.
		displayString = displayString.Replace("<value>", currentValue.ToString());
		label_abilityCurrentDescription.setTextContent(displayString);
		
		//下個效果
		if (currentLV < MAX_ABILITY_LV)
		{
			displayString = Localization.Get("Gold_Ability_ND_" + indexValue.ToString("D2"));
			// The next-level preview uses the same linear formula at currentLV + 1.
			currentValue = getAbilityValueByLV(type, currentLV + 1);
			displayString = displayString.Replace("<value>", currentValue.ToString());
			label_abilityNextDescription.text = displayString;
		}
		else
		{
			label_abilityNextDescription.text = Localization.Get("Gold_Ability_D_MAX");
		}
		
		//升級
		if (currentLV != MAX_ABILITY_LV)
		{
			if (type == GlobatData.goldAbilityType.GA_OLDGOD)
			{
				symbol_level_up_normal.SetActive(false);
				symbol_level_up_oldgod.SetActive(true);
			}
			else
			{
				symbol_level_up_normal.SetActive(true);
				symbol_level_up_oldgod.SetActive(false);
			}
			label_levelupCost.gameObject.SetActive(true);
			btn_levelUp.SetActive(true);
		}
		// The cost text is filled even at the cap, where its label is hidden; gold comes from
		// getLevelUpCost, or gems from getLevelUpDiamon for GA_OLDGOD, both keyed by the current
		// level, so level 3 shows 30000 gold or 10 gems.
		displayString = Localization.Get("UI_DevoteCost");
		int cost = getLevelUpCost(currentLV);
		if (type == GlobatData.goldAbilityType.GA_OLDGOD)
		{	cost = getLevelUpDiamon(currentLV);		}
		displayString = displayString.Replace("<cost>", cost.ToString());
		label_levelupCost.setTextContent(displayString);
		
		// Cleared here so the next redraw from an arrow press resets the bars and fires again.
		levelUpBar = false;
		
		//進度條
		for (int i = 0; i < currentLV; i++)
		{
			if (initDisplay)
			{	yield return new WaitForSeconds(0.05f);		}
			abilityLV_bar_array[i].SetActive(true);
		}
	}

	public void pressLeftBtn()
	{
		// Steps back one enum value and wraps from 0 to GA_OLDGOD; pressRightBtn mirrors this,
		// wrapping GA_OLDGOD to GA_RED.
		if (currentDisplayType == 0)
		{	currentDisplayType = GlobatData.goldAbilityType.GA_OLDGOD;	}
		else
		{	currentDisplayType--;	}
		// Stop any redraw still waiting before starting a new one, so two coroutines do not write
		// the same widgets.
		if (displayRoutine != null) StopCoroutine(displayRoutine);
		displayRoutine = StartCoroutine(updateDisplay(currentDisplayType));
	}
	
	public void pressRightBtn()
	{
		if (currentDisplayType == GlobatData.goldAbilityType.GA_OLDGOD)
		{	currentDisplayType = GlobatData.goldAbilityType.GA_RED;	}
		else
		{	currentDisplayType++;	}
		if (displayRoutine != null) StopCoroutine(displayRoutine);
		displayRoutine = StartCoroutine(updateDisplay(currentDisplayType));
	}
	
	public void pressLevelUpBtn()
	{
		// The cost is keyed by the level before the upgrade, the same cost the page displays.
		int curLV = GlobatData.getGoldAbility(currentDisplayType);
		int cost = getLevelUpCost(curLV);

		// GA_OLDGOD is paid in gems and every other type in gold; when short,
		// displayIAPAskMessageDialog gets 0 for gems or 1 for gold and the method returns before
		// anything is spent.
		if (currentDisplayType == GlobatData.goldAbilityType.GA_OLDGOD)
		{
			cost = getLevelUpDiamon(curLV);
			if (cost > GlobatData.getGem())
			{
				GlobatData.displayIAPAskMessageDialog(0);
				return;
			}
			// Costs are deducted by adding their negative.
			GlobatData.addGem(cost * -1);
		}
		else
		{
			if (cost > GlobatData.getGold())
			{
				GlobatData.displayIAPAskMessageDialog(1);
				return;
			}
			GlobatData.addGold(cost * -1);
		}

		GlobatData.addGoldAbility(currentDisplayType, 1);
		
		// Redraw with levelUpBar set, so existing bars stay lit and the fires stay hidden until
		// enableArrowBtn.
		levelUpBar = true;
		displayRoutine = StartCoroutine(updateDisplay(currentDisplayType));
		
		// The arrows are locked and the arrow sprite panel replaces the arrow buttons; Invoke
		// calls enableArrowBtn by name two seconds later to undo all of this.
		btn_left.isEnabled = false;
		btn_right.isEnabled = false;
		fireRight.gameObject.SetActive(false);
		fireLeft.gameObject.SetActive(false);
		panel_arrowBtn.gameObject.SetActive(false);
		panel_arrowSprite.gameObject.SetActive(true);
		Invoke("enableArrowBtn", 2.0f);
		
		audio_manager.playUISoundClip(audio_manager.SoundList.goldAbilityLvUp);
		foreach (ParticleSystem bolt in lightingEffect)
		{	bolt.Play();	}
	}
	
	/// <summary>
	/// Reverses the lock set in pressLevelUpBtn; this method's name must match the Invoke string.
	/// </summary>
	public void enableArrowBtn()
	{
		UnityEngine.Debug.Log("enableArrowBtn");
		btn_left.isEnabled = true;
		btn_right.isEnabled = true;
		panel_arrowBtn.gameObject.SetActive(true);
		panel_arrowSprite.gameObject.SetActive(false);
		fireRight.gameObject.SetActive(true);
		fireLeft.gameObject.SetActive(true);
	}
	
	public void disableFireParticle()
	{
		fireRight.gameObject.SetActive(false);
		fireLeft.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Maps a level to its effect value as level times a per-type step; a type not listed gives 0.
	/// </summary>
	private static float getAbilityValueByLV(GlobatData.goldAbilityType type, int LV)
	{
		switch (type)
		{
			case GlobatData.goldAbilityType.GA_RED:		return getAbilityValueByLV_Red(LV);
			case GlobatData.goldAbilityType.GA_GREEN:	return getAbilityValueByLV_Green(LV);
			case GlobatData.goldAbilityType.GA_PURPLE:	return getAbilityValueByLV_Purple(LV);
			case GlobatData.goldAbilityType.GA_WHITE:	return getAbilityValueByLV_White(LV);
			case GlobatData.goldAbilityType.GA_YELLOW:	return getAbilityValueByLV_Yellow(LV);
			case GlobatData.goldAbilityType.GA_BLUE:	return getAbilityValueByLV_Blue(LV);
			case GlobatData.goldAbilityType.GA_OLDGOD:	return getAbilityValueByLV_OldGod(LV);
		}
		return 0;
	}
	/// <summary>
	/// Per-level steps: GA_RED 0.3, GA_GREEN and GA_YELLOW 3, GA_PURPLE and GA_BLUE 5, GA_WHITE
	/// 0.15, GA_OLDGOD 10; level 0 always yields 0.
	/// </summary>
	private static float getAbilityValueByLV_Red(int LV)
	{	float value = 0.3f;		return LV * value;	}
	private static float getAbilityValueByLV_Green(int LV)
	{	float value = 3.0f;		return LV * value;	}
	private static float getAbilityValueByLV_Purple(int LV)
	{	float value = 5.0f;		return LV * value;	}
	private static float getAbilityValueByLV_White(int LV)
	{	float value = 0.15f;	return LV * value;	}
	private static float getAbilityValueByLV_Yellow(int LV)
	{	float value = 3.0f;		return LV * value;	}
	private static float getAbilityValueByLV_Blue(int LV)
	{	float value = 5.0f;		return LV * value;	}
	private static float getAbilityValueByLV_OldGod(int LV)
	{	float value = 10.0f;	return LV * value;	}

	/// <summary>
	/// Effect value at the level currently stored for the type.
	/// </summary>
	public static float getCurrentAbilityValue(GlobatData.goldAbilityType type)
	{
		int currentLV = GlobatData.getGoldAbility(type);
		return getAbilityValueByLV(type, currentLV);
	}

	/// <summary>
	/// Sprite name of the type's icon; any type not listed falls back to the GA_OLDGOD sprite.
	/// </summary>
	private string getGodSymbol(GlobatData.goldAbilityType type)
	{
		switch (type)
		{
			case GlobatData.goldAbilityType.GA_RED:		return "古斯印記";
			case GlobatData.goldAbilityType.GA_GREEN:	return "努特印記";
			case GlobatData.goldAbilityType.GA_PURPLE:	return "莫絲印記";
			case GlobatData.goldAbilityType.GA_WHITE:	return "路克印記";
			case GlobatData.goldAbilityType.GA_YELLOW:	return "亞丁印記";
			case GlobatData.goldAbilityType.GA_BLUE:	return "卡其那印記";
			case GlobatData.goldAbilityType.GA_OLDGOD:	return "經驗印記";
		}
		return "經驗印記";
	}
	
	/// <summary>
	/// Gold price of going from level lv to lv + 1; any level outside 0 to 9, such as the cap,
	/// gives 9999999.
	/// </summary>
	private int getLevelUpCost(int lv)
	{
		switch (lv)
		{
			case 0: return 1000;
			case 1: return 5000;
			case 2: return 15000;
			case 3: return 30000;
			case 4: return 50000;
			case 5: return 100000;
			case 6: return 200000;
			case 7: return 500000;
			case 8: return 1000000;
			case 9: return 2000000;
		}
		return 9999999;
	}
	
	/// <summary>
	/// Gem price of a GA_OLDGOD upgrade from level lv; outside 0 to 9 it gives 999.
	/// </summary>
	private int getLevelUpDiamon(int lv)
	{
		switch (lv)
		{
			case 0: return 1;
			case 1: return 3;
			case 2: return 5;
			case 3: return 10;
			case 4: return 20;
			case 5: return 30;
			case 6: return 40;
			case 7: return 60;
			case 8: return 80;
			case 9: return 100;
		}
		return 999;
	}

}
