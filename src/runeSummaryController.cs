/*
 * Drives a paged rune picker for one player skill slot. displayPanel records the runes in slots
 * 1–6 and picks a rune group: the selected rune's group, or the attack group when no rune is
 * selected. setDisplayType then fills the fixed set of rune buttons with one page of that group,
 * using a coroutine, and updates the page indicator. nextPage and previousPage wrap around and
 * redraw. The button handlers share isClosing, so only the first one to run acts until
 * displayPanel clears it. setSelectedSkill writes the slot's rune to global data and fades the
 * panel out after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class runeSummaryController : MonoBehaviour
{
	public sceneCtl_characterSum sceneController;
	public pressRuneSumBtn[] runeButtons;
	public Rune.RuneGameList currentType;
	public Rune.RuneGameList[] runeItemArray;
	/// <summary>
	/// Rebuilt by setInitDisplay with the non-empty runes found in slots 1 to 6.
	/// </summary>
	public List<Rune.RuneGameList> inUsedRuneArray = new List<Rune.RuneGameList>();
	public runeSummaryTypeButton[] typeButtons;
	public runeSummaryPageIndictor pageIndictor;
	public runeSummarySkillDescription skillDescriptionUI;

	public pressRuneSumBtn currentSelectedBtn;

	public int gPlayerSkillNumber;
	public TweenAlpha myFade;
	private bool isClosing;
	/// <summary>
	/// Zero-based page of runeItemArray, runeButtons.Length runes per page.
	/// </summary>
	private int currentPage;
	public UIButton enhanceBtn;
	public UIButton enhanceBtnInInfoPanel;
	public GameObject btn_OK;
	public GameObject btn_RuneList;

	// ==============================================
	public void setInitDisplay(int playerSkillNumber)
	{
		gPlayerSkillNumber = playerSkillNumber;
		
		inUsedRuneArray.Clear();
		currentSelectedBtn = null;
		
		// Reads every slot from 1 to 6 inclusive, including the slot being edited.
		for(uint i = 1; i <= 6; i++)
		{
			Rune.RuneGameList gemId = GlobatData.getPlayerSkill(i);
			if( gemId != Rune.RuneGameList.RUNE_GEM_NONE )
			{
				inUsedRuneArray.Add(gemId);
			}
		}
	}

	// .....................................
	public void setDisplayType(Rune.RuneGameList type, bool isInit)
	{
        // Heal runes are listed under the recovery group's tab.
        if (type == Rune.RuneGameList.RUNE_GROUP_2_HEAL)
        {
            type = Rune.RuneGameList.RUNE_GROUP_3_RECOVERY;
        }

		GlobatData.DEBUG_LOG("setDisplayType1 = " + currentType);

		// Tab highlighting and the page reset happen only when the group changes, so nextPage and
		// previousPage keep their page when they redraw the same group.
		if( currentType != type )
		{
			foreach(runeSummaryTypeButton btn in typeButtons)
			{
				if( btn.type == type )
				{
					btn.setSelected(true);
				}
				else
				{
					btn.setSelected(false);
				}
			}

			currentPage = 0;
		}
		
		GlobatData.DEBUG_LOG("setDisplayType2 = " + type);
		currentType = type;

        runeItemArray = GlobatData.getRuneArray(type);

		// Only on first display is the page moved to the one holding the selected rune.
		if( sceneController.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE
			&& Rune.getRuneType(sceneController.selectedRune) == type
			&& isInit == true)
		{
			int i = 0;
			foreach(Rune.RuneGameList rune in runeItemArray)
			{
				if( rune == sceneController.selectedRune )
					break;

				i++;
			}

			// For example, with 8 buttons a rune at index 10 gives page 10 / 8 = 1.
			currentPage = i / runeButtons.Length;
		}

		int offsetRune = currentPage * runeButtons.Length;

		// Every button is hidden first; the coroutine then shows them one at a time.
		for(int i=0 ;i<runeButtons.Length ; i++)
		{
			runeButtons[i].gameObject.SetActive(false);
		}

		StartCoroutine(setRuneBtnIcon(offsetRune));

		pageIndictor.setIndicatorDisplay();
		pageIndictor.setIndicatorPage(currentPage);
	}

	// .....................................
	IEnumerator setRuneBtnIcon(int currentOffset)
	{
		int count = 0;
		while( count < runeButtons.Length )
		{
			// For example, page 2 with 8 buttons gives offset 16, so buttons 0–7 show runes 16–23,
			// and buttons past the array's end stay hidden.
			int idx = count + currentOffset;
			if( idx < runeItemArray.Length )
			{
				runeButtons[count].gameObject.SetActive(true);

				runeButtons[count].setDisplayIcon(runeItemArray[idx]);
			}
			else
			{
				runeButtons[count].gameObject.SetActive(false);
			}

			// Pauses at least one frame, so one button is filled per frame.
			yield return new WaitForSeconds(0.001f);

			count++;
		}

		yield return 0;
	}

	// .....................................
	public void nextPage()
	{
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button);

		currentPage++;
		// For example, with 20 runes and 8 buttons the pages are 0, 1 and 2; page 3 gives 24 >= 20
		// and wraps to 0.
		if( currentPage * runeButtons.Length >= runeItemArray.Length)
		{
			currentPage = 0;
		}

		setDisplayType(currentType, false);
		
		pageIndictor.setIndicatorPage(currentPage);
		GlobatData.DEBUG_LOG("nextPage = " + currentPage);
	}

	// .....................................
	public void previousPage()
	{
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button);

		currentPage--;
		if( currentPage < 0 )
		{
			// Wrapping back from page 0 climbs to the last page: with 20 runes and 8 buttons, -1
			// rises to 2 and stops, because 3 * 8 = 24 is not below 20.
			while( (currentPage + 1) * runeButtons.Length < runeItemArray.Length )
			{
				currentPage++;
			}
		}

		setDisplayType(currentType, false);
		
		pageIndictor.setIndicatorPage(currentPage);
		GlobatData.DEBUG_LOG("previousPage = " + currentPage);
	}

	// .....................................
	public void displayPanel()
	{
		// The scene's selected slot becomes gPlayerSkillNumber.
		setInitDisplay((int)sceneController.selectedBtn);
		
		GlobatData.DEBUG_LOG("sceneController.selectedRune = " + sceneController.selectedRune);
		
		this.transform.gameObject.SetActive(true);

		if( sceneController.selectedRune != Rune.RuneGameList.RUNE_GEM_NONE )
		{
            // Both enhance buttons are shown only for runes outside the recovery and no-enhance
            // groups.
            if (!Rune.runeIsRecoveryGroup(sceneController.selectedRune)
                && !Rune.runeIsNoEnhanceGroup(sceneController.selectedRune))
            {
                enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(true);
                enhanceBtn.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                enhanceBtnInInfoPanel.transform.parent.gameObject.SetActive(false);
                enhanceBtn.transform.parent.gameObject.SetActive(false);
            }
			setDisplayType(Rune.getRuneType(sceneController.selectedRune), true);

			btn_OK.SetActive(false);
			btn_RuneList.SetActive(true);
		}
		else
		{
			setDisplayType(Rune.RuneGameList.RUNE_GROUP_1_ATTACK, true);
			skillDescriptionUI.setDisplayDetail(null);
			
			btn_OK.SetActive(true);
			btn_RuneList.SetActive(false);
			enhanceBtn.transform.parent.gameObject.SetActive(false);
		}

		myFade.PlayForward();

		// Clearing the flag here re-enables the close and OK handlers each time the panel opens.
		isClosing = false;
	}
	
	// .....................................
	public void closePanel()
	{
		if( isClosing )
			return;
		
		isClosing = true;

		GlobatData.DEBUG_LOG("closePanel");

		myFade.PlayReverse();

		sceneController.setButton();
		sceneController.switchSkillButton(true);
	}

	// .....................................
	public void okBtn()
	{
		if( isClosing )
			return;
		
		isClosing = true;

		// Clears the slot's rune.
		setSelectedSkill(false);
	}

	// .....................................
	public void skillOkBtn()
	{
		if( isClosing )
			return;
		
		isClosing = true;

		setSelectedSkill(true);
	}

	// .....................................
	public void detailedBtn()
	{
		if( isClosing )
			return;
		
		// Only sets the flag, so after this the other handlers do nothing until displayPanel runs
		// again.
		isClosing = true;
	}

	// .....................................
	public void abilityBtn()
	{
		if( isClosing )
			return;
		
		isClosing = true;
	}

	// .....................................
	private void setSelectedSkill(bool isSet)
	{
		if( isSet )
		{
			GlobatData.setPlayerSkill(sceneController.selectedBtn, sceneController.selectedRune);
			skillDescriptionUI.setCompomentColor(new Color32(255, 255, 255, 255), Color.black);

			// Highlights the button only if it still shows the rune just assigned.
			if( currentSelectedBtn != null && currentSelectedBtn.myRuneID == sceneController.selectedRune )
				currentSelectedBtn.HighlightMe();
		}
		else
		{
			GlobatData.setPlayerSkill(sceneController.selectedBtn, Rune.RuneGameList.RUNE_GEM_NONE);
			skillDescriptionUI.texture_bg.color = Color.white;
		}
		
		// Invoke finds the method by its string name, so renaming delaySeitchUI stops the
		// fade-out; setButton runs now and again after 0.75 seconds.
		Invoke("delaySeitchUI", 0.75f );
		sceneController.setButton();
	}

	private void delaySeitchUI()
	{
		myFade.PlayReverse();
		sceneController.setButton();
		sceneController.switchSkillButton(true);
	}

}
