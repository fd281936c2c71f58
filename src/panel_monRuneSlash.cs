/*
 * Runs a timed defence against a monster's rune attack: the player must press a random sequence of
 * nine numbered symbols before the monster's own symbols burn away. Start shows the sequence and a
 * warning. monMove keeps the buttons disabled for three seconds, starts the monster tweens and
 * destroys one monster symbol every half second. Correct presses drop the leading symbol and
 * rotate the sprite pool, while a wrong press locks the buttons for a second. Whichever side
 * finishes first sets its flag, and the other side checks that flag before acting, so only one
 * outcome runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class panel_monruneslash : MonoBehaviour {

	public List<GameObject> symbols;
	public GameObject[] qteButtons;
	public panel_monruneslash_qtesymbol[] monSymbolArray;
	
	public ParticleSystem shatterEffect;
	public ParticleSystem lightEffect;
	
	public TweenPosition monTextureMove;
	public TweenColor monTextureColor;
	public TweenAlpha monTextureFade;
	
	public GameObject 		skillTrigerEffect;
	public TweenAlpha		skillTrigerBG;
	public GameObject		skillAttackEffect;
	
	private bool fPlayerWin=false;
	private bool fMonWin=false;
	
	private sceneCtl_combat controller;
	/// <summary>
	/// Remaining symbols as digit characters; the first character is the one the next press must
	/// match.
	/// </summary>
	private string symbolString;
	/// <summary>
	/// Slot position of the last sprite, read once at Start. A cleared sprite is moved here and
	/// rejoins the end of the pool.
	/// </summary>
	private Vector3 lastSymbolPos;
	
	void Start () {
		controller = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		lastSymbolPos = symbols [symbols.Count - 1].transform.localPosition;
		setQTESymbolDisplay (9);
		controller.displayWarningMessage(Localization.Get("Combat_MessageMonRuneSlash"));
		
		// setQTESymbolDisplay enables the buttons through displayQteSymbols, so disableQteButton
		// has to come after it for the opening lock to hold.
		disableQteButton();
		StartCoroutine(monMove());
	}
	
	IEnumerator monMove ()
	{
		yield return new  WaitForSeconds(3f);
		
		enableQteButton();
		monTextureMove.enabled 			= true;
		monTextureFade.enabled 			= true;
		monTextureColor.enabled 		= true;
		
		// With n monster symbols, the last one is destroyed 3 + 0.5·n seconds after Start; the
		// player must finish within that window.
		foreach ( panel_monruneslash_qtesymbol temp in monSymbolArray)
		{
			yield return new  WaitForSeconds(0.5f);
			temp.destroySymbol();
		}
		
		fMonWin	=	true;
		// The player has already won, so the monster's attack is skipped.
		if(fPlayerWin){
			yield break;
		}
		skillTrigerEffect.SetActive(true);
		skillTrigerBG.PlayForward();
		
		disableQteButton();
		// The attack effect appears 1.5 s after the trigger, and damage lands 1.8 s after that.
		yield return new  WaitForSeconds(1.5f);
		skillAttackEffect.SetActive(true);
		
		yield return new  WaitForSeconds(1.8f);
		
		destoryPanel(false);
		controller.ComposeEffect_MonRuneSlash_damage ();
		controller.ShakeBig ();
	}
	
	
	public void descreaseQteSymbols (int btnNum)
	{
		if (controller.gameIsPause () || controller.checkPlayerDazeFlag ()) {
			return ;
		}
		
		// Presses after the sequence is cleared do nothing.
		if (symbolString.Length < 1) {
			return ;
		}
		
		// Symbols are single digits, so one character parsed as a number compares directly with
		// the button's number.
		int fiestNum = int.Parse (symbolString.Substring (0, 1));
		if (fiestNum == btnNum) 
		{
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn);
			symbolString = symbolString.Substring (1, symbolString.Length - 1);
			var temp = symbols [0];
			// Walking from the end, each sprite takes its predecessor's position, shifting the row
			// one slot toward the front. The old first sprite then moves to the last slot and
			// joins the end of the list, so list order keeps matching screen order.
			for (int i = symbols.Count - 1; i> 0 ; i--) 
			{
				symbols [i].transform.localPosition = new Vector3 (symbols [i - 1].transform.localPosition.x,
					symbols [i - 1].transform.localPosition.y, symbols [i - 1].transform.localPosition.z);
			}
			symbols.RemoveAt (0);
			temp.transform.localPosition = new Vector3 (lastSymbolPos.x, lastSymbolPos.y, lastSymbolPos.z);
			temp.GetComponent<TweenScale> ().ResetToBeginning ();
			temp.transform.localScale = new Vector3 (1, 1, 0);
			symbols.Add (temp);
			// Redrawing assigns the remaining digits to the sprites in order and hides the rest.
			// With "3152" and a press of 3, three sprites show 1, 5 and 2, and the recycled one is
			// hidden.
			displayQteSymbols (symbolString);
			if (symbolString.Length < 1 && !fMonWin) {
				fPlayerWin	=	true;
				destoryPanel (true);
			}

		} else {
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			disableQteButton ();
			// Invoke looks up the method by its name string, so renaming enableQteButton would
			// stop the unlock without a compile error.
			Invoke ("enableQteButton", 1);
		}	
	}
	
	public void setQTESymbolDisplay (int totalNum)
	{
		int i = totalNum;
		string temp = string.Empty;
		while (i > 0) {
			// Each digit selects a sprite named qteSymbol plus that digit, so the range here has
			// to match the sprites and the buttons' numbers.
			int randomNum = GlobatData.rndValue (1, 6);
			temp = temp + randomNum.ToString ();
			i--;
		}
		
		displayQteSymbols (temp);
		transform.GetComponent<TweenAlpha> ().PlayForward ();
	}
	
	private void displayQteSymbols (string symbolStr)
	{
		// Every redraw re-enables the buttons.
		enableQteButton ();
		symbolString	=	symbolStr;
		int cnt			=	0;
		
		foreach (GameObject img in symbols) 
		{
			UISprite tempSprite = img.GetComponent<UISprite> ();
			if (cnt < symbolString.Length) 
			{
				img.SetActive (true);
				img.transform.localScale = new Vector3 (1, 1, 0);
				int randomNum 		= int.Parse (symbolString.Substring (cnt, 1));
				string symnolName 	= string.Format ("qteSymbol{0}", randomNum)	;
				tempSprite.spriteName = symnolName;
				cnt ++;
			}
			else 
			{
				img.SetActive (false);
			}
		}
		
		// Only the front sprite's scale tween is replayed.
		TweenScale tempTween = symbols [0].GetComponent<TweenScale> ();
		tempTween.ResetToBeginning ();
		tempTween.PlayForward ();
	}
	
	private void disableQteButton ()
	{
		foreach (GameObject go in qteButtons) 
		{
			UISprite tempSprite = go.transform.GetComponent<UISprite> ();
			UIButton tempButton = go.transform.GetComponent<UIButton> ();
			panel_monruneslash_qtebtn tempScript = go.transform.GetComponent<panel_monruneslash_qtebtn> ();
			
			// The NGUI button state, both behaviours and the sprite colour are changed here;
			// enableQteButton reverses the same four settings.
			tempButton.isEnabled 		= false;
			tempButton.enabled 		= false;
			tempScript.enabled 		= false;
			tempSprite.color 			= Color.gray;
		}
	}
	
	private void enableQteButton ()
	{
		foreach (GameObject go in qteButtons) 
		{
			UISprite tempSprite = go.transform.GetComponent<UISprite> ();
			UIButton tempButton = go.transform.GetComponent<UIButton> ();
			panel_monruneslash_qtebtn tempScript = go.transform.GetComponent<panel_monruneslash_qtebtn> ();
			
			tempButton.isEnabled 	= true;
			tempButton.enabled 		= true;
			tempScript.enabled 		= true;
			
			tempSprite.color 			= Color.white;
		}
	}
	private void destoryPanel(bool playSnd){
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.recovery01);
		
		// Both outcomes pass through here. It shows the controller's symbol panel again, fades
		// this panel out, destroys it after two seconds and removes the effect.
		controller.symbolPanel.gameObject.SetActive (true);
		
		shatterEffect.Emit (50);
		lightEffect.Stop ();
		transform.GetComponent<TweenAlpha> ().PlayReverse ();
		DestroyObject (gameObject, 2f);
		controller.RemoveMonRuneSlashEffect ();
	}
}
