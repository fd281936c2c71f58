/*
 * Runs a paid double-or-nothing minigame on three symbol buttons. gameStart takes 500 gold and
 * seeds the reward with it. Each symbol press rolls once, scales or zeroes the reward, shakes the
 * buttons, then reveals the results 2.5 seconds later through switchOnResultLabel. At 5.5 seconds
 * it opens either the continue panel (displayContinuePanel) or the exit (exitGamble).
 * continueGamble and exitGamble are the two ways out of a round; exitGamble pays out and sets up
 * restartConfirm so restartYes or restartNo can follow.
 */
using UnityEngine;
using System.Collections.Generic;

public class gamblePanel : MonoBehaviour 
{
	public UILabel label_goldNotEnough;
	public UIButton btn_gambleStart;
	public UILabel label_gambleMessage;
	public UILabel label_currentReward;
	public UISubLabel label_result_power;
	public UISubLabel label_result_money;
	public UISubLabel label_result_desire;
	public UIButton btn_power;
	public UIButton btn_money;
	public UIButton btn_desire;
	public TweenAlpha panel_continueConfirm;
	public TweenAlpha panel_Gamble;
	public sceneCtl_Bar controlScript;
	public UILabel label_round;
	public GameObject continueBtn;
	public UISubLabel label_continue_message;
	public TweenAlpha panel_startConfirm;
	public eventOptionPanel restartConfirm;
	
	
	/// <summary>
	/// Reward at stake, shared by the delayed callbacks. Gold is only credited in exitGamble.
	/// </summary>
	private int currentRewardValue;
	/// <summary>
	/// Round number shown to the player. It is set to 1 at start and incremented on every symbol
	/// press before the end-of-game check.
	/// </summary>
	private int currentTurn;
	/// <summary>
	/// Chosen at roll time but played only when switchOnResultLabel fires, so the sound matches the
	/// revealed result.
	/// </summary>
	private audio_manager.SoundList resultSound;
	private string gambleResultString;
	private int MAX_GAMBLE_ROUND = 10;
	
	public void disableSelectButton()
	{
		btn_power.isEnabled = false;
		btn_money.isEnabled = false;
		btn_desire.isEnabled = false;
	}
	
	public void enableSelectButton()
	{
		btn_power.isEnabled = true;
		btn_money.isEnabled = true;
		btn_desire.isEnabled = true;
	}
	
	/// <summary>
	/// Puts the panel back to its pre-game look, with result labels hidden and their scale tweens
	/// rewound, and all buttons usable.
	/// </summary>
	public void initGambleGame()
	{
		label_gambleMessage.text = Localization.Get("UI_MsgGambleStart");
		switchBtnResultLabel( false );		
		label_goldNotEnough.gameObject.SetActive(false);
		btn_gambleStart.isEnabled = true;
		enableSelectButton();
	}
	
	
	/// <summary>
	/// Requires at least 500 gold; otherwise it shows the no-gold dialog and changes nothing else.
	/// Clearing the back-button type blocks back navigation while a round is in play.
	/// </summary>
	public void gameStart()
	{
		if( GlobatData.getGold() < 500)
		{
			GlobatData.displayIAPAskMessageDialog( (int) GlobatData.DisplayMessageIndex.no_gold );
		}
		else
		{
			panel_Gamble.PlayForward();
			panel_startConfirm.PlayReverse();
			GlobatData.addGold(-500);
			currentRewardValue = 500;
			label_currentReward.text = currentRewardValue.ToString();
			currentTurn = 1;
			label_round.text = Localization.Get("UI_MsgGambleRound") + currentTurn.ToString();
			label_gambleMessage.text = Localization.Get("UI_MsgGambleStart");
			
			GlobatData.gv ().gBackbtnCurrent	= GlobatData.currentBackbtnType.BK_None;	
			enableSelectButton();
		}
	}
	
	
	public void pressPowerBtn()
	{
		symbolButtonPressed( label_result_power );

	}
	
