/*
 * While enabled, holding this vent stops its fog and core particles and releasing it restarts
 * them. Each change stores fIsPressed and asks the owner to recompute whether gas is on. Disabled
 * vents ignore presses.
 */
using UnityEngine;

public class runeEffect_myconidGasBtn : MonoBehaviour {
	public runeEffect_myconidGas myCTL;
	public bool fIsPressed = false;
	public bool fIamEnable = false;
	public ParticleSystem myFog;
	public ParticleSystem myCore;
	void OnPress(bool isPressed){
	if(!fIamEnable){
		return ;
	}
	if(isPressed){
		myFog.Stop(true);
		myCore.Stop(true);
	}else {
		myFog.Play(true);
		myCore.Play(true);
	}
	fIsPressed = isPressed;
	myCTL.updatePressStatus();
	}
}
