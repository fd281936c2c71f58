/*
 * Drives one NGUI sprite that cycles through cosmetic skins, or through sigil name prefixes for
 * the sigil button, and stores the choice. Start loads the saved skin and sigil from GlobatData
 * and applies them through setupUIDisplay. setupUIDisplay maps the current values to a sprite name
 * and, unless previewFlag is set, writes them back. A click, or for the sigil button a release
 * after half its fade, calls changeSkin. changeSkin steps forward to the next entry that is
 * allowed and then calls setupUIDisplay again. A linked subSkinUI is stepped along on each click.
 */
using UnityEngine;
using System.Collections;

public class changableSkinUI : MonoBehaviour {
	/// <summary>
	/// Chooses which name table and which unlock flags apply: UI_SIGIL_BTN takes the sigil path,
	/// and every other type takes the skin path.
	/// </summary>
	public GlobatData.skinableUIType myUIType;
	/// <summary>
	/// changeSkin advances both of these values together, but only the one that matches myUIType is
	/// shown or saved.
	/// </summary>
	private GlobatData.skinType mySkinType;
	private GlobatData.sigilType mySigilType;
	/// <summary>
	/// Taken from this GameObject in Start; setupUIDisplay needs it to be present.
	/// </summary>
	private UISprite mySprite;
	/// <summary>
	/// Optional partner that gets its own changeSkin call on each click of this one. It advances
	/// from its own current skin, so the two stay different if they started out of step.
	/// </summary>
	public changableSkinUI subSkinUI = null;
	/// <summary>
	/// When true, changeSkin also accepts entries whose unlock flag is clear (in every check that
	/// tests it), and setupUIDisplay saves nothing.
	/// </summary>
	public bool previewFlag = false;
	
	/// <summary>
	/// Sprite names indexed by (int)skinType, so the entries must stay in the enum's order and must
	/// cover every value below SKIN_END.
	/// </summary>
	private string[] mapCursorArray = new string[18]{
		"地點選取指標選",  //SKIN_ORIGINAL
		"刀鋒地點選取指標",  //SKIN_BLADE
		"典雅地點選取指標",  //SKIN_CLASSIC
		"騎士地點選取指標",	//SKIN_KNIGHT
		"巫師地點選取指標",	//SKIN_WIZARD
		"雅緻地點選取指標",  //同布衣 		//SKIN_ELEGANT
		"樸實地點選取指標",  //同溫雅 		//SKIN_QUAINT
		"榮耀選取指標",   		//SKIN_ACC_GLORY
		"上古選取指標",   		//SKIN_ACC_ANCIENT
		"宗師選取指標",   		//SKIN_ACC_GRANDMASTER
		"星芒地點選取指標", //SKIN_STARLIGHT
		"飛羽地點選取指標", //SKIN_FEATHER
		"魔爪地點選取指標", //SKIN_CLAW
		"銳眼地點選取指標", //SKIN_HAWKEYE
		"骷顱地點選取指標", //SKIN_SKULL
		"蠑螈地點選取指標", //SKIN_SALAMANDER
		"霸權地點選取指標", //SKIN_ACC_Hegemony
		"靈諭地點選取指標", //SKIN_ACC_Mystic
		};
	/// <summary>
	/// Indexed by skinType in the same way as mapCursorArray; used for UI_MAP_MISSION_CURSOR.
	/// </summary>
	private string[] mapMissionCursorArray = new string[18]{
		"mission_cursor",  //SKIN_ORIGINAL
		"刀鋒_選取地圖任務指標",  //SKIN_BLADE
		"典雅_選取地圖任務指標",  //SKIN_CLASSIC
		"騎士_選取地圖任務指標",	//SKIN_KNIGHT
		"巫師地圖任務指標",	//SKIN_WIZARD
		"雅緻選取地圖任務指標01",  //同布衣 		//SKIN_ELEGANT
		"樸實選取地圖任務指標01",  //同溫雅 		//SKIN_QUAINT
		"榮耀_地圖任務指標",   		//SKIN_ACC_GLORY
		"上古_地圖任務指標",   		//SKIN_ACC_ANCIENT
		"宗師_地圖任務指標",   		//SKIN_ACC_GRANDMASTER
		"星芒地圖任務指標", //SKIN_STARLIGHT
		"飛羽地圖任務指標", //SKIN_FEATHER
		"魔爪地圖任務指標", //SKIN_CLAW
		"銳眼地圖任務指標", //SKIN_HAWKEYE
		"骷顱地圖任務指標", //SKIN_SKULL
		"蠑螈地圖任務指標", //SKIN_SALAMANDER
		"霸權地點任務指標", //SKIN_ACC_Hegemony
		"靈諭地點任務指標", //SKIN_ACC_Mystic
		};
		