	public void pressMoneyBtn()
	{
		symbolButtonPressed( label_result_money );
	}
	
	public void pressDesireBtn()
	{
		symbolButtonPressed( label_result_desire );
	}
	
	/// <summary>
	/// Resolves one round from a single roll. rndResult below 40 doubles the reward. Below 90 it
	/// halves it. Anything else zeroes it. For example, a roll of 63 with 500 at stake gives 250.
	/// Halving truncates, so 125 becomes 62. The two symbols not picked are shown on the other
	/// labels so all three faces are revealed.
	/// </summary>
	private void symbolButtonPressed(UISubLabel btnLabel)
	{
		int tmpDouble = 40;
		int tmpHalf = 50;	
		int rndResult;
		rndResult = GlobatData.rndValue(1,100);
		
		string showChar;
		string otherChar01;
		string otherChar02;
		
		
		// Collects the two labels that were not pressed; the indexing below assumes btnLabel is
		// one of the three result labels.
		List<UISubLabel> otherLabel = new List<UISubLabel>();
		if(btnLabel != label_result_power)
		{
			otherLabel.Add(label_result_power);
		}
		if(btnLabel != label_result_money)
		{
			otherLabel.Add(label_result_money);
		}
		if(btnLabel != label_result_desire)
		{
			otherLabel.Add(label_result_desire);
		}
		
		
		// Swaps the pressed button to its pressed image; switchOnResultLabel restores normal
		// images on all three.
		UITexture btnTexture = btnLabel.transform.parent.FindChild("btnTexture").GetComponent<UITexture>() as UITexture;	
		btnTexture.mainTexture = btnLabel.transform.parent.GetComponent<UITextureBtn>().pressedImage as Texture;
		
		float delaySwitchTimer = 5.5f;
		int stepCounter = tmpDouble;
		
		// Incremented before the checks below, so the tenth press in a game makes currentTurn 11
		// and triggers the end message.
		currentTurn = currentTurn + 1;
		
		if(  stepCounter > rndResult )
			{
				showChar = "x2";
				currentRewardValue = currentRewardValue*2;
				gambleResultString = Localization.Get("UI_MsgGambleWin");
				// Past the last round the continue button is hidden and the message reports the
				// final reward via the {reward} placeholder.
				if(currentTurn > MAX_GAMBLE_ROUND)
				{
					string endMessage = Localization.Get("UI_MsgGambleEnd");
					endMessage =endMessage.Replace("{reward}",currentRewardValue.ToString());
					label_continue_message.setTextContent(endMessage);
					continueBtn.SetActive(false);				
				}
				else
				{
					label_continue_message.setTextContent(Localization.Get("UI_MsgGambleWinAsk"));
					continueBtn.SetActive(true);	
				}
				
				Invoke("displayContinuePanel", delaySwitchTimer);
				otherChar01 = "1/2";
				otherChar02 = "Zero";
				resultSound = audio_manager.SoundList.gamble_result_double;
			}
			else if((stepCounter + tmpHalf) > rndResult)
			{
				showChar = "1/2";
				currentRewardValue = (int)(currentRewardValue*0.5f);
				gambleResultString = Localization.Get("UI_MsgGambleLoseHalf");
				if(currentTurn > MAX_GAMBLE_ROUND)
				{
					string endMessage = Localization.Get("UI_MsgGambleEnd");
					endMessage =endMessage.Replace("{reward}",currentRewardValue.ToString());
					label_continue_message.setTextContent(endMessage);
					continueBtn.SetActive(false);				
				}
				else
				{
					label_continue_message.setTextContent(Localization.Get("UI_MsgGambleWinAsk"));
					continueBtn.SetActive(true);	
				}
				
				Invoke("displayContinuePanel", delaySwitchTimer);
				otherChar01 = "x2";
				otherChar02 = "Zero";
				resultSound = audio_manager.SoundList.gamble_result_half;
			}
			else
			{
				showChar = "Zero";
				currentRewardValue = 0;
				gambleResultString = Localization.Get("UI_MsgGambleLoseAll");
				// Losing everything skips the continue panel and goes straight to exitGamble,
				// which then credits 0 gold.
				Invoke("exitGamble", delaySwitchTimer);
				otherChar01 = "1/2";
				otherChar02 = "x2";
				resultSound = audio_manager.SoundList.gamble_result_zero;
			}
		
		// Disabled until continueGamble or a new gameStart, so one roll cannot be triggered twice
		// while the delayed callbacks are pending.
		disableSelectButton();
		btnLabel.setTextContent( showChar);
		btnLabel.setFontSize( 120);
		
		//randomize each symbol
		if(rndResult%2!=0)
		{
			otherLabel[0].setTextContent(otherChar01);
			otherLabel[1].setTextContent(otherChar02);
		}
		else
		{
			otherLabel[1].setTextContent(otherChar01);
			otherLabel[0].setTextContent(otherChar02);
		}
		otherLabel[1].setFontSize( 60);
		otherLabel[0].setFontSize( 60);
		
		startShake();
		
		// Fires before the 5.5 second continue or exit callback, so results are visible before the
		// next panel appears.
		Invoke("switchOnResultLabel", 2.5f);
	}
	
	
	
	
	private void startShake()
	{
		
		//tweening for shake
		audio_manager.playUISoundClip( audio_manager.SoundList.gamble_symbol_shake );
		label_gambleMessage.text = Localization.Get("UI_MsgGambleGoodLuck");
		btn_power.GetComponent<TweenRotation>().enabled = true;
		btn_money.GetComponent<TweenRotation>().enabled = true;
		btn_desire.GetComponent<TweenRotation>().enabled = true;
	}
	
	
	// this will be called by invoke when the symbol button is pressed
	private void switchOnResultLabel()
	{
		switchBtnResultLabel(true);
		label_gambleMessage.text = gambleResultString;
		label_currentReward.text = currentRewardValue.ToString();			
		btn_power.GetComponent<TweenRotation>().enabled = false;
		btn_money.GetComponent<TweenRotation>().enabled = false;
		btn_desire.GetComponent<TweenRotation>().enabled = false;
		btn_power.transform.localRotation = Quaternion.Euler(0,0,0);
		btn_money.transform.localRotation = Quaternion.Euler(0,0,0);
		btn_desire.transform.localRotation = Quaternion.Euler(0,0,0);
		UITexture btnTexture = btn_power.transform.FindChild("btnTexture").GetComponent<UITexture>() as UITexture;	
		btnTexture.mainTexture = btn_power.transform.GetComponent<UITextureBtn>().normalImage as Texture;
		
		btnTexture = btn_money.transform.FindChild("btnTexture").GetComponent<UITexture>() as UITexture;	
		btnTexture.mainTexture = btn_money.transform.GetComponent<UITextureBtn>().normalImage as Texture;
		
		btnTexture = btn_desire.transform.FindChild("btnTexture").GetComponent<UITexture>() as UITexture;	
		btnTexture.mainTexture = btn_desire.transform.GetComponent<UITextureBtn>().normalImage as Texture;
		audio_manager.playUISoundClip( resultSound );
		
	}
	
