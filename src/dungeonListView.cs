/*
 * Runs a horizontally centered dungeon carousel. On the first Update it destroys list items past
 * the player's dungeon progress and picks which item to center, using the return-from-explore
 * state or the last selected region. UICenterOnChild reports two events here: onCenterStart
 * compares the old and new centered child to start a page-change animation, and OnDragFinished
 * refreshes the info panel and arrows once centering ends. Update drives the animation in two
 * phases. The fills shrink while the edge tween runs forward, the sprites swap at its end, and the
 * fills grow back as it reverses. dungeonIndex, lastCenterObject and initScroll are the state
 * these paths share.
 */
using UnityEngine;

public class dungeonListView : MonoBehaviour {

	public UISubLabel nameLabel;
	public UILabel exploreRateLabel;
	public UISubLabel descriptionLabel;
	public UISprite exploreSprite;
	
	public GameObject ancientSealIcon;
	
	public TweenAlpha descriptionTween;

	bool scrollToInitItem = false;
	/// <summary>
	/// Index into listItemArray of the item centered on entry. In the new-dungeon path it holds the
	/// new dungeon's index, which delayScroll centers on later.
	/// </summary>
	public int firstItemIndex = 0;
	
	/// <summary>
	/// Index of the displayed dungeon; it chooses the image atlas and sprite names. onNextPageStart
	/// and onPreviousPageStart step it by one when a centering move starts, before the sprites are
	/// swapped mid-animation.
	/// </summary>
	int dungeonIndex;
	
	public Transform[] listItemArray;
	
	public sceneCtl_dungeonSelect controlScript;

	public GameObject arrow_Left;
	public GameObject arrow_Right;
	public GameObject arrow_EndlessTower;
	
	public UIAtlas[] dungeonImageAtlas;
	
	public bool isScrolling = false;
	
	public UISprite scrollBG;
	public UISprite dungeonImage;
	public UISprite dungeonSelectImage;
	
	/// <summary>
	/// Sprite names are this prefix, the two-digit dungeonIndex and "_N" or "_S"; dungeonIndex 3
	/// gives "D03_N" and "D03_S".
	/// </summary>
	private string dungeonImageName = "D";
	TweenAlpha dungeonImageAlpha;
	
	public TweenByPosition scrollEdge_L;
	public TweenByPosition scrollEdge_R;
	
	TweenByPosition lastMoveScrollEdge;
	
	/// <summary>
	/// Phase flags for Update: Start covers the forward edge tween (fills shrinking), Back covers
	/// the reversed tween (fills growing). At most one is true at a time.
	/// </summary>
	bool scrollAnimateStart = false;
	bool scrollAnimateBack = false;
	
	/// <summary>
	/// With tweenFactor at 1, fillAmount becomes 1 - 0.9 = 0.1, so the image and background never
	/// empty completely.
	/// </summary>
	float tweenParameter = 0.9f;	//因動畫的時間不能溢出最大最小值，因此使用此數值壓制動畫
	
	int mDungeonProgress;
	
	UICenterOnChild centerScript;
	
	/// <summary>
	/// Stays true until the first centering move or drag finish. While it is true, a move with no
	/// pending new dungeon skips the page animation.
	/// </summary>
	bool initScroll = true;
	float moveLength;
	
	/// <summary>
	/// Item centered before the current move. onCenterStart compares against it to get the
	/// direction, and the paging buttons step from it. OnDragFinished updates it once a move
	/// finishes.
	/// </summary>
	GameObject lastCenterObject;
	
	public GameObject clearEffectPanel;
	public GameObject clearParticleEffect;
	
	bool doOnceStartFlag = false;
	
	public  UIButton teleportBtn;
	public ds_btn_teleport teleportBtnMethod;
	
	/// <summary>
	/// Set by the paging buttons. When the animation ends, Update calls OnDragFinished through
	/// centerScript.onFinished and clears this flag.
	/// </summary>
	bool isScrollByBtn;
	
	public UISubLabel playerNewTitleLabel;
	
	public GameObject clearSymbol;
	public GameObject clearSymbolAnimate;
	
	/// <summary>
	/// Set when returning from explore with a stage whose progress value gives index -1, unless
	/// coming back from the endless tower. OnDragFinished consumes it once to open the
	/// purchase-stage display.
	/// </summary>
	bool returnFromPurchaseStage = false;
	
