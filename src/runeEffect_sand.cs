/*
 * Ends a sand effect. Setting gravity to 1 on the three main emitters makes their particles fall
 * away, and the three dust emitters stop spawning.
 */
using UnityEngine;

public class runeEffect_sand : MonoBehaviour {

	public ParticleSystem sandMain01;
	public ParticleSystem sandMain02;
	public ParticleSystem sandMain03;
	public ParticleSystem dust01;
	public ParticleSystem dust02;
	public ParticleSystem dust03;
	
	public void stopEffect(){
		sandMain01.gravityModifier = 1f;
		sandMain02.gravityModifier = 1f;
		sandMain03.gravityModifier = 1f;
		dust01.Stop();
		dust02.Stop();
		dust03.Stop();
		
	}

}
