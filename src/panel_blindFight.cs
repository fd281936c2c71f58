/*
 * Fades the blind-fight overlay out and destroys it half a second after the fade ends.
 */
using UnityEngine;

/// <summary>
/// panel_blindFight
/// </summary>
public class panel_blindFight : MonoBehaviour {
	public TweenAlpha myFade;

	public void destroyEffect()
	{
		myFade.PlayReverse ();
		DestroyObject (gameObject, myFade.duration+0.5f);
	}
}
