/*
 * Runs the skin shop screen and its in-app purchases through Unibill. Start shows "..." prices and
 * subscribes to the billing events before initialising the biller, and Update waits for the biller
 * to report initialised before filling in localized prices once. buyItem starts a purchase behind
 * the loading panel. The purchase callbacks record the item, refresh every button array and, when
 * a set page asked for it, apply that set's skin and sigil. pressTypeButton switches among four
 * menus.
 */
using UnityEngine;
using System.Collections;

public class sceneCtl_Skin : MonoBehaviour {

	public buySkinBtn[] iap_button_array;
	public buySkinBtn[] diamond_button_array;
	public buySkinBtn[] sigil_array;
	public buySkinBtn[] other_array;

	public resourcePanel resourceLabel;
	public TweenAlpha loadingPanel;
	public GameObject loadingSymbol;
	public TweenAlpha connectFailMessage;

	public GameObject menu_Compass;
	public GameObject menu_Pointer;
	public GameObject menu_Sigil;
	public GameObject menu_Other;

	public GameObject panelResourceForMessage;

	public GameObject btn_guide;
	public GameObject btn_setPreview;

	/// <summary>
	/// Set by the set page after it calls buyItem; onPurchased reads it, applies the set and clears
	/// it.
	/// </summary>
	public bool applyGlorySetAfterBuy;
	/// <summary>
	/// Which set onPurchased applies: 0 Glory, 1 Ancient, 2 Grandmaster, 3 Hegemony, 4 Mystic; any
	/// other value applies nothing.
	/// </summary>
	public int applySetType;
	
	/// <summary>
	/// Filled by onBillerReady or by Update once the biller is initialised; buyItem walks it, so
	/// one of these must have run first.
	/// </summary>
	private Unibill.PurchasableItem[] items;
	private bool doOnce;
	private int resourceType;
	private int diamonCost;
	private int resourceNumber;
	private GameObject currentTypeBtn;
	
	void Awake(){
		if(GlobatData.gv().TEST_FLAG_COMBAT_SCENE == true)		GlobatData.gameDataInit(false);
		
		GlobatData.SetGameGuide12Bit(GlobatData.GameGuideList.BIT_12_NEW_ACC);
	}
	
	// Use this for initialization
	void Start () {
		if(GlobatData.gv().TEST_FLAG_INIT_IN_EVERY_SCENE == true){
			GlobatData.gameDataInit(true);
		}
		menu_Compass.SetActive(true);
		
		// Without the inventory resource the whole screen object is deactivated and no billing
		// events are subscribed.
		if(Resources.Load("unibillInventory.json") == null){
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			this.gameObject.SetActive(false);
			return;
		}
		
		foreach(buySkinBtn _btn in iap_button_array){
			_btn.label_price.setTextContent("...");
		}
		foreach(buySkinBtn _btn in sigil_array){
			_btn.label_price.setTextContent("...");
		}
		foreach(buySkinBtn _btn in other_array){
			_btn.label_price.setTextContent("...");
		}
		
		// OnDestroy and unRegisterIAPCallBack remove the same five handlers; removing a handler
		// that is not subscribed does nothing, so both may run.
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseFailed += onFailed;
        Unibiller.onPurchaseCompleteEvent += onPurchased;
        Unibiller.onPurchaseDeferred += onDeferred;
		Unibiller.Initialise ((System.Collections.Generic.List<Unibill.ProductDefinition>)null);
	}
	
	void OnDestroy() {
		Debug.Log(this.name + "OnDestroy");
		Unibiller.onBillerReady -= onBillerReady;
		Unibiller.onTransactionsRestored -= onTransactionsRestored;
		Unibiller.onPurchaseFailed -= onFailed;
		Unibiller.onPurchaseCompleteEvent -= onPurchased;
		Unibiller.onPurchaseDeferred -= onDeferred;
	}
	
	void onBillerReady(Unibill.UnibillState state) {
		Debug.Log("onBillerReady:" + state);
		items = Unibiller.AllPurchasableItems;
	}
	
	void onTransactionsRestored (bool success) {
		// Hides the loading panel that restorePurchase showed, whether or not the restore
		// succeeded.
		Debug.Log("Transactions restored.");
		this.loadingPanel.transform.gameObject.SetActive(false);
	}
	
	void onPurchased(Unibill.PurchaseEvent e) {
        Debug.Log ("Purchase OK: " + e.PurchasedItem.Id);
        Debug.Log ("Receipt: " + e.Receipt);
        Debug.Log (string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name,Unibiller.GetPurchaseCount(e.PurchasedItem)));
		
		IAPManager.purchaseItem(e.PurchasedItem.Id);
		refreshIAPBtn();
		resourceLabel.updateResource();
		this.loadingPanel.PlayForward();
		