	/// <summary>
	/// Hiding also rewinds the scale tweens, so the next reveal replays the grow animation from the
	/// start.
	/// </summary>
	private void switchBtnResultLabel(bool sw)
	{
		label_result_power.gameObject.SetActive(sw);
		label_result_money.gameObject.SetActive(sw);
		label_result_desire.gameObject.SetActive(sw);
		if(sw)
		{
			label_result_power.transform.GetComponent<TweenScale>().PlayForward();
			label_result_money.transform.GetComponent<TweenScale>().PlayForward();
			label_result_desire.transform.GetComponent<TweenScale>().PlayForward();			
		}
		else
		{
			label_result_power.transform.GetComponent<TweenScale>().ResetToBeginning();
			label_result_money.transform.GetComponent<TweenScale>().ResetToBeginning();
			label_result_desire.transform.GetComponent<TweenScale>().ResetToBeginning();		
		}
	}
	
	
	private void displayContinuePanel()
	{
		panel_continueConfirm.PlayForward();
		GlobatData.gv ().gBackbtnCurrent	= GlobatData.currentBackbtnType.BK_UIBack02;
	}
	
	/// <summary>
	/// currentTurn was already advanced by the press. The label therefore shows the upcoming round,
	/// and equality with MAX_GAMBLE_ROUND marks it as the last one.
	/// </summary>
	public void continueGamble()
	{
		GlobatData.gv ().gBackbtnCurrent	= GlobatData.currentBackbtnType.BK_None;
		panel_continueConfirm.PlayReverse();
		enableSelectButton();
		switchBtnResultLabel(false);
		if(currentTurn == MAX_GAMBLE_ROUND)
		{
			label_round.text = Localization.Get("UI_MsgGambleFinalRound");
		}
		else
		{
			label_round.text = Localization.Get("UI_MsgGambleRound") + currentTurn;
		}
		
	}
	
