/*
 * Steps through a paged ability guide whose label and panels follow one index,
 * currentGuidePanelIdx, which runs from -1 (intro text only) up to the last guide panel. Next and
 * previous move the index by one, switch one panel on or off, and pick the label text at index
 * plus one in the message key array. Each move restarts the animation tweens of all four guide
 * pages, so whichever page is visible plays from the start. The public resetGuideNLabel methods
 * replay one page's tweens after a two-second delay through Unity's name-based Invoke.
 */
using UnityEngine;

public class panel_abilityGuide : MonoBehaviour {
	
	public GameObject[] guidePanel;
	
	public GameObject	nextBtn;
	public GameObject	previousBtn;
	
	public UILabel guideLabel;
	
	/// <summary>
	/// Index of the most recently activated guide panel; -1 means no panel is active and the first
	/// message is shown.
	/// </summary>
	[HideInInspector]
	public int currentGuidePanelIdx = -1;
	
	/// <summary>
	/// The label for index i is entry i+1, so -1 shows the first key and index 0 shows the second;
	/// keys are listed in display order, not numeric order.
	/// </summary>
	private string[] guideMsgArray = {"GOD_Guide_01", "GOD_Guide_04", "GOD_Guide_02", "GOD_Guide_03", "GOD_Guide_05"};
	
	public TweenAlpha l1a;
	public TweenScale l1s;
	public TweenAlpha l2a;
	public TweenAlpha l3a;
	public TweenScale l3s;
	public TweenAlpha l4a;
	public TweenAlpha l5a;
	public TweenScale l5s;

	public TweenAlpha l21a;
	public TweenScale l21s;
	public TweenAlpha l22a;
	public TweenAlpha l23a;
	public TweenScale l23s;
	public TweenAlpha l24a;
	public TweenAlpha l25a;
	public TweenScale l25s;

	public TweenAlpha l31a;
	public TweenScale l31s;
	public TweenAlpha l32a;
	public TweenAlpha l33a;
	public TweenScale l33s;
	public TweenAlpha l34a;
	public TweenAlpha l35a;
	public TweenAlpha l36a;
	
	public TweenWidth s41w;
	public TweenAlpha l41a;
	public TweenScale l41s;
	public TweenWidth s42w;
	public TweenAlpha l42a;
	public TweenScale l42s;
	public TweenWidth s43w;
	public TweenAlpha l43a;
	public TweenScale l43s;
	
	// Use this for initialization
	void Start () 
	{
		this.currentGuidePanelIdx = -1;
		this.guideLabel.text = Localization.Get("GOD_Guide_01");
		
		this.previousBtn.SetActive(false);
		this.nextBtn.SetActive(true);
	}
	
	public void pressCloseBtn()
	{
		// Reverses this object's alpha tween, then destroys the object 0.5 seconds later, so the
		// fade gets that long to play.
		this.gameObject.GetComponent<TweenAlpha>().PlayReverse();
		DestroyObject(this.gameObject, 0.5f);
	}
	
	public void pressNextBtn()
	{
		// Increments before indexing: from the start state -1, the first press activates
		// guidePanel[0] and shows guideMsgArray[1].
		this.currentGuidePanelIdx++;
		
		guideLabel.text = Localization.Get(guideMsgArray[this.currentGuidePanelIdx+1]);
		
		Debug.Log("enable " + this.guidePanel[this.currentGuidePanelIdx].name);
		this.guidePanel[this.currentGuidePanelIdx].SetActive(true);
		// All four groups are restarted whichever panel was opened, and the direct calls also
		// cancel any pending delayed restart.
		this.resetGuide1LabelBegin();
		this.resetGuide2LabelBegin();
		this.resetGuide3LabelBegin();
		this.resetGuide4LabelBegin();
		
		// Next hides once the last panel is active; earlier panels stay active because only the
		// newest one is switched on each time.
		if (this.currentGuidePanelIdx >= this.guidePanel.Length - 1)
		{
			this.nextBtn.SetActive(false);
		}
		
		this.previousBtn.SetActive(true);
	}
	
	public void pressPreviousBtn()
	{
		// Tweens are restarted before the current panel is hidden and the index lowered.
		this.resetGuide1LabelBegin();
		this.resetGuide2LabelBegin();
		this.resetGuide3LabelBegin();
		this.resetGuide4LabelBegin();
		
		Debug.Log("disable " + this.guidePanel[this.currentGuidePanelIdx].name);
		// Only the panel at the current index is deactivated; lower panels activated by earlier
		// next presses stay on.
		this.guidePanel[this.currentGuidePanelIdx].SetActive(false);
		
		this.currentGuidePanelIdx--;
		
		// After the decrement, index -1 shows guideMsgArray[0], the intro message Start also
		// shows.
		this.guideLabel.text = Localization.Get(this.guideMsgArray[this.currentGuidePanelIdx+1]);
		
		if (this.currentGuidePanelIdx < 0)
		{
			this.previousBtn.SetActive(false);
		}
		
		this.nextBtn.SetActive(true);
	}
	
