/*
 * Drives a CharacterController from input each frame. The axes give planar movement at walk or run
 * speed, mouse X turns the object, and gravity accumulates while airborne. jump and Attack only
 * mirror the Space key and Fire1.
 */
using UnityEngine;

public class testCharControl : MonoBehaviour {

	CharacterController control;

	public float walkSpeed = 1;
	public float runSpeed = 5;
	public float turnSpeed = 1;
	public float jumpSpeed = 5;
	public bool running = false;
	public bool jump = false;
	public bool Attack = false;

	//Only enable for run
	float RunNumber = 0.5f;

	Vector3 move = Vector3.zero;
	Vector3 gravity = Vector3.zero;

	void Start ()
	{
		control = GetComponent<CharacterController>();
	}

	void Update ()
	{
		move = new Vector3 (Input.GetAxis("Horizontal"),0, Input.GetAxis("Vertical"));

		gameObject.transform.Rotate(0,Input.GetAxis("Mouse X"),0);

		// Any axis beyond ±0.5 counts as running. With the defaults, Vertical 0.6 moves at 3 units
		// per second, while 0.4 moves at 0.4.
		if (Input.GetAxis ("Horizontal") > RunNumber || Input.GetAxis ("Horizontal") < -RunNumber || Input.GetAxis ("Vertical") > RunNumber || Input.GetAxis ("Vertical") < -RunNumber) {
						running = true;
		} else {
						running = false;
		}

		if (running) 
		{
			move = move * runSpeed;
		}
		else
		{
			move = move * walkSpeed;
		}

		if (Input.GetKey(KeyCode.Space)) 
		{
			jump = true;
		}
		else
		{
			jump = false;
		}

		if (Input.GetButton ("Fire1")) 
		{
			Attack = true;
		}
		else 
		{
			Attack = false;
		}

		if (!control.isGrounded)
		{
			// Gravity builds up while airborne and is reset on landing.
			gravity += Physics.gravity *Time.deltaTime;
		}
		else
		{
			gravity = Vector3.zero;
		}

		move+=gravity;
		// move is a velocity, so it is scaled by deltaTime here. After 0.5 s airborne under
		// default gravity, it carries about 4.9 units per second downward.
		control.Move(move*Time.deltaTime);
	}

}
