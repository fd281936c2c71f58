using UnityEngine;

/// <summary>
/// Destroys its object delayTime seconds after it starts.
/// </summary>
public class destorySelfDelay : MonoBehaviour {
	public float delayTime;
	private float passedTime = 0f;

	void Update () {
		// Counted each frame rather than fixed at Start, so a delayTime set by another script's
		// Start still applies.
		passedTime += Time.deltaTime;
		if(passedTime >= delayTime)
			DestroyObject(transform.gameObject);
	}
}
