/*
 * Runs the rune forge scene in one of two modes chosen by the global isNecromancerCircle flag: the
 * forge raises a rune's level, while the necromancer circle breaks a rune into crystals, shards
 * and sometimes a diamond. Awake swaps between the two UI sets, and Start builds a Player from the
 * six equipped skill slots and fills the skill buttons. runeLevelUpconfirm stores the chosen skill
 * and opens the confirm panel, and pressConfirmYesButton then writes the result into global data
 * and starts a timed sound and effect coroutine. Both tap layers lead to goCombatResultScreen,
 * which copies the adventure totals into the combat loot fields and loads the combat result scene.
 */
using UnityEngine;
using System.Collections;

public class sceneCtl_runeForge : MonoBehaviour
{
	/// <summary>
	/// Percent bounds for getRandomResourceValue, so each resource is scaled by a factor between
	/// 0.5 and 1.5.
	/// </summary>
	private const int MIN_RESOURCE_PERCENT = 50;
	private const int MAX_RESOURCE_PERCENT = 150;

	public GameObject[]	skillButtons;

	public UILabel			label_confirmMessage;
	public TweenAlpha		panel_confirmMessage;

	public GameObject		panel_enhanceEffect;
	public GameObject		panel_decomposeEffect;

	public GameObject 		btn_confirmYES;
	public GameObject 		btn_confirmNO;
	public GameObject		btn_exit;

	public UITexture		enhanceTexture;
	public UITexture		decomposeTexture;
	public UISubLabel 		label_enhanceResult;
	public GameObject 		panel_label;

	public tapToContinue	tapLayer;
	public tapToContinue	tapLayer2;

	// Different UI Assets
	public GameObject[] 	uiForge;
	public GameObject[]		uiNecromancer;

	public ParticleSystem	particle_crystalRed;
	public ParticleSystem	particle_crystalBlue;
	public ParticleSystem	particle_crystalGreen;
	public ParticleSystem	particle_crystalYellow;
	public ParticleSystem	particle_crystalWhite;
	public ParticleSystem	particle_crystalPurple;
	public ParticleSystem	particle_shard;
	public ParticleSystem	particle_diamond;

	public ParticleSystem	decomposeEffect;
	public TweenPosition	decomposeMove;
	public TweenColor		decomposeColor;
	public GameObject		particleContainer;

	public UISubLabel 		loot_shard;
	public UISubLabel 		loot_diamond;

	public UISubLabel 		loot_c_red;
	public UISubLabel 		loot_c_blue;
	public UISubLabel 		loot_c_green;
	public UISubLabel 		loot_c_yellow;
	public UISubLabel 		loot_c_white;
	public UISubLabel 		loot_c_purple;

	public UISubLabel 		loot_ability_red;
	public UISubLabel 		loot_ability_blue;
	public UISubLabel 		loot_ability_green;
	public UISubLabel 		loot_ability_yellow;
	public UISubLabel 		loot_ability_white;
	public UISubLabel 		loot_ability_purple;
	
	Player					player;
	/// <summary>
	/// Set by runeLevelUpconfirm and read by pressConfirmYesButton, so the confirm step must come
	/// first.
	/// </summary>
	Skill					currentSelectSkill;

	int						enhanceValue;
	/// <summary>
	/// Despite the name, setButton sets this true when at least one equipped rune can be enhanced;
	/// false means none can.
	/// </summary>
	bool					noAnyRuneCanBeEnhance;

	/// <summary>
	/// Decomposition results, kept in fields so playDecomposeSound can emit matching particles
	/// after its delays.
	/// </summary>
	int						crystal_blue;
	int						crystal_red;
	int						crystal_green;
	int						crystal_yellow;
	int						crystal_white;
	int						crystal_purple;
	int						total_shard;
	int						total_diamond;
	
	void Awake()
	{
		// A test flag initializes game data here, so the scene can be run without the usual game
		// data setup.
		if (GlobatData.gv().TEST_FLAG_COMBAT_SCENE)
		{
			GlobatData.gameDataInit(false);
		}
		
		// Exactly one of the two UI sets stays active, chosen by the necromancer flag.
		if (GlobatData.gv().isNecromancerCircle) 
		{
			foreach(GameObject go in uiForge)
			{
				go.SetActive(false);
			}
			foreach(GameObject go in uiNecromancer)
			{
				go.SetActive(true);
			}
		}
		else 
		{
			foreach(GameObject go in uiForge)
			{
				go.SetActive(true);
			}
			foreach(GameObject go in uiNecromancer)
			{
				go.SetActive(false);
			}
		}		
	}

