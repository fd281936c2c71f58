/*
 * Click target on the devourer that passes its damage to devourerPanel and plays click feedback.
 */
using UnityEngine;

/// <summary>
/// 巨蟲的點擊物件. 
/// </summary>
public class devourerObject : MonoBehaviour {
	public devourerPanel controlScript;
	public TweenColor myClickEffect;
	public TweenPosition myClickShake;
	public ParticleSystem myClickParticle;
	public int clickDamage = 1;
 
	void OnClick(){
		// A click worth more than 1 only counts while it leaves tapValue above zero, so only a
		// 1-damage click can bring tapValue to zero.
		if (clickDamage==1 || controlScript.tapValue > clickDamage) {
			controlScript.clickObject (clickDamage);
		}
		
		myClickEffect.tweenFactor = 0;
		myClickEffect.PlayForward();

		if (myClickParticle != null) {
			myClickParticle.Emit(10);
		}

		if (myClickShake != null) {
			myClickShake.Toggle();
		}

	}
}
