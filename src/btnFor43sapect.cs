/*
 * At Start, when GlobatData reports is43ratio and adjustPosFor43aspect is on, adds 46 to the
 * absolute offsets of both the top and bottom anchors, which moves the widget without changing its
 * height.
 */
using UnityEngine;

public class btnFor43sapect : MonoBehaviour {
	public bool adjustPosFor43aspect = true;
	
	// Use this for initialization
	void Start () {
        if (GlobatData.gv().is43ratio && adjustPosFor43aspect) {
            UIWidget myWidget = transform.GetComponent<UIWidget>();

			if(myWidget!=null) {
				float yMov = 46;
				myWidget.topAnchor.Set(0,myWidget.topAnchor.absolute + yMov);
				myWidget.bottomAnchor.Set(0,myWidget.bottomAnchor.absolute + yMov);
			}
		}
	}
}
