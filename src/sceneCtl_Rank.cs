/*
 * Shows the player's arena records and rank, and after an arena fight plays the results in
 * sequence. Start fills every label from stored records; after a fight it also opens the result
 * dialog with staggered counters and sets exitResultScreen as the tap callback. addArenaDBValue,
 * which this class does not call itself, merges the fight's arenaRank, arenaRound and
 * arenaGoldLoot into the records on a growing delay, and checkNewEmblem updates the totals and
 * schedules enableEXPBar. Update then feeds arenaRound into the rank EXP bar, ranking up each time
 * it reaches the next threshold, and finally stores the remainder and enables tapping.
 */
using UnityEngine;

public class sceneCtl_Rank : MonoBehaviour {
	public tapToContinue tapLayer;
	
	// 單人天梯模式
	public UISubLabel label_ladder_high_score;		// 最高排名
	public UISubLabel label_ladder_totalKill;		// 每局累積 最高殺敵數
	public UISubLabel label_ladder_totalReward;		// 每局累積 最佳收穫
	// death match
	public UISubLabel label_dm_high_score;			// 最高Round
	public UISubLabel label_dm_totalKill;			// 每局累積 最高殺敵數
	public UISubLabel label_dm_totalReward;			// 每局累積 最佳收穫
	
	// 競技場 整體
	public UISubLabel label_arena_total_kill;		// 史上最高殺敵數(競技場)
	public UISubLabel label_arena_total_gold;		// 史上最佳收穫(競技場)
	
	public UISubLabel label_next_rank_exp;			// 競技場EXP
	public UISprite sprite_expRate;					// fill amount
	
	public UISubLabel label_title;					// 稱號 = 等階
	public UISubLabel label_role;					// 職位
	
    public UISubLabel label_this_round_title;
    public UISubLabel label_this_round;
	public UISubLabel label_this_kill_title;		// 本次戰鬥
	public UISubLabel label_this_kill;				// 本次戰鬥
    public UISubLabel label_this_gold_title;
    public UISubLabel label_this_gold;
	
	public GameObject combatResultDialog;
	public GameObject closeBtn;
	public GameObject leaderboardBtn;
    
    public GameObject ladderNewRecordLabel;		// on 表示 此回戰鬥 的最佳記錄
    public GameObject dmNewRecordLabel;			// on 表示 此回戰鬥 的最佳記錄
    
	// rank up
	public ParticleSystem rankUpEmblemEffect;
	public UISprite rankEmblemSprite;
	public UISprite rankEmblemSpriteShadow;
	public TweenColor titleEffect;
	public TweenColor roleEffect;
	
	// Prize with next prize
	public UISubLabel label_ladderPrize;
	public UISubLabel label_ladderPrizeNext;
	public UISubLabel label_deathMatchPrize;
	public UISubLabel label_deathMatchPrizeNext;
	
	/// <summary>
	/// Seconds added to delay after each record animation so they play one after another; delay
	/// starts at 0, is never reset, and is shared by addArenaDBValue and checkNewEmblem.
	/// </summary>
	private float delayInterval = 0.5f;
	private float delay;			// record value change will be delay for delayInterval
	/// <summary>
	/// Both durations are 2, so each EXP bar fill takes 2 seconds whatever arenaRound is.
	/// </summary>
	private float VALUE_CHANGE_MAX_DURATION = 2;
	private float VALUE_CHANGE_MIN_DURATION = 2;
	private float value_change_duration;
	/// <summary>
	/// Elapsed seconds of the current EXP bar fill; it is reset to 0 on each rank-up.
	/// </summary>
	private float currentDur_ValueChange;
	/// <summary>
	/// EXP added so far in this fill, lerped from 0 toward arenaRound.
	/// </summary>
	private float currentValue;
	
	// EXP bar animation
	private bool updateEXPStart = false;
	/// <summary>
	/// Frame counter that limits the bar sound to one in every 6 animated frames, starting with the
	/// first.
	/// </summary>
	private int playExpBarSound;
	
