/*
 * Drives the combat scene's skill-description popup and the swap between skill buttons and QTE
 * symbol buttons. displaySkillDescription fills one shared popup from a god gift, a skill or a
 * buffer, pauses combat and fades the popup in, and hideSkillDescription undoes those three steps.
 * The QTE sequence lives in symbolString as a string of digits, each drawn onto one of the symbols
 * sprites as "qteSymbolN", with unused sprites hidden. switchSkillQteBtn flips the tweens of both
 * button sets together and uses the sem_SkillQteBtn flag so that overlapping switches wait and run
 * one after another.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour
{
    /// <summary>
    /// The god gift is checked first, then the skill, then the buffer, so a set godGiftID wins even
    /// when skill or buffer is also passed.
    /// </summary>
    public void displaySkillDescription(Skill skill, Buffer buffer, bool isPlayerSkill,
        GodGift.GodGiftList godGiftID, GlobatData.crystalType cColor)
    {
        // Once combat has finished, nothing is filled, paused or shown.
        if (combatFinish) return;

        // Children are looked up by name on every call, so renaming a child in the popup prefab
        // makes these lookups return null and the method throw.
        TweenAlpha l_TweenAlpha = skillDescriptionLayer.GetComponent<TweenAlpha>();
        UITexture runeIcon = skillDescriptionLayer.transform.FindChild("Texture_Runeicon").GetComponent<UITexture>();
        UILabel runeName = skillDescriptionLayer.transform.FindChild("Label_RuneName").GetComponent<UILabel>();
        UILabel runeDescription = skillDescriptionLayer.transform.FindChild("Label_Description").GetComponent<UILabel>();
        UILabel runeType = skillDescriptionLayer.transform.FindChild("Label_Type").GetComponent<UILabel>();
        Transform costLayer = skillDescriptionLayer.transform.FindChild("Sprite_Cost");
        UILabel runeCost = costLayer.FindChild("Label_Cost").GetComponent<UILabel>();
        Transform cooldownLayer = skillDescriptionLayer.transform.FindChild("Sprite_Cooldown");
        UILabel runeCooldown = cooldownLayer.FindChild("Label_Cooldown").GetComponent<UILabel>();
        UISprite buttonClose = skillDescriptionLayer.transform.FindChild("Sprite_Close").GetComponent<UISprite>();

        Transform abilityList = skillDescriptionLayer.transform.FindChild("Container_Ability");

        UISprite godGiftIcon = skillDescriptionLayer.transform.FindChild("Sprite_GodGiftIcon").GetComponent<UISprite>();
        UILabel godName = skillDescriptionLayer.transform.FindChild("Label_GodName").GetComponent<UILabel>();

        GameObject newUnlockLabel = skillDescriptionLayer.transform.FindChild("Label_NewUnlock").gameObject;

        // init
        runeIcon.enabled = true;
        // The same popup serves all three sources, so it is reset to the skill/buffer look here
        // and the god gift branch switches these elements back.
        godGiftIcon.enabled = false;
        godName.enabled = false;
        newUnlockLabel.SetActive(false);
        // display skill detail
        if (godGiftID != GodGift.GodGiftList.GOD_GIFT_NONE)
        {
            // The new-unlock label is only shown for the player's own god gift.
            if (isPlayerSkill) newUnlockLabel.SetActive(true);

            godName.enabled = true;
            // The localized message's "<slotname>" placeholder is replaced with the god name for
            // cColor, both wrapped in NGUI colour markup ([RRGGBB]...[-]); cColor is cast to an
            // index into godNameArray, so it must lie within that array.
            string strddd = @"[000000]" + Localization.Get("GOD_GIFT_MSG01") + @"[-]";
            string colorName = @"[A00000]" + Localization.Get(CustomDragDropItem.godNameArray[(int)cColor]) + @"[-]";
            strddd = strddd.Replace("<slotname>", colorName);
            godName.text = strddd;

            runeIcon.enabled = false;
            godGiftIcon.enabled = true;
            godGiftIcon.spriteName = GodGift.getGodGiftSpriteNameByID(godGiftID);
            Rune ggRune = GodGift.getGodGiftRune(godGiftID, cColor);
            runeName.text = Localization.Get(godGiftID.ToString() + "_NAME");

            // A locked gift colour shows a generic localized message and an empty type line
            // instead of the rune details.
            if (GlobatData.getGodGiftColorUnlock(godGiftID, cColor))
            {
                // God gift runes are always described at level 1.
                runeDescription.text = Rune.runeDescription((Rune.RuneGameList)ggRune.ID, 1);
                runeType.text = Rune.runeClassName((Rune.RuneGameList)ggRune.ID) + " - " + Rune.runeTypeName(ggRune);
            }
            else
            {
                runeDescription.text = Localization.Get("GOD_GIFT_MSG02");
                runeType.text = string.Empty;
            }
            
            // God gifts have no cost, cooldown or ability breakdown, so those sections are hidden.
            costLayer.gameObject.SetActive(false);
            cooldownLayer.gameObject.SetActive(false);
            abilityList.gameObject.SetActive(false);
        }
        else if (skill != null)
        {
            // Name, cost and cooldown come from the enhanced rune for skill.r1 at level r1Lv; the
            // icon is loaded from Resources by the collection image path.
            Rune skillRune = Rune.getEnhancedRune((Rune.RuneGameList)skill.r1, skill.r1Lv);
            string imagePath = GlobatData.getRuneCollectImage(skill.r1);
            runeIcon.mainTexture = Resources.Load(imagePath, typeof(Texture2D)) as Texture2D;
            
            runeName.text = skillRune.name;
            runeDescription.text = Rune.runeDescription((Rune.RuneGameList)skill.r1, skill.r1Lv);
            runeType.text = Rune.runeClassName((Rune.RuneGameList)skill.r1) + " - " + Rune.runeTypeName(skillRune);
            costLayer.gameObject.SetActive(true);
            cooldownLayer.gameObject.SetActive(true);
            runeCost.text = skillRune.cost.ToString();
            // Cooldown is shown with one decimal, e.g. 2.5 shows "2.5" and 3 shows "3.0".
            runeCooldown.text = skillRune.coolDown.ToString("F1");

            abilityList.gameObject.SetActive(true);

            // All six ability percentages are shown, and every sub label is hidden here so that at
            // most one is switched back on below.
            rune_ability_Red.setTextContent(skill.ability_red.ToString() + @"%");
            rune_ability_Green.setTextContent(skill.ability_green.ToString() + @"%");
            rune_ability_Purple.setTextContent(skill.ability_purple.ToString() + @"%");
            rune_ability_White.setTextContent(skill.ability_white.ToString() + @"%");
            rune_ability_Yellow.setTextContent(skill.ability_yellow.ToString() + @"%");
            rune_ability_Blue.setTextContent(skill.ability_blue.ToString() + @"%");
            rune_ability_Red.transform.FindChild("Label_sub").gameObject.SetActive(false);
            rune_ability_Green.transform.FindChild("Label_sub").gameObject.SetActive(false);
            rune_ability_Purple.transform.FindChild("Label_sub").gameObject.SetActive(false);
            rune_ability_White.transform.FindChild("Label_sub").gameObject.SetActive(false);
            rune_ability_Yellow.transform.FindChild("Label_sub").gameObject.SetActive(false);
            rune_ability_Blue.transform.FindChild("Label_sub").gameObject.SetActive(false);

            // For an enemy skill the roles swap, so "user" is always the caster and "target" the
            // one it acts on.
            Player user = player;
            Player target = enemy;
            if (!isPlayerSkill)
            {
                user = enemy;
                target = player;
            }

            // stampAmount picks one colour's ability. Support runes use the caster's own crystal
            // colour; attack and debuff runes use the colour keyed to the target's crystal. If
            // that colour's element flag is set, it is scaled by the matching stone's probability,
            // e.g. ability 40 with probability 50 gives 40 * 50 / 100 = 20. Runes in neither group
            // keep 0.
            float stampAmount = 0f;
            if (Rune.runeIsBufferGroup((Rune.RuneGameList)skill.r1) || Rune.runeIsHealGroup((Rune.RuneGameList)skill.r1) ||
                skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_RUN ||
                skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_LIFESOURCE ||
                skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_EYE_OF_ALERT)
            {
                // Support case: the ability of the caster's own colour is used, and its sub label
                // is shown only when the result is nonzero.
                if (user.crystalType == GlobatData.crystalType.CRYSTAL_RED)
                {
                    stampAmount = skill.ability_red;
                    if (GlobatData.gv().bElementEffectAdd_Red) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_SKY_RED).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Red.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (user.crystalType == GlobatData.crystalType.CRYSTAL_GREEN)
                {
                    stampAmount = skill.ability_green;
                    if (GlobatData.gv().bElementEffectAdd_Green) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_LIGHT_GREEN).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Green.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (user.crystalType == GlobatData.crystalType.CRYSTAL_PURPLE)
                {
                    stampAmount = skill.ability_purple;
                    if (GlobatData.gv().bElementEffectAdd_Purple) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_DARK_PURPLE).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Purple.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (user.crystalType == GlobatData.crystalType.CRYSTAL_WHITE)
                {
                    stampAmount = skill.ability_white;
                    if (GlobatData.gv().bElementEffectAdd_White) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_DARK_WHITE).probability / 100f;
                    if (stampAmount != 0f) rune_ability_White.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (user.crystalType == GlobatData.crystalType.CRYSTAL_YELLOW)
                {
                    stampAmount = skill.ability_yellow;
                    if (GlobatData.gv().bElementEffectAdd_Yellow) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_BLESS_YELLOW).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Yellow.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (user.crystalType == GlobatData.crystalType.CRYSTAL_BLUE)
                {
                    stampAmount = skill.ability_blue;
                    if (GlobatData.gv().bElementEffectAdd_Blue) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_BLESS_BLUE).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Blue.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
            }
            else if (Rune.runeIsAttackGroup((Rune.RuneGameList)skill.r1, true) || Rune.runeIsDeBufferGroup((Rune.RuneGameList)skill.r1) || skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST)
            {
                // Attack case mapping by target crystal: blue uses red, yellow uses green, white
                // uses purple, purple uses white, green uses yellow, red uses blue.
                if (target.crystalType == GlobatData.crystalType.CRYSTAL_BLUE)
                {
                    stampAmount = skill.ability_red;
                    if (GlobatData.gv().bElementEffectAdd_Red) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_SKY_RED).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Red.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (target.crystalType == GlobatData.crystalType.CRYSTAL_YELLOW)
                {
                    stampAmount = skill.ability_green;
                    if (GlobatData.gv().bElementEffectAdd_Green) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_LIGHT_GREEN).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Green.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (target.crystalType == GlobatData.crystalType.CRYSTAL_WHITE)
                {
                    stampAmount = skill.ability_purple;
                    if (GlobatData.gv().bElementEffectAdd_Purple) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_DARK_PURPLE).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Purple.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (target.crystalType == GlobatData.crystalType.CRYSTAL_PURPLE)
                {
                    stampAmount = skill.ability_white;
                    if (GlobatData.gv().bElementEffectAdd_White) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_DARK_WHITE).probability / 100f;
                    if (stampAmount != 0f) rune_ability_White.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (target.crystalType == GlobatData.crystalType.CRYSTAL_GREEN)
                {
                    stampAmount = skill.ability_yellow;
                    if (GlobatData.gv().bElementEffectAdd_Yellow) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_BLESS_YELLOW).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Yellow.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
                else if (target.crystalType == GlobatData.crystalType.CRYSTAL_RED)
                {
                    stampAmount = skill.ability_blue;
                    if (GlobatData.gv().bElementEffectAdd_Blue) stampAmount *= Rune.getBaseRune(Rune.RuneGameList.RUNEG_STONE_BLESS_BLUE).probability / 100f;
                    if (stampAmount != 0f) rune_ability_Blue.transform.FindChild("Label_sub").gameObject.SetActive(true);
                }
            }

            // Only the player's skills show the ability effect; the description is rebuilt with
            // stampAmount truncated to int, e.g. 20.6 becomes 20.
            if (isPlayerSkill)
            {
                // Crystal blast is set to 0 here after its sub label may already have been enabled
                // above, so that label can still be visible.
                if (skill.r1 == Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST) stampAmount = 0;

                abilityList.gameObject.SetActive(true);
                rune_ability_Effect.setTextContent(Rune.getAbilityEffectValue(skillRune, stampAmount));
                runeDescription.text = Rune.runeDescription_Ability((Rune.RuneGameList)skill.r1, skill.r1Lv, false, (int)stampAmount);
            }
            else
            {
                // Enemy skills hide the ability list and keep the plain description set earlier.
                abilityList.gameObject.SetActive(false);
            }
        }
        else if (buffer != null)
        {
            // Buffers show their stored name and description; cost, cooldown and abilities are
            // hidden.
            Rune bufferRune = Rune.getEnhancedRune(buffer.ID, buffer.LV);
            string imagePath = GlobatData.getRuneCollectImage(buffer.ID);
            runeIcon.mainTexture = Resources.Load(imagePath, typeof(Texture2D)) as Texture2D;

            runeName.text = buffer.name;
            runeDescription.text = buffer.Description;
            // Pain freeze replaces the stored description with one generated from its level and
            // isStillBuffer.
            if (buffer.ID == Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PAINFREEZE)
            {
                runeDescription.text = Rune.runeDescription((Rune.RuneGameList)buffer.ID, buffer.LV, buffer.isStillBuffer);
            }
            runeType.text = Rune.runeClassName((Rune.RuneGameList)buffer.ID) + " - " + Rune.runeTypeName(bufferRune);

            costLayer.gameObject.SetActive(false);
            cooldownLayer.gameObject.SetActive(false);
            abilityList.gameObject.SetActive(false);
        }
        else
        {
            // Even with nothing to show, execution continues below, so combat still pauses and the
            // popup still fades in.
            Debug.LogError("displaySkillDescription with null skill/buffer.");
        }

        // Combat stays paused until hideSkillDescription is called.
        pauseByDisplaySkillDescription(true);
        buttonClose.transform.gameObject.SetActive(true);
        l_TweenAlpha.PlayForward();
    }

    /// <summary>
    /// Reverses displaySkillDescription: unpauses, hides the close button and plays the fade
    /// backwards.
    /// </summary>
    public void hideSkillDescription()
    {
        TweenAlpha l_TweenAlpha = skillDescriptionLayer.GetComponent<TweenAlpha>();
        UISprite buttonClose = skillDescriptionLayer.transform.FindChild("Sprite_Close").GetComponent<UISprite>();

        pauseByDisplaySkillDescription(false);
        buttonClose.transform.gameObject.SetActive(false);
        l_TweenAlpha.PlayReverse();
    }

    /// <summary>
    /// Flips the stored option and applies the new value to the labels at once.
    /// </summary>
    public void switchSkillNameDisplay()
    {
        bool sw = GlobatData.GetOptionOnOff();
        sw = !sw;
        GlobatData.SetOptionOnOff(sw);
        switchSkillNameLabel(sw);
    }

    /// <summary>
    /// Skill name labels and the "on" info button follow sw, and the "off" info button shows the
    /// opposite.
    /// </summary>
    private void switchSkillNameLabel(bool sw)
    {
        foreach (var item in skillNameLabel)
        {
            item.SetActive(sw);
        }
        infoBtn_on.SetActive(sw);
        infoBtn_off.SetActive(!sw);
    }

    /// <summary>
    /// Leaves combo mode and returns to skill input: buttons swap back, QTE input is disabled,
    /// skills are enabled and the critical icon is hidden.
    /// </summary>
    public void returnBtnClick()
    {
        setDuringCombo(false);
        displaySkillBtn();
        disableQteButton();
        enableSkillButton();
        criticalIcon.transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the return button and slides the symbol panel back before the button swap.
    /// </summary>
    public void displaySkillBtn()
    {
        returnBtn.SetActive(false);

        symbolPanel.PlayReverse();

        if (gamblerStrikePanel != null)
        {
            // The gambler strike panel is destroyed and cleared; enableQTESprite is then called by
            // name after 0.75 s, so renaming that method breaks it without a compile error.
            UnityEngine.GameObject.Destroy(gamblerStrikePanel);
            gamblerStrikePanel = null;

            Invoke("enableQTESprite", 0.75f);
        }

        // The swap direction comes from Toggle, so displaySkillBtn and displayQTEBtn must
        // alternate or the buttons end up on the wrong side.
        StartCoroutine(switchSkillQteBtn());
    }

    public void displayQTEBtn()
    {
        StartCoroutine(switchSkillQteBtn());
    }

    /// <summary>
    /// Gives the QTE buttons a random permutation of 1..6; qteButtons must not hold more than six
    /// entries or the index runs past the array. initQteUI then refreshes the buttons.
    /// </summary>
    private void shuffleQTEButtonIcon()
    {
        int[] activeSymbolNumber = { 1, 2, 3, 4, 5, 6 };
        GlobatData.reshuffle(activeSymbolNumber);
        for (int j = 0; j < qteButtons.Length; j++)
        {
            qteButtons[j].GetComponent<pressQTEBtn>().btnNum = activeSymbolNumber[j];
        }
        sigilSetBtn.initQteUI();
    }

    /// <summary>
    /// Same as the shuffle but keeps the buttons in order 1..6.
    /// </summary>
    private void resetQTEButtonIcon()
    {
        int[] activeSymbolNumber = { 1, 2, 3, 4, 5, 6 };
        for (int j = 0; j < qteButtons.Length; j++)
        {
            qteButtons[j].GetComponent<pressQTEBtn>().btnNum = activeSymbolNumber[j];
        }
        sigilSetBtn.initQteUI();
    }

    public void checkNeedToShowReturnBtn()
    {
    }

    //switch
    IEnumerator switchSkillQteBtn()
    {
        // The flag is checked and set with no yield between, which works because coroutines all
        // run on Unity's main thread; a second switch polls every 0.1 s until the first releases
        // it.
        while (sem_SkillQteBtn == true)
        {
            Debug.Log("sem_SkillQteBtn == true");
            yield return new WaitForSeconds(0.1f);
        }
        sem_SkillQteBtn = true;

        // Toggle reverses each tween's direction, so skill buttons and QTE buttons slide in
        // opposite phases at the same time.
        skillBG_R.Toggle();
        skillBG_L.Toggle();

        foreach (GameObject runeBtnTween in skillButtons)
        {
            TweenByPosition move = runeBtnTween.GetComponent<TweenByPosition>();
            move.Toggle();
        }

        foreach (GameObject qteBtnTween in qteButtons)
        {
            TweenByPosition move = qteBtnTween.GetComponent<TweenByPosition>();
            move.Toggle();
        }

        // The flag is held for 0.25 s, so a queued switch starts no sooner than that after this
        // one.
        yield return new WaitForSeconds(0.25f);

        sem_SkillQteBtn = false;
    }

    public void displayQteSymbols(string symbolStr)
    {
        // Enters QTE input: the return button shows, QTE buttons are enabled and skill buttons
        // disabled before the sequence is drawn.
        returnBtn.SetActive(true);

        enableQteButton();
        disableSkillButton();

        symbolString = symbolStr;

        int i = 0;
        foreach (var item in symbols)
        {
            UISprite symbol = item.GetComponent<UISprite>();

            // Each character must be a digit or Int32.Parse throws; e.g. "352" draws qteSymbol3,
            // qteSymbol5, qteSymbol2 and hides the remaining sprites. Digits beyond the number of
            // sprites are kept in symbolString but not drawn.
            if (i < symbolString.Length)
            {
                item.SetActive(true);
                item.transform.localScale = new Vector3(1f, 1f, 0f);

                int j = Int32.Parse(symbolString.Substring(i, 1));
                // With no placeholders, string.Format just returns the concatenated name.
                string spriteName = string.Format(@"qteSymbol" + j);
                symbol.spriteName = spriteName;

                i++;
            }
            else
            {
                item.SetActive(false);
            }
        }

        // Only the first symbol's scale tween is restarted.
        TweenScale tnsc = symbols[0].GetComponent<TweenScale>();
        tnsc.ResetToBeginning();
        tnsc.PlayForward();

        // The symbol panel slides in for every skill except memory seeker, and always when there
        // is no current skill.
        if (currentPlayerSkill != null)
        {
            if (currentPlayerSkill.r1 != Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER)
            {
                symbolPanel.PlayForward();
            }
        }
        else
        {
            symbolPanel.PlayForward();
        }
    }

    /// <summary>
    /// Runs addQteSymbols after addDelay seconds; if the combo has ended by then, the add does
    /// nothing.
    /// </summary>
    IEnumerator addQTESymbolAfterAttack(float addDelay, int addNumber, bool randomCurrent)
    {
        yield return new WaitForSeconds(addDelay);
        addQteSymbols(addNumber, randomCurrent);
    }

    public void addQteSymbols(int addNumber, bool randomCurrentSymbol)
    {
        // Symbols are only added while a combo is running.
        if (duringCombo == false) return;

        string currentQteString = symbolString;
        // When randomCurrentSymbol is true the whole sequence is rerolled at its current length,
        // e.g. "3521" becomes four new digits from GlobatData.rndValue(1, 6); an empty sequence
        // still becomes one digit. When false, this first digit is discarded.
        string newQteString = GlobatData.rndValue(1, 6).ToString();
        if (randomCurrentSymbol == true)
        {
            for (int j = 1; j < currentQteString.Length; j++)
            {
                newQteString = newQteString + GlobatData.rndValue(1, 6).ToString();
            }

            currentQteString = newQteString;
        }

        // This appends addNumber symbols. For example, addNumber 3 appends 3 symbols, and
        // addNumber 0 appends none.
        for (int j = 0; j < addNumber; j++)
        {
            // New digits are appended after the existing or rerolled ones.
            currentQteString = currentQteString + GlobatData.rndValue(1, 6).ToString();
        }

        // Only the sprites are redrawn here; the panel and the first-symbol scale tween are not
        // replayed.
        symbolString = currentQteString;

        int i = 0;
        // This drawing loop matches the one in displayQteSymbols, so a change to how digits map to
        // sprites must be made in both.
        foreach (var item in symbols)
        {
            UISprite symbol = item.GetComponent<UISprite>();

            if (i < symbolString.Length)
            {
                item.SetActive(true);
                item.transform.localScale = new Vector3(1f, 1f, 0f);

                int j = Int32.Parse(symbolString.Substring(i, 1));
                string spriteName = string.Format(@"qteSymbol" + j);
                symbol.spriteName = spriteName;

                i++;
            }
            else
            {
                item.SetActive(false);
            }
        }
    }
}
