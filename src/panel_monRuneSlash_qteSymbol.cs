/*
 * Removes one monster symbol on screen: it emits ten particles, plays its fade tween and plays its
 * sound, which can be set per symbol.
 */
using UnityEngine;

public class panel_monruneslash_qtesymbol : MonoBehaviour {
	public ParticleSystem destroyEffect;
	public TweenAlpha myFade;
	public audio_manager.SoundList snd = audio_manager.SoundList.rune_symbol_Gorgeous;
	public void destroySymbol() {
		destroyEffect.Emit(10);
		
		myFade.PlayForward();
		audio_manager.playUISoundClip (snd);
	}
}
