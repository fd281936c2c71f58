/*
 * Shows the image of the monster whose ID is held in the global challenge-combat test variable,
 * and sizes the texture widget to the loaded image's pixel width and height.
 */
using UnityEngine;

public class runeEffect_assimilation : MonoBehaviour {
	public UITexture monsterBreathImage;
	// Use this for initialization
	void Start () {
		Monster m = Monster.getMonsterByID (GlobatData.gv().CHALLENGE_COMBAT_VAR_TESTMONID, false);
		string sourceImage = GlobatData.getMonsterImage(m);
		Texture2D source = Resources.Load (sourceImage, typeof(Texture2D)) as Texture2D;
		monsterBreathImage.mainTexture = source;
		monsterBreathImage.SetDimensions(source.width, source.height);
	}

}
