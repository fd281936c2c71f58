using UnityEngine;

/// <summary>
/// A warning or normal message in combat: shows its string, then goes by itself.
/// </summary>
public class combatWarningMessage : MonoBehaviour {
	public UILabel messageLabel;

	public void setDisplayString(string message) {
		messageLabel.text = message;
		// Left on screen for 2 seconds.
		DestroyObject(transform.gameObject, 2.0f);
	}
}