	/******************************************************************/
	public void resetGuide1Label()
	{
		// Invoke looks the method up by this string, so renaming resetGuide1LabelBegin breaks the
		// delayed replay.
		this.Invoke("resetGuide1LabelBegin", 2.0f);
	}
	
	private void resetGuide1LabelBegin()
	{
		// Clears a pending delayed call, so a direct call and a scheduled one do not both replay
		// the tweens.
		this.CancelInvoke("resetGuide1LabelBegin");
		
		// Each tween is reset to its start before PlayForward, so the page replays from the
		// beginning rather than resuming.
		this.l1a.ResetToBeginning();
		this.l1s.ResetToBeginning();
		this.l2a.ResetToBeginning();
		this.l3a.ResetToBeginning();
		this.l3s.ResetToBeginning();
		this.l4a.ResetToBeginning();
		this.l5a.ResetToBeginning();
		this.l5s.ResetToBeginning();
		
		this.playGuide1Label();
	}
	
	private void playGuide1Label()
	{
		l1a.PlayForward();
		l1s.PlayForward();
		l2a.PlayForward();
		l3a.PlayForward();
		l3s.PlayForward();
		l4a.PlayForward();
		l5a.PlayForward();
		l5s.PlayForward();
	}
	
	/******************************************************************/
	
	public void resetGuide2Label()
	{
		// Same delayed replay as page one, for the second page's tweens.
		this.Invoke("resetGuide2LabelBegin", 2.0f);
	}
	
	private void resetGuide2LabelBegin()
	{
		this.CancelInvoke("resetGuide2LabelBegin");
		
		this.l21a.ResetToBeginning();
		this.l21s.ResetToBeginning();
		this.l22a.ResetToBeginning();
		this.l23a.ResetToBeginning();
		this.l23s.ResetToBeginning();
		this.l24a.ResetToBeginning();
		this.l25a.ResetToBeginning();
		this.l25s.ResetToBeginning();
			
		this.playGuide2Label();
	}
	
	private void playGuide2Label()
	{
		l21a.PlayForward();
		l21s.PlayForward();
		l22a.PlayForward();
		l23a.PlayForward();
		l23s.PlayForward();
		l24a.PlayForward();
		l25a.PlayForward();
		l25s.PlayForward();
	}
	/******************************************************************/
	
	public void resetGuide3Label()
	{
		// Same delayed replay, for the third page's tweens.
		this.Invoke("resetGuide3LabelBegin", 2.0f);
	}
	
	private void resetGuide3LabelBegin()
	{
		this.CancelInvoke("resetGuide3LabelBegin");
		
		this.l31a.ResetToBeginning();
		this.l31s.ResetToBeginning();
		this.l32a.ResetToBeginning();
		this.l33a.ResetToBeginning();
		this.l33s.ResetToBeginning();
		this.l34a.ResetToBeginning();
		this.l35a.ResetToBeginning();
		this.l36a.ResetToBeginning();
		
		this.playGuide3Label();
	}
	
	private void playGuide3Label()
	{
		l31a.PlayForward();
		l31s.PlayForward();
		l32a.PlayForward();
		l33a.PlayForward();
		l33s.PlayForward();
		l34a.PlayForward();
		l35a.PlayForward();
		l36a.PlayForward();
	}
	/******************************************************************/
	
	public void resetGuide4Label()
	{
		// Same delayed replay, for the fourth page, whose group also animates widths.
		this.Invoke("resetGuide4LabelBegin", 2.0f);
	}
	
	private void resetGuide4LabelBegin()
	{
		this.CancelInvoke("resetGuide4LabelBegin");
		
		// Width tweens are reset along with alpha and scale, so the bars regrow from their start
		// widths.
		this.s41w.ResetToBeginning();
		this.l41a.ResetToBeginning();
		this.l41s.ResetToBeginning();
		this.s42w.ResetToBeginning();
		this.l42a.ResetToBeginning();
		this.l42s.ResetToBeginning();
		this.s43w.ResetToBeginning();
		this.l43a.ResetToBeginning();
		this.l43s.ResetToBeginning();
		
		this.playGuide4Label();
	}
	
	private void playGuide4Label()
	{
		s41w.PlayForward();
		l41a.PlayForward();
		l41s.PlayForward();
		s42w.PlayForward();
		l42a.PlayForward();
		l42s.PlayForward();
		s43w.PlayForward();
		l43a.PlayForward();
		l43s.PlayForward();
	}
}
