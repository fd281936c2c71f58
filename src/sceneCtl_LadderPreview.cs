/*
 * Builds the ladder preview screen: sceneCtl_LadderPreview draws one arena monster for each image
 * slot. Each slot is sized and positioned through ladderScreen_MonsterImage.setImage. The shared
 * ladderMonsterList gets the first draw at index 0 and the rest in random order. btnGO fights
 * ladderMonsterList[0], while btnExit returns to the arena or rank scene depending on arenaRank.
 */
using UnityEngine;
using System.Collections.Generic;

public class ladderScreen_MonsterImage : MonoBehaviour
{
	public int			imageNumber;
	public bool			atScreenLeft;
	public UIWidget 	bgImage;

	public void startMove()
	{
		TweenPosition tp = transform.GetComponent<TweenPosition>();
		tp.enabled = true;
	}

	public void setImage(Monster mon)
	{
		UITexture ut = transform.GetComponent<UITexture>();
		string path = GlobatData.getMonsterImage(mon);

		Texture2D	tex2D = (Texture2D)Resources.Load(path, typeof(Texture2D));
		ut.mainTexture = tex2D;

		// Width is capped at 560 without upscaling: 800x600 gives ratio 0.7 and 560x420, while a
		// 400-wide texture clamps to ratio 1.
		float	ratio = 560f / tex2D.width;

		if(ratio > 1.0f)
			ratio = 1.0f;

		float	width = tex2D.width * ratio;
		float	height = tex2D.height * ratio;

		ut.SetDimensions((int)width,(int)height);

		TweenPosition tp = transform.GetComponent<TweenPosition>();
		Vector3 defaultPosition = new Vector3 (this.transform.localPosition.x,this.transform.localPosition.y,this.transform.localPosition.z);
		this.transform.localPosition = defaultPosition;
		// The tween starts from the image's current local position.
		tp.from = defaultPosition;

		Debug.Log("bgImage.localSize.x = " + bgImage.localSize.x);

		float targetX;

		if(atScreenLeft)
		{
			// The slot slides toward the left edge of the background, inset by 12% of its width
			// per imageNumber. For example, background 1000, width 560, scale 1 and imageNumber 1
			// give -500 + 280 + 120 = -100. The right side mirrors this.
			targetX = (0-(bgImage.localSize.x/2)) + (width*this.transform.localScale.x/2);
			targetX += bgImage.localSize.x*0.12f*imageNumber;
		}
		else
		{
			targetX = (0+(bgImage.localSize.x/2)) - (width*this.transform.localScale.x/2);
			targetX -= bgImage.localSize.x*0.12f*imageNumber;
		}

		if(imageNumber == -1)	/* center */
		{
			targetX = 0;
		}

		tp.to = new Vector3 (targetX,this.transform.localPosition.y,this.transform.localPosition.z);
	}
}

public class sceneCtl_LadderPreview : MonoBehaviour
{
	public ladderScreen_MonsterImage[]	monsterImage;
	public UISubLabel					label_round;

	void Start ()
	{
		GlobatData.gv().ladderMonsterList.Clear();

		List<Monster>	tmpMonList = new List<Monster>();

		foreach(ladderScreen_MonsterImage ludder in monsterImage)
		{
			Monster	mon = Monster.getArenaMonster(GlobatData.gv().arenaRound,true);
			ludder.setImage(mon);
			tmpMonList.Add(mon);
		}

		/* the enemy is on the rightmost */

		GlobatData.gv().ladderMonsterList.Add(tmpMonList[0]);
		tmpMonList.RemoveAt(0);

		// The monster shown by monsterImage[0] stays first, so it becomes combatEnemy in btnGO.
		// The others are moved over one at a time by random index, with no repeats.
		while(tmpMonList.Count > 0)
		{
			int randomNumber = GlobatData.rndValue(0,tmpMonList.Count - 1);

			GlobatData.gv().ladderMonsterList.Add(tmpMonList[randomNumber]);

			Debug.Log("Ladder add " + tmpMonList[randomNumber].ID);

			tmpMonList.RemoveAt(randomNumber);
		}

		// Only slot 2's tween starts here, and this index needs at least three entries in
		// monsterImage.
		TweenPosition tp = monsterImage[2].transform.GetComponent<TweenPosition>();
		tp.enabled = true;


		string displayRank = Localization.Get("Arena_Message_CurrentChallenge");

		displayRank += GlobatData.gv().arenaRank.ToString();

		label_round.setTextContent(displayRank);


		audio_manager.playBGM(audio_manager.BGMList.BGM_ARENA);
	}


	public void btnGO()
	{
		GlobatData.gv().adventure_HP = GlobatData.playerRealHP();
		GlobatData.gv().isArenaFight = true;
		GlobatData.gv().isLadderFight = true;
		GlobatData.gv().combatEnemy = GlobatData.gv().ladderMonsterList[0];

		audio_manager.randomizeCombatBGM();

		string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
		audio_manager.stopBGM();
		GlobatData.setLevelTranslation(0,1,0.5f,sceneName);
	}

	public void btnExit()
	{
		string sceneName;

		// Rank 1 returns to the arena lobby, and any other rank goes to the rank scene.
		if(GlobatData.gv().arenaRank == 1)
		{
			sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_SubScene_Arena);
		}
		else
		{
			sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_SubScene_ArenaRank);
		}

		GlobatData.setLevelTranslation(0,1,0.5f,sceneName);
	}

	public void monsterAppearSound()
	{
		audio_manager.playUISoundClip(audio_manager.SoundList.effect_ladder_arena_monster_appear);
	}
}
