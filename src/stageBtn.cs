/*
 * Each stage button finds the sceneCtl_dungeonSelect on the object named "Camera" in Start, then
 * passes its own stage data to setSelectStage when clicked.
 */
using UnityEngine;


public class stageBtn: MonoBehaviour
{
	
	public DungeonList.dungeonID dungeonID;
	public DungeonList.dungeonID stageID;
	
	public DungeonList.stageType stageType;
	public GlobatData.HexValue stageHexValue;
	
	public GameObject missionHint;
	
	public bool isFinalStage;
	
	private sceneCtl_dungeonSelect controlScript;
	
	void Start ()
	{
		controlScript = GameObject.Find ( "Camera" ).GetComponent <sceneCtl_dungeonSelect>();
	}
	
	
	
	
	//This Function is used for changing the currnet stage
	void OnClick()
	{
		// Purchase-type buttons ignore clicks here. For other non-normal types, the type passed on
		// comes from the dungeon record rather than this button's field.
		if(stageType != DungeonList.stageType.STAGE_TYPE_PURCHASE)
		{
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_stage_btn_select);
			
			if(stageType != DungeonList.stageType.STAGE_TYPE_NORMAL)
			{
				DungeonList dungeon = DungeonList.getDungeon(stageID);
				DungeonList.stageType type = dungeon.dungeonType;
				controlScript.setSelectStage(this.gameObject,stageID,stageHexValue,type,this.isFinalStage);
			}
			else
			{
				controlScript.setSelectStage(this.gameObject,stageID,stageHexValue,stageType,this.isFinalStage);
			}
		}
	}
}
