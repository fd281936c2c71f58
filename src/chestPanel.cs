/*
 * Sets up a chest popup: Start turns off the back-key check and loads a random chest texture, from
 * a separate texture set for an ET mission chest, while exitPanel only notifies subscribers.
 */
using UnityEngine;

public class chestPanel : MonoBehaviour {
	public delegate void onDestoryDelegate();
	public onDestoryDelegate onDestoryPanel;
	
	public Chest.chestType chestID;
	public UITexture chestImage;
	public bool isETMissionChest;
	public bool isLuckyChest = true;
	
	void Start(){
		GlobatData.setCheckBackKeyOnOff(false);
		// The "d2" format pads to two digits, so a roll of 3 loads chest_03.
		string texPath = "Screen_DungeonExplore/chest/chest_" + GlobatData.rndValue(1,5).ToString("d2");
		
		if(isETMissionChest){
			texPath = "Screen_DungeonExplore/chest/ETchest_" + GlobatData.rndValue(1,3).ToString("d2");
		}

		Texture2D chestTexture = (Texture2D)Resources.Load(texPath,typeof(Texture2D));

		chestImage.mainTexture = chestTexture;

	}
	
	void Update(){
		
	}
	
	public void exitPanel(){
		if(onDestoryPanel != null){
			onDestoryPanel();
		}
	}
}