	void Start () {
		
		// Debug mode
        if(GlobatData.gv().TEST_FLAG_ARENA_RANK_TEST){
			// testing
			Localization.language = "English";
			Localization.language = "繁中";
			GlobatData.gameDataInit(false);
			GlobatData.gv().isArenaFight = true;
			GlobatData.gv().isLadderFight = true;
			GlobatData.gv().arenaRank = 2;
			GlobatData.gv().arenaRound = 300010;
			GlobatData.gv().arenaGoldLoot = 100;
		}
		
		// arena round start from 1, but addRecord() will start from 0
		GlobatData.gv().arenaRank--;
		
		label_role.setTextContent( GlobatData.getPlayerTitle());
		
		// update all label before combat
		updateArenaDBValue();
		
		// Clears the fight flag first, so a later Start shows only stored records. The hidden
		// leaderboard button returns only where enableTapAfter is called, at the end of
		// checkNewEmblem or of the EXP animation; close is not shown again in this class.
		if(GlobatData.gv().isArenaFight){
			audio_manager.playBGM(audio_manager.BGMList.BGM_COMBAT_RESULT);
			
			GlobatData.gv().isArenaFight = false;
			displayCombatResult();
			closeBtn.SetActive(false);
			leaderboardBtn.SetActive(false);
			
			// 所有動畫播完 落實 資料庫才能開放 tapLayer
			tapLayer.tapScreen = exitResultScreen;
			
		}
	}
	
