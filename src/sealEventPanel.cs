/*
 * Runs the ancient seal puzzle. On start it pauses the explore scene, hides three correct sigils
 * and two wrong ones among the symbols, and loops ambient sounds. Each sigil button reports its
 * number to descreaseQteSymbols: every match spends a symbol and shows a message, the third match
 * opens the seal, and any miss starts the failure sequence. After opening, a monster fight follows
 * when rndValue(1, 3) returns 1, otherwise a god gift. Failure always leads to the fight. A tap on
 * the tap layer then fades and destroys the panel and resumes explore music.
 */
using UnityEngine;
using System.Collections;

public class sealEventPanel : MonoBehaviour {
	private sceneCtl_dungeonExplore controller;
	public UILabel messageLabel;
	public sealEventSymbol[] symbolArray;

	/// <summary>
	/// Indices 0 to 5 are the correct sigil sprites and 6 to 17 the wrong ones, and Start picks
	/// from these two ranges separately.
	/// </summary>
	public string[] symbolNameArray = {"Correct_01","Correct_02","Correct_03","Correct_04","Correct_05","Correct_06",
		"Wrong_01","Wrong_02","Wrong_03","Wrong_04","Wrong_05","Wrong_06",
		"Wrong_07","Wrong_08","Wrong_09","Wrong_10","Wrong_11","Wrong_12"};

	public UIButton[] sigilBtnArray;

	public ParticleSystem correctEffect;
	public ParticleSystem destroyEffect;
	public ParticleSystem monAppearEffect;
	public ParticleSystem godGiftAppearEffect;
	public ParticleSystem sealRemoveEffect;

	public UISprite resourceIcon;
	public TweenAlpha dialogFade;
	TweenAlpha messageFade1;
	TweenAlpha messageFade2;
	TweenAlpha messageFade3;
	public TweenAlpha panelDestroyFade;	
	public TweenAlpha destroyFade;
	public TweenAlpha boxFade;

	public TweenPosition destroyShake;

	string wrongPrefix = "evmsgAncientSealWrong";
	string correctPrefix = "evmsgAncientSealCorrect";
	string titlePrefix = "evmsgAncientSealTitle";
	string failPrefix = "evmsgAncientSealFail";

