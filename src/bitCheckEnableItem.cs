/*
 * Hides its own GameObject once one or two game-guide flags are set. It checks at Start and then
 * once a second for as long as the object stays active in the hierarchy. doCheckBit picks a
 * GlobatData check by group number and tests the flag, and checkBitTimer repeats that test until
 * the object is deactivated. Nothing here ever shows the object again.
 */
using UnityEngine;
using System.Collections;

public class bitCheckEnableItem : MonoBehaviour {
	public GlobatData.GameGuideList checkBit;
	/// <summary>
	/// Group number from 1 to 12 that chooses which ChkGameGuideNNBit is called; any other value
	/// leaves check1 false, so the object is never hidden.
	/// </summary>
	public int bitNumber;
	public GlobatData.GameGuideList checkBit2;
	/// <summary>
	/// Zero drops the second condition; any other value works like bitNumber, but for checkBit2.
	/// </summary>
	public int bitNumber2;
	
	void Start() {
		doCheckBit();
		// If the first check already hid the object, no timer is started.
		if(transform.gameObject.activeInHierarchy)
			StartCoroutine(checkBitTimer());
	}
	
	void doCheckBit() {
		bool check1=false;
		bool check2=false;
		switch( bitNumber ) {
		case 1: check1= GlobatData.ChkGameGuide01Bit(checkBit);break;
		case 2: check1= GlobatData.ChkGameGuide02Bit(checkBit);break;
		case 3: check1= GlobatData.ChkGameGuide03Bit(checkBit);break;
		case 4: check1= GlobatData.ChkGameGuide04Bit(checkBit);break;
		case 5: check1= GlobatData.ChkGameGuide05Bit(checkBit);break;
		case 6: check1= GlobatData.ChkGameGuide06Bit(checkBit);break;
		case 7: check1= GlobatData.ChkGameGuide07Bit(checkBit);break;
		case 8: check1= GlobatData.ChkGameGuide08Bit(checkBit);break;
		case 9: check1= GlobatData.ChkGameGuide09Bit(checkBit);break;
		case 10: check1= GlobatData.ChkGameGuide10Bit(checkBit);break;
		case 11: check1= GlobatData.ChkGameGuide11Bit(checkBit);break;
		case 12: check1= GlobatData.ChkGameGuide12Bit(checkBit);break; 
		}
		// With bitNumber2 = 0 only the first flag counts: for example, bitNumber 4 hides the
		// object as soon as ChkGameGuide04Bit(checkBit) returns true.
		if(bitNumber2!=0){
			switch( bitNumber2 ) {
			case 1: check2= GlobatData.ChkGameGuide01Bit(checkBit2);break;
			case 2: check2= GlobatData.ChkGameGuide02Bit(checkBit2);break;
			case 3: check2= GlobatData.ChkGameGuide03Bit(checkBit2);break;
			case 4: check2= GlobatData.ChkGameGuide04Bit(checkBit2);break;
			case 5: check2= GlobatData.ChkGameGuide05Bit(checkBit2);break;
			case 6: check2= GlobatData.ChkGameGuide06Bit(checkBit2);break;
			case 7: check2= GlobatData.ChkGameGuide07Bit(checkBit2);break;
			case 8: check2= GlobatData.ChkGameGuide08Bit(checkBit2);break;
			case 9: check2= GlobatData.ChkGameGuide09Bit(checkBit2);break;
			case 10: check2= GlobatData.ChkGameGuide10Bit(checkBit2);break;
			case 11: check2= GlobatData.ChkGameGuide11Bit(checkBit2);break;
			case 12: check2= GlobatData.ChkGameGuide12Bit(checkBit2);break; 
			}
		}else{
			check2= true;
		}
		
		if(check1 && check2) transform.gameObject.SetActive(false);
	}
	
	IEnumerator checkBitTimer() {
		while(transform.gameObject.activeInHierarchy) {
			yield return new WaitForSeconds(1f);
			doCheckBit();
		}	
	}
}
