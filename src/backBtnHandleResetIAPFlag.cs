/*
 * On click, runs GlobatData's reset-IAP-flag back-button handler; nothing follows the half-second
 * wait.
 */
using UnityEngine;
using System.Collections;

public class backBtnHandleResetIAPFlag : MonoBehaviour {

	public void OnClick() {
		StartCoroutine(setCurBackBtnTypeSub());
	}

	IEnumerator setCurBackBtnTypeSub() 
	{	

		GlobatData.gv().bbResetIAPFlagHandle();

		yield return new WaitForSeconds(0.5f);
	}
}
