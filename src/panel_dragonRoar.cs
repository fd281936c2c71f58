/*
 * Runs the dragon roar. After a 2 s lead-in, it checks the two buttons every second for 4 s and
 * dazes the player whenever either is not held. It then clears the controller's roar flag and
 * tears itself down.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Panel_dragon roar.
/// </summary>
public class panel_dragonRoar : MonoBehaviour {
	public sceneCtl_combat myCTL;
	public bool btn01Pressed=true;
	public bool btn02Pressed=false;
	public ParticleSystem shoutEffect;
	public ParticleSystem[] loopEffect;
	private float dragonRoarDuration=4;
	private float checkInterval =0.5f;
	private float currentDuration=0;

	void Start () {
		myCTL = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_dragonRoar);
		StartCoroutine (dragonRoarCountDown());
	}

	IEnumerator dragonRoarCountDown(){
		yield return new WaitForSeconds(2);
		// Each pass waits 0.5 s twice and adds 1 s, so with a duration of 4 the loop runs four
		// times, about 6 s including the lead-in.
		while (currentDuration<dragonRoarDuration) {
			shoutEffect.Emit(1);
			yield return new WaitForSeconds(checkInterval);
			if (!btn01Pressed || !btn02Pressed){
				// If the player has no daze, one is added; an existing daze instead has its
				// duration adjusted by 4.
				if(!Buffer.checkHasBuffer(myCTL.player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE)){
					myCTL.addDragonRoarDaze();
				}else{
					myCTL.adjustBufferDuration(myCTL.player, Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE, 4, false);
				}			
			}
			yield return new WaitForSeconds(checkInterval); 
			currentDuration+=checkInterval*2;
		}
		myCTL.sflg_dragonRoar_enemy = false;
		removeMySelf ();
	}

	private void removeMySelf()
	{
		foreach (ParticleSystem tmpPs in loopEffect) {
			tmpPs.Stop(true);
		}
		// Re-enables the AudioListener on GlobatData's object, then destroys this object 3 s later
		// so the stopped particles can finish.
		GlobatData.gv ().GetComponent<AudioListener> ().enabled = true;
		DestroyObject (transform.gameObject, 3);
	}
}