	/// <summary>
	/// Indexed by skinType; used for UI_FLOAT_POINTER.
	/// </summary>
	private string[] mapFloatPointerArray = new string[18]{
		"地圖行走指標",  //SKIN_ORIGINAL
		"刀鋒地圖行走指標",  //SKIN_BLADE
		"典雅地圖行走指標",  //SKIN_CLASSIC
		"騎士地圖行走指標",	//SKIN_KNIGHT
		"巫師地圖行走指標",	//SKIN_WIZARD
		"雅緻地圖行走指標",		//相同布衣 //SKIN_ELEGANT
		"樸實地圖行走指標",	//相同溫雅 //SKIN_QUAINT
		"榮耀行走指標",  //SKIN_ACC_GLORY
		"上古行走指標",  //SKIN_ACC_ANCIENT
		"宗師行走指標",  //SKIN_ACC_GRANDMASTER
		"星芒行走指標",  //SKIN_STARLIGHT
		"飛羽行走指標",  //SKIN_FEATHER
		"魔爪行走指標",  //SKIN_CLAW
		"銳眼行走指標",  //SKIN_HAWKEYE
		"骷髏行走指標",  //SKIN_SKULL
		"蠑螈行走指標",  //SKIN_SALAMANDER
		"霸權行走指標", //SKIN_ACC_Hegemony
		"靈諭行走指標", //SKIN_ACC_Mystic
		};
	/// <summary>
	/// Indexed by skinType; used for UI_COMPASS.
	/// </summary>
	private string[] mapCompassArray = new string[18]{
		"羅盤底",  //SKIN_ORIGINAL
		"刀鋒羅盤底",  //SKIN_BLADE
		"典雅羅盤底",  //SKIN_CLASSIC
		"騎士羅盤底",	//SKIN_KNIGHT
		"巫師羅盤底",	//SKIN_WIZARD
		"雅緻羅盤底",	//相同布衣 //SKIN_ELEGANT
		"樸實羅盤底",	//相同溫雅 //SKIN_QUAINT
		"榮耀羅盤底",  //SKIN_ACC_GLORY
		"上古羅盤底",  //SKIN_ACC_ANCIENT
		"宗師羅盤底",  //SKIN_ACC_GRANDMASTER
		"星芒羅盤底",  //SKIN_STARLIGHT
		"飛羽羅盤底",  //SKIN_FEATHER
		"魔爪羅盤底",  //SKIN_CLAW
		"銳眼羅盤底",  //SKIN_HAWKEYE
		"骷顱羅盤底",  //SKIN_SKULL
		"蠑螈羅盤底",  //SKIN_SALAMANDER
		"霸權羅盤底", //SKIN_ACC_Hegemony
		"靈諭羅盤底", //SKIN_ACC_Mystic
		};
		