	/// <summary>
	/// Credits whatever reward is left, which is 0 after a Zero result, then reuses the shared
	/// option panel as a yes/no restart prompt.
	/// </summary>
	public void exitGamble()
	{
		GlobatData.gv ().gBackbtnCurrent	= GlobatData.currentBackbtnType.BK_None;
		panel_continueConfirm.PlayReverse();
		switchBtnResultLabel(false);
		panel_Gamble.PlayReverse();
		GlobatData.addGold(currentRewardValue);
		
		//ask to restart the game
		// changes the gamble game panel to event option panel
		restartConfirm.label_action.text = Localization.Get("evact_challenge");
		restartConfirm.label_title.setTextContent (Localization.Get("ShopItem_Gamble"));
		restartConfirm.label_message.text = "[000000]"+ Localization.Get("UI_MsgGambleReStart") + "[-]";
		restartConfirm.btn_no.gameObject.SetActive(false);
		restartConfirm.btn_yes.gameObject.SetActive(false);
		restartConfirm.btn_option03.gameObject.SetActive(false);
		restartConfirm.btn_option04.gameObject.SetActive(false);
		restartConfirm.btn_option01.setBtnName( Localization.Get("OPTION_YES") );
		restartConfirm.btn_option02.setBtnName(  Localization.Get("OPTION_NO") );
		// Callback lists are cleared first so repeated exits do not stack extra restartYes or
		// restartNo handlers on the shared panel.
		restartConfirm.btn_option01.cbFunctionList.Clear();
		restartConfirm.btn_option02.cbFunctionList.Clear();
		restartConfirm.btn_option01.cbFunctionList.Add(restartYes);
		restartConfirm.btn_option02.cbFunctionList.Add(restartNo);
		restartConfirm.reorderBtn();
		restartConfirm.GetComponent<TweenAlpha>().PlayForward();
		
	}
	
	/// <summary>
	/// Checks gold before hiding the prompt, so with under 500 the prompt stays up behind the
	/// no-gold dialog.
	/// </summary>
	private void restartYes()
	{
		
		if( GlobatData.getGold() < 500)
		{
			GlobatData.displayIAPAskMessageDialog( (int) GlobatData.DisplayMessageIndex.no_gold );
		}
		else
		{
			restartConfirm.GetComponent<TweenAlpha>().PlayReverse();
			panel_Gamble.PlayForward();
			gameStart();
		}
	}
	
	/// <summary>
	/// Leaves the minigame, hands control back to the bar scene's main buttons and restores a
	/// back-button mode.
	/// </summary>
	private void restartNo()
	{
		
		controlScript.enableMainButton();
		restartConfirm.GetComponent<TweenAlpha>().PlayReverse();
		GlobatData.gv ().gBackbtnCurrent	= GlobatData.currentBackbtnType.BK_LevelTransfer;
	}
	
}
