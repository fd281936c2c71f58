/*
 * Makes a tappable object that flies off when pressed, deals boomerang damage through the
 * controller and shakes the monster image. It also plays a hit sound and spawns a physical attack
 * particle. Pauses and player daze block taps.
 */
using UnityEngine;

public class runeEffect_Boomerang : MonoBehaviour {
	public TweenScale zoomEffect;
	public float gravityValue = 0.5f;
    public bool isUlimitedSkill = false;
	
	private sceneCtl_combat controlScript;
	private Transform monsterBreathImage;
	private bool jumpStart;
		
	// Use this for initialization
	void Start () {
		controlScript = GameObject.Find("Camera").GetComponent<sceneCtl_combat>();
		monsterBreathImage = controlScript.monsterBreathImage.transform;
	}
	void FixedUpdate (){
		// After the first tap, each physics step adds gravityValue times normal gravity, scaled by
		// mass.
		if ( jumpStart) {     
        	rigidbody.AddForce ( gravityValue * Physics.gravity * rigidbody.mass);
        }
    }
	
	void OnPress(bool isPressed) {
		if( ! isPressed) { return; }
		if(controlScript.gameIsPause()|| controlScript.checkPlayerDazeFlag()) { return; }
		
		zoomEffect.Toggle();
			
		// The touch point is converted into this object's local space, so its x tells which side
		// was tapped.
		Vector3 position = UICamera.currentCamera.ScreenToWorldPoint (UICamera.currentTouch.pos);		
		Vector3 localPosition =	transform.InverseTransformPoint(position);
		
		float jumpFloat = GlobatData.rndValue(2,5);
		float windDrag = GlobatData.rndValue(50,200);	
		
		// Horizontal speed is set by the tap position: a tap at local x 100 gives -2, pushing the
		// object away from the tapped side.
		windDrag = -localPosition.x / 50;
		
			// Each tap replaces the velocity, so repeated taps relaunch the object.
			rigidbody.velocity = new Vector3(windDrag, jumpFloat, 0);			
			jumpStart = true;
		
		controlScript.Boomerang_damage(isUlimitedSkill);
		
		// monster shake
		Vector3 temp = monsterBreathImage.GetComponent<TweenPosition>().from;
		// The shake target is the tween's start position moved by up to ±10 on each axis, and the
		// tween is restarted so every tap shakes again.
		monsterBreathImage.GetComponent<TweenPosition>().to = new Vector3(temp.x + GlobatData.rndValue(-10, 10), temp.y + GlobatData.rndValue(-10, 10), 0);
		monsterBreathImage.GetComponent<TweenPosition>().ResetToBeginning();
		monsterBreathImage.GetComponent<TweenPosition>().PlayForward();	
		
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_powerAttack);
		
		string pathToGo = "Particle/Particle_PhysicalAttackAutoPlay";
		
		GameObject temp2 = (GameObject)Resources.Load(pathToGo);
		
		if(temp2 != null) {
			// The particle is spawned under the controller's gRoot; if the resource fails to load,
			// only a log line is written.
			NGUITools.AddChild(controlScript.gRoot, temp2); 
		} else {
			Debug.Log("Particle_PhysicalAttack02 null");
		}
	}
}
