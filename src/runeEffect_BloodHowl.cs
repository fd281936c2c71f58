/*
 * Stops three particle systems and switches the controller's blood eye off while the effect is
 * held, then restores both on release. The effect destroys itself half a second after the combat
 * ends.
 */
using UnityEngine;

public class runeEffect_BloodHowl : MonoBehaviour {
    public ParticleSystem p1;
    public ParticleSystem p2;
    public ParticleSystem p3;
	private sceneCtl_combat controller;
	
	// Use this for initialization
	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
	}
	
	void Update() {
		if(controller.combatFinish) {
			GameObject.DestroyObject(transform.gameObject, 0.5f);	
		}
	}

    void OnPress(bool isPressed) {
        Debug.Log("runeEffect_BloodHowl OnPress " + isPressed);
        if (isPressed) {
            p1.enableEmission = false;
            p2.enableEmission = false;
            p3.enableEmission = false;

        }
        else {
            p1.enableEmission = true;
            p2.enableEmission = true;
            p3.enableEmission = true;
        }
        // The switch always receives the opposite of the press state, so holding sends false and
        // releasing sends true.
        controller.bloodEyeSwitch(!isPressed);
    }
}
