/*
 * Drives a Unity character screen that shows player stats, equipped skill runes, crystal
 * allocation and rune enhancement, reading from and writing back to the shared GlobatData store.
 * Start fills the stat labels and skill-button icons once, and the public methods are called by UI
 * buttons afterwards. selectedRune must be set before any of the crystal or enhance methods run,
 * because each of them reads it. The crystal percentage labels double as working state:
 * updateRuneCrystalPercentageDisplay and applyRuneCrystalChange parse their text back into
 * numbers. The BIT_08_RUNE_LIST_SUMMARY guide bit chooses whether the tweened rune list or
 * runeOverviewPanel is the active rune picker.
 */
using UnityEngine;

public class sceneCtl_characterSum :MonoBehaviour {
    /// <summary>
    /// Skill slot number (1-based, matching GlobatData.getPlayerSkill) being edited;
    /// displayRuneList skips this slot when marking runes in use, and the default 0 skips none.
    /// </summary>
    public uint selectedBtn = 0;
    /// <summary>
    /// Rune whose crystals, enhance cost and preview are shown; read by every crystal and level-up
    /// method and copied into GlobatData.selectedRuneID.
    /// </summary>
    public Rune.RuneGameList selectedRune;
    public GameObject[] skillButtons;
    public GameObject[] runeTypeButtons;
    /// <summary>
    /// Currently highlighted rune type button; null until pressTypeButton first runs.
    /// </summary>
    public GameObject currentTypeBtn = null;
    public UISubLabel label_title;
    public UISubLabel label_value_Lv;
    public UISubLabel label_value_Life;
    public UISubLabel label_value_HitRate;
    public UISubLabel label_value_Dodge;
    public UISubLabel label_value_Critical;
    public UISubLabel label_value_Block;
    public UISubLabel label_value_Exp;
    public UISubLabel label_value_Gold;
    public UISubLabel label_value_Shard;
    public UISubLabel label_value_Gem;
    public UISubLabel label_value_God;
    public UISprite sprite_expRate;
    public UILabel crystal_value_red;
    public UILabel crystal_value_green;
    public UILabel crystal_value_blue;
    public UILabel crystal_value_yellow;
    public UILabel crystal_value_white;
    public UILabel crystal_value_purple;

    public UILabel crystal_percentage_red;
    public UILabel crystal_percentage_green;
    public UILabel crystal_percentage_blue;
    public UILabel crystal_percentage_yellow;
    public UILabel crystal_percentage_white;
    public UILabel crystal_percentage_purple;

    public UILabel crystal_addValue_red;
    public UILabel crystal_addValue_green;
    public UILabel crystal_addValue_blue;
    public UILabel crystal_addValue_yellow;
    public UILabel crystal_addValue_white;
    public UILabel crystal_addValue_purple;

    public UISprite crystal_sprite_red;
    public UISprite crystal_sprite_green;
    public UISprite crystal_sprite_blue;
    public UISprite crystal_sprite_yellow;
    public UISprite crystal_sprite_white;
    public UISprite crystal_sprite_pruple;

    public playerSum_btnInfo btn_Info;
    public UISubLabel label_lvUpCost;
    public UILabel label_btn_hint;
    public UISubLabel label_lvCurrent;
    public UISubLabel label_abilityEffect;
    public UISubLabel label_enhanceShardNumber;
    public UISubLabel label_lvUpPreview_Lv;
    public UISubLabel label_lvUpPreview_Description;
    public UISubLabel label_lvUpPreview_Shard;
    /// <summary>
    /// Objects hidden each time setRuneCrystalPercentageDisplay refreshes for a newly selected
    /// rune.
    /// </summary>
    public GameObject[] temp_crystal_sprite;
    public playerSum_btnRuneLvUp runeLvUpBtn;
    public UIButton btn_levelUpYes;
    public TweenAlpha panelInfo;
    public TweenAlpha runeListPanel;
    public TweenAlpha panel_button;
    /// <summary>
    /// Only cleared here by clearPanelInfoFlag; returnFromEnhancePanel reads it to decide whether
    /// to reopen the info panel.
    /// </summary>
    [HideInInspector]public bool panelInfoIsDisplay = false;
    public GameObject mainScreenBtn;
    public TweenAlpha panelLevelUp;
    public GameObject panelGameGuide;