	/// <summary>
	/// Indexed by skinType; used for UI_COMPASS_POINTER.
	/// </summary>
	private string[] mapCompassPointerArray = new string[18]{
		"羅盤指針",  //SKIN_ORIGINAL
		"刀鋒羅盤指針",  //SKIN_BLADE
		"典雅羅盤指針",  //SKIN_CLASSIC
		"騎士羅盤指針",	//SKIN_KNIGHT
		"巫師羅盤指針",	//SKIN_WIZARD
		"雅緻羅盤指針",	//與布衣相同 //SKIN_ELEGANT
		"樸實羅盤指針",	//與溫雅相同 //SKIN_QUAINT
		"榮耀指針",			//SKIN_ACC_GLORY
		"上古指針", 		//SKIN_ACC_ANCIENT
		"宗師指針", 		//SKIN_ACC_GRANDMASTER
		"星芒指針",  //SKIN_STARLIGHT
		"飛羽指針",  //SKIN_FEATHER
		"魔爪指針",  //SKIN_CLAW
		"銳眼指針",  //SKIN_HAWKEYE
		"骷顱指針",  //SKIN_SKULL
		"蠑螈指針",  //SKIN_SALAMANDER
		"霸權指針", 	//SKIN_ACC_Hegemony
		"靈諭指針", 	//SKIN_ACC_Mystic
		};
	/// <summary>
	/// Name prefixes indexed by (int)sigilType. setupUIDisplay appends the qte01 suffixes, so each
	/// entry is only the start of a sprite name.
	/// </summary>
	private string[] sigilArray = new string[14]{
		"",  //SIGIL_ORIGINAL
		"Discernment_", //明辨
		"Gorgeous_",//華換
		"Chaos_",//混沌
		"Calm_",//平定
		"Promise_",//繼言
		"Quaint_",//素淡
		"Glory_",//榮耀
		"Ancient_",//上古
		"Grandmaster_",//宗師
		"Shimmer_",//星芒
		"Jewelry_",//飛羽
		"Hegemony_",//霸權
		"Mystic_",//靈諭
		};
	/// <summary>
	/// Set when a sigil release starts the fade and cleared when changeSigilUI resumes, so releases
	/// in between are ignored.
	/// </summary>
	private bool waitSigilBtnchange = false;
	// Use this for initialization
	void Start () {
		mySprite = transform.GetComponent<UISprite>();
		// Loads the saved choice before the first display; setupUIDisplay then writes the same
		// values back unless previewFlag is set.
		mySkinType = GlobatData.getSkinSetingDB(myUIType);
		mySigilType = GlobatData.getSigilSetingDB();
		setupUIDisplay();
	}
	