	void Start () 
	{
		player 				= new Player();
		// Skill slots are numbered 1 to 6 in GlobatData; slot i fills player.skill0i.
		player.skill01		= Skill.composePlayerSkill(GlobatData.getPlayerSkill(1));
		player.skill02		= Skill.composePlayerSkill(GlobatData.getPlayerSkill(2));
		player.skill03		= Skill.composePlayerSkill(GlobatData.getPlayerSkill(3));
		player.skill04		= Skill.composePlayerSkill(GlobatData.getPlayerSkill(4));
		player.skill05		= Skill.composePlayerSkill(GlobatData.getPlayerSkill(5));
		player.skill06		= Skill.composePlayerSkill(GlobatData.getPlayerSkill(6));

		// Both tap layers end the scene the same way, whether after the enhance result label or
		// after the decomposition particles.
		tapLayer.tapScreen = goCombatResultScreen;
		tapLayer2.tapScreen = goCombatResultScreen;
		
		setButton();
	}

	
	void setButton()
	{	
		for(uint i=0; i<skillButtons.Length; i++)
		{
			// Button i shows skill slot i+1, since slots start at 1.
			setButtonIcon(i, GlobatData.getPlayerSkill(i + 1));
			
			if (Rune.runeCanBeEnhance(GlobatData.getPlayerSkill(i+1)))
			{
				noAnyRuneCanBeEnhance = true;
			}
		}

		// The no-rune message appears only in forge mode; the necromancer circle can decompose any
		// rune, so it is never blocked here.
		if (!noAnyRuneCanBeEnhance && !GlobatData.gv().isNecromancerCircle)
		{
			label_confirmMessage.text = Localization.Get("UI_RuneForgeNoAnyRune");
			btn_confirmYES.SetActive(false);
			btn_confirmNO.SetActive(false);
			btn_exit.SetActive(true);
			
			panel_confirmMessage.PlayForward();
		}
	}
	
	void setButtonIcon(uint btnNum, Rune.RuneGameList skillNum)
	{
		Skill[]					skill			= new Skill[]{player.skill01, player.skill02, player.skill03, player.skill04, player.skill05, player.skill06};
		
		GameObject 				btn 			= skillButtons[btnNum];
		pressForgeSkillBtn		script 			= btn.GetComponent<pressForgeSkillBtn>();
		UITexture				runeImage		= btn.transform.FindChild("btnTexture").GetComponent<UITexture>();
		
		// A rune id of 0 marks an empty slot, whose button is hidden.
		if ((int)skillNum == 0)
		{
			btn.SetActive (false);
			runeImage.enabled = false;
		}
		else
		{
			script.playerSkill			= skill[btnNum];
			runeImage.enabled = true;
			
			string filePath 			= GlobatData.getRuneImage(skillNum);
			// Images are loaded from Resources by the paths GlobatData returns for this rune id;
			// the normal image is shown first.
			script.normalImage			= (Texture2D)Resources.Load(filePath, typeof(Texture2D));
	
			filePath 					= GlobatData.getRunePressedImage(skillNum);
			script.pressedImage			= (Texture2D)Resources.Load(filePath, typeof(Texture2D));
			script.label_skillName.text	= Rune.getPlayerRune(script.playerSkill.r1).name;
			
			runeImage.mainTexture = script.normalImage;
		}
	}
	
