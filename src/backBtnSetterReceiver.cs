/*
 * Works like the message receiver, but records nextBKType in gBackbtnNext before running the
 * setter-receiver handler.
 */
using UnityEngine;
using System.Collections;

public class backBtnSetterReceiver : MonoBehaviour {
	public GlobatData.currentBackbtnType myBKType;
	public GlobatData.currentBackbtnType nextBKType;
	public bool gSwitchToPreviousBKType = true;
	private bool gMySelfOnClick = true;
	
	void backBtnPressed()
	{
		GlobatData.DEBUG_LOG("receive backBtnPressed");

		if(GlobatData.chkCurBackBtnType(myBKType))
		{
			gMySelfOnClick = false;
			// Because the flag is false here, this component's OnClick ignores the SendMessage
			// call. Without the switch the flag is restored at once; otherwise it is restored
			// after the 0.5 s wait.
			SendMessage("OnClick");

			if(gSwitchToPreviousBKType)
			{
				GlobatData.gv().gBackbtnNext = nextBKType;
				StartCoroutine(setNextBackBtnTypeSub());
			}
			else
			{
				gMySelfOnClick = true;
			}
		}
	}
	
	public void OnClick() {
		if(!gMySelfOnClick)
		{
			return;
		}

		GlobatData.DEBUG_LOG("backBtnMessageReceiver OnClick");
		GlobatData.gv().gBackbtnNext = nextBKType;
		StartCoroutine(setNextBackBtnTypeSub());
	}
	
	IEnumerator setNextBackBtnTypeSub() 
	{	
		
		GlobatData.gv().bbSetterReceiverHandle();
		
		yield return new WaitForSeconds(0.5f);

		gMySelfOnClick = true;
	}
}
