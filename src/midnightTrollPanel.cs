/*
 * A one-shot punch minigame: Update copies the x scale of referenceTween into the fill of both
 * gauge sprites, and punchPress turns the current fill into a damage value. punchPress then starts
 * the hitEffect coroutine, which plays the monster hit, flicker and death effects and reports the
 * damage to the dungeon scene controller. Finally it fades the panel out and destroys it.
 * gDamageValue is the state the two methods share, and the 500 threshold picks both the effect and
 * the sound.
 */
using UnityEngine;
using System.Collections;

public class midnightTrollPanel : MonoBehaviour {
	public UISprite Sprite_L;
	public UISprite Sprite_R;
	public Transform referenceTween;
	public GameObject hitEffectObj;
	public GameObject smallHitEffectObj;
	public UIButton punchBtn;
	public TweenScale monsterHitEffect;
	public TweenAlpha monsterDestoryEffect;
	public TweenAlpha panelDestoryEffect;
	public randomDamagePosition damageLabel;
	public GameObject hundredFistEffect;
	private sceneCtl_dungeonExplore controller;
	private int gDamageValue;

	void Start() {
		controller = GameObject.FindGameObjectWithTag("sceneCtl_dungeonExploreCamera").GetComponent<sceneCtl_dungeonExplore>();
	}

	void Update()
	{
		// Both halves of the gauge follow one tween, so they always show the same fill.
		Sprite_L.fillAmount = referenceTween.localScale.x;
		Sprite_R.fillAmount = referenceTween.localScale.x;
	}

	public void punchPress() {
		// The fill (0 to 1) is scaled and truncated, for example 0.52 * 999 = 519.48, which gives
		// 519. That is above 500, so the hit counts as critical.
		gDamageValue = (int)(Sprite_L.fillAmount * (float)999);
		// Deactivating the tween object stops its animation, so the gauge stays at the punched
		// value.
		referenceTween.gameObject.SetActive(false);
		damageLabel.damageNumber = gDamageValue;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_fist);
		if (gDamageValue > 500) {
			damageLabel.isCritical = true;
			hitEffectObj.SetActive(true);
		} else {
			smallHitEffectObj.SetActive(true);
		}
		StartCoroutine(hitEffect());
		damageLabel.gameObject.SetActive(true);
		// Disabling the button keeps the punch from being scored a second time.
		punchBtn.isEnabled = false;
	}

	IEnumerator hitEffect() {
		monsterHitEffect.PlayForward();
		yield return new WaitForSeconds(.5f);
		monsterHitEffect.transform.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		monsterHitEffect.transform.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);
		monsterHitEffect.transform.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		monsterHitEffect.transform.gameObject.SetActive(true);
		yield return new WaitForSeconds(.5f);
		monsterDestoryEffect.PlayForward();
		if(gDamageValue > 500) {
			audio_manager.playUISoundClip(audio_manager.SoundList.effect_combat_monster_dead_large);
		} else {
			audio_manager.playMonsterSoundClip(audio_manager.MonsterSoundList.m04老鼠);
		}
		yield return new WaitForSeconds(2);
		panelDestoryEffect.PlayReverse();
		// The result is reported before the delayed destroy, while the panel and its references
		// still exist.
		controller.displayMidnightTrollResult(gDamageValue);
		hundredFistEffect.SetActive(false);
		// Destruction waits for the fade-out to finish.
		DestroyObject(transform.gameObject, panelDestoryEffect.duration);
	}
}
