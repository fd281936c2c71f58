/*
 * Drives the combat enemy's portrait. Start shrinks the container for three specific monsters.
 * setContainerScale and Update together animate a 0.1 growth step. The other public methods play
 * the enemy hit sound, switch the texture pivot for attacks and flicker the shadow and breath
 * textures when the enemy is hit. The grow animation's state lives in startScale, curScaleValue,
 * newScaleValue and currentScaleTime: setContainerScale fills them and Update consumes them.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Combat screen_monster image.
/// </summary>
public class combatScreen_monsterImage : MonoBehaviour {
	private sceneCtl_combat ctlScript;
	public Transform monsterContainer;
	public UITexture monsterShadow;
	public UITexture monsterBreath;
	private bool startScale=false;
	private float curScaleValue=0;
	private float newScaleValue=0;
	private float currentScaleTime=0;

	void Start()
	{
		// The combat controller is looked up on the object tagged MainCamera, so playHitSound
		// depends on Start having run first.
		ctlScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		if (GlobatData.gv().combatEnemy!=null) {
			if( GlobatData.gv().combatEnemy.ID==Monster.MonsterList.MON999_SEAL_WATCHER ||
			   GlobatData.gv().combatEnemy.ID==Monster.MonsterList.MON267_VARIED_AJORAH ||
			   GlobatData.gv().combatEnemy.ID==Monster.MonsterList.MON268_VICIOUS_COMPLEX){
				// Only x and y shrink; the container's existing z is kept.
				monsterContainer.localScale = new Vector3( 0.9f, 0.9f, monsterContainer.localScale.z);		
			}
		}

	}

	void Update()
	{
		if (startScale) {
			currentScaleTime+=Time.deltaTime;
			// t reaches 1 after 0.25 s of accumulated frame time; going from 0.7 to 0.8, the scale
			// passes 0.75 at 0.125 s.
			float newScale = Mathf.Lerp(curScaleValue, newScaleValue, currentScaleTime/0.25f);
			monsterContainer.localScale = new Vector3(newScale, newScale, monsterContainer.localScale.z);
			if (newScale==newScaleValue) {
				startScale=false;
				currentScaleTime=0;
			}
		}
	}

	public void setContainerScale()
	{
		// Growth only starts below 0.9, and each call adds 0.1 to the current x, so a scale of
		// 0.85 grows to 0.95.
		if (monsterContainer.localScale.x < 0.9f) {
			curScaleValue=monsterContainer.localScale.x;
			newScaleValue=monsterContainer.localScale.x+0.1f;
			startScale=true;
		}
	}

	public void playHitSound()
	{
		ctlScript.playHitSound_Enemy ();
	}

	public void startAttack()
	{
		Debug.Log ("startAttack");
		transform.GetComponent<UITexture> ().pivot = UIWidget.Pivot.Center;
	}

	public void endAttack()
	{
		Debug.Log ("endAttack");
		transform.GetComponent<UITexture> ().pivot = UIWidget.Pivot.Bottom;
	}

	public void beHit()
	{
		StartCoroutine(beHitEffect());

	}

	IEnumerator beHitEffect()
	{
		float delay = 0.1f;
		// Two off/on cycles of 0.1 s each, ending with both textures visible again.
		monsterShadow.enabled = false;
		monsterBreath.enabled = false;
		yield return new WaitForSeconds (delay);
		monsterShadow.enabled = true;
		monsterBreath.enabled = true;
		yield return new WaitForSeconds (delay);
		monsterShadow.enabled = false;
		monsterBreath.enabled = false;
		yield return new WaitForSeconds (delay);
		monsterShadow.enabled = true;
		monsterBreath.enabled = true;
	}
}
