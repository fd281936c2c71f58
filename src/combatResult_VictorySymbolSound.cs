/*
 * Plays the victory symbol sound and shows the spark effect, then starts the combat result music
 * three seconds later.
 */
using UnityEngine;

public class combatResult_VictorySymbolSound : MonoBehaviour
{

	public GameObject sparkEffect;
	public combatResult_VictorySymbolSound ()
	{
	}

	public void playVictorySound ()
	{
		audio_manager.playUISoundClip (audio_manager.SoundList.effect_combat_result_victory_symbol);
		
		sparkEffect.SetActive (true);
		
		// Invoke looks up playBGM by its name string, so renaming that method silently stops the
		// music.
		Invoke ("playBGM", 3);
	}

	public void playBGM ()
	{
		audio_manager.playBGM (audio_manager.BGMList.BGM_COMBAT_RESULT);
	}
}
