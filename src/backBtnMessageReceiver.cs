/*
 * Turns a backBtnPressed message into this object's OnClick when the current back-button type
 * equals myBKType, then runs the receiver handler.
 */
using UnityEngine;
using System.Collections;  
public class backBtnMessageReceiver : MonoBehaviour {
	public GlobatData.currentBackbtnType myBKType;

	public bool releasePause = false;
	public GlobatData.currentBackbtnType releasePauseBKType;

    public bool gSwitchToPreviousBKType = true;
	private bool gMySelfOnClick = true;
	
	void backBtnPressed()
	{
		if(GlobatData.chkCurBackBtnType(myBKType))
		{
			GlobatData.DEBUG_LOG(transform.name+"receive backBtnPressed");
			// Clearing the flag first makes this component's own OnClick, reached through
			// SendMessage, return early, so the handler does not start twice. The coroutine sets
			// the flag back after 0.5 s.
			gMySelfOnClick = false;
			SendMessage("OnClick");
			
			if(gSwitchToPreviousBKType)
			{
				StartCoroutine(setCurBackBtnTypeSub());
			}
		}
	}

	public void OnClick() {
		if(!gMySelfOnClick)
		{
			return;
		}

		GlobatData.DEBUG_LOG("backBtnMessageReceiver OnClick");
		if(gSwitchToPreviousBKType)
		{
			StartCoroutine(setCurBackBtnTypeSub());
		}
	}

	IEnumerator setCurBackBtnTypeSub() 
	{	

		GlobatData.DEBUG_LOG("setCurBackBtnTypeSub Step1");

		GlobatData.gv().bbReceiverHandle();

		yield return new WaitForSeconds(0.5f);

		GlobatData.DEBUG_LOG("setCurBackBtnTypeSub Step2");

		gMySelfOnClick = true;
	}
}
