/*
 * Plays the level-up sequence on the combat result screen. The panel fades in and the background
 * music stops. The symbol and label animators are then triggered and the label fades. Next a
 * window fades in with a particle burst, and closing plays the panel fade in reverse.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class combatResult_LevelUpAnimate : MonoBehaviour
{
    public Animator levelUpSymbol;
    public Animator levelUpLabel;
    public TweenAlpha levelUpSymbolFade;
    public TweenAlpha levelUpLabelFade;
    public TweenAlpha levelUpWindow;
    public TweenAlpha levelUpPanel;
    public ParticleSystem levelUpParticle;

    public void displayLevelUpPanel()
    {
        levelUpPanel.PlayForward();
        audio_manager.stopBGM();
    }

    public void displayLevelUpSymbol()
    {
        // The symbol starts only once the panel fade has reached full opacity; called earlier,
        // this does nothing.
        if (levelUpPanel.transform.GetComponent<UIPanel>().alpha == 1)
        {
            levelUpSymbol.SetTrigger("start");
        }
    }

    /// <summary>
    /// The int argument is not read.
    /// </summary>
    public void displayLevelUpLabel(int a)
    {
        levelUpLabel.SetTrigger("start");
    }

    public void fadeOutSymbolAndLabel()
    {
        levelUpLabelFade.PlayForward();
    }

    public void displayLevelUpWindow()
    {
        levelUpWindow.PlayForward();
        levelUpParticle.Emit(100);
        levelUpLabel.SetTrigger("end");
        // While the window is shown, the back button is set to dismiss a dialog.
        GlobatData.setCurBackBtnType(GlobatData.currentBackbtnType.BK_DialogDismiss);
    }

    public void closeLevelUpPanel()
    {
        levelUpSymbol.SetTrigger("end");
        // Resetting the label fade here lets the next opening play it again from the start.
        levelUpLabelFade.ResetToBeginning();
        levelUpPanel.PlayReverse();
    }

    public void playVictorySound()
    {
        audio_manager.stopBGM();
        audio_manager.playUISoundClip(audio_manager.SoundList.effect_combat_result_levelup_symbol);
        // Invoke finds playBGM by name, so renaming that method stops the result music from
        // resuming five seconds after the sound.
        Invoke("playBGM", 5);
    }

    public void playBGM()
    {
        audio_manager.playBGM(audio_manager.BGMList.BGM_COMBAT_RESULT);
    }
}
