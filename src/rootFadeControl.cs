/*
 * Prepares a UI root when its scene loads and drives scene changes with alpha fades. Awake hides
 * the panel while a fade-in delay is pending, adds a watermark for evaluation builds, raises
 * UIRoot's manual height on 4:3 screens, registers itself with GlobatData and sets the back-button
 * state. Start attaches a TweenAlpha fade-in and clears the shared delay. setFadeToLevel schedules
 * a fade-out and then a full scene load, while setAdditiveFade reverses any existing tween and
 * loads the named level additively at once. Update spawns a half-second click particle at each
 * mouse press unless time is paused.
 */
using UnityEngine;

public class rootFadeControl : MonoBehaviour {

    public bool doNotFade = false;
    private string mLevelToTransfer;   //這個panel是為了levle轉換而創立的，所以要記住下一個level
    private TweenAlpha fadeOut;

    void Awake() {
        if (GlobatData.gv().fadeInDelay != 0)
        {
            // Alpha starts at 0 so nothing shows before the Start tween begins raising it.
            UIPanel panelAlpha = transform.gameObject.GetComponent<UIPanel>();
            panelAlpha.alpha = 0;
        }

        if (GlobatData.gv().TEST_FLAG_EVALUATION_VERSION)
        {
            string fileName = "Prefabs/Panel_WaterMark";
            GameObject waterMark = (GameObject)Resources.Load(fileName);
            NGUITools.AddChild(transform.gameObject, waterMark);
        }

        if (GlobatData.gv().is43ratio) {
            
            Debug.Log("constraint = " + transform.gameObject.GetComponent<UIRoot>().constraint);
            Debug.Log("manualHeight = " + transform.gameObject.GetComponent<UIRoot>().manualHeight);
            transform.gameObject.GetComponent<UIRoot>().manualHeight = 851;   //pixel 比較適合我們的設計
        }
        GlobatData.setCurrentRootFadeController(this);

        GlobatData.gv().gBackbtnCurrent = GlobatData.currentBackbtnType.BK_LevelTransfer;
    }

	void Start () {

        if (GlobatData.gv().fadeInDelay != 0)
        {
            TweenAlpha goFadeIn = (TweenAlpha)transform.gameObject.AddComponent(typeof(TweenAlpha));
            goFadeIn.duration = GlobatData.gv().fadeInDelay;
            goFadeIn.to = 1;
            goFadeIn.from = 0;

            // With doNotFade the tween runs from 1 to 1, so the panel appears at once but a
            // TweenAlpha is still attached.
            if (doNotFade)
                goFadeIn.from = 1;

            // The shared delay is reset so the next root only fades in if someone sets it again.
            GlobatData.gv().fadeInDelay = 0;
        }
        else if (GlobatData.gv().TEST_FLAG_COMBAT_SCENE) //讓進入Combat的Scene漸進
        {
            TweenAlpha goFadeIn = (TweenAlpha)transform.gameObject.AddComponent(typeof(TweenAlpha));
            goFadeIn.duration = 0.5f;
            goFadeIn.to = 1;
            goFadeIn.from = 0;

            if (doNotFade)
                goFadeIn.from = 1;

            GlobatData.gv().fadeInDelay = 0;
        }
    }

    void Update() {
        // A time scale of 0 suppresses the click effect while the game is paused.
        if (Input.GetMouseButtonDown(0) && Time.timeScale != 0) {
            GameObject ef = (GameObject)Resources.Load("Particle/Particle_ClickEffect");
            GameObject efClone = NGUITools.AddChild(transform.gameObject, ef);
            // The mouse point goes through the UI camera into world space, then into this root's
            // local space, so the child lands under the cursor.
            efClone.transform.localPosition = transform.worldToLocalMatrix.MultiplyPoint(UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition));
            Destroy(efClone, 0.5f);
        }
    }

    public void setFadeToLevel(float fadeOutDelay, float fadeOutDuration, string levelToTransfer)
    {
        mLevelToTransfer = levelToTransfer;
        fadeOut = (TweenAlpha)transform.gameObject.AddComponent(typeof(TweenAlpha));
        // Disabled so the tween does not start on being added; doFade enables it once the delay
        // passes.
        fadeOut.enabled= false;
        fadeOut.to = 0;
        fadeOut.from = 1;
        fadeOut.duration = fadeOutDuration;
    
        Invoke("doFade", fadeOutDelay);
        // The load waits for delay plus duration, for example delay 1 and duration 0.5 start the
        // fade at 1 s and load at 1.5 s, as alpha reaches 0.
        Invoke("doLevelTranslation", fadeOutDuration+fadeOutDelay);
    }

    public void setAdditiveFade(float fadeOutDelay, float fadeOutDuration, string levelToTransfer) {
        mLevelToTransfer = levelToTransfer;

		TweenAlpha ta = transform.gameObject.GetComponent<TweenAlpha> ();

		// Plays the existing fade-in tween backward, toward its from value.
		if (ta != null)
			ta.PlayReverse();

		doAdditiveLevelTranslation ();
    }

	private void doFade(){
		fadeOut.enabled = true;
	}

	private void doLevelTranslation(){
        // The shared back-button stack is emptied before the whole scene is replaced.
        GlobatData.gv().gBackbtnStack.Clear();
        Application.LoadLevel(mLevelToTransfer);
	}

    private void doAdditiveLevelTranslation() {
        // A BK_IAPAskDismiss state is left as it is; any other state becomes BK_LevelTransfer.
        if (GlobatData.gv().gBackbtnCurrent != GlobatData.currentBackbtnType.BK_IAPAskDismiss)
        {
            GlobatData.gv().gBackbtnCurrent = GlobatData.currentBackbtnType.BK_LevelTransfer;
            GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_LevelTransfer);
        }
        Application.LoadLevelAdditive(mLevelToTransfer);
    }
}