	public UITexture monsterImg;
	public UILabel gidGiftLabel;
	public tapToContinue tapLayer;
	string displayString;
	GodGift.GodGiftList giftID;
	UnlimitedSkill.UnlimitedSkillID neededUS;
	/// <summary>
	/// Counts messages shown by generateWrongString, which equals the correct sigils found so far.
	/// </summary>
	int currentDisplayMessage;
	/// <summary>
	/// Which of the three match messages, by index, names the needed unlimited skill.
	/// </summary>
	int correctHintMessage;
	bool isPlayingSound = true;
	void Start()
	{
		// Set back to true only in displayOpenEffect, after the seal opens.
		GlobatData.gv ().ancientSealDone = false;
		controller = GameObject.FindGameObjectWithTag ("sceneCtl_dungeonExploreCamera").GetComponent<sceneCtl_dungeonExplore> ();
		controller.setPause ();

		{// Shuffle the sigil array
			int[] tempSym1 = new int[] {0,1,2,3,4,5};
			int[] tempSym2 = new int[] {6,7,8,9,10,11,12,13,14,15,16,17};
			// Shuffling the symbol objects first makes the slots that get correct sigils random on
			// screen, and shuffling each index list makes the chosen sprites random too.
			GlobatData.reshuffle<sealEventSymbol> (symbolArray);
			GlobatData.reshuffle<int> (tempSym1);
			GlobatData.reshuffle<int> (tempSym2);			

			// 0,1,2 are correct, 3,4 wrong
			for (int i = 0; i < 3; i++) 
			{
				symbolArray [i].setDisplaySymbol (tempSym1 [i]);	
			}

			// Only slots 0 to 4 get a sprite here, so the array needs at least five entries.
			symbolArray [3].setDisplaySymbol (tempSym2 [0]);
			symbolArray [4].setDisplaySymbol (tempSym2 [1]);
		}
	
		messageLabel.text =	Localization.Get ("evmsgAncientSealStart");		

	
		TweenAlpha[] tt = messageLabel.GetComponents<TweenAlpha> ();		
		foreach (TweenAlpha a in tt) 
		{
			// The label's fades are told apart by duration: 1.0 is messageFade1, 0.8 is
			// messageFade2, and any other is messageFade3, so changing a tween's duration in the
			// scene changes its role.
			if (a.duration == 1.0f) {
				messageFade1 = a;							
			} 
			else if(a.duration == 0.8f){
				messageFade2 = a;				
			}
			else
			{
				messageFade3 = a;				
			}
		}

		neededUS = GlobatData.getAncientSealUS ();
		correctHintMessage = GlobatData.rndValue (0, 2);

		StartCoroutine (playEffectSound ());

		giftID = GlobatData.getAncientSealColor ();
		GlobatData.gv ().sealMonsterColor = GodGift.getGodGiftColor (giftID);
			GlobatData.gv ().combatEnemy = 
				Monster.getMonsterByID (Monster.MonsterList.MON999_SEAL_WATCHER, false);

			Texture2D monsterTex = (Texture2D)Resources.Load (GlobatData.getMonsterImage (GlobatData.gv ().combatEnemy), typeof(Texture2D));
			monsterImg.mainTexture = monsterTex;
		resourceIcon.spriteName = GodGift.getGodGiftSpriteNameByID (giftID);
		string giftgot = Localization.Get ("evmsgAncientSealGiftGot");
		giftgot = giftgot.Replace ("<gift>", GodGift.getGodGiftName (giftID));
		Debug.Log ("g " + GodGift.getGodGiftName (giftID));
		gidGiftLabel.text = giftgot;

		// The panel is torn down only when the tap layer fires, which godGiftAppearDone arms
		// through enableTapAfter(3.0f).
		tapLayer.tapScreen = destroyMySelf;

		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_SealAppear);
	}

	void destroyMySelf()
	{
		panelDestroyFade.PlayForward ();				
		controller.closeEventDisplay ();
		audio_manager.playBGM (audio_manager.BGMList.BGM_DUNGEON_EXPLORE);		
		Object.DestroyObject (transform.gameObject, panelDestroyFade.duration);		
	}

	IEnumerator playEffectSound()
	{
		// The first loop clip comes after 8 seconds and later ones after rndValue(4, 6) seconds,
		// each picking one of two clips at random.
		int delayTime = 8;
		// The flag is cleared when the seal opens, but it is checked only before each wait, so a
		// clip whose wait has already begun still plays once.
		while(isPlayingSound) 
		{
			yield return new WaitForSeconds(delayTime);
			delayTime = GlobatData.rndValue (4, 6);
			if (GlobatData.rndValue (1, 2) == 1) 
			{
				audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_SealLoop1);							
			} 
			else 
			{
				audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_SealLoop2);						
			}					
		}
	}

	public void descreaseQteSymbols(int btnNumber)
	{
		for (int i = 0; i < 3; i++)
		{
			sealEventSymbol a = symbolArray [i];
			// Only slots 0 to 2 hold correct sigils, so any other button number reaches the
			// failure path below.
			if (a.mySymbolNumber == btnNumber) 
			{			
				a.setCorrectEffect ();
				// 255 matches no button, so the same sigil cannot be counted twice.
				a.mySymbolNumber = 255;				
				// generateWrongString increments currentDisplayMessage, so after the third match
				// it reads 3 and the seal opens.
				setMessageDisplay (generateWrongString ());
				audio_manager.playUISoundClip (audio_manager.SoundList.godGift_Use);
				correctEffect.Emit (16);
				if (currentDisplayMessage >= 3) 
				{
					isPlayingSound = false;					
					disableSigilBtns ();		
					StartCoroutine (displayOpenEffect ());					
				}

				return;
			}			
		}

		StartCoroutine (displayIncorrectEffect ());
	}
	IEnumerator displayOpenEffect()
	{		
		yield return new WaitForSeconds (2.0f);
		sealRemoveEffect.Play ();		
		boxFade.enabled = true;

		foreach (sealEventSymbol sS in symbolArray) 
		{
			sS.fadeEffect ();				
		}

		setMessageDisplay (Localization.Get ("evmsgAncientSealRemoved")); 
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_SealUnlock);
		yield return new WaitForSeconds (3.0f);

		foreach (sealEventSymbol sS in symbolArray) 
		{
			sS.destroyEffect ();				
		}  

		GlobatData.gv ().ancientSealDone = true;

		// On the gift path, giftID is added to the adventure and the stored seal skill and dungeon
		// are reset.
		if (GlobatData.rndValue(1, 3) == 1)
		{
			audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_unknown_enemy);
			setMessageDisplay (Localization.Get ("evmsgAncientSealMonsterAppear")); 
			yield return new WaitForSeconds (2.0f);			
			monsterImg.gameObject.SetActive (true);					
			yield return new WaitForSeconds (1.0f);
			monAppearEffect.gameObject.SetActive (true);
			dialogFade.PlayForward ();
			yield return new WaitForSeconds (2.0f);

			// Marks the fight as rare before startCombat loads the combat scene.
			GlobatData.gv ().isRareMonsterCombat = true;
			audio_manager.playCombatMissionBGM ();
		}
		else
		{
			yield return new WaitForSeconds (2.0f);
			setMessageDisplay (Localization.Get ("evmsgAncientSealGiftAppear")); 
			audio_manager.playUISoundClip (audio_manager.SoundList.god_selected);
			godGiftAppearEffect.gameObject.SetActive (true);
			resourceIcon.gameObject.SetActive (true);
			GlobatData.gv ().adventure_GogGift.Add (giftID);
			GlobatData.resetAncientSealUS ();
			GlobatData.resetAncientSealDungeon ();
		}
	}
	public void	godGiftAppearDone()
	{
		audio_manager.stopBGM ();
		Invoke ("playMapShardSound", 1.0f);
		messageFade3.PlayForward ();
		tapLayer.enableTapAfter (3.0f);		
	}

	private void playMapShardSound(){
		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_map_shard_got);
		gidGiftLabel.gameObject.SetActive (true);
	}

	IEnumerator displayIncorrectEffect()
	{
		foreach (sealEventSymbol sS in symbolArray) 
		{
			sS.destroyEffect ();				
		}
		destroyFade.enabled = true;		
		destroyShake.enabled = true;

		destroyEffect.Play ();		
		disableSigilBtns ();

		setMessageDisplay (generateFailString ());

		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_SealWrong);
		audio_manager.playUISoundClip (audio_manager.SoundList.rune_symbol_btn_incorrect);		
		yield return new WaitForSeconds (2.0f);

		audio_manager.playEventSoundClip (audio_manager.EventSoundList.event_unknown_enemy);
		setMessageDisplay (Localization.Get ("evmsgAncientSealMonsterAppear"));  
		yield return new WaitForSeconds (2.0f);		

		monsterImg.gameObject.SetActive (true);	

		yield return new WaitForSeconds (1.0f);
		dialogFade.PlayForward ();
		monAppearEffect.gameObject.SetActive (true);
		yield return new WaitForSeconds (2.0f);

		GlobatData.gv ().isRareMonsterCombat = true;
		audio_manager.playCombatMissionBGM ();		
	}

	public void startCombat()
	{
		string scenename = GlobatData.getSceneName (GlobatData.sceneList.scene_CombatScreen);
		GlobatData.setLevelTranslation (0.0f, 1.0f, 0.5f, scenename);
	}


	void setMessageDisplay(string s)
	{
		// Stops the first fade and forces full alpha, so the toggle of messageFade2 starts from a
		// visible label.
		messageFade1.enabled = false;		
		messageLabel.alpha = 1.0f;
		messageFade2.Toggle ();		
		displayString = s;
		// The text swaps halfway through messageFade2, for example 0.4 s into a 0.8 s tween.
		Invoke ("doSetMessageDisplay", messageFade2.duration / 2.0f);
	}

	public void doSetMessageDisplay()
	{
		messageLabel.text = displayString;		
	}

	string generateWrongString ()
	{
		// D2 pads the random number to two digits, so 7 gives the key suffix 07.
		string s = Localization.Get (wrongPrefix + GlobatData.rndValue(1, 12).ToString("D2"));
		string t = Localization.Get (titlePrefix + GlobatData.rndValue(1, 11).ToString("D2"));

		s = s.Replace ("<title>", t); 

		// At the chosen index, the wrong message is replaced by a correct one naming the needed
		// unlimited skill.
		if (currentDisplayMessage == correctHintMessage) {
			s = Localization.Get (correctPrefix + GlobatData.rndValue (1, 6).ToString ("D2"));
			t = UnlimitedSkill.getUnlimitedSkillByID (neededUS).name;
			s = s.Replace ("<uskill>", t); 
		}	
		currentDisplayMessage++;
		return s;
	}

	string generateFailString ()
	{
		string s = Localization.Get (failPrefix + GlobatData.rndValue(1, 5).ToString("D2"));
		return s;
	}

	void disableSigilBtns()
	{
		foreach(UIButton s in sigilBtnArray)
		{
			s.isEnabled = false;
		}
	}

	void enableSigilBtns()
	{
		foreach(UIButton s in sigilBtnArray)
		{
			s.isEnabled = true;
		}
	}
}	
