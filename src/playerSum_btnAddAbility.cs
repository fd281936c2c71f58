/*
 * A press-and-hold button that moves points out of this button's crystal count into its percentage
 * and takes the same percentage back from the opposite crystal. The label texts are the only
 * state, so every step re-parses them with int.Parse. OnPress claims a shared lock,
 * GlobatData.gv().oppTypeOfCurrentAddingCrystal, using 999 to mean no button is holding, so only
 * one button can run at a time. While the button is held, Update waits PERCENTAGE_CHANGE_START
 * seconds and then calls updatePercentage every PERCENTAGE_CHANGE_INTERVAL. OnClick performs a
 * single step when no hold is active.
 */
using UnityEngine;

public class playerSum_btnAddAbility : MonoBehaviour {
	//Labels
    public UILabel crystal_value_mine;
    public UILabel crystal_value_opp;
    public UILabel crystal_percentage_mine; //Rune 紅寶石能力值
    public UILabel crystal_percentage_opposite;
    public UILabel crystal_addValue_mine; //增加比例後實際的增加值
    public UILabel crystal_addValue_opposite;
    public UISprite crystal_sprite_mine;
    public UISprite crystal_sprite_opposite;
    /// <summary>
    /// Also serves as this button's lock key in OnPress, and changeOppositeCrystal uses it to look
    /// up the cap on the opposite crystal.
    /// </summary>
    public GlobatData.crystalType oppType;

    public AudioSource addAbilitySound;
    
    /// <summary>
    /// Starts at 1, is reset to 1 on each press or release, and grows by 4 during long holds.
    /// </summary>
    private int percentage_change_unit = 1; //加的能力單位:1%
    /// <summary>
    /// A single timer shared by both the start delay and the repeat interval.
    /// </summary>
    private float percentage_current_interval = 0.0f;

    private float PERCENTAGE_CHANGE_START = 0.5f; //長按圖示後，多久才開始改變能力值
    private float PERCENTAGE_CHANGE_INTERVAL = 0.1f; //已幾秒為單位改變能力值
    
    /// <summary>
    /// Counts repeat ticks, not seconds. OnPress does not reset it, so the count carries over
    /// between holds.
    /// </summary>
    private float totalPressTime = 0.0f;
    
    
    private bool longPressStart = false;
    private bool updateStart  = false;
    
    
	// Use this for initialization
	void Start () {
    }
  
	
	// Update is called once per frame
	void Update () {
        if(longPressStart && !updateStart)
        {
            // This phase only waits for the start delay; nothing changes yet.
            percentage_current_interval += Time.deltaTime; //計算時間            
            if(percentage_current_interval >= PERCENTAGE_CHANGE_START)//如果長按時間超過設定的時間
            {
                // The timer is not cleared here, so on this same frame the block below adds
                // another deltaTime. The total is already at least 0.5, which is past 0.1, so the
                // first step fires at once.
                updateStart = true;//開始持續改變能力值
            }
        }
        
        if(updateStart)
        {
            percentage_current_interval += Time.deltaTime; //計算時間 
            if(percentage_current_interval >= PERCENTAGE_CHANGE_INTERVAL) //當超過某個時間則加
            {
                percentage_current_interval = 0;
                // On the 16th tick the count exceeds 15, is reset to 0, and the unit goes from 1
                // to 5. That tick already applies the larger unit, which then becomes 9, 13 and so
                // on.
                totalPressTime += 1;
                if(totalPressTime > 15.0f)
                {
                    totalPressTime = 0;
                    percentage_change_unit += 4;
                }
                updatePercentage();
            }
        }       
	}
    
