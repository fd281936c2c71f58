/*
 * Destroys this object once the length of its AudioSource clip, in seconds, has passed.
 */
using UnityEngine;

public class soundObj_buyMap : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AudioSource tempSS = transform.gameObject.GetComponent<AudioSource>();
		Destroy(transform.gameObject,tempSS.clip.length);
	}
}
