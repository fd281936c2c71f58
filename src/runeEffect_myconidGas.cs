/*
 * Cycles the gas buttons in an endless coroutine. Each round first switches every button off, then
 * waits 4 seconds. It then re-enables a few random buttons taken from those that were off in the
 * previous round. After a random wait it shows a change message. After each switch,
 * updatePressStatus tells the combat controller whether gas is on. The loop exits only after a
 * wait in which the controller's combatFinish has become true, and then every button is switched
 * off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class runeEffect_myconidGas : MonoBehaviour {



	private float CHANGE_HOLE_LOCATION_INTERVAL = 5f;
	sceneCtl_combat controller;
	public runeEffect_myconidGasBtn[] gasBtnArray;
	List<runeEffect_myconidGasBtn> randomBtnList = new List<runeEffect_myconidGasBtn>();
	float gCurrentChangeInterval ;

	// Use this for initialization
	void Start () {
	CHANGE_HOLE_LOCATION_INTERVAL = Rune.getBaseRune(Rune.RuneGameList.RUNE_MON_BUFFER_MYCONID_GAS).timeInterval;
	controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	randomizeCoreNumber();
	}
	public void randomizeCoreNumber(){
		StartCoroutine(doRandomizeCoreNumber());
		
	}
	IEnumerator doRandomizeCoreNumber(){
		while(true){
			// Only buttons that were not enabled last round become candidates. On the first pass
			// every button starts with fIamEnable false, so all of them are candidates.
			randomBtnList.Clear();
			foreach (runeEffect_myconidGasBtn t in gasBtnArray){
				t.fIsPressed = true;
				t.myFog.Stop(true);
				t.myCore.Stop(true);
				if(!t.fIamEnable){
					randomBtnList.Add(t);
				}
				t.fIamEnable = false;
			}
			updatePressStatus();
			yield return new WaitForSeconds(4);
			int randomTime = GlobatData.rndValue(5,8);
			// Example: with 5 candidates and rndValue(2,2) returning 2, three random removals
			// leave 2 buttons to enable. If there are fewer candidates than that, the count is
			// negative, nothing is removed, and all candidates are enabled.
			int disableNumber = randomBtnList.Count - GlobatData.rndValue(2,2);
			for(int i = 0 ; i < disableNumber ; i++){
				randomBtnList.RemoveAt(GlobatData.rndValue(0,randomBtnList.Count-1));
			}
			foreach (runeEffect_myconidGasBtn t in randomBtnList){
				t.fIsPressed = false;
				t.myFog.Play(true);
				t.myCore.Play(true);
				t.fIamEnable = true;
			}
			updatePressStatus();
			yield return new WaitForSeconds(randomTime);
			string displayString = Localization.Get("Combat_MessageMushroomFogChange");
			controller.displayFloatingMessage(displayString);
			
			// combatFinish is checked only after the full random wait, so the final shutdown can
			// lag the end of combat by up to that wait.
			if(controller.combatFinish) break;
		}
		foreach (runeEffect_myconidGasBtn t in gasBtnArray){
				t.fIsPressed = true;
				t.myFog.Stop(true);
				t.myCore.Stop(true);
				if(!t.fIamEnable){
					randomBtnList.Add(t);
				}
				t.fIamEnable = false;
			}
		updatePressStatus();
	}
	/// <summary>
	/// Gas counts as on as soon as any button is unpressed. An empty array reports off.
	/// </summary>
	public void updatePressStatus(){
		foreach (runeEffect_myconidGasBtn t in gasBtnArray){
			if(!t.fIsPressed){
				controller.myconidGasSwitch(true);
				return ;
			}
		}
		controller.myconidGasSwitch(false);
	}
	
}
