/*
 * Runs the tutorial layer over a guided combat, and destroys itself in any other combat. The first
 * hit taken shows a two-page message with the skill button visible but disabled. The next button
 * shows page two, and the close button hides the message, enables the skill button and puts a
 * press hint on it. Pressing the skill swaps that hint for a QTE hint, which qteComplete hides.
 * The two public flags make the first-hit and first-press steps run once each.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class sceneCtl_combatGuide : MonoBehaviour {

    public GameObject panel_btn;
    public GameObject player_ability;
    public GameObject monster_ability;
    public GameObject skill_name_label;
    public GameObject skill_button;
    public GameObject monsterType;
    public UILabel label_guideMessage;
    public GameObject btn_msg_nextPage;
    public GameObject btn_msg_close;
    public GameObject normalCombatBackGround;
    public GameObject normalCombatBlackLayer;
    public GameObject guideCombatBackGround;
    public Transform pressSkillHint;
    public GameObject qteHint;
    public bool firstBeAttack = false;
    public bool firstPressSkillBtn = false;

	// Use this for initialization
    void Start()
    {
        if (!GlobatData.gv().isGuideCombat)
        {
            Destroy(this.transform.gameObject);
        }
        else
        {
            // Back key checking is switched off for the guided combat and is not switched back on
            // anywhere in this class.
            GlobatData.setCheckBackKeyOnOff(false);
            monsterType.SetActive(false);
            panel_btn.SetActive(false);
            player_ability.SetActive(false);
            monster_ability.SetActive(false);
            skill_name_label.SetActive(false);
            normalCombatBlackLayer.SetActive(true);
            // Only the texture is copied, so the normal background object stays in place and shows
            // the guide image.
            normalCombatBackGround.GetComponent<UITexture>().mainTexture = guideCombatBackGround.GetComponent<UITexture>().mainTexture;
        }
    }

    public void firstBeAttacked()
    {
        Debug.Log("firstBeAttacked");
        if (firstBeAttack)
        {
            return;
        }
        firstBeAttack = true;
        enableGuideMessage(Localization.Get("GAME_GUIDE_MSG004"), true);
        skill_button.SetActive(true);
        // Stays disabled until closeBtn re-enables it after the second page.
        skill_button.GetComponent<UIButton>().isEnabled = false;
    }

    public void pressSkillBtn()
    {
        if (firstPressSkillBtn)
        {
            return;
        }
        firstPressSkillBtn = true;
        pressSkillHint.gameObject.SetActive(false);
        qteHint.SetActive(true);
    }

    public void qteComplete()
    {
        qteHint.SetActive(false);
    }
    
    public void nextBtn()
    {
        enableGuideMessage(Localization.Get("GAME_GUIDE_MSG005"), false);
    }

    public void closeBtn()
    {
        label_guideMessage.transform.parent.gameObject.SetActive(false);
        skill_button.GetComponent<UIButton>().isEnabled = true;
        // Both positions are local, so the hint sits on the button only if the two share a parent.
        pressSkillHint.localPosition = new Vector3(skill_button.transform.localPosition.x, skill_button.transform.localPosition.y, skill_button.transform.localPosition.z);
        pressSkillHint.gameObject.SetActive(true);
    }

    private void enableGuideMessage(string msg, bool hasNextPage)
    {
        Debug.Log("label_guideMessage: " + label_guideMessage.parent.gameObject.name);
        label_guideMessage.transform.parent.gameObject.SetActive(true);
        label_guideMessage.text = msg;
        // Exactly one button shows: next on the first page, close on the last.
        btn_msg_nextPage.SetActive(hasNextPage);
        btn_msg_close.SetActive(!hasNextPage);
    }
}
