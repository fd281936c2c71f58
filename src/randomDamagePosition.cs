/*
 * Shows one floating damage label. It stays hidden for startDelay, moves to a random offset while
 * scaling and fading, and destroys itself when the fade is done. Block, dodge and critical results
 * change its text and motion.
 */
using UnityEngine;


public class randomDamagePosition : MonoBehaviour {	
	public int xRange;
	public int yRange;
	public int damageNumber;	
	public float startDelay;
	public bool isCritical = false;
	public bool isBlock = false;
	public bool isDodge = false;
	public bool attackerIsPlayer = false;
	
	private UILabel label;
	// Use this for initialization
	void Start () {
		TweenByPosition tPosition = transform.GetComponent<TweenByPosition>();
		TweenAlpha tAlpha = transform.GetComponent<TweenAlpha>();
		TweenScale tScale = transform.GetComponent<TweenScale>();
		
		label = transform.GetComponent<UILabel>();
		label.enabled = false;
		
		// Numbers hit by the enemy rise half as far and use 80% of the font size: size 30 becomes
		// 24.
		if(!attackerIsPlayer) {
			tPosition.to = new Vector3(0f, tPosition.to.y / 2, 0f);
			label.fontSize = (int)(label.fontSize * 0.8);
		}
		
		tPosition.to.x = GlobatData.rndValue(xRange*-1, xRange);
		// The y offset is added to the rise, while x is replaced by a value within ±xRange.
		tPosition.to.y += GlobatData.rndValue(yRange*-1, yRange);
		
		tPosition.delay = startDelay;
		tScale.delay = startDelay;
		// The fade keeps its own delay and adds startDelay to it. With a fade delay of 0.5 and a
		// startDelay of 0.3, it fades from 0.8 seconds and is destroyed at 2.8.
		tAlpha.delay += startDelay;
		
		Invoke("destorySelf", tAlpha.delay + 2f);
		Invoke("displaySelf", startDelay);
		
		label.text = damageNumber.ToString();
		
		// Block wins over dodge, and dodge wins over critical. Each one sets a fixed target, which
		// replaces the random offset, and halves the movement and scale times.
		if(isBlock) {
			label.text = Localization.Get("Combat_Block");
			tPosition.to = new Vector3(0f, 25f, 0f);
			tPosition.duration /= 2;
			tScale.duration /= 2;
		} else if(isDodge) {
			label.text = Localization.Get("Combat_Dodge");
			tPosition.to = new Vector3(0f, 25f, 0f);
			tPosition.duration /= 2;
			tScale.duration /= 2;
		} else if(isCritical) {
			label.color = Color.red;
			tPosition.to = new Vector3(0f, 50f, 0f);
			tPosition.duration /= 2;
			// A critical also doubles the final scale and turns the text red.
			tScale.to = new Vector3(tScale.to.x*2, tScale.to.y*2, tScale.to.z*2);
			tScale.duration /= 2;
		} 
		
		// The tweens are enabled last, so they start with the values set above.
		tPosition.enabled = true;
		tScale.enabled = true;
		tAlpha.enabled = true;
	}
	
	void displaySelf() {
		label.enabled = true;
	}
	
	void destorySelf() {
		GameObject.DestroyObject((GameObject)transform.gameObject);
	}	
}
