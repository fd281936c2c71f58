/*
 * Deals acid-breath damage every 0.15 s while the panel exists, until setDestroy is called.
 */
using UnityEngine;

/// <summary>
/// panel_acidbreath
/// </summary>
public class panel_acidbreath : MonoBehaviour {
	public sceneCtl_combat controlScript;
	public int damage;
	private float DAMAGE_INTERVAL= 0.15f;
	private bool isDestroy=false;
	private float currentInterval=0;
	private int damageTriggerTimes=0;
	
	// Use this for initialization
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The timer accumulates before the pause check, so after a pause the first tick can fire
		// on the first unpaused frame.
		currentInterval += Time.deltaTime;
		if (controlScript.gameIsPause() || controlScript.combatFinish || isDestroy) {return;}
		if (currentInterval >= DAMAGE_INTERVAL) {
			damageTriggerTimes++;
			currentInterval=0;
			controlScript.ShakeThin();
			// Each tick shakes the camera lightly and applies damage through a temporary level-1
			// acid breath skill.
			controlScript.generalEffectDamage(damage, Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_ACID_BREATH,1));
		}
	}

	public void setDestroy()
	{
		// Damage stops at once; the object itself remains for one more second.
		isDestroy = true;
		DestroyObject (transform.gameObject, 1);
	}

}
