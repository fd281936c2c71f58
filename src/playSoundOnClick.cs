/*
 * Plays the chosen UI sound each time the object is clicked.
 */
using UnityEngine;

public class playSoundOnClick : MonoBehaviour 
{
    public audio_manager.SoundList sound;

    void Start()
    {
    }

    public void OnClick()
    {
        audio_manager.playUISoundClip(sound);
    }
}
