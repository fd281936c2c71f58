/*
 * Shows a split-off piece with a given texture. destoryEffect plays two sounds, reverses the alpha
 * tween to fade out, plays the burst, and destroys the object after the burst system's duration.
 */
using UnityEngine;

public class runeEffect_split : MonoBehaviour {
	public UITexture myTexture;
	public ParticleSystem destoryEffectParticle;
	public void setTexture(Texture2D img){
		myTexture.mainTexture = img;
	}
	
	public void destoryEffect(){
		TweenAlpha myFade = transform.GetComponent<TweenAlpha>();
		
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_dash);
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_slimeSplitDie);
		myFade.PlayReverse();
		destoryEffectParticle.Play();
		Destroy(transform.gameObject,destoryEffectParticle.duration);
	}
}
