/*
 * Drives one player skill button. A click works out how many QTE symbols the skill needs from the
 * rune's cost and from the player and enemy buffs, then picks a colour for each symbol. It sends
 * the symbol string to the controller to display, or starts the gambler strike effect for that
 * skill. Holding the button for a second opens the skill description. Once coolDownCount is
 * called, presses and clicks are ignored, and Update counts the cooldown down until the button is
 * re-enabled.
 */
using UnityEngine;

public class pressSkillBtn : MonoBehaviour {
	private UISprite coolDownIcon;
	private UIButton btnScript;
	/// <summary>
	/// Click resets it to -1, so the first 100% pick in a click caches a list index that the
	/// click's later symbols reuse.
	/// </summary>
	private int percent100Symbol = -1; // if 100%  how to distribute symbol
	private const float skillDescriptionAppearDelay = 1f;
	private float skillDescriptionCurrentDelay = 0f;
	/// <summary>
	/// Set on touch-down and cleared on release, and it drives the long-press timer in Update.
	/// </summary>
	private bool longPressStart = false;

	public Texture2D normalImage;
	public Texture2D pressedImage;
	public Skill playerSkill;
	[HideInInspector]
	public UILabel label_skillName;
	
	private sceneCtl_combat controller;
	/// <summary>
	/// Blocks OnPress and OnClick while true and is cleared in Update when the cooldown ends.
	/// </summary>
	private bool coolDownStart = false;
	
	/// <summary>
	/// Pairs a SymbolType value, as a uint, with the skill's weight for that colour. Weights of 100
	/// get special handling in getQTESymbol.
	/// </summary>
	public struct tSymbol {		
		public uint type;
		public float value;		
	}

	/// <summary>
	/// QTE symbol colours. The value is the digit written into the combo string and the number of
	/// the QTE button that answers it (1 red to 6 blue).
	/// </summary>
	public enum SymbolType {
		SYMBOL_TYPE_RED = 1,
		SYMBOL_TYPE_GREEN,
		SYMBOL_TYPE_PURPLE,
		SYMBOL_TYPE_WHITE,
		SYMBOL_TYPE_YELLOW,
		SYMBOL_TYPE_BLUE
	}
	
	// Use this for initialization
	void Start () {
		label_skillName = transform.FindChild("Label_SkillName").GetComponent<UILabel>();	
		
		coolDownIcon = transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
		btnScript = transform.gameObject.GetComponent<UIButton>();
		
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	void Update() {
		// The cooldown freezes while controller.fTimeStop is set.
		if(coolDownStart && ! controller.fTimeStop) {
				playerSkill.coolDownCurrent -= Time.deltaTime;
			// The icon shrinks in proportion to the time left: 3 seconds left of 6 gives a fill of
			// 0.5. Lerp clamps negative ratios to 0.
			coolDownIcon.fillAmount = Mathf.Lerp(0f, 1f, playerSkill.coolDownCurrent / playerSkill.coolDownTotalTemp);

			if(playerSkill.coolDownCurrent <= 0) {
				coolDownStart = false;
				UITexture temp = transform.FindChild("btnTexture").GetComponent<UITexture>();		
				// Restores the full-colour tint and the UIButton that coolDownCount disabled.
				temp.color = Color.white;
				btnScript.enabled = true;
			}			
		}	
		
		if(longPressStart) {
			skillDescriptionCurrentDelay += Time.deltaTime;
			
			// During guided combat the timer keeps growing, but the description stays closed.
			if(skillDescriptionCurrentDelay >= skillDescriptionAppearDelay && ! GlobatData.gv().isGuideCombat) {
				// displaySkillDesciption;
				
			    GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_PRESS_SKILL_HINT);
			
				controller.longpressSkillHint.SetActive(false);
				controller.displaySkillDescription(playerSkill, null /*for rune animal*/, true /*use Tempskill */, GodGift.GodGiftList.GOD_GIFT_NONE, GlobatData.crystalType.CRYSTAL_RED);
				// Resetting both values makes the description open once for each hold.
				skillDescriptionCurrentDelay = 0f;
				longPressStart = false;				
			}			
		}
	}
	
