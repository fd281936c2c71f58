/*
 * Runs the opening of a chest on the chest panel: a click plays the open tweens, sound and
 * particles, grants a reward, and fills in the resource icon and value, and timed Invoke calls
 * then reveal the resource panel and play the label sounds. There are three paths: the ET mission
 * draw, which grants a god gift or gold; a mimic chest, whose tweens lead to setMimicImage and
 * then enterCombat, which loads the combat scene; and a resource chest. Lucky chests credit the
 * saved totals through GlobatData, while ordinary chests add to the adventure_* totals of the run.
 * Once taps are enabled, a tap closes and destroys the panel.
 */
using UnityEngine;

public class btn_chest_press : MonoBehaviour {
	public TweenScale		particelEffect;
	public ParticleSystem	openEffect;
	public TweenAlpha		brightEffect;
	public GameObject		resourcePanel;
	public UISubLabel		resourceValue;
	public UISprite			resourceIcon;
	public ParticleSystem	Particle_labelAppear;
	public tapToContinue	tapLayer;
	public GameObject		chestPanel;
	public UISubLabel		mimicTitle;

	/// <summary>
	/// This is set on the first click and never cleared, so every later press and click is ignored
	/// while the chest opens.
	/// </summary>
	bool					animateIsPlay = false;

	/// <summary>
	/// Holds the monster kind of a mimic chest, kept from OnClick so setMimicImage and enterCombat
	/// can build the monster.
	/// </summary>
	Monster.MonsterList		mimicType;
	
	chestPanel				chestScript;
	
	// Use this for initialization
	void Start () {
		// The tap layer calls exitChestPanel after enableResourceValueLabel has switched taps on.
		tapLayer.tapScreen		= (tapToContinue.TapScreen)exitChestPanel;
		// The chestPanel script sits two levels up the hierarchy, and its isETMissionChest,
		// isLuckyChest and chestID choose the reward path in OnClick.
		chestScript	= transform.parent.parent.GetComponent<chestPanel>( );
	}
	
	void OnPress ( bool isPressed ) {
		if( animateIsPlay )
			return;
		if( isPressed )
			transform.localScale = new Vector3( 0.95f, 0.95f, 0.95f );
		else
			transform.localScale = new Vector3( 1, 1, 1 );
	}
	
