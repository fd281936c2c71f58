/*
 * Tracks six shields indexed by the integer value of a crystal type. Damage reduction is
 * reduceDamage times the number of shields still standing.
 */
using UnityEngine;

public class runeEffect_crystalShield : MonoBehaviour {
	public ParticleSystem[] shieldArray;
	public ParticleSystem[] destroyEffectArray;
	public float neededImbueNumber;
	public float reduceDamage;

	public bool[] shieldIsDestory = new bool[6];

	// Use this for initialization
	void Start () {
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_runeAbsorb);
	}
	
	public void destoryShield (GlobatData.crystalType color) {
		int index = (int)color;
		
		// A repeat hit on a color that is already broken does nothing, so the stop, the burst and
		// the sound happen once per shield.
		if(shieldIsDestory[index] == false){
			shieldIsDestory[index] = true;
			shieldArray[index].Stop();
			destroyEffectArray[index].Emit(10);
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_shard_hit_big);
		}
	}
	
	public float getReduceDamagePercent(){
		int shieldCount = 0;
		foreach(bool destoryFlag in shieldIsDestory){
			if(destoryFlag == false){
				shieldCount++;
			}
		}
		// For example, reduceDamage 0.1 with four shields intact gives 0.4.
		return reduceDamage * shieldCount;
	}
}
