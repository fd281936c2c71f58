/*
 * On 4:3 screens, moves a UIPanel's top and bottom anchors 46 pixels inward at Start; elsewhere
 * Awake disables it, skipping Start.
 */
using UnityEngine;

public class scrollViewFor43aspect : MonoBehaviour {

    public int xSize = 852;
    public int ySize = 490;

    void Awake() {

        if (!GlobatData.gv().is43ratio)
            enabled = false;


    }

	// Use this for initialization
	void Start () {

        UIPanel uip = transform.GetComponent<UIPanel>();
        uip.topAnchor.absolute = -46;
        uip.bottomAnchor.absolute = 46;
	}
}
