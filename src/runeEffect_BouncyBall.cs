/*
 * Makes a bomb ball that starts falling and rolling after three seconds. The first tap or press,
 * when the game isn't paused and the player isn't dazed, stops its physics, plays the destroy
 * effect and deals damage through the controller.
 */
using UnityEngine;

public class runeEffect_BouncyBall : MonoBehaviour {
	public int damage;
	public TweenAlpha panelTween;
	public ParticleSystem destoryEffectParticle;

	private Rigidbody myRigidbody;
	private sceneCtl_combat controlScript;
	
	private bool isBeenPressed;
	
	// Use this for initialization
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		myRigidbody = transform.GetComponent<Rigidbody>();
		// For its first three seconds the ball stays in place.
		Invoke("BrginJump", 3f);
	}
	
	void BrginJump() {
		myRigidbody.GetComponent<TweenRotation>().enabled = true;
		myRigidbody.useGravity = true;
		// A small sideways push starts the ball rolling once gravity is on.
		myRigidbody.AddForce(new Vector3(50f, 0, 0));
	}
	
	void OnClick() {
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()) { return; }
		// The flag lets only the first of press and click deal damage.
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		// Making the body kinematic stops it where it was hit.
		myRigidbody.isKinematic = true;
		destoryEffect();
        controlScript.generalEffectDamage(damage, Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB, 1));
	}
	
	void OnPress(bool isPressed) {
		if(isBeenPressed || controlScript.gameIsPause() || controlScript.checkPlayerDazeFlag()) { return; }
		isBeenPressed = true;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
		myRigidbody.isKinematic = true;
		destoryEffect();
        controlScript.generalEffectDamage(damage, Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_BIG_BOMB, 1));
	}
	
	public void destoryEffect() {
		// Setting the flag here also stops a ball that is destroyed elsewhere from dealing damage
		// afterwards.
		isBeenPressed = true;
		destoryEffectParticle.gameObject.SetActive(true);
		panelTween.PlayForward();
		// The panel is destroyed one second after its fade ends.
		Destroy(panelTween.gameObject, panelTween.duration + 1f);	
	}
}