	/// <summary>
	/// Expects playerSkill.coolDownCurrent and coolDownTotalTemp to hold the remaining and total
	/// time already, since this method only starts the countdown and disables the button.
	/// </summary>
	public void coolDownCount() {
		coolDownStart = true;
		coolDownIcon.fillAmount = 1f;
		coolDownIcon.transform.gameObject.SetActive(true);
		btnScript.enabled = false;
	}
	
	void OnPress(bool isPressed) {
		if( coolDownStart || controller.combatFinish) return;
		
		UITexture temp = transform.FindChild("btnTexture").GetComponent<UITexture>();		
		
		if(isPressed) {
			temp.mainTexture = pressedImage;
			longPressStart = true;
		} else 	{			
			// Releasing the button cancels any pending long press, so the description needs a
			// continuous one-second hold.
			skillDescriptionCurrentDelay = 0f;			
			temp.mainTexture = normalImage;
			longPressStart = false;
		}
			
	}
	
	void OnClick() {
		if( coolDownStart || controller.combatFinish) return;	
		if( UnityEngine.Time.timeScale == 0f) { return ; }
		// Both hammer bonuses are cleared on every accepted click. Only the hammer rune sets the
		// first one again below.
		controller.hammerAttackBonusDamage = 0;
		controller.hammerTotalAttackBonusDamage = 0;

		if(playerSkill.r1 == Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER) {
			// Memory seeker replays the last stored combo. With nothing stored, it plays the error
			// sound, shows a message, disables the QTE buttons and stops.
			if(controller.memorySeekerComboArray.Length == 0 || controller.memorySeekerSkill == null)	{
				GlobatData.DEBUG_LOG("memorySeekerComboArray = " + controller.memorySeekerComboArray.Length);
				GlobatData.DEBUG_LOG("memorySeekerSkill = " + controller.memorySeekerSkill );
				audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
				controller.displayNormalMessage(Localization.Get("Combat_MessageNoMemory"));
				controller.disableQteButton();
				return;
			}
		}

		if(playerSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER) {
			controller.hammerAttackBonusDamage = (int)Rune.getPlayerRune(Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER).probability;
		}


        if(controller.combatFinish) 
            return;
        string resultSymbol = string.Empty;

		if(controller.sflg_Assimilation_player) return; // same ad stone

        // The base symbol count is the rune's cost. The later steps apply in order: increases
        // first, then reductions, then overrides to 1, then fixed penalties that are added even
        // after an override.
        uint needComboCount = Rune.getPlayerRune(playerSkill.r1).cost;

        // The catch debuff adds its power only when fewer than 5 symbols are needed at this point.
        if (Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_CATCH) && needComboCount < 5) {
            Buffer b = Buffer.getBuffer(controller.player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_CATCH);
            needComboCount += (uint)b.power; 
        }
        