    public ParticleSystem particle_lvUpSpark;
    public ParticleSystem particle_lvUpCircle;
    public ParticleSystem[] particle_applyElement;
    public ParticleSystem particle_elementSpark;

    public runeSummaryController runeOverviewPanel;

    /// <summary>
    /// Under the combat-scene test flag, game data is initialised here, so it is in place before
    /// Start reads it.
    /// </summary>
    void Awake() {
        if (GlobatData.gv().TEST_FLAG_COMBAT_SCENE) {
            GlobatData.gameDataInit(false);
        }
    }
    void Start() {
        // The flag is cleared after queuing the dialog so the transfer message shows only once;
        // the key suffix comes from rndValue(1, 3), selecting one of the numbered message
        // variants.
        if (GlobatData.gv().isBeenTransfer) {
            StartCoroutine(GlobatData.displayMessageDialogDelay(Localization.Get("UI_DialogMsg_Transfer0" + GlobatData.rndValue(1, 3)), 1.0f));
            GlobatData.gv().isBeenTransfer = false;
        }
        // A GameObject named "UI Root" in the scene hides mainScreenBtn.
        GameObject ugui_camera = GameObject.Find("UI Root");
        if (ugui_camera != null) {
            mainScreenBtn.SetActive(false);
        }
        // The title label's own text is the template: "<title>" is replaced by the arena rank
        // title and "<name>" by the player title.
        string title = label_title.GetComponent<UILabel>().text;
        title = title.Replace("<title>", ArenaRank.getArenaPlayerTitle(GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK)));
        title = title.Replace("<name>", GlobatData.getPlayerTitle());
        label_title.setTextContent(title);
        label_value_Lv.setTextContent(GlobatData.playerLV().ToString() + "/" + GlobatData.MAX_PLAYER_LEVEL.ToString());
        label_value_Life.setTextContent(GlobatData.playerRealHP().ToString());

        // Rates are shown with one decimal place plus a percent sign, e.g. 12.345 becomes "12.3%".
        label_value_HitRate.setTextContent(GlobatData.playerHitRate().ToString("F1") + "%");
        label_value_Dodge.setTextContent(GlobatData.playerDodge().ToString("F1") + "%");
        label_value_Critical.setTextContent(GlobatData.playerCritical().ToString("F1") + "%");
        label_value_Block.setTextContent(GlobatData.playerBlocking().ToString("F1") + "%");

        label_value_Gold.setTextContent("x" + GlobatData.getGold().ToString());
        label_value_Shard.setTextContent("x" + GlobatData.getShard().ToString());
        label_value_Gem.setTextContent("x" + GlobatData.getGem().ToString());
        // Six colours, one per entry of godCharNameArray and in the same order, so a god index
        // picks both its name key and its colour.
        godColorArray = new Color32[6] {
            new Color32(195,9,9,255),
            new Color32(40,195,9,255),
            new Color32(9,195,195,255),
            new Color32(255,255,12,255),
            new Color32(255,255,255,255),
            new Color32(173,0,255,255)
        };

        // -1 means no god; any other value is cast to int and used directly as an index into both
        // arrays, so it must lie in 0..5.
        if (GlobatData.getPlayerGod() == -1) {
            label_value_God.setTextContent(Localization.Get("GOD_NAME_NONE"));
        } else {
            label_value_God.setTextContent(Localization.Get(godCharNameArray[(int)GlobatData.getPlayerGod()]));
            label_value_God.GetComponent<UILabel>().color = godColorArray[(int)GlobatData.getPlayerGod()];
        }


        // Fill is current exp over the level's requirement, e.g. 150 of 600 gives 0.25; the
        // division is in float, so a requirement of 0 yields infinity or NaN instead of an
        // exception.
        int playerExp = (int)GlobatData.playerEXP();
        int maxExp = Player.getLevelUpExp((int)GlobatData.playerLV());
        label_value_Exp.setTextContent(playerExp.ToString()+"/"+maxExp.ToString());
        sprite_expRate.fillAmount = ((float)playerExp/(float)maxExp);
        // Icons for the skill slots are loaded after the stats are shown.
        setButton();

