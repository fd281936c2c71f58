/*
 * Shows one world story picked from listView's ID list; next and previous wrap around and skip
 * stories the player does not have. Stories with IDs 1001 to 1085 show on a map background, each
 * with its own map note. All other stories show on a text background. Showing a story clears its
 * new flag and turns on the particle effect, and closing turns the effect off.
 */
using UnityEngine;

public class settingScreen_WorldStoryDetail : MonoBehaviour {
	public ListView_WorldStory listView;
	public int currentIdx;
	
	public UISubLabel label_story_title;
	public UISubLabel label_story_content;
	
	public UILabel label_area_description;
	
	public GameObject textBackground;
	public GameObject mapBackground;
	public GameObject[] mapNote;
	
	public GameObject particleEffect;
	
	// Use this for initialization
	void Start () {
	}
	
	//按左右後更換故事
	public void nextStory()
	{
		WorldStory story;
		// Same wrap-and-skip walk as the monster detail page; it stops at the first story the
		// player has.
		do{
			currentIdx++;
			if(currentIdx == listView.runeItemArray.Count){
				currentIdx = 0;
			}
			story = WorldStory.getWorldStoryByID(listView.runeItemArray[currentIdx]);
			if(GlobatData.checkHaveStory(story.ID))
				break;
		}
		while(true);
		
		setWorldStoryDetail(currentIdx);
	}

	public void preStory()
	{
		WorldStory story;
		do{
			currentIdx--;
			if(currentIdx < 0){
				currentIdx = listView.runeItemArray.Count-1;
			}
			story = WorldStory.getWorldStoryByID(listView.runeItemArray[currentIdx]);
			if(GlobatData.checkHaveStory(story.ID))
				break;
		}
		while(true);
		
		setWorldStoryDetail(currentIdx);
	}
	
	//填入故事詳細資料
	public void setWorldStoryDetail(int currentArrayIdx)
	{
		Debug.Log("setWorldStoryDetail");
	
		currentIdx = currentArrayIdx;
		WorldStory story = WorldStory.getWorldStoryByID(listView.runeItemArray[currentIdx]);
		
		GlobatData.removeNewWorldStory(listView.runeItemArray[currentIdx]);
		
		particleEffect.SetActive(true);
		// Map stories: the ID minus 1000 picks the note. Example: ID 1049 gives 49, which is
		// mapNote[48].
		if((int)story.ID > 1000 && (int)story.ID < (1000+86)){
			textBackground.SetActive(false);
			mapBackground.SetActive(true);
			
			label_area_description.text = "<" + story.title + ">\n"+story.content;
			
			// enableMapNote hides every note and returns the chosen one, which is activated here.
			GameObject note_ = enableMapNote((int)story.ID - 1000);
			note_.SetActive(true);
			
			// From ID 1049 on, a note with a settingScreen_ForceIcon gets the story title. The
			// five listed forces also get the unknown suffix appended.
			if((int)story.ID >= 1049 && note_.GetComponent<settingScreen_ForceIcon>() != null){
				if(story.ID == WorldStory.WorldStoryID.WS_FORCE_002
				|| story.ID == WorldStory.WorldStoryID.WS_FORCE_027
				|| story.ID == WorldStory.WorldStoryID.WS_FORCE_028
				|| story.ID == WorldStory.WorldStoryID.WS_FORCE_030
				|| story.ID == WorldStory.WorldStoryID.WS_FORCE_031){
					note_.GetComponent<settingScreen_ForceIcon>().iconLabel.setTextContent(story.title+Localization.Get("WS_FORCE_UNKNOWN"));
				}else{
					note_.GetComponent<settingScreen_ForceIcon>().iconLabel.setTextContent(story.title);
				}
			}
		}else{
			label_story_title.setTextContent(story.title);
			label_story_content.setTextContent(story.content);
			
			textBackground.SetActive(true);
			mapBackground.SetActive(false);
		}
	}
	
	//關掉介面
	public void closeWorldStoryDetail(){
		// Turns the effect off before the list refreshes, matching the SetActive(true) in
		// setWorldStoryDetail.
		particleEffect.SetActive(false);
		
		listView.refreshItem();
	}
	
	private GameObject enableMapNote(int n)
	{
		Debug.Log("enableMapNote "+n);
		foreach(GameObject note_ in mapNote){
			note_.SetActive(false);
		}
		// n is 1-based, so the 1001 to 1085 range needs at least 85 notes in mapNote.
		return mapNote[n-1];
	}
}
