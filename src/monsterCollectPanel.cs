/*
 * A monster collection screen that sets up its list and buttons in Awake, then slides in the type
 * buttons and shows the beast list in Start. A global pay-summon-combat flag is read once and
 * cleared at once, which swaps the normal exit and info for the summon-combat button and exit. It
 * also marks the detail panel as summon combat. Selecting a type button keeps exactly one button
 * marked as selected.
 */
using UnityEngine;

public class monsterCollectPanel : MonoBehaviour {
	public ListView_MonsterCollect monsterCollectScrollView;
	public settingScreen_MonsterCollectDetail monsterCollectDetail;
	public GameObject[] runeTypeButtons;
	public TweenAlpha monsterCollectList;
	public GameObject testCombatBtn;
	public GameObject summonCombatBtn;
	public GameObject summonCombatExit;
	public GameObject originalExit;
	public GameObject originalInfo;

	GameObject currentTypeBtn;

	void Awake() {
		monsterCollectScrollView.initMonsterTypeArray();
		if(GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT) {
			testCombatBtn.SetActive(true);
		}
		if(GlobatData.gv().isPaySummonCombat) {
			// The flag is cleared at once, so only this panel opening shows summon-combat mode.
			GlobatData.gv().isPaySummonCombat = false;
			summonCombatBtn.SetActive(true);
			summonCombatExit.SetActive(true);
			monsterCollectDetail.gIsSummonCombat = true;
			originalExit.SetActive(false);
			originalInfo.SetActive(false);
		}
	}

	void Start() {
		displayTypeButton();
	}

	public void displayTypeButton() {
		monsterCollectScrollView.setDisplayData(Monster.MonsterType.MONSTER_TYPE_BEAST);

		switchTypeButton(true);
	}

	/// <summary>
	/// Each type button carries a TweenByPosition; true plays it forward and false plays it back.
	/// </summary>
	public void switchTypeButton (bool sw) {
		if (sw) {
			foreach (GameObject runeTypeBtn in runeTypeButtons) {
				TweenByPosition tweenObj = runeTypeBtn.GetComponent<TweenByPosition>();

				tweenObj.PlayForward();
			}
		} else {
			foreach (GameObject runeTypeBtn in runeTypeButtons) {
				TweenByPosition tweenObj = runeTypeBtn.GetComponent<TweenByPosition>();
				
				tweenObj.PlayReverse();
			}
		}
	}

	/// <summary>
	/// Pressing the button that is already current does nothing. Otherwise the new button is
	/// selected, the previous one (if any) is deselected, and the new one is remembered.
	/// </summary>
	public void pressTypeButton (GameObject btn) {
		if (btn == currentTypeBtn) {
			return;
		}

		btn_setting_monsterCollectType btn_setting_rune = btn.GetComponent<btn_setting_monsterCollectType>();
		btn_setting_rune.setSelected(true);

		if (currentTypeBtn != null) {
			btn_setting_rune = currentTypeBtn.GetComponent<btn_setting_monsterCollectType>();
			btn_setting_rune.setSelected(false);
		}

		currentTypeBtn = btn;
	}

	public void displayMonsterCollect () {
		GlobatData.displayMonsterCollect();
	}

	public void closeMonsterCollect () {
	}

	private void switchMainBtn (bool sw) {
	}

	/// <summary>
	/// The panel fades out, then is destroyed after 0.5 s, giving the fade time to run.
	/// </summary>
	public void destoryPanel () {
		transform.GetComponent<TweenAlpha>().PlayReverse();
		DestroyObject(transform.gameObject, 0.5f);
	}

	public void pressSummonCombatExit() {
		GlobatData.goToCombatResultScreen();
	}
}