	public void runeLevelUpconfirm(Skill playerSkill)
	{
		// Decomposition confirm: fills {rune} and {lv} and lists the skill's six ability
		// percentages, which drive the crystal yields.
		if (GlobatData.gv().isNecromancerCircle)
		{
			string temp = Localization.Get("UI_RuneDecompositionConfirm");
			temp = temp.Replace("{rune}", Rune.getBaseRune(playerSkill.r1).name);
			temp = temp.Replace("{lv}", playerSkill.r1Lv.ToString());
			label_confirmMessage.text = temp;
			this.currentSelectSkill = playerSkill;
			
			loot_ability_red.setTextContent(this.currentSelectSkill.ability_red + "%");
			loot_ability_blue.setTextContent(this.currentSelectSkill.ability_blue + "%");
			loot_ability_green.setTextContent(this.currentSelectSkill.ability_green + "%");
			loot_ability_yellow.setTextContent(this.currentSelectSkill.ability_yellow + "%");
			loot_ability_white.setTextContent(this.currentSelectSkill.ability_white + "%");
			loot_ability_purple.setTextContent(this.currentSelectSkill.ability_purple + "%");
			
			btn_confirmYES.SetActive(true);			
		}
		else if (!Rune.runeCanBeEnhance(playerSkill.r1))
		{
			// A rune that cannot be enhanced only gets a message with the YES button hidden, and
			// currentSelectSkill keeps its previous value.
			label_confirmMessage.text = Localization.Get("UI_RuneForgeCannotEnhance");
			btn_confirmYES.SetActive(false);
		}
		else
		{
			string temp = Localization.Get("UI_RuneForgeConfirm");
			temp = temp.Replace("{rune}", Rune.getBaseRune(playerSkill.r1).name);
			temp = temp.Replace("{lv}", playerSkill.r1Lv.ToString());
			label_confirmMessage.text = temp;
			this.currentSelectSkill = playerSkill;
			btn_confirmYES.SetActive(true);
		}
		
		panel_confirmMessage.PlayForward();
		// Marks the back button to dismiss this confirm window.
		GlobatData.gv().gBackbtnCurrent = GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss;
	}
		
