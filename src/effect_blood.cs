using UnityEngine;

/// <summary>
/// 玩家血特效.
/// </summary>
public class effect_blood : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Picks one of the blood sprites by a random number from rndValue(1,4).
		transform.GetComponent<UISprite> ().spriteName = "blood0" + GlobatData.rndValue(1,4);
	}

	public void destorySelf()
	{
		DestroyObject (transform.gameObject);
	}
}
