/*
 * Gem-to-gold exchange button: it finds sceneCtl_IAP by tag, sets its enabled state from current
 * balances, and a click asks the controller to confirm the trade.
 */
using UnityEngine;

public class goldExchangeBtn : MonoBehaviour
{
	public int myDiamonCost;
	public int myGold;
	
	private sceneCtl_IAP controlScript;

	// Use this for initialization
	void Start ()
	{
		controlScript = GameObject.FindGameObjectWithTag("sceneCtl_IAP").GetComponent<sceneCtl_IAP>();
		updateBtnStatus();
	}

	public void updateBtnStatus()
	{
		// Needs myDiamonCost gems, and the gold total after the exchange must stay at or below
		// 999999999; sceneCtl_IAP runs this again after purchases and exchanges.
		if ((GlobatData.getGem() >= myDiamonCost) && ((myGold + GlobatData.getGold()) <= 999999999))
		{
			transform.GetComponent<UIButton>().isEnabled = true;
		}
		else
		{
			transform.GetComponent<UIButton>().isEnabled = false;
		}
	}

	void OnClick ()
	{
		controlScript.buyGold(myDiamonCost, myGold);
	}
}
