using UnityEngine;

/// <summary>
/// The demon-run panel of the orc shaman event; the explore scene removes it when the run ends.
/// </summary>
public class demonRunPanel : MonoBehaviour {

	public void destoryPanel() {
		DestroyObject(transform.gameObject);
	}
}
