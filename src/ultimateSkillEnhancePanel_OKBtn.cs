/*
 * Handles the OK button. Before the result it confirms the chosen rune and opens the final
 * confirmation; once the result is showing, it saves any pending values and closes the result.
 */
using UnityEngine;

public class ultimateSkillEnhancePanel_OKBtn : MonoBehaviour {

	public ultimateSkillEnhancePanel controlScript;
	public ultimateSkillEnhancePanel_runeBtn runeBtn;
	public TweenAlpha runeListPanel;

	/// <summary>
	/// In the result state, the temporary rune decrease and power are saved only when the selected
	/// skill item is the pending, temporary version.
	/// </summary>
	private void OnClick(){

		if (controlScript.isShowResult)
		{
			if (controlScript.selectedUltimateSkillIDIsTemp)
			{
				GlobatData.setUnilimitedSkillEnhanceRuneNumber(controlScript.selectedUltimateSkillID,
				                                               GlobatData.gv().tempUSEnhanceRuneDecreaseNumber);
				GlobatData.setUnilimitedSkillEnhanceValue(controlScript.selectedUltimateSkillID,
				                                          GlobatData.gv().tempUSEnhancePowerValue);
			}
			controlScript.closeResultPanel();
		}
		else
		{
			runeBtn.setButtonIcon(controlScript.selectedRune);
			controlScript.displayFinalConfirmUI();
			runeListPanel.PlayReverse();
			Invoke("disableRuneList",runeListPanel.duration);

			//close runeList Panel
		}
	}

	public void closeRuneList(){

		runeListPanel.PlayReverse();
		Invoke("disableRuneList",runeListPanel.duration);
	}

	void disableRuneList(){
		//close
		runeListPanel.gameObject.SetActive(false);
	}
}
