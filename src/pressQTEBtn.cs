/*
 * Handles one QTE answer button. A click reports btnNum to the controller to clear matching
 * symbols. Holding the button for a second, when it is the controller's ParasiticBtn, ends the
 * parasitic effect attached to it: its end damage is applied and the effect is removed.
 */
using UnityEngine;

public class pressQTEBtn : MonoBehaviour {
	public int btnNum;
	public TweenByPosition [] runeBtns;
	public TweenByPosition [] qteBtns;
	
	private sceneCtl_combat controller;
	private bool QTEToggle = false;

    public bool TAG_WEB_EFFECT;
      
    private const float parasiticDispelDelay = 1.0f;
    private float parasiticDispelCurrentDelay = 0f;
    private bool longPressStart = false;
	
	// Use this for initialization
	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	void Update() {
		// The held time keeps counting even when this isn't the ParasiticBtn, so the effect ends
		// as soon as this button becomes it if the hold has already reached a second.
		if (longPressStart) {
			parasiticDispelCurrentDelay += Time.deltaTime;
			
			if( parasiticDispelCurrentDelay >= parasiticDispelDelay && controller.ParasiticBtn == transform.gameObject ) {
				// The effect is looked up by the name Unity gives an instantiated child, and
				// nothing happens if no such child is present.
				Transform temp = transform.FindChild("Panel_runeEffect_Parasitic(Clone)");
				if(temp != null) {
				controller.parasiticEndDamage(temp.GetComponent<runeEffect_Parasitic>().endDamageValue);	
                controller.RemoveParasiticEffect();
				}
			
				parasiticDispelCurrentDelay = 0f;
			
			// reset 
				longPressStart = false;
			
			}			
		}
	}
     

	
	void OnClick() {
		controller.descreaseQteSymbols(btnNum);
	}
	
	void OnPress(bool isPressed) {
		if(controller.combatFinish) return;
      	if(isPressed) { 
			longPressStart = true;
		}
		else { // release
			// Releasing the button resets the hold timer, so every dispel needs one continuous
			// second-long hold.
			parasiticDispelCurrentDelay = 0f;
			longPressStart = false;
		}
	}
	
	/// <summary>
	/// Only the switch to on shows the return button; switching off leaves it as it is.
	/// </summary>
	public void switchToggle() {		
		QTEToggle = !QTEToggle;
		if(QTEToggle) {
			controller.returnBtn.SetActive(true);
		}
	}		
}
