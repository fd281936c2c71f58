/*
 * A web effect that plays a sound when clicked and, when told to go, fades out and then destroys
 * its parent object.
 */
using UnityEngine;

public class runeEffect_Web : MonoBehaviour {
	
	private void OnClick(){
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_web_click);
	}
	
	public void destoryEffect()
	{
		// The fade tween sits on the parent. The parent is destroyed after the fade's duration, so
		// the whole effect fades before it is removed.
		TweenAlpha myFade = transform.parent.GetComponent<TweenAlpha> ();
		myFade.PlayForward();
		GameObject.Destroy(transform.parent.gameObject,myFade.duration);
	}
}
