/*
 * Redeems a gift code that the player types in, looking it up in a Parse backend class.
 * DoStartExchange shows the loading overlay, captures the input and starts the startExchange
 * coroutine. That coroutine checks connectivity, then runs async Parse requests and polls
 * gGetCodeStatus, which the requests' continuations set. One-time codes are marked used on the
 * server; public codes are only recorded locally on this device. Once that is done,
 * displayGiveResourceResult grants the reward and shows it. gGetCodeStatus, gPresentCodeData and
 * currentCode are shared between the coroutine and the Parse callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Threading.Tasks;
using Parse;

public class presentCodePanel : MonoBehaviour {
	/// <summary>
	/// GET_DATA_DOING means a request is in flight, and both wait loops in startExchange spin while
	/// it holds. Every other value is a final outcome written by a Parse continuation.
	/// </summary>
	private enum getCodeStatus {
		GET_DATA_DOING,
		GET_DATA_NO_THIS_CODE,
		GET_DATA_IS_USED,
		GET_DATA_VALID_CODE,
		GET_DATA_ERROR,
		GET_DATA_DONE
	};

	public TweenAlpha selfFade;
	public TweenAlpha loadingFade;
	public UIInput inputCode;
	public ParticleSystem obtainEffect;

	private bool hasInternet;
	private string currentCode;
	private ParseObject gPresentCodeData;
	private getCodeStatus gGetCodeStatus;

	void Start () {
		// The Parse initialization prefab is created only when no object with that name exists.
		// This keeps repeated panel openings from adding duplicates.
		if (!GameObject.Find("ParseInitializeBehaviour")) {
			Instantiate(Resources.Load("Prefabs/ParseObject"));
		}
	}

	public void DoStartExchange() {
		enableLoadingPanel();
		// The code is captured once here, so editing the input field during the exchange does not
		// change the code being redeemed.
		currentCode = inputCode.value;
		StartCoroutine(startExchange());
	}

	public void destroyPanel() {
		selfFade.PlayReverse();
		DestroyObject(transform.gameObject, selfFade.duration);
	}

	IEnumerator startExchange () {
		gGetCodeStatus = getCodeStatus.GET_DATA_DOING;
		// This waits for CheckConnection to finish, because that coroutine is what sets
		// hasInternet.
		yield return StartCoroutine(CheckConnection());
		if(!hasInternet) {
			Debug.Log("login fail");
			GlobatData.displayConfirmDialog(Localization.Get("UI_MsgCS_NetworkFail"), null, null);
			disableLoadingPanel();
			yield break;
		}
		// doGetData only starts the query. The loop below polls the status once per second until a
		// continuation replaces GET_DATA_DOING.
		doGetData();
		while(gGetCodeStatus == getCodeStatus.GET_DATA_DOING) {
			Debug.Log("wait registerIsGoing");
			yield return new WaitForSeconds(1);
		}
		//get data over
		if(gGetCodeStatus == getCodeStatus.GET_DATA_VALID_CODE) {
			//got a code, check used or not
			if(gPresentCodeData.Get<bool>(PresentCode.PCS_isUsed) && gPresentCodeData.Get<int>(PresentCode.PCS_codeType) == (int)PresentCode.codeTypeEnum.CT_ONCE) {
				// A one-time code is rejected when the server row says it is used. A public code
				// is rejected when this device's local record already holds its string. Either
				// case shows the already-used dialog and grants nothing.
				disableLoadingPanel();
				GlobatData.displayConfirmDialog(Localization.Get("UI_MsgPC_AlreadyUsed"), null, null);
				yield break;
			} else if(GlobatData.checkPublicPresentCodeIsUsed(gPresentCodeData.Get<string>(PresentCode.PCS_codeString)) && gPresentCodeData.Get<int>(PresentCode.PCS_codeType) == (int)PresentCode.codeTypeEnum.CT_PUBLIC) {
				disableLoadingPanel();
				GlobatData.displayConfirmDialog(Localization.Get("UI_MsgPC_AlreadyUsed"), null, null);
				yield break;
			}
			//ok to exchange
			//change value status first
			PresentCode presentCodeObj = new PresentCode();
			presentCodeObj.codeString = gPresentCodeData.Get<string>(PresentCode.PCS_codeString);
			presentCodeObj.bValue = gPresentCodeData.Get<int>(PresentCode.PCS_bValue);
			presentCodeObj.codeType = (PresentCode.codeTypeEnum)gPresentCodeData.Get<int>(PresentCode.PCS_codeType);
			presentCodeObj.resType = (PresentCode.resourceTypeEnum)gPresentCodeData.Get<int>(PresentCode.PCS_resType);
			presentCodeObj.isUsed = gPresentCodeData.Get<bool>(PresentCode.PCS_isUsed);
			if(presentCodeObj.codeType == PresentCode.codeTypeEnum.CT_ONCE) {
				// When the player has no god (-1) and the reward is player-god crystals, the code
				// is left unmarked. displayGiveResourceResult then shows the no-god dialog
				// instead, so the code can still be redeemed later.
				if(GlobatData.getPlayerGod() == -1 && presentCodeObj.resType == PresentCode.resourceTypeEnum.RES_CRYSTAL_PLAYER_GOD) {
					//don't update data
				} else {
					// The status is reset before the save, so the loop below waits for this
					// request and not the earlier query result.
					gGetCodeStatus = getCodeStatus.GET_DATA_DOING;
					doUpdateCodeToUsed();
					while(gGetCodeStatus == getCodeStatus.GET_DATA_DOING) {
						Debug.Log("wait change code to used");
						yield return new WaitForSeconds(1);
					}
					// Only GET_DATA_DONE counts as success. On GET_DATA_ERROR the user sees the
					// network-failure dialog and no reward is given.
					if(gGetCodeStatus != getCodeStatus.GET_DATA_DONE) {
						Debug.Log("doUpdateCodeToUsed fail");
						GlobatData.displayConfirmDialog(Localization.Get("UI_MsgCS_NetworkFail"), null, null);
						disableLoadingPanel();
						yield break;
					}
				}
			} else {
				//PUBLIC CODE
				//don't change value, save data to system, only add resource now
				if(GlobatData.getPlayerGod() == -1 && presentCodeObj.resType == PresentCode.resourceTypeEnum.RES_CRYSTAL_PLAYER_GOD) {
					//don't record the code
				} else {
					// Public codes are not changed on the server. Recording the string locally is
					// what later makes checkPublicPresentCodeIsUsed reject it on this device.
					GlobatData.addPublicPresentCodeIsUsed(presentCodeObj.codeString);
				}
			}
			//give resource
			disableLoadingPanel();
			// The reward is given only after the once-code save succeeded or the public code was
			// recorded, unless the player-god skip applied.
			displayGiveResourceResult(presentCodeObj);
		} else if(gGetCodeStatus == getCodeStatus.GET_DATA_NO_THIS_CODE) {
			//this code not exist
			disableLoadingPanel();
			GlobatData.displayConfirmDialog(Localization.Get("UI_MsgPC_InvalidCode"), null, null);
			yield break;
		} else if(gGetCodeStatus == getCodeStatus.GET_DATA_ERROR) {
			//error
			disableLoadingPanel();
			GlobatData.displayConfirmDialog(Localization.Get("UI_MsgCS_NetworkFail"), null, null);
			yield break;
		}
	}

	private void doGetData() {
		Debug.Log("doGetData");
		// Old data is cleared first, and the query asks for the first row whose code string equals
		// currentCode.
		gPresentCodeData = null;
		ParseQuery<ParseObject> query = ParseObject.GetQuery(PresentCode.PCS_objName).WhereEqualTo(PresentCode.PCS_codeString, currentCode);
		try {
			query.FirstAsync().ContinueWith(t => {
				Debug.Log("query okok");
				// Any exception from the query is treated as a nonexistent code. The status is set
				// before the rethrow so that the polling loop in startExchange still ends.
				if (t.Exception != null) {
					Debug.Log("[Exception]" + t.Exception.Message);
					gGetCodeStatus = getCodeStatus.GET_DATA_NO_THIS_CODE;
					Debug.Log("[Exception]Task return");
					throw t.Exception;
				}
				gPresentCodeData = t.Result;
				Debug.Log("t.Result: " + t.Result);
				
				if (t.IsCanceled || t.IsFaulted)
				{
					foreach (var e in t.Exception.InnerExceptions) {
						ParseException error = (ParseException)e;
						Debug.Log("testGetData fail");
						Debug.Log("error: " + error.Message);
						break;
					}
					gGetCodeStatus = getCodeStatus.GET_DATA_ERROR;
				}
				else { 
					gGetCodeStatus = getCodeStatus.GET_DATA_VALID_CODE;
				}
				return;
			});
		} catch(System.AggregateException e) {
			Debug.Log("[Exception]got return " + e.Message);
		}
	}

	/// <summary>
	/// This needs gPresentCodeData from a successful doGetData. It sets the used flag on that row
	/// and saves it, and the continuation sets GET_DATA_ERROR on a fault and GET_DATA_DONE
	/// otherwise.
	/// </summary>
	private void doUpdateCodeToUsed() {
		Debug.Log("doUpdateCodeToUsed");
		gPresentCodeData[PresentCode.PCS_isUsed] = true;
		gPresentCodeData.SaveAsync().ContinueWith(z => {
			if(z.IsFaulted) {
				foreach (var e in z.Exception.InnerExceptions) {
					ParseException error = (ParseException)e;
					Debug.Log("error: " + error.Message);
					gGetCodeStatus = getCodeStatus.GET_DATA_ERROR;
					break;
				}
			} else {
				Debug.Log("doUpdateCodeToUsed success");
				gGetCodeStatus = getCodeStatus.GET_DATA_DONE;
			}
			return;
		});
	}

	/// <summary>
	/// The localized template gets &lt;resvalue&gt; replaced by bValue and &lt;resource&gt;
	/// replaced by the resource name. The matching amount is then added and a sound plays. For
	/// example, RES_GOLD with bValue 100 adds 100 gold and puts "100" into the message.
	/// </summary>
	private void displayGiveResourceResult(PresentCode pcObj) {
		bool valuePass = true;
		string confirmString = Localization.Get("UI_MsgPC_ExchangeResult");
		confirmString = confirmString.Replace("<resvalue>", pcObj.bValue.ToString());
		switch(pcObj.resType) {
		case PresentCode.resourceTypeEnum.RES_GEM:
			confirmString = confirmString.Replace("<resource>", Localization.Get("Resource_Diamond"));
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_gem);
			GlobatData.addGem(pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_GOLD:
			confirmString = confirmString.Replace("<resource>", Localization.Get("Resource_Gold"));
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
			GlobatData.addGold(pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_SHARD:
			confirmString = confirmString.Replace("<resource>", Localization.Get("Resource_Shard"));
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
			GlobatData.addShard(pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_RED:
			confirmString = confirmString.Replace("<resource>", Localization.Get("CRYSTAL_NAME_RED"));
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_RED, pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_GREEN:
			confirmString = confirmString.Replace("<resource>", Localization.Get("CRYSTAL_NAME_GREEN"));
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_GREEN, pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_PURPLE:
			confirmString = confirmString.Replace("<resource>", Localization.Get("CRYSTAL_NAME_PURPLE"));
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_WHITE:
			confirmString = confirmString.Replace("<resource>", Localization.Get("CRYSTAL_NAME_WHITE"));
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_WHITE, pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_YELLOW:
			confirmString = confirmString.Replace("<resource>", Localization.Get("CRYSTAL_NAME_YELLOW"));
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_BLUE:
			confirmString = confirmString.Replace("<resource>", Localization.Get("CRYSTAL_NAME_BLUE"));
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_BLUE, pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_BEACON:
			confirmString = confirmString.Replace("<resource>", Localization.Get("UI_MsgETMarkName"));
			audio_manager.playUISoundClip(audio_manager.SoundList.godGift_stone);
			GlobatData.addEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL, pcObj.bValue);
			break;
		// Each of the six crystal colours receives the full bValue, so bValue 10 adds 60 crystals
		// in total.
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_ALL:
			confirmString = confirmString.Replace("<resource>", Localization.Get("Resource_AllCrystal"));
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_RED, pcObj.bValue);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_GREEN, pcObj.bValue);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, pcObj.bValue);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_WHITE, pcObj.bValue);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, pcObj.bValue);
			GlobatData.addCrystal(GlobatData.crystalType.CRYSTAL_BLUE, pcObj.bValue);
			break;
		case PresentCode.resourceTypeEnum.RES_CRYSTAL_PLAYER_GOD:
			// The player-god value is cast straight to a crystal type, and -1 means there is no
			// god. In that case only the no-god dialog is shown, and the method returns before the
			// effect and result dialog.
			int playerGodFlag = GlobatData.getPlayerGod();
			if(playerGodFlag == -1) {
				GlobatData.displayConfirmDialog(Localization.Get("UI_MsgPC_NoGodForCrystal"), null, null);
				return;
			} else {
				confirmString = confirmString.Replace("<resource>", GlobatData.getColorStringByCrystalType((GlobatData.crystalType)playerGodFlag));
				audio_manager.playUISoundClip(audio_manager.SoundList.crystal_drop);
				GlobatData.addCrystal((GlobatData.crystalType)playerGodFlag, pcObj.bValue);
			}
			break;
		case PresentCode.resourceTypeEnum.RES_RUNE:
			// Here bValue is not an amount but a rune identifier cast to Rune.RuneGameList. A
			// separate rune template replaces the whole message, so <resvalue> is not used.
			Rune gottenRune = Rune.getBaseRune((Rune.RuneGameList)pcObj.bValue);
			audio_manager.playUISoundClip(audio_manager.SoundList.combat_result_got_rune);
			GlobatData.giveRune((Rune.RuneGameList)pcObj.bValue);
			confirmString = Localization.Get("UI_MsgPC_ExchangeResultRune");
			confirmString = confirmString.Replace("<resource>", "【" + gottenRune.name + "】");
			break;
		default:
			// An unknown resource type grants nothing, and the invalid-code dialog is shown
			// instead of the result.
			Debug.LogError("Invalid PresentCode resType: " + pcObj.resType);
			valuePass = false;
			break;
		}
		if(valuePass) {
			obtainEffect.Emit(25);
			GlobatData.displayConfirmDialog(confirmString, null, null);
		} else {
			GlobatData.displayConfirmDialog(Localization.Get("UI_MsgPC_InvalidCode"), null, null);
		}
	}


	private void enableLoadingPanel() {
		loadingFade.PlayForward();
	}

	private void disableLoadingPanel() {
		loadingFade.PlayReverse();
	}

	/// <summary>
	/// A fixed web page is requested, and hasInternet becomes true only when the request finished
	/// with no error.
	/// </summary>
	IEnumerator CheckConnection() {
		Debug.Log("CheckConnection start");
		WWW www = new WWW("https://www.google.com");
		yield return www;
		if(www.error == null)
		{
			hasInternet = true;
		} else {
			hasInternet = false;
		}
		Debug.Log("CheckConnection done");
	}

}