        if (Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_HOWL)) {            
            needComboCount++;
        }

		if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW)) {
			Buffer b = Buffer.getBuffer(controller.player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW);
			needComboCount += (uint)b.power; 
		}

        if (Buffer.checkHasBuffer(controller.enemy, Rune.RuneGameList.RUNE_MON_BUFFER_BUF_CENTAUR_AMULET)
            && Rune.runeIsBufferGroup(playerSkill.r1)) {
            Buffer b = Buffer.getBuffer(controller.enemy, Rune.RuneGameList.RUNE_MON_BUFFER_BUF_CENTAUR_AMULET);
            needComboCount += (uint)b.power;
        }

		// Haste never lowers the count below 1, and the check keeps the unsigned value from
		// wrapping.
		if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE)
		   && needComboCount > 1) {
			needComboCount--;
		}

        if (Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_BUFFER_BLIND_FIGHT)) {
            // Blind fight subtracts 3, with a floor of 1. A cost of 4 with howl gives 5, haste
            // makes it 4, and blind fight makes it 1.
            if (needComboCount > 3) { needComboCount -= 3; }
            else { needComboCount = 1; }
        }


		if(controller.check_RUNE_MON_BUFFER_DIR_DUEL()
		   || Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_BUFFER_RUNE_DOMINANCE)) {
            needComboCount = 1;
        }

		if(Rune.runeIsDeBufferGroup(playerSkill.r1) && Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_BUFFER_VICIOUS_BOOK) ) {
			needComboCount = 1; // rune is deBufferGroup                   >>  vicious book p2 effect
		}

		// The combo flag forces a single symbol and is used up by this click.
		if(controller.sflg_Combo_player) {
			needComboCount = 1;
			controller.sflg_Combo_player = false;
		}

		// Sword dance affects only attack-group runes whose base rune type is 0.
		if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNES_BUFFER_SWORD_DANCE) && Rune.runeIsAttackGroup(playerSkill.r1) && (int)Rune.getBaseRune(playerSkill.r1).Type == 0) { //normal
			needComboCount = 1; 
		}

		// These penalties come after every override, so a forced count of 1 with lich form becomes
		// 6.
		if (Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNES_DEBUFFER_BLUE_MAGIC)) {
			needComboCount += 3; 
		}
        if (Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BARKSKIN)) {
			needComboCount += 5; 
		}
		
		if (Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNES_BUFFER_LICH_FORM)) {
			needComboCount += 5; 
		}

        percent100Symbol = -1;
		// Picked once before the loop, so focus or blue magic repeats this one colour for every
		// symbol.
		uint symbolFocus_Blue = getQTESymbol(playerSkill);
        // Each pass adds one digit from 1 to 6, so the string's length equals the number of
        // symbols needed.
        while(needComboCount > 0) {
            uint currentSymbol = getQTESymbol(playerSkill);
       
            // A star stone buff forces every symbol to its colour. Red is checked first and blue
            // last.
            if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNEG_STONE_STAR_RED)) {
               resultSymbol += ((int)SymbolType.SYMBOL_TYPE_RED); 
            } else if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNEG_STONE_STAR_GREEN)) {
               resultSymbol += ((int)SymbolType.SYMBOL_TYPE_GREEN); 
            } else if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNEG_STONE_STAR_PURPLE)) {
               resultSymbol += ((int)SymbolType.SYMBOL_TYPE_PURPLE); 
            } else if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNEG_STONE_STAR_WHITE)) {
               resultSymbol += ((int)SymbolType.SYMBOL_TYPE_WHITE); 
            } else if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNEG_STONE_STAR_YELLOW)) {
               resultSymbol += ((int)SymbolType.SYMBOL_TYPE_YELLOW); 
            } else if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNEG_STONE_STAR_BLUE)) {
               resultSymbol += ((int)SymbolType.SYMBOL_TYPE_BLUE); 
            } else if(Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNE_BUFFER_OTH_FOCUS)
					  || Buffer.checkHasBuffer(controller.player, Rune.RuneGameList.RUNES_BUFFER_BLUE_MAGIC)) {
				resultSymbol += symbolFocus_Blue;
            } else {
               resultSymbol += currentSymbol;  
            }
            needComboCount--;            
        }
		
		if(GlobatData.gv().isGuideCombat && ! controller.guideScript.firstPressSkillBtn) {
			// The guide's first skill press always shows this fixed two-symbol combo.
			resultSymbol = "25"; //test skillBtn0 enter guide	
		}
		
        controller.currentPlayerSkill = playerSkill;        
        controller.setDuringCombo(true);
		
		// The critical sword can show only for attack runes outside the other-attack and compose
		// groups. noCriticalSkillFilter can still hide it.
		if( Rune.runeIsAttackGroup(playerSkill.r1)
			&& !Rune.runeIsOTHAttackGroup(playerSkill.r1)
			&& !Rune.runeIsComposeGroup(playerSkill.r1)
			&& controller.criticalHappen(controller.player)) {
			if(controller.noCriticalSkillFilter(playerSkill.r1)) {			
				controller.displayCriticalSword();
			}
		}

        controller.currentPlayerSkill = playerSkill;
		if(playerSkill.r1 == Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE) { controller.addGamblerStrikeEffect();}
		else {
			
			// Every skill except memory seeker and gambler strike stores its combo for memory
			// seeker to replay later.
			if(playerSkill.r1 != Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER) {
				controller.memorySeekerComboArray = resultSymbol;
			} else {
				resultSymbol = controller.memorySeekerComboArray;
				controller.displayFloatingMessage(Localization.Get("Combat_MessagePreviousSigil"));
				controller.addParticle("EffectP_MemorySigil");
			}
		   	controller.displayQteSymbols(resultSymbol);
		}		
		controller.currentSkillBtn = transform.gameObject;
		
		if(GlobatData.gv().isGuideCombat) {
			controller.guideScript.pressSkillBtn();
		}
	}


	/// <summary>
	/// Picks one symbol colour from the skill's six colour weights. allSymbol must have at least
	/// six slots. The order is reshuffled on every call, so the weighted walk below starts from a
	/// random colour.
	/// </summary>
	private uint getQTESymbol(Skill skill){
		System.Collections.Generic.List<tSymbol> list_Symbol_NOT100 = new System.Collections.Generic.List<tSymbol>();
		System.Collections.Generic.List<tSymbol> list_Symbol_100 = new System.Collections.Generic.List<tSymbol>();
		
		tSymbol [] allSymbol = new tSymbol[GlobatData.SYMBOLS];
		allSymbol[0].type = (uint)SymbolType.SYMBOL_TYPE_RED;
		allSymbol[0].value = skill.ability_red;
		allSymbol[1].type = (uint)SymbolType.SYMBOL_TYPE_GREEN;
		allSymbol[1].value = skill.ability_green;
		allSymbol[2].type = (uint)SymbolType.SYMBOL_TYPE_PURPLE;
		allSymbol[2].value = skill.ability_purple;
		allSymbol[3].type = (uint)SymbolType.SYMBOL_TYPE_WHITE;
		allSymbol[3].value = skill.ability_white;
		allSymbol[4].type = (uint)SymbolType.SYMBOL_TYPE_YELLOW;
		allSymbol[4].value = skill.ability_yellow;
		allSymbol[5].type = (uint)SymbolType.SYMBOL_TYPE_BLUE;
		allSymbol[5].value = skill.ability_blue;
		
		GlobatData.reshuffle(allSymbol);		
		
		foreach(tSymbol item  in allSymbol) {
			// Only weights equal to exactly 100 go in this list.
			if(item.value == 100) list_Symbol_100.Add(item);
		}
		
		// When at least one colour has a weight of 100 and rndValue(1, 10) returns 1, that colour
		// is returned. The index is cached in percent100Symbol, but the list is rebuilt from a
		// fresh shuffle each call.
		if(list_Symbol_100.Count >= 1 && GlobatData.rndValue(1, 10) == 1) { // 10% to distribute symbol 					
			if(percent100Symbol == -1) { percent100Symbol = GlobatData.rndValue(0, list_Symbol_100.Count -1); }
			return list_Symbol_100[percent100Symbol].type;
		}
		else {  //Distribution
			// Draws a number up to 300 and walks the shuffled colours from index 5 down to 0,
			// adding their weights. It returns the first colour whose running total reaches the
			// draw. With weights of 100 and 50 and a draw of 120, the pick depends on which colour
			// comes first. A draw of 0 returns index 5 whatever its weight.
			int rndNumber = GlobatData.rndValue(0,300);
			int tmpCounter = 0;
            list_Symbol_NOT100.Add(allSymbol[0]);
            list_Symbol_NOT100.Add(allSymbol[1]);
            list_Symbol_NOT100.Add(allSymbol[2]);
            list_Symbol_NOT100.Add(allSymbol[3]);
            list_Symbol_NOT100.Add(allSymbol[4]);
            list_Symbol_NOT100.Add(allSymbol[5]);

			for(int i = 5; i >= 0; i--) {
				tmpCounter += (int)list_Symbol_NOT100[i].value;
				if(tmpCounter >= rndNumber) {
					return list_Symbol_NOT100[i].type;
				}
			}
			
			// If the weights never reach the draw, for example a draw of 200 against a total of
			// 150, the colour falls to a plain random pick.
			uint rndSymbol = (uint)GlobatData.rndValue(1,6);
			return rndSymbol;
		}
	}	

}
