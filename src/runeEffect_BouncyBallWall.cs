/*
 * Acts as a wall or floor trigger for the bouncing bomb ball. A wall with a nonzero minY acts as a
 * floor and sets a random upward speed. Otherwise it sets a random horizontal speed. After the
 * combat ends, the ball is hidden on contact.
 */
using UnityEngine;

public class runeEffect_BouncyBallWall : MonoBehaviour {
	
	public int maxX;
	public int minX;
	public int maxY;
	public int minY;
	public GameObject ballObj;
	
	private TweenHeight ballTweenHight;
	private sceneCtl_combat controlScript;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		ballTweenHight = ballObj.GetComponent<TweenHeight>();
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject == ballObj) {

			if(controlScript.combatFinish) {
				other.gameObject.SetActive(false);
				return;	
			}
		
			// A wall needs a minY of 0 to bounce sideways, and a floor needs a nonzero minY.
			if(minY != 0) { // jump
				other.gameObject.rigidbody.velocity = new Vector3(
					other.gameObject.rigidbody.velocity.x,
					GlobatData.rndValue(minY, maxY),
					0f);
				// The height tween plays at each floor bounce, together with a sound.
				ballTweenHight.Toggle();
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_bomb_jump);
			} else {
				// Side walls keep the ball's vertical speed and set z to zero.
				other.gameObject.rigidbody.velocity = new Vector3(
				GlobatData.rndValue(minX, maxX),
				other.gameObject.rigidbody.velocity.y,
				0f);			
			}
		}
	}
	

}