		// Example: useSetGlory on page 2 without owning Glory calls buyItem, then sets this flag
		// with type 0. This branch then applies SKIN_ACC_GLORY and SIGIL_GLORY and shows the
		// set-change message instead of the thank-you message.
		if(applyGlorySetAfterBuy){
			applyGlorySetAfterBuy = false;
			
			if(applySetType == 0){
				setUI(GlobatData.skinType.SKIN_ACC_GLORY);
				GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_GLORY);
			}else if(applySetType == 1){
				setUI(GlobatData.skinType.SKIN_ACC_ANCIENT);
				GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_ANCIENT);
			}else if(applySetType == 2){
				setUI(GlobatData.skinType.SKIN_ACC_GRANDMASTER);
				GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_GRANDMASTER);
			}else if(applySetType == 3){
				setUI(GlobatData.skinType.SKIN_ACC_HEGEMONY);
				GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_HEGEMONY);
			}else if(applySetType == 4){
				setUI(GlobatData.skinType.SKIN_ACC_MYSTIC);
				GlobatData.setSigilSettingDB(GlobatData.sigilType.SIGIL_MYSTIC);
			}
			
			StartCoroutine(displayCenterMessageDialogDelay(Localization.Get("ShopMessage_SkinGuideSetChange"), 0.5f));
			applySetType = 0;
		}else{
			StartCoroutine(displayCenterMessageDialogDelay(Localization.Get("ShopMessage_ThankBuy"), 0.5f));
		}
	}
	
	public void refreshIAPBtn(){
		foreach(buySkinBtn _btn in iap_button_array){
			_btn.updateMyDisplay();
		}
		
		foreach(buySkinBtn _btn in diamond_button_array){
			_btn.updateMyDisplay();
		}
		
		foreach(buySkinBtn _btn in sigil_array){
			_btn.updateMyDisplay();
		}
		
		foreach(buySkinBtn _btn in other_array){
			_btn.updateMyDisplay();
		}
	}
	
	public IEnumerator displayCenterMessageDialogDelay(string message, float delay){
		return GlobatData.displayCenterMessageDialogDelay(message, delay, panelResourceForMessage);
	}
	
	public void displayCenterMessageDialog(string message){
		GlobatData.displayCenterMessageDialog(message, panelResourceForMessage);
	}
	
	void onCancelled(Unibill.PurchasableItem item) {
        Debug.Log("Purchase cancelled: " + item.Id);
		this.loadingPanel.PlayForward();
    }
	
	void onDeferred (Unibill.PurchasableItem item) 
	{
	    Debug.Log ("Purchase deferred blud: " + item.Id);
	}
	
	void onFailed (Unibill.PurchaseFailedEvent ev)
	{
		Debug.Log ("Purchase failed: " + ev.Reason);
		
		// Only a user cancel just hides the loading panel; any other reason shows the failure
		// message and sets the back button to dismiss that dialog.
		if(ev.Reason == Unibill.PurchaseFailureReason.UserCancelled){
			 // player cancelled the transaction
			this.loadingPanel.transform.gameObject.SetActive(false);
		}else{
			connectFailMessage.gameObject.SetActive(true);
			this.connectFailMessage.PlayForward();
			GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_DialogDismiss);
		}
	}

	// Update is called once per frame
	void Update () {
		// Polls each frame until Unibiller.Initialised, then writes into each IAP, sigil and other
		// button the localized price of the first item whose Id equals the button's iapID. Buttons
		// already purchased, or with no matching item, keep their "..." placeholder.
		if(doOnce == false){
			if(Unibiller.Initialised){
				doOnce = true;
				this.loadingPanel.PlayForward();
					
				items = Unibiller.AllPurchasableItems;
				
				foreach(buySkinBtn _btn in iap_button_array){
                	foreach (Unibill.PurchasableItem item in items) {
						if(string.Equals(item.Id, _btn.iapID)){
							if(IAPManager.chkIsPurchase(_btn.iapID) == false){
								_btn.label_price.setTextContent(item.localizedPriceString);
							}
		                    break;
		                }
						
		            }
				}
                
				foreach(buySkinBtn _btn in sigil_array){
                	foreach (Unibill.PurchasableItem item in items) {
						if(string.Equals(item.Id, _btn.iapID)){
							if(IAPManager.chkIsPurchase(_btn.iapID) == false){
								_btn.label_price.setTextContent(item.localizedPriceString);
							}
		                    break;
		                }
						
		            }
				}
				
				foreach(buySkinBtn _btn in other_array){
                	foreach (Unibill.PurchasableItem item in items) {
						if(string.Equals(item.Id, _btn.iapID)){
							if(IAPManager.chkIsPurchase(_btn.iapID) == false){
								_btn.label_price.setTextContent(item.localizedPriceString);
							}
		                    break;
		                }
						
		            }
				}
			}
		}
	}
	
	public void destoryLoadingPanel(){
		// Deactivates the loading panel only when its alpha is under 0.5; a call while it is
		// mostly visible leaves it active.
		if(loadingPanel.transform.GetComponent<UIPanel>().alpha < 0.5f){
			this.loadingPanel.transform.gameObject.SetActive(false);
		}
	}
	
	public void unRegisterIAPCallBack(){
		Unibiller.onBillerReady -= onBillerReady;
		Unibiller.onTransactionsRestored -= onTransactionsRestored;
		Unibiller.onPurchaseFailed -= onFailed;
		Unibiller.onPurchaseCompleteEvent -= onPurchased;
		Unibiller.onPurchaseDeferred -= onDeferred;
	}
	
	public void buyItem(string ID){
		// In beta test mode nothing is bought and the set flags keep their values.
		if(GlobatData.gv().TEST_FLAG_BETA_TEST)	return;
		// Clearing these first means a caller that wants a set applied must set them after this
		// call returns, as setController does.
		applyGlorySetAfterBuy = false;
		applySetType = 0;
		
		// Only the first item whose Id equals ID is bought, and with no match nothing happens.
		// Before the purchase starts, the loading panel is activated with its tween reversed and
		// any earlier failure message is hidden.
		foreach (Unibill.PurchasableItem item in items) {
			if(string.Equals(item.Id, ID)){
				this.loadingPanel.transform.gameObject.SetActive(true);
				this.loadingPanel.PlayReverse();
				this.loadingSymbol.SetActive(false);
				this.connectFailMessage.gameObject.SetActive(false);
				Unibiller.initiatePurchase (item, string.Empty);
                break;
            }
        }
	}
	
	public void restorePurchase(){
		Unibiller.restoreTransactions();
		this.loadingPanel.transform.gameObject.SetActive(true);
	}
	
	public void pressTypeButton(GameObject btn, bool playSound){
		// Pressing the button that is already current does nothing, so no sound or menu change
		// repeats.
		if(btn==currentTypeBtn)return;
		
		if(playSound)	audio_manager.playUISoundClip(audio_manager.SoundList.UI_metal_btn_small);
			
		skinTypeBtn _script = btn.GetComponent<skinTypeBtn>();
		_script.setSelected(true);
		
		// The previous button is deselected after the new one is selected; it is null on the first
		// press, such as the one skinTypeBtn.Start makes.
		if(this.currentTypeBtn != null){
			_script = currentTypeBtn.GetComponent<skinTypeBtn>();
			_script.setSelected(false);
		}
		
		currentTypeBtn = btn;
		// Type 1 shows the compass menu, 2 the pointer menu, 3 the sigil menu, and any other value
		// the other menu.
		switch(currentTypeBtn.GetComponent<skinTypeBtn>().type){
		case 1:
			showCompassMenu();
			break;
		case 2:
			showPointerMenu();
			break;
		case 3:
			showSigilMenu();
			break;
		default:
			showOtherMenu();
			break;
		}
	}
	
	public void showCompassMenu(){
		menu_Compass.SetActive(true);
		menu_Pointer.SetActive(false);
		menu_Sigil.SetActive(false);
		menu_Other.SetActive(false);
		btn_guide.SetActive(true);
		btn_setPreview.SetActive(false);
	}
	
	public void showPointerMenu(){
		menu_Compass.SetActive(false);
		menu_Pointer.SetActive(true);
		menu_Sigil.SetActive(false);
		menu_Other.SetActive(false);
		btn_guide.SetActive(true);
		btn_setPreview.SetActive(false);
	}
	
	public void showSigilMenu(){
		menu_Compass.SetActive(false);
		menu_Pointer.SetActive(false);
		menu_Sigil.SetActive(true);
		menu_Other.SetActive(false);
		btn_guide.SetActive(true);
		btn_setPreview.SetActive(false);
	}
	
	public void showOtherMenu(){
		menu_Compass.SetActive(false);
		menu_Pointer.SetActive(false);
		menu_Sigil.SetActive(false);
		menu_Other.SetActive(true);
		// Only the other menu hides the guide button and shows the set preview button.
		btn_guide.SetActive(false);
		btn_setPreview.SetActive(true);
	}
	
	public void setUI(GlobatData.skinType type){
		// All six skinnable UI elements get the same type, so compass, both pointers, dialog and
		// both map cursors change together; it also queues the set-change message after 0.5
		// seconds.
		GlobatData.setSkinSettingDB(GlobatData.skinableUIType.UI_COMPASS, type);
		GlobatData.setSkinSettingDB(GlobatData.skinableUIType.UI_COMPASS_POINTER, type);
		GlobatData.setSkinSettingDB(GlobatData.skinableUIType.UI_DIALOG, type);
		GlobatData.setSkinSettingDB(GlobatData.skinableUIType.UI_FLOAT_POINTER, type);
		GlobatData.setSkinSettingDB(GlobatData.skinableUIType.UI_MAP_CURSOR, type);
		GlobatData.setSkinSettingDB(GlobatData.skinableUIType.UI_MAP_MISSION_CURSOR, type);
		
		StartCoroutine(GlobatData.displayCenterMessageDialogDelay(Localization.Get("ShopMessage_SkinGuideSetChange"), 0.5f));
	}
	
}
