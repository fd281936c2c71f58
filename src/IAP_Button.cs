/*
 * Store purchase button: on start it finds the sceneCtl_IAP controller by tag and disables itself
 * if its gems plus the current gem total would exceed 999999999, and a click passes iapID to
 * buyItem.
 */
using UnityEngine;

public class IAP_Button : MonoBehaviour
{
	public string iapID;
	public UISubLabel label_price;
	public int diamonNumber;
	
	private sceneCtl_IAP controlScript;

	// Use this for initialization
	void Start ()
	{
		controlScript = GameObject.FindGameObjectWithTag("sceneCtl_IAP").GetComponent<sceneCtl_IAP>();
		if ((diamonNumber + GlobatData.getGem()) > 999999999)
		{
			transform.GetComponent<UIButton>().isEnabled = false;
		}
	}
	
	void OnClick ()
	{
		controlScript.buyItem(iapID);
	}
}
