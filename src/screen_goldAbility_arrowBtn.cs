/*
 * Press feedback: scales the object's x and y to 0.95 while pressed and back to 1 on release.
 */
using UnityEngine;

public class screen_goldAbility_arrowBtn : MonoBehaviour
{
	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			transform.localScale = new Vector3(0.95f, 0.95f, 1);
		}
		else
		{
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
}
