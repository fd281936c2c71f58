/*
 * Scales the object by scaleValue in x and y on 4:3 screens; elsewhere Awake disables it, so Start
 * never runs.
 */
using UnityEngine;

public class scaleFor43aspect : MonoBehaviour {

    public float scaleValue;

    void Awake() {
        if (!GlobatData.gv().is43ratio)
            enabled = false;
    }

	// Use this for initialization
	void Start () {
        transform.localScale = new Vector3(scaleValue, scaleValue, 1);        
	}
}
