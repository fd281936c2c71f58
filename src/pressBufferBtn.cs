/*
 * Shows one buffer's icon with a fill and a countdown, and ends the buffer when its time runs out.
 * Awake caches the cooldown sprite, the label children and the combat controller from the assigned
 * camera; coolDownCount starts the timing. Update advances the buffer's elapsed time while the
 * game isn't paused and, at the end, removes the buffer from whichever side owns it. Clicking
 * shows the buffer's description.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class pressBufferBtn : MonoBehaviour{
	public Buffer 					buf;
	public List<Buffer> 			bufList;
	public Camera 					controller;
	
	private UISprite 				coolDownIcon;
	private UILabel 				coolDownLabel;
	
	private sceneCtl_combat 		combatControl;
	
	private bool 					coolDownStart;
	public bool						isPause;
	
	private bool					setButtonDefaultColor;
	
	void Awake(){
		getUIComponent();
	}
	
	private void getUIComponent(){
		
		coolDownIcon	= transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
		coolDownLabel 	= transform.FindChild("Label_countDown").GetComponent<UILabel>();
		combatControl 	= controller.GetComponent<sceneCtl_combat> ();
		 
		Debug.Log(transform.name + "getUIComponent");
	}
	
	
	void Start () {


	}
	
	void Update () {
		// The button's default colour is set once, on the first Update.
		if(!setButtonDefaultColor){
			setButtonDefaultColor	= true;
			transform.GetComponent<UIButton>().defaultColor	=	Color.white;
		}
		if(combatControl.gameIsPause()){ return ; } 
		if (coolDownStart) {
			buf.CurrentDuration += Time.deltaTime;
			coolDownIcon.fillAmount = Mathf.Lerp(0,1,buf.CurrentDuration / buf.TotalDuration);
			// A buffer still marked isStillBuffer keeps running past its total duration, with the
			// fill held full.
			if( (buf.CurrentDuration >= buf.TotalDuration) && !buf.isStillBuffer ){
				coolDownStart = false;
				Player bufferOwner;
				bool  bPlayer;
				// Ownership is decided by which list object this icon was given: the enemy's buff
				// or debuff list means the enemy, and any other list means the player.
				if(bufList == combatControl.enemyBuffer || bufList == combatControl.enemyDeBuffer){
					bufferOwner	= combatControl.enemy;
					bPlayer		= false;
				}else{
					bufferOwner = combatControl.player;
					bPlayer 	= true;
				}
				// The DIR and END checks and the removal run only if the owner still holds the
				// buffer.
				if(Buffer.checkHasBuffer(bufferOwner ,buf.ID) ){
					combatControl.check_DIR_Buffer(buf, bufferOwner ,bPlayer ,false);
					combatControl.check_END_Buffer(buf, bufferOwner);
					combatControl.removeBuffer(buf.ID, bufferOwner);
				}
			}
		}

	}
	
	public void coolDownCount(){
		// Fetches the UI parts again if Awake has not cached them yet.
		if(coolDownIcon == null){
			getUIComponent();
		}
		
		coolDownStart = true;
		coolDownIcon.fillAmount= 0;
		StartCoroutine (updateCountDownLabel());
	}
	
	private void OnClick ()
	{
		GodGiftBuf godgfTemp	=	 combatControl.checkGodGiftBufIdx(buf.ID);
		if(godgfTemp != null){
			combatControl.displaySkillDescription (Skill.composeTempSkill(buf.ID,1), null,false
				, godgfTemp.myGodGiftID, godgfTemp.myCrystalType);
		}else{
			combatControl.displaySkillDescription (null, buf,false
				, GodGift.GodGiftList.GOD_GIFT_NONE, GlobatData.crystalType.CRYSTAL_RED);
		}
		
	}
	
	private IEnumerator updateCountDownLabel(){
		while (coolDownStart && !combatControl.combatFinish) {
						// Shows whole seconds remaining, truncated: a total of 10 with 3.4 elapsed
						// shows 6. The label refreshes about every 0.9 s until the cooldown stops
						// or combat finishes.
						int displayCnt = (int)(buf.TotalDuration - buf.CurrentDuration);
						coolDownLabel.text = displayCnt.ToString ();
						yield return new WaitForSeconds(0.9f);
				}
	}
}