	void OnClick( ) {
		if( animateIsPlay )
			return;
		animateIsPlay = true;

		//////////////////////////////	抽抽樂
		if( chestScript.isETMissionChest ) {
			int resValue = 0;
			transform.GetComponent<TweenAlpha>( ).duration = 0.25f;
			transform.GetComponent<TweenScale>( ).duration = 0.25f;
			// The draw shortens both tweens to 0.25 s and grows the chest to 1.2 scale while it
			// fades.
			transform.GetComponent<TweenScale>( ).to = new Vector3( 1.2f, 1.2f, 1 );
			
			audio_manager.playEventSoundClip( audio_manager.EventSoundList.event_chestOpen );
			
			transform.GetComponent<TweenAlpha>( ).PlayForward( );
			transform.GetComponent<TweenScale>( ).PlayForward( );
			DestroyObject( particelEffect.gameObject, 0.25f );
			
			// The resource panel appears at 0.75 s, after the 0.25 s open tweens finish, and
			// non-lucky chests also get the loot sound at 2 s.
			Invoke( "enableResourcePanel", 0.75f );
			if( !chestScript.isLuckyChest )
				Invoke( "playLabelSound", 2.0f );

			GodGift.GodGiftList godItem = GodGift.getETMissionGodGift( );

			// A god gift is granted only while the player holds fewer than 10 of it. From 10 on,
			// the draw pays 1500 to 3000 gold instead.
			if( GodGift.checkTotalGodGiftCount( godItem ) < 10 ) {
				resValue = 1;
				resourceIcon.spriteName	= GodGift.getGodGiftSpriteNameByID( godItem );
				
				GlobatData.addGodGiftCount( godItem, resValue );
			}
			else {
				resValue = GlobatData.rndValue( 1500, 3000 );
				resourceIcon.spriteName	= "res_gold";
				
				GlobatData.addGold( resValue );
			}

			string	strRes = resValue.ToString( );
			
			resourceValue.setTextContent( "x" + strRes );

			// Returning here keeps the Chest table path below from running for the draw.
			return;
		}
		/////////////////////////////////////////////////////

		Chest chest						= Chest.getChestByID( chestScript.chestID );
		
		// A mimic chest grants nothing here. It plays the UIPlayTween and keeps the monster kind
		// for the fight.
		if( chest.treasure_type == Chest.treasureType.treasureType_Mon ) {
			audio_manager.playUISoundClip( audio_manager.SoundList.Btn_LuckyChestMimic );
			
			mimicType						= chest.monType;
			transform.GetComponent<UIPlayTween>( ).Play( true );
			
			DestroyObject( particelEffect.gameObject, 0.25f );
		}
		else {
			// Lucky chests keep their default tween settings and add the bright tween and open
			// particles. Other chests use the same 0.25 s timing and 1.2 scale as the draw.
			if( chestScript.isLuckyChest ) {
				audio_manager.playUISoundClip( audio_manager.SoundList.Btn_LuckyChest );
				
				brightEffect.PlayForward( );
				openEffect.Play( );
			}
			else {
				transform.GetComponent<TweenAlpha>( ).duration = 0.25f;
				transform.GetComponent<TweenScale>( ).duration = 0.25f;
				transform.GetComponent<TweenScale>( ).to = new Vector3( 1.2f, 1.2f, 1 );
				
				audio_manager.playEventSoundClip( audio_manager.EventSoundList.event_chestOpen );
			}
			
			transform.GetComponent<TweenAlpha>( ).PlayForward( );
			transform.GetComponent<TweenScale>( ).PlayForward( );
			DestroyObject( particelEffect.gameObject, 0.25f );
			
			Invoke( "enableResourcePanel", 0.75f );
			if( !chestScript.isLuckyChest )
				Invoke( "playLabelSound", 2.0f );
			
			// treasure_value is shown unchanged. A lucky chest adds it to the saved totals;
			// otherwise it is cast to uint and added to the run's adventure total for that
			// resource.
			int resValue					= chest.treasure_value;
		
			switch( chest.treasure_type ) {
			case Chest.treasureType.treasureType_Gold:
				resourceIcon.spriteName	= "res_gold";
				if( chestScript.isLuckyChest )
					GlobatData.addGold( resValue );
				else
					GlobatData.gv( ).adventure_Gold	+= (uint)resValue;
				break;
				
			case Chest.treasureType.treasureType_Shard:
				resourceIcon.spriteName	= "res_shard";
				if( chestScript.isLuckyChest )
					GlobatData.addShard( resValue );
				else
					GlobatData.gv( ).adventure_Shard	+= (uint)resValue;
				break;
				
			case Chest.treasureType.treasureType_Crystal_Red:
				resourceIcon.spriteName	= "res_c_red";
				if( chestScript.isLuckyChest )
					GlobatData.addCrystal( GlobatData.crystalType.CRYSTAL_RED, resValue );
				else
					GlobatData.gv( ).adventure_Crystal_Red	+= (uint)resValue;
				break;
				
			case Chest.treasureType.treasureType_Crystal_Green:
				resourceIcon.spriteName	= "res_c_green";
				if( chestScript.isLuckyChest )
					GlobatData.addCrystal( GlobatData.crystalType.CRYSTAL_GREEN, resValue );
				else
					GlobatData.gv( ).adventure_Crystal_Green += (uint)resValue;
				break;
				
			case Chest.treasureType.treasureType_Crystal_Purple:
				resourceIcon.spriteName	= "res_c_purple";
				if( chestScript.isLuckyChest )
					GlobatData.addCrystal( GlobatData.crystalType.CRYSTAL_PURPLE, resValue );
				else
					GlobatData.gv( ).adventure_Crystal_Purple += (uint)resValue;
				break;
				
			case Chest.treasureType.treasureType_Crystal_White:
				resourceIcon.spriteName	= "res_c_white";
				if( chestScript.isLuckyChest )
					GlobatData.addCrystal( GlobatData.crystalType.CRYSTAL_WHITE, resValue );
				else
					GlobatData.gv( ).adventure_Crystal_White += (uint)resValue;
				break;
				
			case Chest.treasureType.treasureType_Crystal_Yellow:
				resourceIcon.spriteName	= "res_c_yellow";
				if( chestScript.isLuckyChest )
					GlobatData.addCrystal( GlobatData.crystalType.CRYSTAL_YELLOW, resValue );
				else
					GlobatData.gv( ).adventure_Crystal_Yellow	+= (uint)resValue;
				break;
				
			case Chest.treasureType.treasureType_Crystal_Blue:
				resourceIcon.spriteName	= "res_c_blue";
				if( chestScript.isLuckyChest )
					GlobatData.addCrystal( GlobatData.crystalType.CRYSTAL_BLUE, resValue );
				else
					GlobatData.gv( ).adventure_Crystal_Blue	+= (uint)resValue;
				break;
			}

			string	strRes = resValue.ToString( );

			resourceValue.setTextContent( "x" + strRes );
		}
	}

