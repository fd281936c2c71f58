/*
 * Spawns charm rune effects under startLocation in random bursts for as long as isAddEffect is
 * true. Each spawned effect is given the combat controller, which is found on the
 * MainCamera-tagged object before the coroutine starts.
 */
using UnityEngine;
using System.Collections;

public class charmPanel : MonoBehaviour {

	public GameObject startLocation;
	private sceneCtl_combat controlScript;
	private bool isAddEffect = true;
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		StartCoroutine(addSCharmEffectSub());
	}

    IEnumerator addSCharmEffectSub()
    {
        string effectPath = "Screen_Combat/runeEffect/combatEffect_Charm";
        GameObject resourceObj = (GameObject)Resources.Load(effectPath);

        while(isAddEffect)
        {
            // The loop bound is drawn again by GlobatData.rndValue at every check of the
            // condition, not once per burst. Each spawn is followed by a half-second wait.
            for (int i = 0; i < GlobatData.rndValue(2, 6); i++)
            {
                GameObject finalObj = NGUITools.AddChild(startLocation, resourceObj);
                finalObj.GetComponent<runeEffect_Charm>().controlScript = controlScript;
                yield return new WaitForSeconds(0.5f);
            }

            // Dividing by 100 gives seconds: a draw of 150 waits 1.5 s before the next burst.
            float waitTime = ((float)GlobatData.rndValue(20, 200)) / 100f;
            yield return new WaitForSeconds(waitTime);
        }
    }
}
