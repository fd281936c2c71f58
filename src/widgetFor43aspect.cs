using UnityEngine;

public class widgetFor43aspect : MonoBehaviour {

    void Awake()
    {
        if (GlobatData.gv().is43ratio) {
            // Anchors are cleared first, otherwise NGUI anchoring would resize the widget over the
            // fixed 1136x757.
            transform.GetComponent<UIWidget>().SetAnchor((GameObject)null, 0, 0, 0, 0);
            transform.GetComponent<UIWidget>().width = 1136;
            transform.GetComponent<UIWidget>().height = 757;
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
