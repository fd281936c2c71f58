/*
 * Makes the game wait for Android's external storage write permission before it loads the Logo
 * scene. If the permission is already held, Start loads Logo at once. Otherwise it shows the
 * background, turns on the label set for the system language, and opens the ask panel, or the
 * never-ask panel when that result is stored in PlayerPrefs. The buttons request the permission
 * with an acb callback bound to this controller, which sends grant, denial and never-ask results
 * to goLogoScreen or displayPanel. Opening app settings sets isGoSetting, so that Update polls
 * each frame and leaves once the permission is granted.
 */
using UnityEngine;

/// <summary>
/// Java proxy for the Unity Android permissions result interface; these base versions only log, and
/// acb overrides them.
/// </summary>
public class AndroidPermissionCallback : AndroidJavaProxy {
	public AndroidPermissionCallback() : base("com.unity3d.player.UnityAndroidPermissions$IPermissionRequestResult") {}

	public virtual void OnPermissionGranted(string permissionName) {
		Debug.Log("Permission " + permissionName + " GRANTED");
	}

	public virtual void OnPermissionDenied(string permissionName) {
		Debug.Log("Permission " + permissionName + " DENIED!");
	}

	public virtual void OnPermissionNeverAsk(string permissionName) {
		Debug.Log("Permission " + permissionName + " NEVER ASK!");
	}
}

public class sceneCTL_permission : MonoBehaviour {

	public GameObject backgroundImage;

	public GameObject[] panel_ask;

	public string NEVER_ASK_DB_KEY = "neverAskPermission";

	private bool isGoSetting;

	public GameObject[] ctLabel;
	public GameObject[] csLabel;
	public GameObject[] enLabel;
	public GameObject[] ruLabel;
	
	// Use this for initialization
	void Start () {
		if(UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE) == false){
			backgroundImage.SetActive(true);
			var lang = Application.systemLanguage.ToString();

			// ChineseSimplified is tested before the broader Chinese match because its name also
			// contains Chinese; any language that is not Chinese or Russian falls back to the
			// English labels.
			if(lang.Contains("ChineseSimplified") ){
				foreach(GameObject bufObj in csLabel){
					bufObj.SetActive(true);
				}
			}else if(lang.Contains("Chinese")){
				foreach(GameObject bufObj in ctLabel){
					bufObj.SetActive(true);
				}
			}else if(lang.Contains("Russian")){
				foreach(GameObject bufObj in ruLabel){
					bufObj.SetActive(true);
				}
			}else{
				foreach(GameObject bufObj in enLabel){
					bufObj.SetActive(true);
				}
			}

			// GetInt returns 0 for a missing key, so a first launch shows panel 0.
			if(PlayerPrefs.GetInt(NEVER_ASK_DB_KEY) == 1){
				displayPanel(2);
			}else{
				displayPanel(0);
			}
		}else{
			Application.LoadLevel("Logo");
		}
		
	}

	void Update () {
		// Set only by btn_setting, so polling starts after the user has been sent to the system
		// settings page.
		if(isGoSetting){
			if(UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE)){
				goLogoScreen();
			}
		}
	}

//panel triger:
	public void btn_allow(){
		askPermission();
	}

	/// <summary>
	/// A new instance is made for each request in askPermission, and myCTL must be set because
	/// every override calls back into it; storing the never-ask flag makes later launches open
	/// panel 2 directly.
	/// </summary>
	public class acb : AndroidPermissionCallback {
		
		public sceneCTL_permission myCTL;

		public override void OnPermissionGranted(string permissionName) {
			myCTL.goLogoScreen();
		}
		
		public override void OnPermissionDenied(string permissionName) {
			myCTL.displayPanel(1);
		}
		
		public override void OnPermissionNeverAsk(string permissionName) {
			PlayerPrefs.SetInt(myCTL.NEVER_ASK_DB_KEY,1);
			myCTL.displayPanel(2);
		}
	}
	
	public void btn_deny(){
		displayPanel(1);
	}

	public void btn_retry(){
		askPermission();
	}

	public void btn_close_game(){
		Application.Quit();
	}

	/// <summary>
	/// Builds an APPLICATION_DETAILS_SETTINGS intent from a package: URI for this app's package
	/// name and starts it from the current activity; isGoSetting is set first so that Update begins
	/// polling.
	/// </summary>
	public void btn_setting(){
		isGoSetting = true;

		AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ajo = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		string packageName = ajo.Call<string>("getPackageName");
		
		AndroidJavaClass jcUri = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject joUri = jcUri.CallStatic<AndroidJavaObject>("fromParts", "package", packageName, null);
		
		AndroidJavaObject joIntent = new AndroidJavaObject("android.content.Intent", "android.settings.APPLICATION_DETAILS_SETTINGS", joUri);
		
		// Adding flags which make the process become a part of native history, kind of a separate window. 
		// To make the activity quit the session completely (not become a part of native history), 
		// FLAGS_ACTIVITY_NO_HISTORY should be used instead of FLAGS_ACTIVITY_NEW_TASK
		joIntent.Call<AndroidJavaObject>("addCategory", "android.intent.category.DEFAULT");
		joIntent.Call<AndroidJavaObject>("setFlags", 0x10000000); // FLAGS_ACTIVITY_NEW_TASK = 0x10000000
		
		ajo.Call("startActivity", joIntent);
	}

//controller
	public void goLogoScreen(){
		backgroundImage.SetActive(false);
		// 999 lies past the end of panel_ask, so this call only hides every panel.
		displayPanel(999);
		Invoke("loadLevel",0.25f);
		
	}

	private void loadLevel(){
		Application.LoadLevel("Logo");
	}

	private void askPermission(){
		string[] permissons = {GetPermittionStr(AndroidPermission.WRITE_EXTERNAL_STORAGE)};
		AndroidPermissionsManager.RequestPermission(permissons, new acb{ myCTL = this });
	}

	public void displayPanel(int n){
		foreach(GameObject bufObj in panel_ask){
			bufObj.SetActive(false);
		}

		// Any n at or beyond the array length leaves all panels hidden; goLogoScreen relies on
		// this with 999.
		if(n < panel_ask.Length){
			panel_ask[n].SetActive(true);
		}
	}
	
	
	//////////PRIVATE METHOD
	private static string GetPermittionStr(AndroidPermission permittion){
		// Uses the enum member name, e.g. WRITE_EXTERNAL_STORAGE becomes
		// android.permission.WRITE_EXTERNAL_STORAGE.
		return "android.permission."+permittion.ToString();
	}
}
