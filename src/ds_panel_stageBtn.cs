/*
 * Fills the stage button panel of one dungeon, setting each normal and hidden stage button's name,
 * enabled state and mission hint from saved progress. UpdateBtnDisplay also finds a stage or
 * hidden stage that has just appeared. It shows that button locked, stores it in the delay fields
 * and schedules delayed methods by name with Invoke, which later reveal it with tweens, particles
 * and sounds. While a reveal is pending the control script's close button stays hidden, and the
 * delayed methods show it again.
 */
using UnityEngine;

public class ds_panel_stageBtn : MonoBehaviour {

	private const string Label_StageName = "Label_StageName";
	private const string Label_MapSardName = "Label_MapSardName";
	
	private sceneCtl_dungeonSelect controlScript;

	/// <summary>
	/// Normal stage buttons in order; the nth entry is bound to stage ID dungeonID+n.
	/// </summary>
	public GameObject[] normalStage;
	/// <summary>
	/// Hidden stage buttons in order; the nth entry is bound to stage ID dungeonID+n+5, so the
	/// first one maps to dungeonID+6.
	/// </summary>
	public GameObject[] hiddenStage;
	/// <summary>
	/// Text shown on a locked button and on a newly found hidden stage before its reveal.
	/// </summary>
	private const string normalStageNotPassYet = "???";

	
	public Transform newStageParticle;
	public ParticleSystem particle_newStageMain;
	public ParticleSystem particle_newStageSub;
	public ParticleSystem particle_newShardGot;
	
	// used in delay method
	private Transform delay_btnScript;
	private string delay_LocalizeString;
	
	/// <summary>
	/// Hidden stage reveal data, set together in UpdateBtnDisplay: the button, its localized name
	/// and the final shard count text.
	/// </summary>
	private Transform delay_hiddenStageBtn;
	private string delay_localizeString;
	private string delay_mapShardNumber;
	/// <summary>
	/// Set when the hidden stage being revealed has all its map shards, so the reveal switches it
	/// to the available sprite and plays the new stage effect.
	/// </summary>
	private bool hiddenBtnIsAvaiable;
	// Use this for initialization
	void Start () {
		// Gives this panel's TweenAlpha to the control script as its button layer.
		controlScript = GameObject.Find ("Camera").GetComponent<sceneCtl_dungeonSelect>();
		controlScript.buttonLayer = this.transform.GetComponent<TweenAlpha>();
	}
	