	void Update () {
		if(!updateEXPStart)
			return;
		
		value_change_duration = GlobatData.gv().arenaRound > 10 ? VALUE_CHANGE_MAX_DURATION : VALUE_CHANGE_MIN_DURATION;

		// Animates while currentValue lags arenaRound. Mathf.Lerp clamps t at 1, so currentValue
		// reaches arenaRound exactly and the else branch then ends the flow.
		if(  GlobatData.gv().arenaRound != currentValue ){
			
			float nextRankEXP = ArenaRank.getNextRankEXP(); 
			currentDur_ValueChange += Time.deltaTime;
			currentValue = Mathf.Lerp(0, GlobatData.gv().arenaRound, currentDur_ValueChange/ value_change_duration);
			
			// The bar shows the EXP already stored plus what this fill has added.
			float displayValue = currentValue+ GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK_EXP);
			string displayValueString = displayValue.ToString("F0");
			
			if( nextRankEXP != 0 ){
				label_next_rank_exp.setTextContent( displayValueString +"/" +nextRankEXP.ToString("F0") );
				sprite_expRate.fillAmount = displayValue/ nextRankEXP;
				
				if(playExpBarSound %6 ==0){
					audio_manager.playUISoundClip(audio_manager.SoundList.exp_bar);
					playExpBarSound =0;
				}
			}else{
				// rank max
				label_next_rank_exp.setTextContent(Localization.Get("ArenaPlayerRankMax"));
				sprite_expRate.fillAmount = 1;
				currentValue = GlobatData.gv().arenaRound;
			}
			playExpBarSound ++;
			// Rank-up example: with stored EXP 30, next rank at 100 and arenaRound 150, once
			// currentValue passes 70, arenaRound drops by 100-30 to 80, rank rises by 1, stored
			// EXP becomes 0, and after a 2 second pause the bar refills from 0 toward 80.
			// Overshoot within one frame is not charged, since the cost is nextRankEXP minus
			// stored EXP.
			if( displayValue >= nextRankEXP  && nextRankEXP != 0){
				rankUpEmblemEffect.Play();
				titleEffect.ResetToBeginning();
				roleEffect.ResetToBeginning();
				titleEffect.PlayForward();
				roleEffect.PlayForward();
				audio_manager.playUISoundClip(audio_manager.SoundList.effect_arena_rank_up);
				
				GlobatData.gv().arenaRound -= (int)(nextRankEXP - GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK_EXP));
				GlobatData.addArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK,1);
				GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK_EXP,0);
				
				int rankInt = GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK);
				// rankInt indexes RankEmblemArray directly, so the array needs an entry for every
				// rank including the highest.
				rankEmblemSprite.spriteName = ArenaRank.RankEmblemArray[rankInt];
				rankEmblemSpriteShadow.spriteName = ArenaRank.RankEmblemArray[rankInt];
				Debug.Log("Rank symbol: "+ArenaRank.RankEmblemArray[rankInt]);
				
				label_title.setTextContent( ArenaRank.getArenaPlayerTitle(rankInt) );
				
				// Set Reward string
				setPrizeLabel(rankInt);
				
				// 需要連升數級
				currentDur_ValueChange =0;
				// Resetting both values and pausing updates lets the next fill restart from 0 with
				// the reduced arenaRound; if that is now 0, the next frame ends the flow at once.
				currentValue =0;
				updateEXPStart = false;
				
				// Stop for 2 sec then continure
				Invoke("enableEXPBar", 2);
			}
		}else {
			Debug.Log("currentValue = "+currentValue);
			// Adds the final fill to stored EXP; after rank-ups this is only the remainder, since
			// the spent part was already subtracted from arenaRound.
			GlobatData.addArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK_EXP,(int)currentValue);
			updateEXPStart = false;
			// Opens tapping through the tap layer and shows the leaderboard button once the bar is
			// done.
			tapLayer.enableTapAfter(1);
			leaderboardBtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// Fills the current and next-rank prize labels for ladder and death match by replacing {gold}
	/// in localized templates. At the last rank the next prize repeats the current one; with 5
	/// ladder prizes, rank 4 shows entry 4 twice. Both bound checks use LadderPrizeArray's length,
	/// so DeathMatchPrizeArray must be at least as long.
	/// </summary>
	private void setPrizeLabel(int rank){
		// current rank
		int prize = ArenaRank.LadderPrizeArray[rank];
		int prize_next;
		
		// next rank
		if(rank< ArenaRank.LadderPrizeArray.Length -1)
			prize_next = ArenaRank.LadderPrizeArray[rank+1];
		else
			prize_next = ArenaRank.LadderPrizeArray[rank];
		
		
		string labelString = Localization.Get("Arena_LadderPrize"); 
		labelString = labelString.Replace("{gold}", prize.ToString() );
		
		label_ladderPrize.setTextContent ( labelString );
				
		labelString = Localization.Get("Arena_NextRankPrize"); 
		labelString = labelString.Replace("{gold}", prize_next.ToString() );
		
		label_ladderPrizeNext.setTextContent ( labelString );
		
		// ====================================================
		// current rank
		prize = ArenaRank.DeathMatchPrizeArray[rank];
		
		// next rank
		if(rank< ArenaRank.LadderPrizeArray.Length -1)
			prize_next = ArenaRank.DeathMatchPrizeArray[rank+1];
		else
			prize_next = ArenaRank.DeathMatchPrizeArray[rank];
		
		
		labelString = Localization.Get("Arena_DeathMatchPrize"); 
		labelString = labelString.Replace("{gold}", prize.ToString() );
		
		label_deathMatchPrize.setTextContent ( labelString );
				
		labelString = Localization.Get("Arena_NextRankPrize"); 
		labelString = labelString.Replace("{gold}", prize_next.ToString() );
		
		label_deathMatchPrizeNext.setTextContent ( labelString );
		
	}
	
	
	/// <summary>
	/// Shows stored records without animation. The EXP fraction uses float division, so 30 of 100
	/// fills 0.3, and a next-rank EXP of 0 marks the highest rank.
	/// </summary>
	private void updateArenaDBValue(){	
		// ==========  ladder record ==========
		label_ladder_high_score.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_SCORE).ToString() );
		label_ladder_totalKill.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_KILL).ToString() );
		label_ladder_totalReward.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_GOLD).ToString() );
				
		// ==========  death match record ==========
		label_dm_high_score.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_SCORE).ToString() );
		label_dm_totalKill.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_KILL).ToString() );
		label_dm_totalReward.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_GOLD).ToString() );
		
		// ==========  總共殺敵
		label_arena_total_kill.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_TOTAL_KILL).ToString() );
		label_arena_total_gold.setTextContent( GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_TOTAL_GOLD).ToString() );
		
		// ==========  ARENA 稱號相關 ==========
		int arenaRankExp	= GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK_EXP);
		int nextRankEXP 	= ArenaRank.getNextRankEXP(); 
		if( nextRankEXP != 0 ){
			label_next_rank_exp.setTextContent( arenaRankExp.ToString() +"/" +nextRankEXP.ToString() );
			sprite_expRate.fillAmount = (float)arenaRankExp/ nextRankEXP;
		}else{
			// rank max
			label_next_rank_exp.setTextContent(Localization.Get("ArenaPlayerRankMax"));
			sprite_expRate.fillAmount = 1;
		}
		
		int rankInt = GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK);
		rankEmblemSprite.spriteName = ArenaRank.RankEmblemArray[rankInt];
		rankEmblemSpriteShadow.spriteName = ArenaRank.RankEmblemArray[rankInt];
		label_title.setTextContent( ArenaRank.getArenaPlayerTitle(rankInt) );
		
		// Set Reward string
		setPrizeLabel(rankInt);
	}
	
	/// <summary>
	/// Staggers the result counters and their title scale tweens. Ladder fights show arenaRank,
	/// arenaRound and arenaGoldLoot at 2, 2.5 and 3 seconds; other fights show arenaRound and
	/// arenaGoldLoot at 2 and 2.5. The local delay hides the field of the same name, so these
	/// offsets do not shift the later record animations.
	/// </summary>
	private void displayCombatResult(){
		// ladder
		float delay = 2;
		
		// Non-ladder fights hide the round row and shift the two remaining rows up, the kill row
		// by 40 and the gold row by 20.
		if(!GlobatData.gv().isLadderFight){
			label_this_round_title.gameObject.SetActive(false);
			label_this_round.gameObject.SetActive(false);
			
			label_this_kill.transform.localPosition = new Vector3(
				label_this_kill.transform.localPosition.x,
				label_this_kill.transform.localPosition.y+40,
				label_this_kill.transform.localPosition.z);
			
			label_this_kill_title.transform.localPosition = new Vector3(
				label_this_kill_title.transform.localPosition.x,
				label_this_kill_title.transform.localPosition.y+40,
				label_this_kill_title.transform.localPosition.z);
			
			label_this_gold.transform.localPosition = new Vector3(			// because gold is the third one
				label_this_gold.transform.localPosition.x,
				label_this_gold.transform.localPosition.y+20,
				label_this_gold.transform.localPosition.z);
			
			label_this_gold_title.transform.localPosition = new Vector3(
				label_this_gold_title.transform.localPosition.x,
				label_this_gold_title.transform.localPosition.y+20,
				label_this_gold_title.transform.localPosition.z);
			
			label_this_kill.GetComponent<arenaRecordLabel>().setValueWithEffect( GlobatData.gv().arenaRound, delay); 
			label_this_kill_title.GetComponent<TweenScale>().delay = delay;
			
			delay += delayInterval;
			label_this_gold.GetComponent<arenaRecordLabel>().setValueWithEffect( GlobatData.gv().arenaGoldLoot, delay); 
			label_this_gold_title.GetComponent<TweenScale>().delay = delay;
		}else{
			// ladder
			label_this_round.GetComponent<arenaRecordLabel>().setValueWithEffect( GlobatData.gv().arenaRank, delay); 
			label_this_round_title.GetComponent<TweenScale>().delay = delay;
			delay += delayInterval;
			
			label_this_kill.GetComponent<arenaRecordLabel>().setValueWithEffect( GlobatData.gv().arenaRound, delay); 
			label_this_kill_title.GetComponent<TweenScale>().delay = delay;
			delay += delayInterval;
			
			label_this_gold.GetComponent<arenaRecordLabel>().setValueWithEffect( GlobatData.gv().arenaGoldLoot, delay); 
			label_this_gold_title.GetComponent<TweenScale>().delay = delay;
			
		}
		
		combatResultDialog.SetActive(true);
		// The score sound is scheduled by method name, so renaming playScoreAppearSound breaks it
		// without a compile error.
		Invoke("playScoreAppearSound", 1);
	}
		
	private void playScoreAppearSound(){
		audio_manager.playUISoundClip(audio_manager.SoundList.effect_arena_score_appear);
	}
	
	// 對應各記錄 animation
	private void enableLadderNewRecordLabel(){
		ladderNewRecordLabel.SetActive(true);
	}
	private void enableDmNewRecordLabel(){
		dmNewRecordLabel.SetActive(true);
	}
	// add values to each label and database
	public void addArenaDBValue(){
		audio_manager.playUISoundClip(audio_manager.SoundList.effect_arena_db_update);
		
		// Ladder fights compare arenaRank with the stored best and add arenaRound and
		// arenaGoldLoot onto the kill and gold records. Death match compares arenaRound with its
		// best and adds the same two values. Each update that runs advances delay by 0.5: a ladder
		// fight with a new best, kills and gold animates at 0, 0.5 and 1, then checkNewEmblem's
		// totals at 1.5 and 2, and the EXP bar starts at 3.5.
		if(GlobatData.gv().isLadderFight){
			// isLadderFight is cleared on entry, so any further call takes the death match branch.
			GlobatData.gv().isLadderFight = false;
		
			if(GlobatData.gv().arenaRank > GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_SCORE)){
				label_ladder_high_score.GetComponent<arenaRecordLabel>().setValueWithEffect( GlobatData.gv().arenaRank, delay);
				GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_SCORE,GlobatData.gv().arenaRank);
				delay += delayInterval;
				
				// The new-record badge appears once this record's animation delay has passed.
				Invoke("enableLadderNewRecordLabel", delay);
			}
			if(GlobatData.gv().arenaRound > 0){
				// The kill and gold records are running sums, not per-fight maxima: each adds this
				// fight's value to the stored one.
				int addValue = GlobatData.gv().arenaRound + GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_KILL);
				label_ladder_totalKill.GetComponent<arenaRecordLabel>().setValueWithEffect( addValue, delay);
				GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_KILL, addValue);
				delay += delayInterval;
			}
			if(GlobatData.gv().arenaGoldLoot > 0){
				Debug.Log(GlobatData.gv().arenaGoldLoot+" "+GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_GOLD));
				int addValue = GlobatData.gv().arenaGoldLoot + GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_GOLD);
				label_ladder_totalReward.GetComponent<arenaRecordLabel>().setValueWithEffect( addValue, delay);
				GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_GOLD, addValue);
				delay += delayInterval;
			}
			
		}else{
			// dm
			if(GlobatData.gv().arenaRound > GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_SCORE) ){
				label_dm_high_score.GetComponent<arenaRecordLabel>().setValueWithEffect( GlobatData.gv().arenaRound, delay);
				GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_SCORE,GlobatData.gv().arenaRound);
				delay += delayInterval;
				
				Invoke("enableDmNewRecordLabel", delay);
			}
			if(GlobatData.gv().arenaRound >0){
				int addValue = GlobatData.gv().arenaRound + GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_KILL);;
				label_dm_totalKill.GetComponent<arenaRecordLabel>().setValueWithEffect( addValue, delay);
				GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_KILL,addValue);
				delay += delayInterval;
			}
			if(GlobatData.gv().arenaGoldLoot >0){
				int addValue = GlobatData.gv().arenaGoldLoot + GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_GOLD);
				label_dm_totalReward.GetComponent<arenaRecordLabel>().setValueWithEffect( addValue, delay);
				GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_GOLD, addValue);
				delay += delayInterval;
			}
		}
		
		checkNewEmblem();
	}
	
	/// <summary>
	/// Adds this fight's gold and arenaRound to arena-wide totals. With arenaRound above 0 it
	/// schedules the EXP bar 1 second after the last animation; otherwise it ends the flow directly
	/// by enabling tapping and the leaderboard, and stored EXP is left unchanged.
	/// </summary>
	private void checkNewEmblem(){
		
		if(GlobatData.gv().arenaGoldLoot >0){
			int addValue = GlobatData.gv().arenaGoldLoot + GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_TOTAL_GOLD);
			label_arena_total_gold.GetComponent<arenaRecordLabel>().setValueWithEffect( addValue, delay);
			GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_TOTAL_GOLD, addValue);
			delay += delayInterval;
		}
		if(GlobatData.gv().arenaRound >0){
			int addValue = GlobatData.gv().arenaRound + GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_TOTAL_KILL);
			label_arena_total_kill.GetComponent<arenaRecordLabel>().setValueWithEffect( addValue, delay);
			GlobatData.setArenaRecord(GlobatData.arenaData.eARENA_TOTAL_KILL, addValue);
			delay += delayInterval;
			Invoke("enableEXPBar", 1+delay);
		}else {
			tapLayer.enableTapAfter(1);
			leaderboardBtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// Turns on the Update animation; it is reached only through Invoke, from checkNewEmblem and
	/// after each rank-up pause.
	/// </summary>
	private void enableEXPBar(){
		updateEXPStart = true;
	}
	
	/// <summary>
	/// Tap-layer callback set in Start; it loads the arena sub-scene through GlobatData's level
	/// transition.
	/// </summary>
	private void exitResultScreen(){
		string LevelToLoad = GlobatData.getSceneName(GlobatData.sceneList.scene_SubScene_Arena);
		GlobatData.setLevelTranslation(0,.5f,.5f,LevelToLoad);
	}
}
