/*
 * On press and on release, gives every direct child named btnTexture a new material built from the
 * Unlit/Transparent Colored shader and that child's current texture.
 */
using UnityEngine;

public class btnTextureBrightEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	void OnPress (bool isPressed){
		foreach (Transform tmpChild in transform) {
			if (tmpChild.transform.name== "btnTexture"){
				UITexture myTexture = tmpChild.GetComponent<UITexture>();
				if (isPressed) {
					Shader bloom = Shader.Find("Unlit/Transparent Colored");
					Material EndBloomMaterial = new Material(bloom);
					EndBloomMaterial.mainTexture = myTexture.mainTexture;
					myTexture.material = EndBloomMaterial;
				}else {
					// Release also resets the tint to white; apart from that, both branches do the
					// same thing.
					myTexture.color = Color.white;
					Shader bloom = Shader.Find("Unlit/Transparent Colored");
					Material EndBloomMaterial = new Material(bloom);
					EndBloomMaterial.mainTexture = myTexture.mainTexture;
					myTexture.material = EndBloomMaterial;
				}
			}
		}
	}
}
