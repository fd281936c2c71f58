/*
 * The OK button of the rune list. When isSet is true, it stores the selected rune in the selected
 * skill slot, recolors the list item, and disables itself. After 0.75 seconds it fades out the
 * list and button panels, enables itself again, and hides the type buttons. When isSet is false,
 * it only hides the type buttons. Both paths lock the list view and ask the controller to rebuild
 * its slot buttons.
 */
using UnityEngine;

public class playerSum_btnOK : MonoBehaviour {

    public Camera controlcamera; // sceneCtl_characterSum
    public ListView scrollView;
    
    public TweenAlpha panel_list;
    public TweenAlpha panel_btn;
    public TweenAlpha bright_bg;
    
    public UITexture itemBg;
    
    public ListViewItem runeListItem;
    
    private sceneCtl_characterSum controlScript;
    
    public bool isSet = false;
    
	// Use this for initialization
	void Start () {
	    controlScript = controlcamera.GetComponent<sceneCtl_characterSum>();
	}
  
  
	void OnClick()
	{
      
        if(isSet)
        {
            // Saves the rune before any UI change, so the later setButton call reads the new
            // assignment.
            GlobatData.setPlayerSkill(controlScript.selectedBtn, controlScript.selectedRune);
            
            runeListItem.setCompomentColor((Color)new Color32(0xff,0xff,0xff,0xff), Color.black);
            // Invoke finds the method by its name string, so renaming delaySeitchUI breaks the
            // delay without a compile error.
            Invoke("delaySeitchUI", 0.75f); 
            
            // Stays disabled until delaySeitchUI enables it again, so clicks during the
            // 0.75-second delay cannot queue more switches.
            transform.GetComponent<UIButton>().isEnabled = false;//避免按到太快，畫面還沒轉回去
        }
        else
        {
			controlScript.switchTypeButton(false);
        }
        
        scrollView.setListViewLock(true);
      
        controlScript.setButton();
	}
    private void delaySeitchUI()
    {
        panel_list.PlayReverse();
        panel_btn.PlayReverse();

        transform.GetComponent<UIButton>().isEnabled = true;
        controlScript.switchTypeButton(false);
    }
    
    private void itemBgOff()
    {
        itemBg.alpha = 0.5f;
    }
    private void itemBgOn()
    {
        itemBg.alpha = 1.0f;
    }
}
