using UnityEngine;

/// <summary>
/// Start is empty, so this component changes nothing at runtime.
/// </summary>
public class setLanguage : MonoBehaviour {

    
	// Use this for initialization
	void Start () {
        
    }
}
