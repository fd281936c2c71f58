/*
 * Press feedback for a button. While the "btnTexture" child's texture is enabled, it swaps between
 * the normal and pressed textures; otherwise it scales this object to 1.1 while held.
 */
using UnityEngine;

public class UITextureBtn : MonoBehaviour {

public Texture2D normalImage;
public Texture2D pressedImage;

// Use this for initialization
void Start () {
	
}

void OnPress( bool isPressed  )
{
		UITexture lSelfTexture = transform.FindChild("btnTexture").GetComponent<UITexture>();
		if(lSelfTexture.enabled)
		{

			if(isPressed)
			{
				lSelfTexture.mainTexture = pressedImage;
			}
			else
			{
				lSelfTexture.mainTexture = normalImage;
			}
		}
		else
		{
			if(isPressed)
			{
				transform.localScale = new Vector3(1.1f,1.1f,1.1f);
			}
			else
			{
				transform.localScale = new Vector3(1f,1f,1f);
			}
		}
}

}
