using UnityEngine;

public class transformFor43aspect : MonoBehaviour {

    public float ySiftPixel = 46;

    void Awake() {
        // Moves up once at Awake; the default of 46 equals the scroll-view anchor inset.
        if (GlobatData.gv().is43ratio)
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + ySiftPixel, transform.localPosition.z);
    }

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
