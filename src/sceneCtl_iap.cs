/*
 * Runs the store scene: in-app gem purchases through Unibill, plus exchanges of gems for gold or
 * shards. Start opens the first menu page, checks that the Unibill inventory resource exists,
 * subscribes the purchase callbacks and initialises Unibill; Update waits once for initialisation
 * to fill in localized prices. buyItem starts a real purchase, whose result arrives in onPurchased
 * or onFailed. buyGold and buyShard store a pending trade that giveResource later applies. After
 * gems change, the resource panel and exchange buttons are refreshed.
 */
using UnityEngine;
using Unibill;

public class sceneCtl_IAP : MonoBehaviour {

	public IAP_Button[] iap_button_array;
	public goldExchangeBtn[] gold_button_array;
	public shardExchangeBtn[] shard_button_array;
	public resourcePanel resourceLabel;
	public UILabel label_debug;
	public TweenAlpha loadingPanel;
	public GameObject loadingSymbol;
	public TweenAlpha connectFailMessage;
	public GameObject menu_IAP;
	public GameObject menu_Gold;
	public GameObject menu_Shard;
	public TweenAlpha exchangeConfirmMessage;
	public UILabel exchangeConfirmMessageLabel;
	public ParticleSystem particle_newStageMain;
	public ParticleSystem particle_newStageSub;




	/// <summary>
	/// Store catalogue, set by onBillerReady or when Update first sees initialisation; buyItem
	/// searches it by id.
	/// </summary>
	private PurchasableItem[]	items;
	/// <summary>
	/// Makes the price fill in Update run only once.
	/// </summary>
	private bool doOnce = false;
	/// <summary>
	/// Pending exchange: 1 gold, 2 shards, 0 none; set by buyGold or buyShard, then applied and
	/// reset by giveResource.
	/// </summary>
	private int resourceType;
	private int diamonCost;
	private int resourceNumber;

	// Use this for initialization
	void Start ()
	{
		if (GlobatData.gv().TEST_FLAG_INIT_IN_EVERY_SCENE)
		{
			GlobatData.gameDataInit(true);
		}
	
		// iapFirstPage picks the first menu: 1 gold, 2 shards, any other value the purchase menu.
		switch (GlobatData.gv().iapFirstPage)
		{
			case 1: 	menu_Gold.SetActive(true);		break;
			case 2: 	menu_Shard.SetActive(true);		break;
			default: 	menu_IAP.SetActive(true);		break;
		}
		
	    //初始化Unibill
		if (Resources.Load("unibillInventory.json") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			gameObject.SetActive(false);
			return;
		}

		// Prices show "..." until Update reads the localized prices.
		foreach (IAP_Button button in iap_button_array)
		{	button.label_price.setTextContent("...");	}

		// The same five handlers are removed in OnDestroy and in unRegisterIAPCallBack.
		Unibiller.onBillerReady +=  	onBillerReady;
		Unibiller.onTransactionsRestored += 	onTransactionsRestored;
		Unibiller.onPurchaseFailed +=		onFailed;
		Unibiller.onPurchaseCompleteEvent +=  	onPurchased;
		Unibiller.onPurchaseDeferred +=  	onDeferred;
		
		Unibiller.Initialise(null);
	}
	
	void OnDestroy() 
	{
		Debug.Log(name + "OnDestroy");
		
		//反註冊Unibill事件
		Unibiller.onBillerReady -=  	onBillerReady;
		Unibiller.onTransactionsRestored -= 	onTransactionsRestored;
		Unibiller.onPurchaseFailed -=		onFailed;
		Unibiller.onPurchaseCompleteEvent -=  	onPurchased;
		Unibiller.onPurchaseDeferred -=  	onDeferred;
	}
	
	private void onBillerReady(UnibillState state) 
	{
		Debug.Log ("onBillerReady:" + state);
		items = Unibiller.AllPurchasableItems;
	}
	
	private void onTransactionsRestored (bool success) 
	{
	    Debug.Log("Transactions restored.");
	}

