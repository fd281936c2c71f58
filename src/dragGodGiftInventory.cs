using UnityEngine;

/// <summary>
/// The god gift shop's inventory: the gift picked last and the buy and guide buttons that the shop
/// items switch on and off.
/// </summary>
public class dragGodGiftInventory : MonoBehaviour {
	public GodGift.GodGiftList currentSelectID;
	public UIButton buyBtn;
	public UIButton guideBtn;
}
