/*
 * World story panel controller. Awake has the list view build its story type array, and then Start
 * shows the god-type stories and slides the type buttons in. pressWSTypeButton keeps one type
 * button selected: it marks the new one and unmarks the previous one, and ignores a repeat press
 * on the current one. destoryPanel fades the panel out and destroys it after 0.5 s.
 */
using UnityEngine;

public class worldStoryPanel : MonoBehaviour {

	public settingScreen_WorldStoryDetail worldStoryDetail;
	public ListView_WorldStory worldStroyScrollView;

	public GameObject[] storyTypeButtons;

	public TweenAlpha worldStoryList;

	private GameObject currentWSTypeBtn;

	// Use this for initialization
	void Awake () {
		// Runs in Awake, so the array exists before any Start, including this panel's own
		// setDisplayData call.
		worldStroyScrollView.initStoryTypeArray();
	}
	
	void Start () {
		displayWSTypeButton();
	}

	public void displayWSTypeButton(){
		worldStroyScrollView.setDisplayData(WorldStory.WorldStoryID.STORY_TYPE_GOD);
		switchWSTypeButton(true);
	}

	public void switchWSTypeButton(bool sw){
		if(sw){
			foreach (GameObject btn in storyTypeButtons){
				TweenByPosition tbp = btn.GetComponent<TweenByPosition>();
				tbp.PlayForward();
			}
		}
		else{
			foreach (GameObject btn in storyTypeButtons){
				TweenByPosition tbp = btn.GetComponent<TweenByPosition>();
				tbp.PlayReverse();
			}
		}
	}

	public void pressWSTypeButton(GameObject btn){
		
		if(btn == currentWSTypeBtn){
			return;
		}
		
		btn_setting_worldStroyType control = btn.GetComponent<btn_setting_worldStroyType>();
		control.setSelected(true);
		
		// On the first press there is no previous button, so only the new one is marked.
		if(currentWSTypeBtn != null){
			control = currentWSTypeBtn.GetComponent<btn_setting_worldStroyType>();
			control.setSelected(false);
		}
		
		currentWSTypeBtn = btn;
	}
	
	public void destoryPanel(){
		transform.GetComponent<TweenAlpha>().PlayReverse();
		DestroyObject(transform.gameObject,0.5f);
	}
}
