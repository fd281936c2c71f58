/*
 * A ground trigger that detonates any grenade touching it. Unless combat has finished, it also
 * applies that grenade's damage through the controller as a temporary goblin-grenade skill.
 */
using UnityEngine;

public class runeEffect_GoblinGrenadeGround : MonoBehaviour {
	
	private sceneCtl_combat controlScript;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
	}
	
	void OnTriggerEnter( Collider other ){
		runeEffect_GoblinGrenade script = other.gameObject.GetComponent<runeEffect_GoblinGrenade>();
		if( script != null ){
			script.destoryEffect( true );
			if( !controlScript.combatFinish ) controlScript.generalEffectDamage( script.damage , Skill.composeTempSkill( Rune.RuneGameList.RUNE_MON_ATTACK_GOBLIN_GRENADE , 1 ) );
		}
	}
}
