/*
 * Drives a shop button for one skin item. On click it spends gems or gold when a cost is set,
 * checking the balance first; with no cost it hands the purchase to the scene controller.
 * updateMyDisplay switches the button between three states: price shown, sold out, or already
 * owned through a pack. Start looks up the controller on the CameraSub object before the first
 * refresh, so that object must be in the scene.
 */
using UnityEngine;

public class buySkinBtn : MonoBehaviour {

	public string iapID;
	public UISubLabel label_price;
	public UISubLabel label_soldOut;
	public UISubLabel label_havePacket;
	
	/// <summary>
	/// diamonCost wins over goldCost in OnClick: a nonzero gem cost means goldCost is never
	/// checked, and both at zero send the purchase to the controller instead.
	/// </summary>
	public int diamonCost = 0;
	public int goldCost = 0;

	/// <summary>
	/// Found in Start; OnClick relies on it both to refresh buttons after a currency purchase and
	/// to run a cost-free purchase.
	/// </summary>
	private sceneCtl_Skin controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find("CameraSub").GetComponent<sceneCtl_Skin>();
		updateMyDisplay();
	}
	
	private void OnClick(){
		// Example: with diamonCost 50 and 40 gems the ask dialog opens; with 60 gems the item is
		// recorded as bought and 10 gems remain.
		if(diamonCost != 0){
			if (GlobatData.getGem() >= diamonCost)
			{
				IAPManager.purchaseItem(iapID);
				// A negated cost passed to addGem takes the price off the balance.
				GlobatData.addGem(diamonCost * -1);
				StartCoroutine(GlobatData.displayCenterMessageDialogDelay(Localization.Get("ShopMessage_ThankBuy"),0.5f));
				controlScript.refreshIAPBtn();
			}else{
				// The dialog argument is 0 for missing gems here and 1 for missing gold below.
				GlobatData.displayIAPAskMessageDialog(0);
			}
		}else if(goldCost != 0){
			if (GlobatData.getGold() >= goldCost)
			{
				IAPManager.purchaseItem(iapID);
				GlobatData.addGold(goldCost * -1);
				StartCoroutine(GlobatData.displayCenterMessageDialogDelay(Localization.Get("ShopMessage_ThankBuy"),0.5f));
				controlScript.refreshIAPBtn();
			}else{
				GlobatData.displayIAPAskMessageDialog(1);
			}
		}else{
			controlScript.buyItem(iapID);
		}
    }
	
	public void updateMyDisplay(){
		Debug.Log("updateMyDisplay");
		// Owned items get a disabled button with the sold-out label in place of the price.
		if(IAPManager.chkIsPurchase(iapID)){
			transform.GetComponent<UIButton>().isEnabled = false;
			label_price.gameObject.SetActive(false);
			label_soldOut.gameObject.SetActive(true);
		}else{
			// For the two combo packs, owning any one of the three listed pieces (checked by guide
			// bits) shows the have-pack label instead. The early return keeps the code below from
			// re-enabling the button.
			if(iapID.Equals("com.melvivio.runerebirth.combo01")){
				if(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony)
				|| GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY)
				|| GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SKULL_COMPASS)){
					transform.GetComponent<UIButton>().isEnabled = false;
					label_price.gameObject.SetActive(false);
					label_soldOut.gameObject.SetActive(false);
					// label_havePacket is optional; without it, neither the price nor the sold-out
					// label shows in this state.
					if(label_havePacket != null){
						label_havePacket.gameObject.SetActive(true);
					}
					return;
				}
			}
			if(iapID.Equals("com.melvivio.runerebirth.combo02")){
				if(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic)
				|| GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER)
				|| GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS)){
					transform.GetComponent<UIButton>().isEnabled = false;
					label_price.gameObject.SetActive(false);
					label_soldOut.gameObject.SetActive(false);
					if(label_havePacket != null){
						label_havePacket.gameObject.SetActive(true);
					}
					return;
				}
			}
			// Default state: the item can be bought and its price shows.
			transform.GetComponent<UIButton>().isEnabled = true;
			label_price.gameObject.SetActive(true);
			label_soldOut.gameObject.SetActive(false);
		}
	}
}
