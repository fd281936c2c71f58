/*
 * Button that moves crystals of one type from the player's stock into the potion being made on
 * sceneCtl_MakePotion. A click moves one step. Holding the button starts repeating after 0.5
 * seconds, one step every 0.1 seconds, and the step size grows the longer it is held. The working
 * count lives in the label text and in myCrystalValue, and only updateMyValueToDb writes it back
 * to GlobatData.
 */
using UnityEngine;

public class makePotion_crystalBtn : MonoBehaviour {

	public sceneCtl_MakePotion myControlPanel;
	public GlobatData.crystalType myCrystalType;
	public UILabel myValueLabel;
	public AudioSource addAbilitySound;
	int myCrystalValue;
	/// <summary>
	/// Number of crystals moved per step; reset to 1 on every press and every release.
	/// </summary>
	int percentage_change_unit = 1;
	float PERCENTAGE_CHANGE_START = 0.5f;
	float PERCENTAGE_CHANGE_INTERVAL = 0.1f;
	float percentage_current_interval;
	float totalPressTime;
	bool longPressStart;
	bool updateStart;

	public void updateMyDisplay(){
		myCrystalValue = (int)GlobatData.getCrystal(myCrystalType);
		myValueLabel.text = myCrystalValue.ToString();
	}
	
	void Update(){
		if (longPressStart && updateStart == false){
			percentage_current_interval += Time.deltaTime;
			if (percentage_current_interval >= PERCENTAGE_CHANGE_START){ //0.5sec
				updateStart = true;
			}	
		}
		if (updateStart){
			percentage_current_interval += Time.deltaTime;
			if (percentage_current_interval >= PERCENTAGE_CHANGE_INTERVAL){ //0.1sec
				percentage_current_interval = 0;
				totalPressTime++;
				// Every 16 repeats, about 1.6 seconds, the step grows by 20 when currentMakeType
				// is 1 and by 4 otherwise.
				if (totalPressTime > 15){
					totalPressTime = 0;
					
					if ( (int)myControlPanel.currentMakeType == 1 ){
						percentage_change_unit += 20;
					} else {
						percentage_change_unit += 4;
					}
				}
				updatePercentage();
			}
		}
	}
	
	
	
	void OnPress(bool isPressed){
		updateStart = false;
		percentage_change_unit = 1;
		Debug.Log("reset percentage_change_unit");
		percentage_current_interval = 0;
		if (isPressed){
			longPressStart = true;
			if (GlobatData.GetSoundOnOff()){
				addAbilitySound.enabled = true;
			}
		} else {
			longPressStart = false;
			addAbilitySound.enabled = false;
		}
	}
	
	void OnClick(){
		updatePercentage();
	}
	
	
	void updatePercentage(){
		// The count is read back from the label, so the label carries the working value between
		// steps.
		myCrystalValue = int.Parse(myValueLabel.text);

		if (myCrystalValue >= percentage_change_unit) {
			// tmpAdd is how much the potion still needs, and the move is capped by it; e.g. 100
			// held, step 20 and 5 still needed moves only 5.
			int tmpAdd = myControlPanel.gCost_Crystal - myControlPanel.gCurrentCrystal ;
			if (tmpAdd < percentage_change_unit) {
				myCrystalValue -= tmpAdd;
				myControlPanel.addCrystal(tmpAdd);
			} else {
				myCrystalValue -= percentage_change_unit;
				myControlPanel.addCrystal(percentage_change_unit);
			}
		} else if (myCrystalValue > 0 && myCrystalValue < percentage_change_unit){
			
			// With fewer crystals than one step, all the remaining crystals are moved unless the
			// potion needs fewer.
			int tmpAdd = myControlPanel.gCost_Crystal - myControlPanel.gCurrentCrystal;
			if (tmpAdd < myCrystalValue){ //剩餘需求量少於單位時
				myCrystalValue -= tmpAdd;
				Debug.Log("3 myCrystalPercentage " + tmpAdd);
				myControlPanel.addCrystal(tmpAdd);
			} else{ //需求量比單位量多
				int tmpMyCrystalValue = myCrystalValue;
				myCrystalValue -= myCrystalValue;
				Debug.Log("4 myCrystalPercentage " + myCrystalValue);
				myControlPanel.addCrystal(tmpMyCrystalValue);
			}
		} else {
			// With nothing left to move the label is left unchanged, and the sound stops when the
			// stock is empty or the potion already has enough.
			if (myCrystalValue == 0 || myControlPanel.crystalIsEnough())
				addAbilitySound.enabled = false;
			return;
		}
		if (myCrystalValue == 0 || myControlPanel.crystalIsEnough())
			addAbilitySound.enabled = false;
		myValueLabel.text = myCrystalValue.ToString();
	}
	
	public void updateMyValueToDb(){ //決定路線時做
		Debug.Log("updateMyValueToDb " + myCrystalType + " / " + myCrystalValue.ToString());
		// Stores the count left after all the moves made since the last updateMyDisplay.
		GlobatData.setCrystal(myCrystalType, (uint)myCrystalValue);
	}
	
}
