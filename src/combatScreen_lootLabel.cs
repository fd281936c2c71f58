/*
 * Sets up one loot entry on the combat result screen. Its sprite is a crystal or god gift icon,
 * its label shows the amount, and its scale and fade tweens share one start delay.
 */
using UnityEngine;

public class combatScreen_lootLabel : MonoBehaviour {
	
	public string[] crystalSprite;
	
	public UILabel lootLabel;
	
	public UIWidget particleBottom;
	
	/// <summary>
	/// type is 1-based, so type 1 uses crystalSprite[0]. A type above the array length is logged as
	/// an error and leaves the sprite unchanged.
	/// </summary>
	public void setCrystalSprite(int type){
		Debug.Log("setCrystalSprite "+type);
		
		if(type <= crystalSprite.Length) {
			Debug.Log(crystalSprite[type-1]);
			GetComponent<UISprite>().spriteName = crystalSprite[type-1];
		}else{
			Debug.LogError("setCrystalSprite "+type);
		}
	}
	
	public void setGodGiftSprite(GodGift.GodGiftList gID){
		GetComponent<UISprite>().spriteName = GodGift.getGodGiftSpriteNameByID(gID);
	}
	
	
	public void setLootLabel(int value, float startDelay){
		lootLabel.text = value+"";
		
		TweenScale tws = GetComponent<TweenScale>();
		tws.delay = startDelay;
		
		TweenAlpha twa = GetComponent<TweenAlpha>();
		twa.delay = startDelay;
		
		// Only positive amounts activate the object. An amount of 0 or less leaves its active
		// state as it was.
		if(value > 0){
			gameObject.SetActive(true);
		}
	}
	
	
	
}
