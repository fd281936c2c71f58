/*
 * Runs one shadow for a shadowOfFearPanel. StartDisplay shows a texture from the panel's list and
 * plays the fade and scale tweens over MOVE_SPEED seconds. Tapping a shadow that shows the panel's
 * target texture causes damage through the panel. So does letting any other shadow reach moveDone
 * untapped. Tapping a non-target shadow is harmless. moveDone always hands the shadow back to the
 * panel through addToList.
 */
using UnityEngine;

public class runeEffect_shadowOfFear : MonoBehaviour {

	public shadowOfFearPanel controlScript;
	public ParticleSystem hintEffectParticle;
	public ParticleSystem destoryEffectParticle;
	public ParticleSystem damageEffectParticle;
	
	public UITexture myTexture;
	public TweenScale myScale;
	public TweenColor myFade;
	
	bool isBeenPressed;
	int myIndex;
	
	float MOVE_SPEED = 1.5F;

	public void StartDisplay(){
		// The fade, scale and hint lifetimes all use MOVE_SPEED, so the hint lasts the whole
		// approach.
		myFade.duration = MOVE_SPEED;
		myScale.duration = MOVE_SPEED;
		hintEffectParticle.startLifetime = MOVE_SPEED;
		
		isBeenPressed = false;
		myTexture.enabled = true;
		// The second roll, rndValue(0,2) equal to 0, forces the target index, which raises how
		// often the target appears beyond the plain random pick.
		myIndex = GlobatData.rndValue(0,3);
		
		if(GlobatData.rndValue(0,2) == 0){
			myIndex = controlScript.targetIdx;
		}
		myTexture.mainTexture = controlScript.textureList[myIndex];
		myFade.ResetToBeginning();
		myScale.ResetToBeginning();
		myFade.PlayForward();
		myScale.PlayForward();
		hintEffectParticle.gameObject.SetActive(true);
		hintEffectParticle.Emit(5);
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_blasphemy);
	}
	public void moveDone(){
			Debug.Log(transform.name + " myIndex = " + myIndex + ", targetIdx = " + controlScript.targetIdx);
		// A target shadow never does damage on arrival, and neither does a shadow that was tapped.
		if(myIndex != controlScript.targetIdx && !isBeenPressed){
			//no pressed damage
			controlScript.moveDoneDamage();
			Debug.Log("Damage!");
			damageEffectParticle.Emit(20);
		}
		
		controlScript.addToList(this);
		hintEffectParticle.gameObject.SetActive(false);
	}
	void OnClick()
	{
		if(isBeenPressed || controlScript.controlScript.gameIsPause()  || controlScript.controlScript.checkPlayerDazeFlag()){
		return ;
		}
		isBeenPressed = true;
		if(myIndex == controlScript.targetIdx){
			controlScript.moveDoneDamage();
			damageEffectParticle.Emit(20);
		}else {
			destoryEffectParticle.Emit(20);
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_yinyang);
		}
		
		// Only the texture is hidden, so the object stays alive for moveDone to return it to the
		// panel.
		myTexture.enabled = false;
		hintEffectParticle.gameObject.SetActive(false);
	}
}