    void OnPress(bool isPressed)
    {
        // A press is ignored while another button holds the lock, and a release is ignored unless
        // this button holds it.
        if((isPressed && GlobatData.gv().oppTypeOfCurrentAddingCrystal != 999)
            ||(!isPressed && GlobatData.gv().oppTypeOfCurrentAddingCrystal  != (int)oppType))
        {
            return;
        }
      
        // Restarts the hold from the beginning on both press and release.
        updateStart = false;
        percentage_change_unit = 1;  
        percentage_current_interval = 0; //計算時間 

        if (isPressed) //長按中
        {
             GlobatData.gv().oppTypeOfCurrentAddingCrystal = (int)oppType;
            longPressStart = true;
          
            // The looping add sound plays only while the button is held and sound is switched on.
            if(GlobatData.GetSoundOnOff())
                addAbilitySound.enabled = true;
            
        }
        else
        {
             GlobatData.gv().oppTypeOfCurrentAddingCrystal = 999;
            longPressStart = false;
            addAbilitySound.enabled = false;
            
            
        }
    }
    void OnClick()
    {
        // Skipped while any button holds the lock, so a click only steps once when no hold is
        // running.
        if(GlobatData.gv().oppTypeOfCurrentAddingCrystal != 999)
        	return;
    	//此為單點觸發
        
        updatePercentage();
    }
    //每次呼叫能力值加一(或乘一)，真正加的屬性是Crystals的對應能力值，
    //Crystal的值，重練時再加給角色
    //此副程式只計算表面顯示而已
    private void updatePercentage()
    {
        int myCrystalValue = int.Parse(crystal_value_mine.text);
        // A one-element array lets changeOppositeCrystal update the opposite count in place.
        int[] oppCrystalValue = new int[1];
        oppCrystalValue[0] = int.Parse(crystal_value_opp.text);

        
        //percentage計算方式為，能力值/原本所有能力值，
        //比如說原本能力值總共為20，紅寶石有10個，則percentage會為50%
        string[] words = crystal_percentage_mine.text.Split('%'); //要把%號截斷
        // The percentage label must read as an integer followed by '%', for example "40%".
        int myCrystalPercentage = int.Parse(words[0]);//算出的比例
        int oppositeCrystalPercentage;

        Debug.Log("myCrystalValue = " + myCrystalValue + ",percentage_change_unit = " + percentage_change_unit);
        //還有能力可以加
        if(myCrystalValue >= percentage_change_unit)
        {  
            // There is a full unit to spend. If the room left below 100% is smaller than the unit,
            // only that room is spent. Example: value 10, 98%, unit 5 gives a room of 2, so the
            // result is value 8 and 100%, and 2 is taken from the opposite side.
            displayTemplateChange();
            int givenPercent = 100 - myCrystalPercentage;
            // At 100% the room is 0, so the step changes nothing but still redraws and animates.
            if(givenPercent < percentage_change_unit)
            {
                myCrystalValue -= givenPercent;
                myCrystalPercentage += givenPercent;
                Debug.Log("1 myCrystalPercentage " + givenPercent);
                oppositeCrystalPercentage  = changeOppositeCrystal(givenPercent, oppCrystalValue);
            }
            else
            {         
                myCrystalValue -= percentage_change_unit; 
                myCrystalPercentage += percentage_change_unit;
                Debug.Log("2 myCrystalPercentage " + percentage_change_unit);
            	oppositeCrystalPercentage = changeOppositeCrystal(percentage_change_unit, oppCrystalValue);
            }
        }
        else if(myCrystalValue > 0 && myCrystalValue < percentage_change_unit)//算出的能力值小於一，但大於零
        {
            // Fewer points remain than the unit, so at most what remains is spent. Example: value
            // 3, 40%, unit 5 spends all 3, giving 43% and value 0.
            displayTemplateChange();
            int givenPercent = 100 - myCrystalPercentage;
            if(givenPercent < myCrystalValue)
            {
                myCrystalValue -= givenPercent;
                myCrystalPercentage += givenPercent;
                Debug.Log("3 myCrystalPercentage " + givenPercent);
                oppositeCrystalPercentage = changeOppositeCrystal(givenPercent, oppCrystalValue);
            }
            else
            {
                myCrystalPercentage += myCrystalValue;
                int crystalCost = myCrystalValue;
                myCrystalValue -= myCrystalValue;//最小是0
                Debug.Log("4 myCrystalPercentage " + myCrystalValue);
                oppositeCrystalPercentage = changeOppositeCrystal(crystalCost, oppCrystalValue);
            }
        }
        else//已沒有能力值可以加
		{
            // A value of 0 or below changes nothing, and the step only silences the sound before
            // returning.
            if(myCrystalValue == 0 || myCrystalPercentage == 100)
            {
                addAbilitySound.enabled = false;
            }
		    return;
		}

        // Stops the hold sound once points run out or the percentage reaches 100.
        if(myCrystalValue == 0 || myCrystalPercentage == 100)
        {
            addAbilitySound.enabled = false;
        }
        
        //修改顯示值
        crystal_value_mine.text = myCrystalValue.ToString();
        crystal_value_opp.text = oppCrystalValue[0].ToString();
        crystal_percentage_mine.text = myCrystalPercentage.ToString() + "%";
        crystal_percentage_opposite.text = oppositeCrystalPercentage.ToString() + "%";

        //計算實際增加的值
        crystal_addValue_mine.text = "(+" + Rune.getAbilityEffectAddedValue(
                                 Rune.getPlayerRune(GlobatData.gv().selectedRuneID), 
                                 myCrystalPercentage).ToString("F2") + ")";
        crystal_addValue_opposite.text = "(+" + Rune.getAbilityEffectAddedValue(
                                 Rune.getPlayerRune(GlobatData.gv().selectedRuneID), 
                                 oppositeCrystalPercentage).ToString("F2") + ")";


        // The fill follows the percentage, for example 43 becomes 0.43.
        crystal_sprite_mine.fillAmount = (float)myCrystalPercentage / 100;
        crystal_sprite_opposite.fillAmount = (float)oppositeCrystalPercentage / 100;
    }
    
    
    private void displayTemplateChange()
    {
    	//出現能力改變的動畫
        crystal_percentage_mine.transform.GetComponent<TweenAlpha>().enabled = true;
        crystal_percentage_opposite.transform.GetComponent<TweenAlpha>().enabled = true;
        crystal_sprite_mine.gameObject.SetActive(true);
        crystal_sprite_opposite.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Takes up to changeValue off the opposite percentage, never going below 0, and adds the
    /// amount taken to the opposite count. The caller's side still gains the full changeValue even
    /// when less could be taken here. Example: 3% with changeValue 5 adds 3 to the count and leaves
    /// 0%.
    /// </summary>
    private int changeOppositeCrystal(int changeValue, int[] opCrystalValue)
    {
        string[] words = crystal_percentage_opposite.text.Split('%'); //要把%號截斷
        int oppositeCrystalPercentage = int.Parse(words[0]);//算出的比例
        Debug.Log("changeOppositeCrystal oppositeCrystalPercentage = " + oppositeCrystalPercentage + ", changeValue = " + changeValue);
        if(oppositeCrystalPercentage >= changeValue)
        {            
            //modify percentage
            oppositeCrystalPercentage -= changeValue;
            //modify crystal
            opCrystalValue[0] += changeValue;            
        }
        else
        {
            opCrystalValue[0] += oppositeCrystalPercentage;
            oppositeCrystalPercentage -= oppositeCrystalPercentage;
        }
        
        // Caps the opposite count at GlobatData.getCrystal(oppType).
        if(opCrystalValue[0] > GlobatData.getCrystal(oppType))
        {
            opCrystalValue[0] = (int)GlobatData.getCrystal(oppType);
        }
            
        // Only the caller writes the new percentage to the label.
        return  oppositeCrystalPercentage;
    }
    
}
