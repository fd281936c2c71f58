using UnityEngine;

/// <summary>
/// A particle showing a sigil symbol, faded out by stopping emission.
/// </summary>
public class runeEffect_runeAbsorb : MonoBehaviour {
	
	public int sigilType;
	
	public Material[] sigil_Materials;
	
	public ParticleSystem subParticle;
	
	public void setDisplayRuneSymbol(int s){
		sigilType = s;
		// s starts at 1: symbol 1 uses material index 0.
		transform.GetComponent<ParticleSystem>().renderer.material = sigil_Materials[s-1];
	}
	public void destoryParticle(){
		// Stopping emission rather than destroying lets live particles fade; the object is removed
		// 5 s later.
		transform.GetComponent<ParticleSystem>().emissionRate = 0;
		subParticle.emissionRate = 0;
		Destroy(transform.gameObject,5);
	}

}
