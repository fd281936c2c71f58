/*
 * Pages the scroll view forward or back by isNextBtn on click, then disables this component and
 * re-enables it 0.5 seconds later through Invoke.
 */
using UnityEngine;

public class ds_brn_arrow : MonoBehaviour {
	
	
	public bool isNextBtn;
	
	public dungeonListView mScrollView;
	
	void OnClick()
	{
		
		Debug.Log("ds_brn_arrow OnClick");
		if (isNextBtn == true) {
			mScrollView.btnToNextPage();
		} else {
			mScrollView.btnToPreviousPage();
		}
		
		transform.GetComponent<ds_brn_arrow>().enabled = false;
		Invoke ("enableBtn", 0.5f);
	}
	
	void enableBtn(){
		transform.GetComponent<ds_brn_arrow>().enabled = true;
	}
}
