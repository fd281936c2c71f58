using UnityEngine;

/// <summary>
/// A floating or chat message in combat. Only one is on screen at a time: when it goes, it clears
/// the controller's floatingMsgIsActive so the next one can show.
/// </summary>
public class combatFloatingMessage : MonoBehaviour {
	public UILabel messageLabel;
	[HideInInspector]
	public sceneCtl_combat controlScript;		// set by the controller right after setDisplayString

	public void setDisplayString(string message) {
		messageLabel.text = message;
		// Left on screen for 2 seconds.
		Invoke("destorySelf", 2.0f);
	}

	void destorySelf() {
		controlScript.floatingMsgIsActive = false;
		DestroyObject(transform.gameObject);
	}
}
