/*
 * Moves crystals of one type from the player's stock into the panel's crystal meter by click or by
 * holding, keeping the pending stock in its label. Storage is updated only when updateMyValueToDb
 * runs during enhancement.
 */
using UnityEngine;

public class ultimateSkillEnhancePanel_crystalBtn : MonoBehaviour {
	
	public ultimateSkillEnhancePanel myControlPanel;
	public GlobatData.crystalType myCrystalType;
	public UILabel myValueLabel;
	public AudioSource addAbilitySound;

	private int myCrystalValue;

	/// <summary>
	/// Holding waits 0.5 seconds, then transfers every 0.1 seconds. After 16 such steps the amount
	/// per step grows by 4, so 1 becomes 5, then 9.
	/// </summary>
	int percentage_change_unit = 1;
	
	float PERCENTAGE_CHANGE_START = 0.5f;
	float PERCENTAGE_CHANGE_INTERVAL = 0.1f;
	
	float percentage_current_interval = 0.0f;
	float totalPressTime = 0.0f;
	
	bool longPressStart = false;
	bool updateStart = false;
	
	public void updateMyDisplay(){
		
		myCrystalValue = (int)GlobatData.getCrystal(myCrystalType);
		myValueLabel.text = myCrystalValue.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (longPressStart && !updateStart)
		{
			percentage_current_interval += Time.deltaTime;
			if (percentage_current_interval >= PERCENTAGE_CHANGE_START)
			{
				updateStart = true;
			}
		}
		
		if (updateStart)
		{
			
			percentage_current_interval += Time.deltaTime;
			if (percentage_current_interval >= PERCENTAGE_CHANGE_INTERVAL)
			{
				percentage_current_interval = 0;
				totalPressTime += 1;
				if (totalPressTime > 15)
				{
					totalPressTime = 0;
					// accelerate
					percentage_change_unit += 4;
				}
				updatePercentage();
			}
		}
	}

	/// <summary>
	/// Every press or release resets the step amount to 1 and stops the repeat timer.
	/// </summary>
	void OnPress(bool isPressed)
	{
		
		updateStart = false;
		percentage_change_unit = 1;
		Debug.Log("reset percentage_change_unit");
		percentage_current_interval = 0;
		
		if (isPressed)
		{
			longPressStart = true;
			
			//add sound
			if(GlobatData.GetSoundOnOff()==true){
				addAbilitySound.enabled = true;
			}
		}
		else
		{
			longPressStart = false;

			//stop sound
			addAbilitySound.enabled = false;
			
		}
	}
	
	void OnClick(){
		updatePercentage();
	}
	
	/// <summary>
	/// Reads the pending stock from the label, then moves the smallest of the step amount, the
	/// stock left and the meter's shortfall; for example, step 5, stock 30 and shortfall 2 move 2.
	/// The sound stops when the stock or the shortfall runs out.
	/// </summary>
	void updatePercentage(){
		myCrystalValue = int.Parse(myValueLabel.text);

		if(myCrystalValue >= percentage_change_unit){

			int dif = myControlPanel.gCost_Crystal - myControlPanel.gCurrentCrystal;
			if(dif < percentage_change_unit){
				myCrystalValue-= dif;
				Debug.Log("1 myCrystalPercentage "+dif);
				myControlPanel.addCrystal(dif);
			}else{
				myCrystalValue-= percentage_change_unit;
				Debug.Log("2 myCrystalPercentage "+percentage_change_unit);
				myControlPanel.addCrystal(percentage_change_unit);
			}
		}else if(myCrystalValue > 0 && myCrystalValue < percentage_change_unit){

			int dif = myControlPanel.gCost_Crystal - myControlPanel.gCurrentCrystal;
			if(dif < myCrystalValue){
				myCrystalValue-= dif;
				Debug.Log("3 myCrystalPercentage "+dif);
				myControlPanel.addCrystal(dif);
			}else{
				int num = myCrystalValue;
				myCrystalValue-= myCrystalValue;
				Debug.Log("4 myCrystalPercentage "+myCrystalValue);
				myControlPanel.addCrystal(num);
			}

		}else{
			if (myCrystalValue == 0 || myControlPanel.crystalIsEnough())
			{
				addAbilitySound.enabled = false;
			}
			return;
		}
		
		if(myCrystalValue == 0 || myControlPanel.crystalIsEnough()){
		
			addAbilitySound.enabled = false;
		}
		myValueLabel.text = myCrystalValue.ToString();
	}
	
	/// <summary>
	/// Writes the stock left after transfers back as this type's crystal total.
	/// </summary>
	public void updateMyValueToDb(){
		
		Debug.Log("updateMyValueToDb "+myCrystalType + " / "+myCrystalValue.ToString());
		GlobatData.setCrystal(myCrystalType,(uint)myCrystalValue);	
	}
}