	public void pressConfirmYesButton()
	{
		// Turns back-key checks off while the result and its effects play.
		GlobatData.setCheckBackKeyOnOff(false);
		
		if (GlobatData.gv().isNecromancerCircle)
		{
			// Each crystal count is the skill's ability value times a random 0.5 to 1.5 factor,
			// truncated: ability 40 with a roll of 75 gives 30.
			crystal_blue	= getRandomResourceValue(currentSelectSkill.ability_blue);
			crystal_red		= getRandomResourceValue(currentSelectSkill.ability_red);
			crystal_green	= getRandomResourceValue(currentSelectSkill.ability_green);
			crystal_yellow	= getRandomResourceValue(currentSelectSkill.ability_yellow);
			crystal_white	= getRandomResourceValue(currentSelectSkill.ability_white);
			crystal_purple	= getRandomResourceValue(currentSelectSkill.ability_purple);
			
			Debug.Log("currentSelectSkill.r1Lv = " + this.currentSelectSkill.r1Lv);
			// Shard base sums i+1 for i = 1 up to level minus one: level 4 gives 2+3+4 = 9, and
			// level 1 gives 0.
			for(int i=1; i<currentSelectSkill.r1Lv; i++)
			{
				total_shard += (i + 1);
			}
			total_shard = getRandomResourceValue(total_shard);
			// A zero after scaling, as with level 1, becomes one shard, so every decomposition
			// gives at least one.
			if (total_shard == 0) total_shard = 1;
			
			// One diamond when the roll comes in below the rune level, so higher levels raise the
			// chance.
			if(GlobatData.rndValue(1, 100) < currentSelectSkill.r1Lv)
			{
				total_diamond = 1;
			}
			
			loot_shard.setTextContent("x" + total_shard);
			loot_diamond.setTextContent("x" + total_diamond);
			
			loot_c_red.setTextContent("x" + crystal_red);
			loot_c_blue.setTextContent("x" + crystal_blue);
			loot_c_green.setTextContent("x" + crystal_green);
			loot_c_yellow.setTextContent("x" + crystal_yellow);
			loot_c_white.setTextContent("x" + crystal_white);
			loot_c_purple.setTextContent("x" + crystal_purple);
			
			// Counts are cast to uint and added to the adventure totals that goCombatResultScreen
			// copies later.
			GlobatData.gv().adventure_Crystal_Red += (uint)crystal_red;
			GlobatData.gv().adventure_Crystal_Green += (uint)crystal_green;
			GlobatData.gv().adventure_Crystal_Yellow += (uint)crystal_yellow;
			GlobatData.gv().adventure_Crystal_Blue += (uint)crystal_blue;
			GlobatData.gv().adventure_Crystal_White += (uint)crystal_white;
			GlobatData.gv().adventure_Crystal_Purple += (uint)crystal_purple;
			
			GlobatData.gv().adventure_Shard	+= (uint)total_shard;
			GlobatData.gv().adventure_Diamon+= (uint)total_diamond;
			
			panel_confirmMessage.PlayReverse();
			
			// The texture is loaded by rune id before deleteRune removes the rune.
			string filePath 				= GlobatData.getRuneImage(currentSelectSkill.r1);
			decomposeTexture.mainTexture 	= (Texture2D)Resources.Load(filePath, typeof(Texture2D));
			panel_decomposeEffect.SetActive(true);
			
			audio_manager.stopBGM();
			StartCoroutine(playDecomposeSound());
			GlobatData.deleteRune(currentSelectSkill.r1);
		}
		else
		{
			// With nothing enhanceable in forge mode, confirming skips the enhancement and goes
			// straight to the result scene.
			if (noAnyRuneCanBeEnhance == false)
			{
				this.goCombatResultScreen();
				return;
			}			
			
			// Gain of 1 to 3 levels, capped at a maximum of 5 for compose-group runes and 20 for
			// others: level 19 with a roll of 3 gives 1.
			enhanceValue = GlobatData.rndValue(1, 3);
			if (Rune.runeIsComposeGroup(currentSelectSkill.r1))	
			{
				if (enhanceValue > 5 - currentSelectSkill.r1Lv)	enhanceValue = 5 - currentSelectSkill.r1Lv;
			}
			else											
			{
				if (enhanceValue > 20 - currentSelectSkill.r1Lv)	enhanceValue = 20 - currentSelectSkill.r1Lv;
			}
			
			string temp = Localization.Get("UI_RuneForgeEnhanceResult");
			temp = temp.Replace("{rune}", Rune.getBaseRune(currentSelectSkill.r1).name);
			temp = temp.Replace("{enlv}", enhanceValue.ToString());
			// r1Lv still holds the level before the increments below, so adding enhanceValue gives
			// the new level for the text.
			temp = temp.Replace("{lv}", (currentSelectSkill.r1Lv + enhanceValue).ToString());
					
			// addRuneLv raises the stored rune one level per call, so it runs enhanceValue times.
			for(int i=0; i<enhanceValue; i++)
			{
				GlobatData.addRuneLv(currentSelectSkill.r1);
			}
			
			label_enhanceResult.setTextContent(temp);

			panel_confirmMessage.PlayReverse();
			
			string filePath = GlobatData.getRuneImage(currentSelectSkill.r1);
			enhanceTexture.mainTexture = (Texture2D)Resources.Load(filePath, typeof(Texture2D));
			panel_enhanceEffect.SetActive(true);
			
			audio_manager.stopBGM();
			StartCoroutine(playEnhanceSound());
		}
	}
	
	int getRandomResourceValue(float r)
	{
		// The percent roll becomes a factor, then the product is truncated toward zero: r = 7 with
		// a roll of 120 gives 8.4, returned as 8.
		float randomValue = GlobatData.rndValue(MIN_RESOURCE_PERCENT, MAX_RESOURCE_PERCENT) / 100f;
		Debug.Log("randomValue = " + randomValue);
		
		float result = randomValue * r;
		return (int)result;
	}
	
	void emitParticle(ParticleSystem p, int n)
	{
		// No particles for zero; 1 to 9 still shows one, and larger amounts show one per ten,
		// truncated: 35 gives 3.
		if (n == 0) return;
		
		if (n < 10) 
		{
			Debug.Log("1emitParticle 1");
			p.Emit(1);
		}
		else		
		{
			Debug.Log("2emitParticle " + n / 10);
			p.Emit(n / 10);
		}
	}
	
	/// <summary>
	/// Sounds land at 0.5, 2.0 and 3.0 seconds after the enhance effect panel opens.
	/// </summary>
	IEnumerator playEnhanceSound()
	{
		yield return new WaitForSeconds(0.5f);
		
		audio_manager.playUISoundClip(audio_manager.SoundList.god_selected);
		
		yield return new WaitForSeconds(1.5f);
			
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_runeForgeBegin);
		