	/// <summary>
	/// Applies the current skin or sigil to the sprite and, outside preview, saves it. Both Start
	/// and changeSkin end with this call.
	/// </summary>
	public void setupUIDisplay() {
		string spriteName = getSkinSpriteName(myUIType,mySkinType,mySigilType);
		// The sigil button also drives a UIButton, so every state sprite is replaced; this keeps
		// the button's own state changes showing the new sigil.
		if(myUIType==GlobatData.skinableUIType.UI_SIGIL_BTN) {
			spriteName = getSkinSpriteName(myUIType,mySkinType,mySigilType);
			mySprite.spriteName = spriteName + "qte01_n" ;
			UIButton myBtn = transform.GetComponent<UIButton>();
			myBtn.normalSprite = spriteName + "qte01_n";
			myBtn.hoverSprite = spriteName + "qte01_n";
			myBtn.disabledSprite = spriteName + "qte01_n";
			// Every state uses the qte01_n name except pressed, which uses qte01; for example, the
			// prefix Calm_ gives Calm_qte01_n and Calm_qte01.
			myBtn.pressedSprite =  spriteName + "qte01";
		}
		else{
			mySprite.spriteName = spriteName;
		}
		if(!previewFlag){
			if(myUIType==GlobatData.skinableUIType.UI_SIGIL_BTN)	{
				// Saves the sigil and tells an optional changeQteBtnSkin on the same object to
				// update for it.
				GlobatData.setSigilSettingDB(mySigilType);
				changeQteBtnSkin iconChange = transform.GetComponent<changeQteBtnSkin>();
				if(iconChange!=null)
					iconChange.changeQteUI(mySigilType);
			}
			else
				GlobatData.setSkinSettingDB(myUIType,mySkinType);
		}
	}
	/// <summary>
	/// Non-sigil types change on click; the sigil button is handled in OnPress, so a click on it
	/// does nothing here.
	/// </summary>
	void OnClick(){
		if(myUIType!=GlobatData.skinableUIType.UI_SIGIL_BTN) {
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_metal_btn_big);
			changeSkin();
			if(subSkinUI!=null) subSkinUI.changeSkin();
		}
	}
	/// <summary>
	/// Only the sigil button reacts here, and only on release.
	/// </summary>
	void OnPress (bool isPressed){
		if(myUIType!=GlobatData.skinableUIType.UI_SIGIL_BTN)
			return; 
		if(isPressed){
		}else{
			Debug.Log("waitSigilBtnchange = "+waitSigilBtnchange);
			// Ignores releases while an earlier change is still waiting for its fade.
			if(waitSigilBtnchange) return;
			waitSigilBtnchange = true;
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_metal_btn_big);
			// Toggle plays the alpha tween in the other direction; the sprite swap below is timed
			// against its duration.
			transform.GetComponent<TweenAlpha>().Toggle();
			StartCoroutine(changeSigilUI());
		}
	}
	
	IEnumerator changeSigilUI() {
		// Waits half the TweenAlpha duration through GlobatData.WaitForRealSeconds, for example
		// 0.25 s for a 0.5 s tween, and then swaps the sigil.
		yield return StartCoroutine(GlobatData.WaitForRealSeconds(transform.GetComponent<TweenAlpha>().duration/2));
		Debug.Log("changeSigilUI");
		// The flag is cleared before changeSkin, so the next release can start a new change.
		waitSigilBtnchange = false;
		changeSkin();
	}
	
	/// <summary>
	/// Steps mySkinType and mySigilType forward by one, wrapping at SKIN_END and SIGIL_END. It
	/// stops at the first entry whose unlock flag (or previewFlag, where tested) allows it, or at
	/// index 0, then displays the result. Reaching 0 always ends the loop, so it finishes within
	/// one full cycle even when nothing is unlocked.
	/// </summary>
	public void changeSkin() {
		bool get_skin_flag = false;
		while(!get_skin_flag){
			mySkinType = (GlobatData.skinType)((int)mySkinType + 1);
			mySigilType = (GlobatData.sigilType)((int)mySigilType + 1);
			if(mySkinType >= GlobatData.skinType.SKIN_END) 
				mySkinType = GlobatData.skinType.SKIN_ORIGINAL;
			if(mySigilType >= GlobatData.sigilType.SIGIL_END) 
				mySigilType = GlobatData.sigilType.SIGIL_ORIGINAL;
			
			// Example: with nothing unlocked and previewFlag off, a non-sigil type steps one value
			// at a time up to SKIN_END and wraps to SKIN_ORIGINAL, where this check stops it.
			if((int)mySkinType == 0 && myUIType!=GlobatData.skinableUIType.UI_SIGIL_BTN)
				break;	
			if((int)mySigilType == 0 && myUIType==GlobatData.skinableUIType.UI_SIGIL_BTN)
				break;
			// Compass-style types test the COMPASS flags. The ACC skins use the same flags here as
			// in the cursor branch below.
			if(myUIType==GlobatData.skinableUIType.UI_COMPASS ||
				myUIType==GlobatData.skinableUIType.UI_COMPASS_POINTER ||
				myUIType==GlobatData.skinableUIType.UI_FLOAT_POINTER){
				if(mySkinType==GlobatData.skinType.SKIN_BLADE&&
				(GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_BLADE_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_CLASSIC&&
				(GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_CLASSIC_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_KNIGHT&&
				(GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_KNIGHT_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_WIZARD&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_WIZARD_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ELEGANT&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ELEGANT_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_QUAINT&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_QUAINT_COMPASS) || previewFlag)) break;
                //skin_acc - begin
				if(mySkinType==GlobatData.skinType.SKIN_ACC_GLORY&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ACC_01_GLORY) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ACC_ANCIENT&&
				(GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ACC_GRANDMASTER&&
				(GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER) || previewFlag)) break;
                //skin_acc - end
                //skin_10 - begin
				if(mySkinType==GlobatData.skinType.SKIN_STARLIGHT&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_STARLIGHT_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_FEATHER&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_FEATHER_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_CLAW&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_CLAW_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_HAWKEYE&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_HAWKEYE_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_SKULL&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SKULL_COMPASS) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_SALAMANDER&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS) || previewFlag)) break;
                //skin_acc_feature_alpha - begin
				if(mySkinType==GlobatData.skinType.SKIN_ACC_HEGEMONY&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ACC_MYSTIC&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic) || previewFlag)) break;
                //skin_acc_feature_alpha - end
                //skin_10 - end
			}
			else if(myUIType==GlobatData.skinableUIType.UI_MAP_CURSOR ||
				myUIType==GlobatData.skinableUIType.UI_MAP_MISSION_CURSOR) {
				// Map and mission cursors test the POINTER flags. For the skin_10 set these flags
				// sit in group 10, while the compass branch uses group 09.
				if(mySkinType==GlobatData.skinType.SKIN_BLADE&&
				(GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_BLADE_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_CLASSIC&&
				(GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_CLASSIC_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_KNIGHT&&
				(GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_KNIGHT_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_WIZARD&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_WIZARD_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ELEGANT&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ELEGANT_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_QUAINT&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_QUAINT_POINTER) || previewFlag)) break;
                //skin_acc - begin
				if(mySkinType==GlobatData.skinType.SKIN_ACC_GLORY&&
				(GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ACC_01_GLORY) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ACC_ANCIENT&&
				(GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ACC_GRANDMASTER&&
				(GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER) || previewFlag)) break;
                //skin_acc - end
                //skin_10 - begin
				if(mySkinType==GlobatData.skinType.SKIN_STARLIGHT&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_STARLIGHT_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_FEATHER&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_FEATHER_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_CLAW&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_CLAW_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_HAWKEYE&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_HAWKEYE_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_SKULL&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SKULL_POINTER) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_SALAMANDER&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SALAMANDER_POINTER) || previewFlag)) break;
                //skin_acc_feature_alpha - begin
				if(mySkinType==GlobatData.skinType.SKIN_ACC_HEGEMONY&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony) || previewFlag)) break;
				if(mySkinType==GlobatData.skinType.SKIN_ACC_MYSTIC&&
				(GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic) || previewFlag)) break;
                //skin_acc_feature_alpha - end
                //skin_10 - end
			}
			else {
				// Sigil button: each of these sigils has its own BIT_07 or BIT_10 flag, and
				// previewFlag also allows it.
				if(mySigilType==GlobatData.sigilType.SIGIL_DISCERNMENT&&
				(GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_DISCERNMENT) || previewFlag)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_GORGEOUS&&
				(GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_GORGEOUS) || previewFlag)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_CHAOS&&
				(GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_CHAOS) || previewFlag)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_CALM&&
				(GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_CALM) || previewFlag)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_PROMISE&&
				(GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_PROMISE) || previewFlag)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_QUAINT&&
				(GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_QUAINT) || previewFlag)) break;
				// The Glory, Ancient, Grandmaster, Hegemony and Mystic sigils reuse the matching
				// ACC skin flags, and previewFlag does not allow them.
				if(mySigilType==GlobatData.sigilType.SIGIL_GLORY&&
					GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ACC_01_GLORY)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_ANCIENT&&
					GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_GRANDMASTER&&
					GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER)) break;
                //skin_10 - begin
				if(mySigilType==GlobatData.sigilType.SIGIL_SHIMMER&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER) || previewFlag)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_JEWELRY&&
				(GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY) || previewFlag)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_HEGEMONY&&
					GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony)) break;
				if(mySigilType==GlobatData.sigilType.SIGIL_MYSTIC&&
					GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic)) break;
                //skin_10 - end
			}
		}
		// Displays the new value and, outside preview, saves it.
		setupUIDisplay();
	}
	
	/// <summary>
	/// Maps a UI type and the current skin or sigil to a sprite name by indexing the matching table
	/// with the enum's integer value; the caller must keep that value within the table.
	/// </summary>
	private string getSkinSpriteName(GlobatData.skinableUIType type, GlobatData.skinType skin, 
		GlobatData.sigilType sigil) {
		switch(type) {
			case GlobatData.skinableUIType.UI_MAP_CURSOR :
				return mapCursorArray[(int)skin];
			case GlobatData.skinableUIType.UI_MAP_MISSION_CURSOR :
				return mapMissionCursorArray[(int)skin];
			case GlobatData.skinableUIType.UI_FLOAT_POINTER :
				return mapFloatPointerArray [(int)skin];
			case GlobatData.skinableUIType.UI_COMPASS :
				return mapCompassArray [(int)skin];
			case GlobatData.skinableUIType.UI_COMPASS_POINTER :
				return mapCompassPointerArray [(int)skin];
			case GlobatData.skinableUIType.UI_SIGIL_BTN :
				return sigilArray [(int)sigil];
			// UI types without a table get string.Empty.
			default :
				return string.Empty;
		}
	}
}
