/*
 * Shows the arena round banner at the start of an arena fight and locks the combat scene's
 * controls until the banner is done. Start finds sceneCtl_combat on the main camera and destroys
 * this object outside arena fights. For a plain arena fight, with no summon, return-from-summon,
 * gregarious or arena-summon combat, it sets waitArenaTitle, hides the return button, dims the
 * monster breath image and disables the skills. Update then schedules the banner once, and
 * combatStart releases the lock.
 */
using UnityEngine;

public class sceneCtl_arenaCombat : MonoBehaviour {

    public UISubLabel label_combatStartMessage;
    public UITexture texture_labelBG;
    public GameObject roundLabelBG;
    
    private bool initDone;

    private sceneCtl_combat controlScript;

	void Start () 
    {
        controlScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
        // Unity defers the destruction to the end of the frame, so the rest of Start still runs;
        // the condition below checks isArenaFight again for that reason.
        if (!GlobatData.gv().isArenaFight)
            DestroyObject(transform.gameObject);

        //init arena title
        if (GlobatData.gv().isArenaFight && !initDone && !GlobatData.gv().isSummonCombat && !GlobatData.gv().isReturnFromSummonCombat && !GlobatData.gv().isGregariousCombat && !GlobatData.gv().isArenaSummonCombat)
        {
            controlScript.waitArenaTitle = true;
            controlScript.returnBtn.transform.parent.gameObject.SetActive(false);
            controlScript.monsterBreathImage.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
            controlScript.disableSkillButton();

        }
	}

    void Update()
    {
        if (GlobatData.gv().isArenaFight && !initDone && !GlobatData.gv().isSummonCombat && !GlobatData.gv().isReturnFromSummonCombat && !GlobatData.gv().isGregariousCombat && !GlobatData.gv().isArenaSummonCombat)
        {
            // The flag is set before the Invoke calls so that the banner and its sound are
            // scheduled once, not on every frame.
            initDone = true;
            Invoke("displayStartLabel",1.0f);
            Invoke("playStartLabelFadeSound", 3.25f);
        }

    }

    private void displayStartLabel()
    {

        int round = GlobatData.gv().arenaRound;

        // arenaRound counts from zero: round 0 shows the start message, and round 2 shows "{r}"
        // replaced by 3. Round 4 in a ladder fight shows the final label instead.
        if(round == 0 )
        {
            //no number
            label_combatStartMessage.setTextContent(Localization.Get("Arena_Message_StartCombat"));
        }
        else if (round == 4 && GlobatData.gv().isLadderFight)
        {
            //ladder final
            //no number
            texture_labelBG.enabled = false;
            roundLabelBG.SetActive(true);

            string roundString = Localization.Get("Arena_Message_RoundFinal");
            label_combatStartMessage.setTextContent(roundString);
        }
        else
        {
            //with number
            texture_labelBG.enabled = false;
            roundLabelBG.SetActive(true);
            string roundString = Localization.Get("Arena_Message_Round");
            roundString = roundString.Replace("{r}",(round+1).ToString());
            label_combatStartMessage.setTextContent(roundString);

        }
       

        label_combatStartMessage.gameObject.SetActive(true);
        
    }

    public void combatStart()
    {
        //display return
        controlScript.waitArenaTitle = false;
        controlScript.returnBtn.transform.parent.gameObject.SetActive(true);
        controlScript.enableSkillButton();
        controlScript.monsterBreathImage.color =Color.white;
    }

    public void playStartLabelSound()
    {
        audio_manager.playUISoundClip(audio_manager.SoundList.effect_dungeon_explore_boss_shake);
    }
    private void playStartLabelFadeSound()
    {
        audio_manager.playUISoundClip(audio_manager.SoundList.effect_arena_combat_start);
    }


}