	// Called when this panel is pressed
	public void UpdateBtnDisplay(DungeonList.dungeonID dungeonID){
		// Localization keys are built from this prefix, so for DUNGEON_ID_D3 the second normal
		// stage reads "D3_S2_Name" and the first hidden stage "D3_H1_Name".
		string dungeonKeyPrefix = getDungeonKeyPrefix(dungeonID);
		
		bool enableCloseBtn=true;
		string dungeonKey = null;

		//----------------------
		// Normal stage
		//----------------------
		int i_st = 1;
		// Every progress lookup in this call, normal and hidden, uses the key name of the first
		// normal stage, dungeonID+1.
		DungeonList tmp_dungeon = DungeonList.getDungeon(dungeonID+i_st);
		dungeonKey = tmp_dungeon.keyName;
		foreach(GameObject stage in normalStage) {
			UILabel Label_StageName_btn = stage.transform.FindChild(Label_StageName).GetComponent<UILabel>();
			string stageName = Localization.Get(dungeonKeyPrefix + "S"+i_st+"_Name");

			UIButton mbutton = stage.transform.GetComponent<UIButton>();
			stageBtn mstageBtn = stage.transform.GetComponent<stageBtn>();
			mstageBtn.dungeonID = dungeonID;
			mstageBtn.stageID = dungeonID+i_st;
			
			Mission mMission = GlobatData.getGlobalMission();
			// The mission hint shows only on the stage where the global mission is located while
			// it is still on going.
			if(mMission.location == mstageBtn.stageID && mMission.progress == Mission.MissionProgress.MP_ON_GOING){
				mstageBtn.missionHint.SetActive(true);
			}else{
				mstageBtn.missionHint.SetActive(false);
			}
			
			Label_StageName_btn.text = stageName;
			// stageHexValue is a bit flag tested against the progress mask: with progress 0b0101,
			// a stage value of 0b0100 is unlocked and 0b0010 is locked.
			int nowStage = (int)mstageBtn.stageHexValue;
			int nowStageProgress = GlobatData.getStageProgress(dungeonKey);
			Debug.Log("dungeonKey = "+dungeonKey +" / "+ nowStage +" / "+ nowStageProgress);
			if( (nowStageProgress&nowStage)!=0){
				// An unlocked stage that matches newStageAppear has just opened, so it shows as
				// "???" and stays disabled. Its particle effect plays after one second and
				// delayDisplayStageButton enables it after two.
				if(nowStage != (int)GlobatData.gv().newStageAppear){
					mbutton.isEnabled = true;
					Label_StageName_btn.text = stageName;	
				}else{
					delay_btnScript = stage.transform;
					delay_LocalizeString = stageName;
					mbutton.isEnabled = false;
					Label_StageName_btn.text = normalStageNotPassYet;
					Invoke("delayDisplayStageButton",2f);						
					Invoke("delayDisplayStageButtonParticel",1f);
					// Clearing the marker keeps the reveal from playing again the next time the
					// panel is filled.
					GlobatData.gv().newStageAppear = 0;
					enableCloseBtn = false;
				}
			}else{
				mbutton.isEnabled = false;
				Label_StageName_btn.text = normalStageNotPassYet;
			}
			i_st++;
		}
		//------------------------
		// Hidden stage
		//------------------------

		i_st = 1;
		hiddenBtnIsAvaiable = false;
		foreach(GameObject stage in hiddenStage) {
			stageBtn temp_stageBtnScript = stage.transform.GetComponent<stageBtn>();
			temp_stageBtnScript.dungeonID = dungeonID;
			temp_stageBtnScript.stageID = dungeonID+i_st+5;
			Mission mMission = GlobatData.getGlobalMission();
			if(mMission.location == temp_stageBtnScript.stageID && mMission.progress == Mission.MissionProgress.MP_ON_GOING){
				temp_stageBtnScript.missionHint.SetActive(true);
			}else{
				temp_stageBtnScript.missionHint.SetActive(false);
				
			}
			// The first two dungeons have their hidden stage buttons deactivated and left
			// unfilled.
			if(dungeonID==DungeonList.dungeonID.DUNGEON_ID_D1 || dungeonID==DungeonList.dungeonID.DUNGEON_ID_D2){
				stage.SetActive(false);
			}else{
				stage.SetActive(true);
				UILabel Label_StageName_btn = stage.transform.FindChild(Label_StageName).GetComponent<UILabel>();
				UILabel Label_MapSardName_btn = Label_StageName_btn.transform.FindChild(Label_MapSardName).GetComponent<UILabel>();
				string stageName = Localization.Get(dungeonKeyPrefix + "H"+i_st+"_Name");
				UIButton mbutton = stage.transform.GetComponent<UIButton>();

				Label_StageName_btn.text = stageName;
				
				// The button's stageHexValue doubles as the hidden stage value for the found
				// state, shard progress and the hidden map's own dungeon entry.
				GlobatData.HiddenStageValue thisHiddenStage = (GlobatData.HiddenStageValue)temp_stageBtnScript.stageHexValue;
				int nowHiddenStageMapSardProgress = GlobatData.getHiddenStageProgress(dungeonKey,thisHiddenStage);
				DungeonList.dungeonID thisHiddenMapId = DungeonList.getHiddenMapID(dungeonKey,thisHiddenStage);
				DungeonList	thisHiddenDungeon = DungeonList.getDungeon(thisHiddenMapId);
				// The hidden dungeon's type, cast to int, is the number of map shards it needs;
				// the label reads progress/max, such as 2/3.
				int mapSardsMaxLength = (int)thisHiddenDungeon.dungeonType;
				
				if(GlobatData.getHiddenStageFound(dungeonKey,thisHiddenStage)){
					// A reveal plays only when both the hidden stage value and the dungeon key
					// match the pending newly found hidden stage.
					if(thisHiddenStage == GlobatData.gv().newHiddenStageAppear
							&& string.Equals(dungeonKey,GlobatData.gv().newHiddenStageAppearKey)){
						mbutton.isEnabled = false;
						delay_hiddenStageBtn = stage.transform;
						delay_localizeString = stageName;
						delay_mapShardNumber = Localization.Get("DS_ShortMapShardName")+":"
							+nowHiddenStageMapSardProgress+"/"+mapSardsMaxLength;
						
						// Progress 1 with newFoundHiddenStage set means the first shard has just
						// been found, so the name and count stay hidden until the reveal.
						// Otherwise the label shows one shard fewer: with progress 2 of 3 it reads
						// 1/3, and delayDisplayMapShardGotEffect changes it to 2/3.
						if(nowHiddenStageMapSardProgress == 1 && GlobatData.gv().newFoundHiddenStage){
							// new
							Label_StageName_btn.text= normalStageNotPassYet;
							Label_MapSardName_btn.text = string.Empty;

						}else{
							Label_StageName_btn.text = stageName;
							Label_MapSardName_btn.text = Localization.Get("DS_ShortMapShardName")
								+":"+(nowHiddenStageMapSardProgress - 1)+"/"+mapSardsMaxLength;
						}
						GlobatData.gv().newFoundHiddenStage = false;
						// The scale tween and sound start at one second, and the particles, color
						// tweens and final text follow at 1.5 seconds.
						Invoke("delayDisplayMapShardGotLabel",1f);
						Invoke("delayDisplayMapShardGotEffect",1.5f);
						// Both pending markers are cleared so the reveal plays once.
						GlobatData.gv().newHiddenStageAppear = GlobatData.HiddenStageValue.NONE_FOUND;
						GlobatData.gv().newHiddenStageAppearKey = null;
						
						if(nowHiddenStageMapSardProgress == mapSardsMaxLength){
							hiddenBtnIsAvaiable = true;
						}
						
						enableCloseBtn = false;
						
					}else{
						//update shardNumber
						mbutton.isEnabled = true;
						Label_StageName_btn.text = stageName;
						Label_MapSardName_btn.text = Localization.Get("DS_ShortMapShardName")
							+":"+nowHiddenStageMapSardProgress+"/"+mapSardsMaxLength;
						// Fully collected hidden stages get the available sprite in every button
						// state; the others get the not available sprite.
						if(nowHiddenStageMapSardProgress == mapSardsMaxLength){
							mbutton.normalSprite = "hiddenAvaiable";
							mbutton.hoverSprite = "hiddenAvaiable";
							mbutton.pressedSprite = "hiddenAvaiable";
							mbutton.disabledSprite = "hiddenAvaiable";
						}else{
							mbutton.normalSprite = "hiddenNotAvaiable";
							mbutton.hoverSprite = "hiddenNotAvaiable";
							mbutton.pressedSprite = "hiddenNotAvaiable";
							mbutton.disabledSprite = "hiddenNotAvaiable";
						}
					}
					

					
				}else{
					// A hidden stage that has not been found stays disabled and shows "???" with
					// no shard count.
					mbutton.isEnabled = false;
					
					mbutton.normalSprite = "hiddenNotAvaiable";
					mbutton.hoverSprite = "hiddenNotAvaiable";
					mbutton.pressedSprite = "hiddenNotAvaiable";
					mbutton.disabledSprite = "hiddenNotAvaiable";
					
					Label_StageName_btn.text= normalStageNotPassYet;
					Label_MapSardName_btn.text = string.Empty;
				}
			}

			i_st++;
		}
		
		// Opens the stage button panel, then shows its close button unless a reveal is pending.
		controlScript.switchStageBtn(true);

		controlScript.clostBtn.SetActive(enableCloseBtn);			
	}
	
	
	/// <summary>
	/// Maps the ten dungeon IDs to their key prefixes; any other ID logs an error and returns an
	/// empty prefix.
	/// </summary>
	private string getDungeonKeyPrefix(DungeonList.dungeonID dungeonID){
		switch(dungeonID){
		case DungeonList.dungeonID.DUNGEON_ID_D1:
			return "D1_";
		case DungeonList.dungeonID.DUNGEON_ID_D2:
			return "D2_";
		case DungeonList.dungeonID.DUNGEON_ID_D3:
			return "D3_";
		case DungeonList.dungeonID.DUNGEON_ID_D4:
			return "D4_";
		case DungeonList.dungeonID.DUNGEON_ID_D5:
			return "D5_";
		case DungeonList.dungeonID.DUNGEON_ID_D6:
			return "D6_";
		case DungeonList.dungeonID.DUNGEON_ID_D7:
			return "D7_";
		case DungeonList.dungeonID.DUNGEON_ID_D8:
			return "D8_";
		case DungeonList.dungeonID.DUNGEON_ID_D9:
			return "D9_";
		case DungeonList.dungeonID.DUNGEON_ID_D10:
			return "D10_";
		default:
			Debug.LogError("Invalid getDungeonKeyPrefix: "+dungeonID);
			return string.Empty;
		}
	}
	
