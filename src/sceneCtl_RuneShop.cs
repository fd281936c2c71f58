/*
 * Controls the rune shop, which serves either the regular store or, when returning from
 * exploration, one of three black-market stock lists chosen by the selected stage. Awake loads the
 * store's rune type array before Start sets up the close buttons, music, scroll list and gold
 * label. Selecting a rune fills the info panel and records its ID. buyRune then charges gold,
 * grants that rune and refreshes the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class sceneCtl_RuneShop : MonoBehaviour {

	public GameObject[]				runeTypeButtons;

	public ListView_RuneShop		runeScrollView;
	GameObject						currentTypeBtn;

	public TweenAlpha				panel_Info;
	public UITexture				texture_runeIcon;
	public UISubLabel				label_Name;
	public UISubLabel				label_Level;
	public UISubLabel				label_Cost;
	public UISubLabel				label_CoolDown;
	public UISubLabel				label_Type;
	public UISubLabel				label_Description;
	public UISubLabel				label_ability_Red;
	public UISubLabel				label_ability_Green;
	public UISubLabel				label_ability_Pruple;
	public UISubLabel				label_ability_White;
	public UISubLabel				label_ability_Yellow;
	public UISubLabel				label_ability_Blue;

	public UISubLabel				label_playerGold;
	public UILabel					label_buyConfirm;
	public GameObject				buyButton;

	public Rune.RuneGameList		currentDisplayRuneID;

	public GameObject				normalCloseBtn;

	public GameObject				charBtn;
	public GameObject				blackShopCloseBtn;

	void Awake () {

		// Black-market stock depends on the stage: D5H1 uses list 02, D7H2 uses list 03, and any
		// other stage uses list 01.
		if (GlobatData.gv().isReturnFromExplore) {

			DungeonList dl = DungeonList.getDungeon (GlobatData.gv ().selectedStage);

			if(dl.ID == DungeonList.dungeonID.STAGE_ID_D5H1) {

				StoreList.initRuneTypeArray(StoreList.StoreListEnum.Store_BlackMarket02);
			}
			else if(dl.ID == DungeonList.dungeonID.STAGE_ID_D7H2) {

				StoreList.initRuneTypeArray(StoreList.StoreListEnum.Store_BlackMarket03);
			}
			else {
				StoreList.initRuneTypeArray(StoreList.StoreListEnum.Store_BlackMarket01);
			}
		}
		else {

			// Entering the regular store resets the new-store-item event value to 0 before loading
			// Store001.
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_NEW_STORE_ITEM, 0);
			
			StoreList.initRuneTypeArray(StoreList.StoreListEnum.Store001);
		}
	}

	void Start() {

		// After exploration, only the black-market close button shows and the character button is
		// hidden; otherwise the normal close button is shown.
		if(GlobatData.gv().isReturnFromExplore) {

			blackShopCloseBtn.SetActive(true);
			charBtn.SetActive(false);
		}
		else {

			normalCloseBtn.SetActive(true);
		}

		if(GlobatData.gv().isFromDungeonSelect) {

			audio_manager.playBGM(audio_manager.BGMList.BGM_SHOP_MENU);
		}


		displayTypeButton ();

		label_playerGold.setTextContent (GlobatData.getGold ().ToString ());
	}

	public void stopExploreBGM() {

		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
		
		audio_manager.stopBGM ();

		GlobatData.gv ().isBossFight = true;
	}

	public void pressCloseBtn() {

		if(GlobatData.gv().isFromDungeonSelect) {
			
			audio_manager.playBGM(audio_manager.BGMList.BGM_STAGE_SELECT);
		}

		// The dungeon-select flag is cleared on every close, after it decides whether the
		// stage-select music plays.
		GlobatData.gv().isFromDungeonSelect = false;
	}

	public void displayTypeButton() {

		// The list always opens on the attack group.
		runeScrollView.setDisplayData (Rune.RuneGameList.RUNE_GROUP_1_ATTACK);
	}

	/// <summary>
	/// Works as radio-style selection. Pressing the current button does nothing; otherwise the new
	/// button is selected and the previous one, if any, is deselected.
	/// </summary>
	public void pressTypeButton(GameObject btn) {

		if (btn == currentTypeBtn) {
			return;
		}

		btn_sl_runeShopType	b	= btn.GetComponent<btn_sl_runeShopType>();
		
		b.setSelected (true);

		if (currentTypeBtn != null) {
			
			b = currentTypeBtn.GetComponent<btn_sl_runeShopType>();
			
			b.setSelected (false);
		}

		currentTypeBtn 			= btn;
	}

	/// <summary>
	/// Fills the info panel from the base rune for runeID and records the ID for buyRune. It then
	/// opens the panel and sets the back button to dismiss it.
	/// </summary>
	public void updateDisplayInfo(Rune.RuneGameList runeID) {

		Rune rune			= Rune.getBaseRune (runeID);

		string iconName		= GlobatData.getRuneImage (rune.ID);
		// Resources.Load returns null when no asset has that name, which leaves the icon without a
		// texture.
		Texture2D t			= (Texture2D)Resources.Load(iconName, typeof(Texture2D));
		texture_runeIcon.mainTexture= t;

		label_Name.setTextContent (rune.name);
		// Shop entries always show level 1, appended as a digit to the localized prefix.
		label_Level.setTextContent (Localization.Get("Info_Lv") + 1);
		label_Cost.setTextContent (Localization.Get("Info_Cost") + rune.cost);
		label_CoolDown.setTextContent (Localization.Get("Info_Cooldown") + rune.coolDown.ToString("F1"));
		label_Description.setTextContent (Rune.runeDescription(rune.ID, (int)rune.LV));

		label_Type.setTextContent (Rune.runeClassName (rune.ID) + " - " + Rune.runeTypeName(rune));

		setAbilityDisplay (runeID);

		string tmpString		= Localization.Get("UI_BuyRuneConfirm");
		// Replaces the <gold> placeholder in the localized text with the shop price.
		tmpString 				= tmpString.Replace("<gold>", rune.ShopPrice.ToString());

		buyButton.SetActive (true);
		label_buyConfirm.text 	= tmpString;

		currentDisplayRuneID = runeID;

		panel_Info.PlayForward ();
		
		GlobatData.setCurBackBtnType (GlobatData.currentBackbtnType.BK_ConfirmWindowDismiss);
	}

	void setAbilityDisplay(Rune.RuneGameList runeID) {

		Rune rune				= Rune.getBaseRune (runeID);

		// Each default colour value is cast to int and shown as a percentage.
		int red					= (int)rune.default_red;
		int green				= (int)rune.default_green;
		int blue				= (int)rune.default_blue;
		int yellow				= (int)rune.default_yellow;
		int white				= (int)rune.default_white;
		int purple				= (int)rune.default_purple;
		
		label_ability_Red.setTextContent (red.ToString() + "%");
		label_ability_Green.setTextContent (green.ToString() + "%");
		label_ability_Pruple.setTextContent (purple.ToString() + "%");
		label_ability_White.setTextContent (white.ToString() + "%");
		label_ability_Yellow.setTextContent (yellow.ToString() + "%");
		label_ability_Blue.setTextContent (blue.ToString() + "%");
	}

	/// <summary>
	/// Buys the rune last shown in the info panel. The price is checked against gold, then negated
	/// to deduct it; for example, a price of 200 with 500 gold leaves 300.
	/// </summary>
	public void buyRune() {

		Rune rune 			= Rune.getBaseRune (currentDisplayRuneID);
		int gPrice			= (int)rune.ShopPrice * -1;

		if (rune.ShopPrice <= GlobatData.getGold ()) {

			GlobatData.addGold ( gPrice );

			label_playerGold.setTextContent ( GlobatData.getGold ().ToString() );

			GlobatData.giveRune(currentDisplayRuneID);

			// The regular store rebuilds from Store001. In the black market, the bought rune is
			// removed from its group's stock list, and heal and recovery runes share one list.
			if(!GlobatData.gv().isReturnFromExplore) {

				StoreList.initRuneTypeArray(StoreList.StoreListEnum.Store001);
			}
			else {

				if(Rune.runeIsAttackGroup(currentDisplayRuneID)) {

					GlobatData.gv().runeStoreAttack.Remove(currentDisplayRuneID);
				}
				else if(Rune.runeIsHealGroup(currentDisplayRuneID)
				        || Rune.runeIsRecoveryGroup(currentDisplayRuneID)) {

					GlobatData.gv().runeStoreRevovery.Remove(currentDisplayRuneID);
				}
				else if(Rune.runeIsBufferGroup(currentDisplayRuneID)) {

					GlobatData.gv().runeStoreBuffer.Remove(currentDisplayRuneID);
				}
				else if(Rune.runeIsDeBufferGroup(currentDisplayRuneID)) {

					GlobatData.gv().runeStoreDebuffer.Remove(currentDisplayRuneID);
				}
			}

			// Reloads the list for its current type so the purchase shows.
			runeScrollView.setDisplayData(runeScrollView.listType);
			panel_Info.PlayReverse();
		}
		else {

			// With too little gold, the purchase dialog opens on first page 1.
			GlobatData.gv().iapFirstPage = 1;
			GlobatData.displayIAPAskMessageDialog(GlobatData.gv().iapFirstPage);
		}
	}
}
