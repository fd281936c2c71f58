/*
 * When gold covers the selected item's price, a click takes the gold, adds one gift, lowers that
 * shop slot's stock by one, refreshes the item and plays sounds; otherwise it opens an ask dialog.
 */
using UnityEngine;

public class godGiftShopBuyBtn : MonoBehaviour {
    /// <summary>
    /// Set by godGiftShopItem.OnClick, so an item must be clicked before this button.
    /// </summary>
    public godGiftShopItem currentSelectItem;

    void OnClick() {
        if ((long)GlobatData.getGold() >= currentSelectItem.myPrice) {
            GlobatData.addGold( -currentSelectItem.myPrice);
            audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
            GlobatData.addGodGiftCount(currentSelectItem.myGodGiftID, 1);
            GlobatData.addGodGiftShopItemCount(currentSelectItem.myItemNumber, -1);
            currentSelectItem.updateCurrentItemCount();

            int randomNum = GlobatData.rndValue(0, 3);
            audio_manager.EventSoundList se = (audio_manager.EventSoundList)(57+randomNum);
            audio_manager.playEventSoundClip(se); 
        }else
            GlobatData.displayIAPAskMessageDialog(1);
    }

}
