/*
 * Toggles the player between two skill sets stored in GlobatData. Any value other than 2 counts as
 * set 1, so a click moves from 2 to 1 and from anything else to 2. setSkillSetBtn shows the button
 * that matches the stored set, and it runs in Awake so the first frame already matches. A click
 * also toggles every fade and scale tween and, after 0.2 seconds, asks the scene controller to
 * rebuild the skill buttons.
 */
using UnityEngine;

public class playerSum_btnSkillSet : MonoBehaviour {

    public sceneCtl_characterSum sceneController;

    public GameObject skillSetBtn01;
    public GameObject skillSetBtn02;

    public TweenAlpha[] skillBtnFade;
    public TweenScale[] skillBtnScale;

    void Awake() {

        setSkillSetBtn();
    }

    public void clickSkillSetBtn() {

        if (GlobatData.checkCurrentPlayerSkillSet() == 2)
        {
            GlobatData.setCurrentPlayerSkillSet(1);
        }
        else
        { 
            GlobatData.setCurrentPlayerSkillSet(2);
        }

        // The stored set changes first, so the shown button reflects the new value.
        setSkillSetBtn();

        foreach (TweenAlpha f in skillBtnFade)
        {
            f.Toggle();
        }

        foreach (TweenScale s in skillBtnScale)
        {
            s.Toggle();
        }

        // Invoke finds the method by its name string. The delay lets the tweens begin before the
        // buttons are rebuilt.
        Invoke("updateSkillBtn", 0.2f);
    }
    
    private void updateSkillBtn() {
        
        sceneController.setButton();
    }
    
    private void setSkillSetBtn() {
        
        if (GlobatData.checkCurrentPlayerSkillSet() == 2)
        {
            skillSetBtn01.SetActive(false);
            skillSetBtn02.SetActive(true);
        }
        else
        {
            skillSetBtn01.SetActive(true);
            skillSetBtn02.SetActive(false);
        }
    }
}
