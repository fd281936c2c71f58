/*
 * Passes a click on this object to the result-screen controller on the object named Camera, which
 * skips the count display.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class combatResult_SkipCount : MonoBehaviour {
    private sceneCtl_combatResult controlScript;

	// Use this for initialization
    void Start()
    {
        controlScript = GameObject.Find("Camera").GetComponent<sceneCtl_combatResult>();
    }


    void OnClick()
    {
        controlScript.skipCountDisplay();
    }
}
