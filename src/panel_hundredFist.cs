/*
 * Plays the monster's hundred-fist combo on a fixed timeline: a shout, eight blows with shrinking
 * gaps, a run of rapid blows every 0.125 s, then a finishing thump with a big shake. After the
 * finish, the controller removes the effect. Each blow emits cracks, shakes the camera lightly,
 * plays a hit sound and asks the controller to apply one hit of damage.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Panel_hundred fist.
/// </summary>
public class panel_hundredFist : MonoBehaviour {
	public ParticleSystem finalZoomEffect;
	public ParticleSystem finalZoomLightEffect;
	public ParticleSystem hitEffect;
	public ParticleSystem crackEffect;
	public TweenAlpha myFade;
	public TweenPosition myPos;
	public TweenColor myColor;
	private sceneCtl_combat controlScript;
	private int gHitNumber = 0;
	/// <summary>
	/// Setting this false ends the rapid run early; the fade is then skipped, but the finish still
	/// plays.
	/// </summary>
	public bool isAttacking=true;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		StartCoroutine (playFistSound());
	}
	
	void Update () {
	
	}

	/// <summary>
	/// The gaps shrink from 1.2 s to 0.225 s, so the blows speed up.
	/// </summary>
	IEnumerator playFistSound(){
		//0
		yield return new WaitForSeconds (1);
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_hundredFistShout);
		//1
		yield return new WaitForSeconds (1.2f);
		doPlayFistSound ();
		//2
		yield return new WaitForSeconds (0.6f);
		doPlayFistSound ();
		//3
		yield return new WaitForSeconds (0.5f);
		doPlayFistSound ();
		//4
		yield return new WaitForSeconds (0.45f);
		doPlayFistSound ();
		//5
		yield return new WaitForSeconds (0.35f);
		doPlayFistSound ();
		//6
		yield return new WaitForSeconds (0.3f);
		doPlayFistSound ();
		//7
		yield return new WaitForSeconds (0.25f);
		doPlayFistSound ();
		//8
		yield return new WaitForSeconds (0.225f);
		doPlayFistSound ();
		//9
		yield return new WaitForSeconds (0.125f);
		//10-24
		while (isAttacking) {
			// The counter increments before the check, so the loop lands 24 blows and breaks on
			// the 25th pass. That gives 32 blows in all if isAttacking stays true.
			gHitNumber++;
			if(gHitNumber>24){
				// Stops the hit particles, halts the motion and color tweens, and fades the panel
				// out before the finish.
				hitEffect.enableEmission=false;
				myPos.enabled=false;
				myColor.enabled=false;
				myFade.PlayReverse();
				break;
			}
			doPlayFistSound ();
			yield return new WaitForSeconds (0.125f);	
		}
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.attack_thump);
		finalZoomEffect.Emit (3);
		finalZoomLightEffect.Emit (20);
		crackEffect.Emit (8);
		controlScript.ShakeBig ();
		controlScript.RemoveMonHundredFistEffect ();
	}

	void doPlayFistSound(){
		crackEffect.Emit (2);
		controlScript.ShakeThin ();
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.hit_unarmed);
		controlScript.ComposeEffect_MonHundredFist_damage ();
	}
}
