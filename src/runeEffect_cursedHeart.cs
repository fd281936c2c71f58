/*
 * A cursed heart holding two color numbers. While it is hidden, checkCursetHeartColor clears
 * whichever color matches the given number to 0, and once both are 0 the heart appears with
 * freshly rolled colors. Each number maps to a particle color, and any unknown number falls back
 * to red.
 */
using UnityEngine;

public class runeEffect_cursedHeart : MonoBehaviour {
	public ParticleSystem topParticle;
	public ParticleSystem bottomParticle;
	public int topColor, bottomColor;			
	public bool isAppear;
	public TweenAlpha myFade;
	
	public void displayCursedHeart(bool isDisplay){
		isAppear = isDisplay;
		if(isAppear){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_cursedHeart);
			myFade.PlayForward();
			setParticleColor();
		}else{
			myFade.PlayReverse();
			topParticle.enableEmission = false;
			bottomParticle.enableEmission = false;
		}
	}
	
	public void destroyCursedHeart(){
		myFade.PlayReverse();
		topParticle.enableEmission = false;
		bottomParticle.enableEmission = false;
		// The object is removed two seconds after the fade and the emission stop begin.
		GameObject.DestroyObject(transform.gameObject,2);
	}
	
	/// <summary>
	/// Ignored while the heart is shown. A number that matches neither color changes nothing.
	/// </summary>
	public void checkCursetHeartColor(int number){
		// check can use number;
		if(isAppear){
			return;
		}
		// Only one color is cleared per call. Because the bottom is 7 minus the top, the two
		// integers can never be equal.
		if(number == topColor){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_blasphemy);

			topColor = 0;
		}else if(number == bottomColor){
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_blasphemy);

			bottomColor = 0;
		}
		
		// For example, with top 2 and bottom 5, calls with 2 and then 5 clear both and reveal the
		// heart, which rolls a new pair.
		if(topColor == 0 && bottomColor == 0){
			displayCursedHeart(true);
		}
	}
	
	public void setParticleColor(){
		
		topColor = GlobatData.rndValue(1, 6);
		// Top 2 gives bottom 5, and top 6 gives bottom 1.
		bottomColor = 7 - topColor;
		topParticle.startColor = getColorByNumber(topColor);
		bottomParticle.startColor = getColorByNumber(bottomColor);
		topParticle.enableEmission = true;
		bottomParticle.enableEmission = true;
	}
	private Color32 getColorByNumber(int number){
		switch(number){
		case 1:
			return Color.red;
		case 2:
			return Color.green;
		case 3:
			return new Color(230, 0, 255);
		case 4:
			return Color.white;
		case 5:
			return Color.yellow;
		case 6:
			return Color.blue;
		default:
			return Color.red;
		}
	}
}
