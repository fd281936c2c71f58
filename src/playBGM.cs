/*
 * On click, plays the chosen track, skipping playBGM's stage-based swap when directSwitch is set.
 */
using UnityEngine;

public class playBGM : MonoBehaviour
{
    public audio_manager.BGMList BGM;
    public bool directSwitch = false;

    void Start()
    {
    }

    void OnClick()
    {
        if (directSwitch)
        {
            audio_manager.playDirectBGM(BGM);
        }
        else
        {
            audio_manager.playBGM(BGM);
        }
        
    }
}
