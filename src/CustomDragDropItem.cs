using UnityEngine;

/// <summary>
/// Drag-and-drop item of the god gift slots: one gift kind, dropped on a colour's container. Its
/// god name keys serve every god name display.
/// </summary>
public class CustomDragDropItem : UIDragDropItem {
	public GodGift.GodGiftList myGodGiftID;

	/// <summary>
	/// Over a container, while one of the gift is in the count, the gift goes into the slot of the
	/// container's colour (the combat's god-gift button of slot n uses the colour numbered n-1),
	/// one leaves the count and the gift the slot held goes back to it. Anywhere else nothing
	/// changes.
	/// </summary>
	protected override void OnDragDropRelease(GameObject surface) {
		godGiftContainer container = surface.GetComponent<godGiftContainer>();
		if (container == null || GlobatData.getGodGiftCount(myGodGiftID) < 1)
			return;
		uint slot = (uint)container.crystalType + 1;
		GodGift.GodGiftList oldGift = GlobatData.getPlayerGodGift(slot);
		GlobatData.setPlayerGodGift(slot, myGodGiftID);
		GlobatData.addGodGiftCount(myGodGiftID, -1);
		if (oldGift != GodGift.GodGiftList.GOD_GIFT_NONE)
			GlobatData.addGodGiftCount(oldGift, 1);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_characterSum>().panelGameGuide.GetComponent<platerSum_GameGuide>().putGodGiftDone();
	}

	/// <summary>
	/// God name keys, indexed by (int)GlobatData.crystalType: red, green, blue, yellow, white,
	/// purple.
	/// </summary>
	public static string[] godNameArray = new string[] {"GOD_NAME_RED", "GOD_NAME_GREEN", "GOD_NAME_BLUE", "GOD_NAME_YELLOW", "GOD_NAME_WHITE", "GOD_NAME_PURPLE"};
}
