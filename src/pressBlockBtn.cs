using UnityEngine;

public class pressBlockBtn : MonoBehaviour {
	private sceneCtl_combat controller;
	public GameObject parentSprite;
	public float disappearDelay;
	
	public bool isCursedShield;
	public int damage;
	
	// Use this for initialization
	void Start () 
	{
		controller = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		// A second timer one second later covers the case where disappearDelay is zero;
		// destorySelf can run more than once, and each run counts the block down again.
		Invoke ("destorySelf", disappearDelay);
		// and this prevent the situation which disappearDelay might goes to zero
		Invoke ("destorySelf", disappearDelay + 1f);
		
		// change pressBlock sprite depth to the topest, make me can press it
		UISprite tempSprite = transform.gameObject.GetComponent<UISprite> ();
		tempSprite.depth = 100;
		
		// change its parents whaton sprite depth lower than pressblock, make them dont get in my way
		UISprite tempSprite2 = transform.parent.gameObject.GetComponent<UISprite> ();
		// The parent sprite is kept just under the shield so it cannot take the tap.
		tempSprite2.depth = 99;
	}
	
	private void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			
			// if the the block sprite about the cursedShield, send the message to combat script
			if (isCursedShield) {
				sceneCtl_combat combatScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
				Debug.Log ("cursed shield click");
				combatScript.cursed_shield_press (damage);
				combatScript.displayNormalMessage(Localization.Get("Combat_MessageCursedShield"));
			} else {
				controller.setPlayerBlockSuccess ();
				
				// Blocking a poison arrow spawns the hurt effect at the shield's spot.
				if (controller.currentMonsterSkill.r1 == Rune.RuneGameList.RUNE_MON_ATTACK_POISON_ARROW) {
					string path					= "Particle/EffectP_PoisonArrowHurtSelf";
					GameObject go				= (GameObject)Resources.Load(path);
					GameObject goTemp 			= NGUITools.AddChild(controller.gRoot, go);
					goTemp.transform.localPosition = transform.parent.localPosition;
				}
				
				
			}
			
			beginToDisappear();
			// The pending timers are not cancelled, so a pressed shield also reaches destorySelf
			// through them.
			Invoke ("destorySelf", 1f);
		}
	}
	
	private void beginToDisappear()
	{
		TweenAlpha tweenTemp = parentSprite.GetComponent<TweenAlpha> ();
		tweenTemp.enabled = true;
	}
	
	private void destorySelf()
	{
		controller.blockCountDown ();
		DestroyObject (parentSprite);
	}
}
