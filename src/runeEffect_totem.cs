/*
 * Sets up a breakable totem of random colour. setupTotmeColor takes a colour index from
 * rndValue(1,6), shows frame 1 of that colour's sprite, and places the totem at a random x near
 * the bottom with a slight tilt. It then fades the totem in and starts its particles. Each
 * damageTotem call advances the sprite one frame and returns true on the third hit, which destroys
 * the totem. stopRuneCast only plays sounds and particle bursts.
 */
using UnityEngine;

public class runeEffect_totem : MonoBehaviour {
	
	public GameObject effectParticle;
	public ParticleSystem damageParticle;
	public ParticleSystem destroyParticle;
	
	public ParticleSystem stopRuneParticle01;
	public ParticleSystem stopRuneParticle02;
	
	public TweenAlpha myFade;
	public TweenRotation myShake;
	public UISprite mySprite;
	
	public int myColorNumber;
	
	int currentDamage = 0;
	string mySpriteName;
	
	// Use this for initialization
	public void setupTotmeColor () {
		
		string[] totemColorName = {"none_","red_","green_","purple_","white_","yellow_","blue_"};
		myColorNumber = GlobatData.rndValue(1,6); 
		
		mySpriteName = totemColorName[myColorNumber];
		// Sprite names are a colour prefix plus a frame number, for example "red_1" for an
		// undamaged red totem.
		mySprite.spriteName = mySpriteName + "1";
		
		float runeWidth = transform.GetComponent<UIWidget>().width/2;
	
		int xPos = GlobatData.rndValue((int)(-(GlobatData.getScreenWidth()-300f)*0.5f + runeWidth),(int)((GlobatData.getScreenWidth()-300f)*0.5f - runeWidth));
		int yPos = GlobatData.rndValue(-180,-170);
		Debug.Log("runeEffect_runeImpact xPos = " + xPos + " yPos = " + yPos);
		transform.localPosition = new Vector3(xPos,yPos,0);
		transform.localRotation = Quaternion.Euler(0,0,GlobatData.rndValue(-4,4));
		myFade.PlayForward();
		effectParticle.SetActive(true);
		StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.effect_corpse_appear,0.5f));
	}
	public void stopRuneCast(){
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_trueSeeing);
		audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
		stopRuneParticle01.Emit(10);
		stopRuneParticle02.Emit(2);
	}
	public bool damageTotem(){
		
		// Hits cap at 3, so frames go 2, 3, 4. Example: the third call sets currentDamage to 3,
		// shows "red_4", destroys the totem and returns true. Any later call keeps frame 4, calls
		// destroyTotem again and returns true again.
		currentDamage++;
		if(currentDamage > 3){
			currentDamage = 3;
		}
		mySprite.spriteName = mySpriteName + (currentDamage+1).ToString();
		
		damageParticle.Emit(3);
		myShake.Toggle();
		
		if(currentDamage == 3){
			destroyTotem();
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_RockThrowing);
			return true;
		}else {
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_pickaxe);
		}
		return false;
	}
	/// <summary>
	/// Zero emission stops new particles while live ones finish. The fade reverses, and the object
	/// is removed after 2 seconds.
	/// </summary>
	void destroyTotem(){
		effectParticle.GetComponent<ParticleSystem>().emissionRate = 0;
		destroyParticle.Emit(5);
		myFade.PlayReverse();
		Destroy(transform.gameObject,2);
	}
}
