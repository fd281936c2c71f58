/*
 * Passes a damage value to the ball's bomb script; call it before the ball is tapped.
 */
using UnityEngine;

public class runeEffect_BouncyBallPanel : MonoBehaviour {
	
	public GameObject ballObj;

	public void SetupBomb(int damage) {
		ballObj.GetComponent<runeEffect_BouncyBall>().damage = damage;
	}

}
