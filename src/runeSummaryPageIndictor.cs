/*
 * Shows one indicator for each page of the controller's rune list and marks the current page; page
 * must be a valid index into indicatorArray.
 */
using UnityEngine;

public class runeSummaryPageIndictor : MonoBehaviour {

	public UISprite[] indicatorArray;
	public runeSummaryController controller;

	// .....................................
	public void setIndicatorDisplay()
	{
		foreach(UISprite indictor in indicatorArray)
		{
			indictor.transform.parent.gameObject.SetActive(false);
		}
		
		int i = 0;
		foreach(UISprite indictor in indicatorArray)
		{
			// With 20 runes and 8 buttons, indicators 0–2 are shown and the loop stops at 3.
			if( i * controller.runeButtons.Length >= controller.runeItemArray.Length )
			{
				GlobatData.DEBUG_LOG("setIndicatorDisplay IndicatorCurrentPage = " + i);
				break;
			}

			indictor.transform.parent.gameObject.SetActive(true);
			i++;
		}
	}

	// .....................................
	public void setIndicatorPage(int page)
	{
		foreach(UISprite indictor in indicatorArray)
		{
			indictor.enabled = false;
		}

		indicatorArray[page].enabled = true;
	}
}