	private void onPurchased(PurchaseEvent e) 
	{
	    Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
	    Debug.Log("Receipt: " + e.Receipt);
	    Debug.Log(string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem)));
	    
		// The gem amount comes from the first button whose iapID matches the purchased id; with no
		// match no gems are added, but the refresh below still runs.
		foreach (IAP_Button button in iap_button_array)
		{
			if (string.Equals(e.PurchasedItem.Id, button.iapID))
			{
				Debug.Log("Buy " + e.PurchasedItem.Id);
				GlobatData.addGem(button.diamonNumber);
				particle_newStageMain.Emit(2);
				particle_newStageSub.Emit(8);
				
				audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem);
				
				break;
			}
		}
		
		// Gem totals changed, so the resource labels and every exchange button's enabled state are
		// refreshed, and the loading panel tween plays forward.
		resourceLabel.updateResource();
		loadingPanel.PlayForward();
		
		foreach (goldExchangeBtn button in gold_button_array)
		{	button.updateBtnStatus();	}
		foreach (shardExchangeBtn button in shard_button_array)
		{	button.updateBtnStatus();	}
	}

	private void onCancelled(PurchasableItem item) 
	{
	    Debug.Log("Purchase cancelled: " + item.Id);
		loadingPanel.PlayForward();
	}
	
	private void onDeferred(PurchasableItem item)
	{
	    Debug.Log("Purchase deferred blud: " + item.Id);
	}
	
	private void onFailed(PurchaseFailedEvent ev) 
	{
	    Debug.Log("Purchase failed: " + ev.Reason);
		// A user cancel only hides the loading panel; any other reason shows the connection
		// failure message and sets the back button type to dismiss that dialog.
		if (ev.Reason == PurchaseFailureReason.USER_CANCELLED)
		{
			loadingPanel.transform.gameObject.SetActive(false);
		}
		else
		{
			connectFailMessage.gameObject.SetActive(true);
			connectFailMessage.PlayForward();
			GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_DialogDismiss);
		}
	}
	

	
	void Update()
	{
		// Polls each frame until Unibill reports it is initialised, then copies each matching
		// item's localized price to its button; a button with no matching item keeps its
		// placeholder.
		if (!doOnce && Unibiller.Initialised)
		{
			doOnce = true;
			loadingPanel.PlayForward();
			
			items = Unibiller.AllPurchasableItems;
			
			foreach (IAP_Button button in iap_button_array)
			{
				foreach (PurchasableItem item in items)
				{
					if (string.Equals(item.Id, button.iapID))
					{
						button.label_price.setTextContent(item.localizedPriceString);
						break;
					}
				}
			}
		}
	}
	
	
	//public
	public void destoryLoadingPanel()
	{
		// Deactivates the loading panel only when its alpha is below 0.5, so a call while it is
		// showing leaves it up.
		if (loadingPanel.transform.GetComponent<UIPanel>().alpha < 0.5f)
		{
			loadingPanel.transform.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same five unsubscriptions as OnDestroy, callable before the object is destroyed.
	/// </summary>
	public void unRegisterIAPCallBack()
	{
		Unibiller.onBillerReady -=  	onBillerReady;
		Unibiller.onTransactionsRestored -= 	onTransactionsRestored;
		Unibiller.onPurchaseFailed -=		onFailed;
		Unibiller.onPurchaseCompleteEvent -=  	onPurchased;
		Unibiller.onPurchaseDeferred -=  	onDeferred;
	}
	
	public void buyItem(string ID)
	{
		// With TEST_FLAG_BETA_TEST set, purchases are ignored.
		if (GlobatData.gv().TEST_FLAG_BETA_TEST)	{	return;		}

		// Only an id found in items starts a purchase; an unknown id does nothing.
		foreach (PurchasableItem item in items)
		{
			if (string.Equals(item.Id, ID))
			{
				// Show the loading panel, hide its symbol and any earlier failure message, then
				// hand the item to Unibill; the outcome comes back through onPurchased or
				// onFailed.
				loadingPanel.transform.gameObject.SetActive(true);
				loadingPanel.PlayReverse();
				loadingSymbol.SetActive(false);
				connectFailMessage.gameObject.SetActive(false);
				Unibiller.initiatePurchase(item, string.Empty);
				break;
			}
		}
	}
	
	public void buyGold(int diamonNum, int goldNum)
	{
		// Only records the trade and shows the confirmation text with {diamon}, {resource} and
		// {restype} filled in; nothing is spent until giveResource.
		resourceType = 1;
		resourceNumber = goldNum;
		diamonCost = diamonNum;
		
		string a = Localization.Get("IAP_Message_Exchange");
		a = a.Replace("{diamon}", diamonNum.ToString());
		a = a.Replace("{resource}", goldNum.ToString());
		a = a.Replace("{restype}", Localization.Get("Resource_Gold"));
		exchangeConfirmMessageLabel.text = a;
		
		exchangeConfirmMessage.PlayForward();
		GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss);
	}
	
	public void buyShard(int diamonNum, int shardNum)
	{
		// Same as buyGold, but with resourceType 2 and the shard label.
		resourceType = 2;
		resourceNumber = shardNum;
		diamonCost = diamonNum;
		
		string a = Localization.Get("IAP_Message_Exchange");
		a = a.Replace("{diamon}", diamonNum.ToString());
		a = a.Replace("{resource}", shardNum.ToString());
		a = a.Replace("{restype}", Localization.Get("Resource_Shard"));
		exchangeConfirmMessageLabel.text = a;
		
		exchangeConfirmMessage.PlayForward();
		GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss);
	}
	
	public void giveResource()
	{
		// Applies the pending trade; for example, after buyGold(10, 5000) it adds 5000 gold and
		// removes 10 gems, and with resourceType 0 nothing is granted.
		switch (resourceType)
		{
			case 1:
					GlobatData.addGold(resourceNumber);
					GlobatData.addGem(diamonCost * -1);
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
					break;
			case 2:
					GlobatData.addShard(resourceNumber);
					GlobatData.addGem(diamonCost * -1);
					audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
					break;
		}
		
		// Clearing the pending trade means a repeated call grants nothing.
		resourceType = 0;
		resourceNumber = 0;
		diamonCost = 0;
		
		foreach (goldExchangeBtn button in gold_button_array)
		{	button.updateBtnStatus();	}
		foreach (shardExchangeBtn button in shard_button_array)
		{	button.updateBtnStatus();	}
	}
	
	/// <summary>
	/// Each show method activates one menu and deactivates the other two.
	/// </summary>
	public void showIAPMenu()
	{
		menu_IAP.SetActive(true);
		menu_Gold.SetActive(false);
		menu_Shard.SetActive(false);
	}
	
	public void showGoldMenu()
	{
		menu_IAP.SetActive(false);
		menu_Gold.SetActive(true);
		menu_Shard.SetActive(false);
	}
	
	public void showShardMenu()
	{
		menu_IAP.SetActive(false);
		menu_Gold.SetActive(false);
		menu_Shard.SetActive(true);
	}
}