	/// <summary>
	/// Ends a normal stage reveal by enabling the stored button, restoring its name and showing the
	/// close button again.
	/// </summary>
	private void delayDisplayStageButton(){
		UIButton Button_btn = delay_btnScript.GetComponent<UIButton>();
		UILabel Label_StageName_btn = Button_btn.transform.FindChild(Label_StageName).GetComponent<UILabel>();
		Button_btn.isEnabled = true;
		Label_StageName_btn.text = delay_LocalizeString;
		controlScript.clostBtn.SetActive(true);
	}
	/// <summary>
	/// Moves the new stage effect onto the stored button, then emits 2 main and 8 sub particles and
	/// plays the new stage sound.
	/// </summary>
	private void delayDisplayStageButtonParticel(){
		newStageParticle.localPosition = new Vector3(delay_btnScript.transform.localPosition.x,
		                                             delay_btnScript.transform.localPosition.y,
		                                             delay_btnScript.transform.localPosition.z);
		particle_newStageMain.Emit(2);
		particle_newStageSub.Emit(8);
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_new_stage_appear);
	}
	
	
	// hidden stage methods
	private void delayDisplayHiddenStageButton(){
		// Enables the stored hidden stage button, restores its name and shows the close button
		// again.
		UILabel mLabelDispalyStageName = delay_hiddenStageBtn.FindChild(Label_StageName).GetComponent<UILabel>();
		UIButton mbutton = delay_hiddenStageBtn.GetComponent<UIButton>();
		mbutton.isEnabled = true;
		mLabelDispalyStageName.text = delay_localizeString;
		controlScript.clostBtn.SetActive(true);
	}
	private void delayDisplayMapShardGotLabel(){
		audio_manager.playUISoundClip(audio_manager.SoundList.UI_new_hidden_stage_appear);
		delay_hiddenStageBtn.GetComponent<TweenScale>().PlayForward();
	}
	private void delayDisplayMapShardGotEffect(){
		UILabel mLabelDispalyStageName = delay_hiddenStageBtn.FindChild(Label_StageName).GetComponent<UILabel>();
		UILabel mLabelMapSardGot = mLabelDispalyStageName.transform.FindChild(Label_MapSardName).GetComponent<UILabel>();
		// Places the shard effect 57 units below the hidden button's local position before
		// emitting 10 particles.
		particle_newShardGot.transform.localPosition = new Vector3(delay_hiddenStageBtn.transform.localPosition.x,
		                                                       delay_hiddenStageBtn.transform.localPosition.y-57,
		                                                       delay_hiddenStageBtn.transform.localPosition.z);
		particle_newShardGot.Emit(10);
		mLabelDispalyStageName.GetComponent<TweenColor>().PlayForward();
		mLabelMapSardGot.GetComponent<TweenColor>().PlayForward();
		
		// Showing the close button here ends the wait set in UpdateBtnDisplay.
		controlScript.clostBtn.SetActive(true);
		
		mLabelDispalyStageName.text = delay_localizeString;
		mLabelMapSardGot.text = delay_mapShardNumber;
		UIButton mbutton = delay_hiddenStageBtn.GetComponent<UIButton>();
		mbutton.isEnabled = true;
		
		// A fully collected hidden stage also gets the available sprite and the same new stage
		// effect and sound as a normal stage reveal.
		if(hiddenBtnIsAvaiable){
			mbutton.normalSprite = "hiddenAvaiable";
			mbutton.hoverSprite = "hiddenAvaiable";
			mbutton.pressedSprite = "hiddenAvaiable";
			mbutton.disabledSprite = "hiddenAvaiable";
			
			newStageParticle.localPosition = new Vector3(delay_hiddenStageBtn.transform.localPosition.x,
			                                             delay_hiddenStageBtn.transform.localPosition.y,
			                                             delay_hiddenStageBtn.transform.localPosition.z);
			particle_newStageMain.Emit(2);
			particle_newStageSub.Emit(8);
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_new_stage_appear);
		}else{
			mbutton.normalSprite = "hiddenNotAvaiable";
			mbutton.hoverSprite = "hiddenNotAvaiable";
			mbutton.pressedSprite = "hiddenNotAvaiable";
			mbutton.disabledSprite = "hiddenNotAvaiable";
		}
	}
}
