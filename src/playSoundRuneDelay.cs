/*
 * Plays the rune sound delay seconds after Start through Invoke, which finds playSound by name.
 */
using UnityEngine;

public class playSoundRuneDelay : MonoBehaviour 
{
	public audio_manager.RuneSoundList sound;
	public float delay = 0;
	
	void Start () {
		Invoke("playSound",delay);
	}
	
	void Update () {
	
	}
	
	void playSound()
	{
		audio_manager.playRuneSoundClip(sound);
	}
}