	public void mimicAnimate( ) {
		brightEffect.PlayForward( );
	}
	
	/// <summary>
	/// Replaces the chest image with the mimic's texture at the texture's own size, shows the
	/// monster name followed by the localized appear text, and plays tween group 3. The monster
	/// sound follows at 0.5 s and the fight at 2 s.
	/// </summary>
	public void setMimicImage( ) {
		Debug.Log( "mimicType = " + mimicType );
		
		Monster mon			= Monster.getMonsterByID( mimicType, false );
		
		string imgSrc		= GlobatData.getMonsterImage( mon );
		Texture2D texture	= (Texture2D)Resources.Load( imgSrc, typeof(Texture2D) );
		
		transform.GetComponent<UITexture>( ).SetDimensions( texture.width, texture.height );
		transform.GetComponent<UITexture>( ).mainTexture		= texture;
		
		mimicTitle.setTextContent( mon.name + Localization.Get( "evact_appear" ) );
		mimicTitle.GetComponent<TweenAlpha>( ).PlayForward( );
		
		transform.GetComponent<UIPlayTween>( ).tweenGroup		= 3;
		transform.GetComponent<UIPlayTween>( ).Play( true );
		
		Invoke( "enterCombat", 2.0f );
		Invoke( "playMimicSound", 0.5f );
	}

	public void playMimicSound( ) {
		audio_manager.playMonsterSoundClip( audio_manager.MonsterSoundList.m33擬態怪 );
	}
	
	/// <summary>
	/// A lucky chest fight is flagged and refills adventure_HP to the player's real HP. The enemy
	/// is a new monster built from mimicType, a combat BGM is chosen if none is set, and the screen
	/// fades to the combat scene.
	/// </summary>
	public	void	enterCombat( ) {
		audio_manager.playUISoundClip( audio_manager.SoundList.effect_dungeon_explore_rare_boss_appear );
		
		if( chestScript.isLuckyChest ) {
			GlobatData.gv( ).isLuckyChestFight	= true;
			GlobatData.gv( ).adventure_HP		= GlobatData.playerRealHP( );
		}
		
		mimicTitle.gameObject.SetActive( false );
		GlobatData.gv( ).combatEnemy	= Monster.getMonsterByID( mimicType, true );
		
		if( GlobatData.gv( ).combatBGM_normal == audio_manager.BGMList.noneMusic )
			audio_manager.randomizeCombatBGM( );
			
		string sceneName	= GlobatData.getSceneName( GlobatData.sceneList.scene_CombatScreen );
		
		GlobatData.setLevelTranslation( 0.5f, 0.5f, 0.5f, sceneName );
	}

	void	enableResourcePanel( ) {
		resourcePanel.SetActive( true );
	}

	/// <summary>
	/// Moves the label particle right by 30 units for each character after the first so it lands at
	/// the end of the text; "x250" has 4 characters, giving +90. The shift adds to the current x on
	/// every call.
	/// </summary>
	public void enableResourceValueLabel( ) {
		string resValueStr = resourceValue.transform.GetComponent<UILabel>( ).text;
		resourceValue.gameObject.SetActive( true );

		Particle_labelAppear.transform.localPosition = new Vector3( Particle_labelAppear.transform.localPosition.x + (resValueStr.Length-1)*30f, 0f, 0f );

		// Both paths turn the back-key check back on. A lucky chest plays its particle, plays the
		// label sound at 0.9 s and waits 3 s before a tap can close the panel; other chests wait 1
		// s.
		if( chestScript.isLuckyChest ) {
			Particle_labelAppear.Play( );
			Invoke( "playLabelSound", 0.9f );

			GlobatData.setCheckBackKeyOnOff( true );
			tapLayer.enableTapAfter( 3.0f );
		}
		else {
			GlobatData.setCheckBackKeyOnOff( true );
			tapLayer.enableTapAfter( 1.0f );
		}
	}

	public void playLabelSound( ) {
		if( chestScript.isLuckyChest )
			audio_manager.playUISoundClip( audio_manager.SoundList.effect_lucky_chest_resource_label );
		else
			audio_manager.playEventSoundClip( audio_manager.EventSoundList.event_chestLoot );
	}
	
	/// <summary>
	/// Lets chestPanel run exitPanel first, then destroys the panel object 0.25 s later.
	/// </summary>
	void	exitChestPanel( ) {
		chestPanel.GetComponent<chestPanel>().exitPanel( );
		DestroyObject( chestPanel, 0.25f );
	}
}
