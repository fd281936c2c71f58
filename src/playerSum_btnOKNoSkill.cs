/*
 * The OK button that stores the selected rune in the selected skill slot right away, then fades
 * out the list and button panels, hides the type buttons, locks the list view and rebuilds the
 * controller's slot buttons. Unlike the other OK button, it has no delay and does not disable
 * itself.
 */
using UnityEngine;

public class playerSum_btnOKNoSkill : MonoBehaviour {

	    public Camera controlcamera; // sceneCtl_characterSum
    public ListView scrollView;
    
    public TweenAlpha panel_list;
    public TweenAlpha panel_btn;
    public TweenAlpha bright_bg;
    
    private sceneCtl_characterSum controlScript;
    
	// Use this for initialization
	void Start () {
	    controlScript = controlcamera.GetComponent<sceneCtl_characterSum>();
	}
	
	void OnClick () {
	    GlobatData.setPlayerSkill(controlScript.selectedBtn, controlScript.selectedRune);
        
        panel_list.PlayReverse();
        panel_btn.PlayReverse();
      
        controlScript.switchTypeButton(false);
        
        
        scrollView.setListViewLock(true);
      
        controlScript.setButton();
	}
}
