/*
 * Shows one god gift's rune details for one crystal slot at a time and pages through the slots.
 * InitPage stores the gift in currentID and starts at CRYSTAL_RED. nextPage and previousPage step
 * the page index currentIdx, wrap at CRYSTAL_PURPLE and at 0, and map the index to a crystal type
 * through reorderTypeArray. Every path ends in setupDisplayInfo, which fills the labels and lights
 * one highlight.
 */
using UnityEngine;

public class godGiftGuide : MonoBehaviour {
    public UILabel nameLabel;
    public UILabel godLabel;
    public UILabel descriptionLabel;
    public UILabel typeLabel;
    public GameObject[] brightTexture;

  
    /// <summary>
    /// Page position rather than the crystal type shown; it indexes both brightTexture and
    /// reorderTypeArray.
    /// </summary>
    GlobatData.crystalType currentIdx;
    GodGift.GodGiftList currentID;
    GlobatData.crystalType[] reorderTypeArray = new GlobatData.crystalType[] { GlobatData.crystalType.CRYSTAL_RED, GlobatData.crystalType.CRYSTAL_GREEN, GlobatData.crystalType.CRYSTAL_PURPLE, GlobatData.crystalType.CRYSTAL_WHITE, GlobatData.crystalType.CRYSTAL_YELLOW, GlobatData.crystalType.CRYSTAL_BLUE };

    public void setupDisplayInfo(GodGift.GodGiftList mID,GlobatData.crystalType cType) {
        currentID = mID;
        Rune currentRune = GodGift.getGodGiftRune(mID, cType);

        string godName = "[000000]" + Localization.Get("GOD_GIFT_MSG01") + "[-]";
        string crystalName = "[A00000]"+Localization.Get(CustomDragDropItem.godNameArray[(int)cType])+ "[-]";
        godName = godName.Replace("<slotname>", crystalName);
        godLabel.text = godName;

        nameLabel.text = "[000000]" + Localization.Get(mID + "_NAME") + "[-]";
        // Locked colors show a localized placeholder and an empty type label instead of the rune's
        // text.
        if (GlobatData.getGodGiftColorUnlock(mID, cType)) {
            descriptionLabel.text = "[000000]" + Rune.runeDescription(currentRune.ID, 1, false) + "[-]";
            typeLabel.text = "[000000]" + Rune.runeClassName(currentRune.ID) + "[000000]-[-]" + Rune.runeTypeName(currentRune) + "[-]";
        }else {
            descriptionLabel.text = "[000000]" + Localization.Get("GOD_GIFT_MSG02") + "[-]";
            typeLabel.text = string.Empty;
        }
        foreach (GameObject i in brightTexture) {
            i.SetActive(false);
        }
        // Lights the highlight by page index, so brightTexture needs an entry for each page.
        brightTexture[(int)currentIdx].SetActive(true);
    }

    public void InitPage(GodGift.GodGiftList mID) {

        // The first page passes currentIdx itself as the crystal type, without going through
        // reorderTypeArray.
        currentIdx = GlobatData.crystalType.CRYSTAL_RED;
        currentID = mID;
        setupDisplayInfo(currentID, currentIdx);
    }
    public void nextPage() {
        if (currentIdx == GlobatData.crystalType.CRYSTAL_PURPLE) {
            currentIdx = GlobatData.crystalType.CRYSTAL_RED;
        }else {
            currentIdx = (GlobatData.crystalType)((int)currentIdx+1);
        }
        setupDisplayInfo(currentID, reorderTypeArray[(int)currentIdx]);
    }
    public void previousPage() {
        if ((int)currentIdx ==0) {
            currentIdx = GlobatData.crystalType.CRYSTAL_PURPLE;
        }else {
            currentIdx = (GlobatData.crystalType)((int)currentIdx - 1);
        }
        setupDisplayInfo(currentID, reorderTypeArray[(int)currentIdx]);
    }
    public void closePage() {
        foreach (GameObject i in brightTexture) {
            i.SetActive(false);
        }
    }
}
