/*
 * Holds a rune ID, god gift ID and crystal type together.
 */
using UnityEngine;

public class GodGiftBuf {
	public Rune.RuneGameList 			runeID;
	public GodGift.GodGiftList 			myGodGiftID;
	public GlobatData.crystalType 		myCrystalType;
}