		yield return new WaitForSeconds(1.0f);
			
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_runeForgeHit);
	}
	
	/// <summary>
	/// Sequence: selection sound at once, two shatter pulses at 2 and 3 seconds, the resource burst
	/// at 4.5 seconds, then a pickup sound 3 seconds later.
	/// </summary>
	IEnumerator playDecomposeSound()
	{
		audio_manager.playUISoundClip(audio_manager.SoundList.god_selected);
		
		yield return new WaitForSeconds(2.0f);
		
		decomposeEffect.Emit(5);
		audio_manager.playUISoundClip(audio_manager.SoundList.effect_rune_decompose1);
		
		// Tweens are reset before PlayForward so the second pulse replays the move and colour from
		// their start.
		decomposeMove.ResetToBeginning();
		decomposeColor.ResetToBeginning();
		decomposeMove.PlayForward();
		decomposeColor.PlayForward();
		
		yield return new WaitForSeconds(1.0f);
		
		decomposeEffect.Emit(5);
		audio_manager.playUISoundClip(audio_manager.SoundList.effect_rune_decompose1);
		
		decomposeMove.ResetToBeginning();
		decomposeColor.ResetToBeginning();
		decomposeMove.PlayForward();
		decomposeColor.PlayForward();
		
		yield return new WaitForSeconds(1.5f);
		
		audio_manager.playUISoundClip(audio_manager.SoundList.effect_rune_decompose2);
		
		// Particle counts follow the amounts rolled in pressConfirmYesButton, scaled by
		// emitParticle.
		emitParticle(particle_crystalRed, crystal_red);
		emitParticle(particle_crystalBlue, crystal_blue);
		emitParticle(particle_crystalGreen, crystal_green);
		emitParticle(particle_crystalYellow, crystal_yellow);
		emitParticle(particle_crystalWhite, crystal_white);
		emitParticle(particle_crystalPurple, crystal_purple);
		emitParticle(particle_shard, total_shard);
		emitParticle(particle_diamond, total_diamond);
		
		yield return new WaitForSeconds(3.0f);
		
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_map_shard_got);

	}
	
	// using particle callback !! don't change function name ( disableResourceParticle )
	public void disableResourceParticle()
	{
		// Hides the resource particles and lets tapLayer2 take a tap 3 seconds later, which leads
		// to goCombatResultScreen.
		particleContainer.SetActive(false);
		tapLayer2.enableTapAfter(3.0f);
	}
	
	/// <summary>
	/// Forge-mode end: shows the result label and lets tapLayer take a tap after 4 seconds.
	/// </summary>
	public void enableResultLabel()
	{
		panel_label.gameObject.SetActive(true);
		
		audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_map_shard_got);
		
		tapLayer.enableTapAfter(4.0f);
	}
	
	public void goCombatResultScreen()
	{
		// The combat result scene reads the combatLoot fields, so the adventure totals, including
		// this scene's yield, are copied into them first.
		GlobatData.gv().combatLoot_Crystal_Red		= GlobatData.gv().adventure_Crystal_Red;
		GlobatData.gv().combatLoot_Crystal_Green	= GlobatData.gv().adventure_Crystal_Green;
		GlobatData.gv().combatLoot_Crystal_Purple	= GlobatData.gv().adventure_Crystal_Purple;
		GlobatData.gv().combatLoot_Crystal_White	= GlobatData.gv().adventure_Crystal_White;
		GlobatData.gv().combatLoot_Crystal_Yellow	= GlobatData.gv().adventure_Crystal_Yellow;
		GlobatData.gv().combatLoot_Crystal_Blue		= GlobatData.gv().adventure_Crystal_Blue;		
		GlobatData.gv().combatLootShard				= GlobatData.gv().adventure_Shard;
						
		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
		audio_manager.stopBGM();
		
		// The boss-fight flag is set before moving to the combat result scene.
		GlobatData.gv().isBossFight = true;
		
		string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult);
		// Loads the combat result scene through GlobatData's level transition with these timing
		// values.
		GlobatData.setLevelTranslation(0.0f, 0.5f, 0.5f, sceneName);
	}
}
