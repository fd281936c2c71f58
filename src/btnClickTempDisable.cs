/*
 * Blocks repeated clicks: each click disables the UIButton and enables it again enableDelay
 * seconds later.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class btnClickTempDisable : MonoBehaviour {
	public float enableDelay = 0.5f;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnClick(){
		this.transform.GetComponent<UIButton>().isEnabled = false;
		// Invoke finds enableBtn by its name string.
		Invoke("enableBtn", enableDelay);
	}
	
	private void enableBtn() {
		this.transform.GetComponent<UIButton>().isEnabled = true;
	}
}
