/*
 * Holds an iconLabel and a blinkSprite reference and has no logic.
 */
using UnityEngine;

public class settingScreen_ForceIcon : MonoBehaviour {
	public UISubLabel iconLabel;
	public GameObject blinkSprite;
}
