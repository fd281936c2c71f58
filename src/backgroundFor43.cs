using UnityEngine;

public class backgroundFor43 : MonoBehaviour {

    /// <summary>
    /// On 4:3 screens, detaches the UITexture from its anchors and fixes its size at 1136 by 757,
    /// in Awake before any Start runs.
    /// </summary>
    void Awake()
    {
        if (GlobatData.gv().is43ratio)
        {
            transform.GetComponent<UITexture>().SetAnchor((GameObject)null, 0, 0, 0, 0);
            transform.GetComponent<UITexture>().width = 1136;
            transform.GetComponent<UITexture>().height = 757;
        }
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
