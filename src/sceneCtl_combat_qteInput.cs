/*
 * Handles the player's answers to the quick-time symbol sequence and the enemy's next skill choice
 * in combat. Each QTE press is checked against the first digit of symbolString. A correct press
 * fires per-press rune effects and advances the queue, and an empty queue casts currentPlayerSkill
 * and starts its cooldown. A wrong press locks the QTE buttons for one second, or with the hammer
 * skill completes the sequence at once. The remaining methods toggle the QTE and skill buttons,
 * tick enemy skill cooldowns, let the monster AI pick and price its next skill, and start that
 * skill's countdown.
 */
using System;
using UnityEngine;

public partial class sceneCtl_combat : MonoBehaviour
{
	/// <summary>
	/// btnNum is the 1-based QTE button index, and 0 forces completion by clearing every remaining
	/// symbol. symbolString must be non-empty here, because the expected digit is parsed from its
	/// first character.
	/// </summary>
	public void descreaseQteSymbols(int btnNum)
	{
		if (combatFinish)
		{
			return;
		}
		// Presses are ignored outside a combo, except in mine combat.
		if (!duringCombo && !GlobatData.gv().isMineCombat)
		{
			return;
		}
		// Cleared on every press, and set again further down only when the sequence completes with
		// the critical icon showing or with the bloody-destroy buffer.
		criticalHit = false;
		if (sflg_Assimilation_player)
		{
			return;
		}
		// Expected button, for example 3 when symbolString is "3152".
		int num = int.Parse(symbolString.Substring(0, 1));
		if (btnNum != 0)
		{
			// The magic bomb goes off whether or not the press matches: the player takes the bomb
			// buffer's power as damage and the bomb is removed from the button.
			if (qteButtons[btnNum - 1] == MagicBombBtn)
			{
				Buffer buffer = Buffer.setBufferParameter(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB, 1, false, null, GlobatData.crystalType.CRYSTAL_RED);
				damageTarget(false, player, (uint)buffer.power, null, buffer);
				removeMagicBombIconFromQTEBtn();
				MagicBombBtn = null;
			}
			// A webbed button swallows the press: the symbol does not advance and no wrong-press
			// penalty follows.
			if (qteButtons[btnNum - 1].GetComponent<pressQTEBtn>().TAG_WEB_EFFECT)
			{
				return;
			}
			// Rune absorb heals the enemy by probability percent of its max HP when the pressed
			// button matches the effect's sigil. For example, maxHp 1000 and probability 20 heal
			// 200.
			if (gEfectObj_runeAbsorb != null && Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_ABSORB) && btnNum == gEfectObj_runeAbsorb.GetComponent<runeEffect_runeAbsorb>().sigilType)
			{
				Buffer buffer2 = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_ABSORB);
				spotBufIcon(buffer2, enemy);
				healTarget(enemy, (uint)((float)enemy.maxHp * ((float)buffer2.probability / 100f)), buffer2);
			}
			// Soul trade costs the player probability percent of current HP and grants random
			// gold. For example, a roll of 7 adds 7 gold but emits 3 particles, because count / 2
			// uses integer division.
			if (gEfectObj_runeAbsorb != null && Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SOUL_TRADE) && btnNum == gEfectObj_runeAbsorb.GetComponent<runeEffect_runeAbsorb>().sigilType)
			{
				Buffer buffer3 = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SOUL_TRADE);
				spotBufIcon(buffer3, enemy);
				damageTarget(false, player, (uint)((float)player.hp * ((float)buffer3.probability / 100f)), null, buffer3);
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_devil_laughing);
				addBloodEffect();
				ShakeSmall();
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
				int count = GlobatData.rndValue(2, 10);
				particleGold.Emit(count / 2);
				GlobatData.addGold(count);
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
			}
		}
		// Checked for every press that reaches here, correct or not.
		if (effect_AlchemyVortex != null && btnNum == alchemyVortexBtnNum)
		{
			runeEffect_AlchemyVortex_press();
		}
		if (num == btnNum || btnNum == 0)
		{
			if (btnNum != 0)
			{
				checkPressQTEDamage(btnNum);
				checkPressQTEHeal(btnNum);
				checkTotemColor(btnNum);
				checkHealTotemColor(btnNum);
				if (gCursedHeart != null && Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNES_BUFFER_CURSED_HEART))
				{
					gCursedHeart.checkCursetHeartColor(num);
				}
				if (currentPlayerSkill != null)
				{
					// Every correct press charges sigils, unless the skill being typed is sigil
					// charge itself.
					if (currentPlayerSkill.r1 != Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_CHARGE)
					{
						gSigilChargeNumber++;
					}
					if (currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER)
					{
						hammerTotalAttackBonusDamage += hammerAttackBonusDamage;
					}
				}
				// ConfusionArray holds one flag per button, so repeated presses of the same button
				// count once. With power 3, pressing 1, 1, 2, 5 reaches a sum of 3 on the last
				// press, which resets the flags and dazes the enemy.
				if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CONFUSION))
				{
					Buffer buffer4 = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CONFUSION);
					ConfusionArray[btnNum - 1] = 1;
					int num2 = 0;
					int[] confusionArray = ConfusionArray;
					foreach (int num3 in confusionArray)
					{
						num2 += num3;
					}
					if (num2 >= buffer4.power)
					{
						for (int k = 0; k < 6; k++)
						{
							ConfusionArray[k] = 0;
						}
						spotBufIcon(buffer4, enemy);
						addBufferToTarget(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 1, true);
					}
				}
				if (gMineObject != null)
				{
					int num4 = gMineObject.GetComponent<combatScreen_crystalMine>().hitCrystal();
					if (num4 > 0)
					{
						if (GlobatData.gv().checkMineIsShard())
						{
							particleShard.Emit(num4);
							additionShard += num4;
						}
						else
						{
							additionCrystal += num4;
							particleCrystal.Emit(num4);
						}
					}
				}
				audio_manager.playUISoundClip(gQteSnd);
				// true marks a correct press, and the wrong-press branch below passes false.
				if (!GlobatData.gv().isMineCombat)
				{
					check_QTE_Buffer(player, enemy, currentPlayerSkill, true);
				}
				// Drops the matched digit, then recycles the symbol objects instead of creating
				// new ones. Walking from the end backwards lets each object copy its predecessor's
				// position before that position is overwritten, and the old head moves to
				// lastSymbolPos and is appended, so the list keeps its length.
				symbolString = symbolString.Substring(1, symbolString.Length - 1);
				GameObject gameObject = symbols[0];
				for (int num5 = symbols.Count - 1; num5 > 0; num5--)
				{
					symbols[num5].transform.localPosition = new Vector3(symbols[num5 - 1].transform.localPosition.x, symbols[num5 - 1].transform.localPosition.y, symbols[num5 - 1].transform.localPosition.z);
				}
				symbols.RemoveAt(0);
				gameObject.transform.localPosition = new Vector3(lastSymbolPos.x, lastSymbolPos.y, lastSymbolPos.z);
				gameObject.GetComponent<TweenScale>().ResetToBeginning();
				gameObject.transform.localScale = new Vector3(1f, 1f, 0f);
				symbols.Add(gameObject);
				displayQteSymbols(symbolString);
			}
			else
			{
				// Forced completion empties the whole queue in one step.
				symbolString = string.Empty;
				displayQteSymbols(symbolString);
			}
			// Sequence finished: the skill is cast and its cooldown set.
			if (symbolString.Length < 1)
			{
				bool flag2 = false;
				// Unlimited-skill match ends the combo and starts the cooldown, then returns
				// early. This skips memory seeker, skill application and every cooldown modifier
				// below except rune seal.
				if (checkQTEMatchUnlimitedSkillRune())
				{
					setDuringCombo(false);
					displaySkillBtn();
					disableQteButton();
					enableSkillButton();
					currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;
					currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;
					UITexture component = currentSkillBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
					pressSkillBtn component2 = currentSkillBtn.GetComponent<pressSkillBtn>();
					component.color = Color.gray;
					if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_SEAL))
					{
						currentPlayerSkill.coolDownCurrent = 0f;
					}
					// Builds the cooldown overlay by packing the rune's cooldown image into a new
					// 256x256 texture and giving the overlay sprite's atlas a new material that
					// uses it.
					UISprite component3 = currentSkillBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
					string runeCoolDownImage = GlobatData.getRuneCoolDownImage(currentPlayerSkill.r1);
					Texture2D texture2D = (Texture2D)Resources.Load(runeCoolDownImage, typeof(Texture2D));
					Texture2D[] textures = new Texture2D[1] { texture2D };
					Texture2D texture2D2 = new Texture2D(256, 256);
					texture2D2.PackTextures(textures, 1, 256);
					Material spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"))
					{
						mainTexture = texture2D2
					};
					component3.atlas.spriteMaterial = spriteMaterial;
					component2.coolDownCount();
					return;
				}
				// Memory seeker casts the previously stored skill in its own place, and flag2
				// swaps itself back afterwards so the cooldown lands on memory seeker. Any other
				// skill is stored as the one to replay next time.
				if (currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER && memorySeekerSkill != null)
				{
					memorySeekerSelfSkill = currentPlayerSkill;
					currentPlayerSkill = memorySeekerSkill;
					flag2 = true;
					addParticle("EffectP_MemorySeeker");
					audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_memory);
				}
				else
				{
					memorySeekerSkill = currentPlayerSkill;
				}
				if (GlobatData.gv().isGuideCombat)
				{
					pauseFlag_pauseBtn = false;
					guideScript.qteComplete();
				}
				setDuringCombo(false);
				displaySkillBtn();
				// Rune id taken after any memory-seeker swap, so it is the skill actually cast.
				Rune.RuneGameList r = currentPlayerSkill.r1;
				bool flag3 = sendApplySkillMessage(currentPlayerSkill);
				skiAdjustPower = check_SKI_power_Buffer(player, enemy, currentPlayerSkill);
				LastSkillIDForSpellPiercing = r;
				if (criticalIcon.transform.gameObject.activeSelf)
				{
					playCriticalEffect();
					audio_manager.playUISoundClip(audio_manager.SoundList.combat_btn_critical);
					criticalHit = true;
					currentCriticalCount = 0f;
					criticalIcon.transform.gameObject.SetActive(false);
				}
				else if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_BUFFER_OTH_BLOODY_DESTROY))
				{
					criticalHit = true;
				}
				disableQteButton();
				enableSkillButton();
				if (!display_EFT_Attack_Damage(currentPlayerSkill, enemy, true, false))
				{
					displaySkillAdjustMessage(skiAdjustPower, 0, 0);
				}
				check_Element_Power(currentPlayerSkill);
				// Local effects run unless all three hold: PvP combat, a rune id of at most 1000,
				// and a successfully sent apply message.
				if (!PvPCombat || (int)r > 1000 || !flag3)
				{
					// Rune mirror reflects attack skills: the same skill is also applied with the
					// enemy as caster and the player as target.
					if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_RUNE_MIRROR) && Rune.runeIsAttackGroup(currentPlayerSkill.r1))
					{
						StartCoroutine(applySkillEffect(currentPlayerSkill, enemy, player));
					}
					if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNEG_EYE_MAGIC_YELLOW) && !GlobatData.gv().isLuckyChestFight && !GlobatData.gv().isArenaFight && !GlobatData.gv().isSummonCombat)
					{
						// Gold is rolled between a tenth and a half of the enemy's gold. For
						// example, enemy gold 60 gives a range of 6 to 30, and any roll below 10
						// is replaced by a roll from 50 to 100.
						int num6 = GlobatData.rndValue((int)enemy.gold / 10, (int)enemy.gold / 2);
						if (num6 < 10)
						{
							num6 = GlobatData.rndValue(50, 100);
						}
						emitGoldParticle(num6);
						additionGold += num6;
						audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
					}
					if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNEG_EYE_MAGIC_PURPLE) && Rune.runeIsBufferGroup(currentPlayerSkill.r1) && !GlobatData.gv().isLuckyChestFight && !GlobatData.gv().isArenaFight && !GlobatData.gv().isSummonCombat)
					{
						int num7 = GlobatData.rndValue(1, 5);
						particleShard.Emit(num7);
						additionShard += num7;
						audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
					}
					if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNEG_EYE_YINYANG_PURPLE) && Rune.runeIsDeBufferGroup(currentPlayerSkill.r1) && !GlobatData.gv().isLuckyChestFight && !GlobatData.gv().isArenaFight && !GlobatData.gv().isSummonCombat)
					{
						StartCoroutine(applyCrystalEffectAfterAttack(currentPlayerSkill.r1));
					}
					// Only one of these outcomes happens. Nightfall blocks buffer skills,
					// otherwise any totem stops the cast, and otherwise the random cast check
					// decides.
					if (Rune.runeIsBufferGroup(currentPlayerSkill.r1) && Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNES_BUFFER_NIGHTFALL))
					{
						spotBufIcon(Buffer.getBuffer(enemy, Rune.RuneGameList.RUNES_BUFFER_NIGHTFALL), enemy);
						audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
						displayNormalMessage(Localization.Get("Combat_MessageCastFail"));
					}
					else if (totemAry.Count > 0)
					{
						totemAry[0].stopRuneCast();
						displayNormalMessage(Localization.Get("Combat_MessageCastFail"));
					}
					else if (checkPlayerSkillCastSucessfully())
					{
						checkCrystalShieldBreak(currentPlayerSkill);
						StartCoroutine(applySkillEffect(currentPlayerSkill, player, enemy));
					}
					if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_TRUE_SEEING))
					{
						removeTrueSeeingSkill(currentPlayerSkill);
					}
				}
				if (flag2)
				{
					currentPlayerSkill = memorySeekerSelfSkill;
				}
				// Cooldown is total plus snatch weapon power for attack skills. The overrides to 0
				// come next, and the halvings last, so they stack multiplicatively and keep a zero
				// at zero. For example, total 6 with snatch power 2 gives 8, blind fight makes it
				// 4, and vicious book on a debuff skill makes it 2.
				currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;
				Buffer buffer5 = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_AAP_SNATCH_WEAPON);
				if (buffer5 != null && Rune.runeIsAttackGroup(currentPlayerSkill.r1, true))
				{
					displayNormalMessage(Localization.Get("Combat_MessageSnatchWeaponActive"));
					currentPlayerSkill.coolDownTotalTemp += buffer5.power;
				}
				currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;
				// Heal potion at level 20 or higher skips its cooldown when the dice100 roll does
				// not exceed the rune's probability.
				if (currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_POTION && currentPlayerSkill.r1Lv >= 20 && (float)GlobatData.dice100() <= (float)Rune.getPlayerRune(currentPlayerSkill.r1).probability)
				{
					string text = Localization.Get("Combat_MessageHealPotionNoCD");
					text = fillRuneNameInString(text, currentPlayerSkill.r1);
					displayFloatingMessage(text);
					currentPlayerSkill.coolDownCurrent = 0f;
				}
				if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_RUNE_SEAL))
				{
					currentPlayerSkill.coolDownCurrent = 0f;
				}
				if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNEG_GOD_BLUE_GREEN) || Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNEG_GOD_BLUE_PURPLE) || Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNEG_GOD_BLUE_WHITE) || Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNEG_GOD_BLUE_YELLOW))
				{
					currentPlayerSkill.coolDownCurrent = 0f;
				}
				if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_BUFFER_BLIND_FIGHT))
				{
					currentPlayerSkill.coolDownCurrent *= 0.5f;
				}
				if (Rune.runeIsDeBufferGroup(currentPlayerSkill.r1) && Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_BUFFER_VICIOUS_BOOK))
				{
					currentPlayerSkill.coolDownCurrent *= 0.5f;
				}
				if (Rune.runeIsHealGroup(currentPlayerSkill.r1) || Rune.runeIsRecoveryGroup(currentPlayerSkill.r1))
				{
					if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_BUFFER_BREEDING))
					{
						currentPlayerSkill.coolDownCurrent *= 0.5f;
					}
				}
				UITexture component4 = currentSkillBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
				pressSkillBtn component5 = currentSkillBtn.GetComponent<pressSkillBtn>();
				component4.color = Color.gray;
				UISprite component6 = currentSkillBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
				string runeCoolDownImage2 = GlobatData.getRuneCoolDownImage(currentPlayerSkill.r1);
				Texture2D texture2D3 = (Texture2D)Resources.Load(runeCoolDownImage2, typeof(Texture2D));
				Texture2D[] textures2 = new Texture2D[1] { texture2D3 };
				Texture2D texture2D4 = new Texture2D(256, 256);
				texture2D4.PackTextures(textures2, 1, 256);
				Material spriteMaterial2 = new Material(Shader.Find("Unlit/Transparent Colored"))
				{
					mainTexture = texture2D4
				};
				component6.atlas.spriteMaterial = spriteMaterial2;
				component5.coolDownCount();
			}
		}
		else
		{
			// Hammer treats a wrong press as completion: the buttons are disabled and the
			// recursive call with 0 casts the skill.
			if (currentPlayerSkill != null && currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER)
			{
				disableQteButton();
				descreaseQteSymbols(0);
				return;
			}
			// Wrong press resets the unlimited-skill progress, stops its HP particles and locks
			// the QTE buttons. enableQteButton is invoked by name after one second to clear
			// qteDisable.
			gUSCurrentIndex = 0;
			gUnlimitedSkillHPEffect.emissionRate = 0f;
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			if (!GlobatData.gv().isMineCombat)
			{
				check_QTE_Buffer(player, enemy, currentPlayerSkill, false);
			}
			qteDisable = true;
			disableQteButton();
			displayNormalMessage(Localization.Get("Combat_MessageWrongSymbol"));
			Invoke("enableQteButton", 1f);
		}
		// Runs after every press that was not returned early, wrong ones included, so the button
		// icons and symbol positions change after each attempt.
		if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_DOUBT_WORD))
		{
			shuffleQTEButtonIcon();
		}
		if (fMadnessEyeActive)
		{
			changeQTESymbolPosition();
		}
	}

	/// <summary>
	/// Rune destruction on the player fails the cast when the dice100 roll is below its
	/// probability, and it is checked first. Otherwise malice on the enemy fails any non-buffer
	/// skill when the roll is below 90.
	/// </summary>
	private bool checkPlayerSkillCastSucessfully()
	{
		Buffer buffer = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_RUNE_DESTRUCTION);
		Buffer buffer2 = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_MALICE);
		if (buffer != null && GlobatData.dice100() < buffer.probability)
		{
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			displayNormalMessage(Localization.Get("Combat_MessageCastFail"));
			return false;
		}
		if (buffer2 != null && !Rune.runeIsBufferGroup(currentPlayerSkill.r1) && GlobatData.dice100() < 90)
		{
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			addParticle("EffectP_Malice");
			displayNormalMessage(Localization.Get("Combat_MessageCastFail"));
			return false;
		}
		return true;
	}

	/// <summary>
	/// Both isEnabled and the component enabled flags are cleared, so the button neither accepts
	/// clicks nor runs its press script.
	/// </summary>
	public void disableQteButton()
	{
		GameObject[] array = qteButtons;
		foreach (GameObject gameObject in array)
		{
			UISprite component = gameObject.transform.GetComponent<UISprite>();
			UIButton component2 = gameObject.transform.GetComponent<UIButton>();
			pressQTEBtn component3 = gameObject.transform.GetComponent<pressQTEBtn>();
			component2.isEnabled = false;
			component2.enabled = false;
			component3.enabled = false;
			component.color = Color.gray;
		}
	}

	/// <summary>
	/// Reverses disableQteButton and clears qteDisable; it is also called by name through Invoke.
	/// </summary>
	private void enableQteButton()
	{
		qteDisable = false;
		GameObject[] array = qteButtons;
		foreach (GameObject gameObject in array)
		{
			UISprite component = gameObject.transform.GetComponent<UISprite>();
			UIButton component2 = gameObject.transform.GetComponent<UIButton>();
			pressQTEBtn component3 = gameObject.transform.GetComponent<pressQTEBtn>();
			component2.isEnabled = true;
			component2.enabled = true;
			component3.enabled = true;
			component.color = Color.white;
		}
	}

	/// <summary>
	/// Only greys the texture and clears isEnabled; the UIButton component itself stays enabled.
	/// </summary>
	public void disableSkillButton()
	{
		GameObject[] array = skillButtons;
		foreach (GameObject gameObject in array)
		{
			UIButton component = gameObject.transform.GetComponent<UIButton>();
			UITexture component2 = gameObject.transform.FindChild("btnTexture").GetComponent<UITexture>();
			component2.color = Color.gray;
			component.isEnabled = false;
		}
	}

	public void enableSkillButton()
	{
		GameObject[] array = skillButtons;
		foreach (GameObject gameObject in array)
		{
			UIButton component = gameObject.transform.GetComponent<UIButton>();
			UITexture component2 = gameObject.transform.FindChild("btnTexture").GetComponent<UITexture>();
			component2.color = Color.white;
			component.isEnabled = true;
		}
	}

	/// <summary>
	/// Ticks all six enemy skill slots; empty slots are skipped.
	/// </summary>
	private void skillCooldown()
	{
		skillCooldownCheck(enemy.skill01, null);
		skillCooldownCheck(enemy.skill02, null);
		skillCooldownCheck(enemy.skill03, null);
		skillCooldownCheck(enemy.skill04, null);
		skillCooldownCheck(enemy.skill05, null);
		skillCooldownCheck(enemy.skill06, null);
	}

	/// <summary>
	/// Each call removes 0.5, and any value at or below zero becomes -1, which marks the skill as
	/// ready for monsterAction. For example, 1.2 goes to 0.7, 0.2, then -0.3 and is set to -1.
	/// </summary>
	private void skillCooldownCheck(Skill skill, GameObject btn)
	{
		if (skill != null)
		{
			if (skill.coolDownCurrent > 0f)
			{
				skill.coolDownCurrent -= 0.5f;
			}
			if (skill.coolDownCurrent == 0f || skill.coolDownCurrent < 0f && skill.coolDownCurrent != -1f)
			{
				skill.coolDownCurrent = -1f;
			}
		}
	}

	/// <summary>
	/// At level 20 or higher, the short sword adds dodge equal to its rune probability while a
	/// combo runs and subtracts it when the combo ends. Confusion flags are reset on both
	/// transitions.
	/// </summary>
	public void setDuringCombo(bool sw)
	{
		duringCombo = sw;
		if (currentPlayerSkill == null)
		{
			return;
		}
		if (currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD && currentPlayerSkill.r1Lv >= 20)
		{
			Rune playerRune = Rune.getPlayerRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);
			if (sw)
			{
				setAbilityValue(player, playerAbility.ABILITY_DODGE, playerRune.probability, false);
				string text = Localization.Get("Combat_MessageShortSwordDodge");
				text = fillRuneNameInString(text, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);
				text = text.Replace("<prob>", playerRune.probability.ToString());
				displayFloatingMessage(text);
			}
			else
			{
				string text2 = Localization.Get("Combat_MessageRuneEffectGone");
				text2 = fillRuneNameInString(text2, Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);
				displayFloatingMessage(text2);
				setAbilityValue(player, playerAbility.ABILITY_DODGE, -playerRune.probability, false);
			}
		}
		if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CONFUSION))
		{
			ConfusionArray = new int[6];
			for (int i = 0; i < 6; i++)
			{
				ConfusionArray[i] = 0;
			}
		}
	}

	/// <summary>
	/// Chooses and prices the enemy's next skill. Nothing happens while a skill is scheduled or
	/// pending, while the enemy is dazed, or for the seal watcher.
	/// </summary>
	private void monsterAction()
	{
		if (monsterScheduleSkillFlag || monsterSkillAction || checkEnemyDazeFlag() || enemy.ID == Monster.MonsterList.MON999_SEAL_WATCHER)
		{
			return;
		}
		// A set monsterNextAction makes this call only clear the flag, so one selection is
		// skipped.
		if (monsterNextAction)
		{
			monsterNextAction = false;
		}
		else
		{
			if (effect_tornado != null || effect_shadowBlade != null)
			{
				return;
			}
			// Selection is also skipped while any of these buffers or stun-like flags holds.
			if (!(Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_DISAPPEAR) || Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DUR_ROOTBOUND) || Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SK_HIBERNATE) || sflg_Parasitic || sflg_goblinGrenade || sflg_foodDaze || sflg_baitDaze || sflg_AcidBreath || sflg_RestInPeace))
			{
				// Later overrides win, so the skill-swapping checks that follow act in order of
				// increasing priority.
				currentMonsterSkill = Monster.monsterAI(enemy, player, this);
				if (currentMonsterSkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_DMG_ARCANE)
				{
					currentMonsterSkill = Skill.composeRandomMagicDamageSkill(currentMonsterSkill.r1, currentMonsterSkill.r1Lv);
				}
				// Below half HP with skill06 ready (-1), these monsters enter hundred-fist mode.
				if ((enemy.ID == Monster.MonsterList.MON999_ANIMATED_TIKUI || enemy.ID == Monster.MonsterList.MON219_SHADOW_BLADER) && (float)enemy.hp < (float)enemy.maxHp / 2f && enemy.skill06.coolDownCurrent == -1f)
				{
					fMon_hundredFist = true;
					string text = Localization.Get("Combat_MessageEnemyAnger");
					text = text.Replace("<enemy>", enemy.name);
					displayChatMessage(text);
				}
				if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNEG_EYE_OUTSIDER_BLUE))
				{
					currentMonsterSkill = Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_BITE, 1);
				}
				if (enemy.ID == Monster.MonsterList.MON070_EVIL_EYE || enemy.ID == Monster.MonsterList.MON202_FRANTIC_EYE)
				{
					Debug.Log("duringCombo = " + duringCombo + " enemy.skill06.coolDownCurrent = " + enemy.skill06.coolDownCurrent);
					if (duringCombo && GlobatData.rndValue(1, 3) == 1)
					{
						currentMonsterSkill = enemy.skill06;
					}
				}
				if (enemy.ID == Monster.MonsterList.MON176_CLEAVER_SPIDER && removeAllWeb(false) > 0 && GlobatData.rndValue(1, 3) == 2)
				{
					currentMonsterSkill = enemy.skill05;
				}
				if (enemy.ID == Monster.MonsterList.MON201_SEARING_SPIDER && removeAllWeb(false) > 0 && GlobatData.rndValue(1, 2) == 2)
				{
					currentMonsterSkill = enemy.skill04;
				}
				if (enemy.ID == Monster.MonsterList.MON193_SUCCUBUS && ParasiticMon == null)
				{
					currentMonsterSkill = enemy.skill02;
				}
				if (enemy.ID == Monster.MonsterList.MON236_GIANT_MAGE && enemy.skill02.coolDownCurrent == -1f)
				{
					currentMonsterSkill = enemy.skill02;
				}
				// Loads the normal and pressed images for the monster skill button and shows the
				// normal one.
				if (currentMonsterSkill != null)
				{
					Debug.Log("monsterAction, currentMonsterSkill.r1 = " + currentMonsterSkill.r1);
					pressMonsterSkillBtn component = monsterSkillBtn.GetComponent<pressMonsterSkillBtn>();
					GameObject gameObject = monsterSkillBtn.transform.FindChild("btnTexture").gameObject;
					UITexture component2 = gameObject.GetComponent<UITexture>();
					string runeImage = GlobatData.getRuneImage(currentMonsterSkill.r1);
					component.normalImage = (Texture2D)Resources.Load(runeImage, typeof(Texture2D));
					runeImage = GlobatData.getRunePressedImage(currentMonsterSkill.r1);
					component.pressedImage = (Texture2D)Resources.Load(runeImage, typeof(Texture2D));
					if (component2 == null)
					{
						Debug.Log(runeImage + "= null!");
						return;
					}
					if (component == null)
					{
						Debug.Log("btnImage.normalImage");
					}
					component2.mainTexture = component.normalImage;
					// Cost is the enhanced rune cost, plus slow power, plus centaur amulet power
					// for buffer skills. For example, cost 4 with slow power 2 gives 6, while
					// enemy combo or duel forces it to 1.
					monsterSkillTotalCost = Rune.getEnhancedRune(currentMonsterSkill.r1, currentMonsterSkill.r1Lv).cost;
					monsterSkillCurrentCost = monsterSkillTotalCost;
					if (Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW))
					{
						Buffer buffer = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW);
						monsterSkillCurrentCost += (uint)buffer.power;
					}
					if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_BUFFER_BUF_CENTAUR_AMULET) && Rune.runeIsBufferGroup(currentMonsterSkill.r1))
					{
						Buffer buffer2 = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_MON_BUFFER_BUF_CENTAUR_AMULET);
						monsterSkillCurrentCost += (uint)buffer2.power;
					}
					if (sflg_Combo_enemy || check_RUNE_MON_BUFFER_DIR_DUEL())
					{
						monsterSkillCurrentCost = 1u;
						sflg_Combo_enemy = false;
					}
					// While monsterSkillAction stays set, the early return above keeps this method
					// from choosing again.
					monsterSkillAction = true;
					monsterSkillAlreadyApply = false;
				}
			}
		}
	}

	/// <summary>
	/// Starts the monster skill countdown at cost times enemy speed, for example 6 × 0.5 = 3, only
	/// while a priced skill is pending, not yet applied, the enemy is not dazed and the button is
	/// hidden.
	/// </summary>
	private void skillCount()
	{
		if (monsterSkillAction && !checkEnemyDazeFlag() && !monsterSkillAlreadyApply && monsterSkillCurrentCost > 0 && !monsterSkillBtn.activeSelf)
		{
			pressMonsterSkillBtn component = monsterSkillBtn.GetComponent<pressMonsterSkillBtn>();
			component.skillCountdown((float)monsterSkillCurrentCost * enemy.speed);
		}
	}
}
