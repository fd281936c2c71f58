using UnityEngine;

/// <summary>
/// The buffer or debuffer name that pops up over a fighter. It shows when the HP change it belongs
/// to shows, then goes.
/// </summary>
public class bufferLabel : MonoBehaviour {
	private UILabel label;

	public void setupBufferMessage(string message, float delay) {
		label = transform.GetComponent<UILabel>();
		label.text = message;
		label.enabled = false;
		Invoke("displaySelf", delay);
		// Gone 1.5 seconds after it shows.
		DestroyObject(transform.gameObject, delay + 1.5f);
	}

	void displaySelf() {
		label.enabled = true;
	}
}
