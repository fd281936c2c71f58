/*
 * Runs the countdown to the enemy's next skill and shows its progress on two fill sprites.
 * skillCountdown arms the button, and Update advances the timer only while the game isn't paused
 * and the enemy isn't dazed. When the timer reaches totalSkillTime, Update applies the skill
 * through the controller and disarms itself until the next skillCountdown call. Tapping an armed
 * button shows the description of the current monster skill.
 */
using UnityEngine;

public class pressMonsterSkillBtn : MonoBehaviour {
	public Texture2D normalImage;
	public Texture2D pressedImage;
	public Rune.RuneGameList skillID;
	public UISprite countL; 
	public UISprite countR;
	
	private sceneCtl_combat controller;
	
	public float totalSkillTime;
	public float currentSkillTime;
	public combatScreen_monsterImage monImageCtl;
	private bool btnIsActive = false;

	// Use this for initialization
	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}	
	void Update () {
		if( controller.gameIsPause() || ! btnIsActive) {
			return;
		}

        if(controller.checkEnemyDazeFlag()) {
            return;
        }
		
		// The timer pauses rather than resets while paused or dazed, so it resumes from the same
		// point.
		currentSkillTime += Time.deltaTime;	
		
		// Lerp clamps the ratio to 0..1, so with a total of 5 and 2.5 seconds elapsed both sprites
		// fill to 0.5. A total of 0 makes the ratio infinite, which clamps to 1, and the skill
		// fires on the first counted frame.
		countL.fillAmount = Mathf.Lerp(0, 1, currentSkillTime / totalSkillTime);		
		countR.fillAmount = Mathf.Lerp(0, 1, currentSkillTime / totalSkillTime);	
		
		if(currentSkillTime >= totalSkillTime) {
			monImageCtl.setContainerScale();
			// play monster skill anm
			controller.applyMonsterSkill();
			transform.GetComponent<TweenAlpha>().PlayForward();
			transform.GetComponent<TweenRotation>().PlayForward();
			// Clearing the flag makes the skill fire once per countdown.
			btnIsActive = false;			
		}
	}
	
	/// <summary>
	/// Changes only the total and keeps elapsed time, so with 3 seconds elapsed a new total of 2
	/// fires on the next counted frame.
	/// </summary>
	public void updateSkillCountDownTime(float totalTime) {
		totalSkillTime = totalTime;	
	}
	
	public void disableSkillBtn() {
		transform.gameObject.SetActive(false);	
	}
	
	public void skillCountdown(float totalTime){
		
		totalSkillTime = totalTime;	
		currentSkillTime = 0;
		countL.fillAmount = 0;
		countR.fillAmount = 0;
		
		transform.GetComponent<TweenAlpha>().ResetToBeginning();
		// Playing the rotation in reverse returns the button to its armed pose after the forward
		// play that followed the last skill.
		transform.GetComponent<TweenRotation>().PlayReverse();
		btnIsActive = true;
		transform.gameObject.SetActive(true);
	}
	
	void OnPress(bool isPressed) {	
		if(GlobatData.gv().isGuideCombat) return;
		
		UITexture temp = transform.FindChild("btnTexture").GetComponent<UITexture>();		
		
		if(isPressed) {
			temp.mainTexture = pressedImage;
		} else 	{
			temp.mainTexture = normalImage;
		}
	}
	
	void OnClick() {
		if(GlobatData.gv().isGuideCombat) return;
		// A disarmed button ignores clicks, so the hint and description appear only during a
		// countdown.
		if( ! btnIsActive) { return ; }
		
		GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_PRESS_MONSTER_SKILL_HINT);
		
		controller.tapMonsterSkillHint.SetActive(false);

		// Display_skill_description 
		controller.displaySkillDescription(controller.currentMonsterSkill, null, false, GodGift.GodGiftList.GOD_GIFT_NONE, GlobatData.crystalType.CRYSTAL_RED);


	}
}
