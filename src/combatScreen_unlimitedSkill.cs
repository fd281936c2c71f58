/*
 * Presents an unlimited skill's name as a short cutscene and then casts the skill.
 * setupDisplayString must run first: it stores the skill ID and name and rewinds every label
 * tween. showUSNameLabel then scrolls the name across the screen, labelFallDown ends the show with
 * a shake and particles, and finishShowUSNameLabel calls applySkillEffect. doApplySkillEffect is a
 * shorter path to the same cast. The shared alreadyApplySkill flag allows only one cast per
 * presentation and silences the remaining sounds once the cast has happened.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Combat screen_unlimited skill.
/// </summary>
public class combatScreen_unlimitedSkill : MonoBehaviour {
	public sceneCtl_combat ctlScript;
	public UISubLabel[] label_wordArray;
	public TweenAlpha unlimitedSkillPanel;
	public TweenScale unlimitedSkillPanelScale;
	public ParticleSystem bgLightEffect;
	public UISubLabel gLabel_USTitle;
	public UISubLabel label_eng01Shift;
	public UISubLabel label_eng02Scale;
	private string gSName;
	public ParticleSystem sparkEffect;
	public ParticleSystem smokeEffect;
	/// <summary>
	/// Set by setupDisplayString and read by applySkillEffect to pick the rune.
	/// </summary>
	private UnlimitedSkill.UnlimitedSkillID gCurrentUSkill;
	public bool alreadyApplySkill=false;
	public bool canSkipNow=false;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Setups the display string.
	/// </summary>
	public void setupDisplayString(UnlimitedSkill.UnlimitedSkillID usID)
	{
		// Tweens are disabled and rewound so a new name starts from the first frame instead of
		// where the previous presentation stopped.
		label_eng01Shift.GetComponent<TweenPosition> ().enabled = false;
		label_eng02Scale.GetComponent<TweenAlpha> ().enabled = false;
		label_eng02Scale.GetComponent<TweenScale> ().enabled = false;
		bgLightEffect.emissionRate=0;
		bgLightEffect.gameObject.SetActive (false);

		gCurrentUSkill = usID;
		gSName = GlobatData.getUnilimitedSkillCustomName (usID);
		TweenPosition eng01TweenPos = label_eng01Shift.GetComponent<TweenPosition> ();
		label_eng01Shift.setTextContent (gSName);
		eng01TweenPos.ResetToBeginning();

		label_eng02Scale.setTextContent (gSName);
		// The falling copy of the name starts invisible and at its tween's starting scale until
		// doShowUSNameLabel plays it forward.
		label_eng02Scale.GetComponent<UILabel>().alpha=0;
		label_eng02Scale.transform.localScale=label_eng02Scale.GetComponent<TweenScale>().from;
		label_eng02Scale.GetComponent<TweenAlpha> ().ResetToBeginning ();
		label_eng02Scale.GetComponent<TweenScale> ().ResetToBeginning ();
	}

	public void showUSNameLabel()
	{
		bgLightEffect.gameObject.SetActive (true);
		bgLightEffect.emissionRate=25;
		StartCoroutine(doShowUSNameLabel());
	}

	IEnumerator doShowUSNameLabel(){
		TweenPosition eng01TweenPos = label_eng01Shift.GetComponent<TweenPosition> ();
		Debug.Log ("label_eng01Shift w = " + label_eng01Shift.GetComponent<UILabel> ().width);
		// The target x lies a full screen width, plus the label's own width, plus 300 to the left,
		// so the label leaves the screen entirely.
		eng01TweenPos.to = new Vector3(-GlobatData.getScreenWidth()-label_eng01Shift.GetComponent<UILabel>().width-300, eng01TweenPos.to.y, eng01TweenPos.to.z);
		// Scroll time grows with name length: a 10-character name scrolls for 5 seconds.
		eng01TweenPos.duration = label_eng01Shift.GetComponent<UILabel>().text.Length * 0.5f;
		yield return StartCoroutine(GlobatData.WaitForRealTime(1));
		gLabel_USTitle.GetComponent<TweenScale> ().PlayReverse ();
		if (!alreadyApplySkill) {
			audio_manager.playUISoundClip (audio_manager.SoundList.us_namescroll);
		}
		label_eng01Shift.GetComponent<TweenPosition> ().PlayForward ();
		// Waits for the whole scroll plus a quarter second before the fall sound plays.
		yield return StartCoroutine(GlobatData.WaitForRealTime(label_eng01Shift.GetComponent<TweenPosition> ().duration+0.25f));
		if (!alreadyApplySkill) {
			audio_manager.playUISoundClip (audio_manager.SoundList.us_nameFall);
		}
		yield return StartCoroutine(GlobatData.WaitForRealTime(0.75f));
		label_eng02Scale.GetComponent<TweenAlpha> ().PlayForward ();
		label_eng02Scale.GetComponent<TweenScale> ().PlayForward ();
	}

	public void labelFallDown()
	{
		ctlScript.Shake (0.25f, 0.01f);
		StartCoroutine (finishShowUSNameLabel ());
	}

	IEnumerator finishShowUSNameLabel()
	{
		bgLightEffect.emissionRate=0;
		sparkEffect.Emit (25);
		smokeEffect.Emit (25);
		// The spark and smoke bursts get two seconds before the panel closes.
		yield return StartCoroutine(GlobatData.WaitForRealTime(2));
		bgLightEffect.gameObject.SetActive (false);
		if (!alreadyApplySkill) {
			audio_manager.playUISoundClip (audio_manager.SoundList.effect_arena_combat_start);
		}
		unlimitedSkillPanel.PlayReverse ();
		unlimitedSkillPanelScale.PlayForward ();
		yield return StartCoroutine(GlobatData.WaitForRealTime(0.75f));
		// Checked again because doApplySkillEffect may already have cast the skill during the
		// waits above.
		if (!alreadyApplySkill) {
			alreadyApplySkill=true;
			applySkillEffect ();
		}
	}

	public IEnumerator doApplySkillEffect()
	{
		// Stops a second cast when the presentation's own path has already applied the skill.
		if (alreadyApplySkill) {yield break;}
		alreadyApplySkill = true;
		bgLightEffect.gameObject.SetActive (false);
		unlimitedSkillPanel.PlayReverse ();
		unlimitedSkillPanelScale.PlayForward ();
		yield return StartCoroutine(GlobatData.WaitForRealTime(0.75f));
		applySkillEffect ();
	}

	public void applySkillEffect()
	{
		canSkipNow = false;
		ctlScript.pauseFlag_unlimitedSkill = false;
		// Restores normal time scale and clears the controller's pause flag, so combat resumes as
		// the skill goes out.
		Time.timeScale = 1;
		this.unlimitedSkillPanel.gameObject.SetActive (false);
		// A temporary level-1 skill carries the rune. The US, TUS and UUS variants of each family
		// map to the same rune, and an ID that matches no case leaves r1 at the Skill default.
		Skill tmp = new Skill();
		tmp.r1Lv = 1;
		GlobatData.gv ().gUSCastingSkill = gCurrentUSkill;
		switch (gCurrentUSkill) {
		case UnlimitedSkill.UnlimitedSkillID.US_Excited:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Excited:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Excited:
			tmp.r1 = Rune.RuneGameList.RUNEUS_ATTACK_EXCITED;
			break;
		case UnlimitedSkill.UnlimitedSkillID.US_Rebuked:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Rebuked:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Rebuked:
			tmp.r1 = Rune.RuneGameList.RUNEUS_BUFFER_REBUKED;
			break;
		case UnlimitedSkill.UnlimitedSkillID.US_Suffering:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Suffering:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Suffering:
			tmp.r1 = Rune.RuneGameList.RUNEUS_DEBUFFER_SUFFERING;
			break;
		case UnlimitedSkill.UnlimitedSkillID.US_Violent:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Violent:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Violent:
			tmp.r1 = Rune.RuneGameList.RUNEUS_COMPOSE_VIOLENT;
			break;
		case UnlimitedSkill.UnlimitedSkillID.US_Unrestrained:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Unrestrained:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Unrestrained:
			tmp.r1 = Rune.RuneGameList.RUNEUS_COMPOSE_UNRESTRAINED;
			break;
		case UnlimitedSkill.UnlimitedSkillID.US_Peace:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Peace:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Peace:
			tmp.r1 = Rune.RuneGameList.RUNEUS_HEAL_PEACE;
			break;
		case UnlimitedSkill.UnlimitedSkillID.US_Courageous:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Courageous:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Courageous:
			tmp.r1 = Rune.RuneGameList.RUNEUS_BUFFER_COURAGEOUS;
			break;
		case UnlimitedSkill.UnlimitedSkillID.US_Conflict:
		case UnlimitedSkill.UnlimitedSkillID.TUS_Conflict:
		case UnlimitedSkill.UnlimitedSkillID.UUS_Conflict:
			tmp.r1 = Rune.RuneGameList.RUNEUS_ATTACK_CONFLICT;
			break;
		}	
		// The controller applies the effect with the player as source and the enemy as target.
		StartCoroutine (ctlScript.applySkillEffect (tmp, ctlScript.player, ctlScript.enemy));
	}

}
