using UnityEngine;

/// <summary>
/// Shows the objects of objectArray delayTime seconds after it starts.
/// </summary>
public class enableObjectDelay : MonoBehaviour {
	public GameObject[] objectArray;
	public float delayTime;

	void Start () {
		Invoke("enableObject", delayTime);
	}

	void enableObject() {
		foreach(GameObject obj in objectArray) {
			obj.SetActive(true);
		}
	}
}