        if (GlobatData.gv().TEST_FLAG_TEST_GAME_GUIDE) {
            GlobatData.gv().gameGuide_RuneEquip = true;
        }

        // Any of these pending guide flags opens the guide panel; the test flag above forces the
        // rune-equip guide on.
        if (GlobatData.gv().gameGuide_RuneEnhance || GlobatData.gv().gameGuide_RuneEquip || GlobatData.gv().fGodGiftGuideBegin) {
            panelGameGuide.SetActive(true);
        }
        
    }

    /// <summary>
    /// Localization keys for god names, indexed by the value of GlobatData.getPlayerGod().
    /// </summary>
    public static string[] godCharNameArray=new string[] {
        "GOD_NAME_RED",
        "GOD_NAME_GREEN",
        "GOD_NAME_BLUE",
        "GOD_NAME_YELLOW",
        "GOD_NAME_WHITE",
        "GOD_NAME_PURPLE"
    };
    Color32[] godColorArray;

    /// <summary>
    /// Spends shards on one level of selectedRune; with too few shards it opens the purchase dialog
    /// on page 2 instead and changes nothing else.
    /// </summary>
    public void levelUpRune() {
        Rune rune = Rune.getPlayerRune(selectedRune);
        // Example: 500 shards and a cost of 120 passes, and addShard(-120) leaves 380; with 100
        // shards the else branch runs.
        if (GlobatData.getShard() >= rune.getEnhanceCost()) {
            GlobatData.addShard(((int)rune.getEnhanceCost())*-1);
            GlobatData.addRuneLv(selectedRune);
            // After the level is added, the info button, enhance panel, preview text and crystal
            // add-values are refreshed so they reflect the new level and shard count.
            btn_Info.updateDisplayInfo();
            panelLevelUp.PlayReverse();
            runeLvUpBtn.enableEnhancePanelBtn();
            setRuneLvUpInfoDisplay();
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_enhance);
            particle_lvUpSpark.Emit(20);
            particle_lvUpCircle.Emit(2);
            updateRuneCrystalPercentageDisplay();
            // The unlock message depends on the LV value held by the rune object fetched before
            // addRuneLv and on its isLV20Unlock flag.
            if ((rune.LV == 19) && rune.isLV20Unlock){
                GlobatData.displayCenterMessageDialog(Localization.Get("RuneSpecialAbility20UnlockMessage"));

            }
        } else {
            //display not enough shard message
            GlobatData.gv().iapFirstPage = 2;
            GlobatData.displayIAPAskMessageDialogTag(GlobatData.gv().iapFirstPage);
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_small_circle_button);
        }
    }
    /// <summary>
    /// Fills the enhance panel for selectedRune, and also refreshes both shard counters, so
    /// levelUpRune calls it after spending.
    /// </summary>
    public void setRuneLvUpInfoDisplay() {
        Rune rune = Rune.getPlayerRune(selectedRune);
        bool isLvMax = false;
        string showmsg = Localization.Get("RuneEnhance_LvUpCost");
        // Compose-group runes cap at level 5 and others at level 20; either cap takes the
        // max-level path below.
        if (Rune.runeIsComposeGroup(rune.ID) && (rune.LV >= 5)) {
            label_btn_hint.text = Localization.Get("BtnName_Rune_MaxLv");
            runeLvUpBtn.transform.GetComponent<UIButton>().isEnabled = true;
            isLvMax = true;
        } else if (rune.LV >= 20) {
            label_btn_hint.text = Localization.Get("BtnName_Rune_MaxLv");
            runeLvUpBtn.transform.GetComponent<UIButton>().isEnabled = true;
            isLvMax = true;
        } else {
            runeLvUpBtn.transform.GetComponent<UIButton>().isEnabled = true;
            label_btn_hint.text = Localization.Get("BtnName_Rune_LvUp");
        }

        // At max level the cost shows "--", the preview describes the current level and the
        // confirm button is hidden; otherwise cost, current and next level, and the level-up
        // description are shown.
        if (isLvMax) {
            showmsg = showmsg.Replace("{cost}", "--");
            label_lvUpCost.setTextContent(showmsg);
            showmsg = Localization.Get("RuneEnhance_PreviewMaxLv");
            showmsg = showmsg.Replace("{curlv}", rune.LV.ToString());
            label_lvUpPreview_Lv.setTextContent(showmsg);
            // "[000000]" ... "[-]" are colour tags in the label text that wrap the description in
            // black.
            showmsg = "[000000]"+Rune.runeDescription(rune.ID, (int)rune.LV, false)+"[-]";
            label_lvUpPreview_Description.setTextContent(showmsg);
            showmsg = "[000000]" + Localization.Get("BtnName_Rune_MaxLv") + "[-]";
            label_lvUpPreview_Shard.setTextContent(showmsg);
            btn_levelUpYes.gameObject.SetActive(false);
        } else {
            showmsg = showmsg.Replace("{cost}", rune.getEnhanceCost().ToString());
            label_lvUpCost.setTextContent(showmsg);
            showmsg = Localization.Get("RuneEnhance_PreviewLv");
            showmsg = showmsg.Replace("{curlv}", rune.LV.ToString());
            // Example: a level 7 rune previews "{curlv}" as 7 and "{newlv}" as 8.
            showmsg = showmsg.Replace("{newlv}", (rune.LV + 1).ToString());
            label_lvUpPreview_Lv.setTextContent(showmsg);
            showmsg = Rune.runeLvUpDescription(rune);
            label_lvUpPreview_Description.setTextContent(showmsg);
            showmsg = Localization.Get("RuneEnhance_PreviewCostConfirm");
            showmsg = showmsg.Replace("{shard}", rune.getEnhanceCost().ToString());
            label_lvUpPreview_Shard.setTextContent(showmsg);
            btn_levelUpYes.gameObject.SetActive(true);
            btn_levelUpYes.isEnabled = true;
        }

        showmsg = Localization.Get("RuneEnhance_Lv");
        showmsg = showmsg.Replace("{lv}", rune.LV.ToString());
        label_lvCurrent.setTextContent(showmsg);

        showmsg = Localization.Get("RuneEnhance_AbilityEffect");
        showmsg = showmsg.Replace("{effect}", Rune.getAbilityEffect(rune));
        label_abilityEffect.setTextContent(showmsg);



        label_enhanceShardNumber.setTextContent("x" + GlobatData.getShard().ToString());
        label_value_Shard.setTextContent("x" + GlobatData.getShard().ToString());

    }

    /// <summary>
    /// Shows the player's owned count of each of the six crystal types.
    /// </summary>
    public void setRuneCrystalDisplay() {
        crystal_value_red.text = GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_RED).ToString();
        crystal_value_green.text = GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_GREEN).ToString();
        crystal_value_blue.text = GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_BLUE).ToString();
        crystal_value_yellow.text = GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_YELLOW).ToString();
        crystal_value_white.text = GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_WHITE).ToString();
        crystal_value_purple.text = GlobatData.getCrystal(GlobatData.crystalType.CRYSTAL_PURPLE).ToString();
    }
    /// <summary>
    /// Toggles a flag kept in GlobatData, so the chosen mode carries over to later visits, then
    /// redraws and reapplies visibility.
    /// </summary>
    public void switchAbilityBtnDisplayPercent() {
        GlobatData.gv().abilityBtnDisplayPercent = !GlobatData.gv().abilityBtnDisplayPercent;
        updateRuneCrystalPercentageDisplay();
    }
    /// <summary>
    /// Exactly one of each colour's two labels is visible: the percentage when the flag is true,
    /// the "(+value)" label when false.
    /// </summary>
    void switchAbilityPercentAddDisplay() {
        crystal_percentage_red.gameObject.SetActive(GlobatData.gv().abilityBtnDisplayPercent);
        crystal_percentage_green.gameObject.SetActive(GlobatData.gv().abilityBtnDisplayPercent);
        crystal_percentage_blue.gameObject.SetActive(GlobatData.gv().abilityBtnDisplayPercent);
        crystal_percentage_yellow.gameObject.SetActive(GlobatData.gv().abilityBtnDisplayPercent);
        crystal_percentage_white.gameObject.SetActive(GlobatData.gv().abilityBtnDisplayPercent);
        crystal_percentage_purple.gameObject.SetActive(GlobatData.gv().abilityBtnDisplayPercent);
        crystal_addValue_red.gameObject.SetActive(!GlobatData.gv().abilityBtnDisplayPercent);
        crystal_addValue_green.gameObject.SetActive(!GlobatData.gv().abilityBtnDisplayPercent);
        crystal_addValue_blue.gameObject.SetActive(!GlobatData.gv().abilityBtnDisplayPercent);
        crystal_addValue_yellow.gameObject.SetActive(!GlobatData.gv().abilityBtnDisplayPercent);
        crystal_addValue_white.gameObject.SetActive(!GlobatData.gv().abilityBtnDisplayPercent);
        crystal_addValue_purple.gameObject.SetActive(!GlobatData.gv().abilityBtnDisplayPercent);
    }
    /// <summary>
    /// Recomputes the add-values from the percentages currently in the labels rather than the
    /// stored ones, so edits made on screen but not yet applied are reflected.
    /// </summary>
    public void updateRuneCrystalPercentageDisplay() {
        Rune.RuneGameList runeName = selectedRune;
        GlobatData.gv().selectedRuneID = selectedRune;
        string[] spl;
        int redPercentage, greenPercentage, bluePercentage, yellowPercentage, whitePercentage, purplePercentage;
        // Each label must read as an integer followed by '%'; "45%" splits to "45" and parses to
        // 45, and any other text makes int.Parse throw.
        spl = crystal_percentage_red.text.Split('%');
        redPercentage = int.Parse(spl[0]);
        spl = crystal_percentage_green.text.Split('%');
        greenPercentage = int.Parse(spl[0]);
        spl = crystal_percentage_blue.text.Split('%');
        bluePercentage = int.Parse(spl[0]);
        spl = crystal_percentage_yellow.text.Split('%');
        yellowPercentage = int.Parse(spl[0]);
        spl = crystal_percentage_white.text.Split('%');
        whitePercentage = int.Parse(spl[0]);
        spl = crystal_percentage_purple.text.Split('%');
        purplePercentage = int.Parse(spl[0]);

        // Rewriting the text leaves it in the normalized "N%" form, e.g. "045%" becomes "45%".
        crystal_percentage_red.text = redPercentage.ToString() + "%";
        crystal_percentage_green.text = greenPercentage.ToString() + "%";
        crystal_percentage_blue.text = bluePercentage.ToString() + "%";
        crystal_percentage_yellow.text = yellowPercentage.ToString() + "%";
        crystal_percentage_white.text = whitePercentage.ToString() + "%";
        crystal_percentage_purple.text = purplePercentage.ToString() + "%";
        // Each add-value is the rune's ability gain for that percentage, formatted with two
        // decimals inside "(+...)".
        crystal_addValue_red.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), redPercentage).ToString("F2")+")";
        crystal_addValue_green.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), greenPercentage).ToString("F2") + ")";
        crystal_addValue_blue.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), bluePercentage).ToString("F2") + ")";
        crystal_addValue_yellow.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), yellowPercentage).ToString("F2") + ")";
        crystal_addValue_white.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), whitePercentage).ToString("F2") + ")";
        crystal_addValue_purple.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), purplePercentage).ToString("F2") + ")";
        switchAbilityPercentAddDisplay();
    }
    /// <summary>
    /// Loads the stored crystal percentages for selectedRune into the labels, bars, tweens and rune
    /// button, then refreshes the enhance panel; call this when a new rune is selected.
    /// </summary>
    public void setRuneCrystalPercentageDisplay() {
        Rune.RuneGameList runeName = selectedRune;
        GlobatData.gv().selectedRuneID = selectedRune;
        // Sentinel written to GlobatData before the display is rebuilt; its meaning is defined by
        // the code that reads it.
        GlobatData.gv().oppTypeOfCurrentAddingCrystal = 999;
        int redPercentage = GlobatData.getRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_RED);
        int greenPercentage = GlobatData.getRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_GREEN);
        int bluePercentage = GlobatData.getRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_BLUE);
        int yellowPercentage = GlobatData.getRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_YELLOW);
        int whitePercentage = GlobatData.getRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_WHITE);
        int purplePercentage = GlobatData.getRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_PURPLE);
        crystal_percentage_red.text = redPercentage.ToString() + "%";
        crystal_percentage_green.text = greenPercentage.ToString() + "%";
        crystal_percentage_blue.text = bluePercentage.ToString() + "%";
        crystal_percentage_yellow.text = yellowPercentage.ToString() + "%";
        crystal_percentage_white.text = whitePercentage.ToString() + "%";
        crystal_percentage_purple.text = purplePercentage.ToString() + "%";
        crystal_addValue_red.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), redPercentage).ToString("F2") + ")";
        crystal_addValue_green.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), greenPercentage).ToString("F2") + ")";
        crystal_addValue_blue.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), bluePercentage).ToString("F2") + ")";
        crystal_addValue_yellow.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), yellowPercentage).ToString("F2") + ")";
        crystal_addValue_white.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), whitePercentage).ToString("F2") + ")";
        crystal_addValue_purple.text = "(+" + Rune.getAbilityEffectAddedValue(Rune.getPlayerRune(runeName), purplePercentage).ToString("F2") + ")";
        switchAbilityPercentAddDisplay();

        // Bars fill in proportion to the percentage, e.g. 45 gives fillAmount 0.45.
        crystal_sprite_red.fillAmount = ((float)redPercentage / 100.0f);
        crystal_sprite_green.fillAmount = ((float)greenPercentage / 100.0f);
        crystal_sprite_blue.fillAmount = ((float)bluePercentage / 100.0f);
        crystal_sprite_yellow.fillAmount = ((float)yellowPercentage / 100.0f);
        crystal_sprite_white.fillAmount = ((float)whitePercentage / 100.0f);
        crystal_sprite_pruple.fillAmount = ((float)purplePercentage / 100.0f);

        TweenAlpha[] holdPercentColor = new TweenAlpha[6] {
            crystal_percentage_red.transform.GetComponent<TweenAlpha>(),
            crystal_percentage_green.transform.GetComponent<TweenAlpha>(),
            crystal_percentage_blue.transform.GetComponent<TweenAlpha>(),
            crystal_percentage_yellow.transform.GetComponent<TweenAlpha>(),
            crystal_percentage_white.transform.GetComponent<TweenAlpha>(),
            crystal_percentage_purple.transform.GetComponent<TweenAlpha>()
        };
        // Forward then reset returns each label tween to its starting alpha, and disabling it
        // stops any running animation.
        foreach (TweenAlpha percentColor in holdPercentColor) {
            percentColor.PlayForward();
            percentColor.ResetToBeginning();
            percentColor.enabled = false;
        }
        foreach (GameObject temp in temp_crystal_sprite) {
            temp.SetActive(false);
        }

        // The rune button needs a child named "btnTexture"; FindChild returns null without it and
        // GetComponent would then throw.
        UITexture btn_texture = runeLvUpBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
        btn_texture.enabled = true;

        string spritePath;
        spritePath = GlobatData.getRuneImage(selectedRune);
        runeLvUpBtn.normalImage = (Texture2D)Resources.Load(spritePath, typeof(Texture2D));
        spritePath = GlobatData.getRunePressedImage(selectedRune);
        runeLvUpBtn.pressedImage = (Texture2D)Resources.Load(spritePath, typeof(Texture2D));
        btn_texture.mainTexture = runeLvUpBtn.normalImage;

        // The enhance panel is refreshed last so it reflects the rune just loaded.
        setRuneLvUpInfoDisplay();

    }

    /// <summary>
    /// Commits the on-screen crystal counts and percentages for selectedRune to GlobatData, after
    /// starting the apply particles and sound.
    /// </summary>
    public void applyRuneCrystalChange() {
        foreach (ParticleSystem applyElement in particle_applyElement) {
            applyElement.Emit(2);
        }
        audio_manager.playUISoundClip(audio_manager.SoundList.elementApply);
        // Invoke looks the method up by name, so renaming playEmelentSpark without updating this
        // string silently drops the delayed spark.
        Invoke("playEmelentSpark", 0.75f);
        Rune.RuneGameList runeName = selectedRune;
        // Counts are parsed as uint, so each value label must hold plain digits; a sign or other
        // text throws before any later set runs.
        GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, uint.Parse(crystal_value_red.text));
        GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_GREEN, uint.Parse(crystal_value_green.text));
        GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_BLUE, uint.Parse(crystal_value_blue.text));
        GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, uint.Parse(crystal_value_yellow.text));
        GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_WHITE, uint.Parse(crystal_value_white.text));
        GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, uint.Parse(crystal_value_purple.text));
        string[] spl;
        int redPercentage, greenPercentage, bluePercentage, yellowPercentage, whitePercentage, purplePercentage;
        spl = crystal_percentage_red.text.Split('%');
        redPercentage = int.Parse(spl[0]);
        spl = crystal_percentage_green.text.Split('%');
        greenPercentage = int.Parse(spl[0]);
        spl = crystal_percentage_blue.text.Split('%');
        bluePercentage = int.Parse(spl[0]);
        spl = crystal_percentage_yellow.text.Split('%');
        yellowPercentage = int.Parse(spl[0]);
        spl = crystal_percentage_white.text.Split('%');
        whitePercentage = int.Parse(spl[0]);
        spl = crystal_percentage_purple.text.Split('%');
        purplePercentage = int.Parse(spl[0]);
        // Percentages parsed from the labels are stored per rune and per crystal type, which
        // setRuneCrystalPercentageDisplay reads back.
        GlobatData.setRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_RED, redPercentage);
        GlobatData.setRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_GREEN, greenPercentage);
        GlobatData.setRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_BLUE, bluePercentage);
        GlobatData.setRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_YELLOW, yellowPercentage);
        GlobatData.setRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_WHITE, whitePercentage);
        GlobatData.setRuneCrystalPercentage(runeName, GlobatData.crystalType.CRYSTAL_PURPLE, purplePercentage);


    }

    void playEmelentSpark() {
        particle_elementSpark.Emit(20);
    }

    public void clearPanelInfoFlag() {
        panelInfoIsDisplay = false;
    }
    /// <summary>
    /// Returns to the info panel if it was showing; otherwise the guide bit decides between the
    /// tweened rune list and the overview panel.
    /// </summary>
    public void returnFromEnhancePanel() {
        if (panelInfoIsDisplay) {
            
            panelInfo.PlayForward();
        } else if (!GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY)) {
            runeListPanel.PlayForward();
        } else {
            runeOverviewPanel.displayPanel();
        }
    }
    public void returnFromInfoPanel() {
        // The bit is set by displayRuneOverview and cleared by displayRuneList, so it records
        // which picker the player used last.
        if (!GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY)) {
            runeListPanel.PlayForward();
            panel_button.PlayForward();
        } else {
            runeOverviewPanel.displayPanel();
        }
    }
    /// <summary>
    /// True slides the type buttons out with their tweens and hides the skill buttons; false
    /// reverses the tweens and shows them again.
    /// </summary>
    public void switchTypeButton(bool sw) {
        if (sw) {
            foreach (GameObject btn in runeTypeButtons) {
                TweenByPosition typeBtn;
                typeBtn = btn.GetComponent<TweenByPosition>();
                typeBtn.PlayForward();
            }
            foreach (GameObject btn in skillButtons) {
                btn.SetActive(false);
            }
        } else {
            foreach (GameObject btn in runeTypeButtons) {
                TweenByPosition typeBtn;
                typeBtn = btn.GetComponent<TweenByPosition>();
                typeBtn.PlayReverse();
            }
            foreach (GameObject btn in skillButtons) {
                btn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Shows every skill button when sw is true and hides every one when it is false.
    /// </summary>
    public void switchSkillButton(bool sw) {
        if (!sw) {
            foreach (GameObject btn in skillButtons) {
                btn.SetActive(false);
            }
        } else {
            foreach (GameObject btn in skillButtons) {
                btn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Pressing the already-selected button does nothing; otherwise the new one is selected before
    /// the old one is cleared, and the old one is skipped when none was set.
    /// </summary>
    public void pressTypeButton(GameObject btn) {
        if (btn == currentTypeBtn) {
            return;
        }
        playerSum_btnRuneType bsc;

        bsc = btn.GetComponent<playerSum_btnRuneType>();
        bsc.setSelected(true);

        if (currentTypeBtn != null) {
            bsc = currentTypeBtn.GetComponent<playerSum_btnRuneType>();
            bsc.setSelected(false);
        }


        currentTypeBtn = btn;
    }

    /// <summary>
    /// Button index i shows skill slot i + 1, since slots are numbered from 1, e.g. skillButtons[0]
    /// shows slot 1.
    /// </summary>
    public void setButton() {
        for (uint i = 0; i < skillButtons.Length; i++) {
            setButtonIcon(i, GlobatData.getPlayerSkill(i + 1));
        }
    }

    /// <summary>
    /// RUNE_GEM_NONE hides the icon; other runes load normal and pressed textures from Resources
    /// and show the normal one.
    /// </summary>
    void setButtonIcon(uint btnNum, Rune.RuneGameList skillNum) {
        GameObject btn;
        pressRuneBtn btnSC;
        UITexture btn_texture;
        string spritePath;

        btn = skillButtons[btnNum];
        btnSC = btn.GetComponent<pressRuneBtn>();
        btn_texture = btn.transform.FindChild("btnTexture").GetComponent<UITexture>();

        if (skillNum == Rune.RuneGameList.RUNE_GEM_NONE) {
            btn_texture.enabled = false;
        } else {
            btn_texture.enabled = true;
            spritePath = GlobatData.getRuneImage(skillNum);
            btnSC.normalImage = (Texture2D)Resources.Load(spritePath, typeof(Texture2D));
            spritePath = GlobatData.getRunePressedImage(skillNum);
            btnSC.pressedImage = (Texture2D)Resources.Load(spritePath, typeof(Texture2D));
            btn_texture.mainTexture = btnSC.normalImage;
        }
    }

    public void pressGuideBtn() {
        GlobatData.displayAbilityGuide();
    }

    /// <summary>
    /// Stores this controller in GlobatData so the unlimited-skill UI can call back here, and marks
    /// that it was opened from the summary screen rather than the rune selection.
    /// </summary>
    public void pressUnlimitedSkillBtn() {
        GlobatData.gv().fDisplayUSkillFromRuneSelect = false;
        GlobatData.gv().charScreenCtl = this;
        GlobatData.displayUnlimitedSkillUI();
    }

    //According Summary sceen
    public void pressUnlimitedSkillBtnInRuneSelect() {
        GlobatData.gv().fDisplayUSkillFromRuneSelect = true;
        GlobatData.gv().charScreenCtl = this;
        GlobatData.displayUnlimitedSkillUI();
    }

    /// <summary>
    /// Closes whichever picker the guide bit says is active.
    /// </summary>
    public void closeRuneSelectViaUnlimitedSkillEnhance(){
        if (!GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY)) {
            runeListPanel.PlayReverse();
        } else {
            runeOverviewPanel.closePanel();
        }

    }

    /// <summary>
    /// Setting the bit first makes later return and close methods pick the overview panel.
    /// </summary>
    public void displayRuneOverview() {
        GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY);
        runeOverviewPanel.displayPanel();
        runeListPanel.PlayReverse();
    }

    /// <summary>
    /// Clears the bit, swaps the overview for the tweened list, and rebuilds the in-use set from
    /// scratch before showing the list.
    /// </summary>
    public void displayRuneList() {
        GlobatData.ClrGameGuide08Bit(GlobatData.GameGuideList.BIT_08_RUNE_LIST_SUMMARY);

        runeOverviewPanel.closePanel();
        runeListPanel.PlayForward();
        panel_button.PlayForward();
        scrollView.clearInUsedRune();

        // Walks slots 1 to 6, skipping the slot being edited and empty slots; e.g. with
        // selectedBtn 2, runes in slots 1 and 3..6 are marked in use, so the rune in slot 2 stays
        // selectable.
        for (uint i = 1; i <= 6; i++) {
            Rune.RuneGameList skillRune = GlobatData.getPlayerSkill(i);
            if (i == selectedBtn) {
                continue;
            } else if (skillRune != Rune.RuneGameList.RUNE_GEM_NONE) {
                scrollView.addInUsedRune(skillRune);
            }
        }

        // The list is unlocked and given no preselected rune before the type buttons slide out.
        scrollView.setListViewLock(false);
        scrollView.setDisplayData(Rune.RuneGameList.RUNE_GEM_NONE);
        switchTypeButton(true);
    }

    /// <summary>
    /// Rune list view whose in-use set, lock and data displayRuneList resets each time it opens.
    /// </summary>
    public ListView scrollView;
}
