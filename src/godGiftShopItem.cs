/*
 * Drives one shop slot. Start loads its gift, name, price and sprite from shop data by
 * myItemNumber, and a click makes it the selection of the buy button and the inventory.
 * updateCurrentItemCount, also called by godGiftShopBuyBtn after a purchase, shows the owned
 * count, enables or disables buying and then refreshes the stock display.
 */
using UnityEngine;

public class godGiftShopItem : MonoBehaviour {
    public GodGift.GodGiftList myGodGiftID;
    public UILabel myNameLabel;
    public UILabel titleLabel;
    public UILabel slotLabel;
    public UILabel descriptionLabel;
    public godGiftShopBuyBtn buyBtn;
    public int myPrice;
    public int myItemNumber;
    public dragGodGiftInventory myInventory;
    public UILabel myCount;

    void Start()
    {
        // Any myGodGiftID and myPrice set in the inspector are overwritten here from the shop
        // data.
        myGodGiftID = GlobatData.getGodGiftShopItem(myItemNumber);
        myNameLabel.text = GodGift.getGodGiftName(myGodGiftID);
        myPrice = GlobatData.getGodGiftShopItemPrice(myItemNumber);
        transform.GetComponent<UISprite>().spriteName= GodGift.getGodGiftSpriteNameByID(myGodGiftID);
        updateItemCount();
    }

    void OnClick() {
        audio_manager.playUISoundClip(audio_manager.SoundList.UI_rune_list_inUse);
        buyBtn.currentSelectItem = this;
        updateCurrentItemCount();
        myInventory.currentSelectID = myGodGiftID;
        myInventory.guideBtn.isEnabled = true;//開關guide button
    }

    void OnPress(bool isPressed) {
        // Shrinks the slot only while pressed and in stock, so an empty slot gives no press
        // feedback.
        if (isPressed && GlobatData.getGodGiftShopItemCount(myItemNumber) >0)
            transform.localScale = new Vector3(.9f, .9f);
        else
            transform.localScale = new Vector3(1f, 1f);
    }

    public void updateCurrentItemCount() {
        titleLabel.text = "[000000]" + GodGift.getGodGiftName(myGodGiftID) + "[-]";

        // The owned total counts stored gifts plus those equipped in player slots 1 to 6; for
        // example, 7 stored and 2 equipped give 9.
        int equipCount = 0;
        for (uint i = 1; i <= 6; i++) {
            if (GlobatData.getPlayerGodGift(i) == myGodGiftID)
                equipCount++;
        }
        slotLabel.text = "[000000]" + Localization.Get("GOD_GIFT_MSG06") + "[-][A00000]" + ((GlobatData.getGodGiftCount(myGodGiftID) + equipCount)).ToString() + "[-]";


        // Buying stays open below 10 owned: a total of 9 enables the buy button, while 10 disables
        // it and shows another message.
        if (GlobatData.getGodGiftCount(myGodGiftID)+ equipCount<10) {
            string description = "[000000]" + Localization.Get("GOD_GIFT_MSG05") + "[-]";
            description=description.Replace("<gold>", "[A00000]" + myPrice.ToString() + "[-]");
            description = description.Replace("<godGiftName>", "[A00000]" + GodGift.getGodGiftName(myGodGiftID) + "[-]");
            descriptionLabel.text = description;
            myInventory.buyBtn.isEnabled = true;
        }else
        {
            descriptionLabel.text = "[000000]" + Localization.Get("GOD_GIFT_MSG08") + "[-]";
            myInventory.buyBtn.isEnabled = false;
        }

        // Runs last so that an empty stock can disable the buy button this method has just
        // enabled.
        updateItemCount();
    }

    void updateItemCount() {
        int currentCount = GlobatData.getGodGiftShopItemCount(myItemNumber);
        myCount.text = currentCount.ToString();
        if (currentCount == 0) {
            transform.GetComponent<UISprite>().color = Color.gray;
            // The empty-stock text and sound apply only when this slot is the selected one.
            if (buyBtn.currentSelectItem == this) {
				myInventory.buyBtn.isEnabled = false;
                descriptionLabel.text = "[000000]" + Localization.Get("GOD_GIFT_MSG10") + "\n[-]";

                int randomNum = GlobatData.rndValue(0, 3);
                audio_manager.EventSoundList se = (audio_manager.EventSoundList)(57+randomNum);
                audio_manager.playEventSoundClip(se); 
            }
        }
    }
}
