/*
 * Drives a cloud save screen that registers or signs in a Parse user, fetches that player's single
 * "GameSaveData" row, and then uploads local progress to it or copies it back into local storage.
 * Each button starts a coroutine that checks connectivity, fires a Parse task whose continuation
 * only sets shared flags or gGetDataStatus, and polls those once per second before updating the
 * UI. The key lists below drive both directions: LocalToCloudData reads every listed local value
 * into gCloudData, and CloudDataToLocal writes back each key the cloud row contains. A load needs
 * a successful sign-in fetch first, because it reads the gCloudData that the fetch filled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;
using System;
using System.Linq;


/// <summary>
/// The screen runs in one of two modes chosen by GlobatData.gv().isFromLogoToCloudSaveUI: entered
/// from the logo it offers loading, otherwise it offers saving; Start, pressLogout, pressSave and
/// loginProcedure all branch on that flag.
/// </summary>
public class sceneCtl_cloudSave : MonoBehaviour {

	public UIInput 		inputUserName;
	public UIInput 		inputPassword;
	public UIInput 		inputPasswordConfirm;
	public UILabel 		label_message;
	public UILabel 		label_latestSaveDate;
	public UILabel 		label_playerLv;
	public GameObject 	loadingIcon;
	public GameObject 	btnContainer01;
	public GameObject 	btnContainer02;
	public GameObject 	Container_Input;
	public GameObject 	Container_Save;
	public GameObject 	Container_Load;
	public GameObject 	btn_back;
	public GameObject 	btn_exitToLogo;
	public UISubLabel 	label_saveGameBtnName;
	public UIButton 	saveLoadBtn;


	/// <summary>
	/// Counts one-second polls rather than measuring elapsed time, so the register and login waits
	/// give up after the counter passes 20.
	/// </summary>
	private int									TIMEOUT_VALUE = 20; // second
	/// <summary>
	/// Each Going/OK pair works the same way: the coroutine sets Going true and OK false, the Parse
	/// continuation clears Going and sets OK on success, and the polling loop reads both.
	/// </summary>
	private bool  								registerIsGoing;
	private bool  								registerIsOK;
	/// <summary>
	/// Login counterpart of the register pair above, set by doLogin's continuation and read by
	/// loginProcedure.
	/// </summary>
	private bool  								loginIsGoing;
	private bool  								loginIsOK;
	/// <summary>
	/// The timestamp and level are captured once at the start of a save so the same values are both
	/// uploaded and shown on the labels afterwards.
	/// </summary>
	private string 								gSavedDate;
	private int 								gSavedPlayerLV;
	private bool 								hasInternet;
	public enum getDataStatus {
		GET_DATA_DOING, 
		GET_DATA_NO_DATA, 
		GET_DATA_HAS_DATA,
		GET_DATA_ERROR,
		GET_DATA_DONE,
	}				
	/// <summary>
	/// Shared by the fetch and the upload: both set GET_DATA_DOING, their continuations set the
	/// outcome, and the waiting coroutine loops while it stays DOING; GET_DATA_DONE marks a
	/// finished upload.
	/// </summary>
	private getDataStatus 						gGetDataStatus;
	public static ParseObject gCloudData; 		// call from gui_setOption


	/// <summary>
	/// Each name is both the local GlobatData key and the cloud field name, so adding a key here
	/// makes it travel in both directions as an int.
	/// </summary>
	private string[] DBString_Int = new string[] {
		"lang"
	,"play_skill1"
	,"play_skill2"
	,"play_skill3"
	,"play_skill4"
	,"play_skill5"
	,"play_skill6"
	,"play_skill2_1"
	,"play_skill2_2"
	,"play_skill2_3"
	,"play_skill2_4"
	,"play_skill2_5"
	,"play_skill2_6"
	,"play_skill_setnum"


	,"pgt"	
	,"GAME_DATA_PLAYER_EXP"	
	,"GAME_DATA_GOLD"	
	,"GAME_DATA_SHARD"	
	,"GAME_DATA_GEM"
	,"GD_CR"
	,"GD_CG"
	,"GD_CB"
	,"GD_CY"
	,"GD_CW"
	,"GD_CP"
	,"GAME_PROCESS_DUNGEON_NUMBER"
	
	,"musicSwitch"
	,"soundSwitch"
	,"skillNameSwitch"


	,"game_guide_sw_01"
	,"game_guide_sw_02"
	,"game_guide_sw_03"
	,"game_guide_sw_04"
	,"game_guide_sw_05"
	,"game_guide_sw_06"
	,"game_guide_sw_07"
	,"game_guide_sw_08"
	,"game_guide_sw_09"
	,"game_guide_sw_10"
	,"game_guide_sw_11"
	,"game_guide_sw_12"
	
	,"grad01"
	,"grad02"
	,"grad03"
	,"grad04"
	,"grad05"
	,"grad06"
	,"grad07"
	,"grad08"
	,"grad09"
	,"grad10"

	,"al_hs"
	,"al_hk"
	,"al_hg"
	,"ad_hs"
	,"ad_hk"
	,"ad_hg"
	,"at_tg"
	,"at_tk"
	,"a_pr"	
	,"a_pre"	
	,"e_pr"
	,"gm_i"	
	,"gm_l"
	,"gm_loc"
	,"gm_m"	
	,"gm_mr"
	,"gm_p"
	,"getm_i"
	,"getm_mt"	
	,"getm_mif"	
	,"getm_maf"
	,"getm_p"	
	
	,"ga_r"	
	,"ga_g"	
	,"ga_p"	
	,"ga_w"	
	,"ga_y"	
	,"ga_b"	
	,"ga_og"	

	,"evdb_gm"	
	,"evdb_nsi"	
	,"evdb_10nm"	
	,"evdb_15nm"	
	,"evdb_20nm"	
	,"evdb_25nm"	
	,"evdb_30nm"	
	,"evdb_pdtn"	
	,"evdb_pdnm"	
	,"evdb_sbd"	
	,"evdb_drd"	
	,"evdb_ccd"	
	,"evdb_c2d"	
	,"evdb_rd"	

	,"dgg_gr"		
	,"dgg_gg"		
	,"dgg_gp"		
	,"dgg_gw"		
	,"dgg_gy"		
	,"dgg_gb"		
	,"dgg_eh"		
	,"dgg_eo"		
	,"dgg_ey"		
	,"dgg_ee"		
	,"dgg_ep"		
	,"dgg_eb"		
	,"dgg_em"		
	,"dgg_ss"		
	,"dgg_sl"		
	,"dgg_sb"		
	,"dgg_st"		
	,"dgg_sw"		
	,"dgg_sd"		
	,"dgg_ob"		
	,"dgg_od"		
	,"dgg_ot"		
	,"dgg_of"		
	,"dgg_e1"		
	,"dgg_e2"		
	,"dgg_e3"		
	,"dgg_e4"		
	,"dgg_e5"		
	,"dgg_e6"			
	,"dgg_si1"		
	,"dgg_si2"		
	,"dgg_si3"
	,"dgg_sic1"		
	,"dgg_sic2"		
	,"dgg_sic3"	
	,"dgg_sip1"		
	,"dgg_sip2"		
	,"dgg_sip3"

	,"det_cf"
	,"det_cs"
	,"det_s01"
	,"det_s02"
	,"det_s03"
	,"det_s04"
	,"det_s05"
	,"det_rf"
	,"det_csc"
	,"det_hsc"	
	,"det_ss"	
	,"det_nd"
	,"det_s01e"
	,"det_s02e"
	,"det_s03e"
	,"det_s04e"
	,"det_s05e"
	,"det_brs"
	
	,"dsk_mc"
	,"dsk_mcm"
	,"dsk_c"
	,"dsk_fp"
	,"dsk_si"

	,"dlrtat"
	,"dlrtggu"
	,"dlrtsmk"
	,"dlrtmf"
	,"dlrtsg"
	,"dlrtcgg"
	,"dlrtd"

	,"ducs"
	,"duas"
	,"ddas"
	,"dcas"
	,"dsmse"
	,"dsmmp"


	,"TUS_Excited_ER"
	,"TUS_Rebuked_ER"
	,"TUS_Suffering_ER"
	,"TUS_Violent_ER"
	,"TUS_Unrestrained_ER"
	,"TUS_Peace_ER"
	,"TUS_Courageous_ER"
	,"TUS_Conflict_ER"

	,"UUS_Excited_ER"
	,"UUS_Rebuked_ER"
	,"UUS_Suffering_ER"
	,"UUS_Violent_ER"
	,"UUS_Unrestrained_ER"
	,"UUS_Peace_ER"
	,"UUS_Courageous_ER"
	,"UUS_Conflict_ER"
	

	,"dsk_d"
	,"dlsr"
	,"dsm"
	,"dlm"
	,"dgg_ge"
	,"dfcs"
	};
	
	/// <summary>
	/// Keys stored and restored as floats through getDBFloat and setDBFloat.
	/// </summary>
	private string[] DBString_Float = new string[] {
		"GAME_DATA_PLAYER_LEVEL"

	,"evdb_bb01"
	,"evdb_bb02"
	,"evdb_bb03"
	,"evdb_bb04"
	,"evdb_bb05"
	,"evdb_bblv"
	

	,"TUS_Excited_EP"
	,"TUS_Rebuked_EP"
	,"TUS_Suffering_EP"
	,"TUS_Violent_EP"
	,"TUS_Unrestrained_EP"
	,"TUS_Peace_EP"
	,"TUS_Courageous_EP"
	,"TUS_Conflict_EP"

	,"UUS_Excited_EP"
	,"UUS_Rebuked_EP"
	,"UUS_Suffering_EP"
	,"UUS_Violent_EP"
	,"UUS_Unrestrained_EP"
	,"UUS_Peace_EP"
	,"UUS_Courageous_EP"
	,"UUS_Conflict_EP"
	
		
	};
		
	
	/// <summary>
	/// Local int arrays; they are uploaded as List&lt;int&gt; and come back from Parse as
	/// List&lt;object&gt;, which objToIntArrayHandle converts.
	/// </summary>
	private string[] DBString_IntArray = new string[] {	
		"wsg"
	,"wsy"
	,"wsr"
	,"wsl"
	,"wst"
	,"wsnew"


	,"mcb"
	,"mcm"
	,"mcu"
	,"mch"
	,"mcd"
	,"mcnew"
	
	,"PM_List"
	,"duos"
	};
	/// <summary>
	/// Local string arrays, uploaded as List&lt;string&gt; and converted back element by element by
	/// objToStringArrayHandle.
	/// </summary>
	private string[] DBString_StringTypeArray = new string[] {
		"dpcpuc"	
	};
	
	/// <summary>
	/// Each rune key has two companion arrays under the same name plus "sub01" and "sub02", so one
	/// entry here moves three int arrays.
	/// </summary>
	private string[] DBString_RuneArray = new string[] {
		"rune_attack_db"
	,"rune_recovery_db"
	,"rune_buffer_db"
	,"rune_debuffer_db"
	,"rune_unique_db"
	};

	/// <summary>
	/// Despite the list name, these keys are moved as single strings through getDBString and
	/// setDBString, not as arrays.
	/// </summary>
	private string[] DBString_StringArray = new string[] {
		"dcgv"
	,"US_Excited"
	,"US_Rebuked"
	,"US_Suffering"
	,"US_Violent"
	,"US_Unrestrained"
	,"US_Courageous"
	,"US_Peace"
	,"US_Conflict"
	,"TUS_Excited"
	,"TUS_Rebuked"
	,"TUS_Suffering"
	,"TUS_Violent"
	,"TUS_Unrestrained"
	,"TUS_Peace"
	,"TUS_Courageous"
	,"TUS_Conflict"
	,"UUS_Excited"
	,"UUS_Rebuked"
	,"UUS_Suffering"
	,"UUS_Violent"
	,"UUS_Unrestrained"
	,"UUS_Peace"
	,"UUS_Courageous"
	,"UUS_Conflict"
	};
	
	/// <summary>
	/// Each name also has "_H" and "_HE" companion int keys that are saved and loaded together with
	/// it.
	/// </summary>
	public static string[]  DBString_DungeonInt = new string[] {
		"D1_Name"
		,"D2_Name"
		,"D3_Name"
		,"D4_Name"
		,"D5_Name"
		,"D6_Name"
		,"D7_Name"
		,"D8_Name"
		,"D9_Name"
		,"D10_Name"
	};

	
	
	
	/// <summary>
	/// Ensures the Parse setup object exists, then lays out the buttons and message for the current
	/// mode.
	/// </summary>
	void Start () {
		
		// The prefab is created only when no object with that name is already in the scene, so
		// returning to this screen does not add a second one.
		if (GameObject.Find("ParseInitializeBehaviour") == null) {
			UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ParseObject"));	
		}

		// Logo mode hides the back button, shows the load panel and relabels the shared action
		// button as "load"; the other branch shows the register and login buttons and labels it
		// "save".
		if( GlobatData.gv().isFromLogoToCloudSaveUI){
			btn_back.SetActive(false);
			btn_exitToLogo.SetActive(true);
			Container_Load.SetActive(true);
			btnContainer01.SetActive(false);
			label_saveGameBtnName.setTextContent( Localization.Get("BtnName_DoCloudLoad"));
			setMessage("UI_MsgCS_LoadReady");
		}else{
			btn_back.SetActive(true);
			btn_exitToLogo.SetActive(false);			
			Container_Load.SetActive(false);
			btnContainer01.SetActive(true);
			label_saveGameBtnName.setTextContent( Localization.Get("BtnName_DoCloudSave"));
			setMessage("UI_MsgCS_Ready");			
		}

		Debug.Log(  System.DateTime.Now.ToString() );
		
		
		// Fills the user name from the stored "dcsun" key so a returning player does not need to
		// retype it.
		setInputInfo();
	}


	
	/*
	 * 
	 * 
	 * transition between "Register" and "Login"
	 */
	/// <summary>
	/// Pressed register.
	/// </summary>
	public void pressSingUp(){
		// Swaps the first button group for the second one that holds the confirm-password input
		// and register button.
		setMessage("UI_MsgCS_InputRegisterInfo");
		btnContainer01.SetActive(false);
		btnContainer02.SetActive(true);
	}
	/// <summary>
	/// Also used by registerProcedure after a successful sign-up to return to the login buttons.
	/// </summary>
	public void pressRegisterBack(){
		setMessage("UI_MsgCS_Ready");
		btnContainer01.SetActive(true);
		btnContainer02.SetActive(false);
	}
	
	/// <summary>
	/// Pressed logout.(back to "Register" button container)
	/// </summary>
	public void pressLogout(){
		// Restores the input panel and the mode's starting buttons, and hides the save panel that
		// a successful fetch had opened.
		if( GlobatData.gv().isFromLogoToCloudSaveUI){
			setMessage("UI_MsgCS_LoadReady");
			Container_Load.SetActive(true);
			btnContainer02.SetActive(false);
		}else{
			setMessage("UI_MsgCS_Ready");
			btnContainer01.SetActive(true);
			btnContainer02.SetActive(false);			
		}

		Container_Input.SetActive(true);
		Container_Save.SetActive(false);
		setInputInfo();
	}
	
	
	/// <summary>
	/// Writes one field to a "TestObject" row without waiting for or checking the result.
	/// </summary>
	public void testParse(){
		var TestObject = new ParseObject("TestObject");
		TestObject["foo"] = "bar";
		TestObject.SaveAsync();
	}
	
	/*
	 * 
	 * register account
	 */
	/// <summary>
	/// Pressed register.
	/// </summary>
	public void pressRegister(){

		// Both fields need at least 8 characters, for example "player01" passes and "player1" is
		// rejected, before the confirmation is compared.
		if( inputPassword.value.Length < 8 || inputUserName.value.Length < 8 ){
			setMessage("UI_MsgCS_SingingUpInvalidLength");
			return;
			
		}else if( ! inputPassword.value.Equals(inputPasswordConfirm.value) ){
			setMessage("UI_MsgCS_ConfirmPasswordNG");
			return;
		}
		
		StartCoroutine( registerProcedure() );		
	}
	
	
	/// <summary>
	/// Pressed register procedure.
	/// </summary>
	private IEnumerator registerProcedure(){
		// Flags are reset first so a result from an earlier attempt cannot be read as this
		// attempt's outcome.
		registerIsGoing = true;
		registerIsOK = false;
		setMessage("UI_MsgCS_SingingUp");
		switchLoadingIcon(true);
		// get networdTest is connected
		yield return StartCoroutine(CheckConnection());
		// CheckConnection has already finished here because the coroutine yielded on it, so
		// hasInternet reflects this attempt.
		if( ! hasInternet ){
			Debug.Log("login fail");
			setMessage("UI_MsgCS_NetworkFail");
			switchLoadingIcon(false);
			yield break;
		}
		
		
		// The counter goes up once per loop before each one-second wait; when it reaches 21 it
		// exceeds 20, both flags are cleared, and the loop ends after that final wait, about 21
		// seconds in all.
		int timeOut_Login = 0;
		doRegister();
		// Ends early when doRegister's continuation clears registerIsGoing, at the next one-second
		// check.
		while(registerIsGoing){
			timeOut_Login ++;
			if(timeOut_Login >TIMEOUT_VALUE){
				registerIsGoing = false;
				registerIsOK = false;
			}
			
			Debug.Log("wait registerIsGoing");
			yield return new WaitForSeconds(1);
		}
		Debug.Log("finish registerIsGoing, registerIsOK = " + registerIsOK);
		
		
		// Any failure, including the timeout, shows the user-name-taken message.
		if( ! registerIsOK ){
			Debug.Log("register fail");
			setMessage("UI_MsgCS_UserNameUsed");
			switchLoadingIcon(false);
			yield break;
		}
		
		
		
		setMessage("UI_MsgCS_SingingUpOK");
		// The new name is stored locally so setInputInfo and later cloud queries use it.
		GlobatData.setDBString("dcsun", inputUserName.value);			
		yield return new WaitForSeconds(1);
		switchLoadingIcon(false);
		
		
		
		// Returns to the login buttons and refills the user name, so the player can sign in
		// straight away.
		pressRegisterBack();
		
		setInputInfo();
		
	}
	
	/// <summary>
	/// parse SignUpAsync
	/// </summary>
	public void doRegister(){
		// The Parse user is built from the current input values, which pressRegister has already
		// validated.
		var user = new ParseUser() {
			Username = inputUserName.value,
			Password = inputPassword.value			
		};
		try{
			// The continuation clears registerIsGoing before any other check, so the polling loop
			// stops whether sign-up succeeded or failed.
			user.SignUpAsync().ContinueWith(t => {
				registerIsGoing = false;
				
				
				
				// On failure registerIsOK stays false, and the inner exceptions are logged with
				// their Parse error codes.
				if (t.IsFaulted || t.IsCanceled) {
					
					foreach( var e in t.Exception.InnerExceptions){
						Debug.Log("P "+e);					
						Debug.Log(	"ParseManager.signUpNewUser fault code: " +
						          ((ParseException)e).Code+
						          ", Message "+
						          e.Message							
						          );				
					}
					Debug.Log("Parse Registration failed!");
					throw t.Exception;
				}
				Debug.Log("register success!");
				registerIsOK = true;
				
				return;
			});		
			
		}catch(Exception e){
			// Covers errors raised while starting the sign-up call; the flag is cleared so the
			// waiting coroutine does not keep polling.
			registerIsGoing = false;
			Debug.Log("register Exception!");
			Debug.Log("Failed to sign up Parse User. Reason: " + e.Message);
			throw;
		}
	}
	
	
	
	
	/*
	 * 
	 * 
	 * login account and getdata
	 */
	
	/// <summary>
	/// Pressed login.
	/// </summary>
	public void pressLogin(){
		// Same 8-character minimum as registration; no confirmation is needed to sign in.
		if( inputPassword.value.Length < 8 || inputUserName.value.Length < 8 ){
			setMessage("UI_MsgCS_SingingUpInvalidLength");
			return;
		}
		
		StartCoroutine( loginProcedure() );		
	}
	
	/// <summary>
	/// Pressed save.
	/// </summary>
	public void pressSave(){
		// One button serves both modes: in logo mode it loads the fetched cloud row, otherwise it
		// uploads local data.
		if( GlobatData.gv().isFromLogoToCloudSaveUI){
			StartCoroutine( loadProcedure() );
		}else{
			StartCoroutine( saveProcedure() );
		}
	}	
	/// <summary>
	/// Pressed login procedure.
	/// </summary>
	private IEnumerator loginProcedure(){
		// Sign-in and the cloud fetch run in sequence here, so the save panel only opens after
		// both have reported.
		loginIsGoing = true;
		loginIsOK = false;
		setMessage("UI_MsgCS_Logining");
		switchLoadingIcon(true);
		// get networdTest is connected
		yield return StartCoroutine(CheckConnection());
		if( ! hasInternet ){
			Debug.Log("login fail");
			setMessage("UI_MsgCS_NetworkFail");
			switchLoadingIcon(false);
			yield break;
		}
		
		int timeOut_Login = 0;
		// When the test flag is set, the sign-in step is skipped and the fetch runs against the
		// typed user name.
		if( ! GlobatData.gv().TEST_FLAG_VERIFY_PLAYER_CLOUD_DATA ){
			doLogin();
			while(loginIsGoing){
				timeOut_Login ++;
				if(timeOut_Login >TIMEOUT_VALUE){
					loginIsGoing = false;
					loginIsOK = false;
				}
				
				Debug.Log("wait loginIsGoing");
				yield return new WaitForSeconds(1);
			}
			Debug.Log("finish loginIsGoing, loginIsOK = " + loginIsOK);
			
			
			// A timeout or any sign-in error shows the incorrect-password message.
			if( ! loginIsOK ){
				Debug.Log("login fail");
				setMessage("UI_MsgCS_IncorrectPW");
				switchLoadingIcon(false);
				yield break;
			}
		}

		
		
		setMessage("UI_MsgCS_LoginOK");
		// doGetData queries by this stored key, so it must be written before the fetch starts.
		GlobatData.setDBString("dcsun", inputUserName.value);			
		
		yield return new WaitForSeconds(1);
		setMessage("UI_MsgCS_CloudGetting");
		
		Debug.Log("start testGetData");
		// Set to DOING before starting the fetch; doGetData's continuation moves it to HAS_DATA,
		// NO_DATA or ERROR.
		gGetDataStatus = getDataStatus.GET_DATA_DOING;
		// get networdTest is connected
		yield return StartCoroutine(CheckConnection());
		// Connectivity is checked again before the fetch because the one-second pause above
		// separates it from the sign-in.
		if( ! hasInternet ){
			Debug.Log("login fail");
			setMessage("UI_MsgCS_NetworkFail");
			switchLoadingIcon(false);
			yield break;
		}
		// This wait loop has no counter and ends only when the continuation changes the status.
		doGetData();
		// The fetch sets gCloudData, which the later save or load uses.
		while(gGetDataStatus == getDataStatus.GET_DATA_DOING){
			Debug.Log("wait registerIsGoing");
			yield return new WaitForSeconds(1);
		}
		if(gGetDataStatus == getDataStatus.GET_DATA_ERROR){
			setMessage("UI_MsgCS_NetworkFail");
			switchLoadingIcon(false);
			yield break;
		}
		
		// The labels read the savedDate and savedLV fields that LocalToCloudData wrote as strings,
		// and the action button is enabled for either mode.
		if(gGetDataStatus == getDataStatus.GET_DATA_HAS_DATA){
			label_latestSaveDate.text = gCloudData.Get<string>("savedDate");
			label_playerLv.text = gCloudData.Get<string>("savedLV");
			switchLoadingIcon(false);
			btnContainer01.SetActive(false);
			btnContainer02.SetActive(false);
			Container_Input.SetActive(false);
			Container_Load.SetActive(false);
			saveLoadBtn.isEnabled = true;
			Container_Save.SetActive(true);
			if( GlobatData.gv().isFromLogoToCloudSaveUI){
				setMessage("UI_MsgCS_askToLoadSave");
			}else{
				setMessage("UI_MsgCS_UploadGuide");
			}
			
		}else if( GlobatData.gv().isFromLogoToCloudSaveUI){
			// In logo mode with no cloud row there is nothing to load, so the action button is
			// shown but disabled.
			label_latestSaveDate.text = Localization.Get( "UI_MsgCS_noData" );
			label_playerLv.text = Localization.Get( "UI_MsgCS_noData" );
			switchLoadingIcon(false);
			btnContainer01.SetActive(false);
			btnContainer02.SetActive(false);
			Container_Input.SetActive(false);
			Container_Load.SetActive(false);
			saveLoadBtn.isEnabled = false;
			Container_Save.SetActive(true);
			setMessage("UI_MsgCS_SaveNotFound");			
		}else{
			// In save mode a missing row still allows saving; saveProcedure then creates a new row
			// because gCloudData is null.
			label_latestSaveDate.text = Localization.Get( "UI_MsgCS_noData" );
			label_playerLv.text = Localization.Get( "UI_MsgCS_noData" );
			switchLoadingIcon(false);
			btnContainer01.SetActive(false);
			btnContainer02.SetActive(false);
			Container_Input.SetActive(false);
			saveLoadBtn.isEnabled = true;
			Container_Save.SetActive(true);
			setMessage("UI_MsgCS_UploadGuide");
		}
		
	}
	
	
	/// <summary>
	/// parse LogInAsync
	/// </summary>
	public void doLogin(){
		try{
			// Signs in with the typed name and password; the continuation only sets loginIsGoing
			// and loginIsOK for loginProcedure to poll.
			ParseUser.LogInAsync(inputUserName.value , inputPassword.value).ContinueWith(t => {
				
				Debug.Log("Login T3");
				
				if( t.Exception != null ){
					Debug.Log("Login Exception: " + t.Exception.Message );
				}
				
				
				
				
				
				// Cleared on every outcome so the polling loop in loginProcedure stops.
				loginIsGoing = false;
				
				
				// On failure only the first inner exception is logged and loginIsOK stays false.
				if (t.IsFaulted || t.IsCanceled) {
					
					foreach( var e in t.Exception.InnerExceptions){
						ParseException error = (ParseException) e;						
						Debug.Log("error: " + error.Message);					
						break;
					}					
				}else{
					Debug.Log("login ok!");
					loginIsOK = true;
				}
				
				return;
			});
			
		}catch{
			loginIsGoing = false;
			Debug.Log("Login Exception catch ");
			throw;
		}
	}

	/// <summary>
	/// Save procedure, before save, it will ask status from internet
	/// </summary>
	private IEnumerator saveProcedure(){
		// Set before anything else so the wait loop below blocks until uploadGameData's
		// continuation reports.
		gGetDataStatus = getDataStatus.GET_DATA_DOING;
		setMessage("UI_MsgCS_CloudSaving");
		switchLoadingIcon(true);
		// Captured before the connection check, so these values describe the moment the button was
		// pressed.
		gSavedDate = System.DateTime.Now.ToString() ;
		gSavedPlayerLV = (int) GlobatData.playerLV();
		// get networdTest is connected
		yield return StartCoroutine(CheckConnection());
		// On a failed check the status stays DOING; that is harmless here because this coroutine
		// exits before waiting on it.
		if( ! hasInternet ){
			Debug.Log("login fail");
			setMessage("UI_MsgCS_NetworkFail");
			switchLoadingIcon(false);
			yield break;
		}
		
		
		
		//if have data => update
		if(gCloudData == null){
			// When a fetch found a row, gCloudData already holds it and SaveAsync updates that
			// row; otherwise a new "GameSaveData" row is created.
			gCloudData  =  new ParseObject("GameSaveData");		
		}	
		
		// Fields must be copied into gCloudData before the upload starts, since SaveAsync sends
		// the object's current contents.
		LocalToCloudData();					
		uploadGameData();
		
		// Waits until the upload continuation sets DONE or ERROR.
		while(gGetDataStatus == getDataStatus.GET_DATA_DOING){
			Debug.Log("wait uploadGameData");
			yield return new WaitForSeconds(1);
		}		
		Debug.Log("finish uploadGameData, gGetDataStatus = " + gGetDataStatus );		
		if(gGetDataStatus == getDataStatus.GET_DATA_ERROR){
			Debug.Log("uploadGameData fail");
			setMessage("UI_MsgCS_NetworkFail");
			switchLoadingIcon(false);
			yield break;
		}
		
		setMessage("UI_MsgCS_CloudSavingOK");			
		yield return new WaitForSeconds(1);
		// The labels show the values captured at the start of this save, the same ones that were
		// uploaded.
		label_latestSaveDate.text = gSavedDate;
		label_playerLv.text = gSavedPlayerLV.ToString();
		switchLoadingIcon(false);
		btnContainer01.SetActive(false);
		btnContainer02.SetActive(false);
		Container_Input.SetActive(false);
		saveLoadBtn.isEnabled = true;
		Container_Save.SetActive(true);
		setMessage("UI_MsgCS_UploadGuide");
	}
	
	
	/// <summary>
	/// upload now cloudData
	/// </summary>
	public void uploadGameData(){
		// The continuation sets DONE on success or ERROR on a fault; saveProcedure polls for
		// either.
		gCloudData.SaveAsync().ContinueWith( k => {
			
			// Only the first inner exception is logged on failure.
			if ( k.IsFaulted ){	
				gGetDataStatus = getDataStatus.GET_DATA_ERROR;
				foreach( var e in k.Exception.InnerExceptions){
					ParseException error = (ParseException) e;						
					Debug.Log("error: " + error.Message);		
					gGetDataStatus = getDataStatus.GET_DATA_ERROR;
					break;
				}						
			}else{		
				Debug.Log("gameData save success!");
				gGetDataStatus = getDataStatus.GET_DATA_DONE;
			}
		} );
	}	

	/// <summary>
	/// Serve doGetData
	/// Gets the data.
	/// </summary>
	private	void doGetData(){

		Debug.Log("doGetData");
		// Cleared first so a row from an earlier fetch is not mistaken for this query's result.
		gCloudData = null;
		// Finds the save row whose playerName matches the stored "dcsun" name; FirstAsync yields a
		// single row.
		var query = ParseObject.GetQuery("GameSaveData").WhereEqualTo("playerName", GlobatData.getDBString("dcsun") );

		
		try{

			// The continuation sets gGetDataStatus on every path, since loginProcedure waits on
			// it.
			query.FirstAsync().ContinueWith(t => {
				
				Debug.Log("query okok");
				if (  t.Exception != null ){
					Debug.Log("[Exception]" + t.Exception.Message );
					// A Parse ObjectNotFound error means no row exists for this player and becomes
					// NO_DATA, while any other error becomes ERROR; for example, a first-time
					// player gets NO_DATA.
					gGetDataStatus = t.Exception.InnerExceptions.Any(e => e is ParseException && ((ParseException)e).Code == ParseException.ErrorCode.ObjectNotFound) ? getDataStatus.GET_DATA_NO_DATA : getDataStatus.GET_DATA_ERROR;
					Debug.Log("[Exception]Task return" );
					
					throw t.Exception;
				}
				

				
				// Stored in the shared static field so saveProcedure and loadProcedure work on
				// this same row.
				gCloudData = t.Result;
				
				Debug.Log("t.Result: " + t.Result);
				if (t.IsCanceled || t.IsFaulted) {
					
					foreach( var e in t.Exception.InnerExceptions){
						ParseException error = (ParseException) e;						
						Debug.Log("testGetData fail");
						Debug.Log("error: " + error.Message);
						break;
					}
					gGetDataStatus = getDataStatus.GET_DATA_ERROR;
				}else{
					// Reaching this branch means the query returned a row with no exception, so
					// the row is available in gCloudData.
					gGetDataStatus = getDataStatus.GET_DATA_HAS_DATA;
					
				}
				
				return;
			});
		}catch(AggregateException e){
			Debug.Log("[Exception]got return " + e.Message );
		}
	}
	
	
	
	
	
	
	/*
	 * 
	 * load CloudData section
	 */
	private IEnumerator loadProcedure(){
		// Copies the fetched row into local storage, then switches to the logo scene; it does no
		// network call.
		gGetDataStatus = getDataStatus.GET_DATA_DOING;
		setMessage("UI_MsgCS_CloudLoading");
		switchLoadingIcon(true);
		
		//load cloud data into LOCAL
		CloudDataToLocal();		
		// CloudDataToLocal has already run synchronously at this point, so the local values are in
		// place before the scene switch.
		setMessage("UI_MsgCS_CloudLoadOK");		
		audio_manager.playUISoundClip( audio_manager.SoundList.explore_combat_normal);
		// Returns to the logo scene through GlobatData's scene transition after the load.
		GlobatData.setLevelTranslation(2.0f,1.0f,1.0f, GlobatData.getSceneName( GlobatData.sceneList.scene_Logo ) );
		
		yield break;
	}
	
	/// <summary>
	/// Writes each cloud field present in gCloudData back into local storage, keeping local values
	/// for keys the row lacks.
	/// </summary>
	private void CloudDataToLocal(){

		// Unlike the other keys, playerName is read without a ContainsKey check.
		GlobatData.setDBString("dcsun", gCloudData.Get<string>("playerName") );
		
		foreach(string s in DBString_Int){
			if( gCloudData.ContainsKey( s ) )
				GlobatData.setDBInt(s, gCloudData.Get<int>(s));
		}
		// Only the base dungeon name is checked; its "_H" and "_HE" companions are then read as
		// well, matching how LocalToCloudData writes all three together.
		foreach(string s in DBString_DungeonInt){
			if( gCloudData.ContainsKey( s ) ){
				GlobatData.setDBInt(s, gCloudData.Get<int>(s));
				GlobatData.setDBInt(s + "_H", gCloudData.Get<int>(s+ "_H") );
				GlobatData.setDBInt(s+ "_HE", gCloudData.Get<int>(s+ "_HE"));
			}
		}
		
		foreach(string s in DBString_Float){
			if( gCloudData.ContainsKey( s ) )
				GlobatData.setDBFloat(s, gCloudData.Get<float>(s));
		}		

		
		foreach(string s in DBString_IntArray){
			if( gCloudData.ContainsKey( s ) )
				objToIntArrayHandle( s );
		}
		foreach(string s in DBString_StringTypeArray){
			if( gCloudData.ContainsKey( s ) )
				objToStringArrayHandle( s );
		}
		// The presence of the main rune key decides whether its sub01 and sub02 arrays are read
		// too.
		foreach(string s in DBString_RuneArray){
			if( gCloudData.ContainsKey( s ) ){
				objToIntArrayHandle( s );
				objToIntArrayHandle( s+"sub01" );
				objToIntArrayHandle( s+"sub02" );
			}
		}
		// Read as single strings, mirroring LocalToCloudData.
		foreach(string s in DBString_StringArray){
			if( gCloudData.ContainsKey( s ) )
				GlobatData.setDBString( s , gCloudData.Get<string>(s));
		}		
	}

	
	/// <summary>
	/// Converts a cloud list back into an int[] under the same local key.
	/// </summary>
	private void objToIntArrayHandle(string s){
		List<object> Plist = gCloudData.Get<List<object>>(s);
		// Each element goes through Convert.ToInt32, so whatever numeric type Parse decoded, for
		// example a long 5, becomes the int 5.
		List<int> newList = Plist.ConvertAll (new Converter<object,int>(o => Convert.ToInt32(o)));
		int[] aList = newList.ToArray();		
		GlobatData.setDBIntArray( s , aList );		
	}
	
	/// <summary>
	/// String counterpart of objToIntArrayHandle: each element goes through Convert.ToString before
	/// the array is stored locally.
	/// </summary>
	private void objToStringArrayHandle(string s){
		List<object> Plist = gCloudData.Get<List<object>>(s);
		List<string> newList = Plist.ConvertAll (new Converter<object,string>(o => Convert.ToString(o)));
		string[] aList = newList.ToArray();	
		GlobatData.setDBStringArray( s , aList );		
	}
	

	/// <summary>
	/// Copies every listed local key into gCloudData, so the upload holds a full snapshot of those
	/// keys.
	/// </summary>
	private void LocalToCloudData(){
		//-----------date
		gCloudData["savedDate"] = gSavedDate;
		// The level is stored as a string, which is why loginProcedure reads savedLV with
		// Get<string>.
		gCloudData["savedLV"] = gSavedPlayerLV.ToString();

		// doGetData queries on this field, so it ties the row to the stored user name.
		gCloudData["playerName"] = GlobatData.getDBString("dcsun" );	

		
		foreach(string s in DBString_Int){
			gCloudData[s] = GlobatData.getDBInt(s);
		}		
		
		// The two companion keys are written with their base name so CloudDataToLocal can restore
		// all three.
		foreach(string s in DBString_DungeonInt){
			gCloudData[s] = GlobatData.getDBInt(s);
			gCloudData[s+ "_H"] = GlobatData.getDBInt(s+ "_H");
			gCloudData[s+ "_HE"] = GlobatData.getDBInt(s+ "_HE");
		}
		
		foreach(string s in DBString_Float){
			gCloudData[s] = GlobatData.getDBFloat(s);
		}		

		
		// Arrays are copied into new List objects before being set on the Parse object.
		foreach(string s in DBString_IntArray){
			var TempArray = GlobatData.getDBIntArray( s );
			List<int> tempList = new List<int>(TempArray);
			gCloudData[s] = tempList;
		}			
		
		foreach(string s in DBString_StringTypeArray){
			var TempArray = GlobatData.getDBStringArray( s );
			List<string> tempList = new List<string>(TempArray);
			gCloudData[s] = tempList;
		}		
		
		
		foreach( string s in DBString_RuneArray){
			var TempArray = GlobatData.getDBIntArray( s );
			List<int> tempList = new List<int>(TempArray);
			gCloudData[s] = tempList;

			TempArray = GlobatData.getDBIntArray( s + "sub01");
			tempList = new List<int>(TempArray);
			gCloudData[s+"sub01"] = tempList;
			
			TempArray = GlobatData.getDBIntArray( s + "sub02");
			tempList = new List<int>(TempArray);
			gCloudData[s+"sub02"] = tempList;
			
			
		}			
		
		// Stored as single strings, the form CloudDataToLocal reads back.
		foreach( string s in DBString_StringArray){
			gCloudData[s] = GlobatData.getDBString(s);
			
		}		
		
		
		
		
		
	}
	
	
	
	
	
	
	
	//--- tool
	/// <summary>
	/// Sets the message.
	/// </summary>
	/// <param name="msg">Message.</param>
	private void setMessage(string msg){
		// The argument is a localization key, not display text.
		label_message.text = Localization.Get(msg);
	}
	/// <summary>
	/// Sets the input info.
	/// </summary>
	private void setInputInfo(){
		// Passwords are cleared each time, while the user name comes back from the stored "dcsun"
		// key.
		inputUserName.value = GlobatData.getDBString("dcsun");
		inputPassword.value = string.Empty;
		inputPasswordConfirm.value = string.Empty;
	}
	/// <summary>
	/// Switchs the loading icon.
	/// </summary>
	/// <param name="sw">If set to <c>true</c> sw.</param>
	private void switchLoadingIcon(bool sw){
		// Shown during network steps; every early exit in the coroutines switches it off again.
		loadingIcon.SetActive(sw);
	}
	
	/// <summary>
	/// Sets the shared hasInternet flag from one web request; callers must yield on this coroutine
	/// before reading the flag.
	/// </summary>
	private IEnumerator CheckConnection()
	{
		Debug.Log("CheckConnection start");
		// A request to a fixed public web address, used only to see whether it completes.
		WWW www = new  WWW("https://www.google.com");
		yield return www;
		
		// Any request error, including no network, counts as offline.
		if (www.error == null)
		{
			hasInternet = true;
		}
		else
		{
			hasInternet = false;
		}
		Debug.Log("CheckConnection done");
	}

}
