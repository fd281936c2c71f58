using UnityEngine;

public class sceneCtl_StoryScreen : MonoBehaviour
{
    public GameObject[] storyObj;

    /// ///////////////
    //Main functions//
    /// <summary>
    //Setting data or loading level
    /// </summary>
    //
    /////////////////////
    /// 
    // Use this for initialization
	void Start ()
    {
        // rndValue is given Length-1 as its upper bound, which treats that bound as inclusive; an
        // empty array would throw here.
        storyObj[ GlobatData.rndValue(0, storyObj.Length-1)].SetActive(true);

    }
	
	// Update is called once per frame
	void Update ()
    {

	}
}
