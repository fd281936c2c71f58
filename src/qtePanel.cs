/*
 * A quick-time-event panel for combat that builds a random sequence of button numbers and shows
 * each as a symbol sprite. The player must press the matching buttons in order. symbolString holds
 * the digits still left, and the symbols list holds the sprite objects in display order; a correct
 * press removes the first digit and rotates the first sprite to the last slot. A wrong press locks
 * all buttons for one second. When the sequence is empty, the panel re-shows the controller's
 * symbol panel, plays effects and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class qtePanel : MonoBehaviour {
	public List<GameObject> symbols;
	public GameObject[] qteButtons;

	public ParticleSystem shatterEffect;
	public ParticleSystem lightEffect;

	private sceneCtl_combat controller;
	private string symbolString;
	private Vector3 lastSymbolPos;

	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		// The last slot position is saved here, because rotation later moves the front sprite into
		// that spot.
		lastSymbolPos = symbols[symbols.Count-1].transform.localPosition;
		setQTESymbolDisplay(10);
	}

	//When qte symbol button is pressed
	public void descreaseQteSymbols(int btnNum) {
		// Presses are ignored while the game is paused or the player is dazed.
		if(controller.gameIsPause() || controller.checkPlayerDazeFlag()) {
			return;
		}
		if(symbolString.Length<1) {
			return;
		}
		// Each character is one button number. For example, with "3152", pressing 3 leaves "152".
		int firstSymbol = int.Parse(symbolString.Substring(0,1));
		if(firstSymbol == btnNum) {
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn);
			symbolString = symbolString.Substring(1,symbolString.Length-1);
			GameObject targetSymbol = symbols[0];
			// Working from the back, each sprite takes the position of the one before it. The
			// front sprite is then moved to the saved last position and appended, so list order
			// keeps matching screen order.
			for(int g=symbols.Count-1 ; g>0 ; g--) {
				symbols[g].transform.localPosition = new Vector3(symbols[g-1].transform.localPosition.x, symbols[g-1].transform.localPosition.y, symbols[g-1].transform.localPosition.z);
			}
			symbols.RemoveAt(0);
			targetSymbol.transform.localPosition = new Vector3(lastSymbolPos.x, lastSymbolPos.y, lastSymbolPos.z);
			targetSymbol.GetComponent<TweenScale>().ResetToBeginning();
			targetSymbol.transform.localScale = new Vector3(1,1,0);
			symbols.Add(targetSymbol);
			displayQteSymbols(symbolString);
			if(symbolString.Length < 1) {
				destoryPanel();
			}
		} else {
			audio_manager.playUISoundClip(audio_manager.SoundList.rune_symbol_btn_incorrect);
			disableQteButton();
			// The buttons come back after one second through a delayed Invoke.
			Invoke("enableQteButton", 1f);
		}
	}

	/// <summary>
	/// Builds totalNum random single digits, so Start's call with 10 gives a 10-character sequence.
	/// It shows them and fades the panel in.
	/// </summary>
	public void setQTESymbolDisplay(int totalNum) {
		int range = totalNum;
		//create random SymbolString
		string symbolStr = string.Empty;
		while(range > 0) {
			int buttonNumber = GlobatData.rndValue(1,6);
			symbolStr += buttonNumber.ToString();
			range--;
		}
		displayQteSymbols(symbolStr);
		transform.GetComponent<TweenAlpha>().PlayForward();
	}

	/// <summary>
	/// Buttons are re-enabled on each call. The first symbolStr.Length slots get the sprite
	/// "qteSymbol" plus their digit, and the rest are hidden. The front symbol's scale tween
	/// restarts to mark it as the next one.
	/// </summary>
	private void displayQteSymbols(string symbolStr) {
		enableQteButton();
		symbolString = symbolStr;
		int index=0;
		foreach(GameObject symbol in symbols) {
			UISprite symbolImage = symbol.GetComponent<UISprite>();
			if(index < symbolString.Length) {
				symbol.SetActive(true);
				symbol.transform.localScale = new Vector3(1,1,0);
				int btnNumber = int.Parse(symbolString.Substring(index,1));
				string symbolName = string.Format("qteSymbol"+btnNumber);
				symbolImage.spriteName = symbolName;
				index++;
			} else {
				symbol.SetActive(false);
			}
		}
		TweenScale tweenObj = symbols[0].GetComponent<TweenScale>();
		tweenObj.ResetToBeginning();
		tweenObj.PlayForward();
	}

	/// <summary>
	/// The UIButton and the qtePanelButton are both turned off so that OnClick stops forwarding
	/// presses, and the sprites are greyed.
	/// </summary>
	private void disableQteButton() {
		foreach(GameObject threeDGameObj in qteButtons) {
			UISprite qteButtonSprite = threeDGameObj.transform.GetComponent<UISprite>();
			UIButton qteButton = threeDGameObj.transform.GetComponent<UIButton>();
			qtePanelButton	qtePanelBtn	= threeDGameObj.transform.GetComponent<qtePanelButton>();
			qteButton.isEnabled = false;
			qteButton.enabled = false;
			qtePanelBtn.enabled = false;
			qteButtonSprite.color = Color.gray;
		}
	}

	private void enableQteButton() {
		foreach(GameObject threeDGameObj in qteButtons) {
			UISprite qteButtonSprite = threeDGameObj.transform.GetComponent<UISprite>();
			UIButton qteButton = threeDGameObj.transform.GetComponent<UIButton>();
			qtePanelButton	qtePanelBtn	= threeDGameObj.transform.GetComponent<qtePanelButton>();
			qteButton.isEnabled = true;
			qteButton.enabled = true;
			qtePanelBtn.enabled = true;
			qteButtonSprite.color = Color.white;
		}
	}

	/// <summary>
	/// The combat symbol panel is re-shown at once, while this panel fades and is destroyed after 2
	/// s.
	/// </summary>
	private void destoryPanel() {
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.recovery01);
		controller.symbolPanel.gameObject.SetActive(true);
		shatterEffect.Emit(50);
		lightEffect.Stop();
		transform.GetComponent<TweenAlpha>().PlayReverse();
		DestroyObject(this.gameObject, 2f);
	}
}
