/*
 * Shows one sigil sprite on the seal panel and runs its tweens for a match, a fade-out or removal.
 */
using UnityEngine;

public class sealEventSymbol : MonoBehaviour {	
	public sealEventPanel controller;
	public UISprite mySprite;
	public int mySymbolNumber;
	public TweenRotation myRotate;
	public TweenAlpha myFade;
	public TweenScale myScale;
	public TweenPosition myPos;

	public void setDisplaySymbol(int symbolNumber)
	{
		mySymbolNumber = symbolNumber;
		mySprite.spriteName = controller.symbolNameArray [mySymbolNumber];
	}

	public void setCorrectEffect()
	{
		myRotate.PlayForward ();
	}

	public void destroyEffect()
	{
		myFade.enabled = true;
	}

	public void fadeEffect()
	{
		// Only a symbol whose rotation finished, as after a match, turns back before it moves and
		// scales away.
		if (myRotate.tweenFactor == 1) 
		{
			myRotate.PlayReverse ();
		}

		myPos.enabled = true;
		myScale.enabled = true;
	}
}
