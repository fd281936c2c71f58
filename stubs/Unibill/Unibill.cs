// Stand-in for the Unibill in-app billing plug-in; not the real library. No store is reached.
// Initialise reads the products from the game's inventory resource "unibillInventory.json" (a JSON list
// of product ids) and reports ready. Every purchase fails as cancelled, i.e. unpaid, unless a test has
// called Unibiller.SetPurchaseSucceeds(true), which only the tests (the friend assembly) see. A restore
// finds nothing. As with a real store, the answers come later: on the next frame, from a hidden object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class Unibiller
{
	static bool purchaseSucceeds;
	static readonly Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();
	static UnibillerAnswers answers;

	public static event Action<Unibill.UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<Unibill.PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<Unibill.PurchasableItem> onPurchaseDeferred;

	public static bool Initialised { get; private set; }
	public static Unibill.PurchasableItem[] AllPurchasableItems { get; private set; } = new Unibill.PurchasableItem[0];

	/// <summary>Test hook: from now on purchases succeed (true) or fail as cancelled (false, the default).</summary>
	internal static void SetPurchaseSucceeds(bool succeeds) => purchaseSucceeds = succeeds;

	/// <summary>Test hook: back to a fresh start (not initialised, purchases fail, no counts, no listeners, no answers due).</summary>
	internal static void Reset()
	{
		answers = null;
		purchaseSucceeds = false;
		purchaseCounts.Clear();
		Initialised = false;
		AllPurchasableItems = new Unibill.PurchasableItem[0];
		onBillerReady = null;
		onTransactionsRestored = null;
		onPurchaseFailed = null;
		onPurchaseCompleteEvent = null;
		onPurchaseDeferred = null;
	}

	public static void Initialise(List<Unibill.ProductDefinition> runtimeProducts = null) => Answer(() => {
		string inventory = Resources.Load<TextAsset>("unibillInventory.json")?.text;
		AllPurchasableItems = string.IsNullOrEmpty(inventory) ? new Unibill.PurchasableItem[0]
			: JsonSerializer.Deserialize<string[]>(inventory).Select(id => new Unibill.PurchasableItem(id)).ToArray();
		Initialised = true;
		onBillerReady?.Invoke(Unibill.UnibillState.SUCCESS);
	});

	public static void initiatePurchase(Unibill.PurchasableItem item, string developerPayload) => Answer(() => {
		if (!purchaseSucceeds) {
			onPurchaseFailed?.Invoke(new Unibill.PurchaseFailedEvent(Unibill.PurchaseFailureReason.USER_CANCELLED));
			return;
		}
		purchaseCounts[item.Id] = GetPurchaseCount(item) + 1;
		onPurchaseCompleteEvent?.Invoke(new Unibill.PurchaseEvent(item, string.Empty));
	});

	public static void restoreTransactions() => Answer(() => onTransactionsRestored?.Invoke(true));

	public static int GetPurchaseCount(Unibill.PurchasableItem item) => purchaseCounts.TryGetValue(item.Id, out int n) ? n : 0;

	static void Answer(Action answer)
	{
		if (answers == null) {
			var go = new GameObject("Unibiller");
			UnityEngine.Object.DontDestroyOnLoad(go);
			answers = go.AddComponent<UnibillerAnswers>();
		}
		answers.due.Enqueue(answer);
	}
}

/// <summary>Hands the billing answers to the game on the frame after they were asked for.</summary>
internal class UnibillerAnswers : MonoBehaviour
{
	internal readonly Queue<Action> due = new Queue<Action>();

	void Update()
	{
		for (int n = due.Count; n > 0; n--) due.Dequeue()();
	}
}

namespace Unibill
{
	public enum UnibillState { SUCCESS }

	public enum PurchaseFailureReason { UserCancelled, USER_CANCELLED = UserCancelled }

	/// <summary>Products added at run time; the game passes none.</summary>
	public class ProductDefinition { }

	public class PurchasableItem
	{
		public PurchasableItem(string id) { Id = id; }

		public string Id { get; }
		public string name => Id;
		/// <summary>No store is asked for a price.</summary>
		public string localizedPriceString => string.Empty;
	}

	public class PurchaseEvent
	{
		public PurchaseEvent(PurchasableItem purchasedItem, string receipt) { PurchasedItem = purchasedItem; Receipt = receipt; }

		public PurchasableItem PurchasedItem { get; }
		public string Receipt { get; }
	}

	public class PurchaseFailedEvent
	{
		public PurchaseFailedEvent(PurchaseFailureReason reason) { Reason = reason; }

		public PurchaseFailureReason Reason { get; }
	}
}
