/*
 * Shows the endless tower stage stored at DB slot myDBNumber on a label, using the localized
 * dungeon name and prefixing the base rune's name when the stage has an effect.
 */
using UnityEngine;

public class endlessTower_stageBtn : MonoBehaviour {
	public int myDBNumber;
	public UILabel stageNamyLabel;
	private DungeonList.EndlessTowerDungeonID myStageID;	

	void Start()
	{
		updateBtnName ();
	}
	public void updateBtnName()
	{
		myStageID = GlobatData.getDBEndlessTowerStageID (myDBNumber);
		string n;
		Rune.RuneGameList effect;					

		DungeonList d = DungeonList.getEndlessTowerDungeon (myStageID);

		n = Localization.Get (d.subkeyName);

		effect = GlobatData.getDBEndlessTowerStageEffect (myDBNumber);
		// With RUNE_GEM_NONE, the label is the localized dungeon name alone.
		if (effect != Rune.RuneGameList.RUNE_GEM_NONE) 
		{
			Rune r = Rune.getBaseRune (effect);
			n = r.name + Localization.Get ("UI_MsgETStageNameOF") + n;			
		}


		stageNamyLabel.text = n;
	}
}