	/// <summary>
	/// The scroll view is switched back on only in OnDragFinished, and only while the stage close
	/// button is inactive.
	/// </summary>
	void Start () {
		gameObject.GetComponent<UIScrollView>().enabled = false;//防止一進scene右顯示出來
	}
	
	/// <summary>
	/// Called from every Update. The flag set at the end makes the body run only on the first
	/// frame.
	/// </summary>
	void doOnceStart() {
		if (doOnceStartFlag) return;

		centerScript = gameObject.GetComponent<UICenterOnChild>();
		centerScript.onFinished = OnDragFinished;	//把UICenterOnChild的OnDragFinished指向我自己的OnDragFinished
		centerScript.onCenter = onCenterStart;	//把UICenterOnChild的onCenter指向我自己的onCenterStart

		dungeonImageAlpha = dungeonImage.transform.gameObject.GetComponent<TweenAlpha>();
		// Matching durations make the image fade and the edge tween end together, so the sprite
		// swap at tweenFactor 1 happens at the same moment for both.
		scrollEdge_R.duration = scrollEdge_L.duration;
		dungeonImageAlpha.duration = scrollEdge_L.duration;
		mDungeonProgress = GlobatData.getDungeonProgress();
		
		// Keeps only unlocked dungeons. For example, progress 3 keeps items 0, 1 and 2. Unity
		// destroys them at the end of the frame, and the array still holds the references.
		for (int i = mDungeonProgress; i < listItemArray.Length; i++) {
			Destroy (listItemArray[i].gameObject);
		}

		bool newMonsterAppear = false;

		// Only the first event found at value 1 is advanced to 2, so at most one new-monster flag
		// is consumed per scene entry.
		if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER) == 1) {
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER,2);
			newMonsterAppear = true;
		} else if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER) == 1) {
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER,2);
			newMonsterAppear = true;
		} else if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER) == 1) {
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER,2);
			newMonsterAppear = true;
		} else if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER) == 1) {
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER,2);
			newMonsterAppear = true;
		} else if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER) == 1) {
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER,2);
			newMonsterAppear = true;
		} else if (GlobatData.getEventDB(GlobatData.eventDBValue.EV_PAY_DIAMON_MONSTER) == 1) {
			GlobatData.setEventDB(GlobatData.eventDBValue.EV_PAY_DIAMON_MONSTER,2);
			newMonsterAppear = true;
		} else if (GlobatData.gv().isFirstDefeatAjorah) {
			GlobatData.gv().isFirstDefeatAjorah = false;
			newMonsterAppear = true;
		}
		
		Debug.Log("EV_PAY_DIAMON_MONSTER " + GlobatData.getEventDB(GlobatData.eventDBValue.EV_PAY_DIAMON_MONSTER));
				
		if (scrollToInitItem) {
			centerScript.CenterOn(listItemArray[0]);
			dungeonIndex = 0;
			if (newMonsterAppear) {
				GlobatData.displayWarningMessageDialog(Localization.Get("UI_NewMonsterAppear"));
			}
		} else {
			// When set, forces progress 2 and a pending new dungeon 2, so the reveal path below
			// runs.
			if (GlobatData.gv().TEST_FLAG_STAGE_CLEAR) {	//TEST
				GlobatData.setDungeonProgress(2);
				GlobatData.gv().newDungeonAppear = 2;
				GlobatData.gv().isReturnFromExplore = true;
			}
			GameObject tmpItem;
			if (GlobatData.gv().isReturnFromExplore) {
				controlScript.disableHintCursor();
				DungeonList tmpDungeon = DungeonList.getDungeon(GlobatData.gv().selectedStage);
				// Progress values are 1-based, so subtracting one gives the list index. A value of
				// 0 gives -1, which is handled below.
				firstItemIndex = tmpDungeon.dungeonProgressValue - 1;
				Debug.Log("firstItemIndex = " + firstItemIndex);
				// Reveal path for a newly unlocked dungeon. For example, with newDungeonAppear 3,
				// firstItemIndex becomes 2, the list starts centered on item 1, and delayScroll
				// later moves to item 2. Scrolling and teleport stay locked meanwhile.
				if (GlobatData.getDungeonProgress() == GlobatData.gv().newDungeonAppear) {
					Debug.Log("scroll to new dungeon");
					controlScript.btnContainer.SetActive(false);
					clearEffectPanel.SetActive(true);
					firstItemIndex = GlobatData.gv().newDungeonAppear - 1;
					dungeonIndex = firstItemIndex - 1;
					centerScript.CenterOn(listItemArray[firstItemIndex - 1]);
					tmpItem = listItemArray[firstItemIndex - 1].gameObject;
					lastCenterObject = tmpItem;
					gameObject.GetComponent<UIScrollView>().enabled = false;
					teleportBtn.isEnabled = false;
					audio_manager.stopBGM();
					playerNewTitleLabel.setTextContent(GlobatData.getPlayerTitle());
					// Timed sequence in seconds: clear animation at 10.5, particles off at 12,
					// scroll to the new dungeon at 12.5, new-monster message at 16.
					Invoke("displayClearAnimate",10.5f);
					Invoke("delayScroll",12.5f);
					Invoke("disableClearParticle",12f);
					Invoke("displayNewMonsterAppearMessage",16f);
				} else {
					if (newMonsterAppear) {
						GlobatData.displayWarningMessageDialog(Localization.Get("UI_NewMonsterAppear"));
					}
					if (firstItemIndex == -1) {
						firstItemIndex = 0;
						if (!GlobatData.gv().isReturnFromEndlessTower) {
							Debug.Log("returnFromPurchaseStage == true");
							returnFromPurchaseStage = true;
						}
						GlobatData.gv().isReturnFromExplore = false;
					}
					centerScript.CenterOn(listItemArray[firstItemIndex]);
					dungeonIndex = firstItemIndex;
					tmpItem = listItemArray[firstItemIndex].gameObject;
					lastCenterObject = tmpItem;
					Debug.Log("lastCenterObject == " + lastCenterObject.name);
				}
			} else {
				if (newMonsterAppear) {
					GlobatData.displayWarningMessageDialog(Localization.Get("UI_NewMonsterAppear"));
				}
				// The stored region is the 1-based progress value saved by setDungeonInfoDisplay,
				// so region 4 gives index 3. A value of 0 keeps the current firstItemIndex.
				if (GlobatData.getLastSelectedRegion() != 0) {
					firstItemIndex = GlobatData.getLastSelectedRegion() - 1;
				}
				centerScript.CenterOn(listItemArray[firstItemIndex]);
				dungeonIndex = firstItemIndex;
				tmpItem = listItemArray[firstItemIndex].gameObject;
			}
			// Starting on the first item clears initScroll, so the next centering move animates at
			// once.
			if (firstItemIndex == 0) initScroll = false;

			dungeonImage.atlas = dungeonImageAtlas[dungeonIndex];
			dungeonImage.spriteName = dungeonImageName + dungeonIndex.ToString("00") + "_N";
			
			dungeonSelectImage.atlas = dungeonImageAtlas[dungeonIndex];
			dungeonSelectImage.spriteName = dungeonImageName + dungeonIndex.ToString("00") + "_S";	

			dungeonListViewItem tmpItemInfo = tmpItem.GetComponent<dungeonListViewItem>();
			
			setDungeonInfoDisplay(tmpItemInfo.dungeonID);
		}

		doOnceStartFlag = true;
	}
	
	void Update () {
		doOnceStart();
		
		// Phase one: the fills follow the edge tween downward. At its end the sprites are swapped
		// to the new dungeonIndex and both tweens are reversed.
		if (scrollAnimateStart) {
			scrollBG.fillAmount = 1 - lastMoveScrollEdge.tweenFactor * tweenParameter;
			dungeonImage.fillAmount = 1 - lastMoveScrollEdge.tweenFactor * tweenParameter;
			if (lastMoveScrollEdge.tweenFactor == 1) {
				scrollAnimateStart = false;
				scrollAnimateBack = true;

				dungeonImage.atlas = dungeonImageAtlas[dungeonIndex];
				Debug.Log("dungeonImage.atlas = " + dungeonImage.atlas.name);
				dungeonImage.spriteName = dungeonImageName + dungeonIndex.ToString("00") + "_N";
				Debug.Log("dungeonImage.spriteName = " + dungeonImage.spriteName);
				
				dungeonSelectImage.atlas = dungeonImageAtlas[dungeonIndex];
				dungeonSelectImage.spriteName = dungeonImageName + dungeonIndex.ToString("00") + "_S";	

				lastMoveScrollEdge.Toggle();
				dungeonImageAlpha.Toggle();
			}
		} else if (scrollAnimateBack) {
			scrollBG.fillAmount = 1 - lastMoveScrollEdge.tweenFactor * tweenParameter;
			dungeonImage.fillAmount = 1 - lastMoveScrollEdge.tweenFactor * tweenParameter;
			// Phase two ends when the reversed tween reaches 0. It re-enables teleport, clears any
			// pending new dungeon, and fades the description back in over 0.5 s.
			if (lastMoveScrollEdge.tweenFactor == 0) {
				scrollAnimateBack = false;
				Debug.Log("scrollAnimateBack");
				if (isScrollByBtn) {
					isScrollByBtn = false;
					// onFinished was pointed at OnDragFinished in doOnceStart, so a button move
					// gets the same panel refresh as a drag.
					centerScript.onFinished();
				}
				teleportBtn.isEnabled = true;
				if (GlobatData.gv().newDungeonAppear != 0) {
					GlobatData.gv().newDungeonAppear = 0;
				}
				descriptionTween.duration = 0.5f;
				descriptionTween.Toggle();
			} 
		}
	}
	
	/// <summary>
	/// Runs when UICenterOnChild finishes centering, or from Update after a button move. Arrows
	/// follow dungeonIndex against mDungeonProgress. With progress 3, index 0 shows the endless
	/// tower and right arrows, and index 2 shows only the left arrow.
	/// </summary>
	public void OnDragFinished() {
		Debug.Log ("OnDragFinished");
		GameObject tmpObject;
		
		initScroll = false;
		
		tmpObject = centerScript.centeredObject;
		dungeonListViewItem tmpItemInfo = tmpObject.GetComponent<dungeonListViewItem>();
		setDungeonInfoDisplay(tmpItemInfo.dungeonID);

		if (dungeonIndex > 0) { //做箭頭顯示
			arrow_Left.SetActive(true);
			arrow_EndlessTower.SetActive(false);
		} else {
			arrow_Left.SetActive(false);
			arrow_EndlessTower.SetActive(true);
		}
		if (dungeonIndex < mDungeonProgress - 1) {
			arrow_Right.SetActive(true);
		} else {
			arrow_Right.SetActive(false);
		}

		if (!controlScript.clostBtn.activeInHierarchy) { //當stageBtn沒有被打開的時候允許drag
			gameObject.GetComponent<UIScrollView>().enabled = true;
		}
		// After explore, and with no rune guide active and no pending new dungeon, the centered
		// item's stage buttons open directly and the return flag is cleared.
		if (GlobatData.gv().isReturnFromExplore) {
			if (GlobatData.gv().gameGuide_RuneEnhance || GlobatData.gv().gameGuide_RuneEquip) {
				return;
			} else {
				if (GlobatData.gv().newDungeonAppear == 0) {	//新dungeon未解開
					Debug.Log("itemInfo.displayStageButton");
					tmpItemInfo.displayStageButton();	//直接顯示dungeonBtn
					GlobatData.gv().isReturnFromExplore = false;
				}
			}			
		}
		
		lastCenterObject = centerScript.centeredObject;
		
		if (returnFromPurchaseStage) {
			returnFromPurchaseStage = false;
			teleportBtnMethod.displayPurchaseStage();
		}
	}
	
	/// <summary>
	/// Fills the info panel for one dungeon and records its progress value as the last selected
	/// region. The explore count from checkDugeonExploreProgress is scaled by 20 for D1 and D2 and
	/// by 10 otherwise. For example, D1 with 3 explored shows 60% and fill 0.6, and D3 with 7 shows
	/// 70%.
	/// </summary>
	void setDungeonInfoDisplay(DungeonList.dungeonID dungeonID) {
		DungeonList currentDungeon = DungeonList.getDungeon(dungeonID);
		GlobatData.setLastSelectedRegion(currentDungeon.dungeonProgressValue);
		nameLabel.setTextContent(Localization.Get(currentDungeon.keyName));
		isScrolling = false;
		int tmpValue;
		tmpValue = checkDugeonExploreProgress(dungeonID);
		if (dungeonID == DungeonList.dungeonID.DUNGEON_ID_D1 || dungeonID == DungeonList.dungeonID.DUNGEON_ID_D2) {
			tmpValue = tmpValue * 20;
		} else {
			tmpValue = tmpValue * 10;
		}
		float tmpFloat = tmpValue / 100f;
			
		exploreRateLabel.text = Localization.Get("DS_ExploreRate") + tmpValue.ToString() + "%";
		exploreSprite.fillAmount = tmpFloat;
		
		descriptionLabel.setTextContent(Localization.Get(currentDungeon.keyName + "_D"));
		
		if (currentDungeon.dungeonProgressValue == GlobatData.getAncientSealDungeon()) {
			ancientSealIcon.SetActive(true);
		} else {
			ancientSealIcon.SetActive(false);
		}
		
		giveDungeonStory(dungeonID); //黑色大陸地理誌故事
		
		// The clear mark shows for dungeons below current progress, except while a reveal is
		// pending. In that case displayClearAnimate shows clearSymbolAnimate instead.
		if (currentDungeon.dungeonProgressValue < GlobatData.getDungeonProgress() && GlobatData.getDungeonProgress() != GlobatData.gv().newDungeonAppear) {
			clearSymbol.SetActive(true);
		} else {
			clearSymbol.SetActive(false);
		}
	}
	
	/// <summary>
	/// Maps D1 to D10 onto geography stories; any other id keeps the 001 default. Story 001 goes
	/// through a coroutine with a delay argument of 1, and the others are given immediately.
	/// </summary>
	void giveDungeonStory(DungeonList.dungeonID dungeonID) {	//顯示黑色大陸地理誌
		WorldStory.WorldStoryID tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_001;
		switch (dungeonID) {
			case DungeonList.dungeonID.DUNGEON_ID_D1 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_001;
				break;
			case DungeonList.dungeonID.DUNGEON_ID_D2 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_002;
				break;	
			case DungeonList.dungeonID.DUNGEON_ID_D3 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_003;
				break;	
			case DungeonList.dungeonID.DUNGEON_ID_D4 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_004;
				break;
			case DungeonList.dungeonID.DUNGEON_ID_D5 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_005;
				break;
			case DungeonList.dungeonID.DUNGEON_ID_D6 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_006;
				break;
			case DungeonList.dungeonID.DUNGEON_ID_D7 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_007;
				break;
			case DungeonList.dungeonID.DUNGEON_ID_D8 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_008;
				break;
			case DungeonList.dungeonID.DUNGEON_ID_D9 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_009;
				break;
			case DungeonList.dungeonID.DUNGEON_ID_D10 :
				tmpStoryID = WorldStory.WorldStoryID.WS_GEOGRAPHY_010;
				break;						
		}
		
		if (tmpStoryID == WorldStory.WorldStoryID.WS_GEOGRAPHY_001) {
			StartCoroutine(GlobatData.giveStoryDelay(tmpStoryID, 1));
		} else {
			GlobatData.giveStory(tmpStoryID);
		}
	}
	
	/// <summary>
	/// Counts set bits in two masks, giving 0 to 10. Stage progress checks bits 1 to 5 (masks 2 to
	/// 32) and skips bit 0; hidden stages check bits 0 to 4 (masks 1 to 16). For example, stage
	/// progress 6 and hidden 1 give 2 + 1 = 3.
	/// </summary>
	int checkDugeonExploreProgress(DungeonList.dungeonID dungeonID) {
		int returnValue = 0;
		string keyName = null;
		DungeonList currentDungeon = DungeonList.getDungeon(dungeonID);
		keyName = currentDungeon.keyName;
		
		int tmpInt = GlobatData.getStageProgress(keyName);
		int tmpBit = 2;
		int chkBit;
		for (int i = 0 ; i < 5 ; i++) {	
			chkBit = tmpBit << i;
			if ((tmpInt & chkBit) != 0) {
				returnValue++;
			}
		}
		
		tmpInt = GlobatData.getHiddenStageExplored(keyName);
		tmpBit = 1;
		for (int i = 0 ; i < 5 ; i++) {
			chkBit = tmpBit << i ;
			if ((tmpInt & chkBit) != 0) {
				returnValue++;
			}
		}
		
		return returnValue;
	}	
	
	/// <summary>
	/// Finds lastCenterObject among the children and centers on the next sibling. It does nothing
	/// before any item has been recorded as centered.
	/// </summary>
	public void btnToNextPage() {
		GameObject moveTarget;
		Transform parentObj = this.transform;
		if (lastCenterObject != null) {
			for (int i = 0, cnt = parentObj.childCount; i < cnt; ++i)
			{
				Transform child = parentObj.GetChild(i);

				if (lastCenterObject.transform == child)
				{
					moveTarget = parentObj.GetChild(i+1).gameObject;
					isScrollByBtn = true;
					centerScript.CenterOn(moveTarget.transform);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Mirror of btnToNextPage that centers on the previous sibling.
	/// </summary>
	public void btnToPreviousPage() {
		GameObject moveTarget;
		Transform parentObj = this.transform;
		if (lastCenterObject != null) {
			for (int i = 0, cnt = parentObj.childCount; i < cnt; ++i)
			{
				Transform child = parentObj.GetChild(i);

				if (lastCenterObject.transform == child)
				{
					moveTarget = parentObj.GetChild(i-1).gameObject;
					isScrollByBtn = true;
					centerScript.CenterOn(moveTarget.transform);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs when UICenterOnChild starts a centering move. A higher new sibling index means next
	/// page, a lower one means previous page, and an equal index does nothing. Without
	/// lastCenterObject, dungeonIndex is left unchanged.
	/// </summary>
	void onCenterStart(GameObject mCenteredObject) {
		Transform parentObj = this.transform;
		int lastCenterItemIndex = 0;
		int currentCenterItemIndex = 0;

		Debug.Log("onCenterStart");
		
		if (lastCenterObject != null) {
			for (int i = 0, cnt = parentObj.childCount; i < cnt; ++i)
			{
				Transform child = parentObj.GetChild(i);
	
				if (lastCenterObject.transform == child)
				{
					lastCenterItemIndex = i;
				}
				if (mCenteredObject.transform == child)
				{
					currentCenterItemIndex = i;
				}
			}
		
			if (lastCenterItemIndex < currentCenterItemIndex) {
				onNextPageStart();
			} else if (lastCenterItemIndex > currentCenterItemIndex) {
				onPreviousPageStart();
			}
		}
	}
	
	void onNextPageStart() {
		dungeonIndex += 1;
		Debug.Log("onNextPageStart dungeonIndex = " + dungeonIndex);
		// The animation plays unless this is the initial move with no reveal pending. dungeonIndex
		// changes either way.
		if (!initScroll || GlobatData.gv().newDungeonAppear != 0) {
			isScrolling = true;
			this.gameObject.GetComponent<UIScrollView>().enabled = false;
			teleportBtn.isEnabled = false;
			scrollStart(false,scrollEdge_R);
		} else {
			Debug.Log("onNextPageStart else");
		}
		initScroll = false;
	}

	void onPreviousPageStart() {
		dungeonIndex -= 1;
		Debug.Log("onPreviousPageStart dungeonIndex = " + dungeonIndex);
		if (!initScroll || GlobatData.gv().newDungeonAppear != 0) {
			isScrolling = true;
			this.gameObject.GetComponent<UIScrollView>().enabled = false;
			teleportBtn.isEnabled = false;
			scrollStart(true,scrollEdge_L);
		} else {
			Debug.Log("onPreviousPageStart else");
		}
		initScroll = false;
	}
	
	/// <summary>
	/// invert picks the fill direction, true for previous page. This starts the forward tweens and
	/// a 0.25 s description fade, hides the clear marks and arrows, and hands over to Update
	/// through scrollAnimateStart.
	/// </summary>
	void scrollStart(bool invert,TweenByPosition moveEdge) {
		audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Character);
		dungeonImage.invert = invert;
		scrollBG.invert = invert;
		lastMoveScrollEdge = moveEdge;
		lastMoveScrollEdge.Toggle();
		dungeonImageAlpha.Toggle();
		descriptionTween.duration = 0.25f;
		descriptionTween.Toggle();
		clearSymbol.SetActive(false);
		clearSymbolAnimate.SetActive(false);
		scrollAnimateStart = true;
		arrow_Left.SetActive(false);
		arrow_Right.SetActive(false);
		arrow_EndlessTower.SetActive(false);
		controlScript.disableHintCursor();
	}
	
	void displayClearAnimate() {
		clearSymbolAnimate.SetActive(true);
	}
	
	/// <summary>
	/// Centering here triggers onCenterStart, and through it onNextPageStart, which animates
	/// because newDungeonAppear is still nonzero.
	/// </summary>
	void delayScroll() {
		clearEffectPanel.SetActive(false);
		audio_manager.playBGM(audio_manager.BGMList.BGM_STAGE_SELECT);
		centerScript.CenterOn(listItemArray[firstItemIndex]);
		controlScript.btnContainer.SetActive(true);
		dungeonIndex = firstItemIndex;
	}
	
	void disableClearParticle() {
		clearParticleEffect.SetActive(false);
	}
	
	void displayNewMonsterAppearMessage() {
		GlobatData.displayWarningMessageDialog(Localization.Get("UI_NewMonsterAppear"));
	}
}
