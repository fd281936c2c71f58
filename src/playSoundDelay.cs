/*
 * Plays the chosen UI sound once, delay seconds after the object starts.
 */
using UnityEngine;

public class playSoundDelay : MonoBehaviour
{
    public audio_manager.SoundList sound;
    public float delay;

    void Start()
    {
        Invoke("playSound", delay);
    }

    void playSound()
    {
        audio_manager.playUISoundClip(sound);
    }
}
