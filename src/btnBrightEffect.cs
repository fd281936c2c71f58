using UnityEngine;

public class btnBrightEffect : MonoBehaviour {
	public UIAtlas defaultAtlas;
	public UIAtlas brightAtlas;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Swaps to the bright atlas while held and back on release; both atlases need the same sprite
	/// names.
	/// </summary>
	void OnPress (bool isPressed){
		UISprite mySprite = GetComponent<UISprite>();
		if (isPressed) {
			mySprite.atlas = brightAtlas;
		}else {
			mySprite.atlas = defaultAtlas;
		}
	}
}
