/*
 * On click, runs the global remover back-button handler, unless a backBtnMessageReceiver on the
 * same object handles the click instead.
 */
using UnityEngine;
using System.Collections;

public class backBtnHandleRemover : MonoBehaviour {

public bool gSwitchToPreviousBKType = true;

public void OnClick() {

		if(transform.GetComponent<backBtnMessageReceiver>() != null)
		{
			return;
		}

		GlobatData.DEBUG_LOG("backBtnHandleRemover OnClick");
		if(gSwitchToPreviousBKType)
		{
			StartCoroutine(setCurBackBtnTypeSub());
		}
}

IEnumerator setCurBackBtnTypeSub() 
{	
		GlobatData.gv().bbRemoverHandle();
		
		yield return new WaitForSeconds(0.5f);
}
}
