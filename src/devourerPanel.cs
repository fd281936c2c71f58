/*
 * Runs a devourer attack. Start plays an intro, then timed Invokes call enableMoveObject and
 * playAppearEffect to stage the creature's arrival. After startDamage, the Update loop bites the
 * player at a fixed interval. Clicks passed in through clickObject wear down tapValue; once it
 * reaches zero after damage has begun, the creature hides and the controller removes the effect.
 */
using UnityEngine;
/// <summary>
/// Devourer panel.
/// </summary>
public class devourerPanel : MonoBehaviour {
	public int damageValue;
	public float timeInterval;
	public ParticleSystem startEndEffect;
	public ParticleSystem biteSmokeEffect;
	public GameObject moveObject;
	public GameObject biteObject;
	public int tapValue;

	private sceneCtl_combat controlScript;
	private TweenHeight idleEffect;
	private TweenHeight hideEffect;
	private TweenAlpha hideFadeEffect;
	private TweenScale biteEffect;
	private bool isDestroy=false;
	private bool isStartDamage=false;
	private float curInterval=0;
	
	void Start () {
		// The TweenHeight whose from is 0 becomes the hide tween; any other becomes the idle
		// tween.
		TweenHeight[] effectArray = biteObject.GetComponents<TweenHeight>();
		foreach (TweenHeight t in effectArray) {
			if(t.from==0){
				hideEffect=t;			
			}else{
				idleEffect=t;
			}
		}
		biteEffect = biteObject.GetComponent<TweenScale> ();
		hideFadeEffect = biteObject.GetComponent<TweenAlpha> ();
		// The number of clicks needed to drive the devourer off.
		tapValue = GlobatData.rndValue (25,40);
		controlScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		startEndEffect.Play();
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.attack_rockBlade);
		// enableMoveObject runs two seconds after the intro effect ends, and playAppearEffect runs
		// three seconds after that.
		Invoke ("enableMoveObject", startEndEffect.duration+2);
	}


	void Update () {
		if (isDestroy) {return;}
		if (!isStartDamage) {return;}
		curInterval += Time.deltaTime;
		// Bites stop once combat has finished, even though curInterval keeps counting.
		if (curInterval > timeInterval && !controlScript.combatFinish) {
			curInterval=0;
			controlScript.devourDamage(damageValue);
			biteEffect.Toggle();
		}
	}

	void enableMoveObject()
	{
		moveObject.SetActive (true);
		biteObject.SetActive (true);
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.effect_devourMove);
		Invoke ("playAppearEffect",3);
	}

	void playAppearEffect()
	{
		biteSmokeEffect.Play();
		audio_manager.playRuneSoundClip (audio_manager.RuneSoundList.attack_rockBlade);
	}

	public void startDamage()
	{
		isStartDamage = true;
	}

	public void clickObject(int damage)
	{
		if (isDestroy) {return;}
		// Taps count even before damage starts, but destruction waits for it. With tapValue 30 and
		// 30 early clicks, the value sits at 0; the next click after startDamage takes it to -1
		// and destroys the devourer.
		tapValue-=damage;
		if (tapValue <= 0 && isStartDamage) {
			isDestroy=true;
			idleEffect.enabled=false;
			biteObject.GetComponent<TweenColor>().enabled=false;
			hideEffect.delay=0f;
			// The hide tweens play in reverse, and the fade starts half a second after the height
			// tween.
			hideEffect.PlayReverse();
			hideFadeEffect.delay=0.5f;
			hideFadeEffect.PlayReverse();
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_DiseasesClaw);
			controlScript.RemoveDevourEffect();
			playAppearEffect();
		} else {
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_unarmed);
		}
	}
}
