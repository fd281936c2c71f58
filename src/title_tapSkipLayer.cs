/*
 * On the first click, requests a transition to the chosen scene using the set delay and fade
 * durations.
 */
using UnityEngine;

public class title_tapSkipLayer : MonoBehaviour
{
    public float transferDelay;
    public GlobatData.sceneList levelToTransfer;
    public levelTransferAutomatically levelTransferScript;
    public float fadeOutDurition = 0.5f;
    public float fadeInDurition = 0.5f;

    private bool doOnce = true;

	void Start ()
    {
		
	}

    void OnClick()
    {
        if (doOnce)
        {
            string level = GlobatData.getSceneName(levelToTransfer);
            GlobatData.setLevelTranslation(transferDelay,fadeOutDurition,fadeInDurition, level);
        }

        // Cleared after the first click, so further taps start no second transition.
        doOnce = false;
    }
}
