/*
 * Sets up a healing totem coloured by the player's god. setupTotmeColor converts the god's crystal
 * type to a colour index and sprite, then places the totem at y -200 and a random x and fades it
 * in. Every damageTotem call heals the player by healNumber through the controller. It then rolls
 * against destroyProb and returns true when the totem breaks. controlScript is a public field and
 * is not looked up here, so it must be assigned before activeHeal runs.
 */
using UnityEngine;

public class runeEffect_totemHeal : MonoBehaviour {
	public sceneCtl_combat controlScript;
	public GameObject effectParticle;
	public ParticleSystem effectParticle2;
	
	public ParticleSystem damageParticle;
	public ParticleSystem destroyParticle;
	
	public ParticleSystem stopRuneParticle01;
	public ParticleSystem stopRuneParticle02;
	
	public TweenAlpha myFade;
	public TweenRotation myShake;
	public UISprite mySprite;
	
	public float destroyProb = 50f;
	
	public int myColorNumber;
	public uint healNumber;
	
	string mySpriteName;
	
	// Use this for initialization
	public void setupTotmeColor () {
		
		string[] totemColorName = {"none_","red_","green_","purple_","white_","yellow_","blue_"};
		// The player's god value is cast to a crystal type. Any type outside the switch maps to 0,
		// which is the "none_" prefix.
		myColorNumber = crystalTypeToInt((GlobatData.crystalType)GlobatData.getPlayerGod()); 
		
		mySpriteName = totemColorName[myColorNumber];
		mySprite.spriteName = mySpriteName + "1";
		
		float runeWidth = transform.GetComponent<UIWidget>().width/2;
	
		int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth()-300f)*0.5f + runeWidth),(int)((GlobatData.getScreenWidth()-300f)*0.5f - runeWidth));
		// Unlike the random y of the damage totem, this one always sits at y -200.
		int yPos = -200;
	
		transform.localPosition = new Vector3(xPos,yPos,0);
		transform.localRotation = Quaternion.Euler(0,0,GlobatData.rndValue(-4,4));
		myFade.PlayForward();
		effectParticle.SetActive(true);
		StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.effect_corpse_appear,0.5f));
	}
	public void activeHeal(){
		
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.heal_heal1);
		controlScript.activeHealTotem(healNumber);
		
		stopRuneParticle01.Emit(6);
		stopRuneParticle02.Emit(2);
	}
	public bool damageTotem(){
		
		// The heal comes before the break roll, so the hit that breaks the totem still heals.
		activeHeal();
		myShake.Toggle();
		
		Debug.Log("destroyProb = " + destroyProb);
		
		// The totem breaks when destroyProb is above the dice100 roll. With the default of 50,
		// that is roughly half of all hits, depending on dice100's range.
		if(destroyProb > GlobatData.dice100()){
			destroyTotem();
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_RockThrowing);
			return true;
		}else {
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_pickaxe);
		}
		return false;
	}
	/// <summary>
	/// Both emitters stop spawning while live particles finish. The fade reverses, and the object
	/// is removed after 2 seconds.
	/// </summary>
	void destroyTotem(){
		effectParticle.GetComponent<ParticleSystem>().emissionRate = 0;
		effectParticle2.emissionRate = 0;
		destroyParticle.Emit(5);
		myFade.PlayReverse();
		Destroy(transform.gameObject,2);
	}
	/// <summary>
	/// The returned numbers match the positions in totemColorName. For example, CRYSTAL_PURPLE
	/// returns 3, which selects "purple_".
	/// </summary>
	int crystalTypeToInt(GlobatData.crystalType cType){
		switch(cType) {
			case GlobatData.crystalType.CRYSTAL_RED:
				return 1;
			case GlobatData.crystalType.CRYSTAL_GREEN:
				return 2;
			case GlobatData.crystalType.CRYSTAL_PURPLE:
				return 3;
			case GlobatData.crystalType.CRYSTAL_WHITE:
				return 4;
			case GlobatData.crystalType.CRYSTAL_YELLOW:
				return 5;
			case GlobatData.crystalType.CRYSTAL_BLUE:
				return 6;
			default:
				return 0;
		}
	}
	
	
	
}
