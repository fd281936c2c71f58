/*
 * Debug panel component that lets a tester flip the test flags held on the object returned by
 * GlobatData.gv(), and write ready-made save states through GlobatData's static setters. Start
 * reads each flag once and sets the matching UILabel to full opacity when the flag is true or half
 * opacity when false. Each toggle method afterwards inverts one flag and applies the same alpha
 * rule, so that label keeps matching. The preset methods (resources, runes, stage unlocks, player
 * levels, endless tower floors and demo setups) write values, and several chain into
 * enableAllStage and giveTestRune, so the order of calls inside a preset decides which write to a
 * shared setting is the last.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

/// <summary>
/// Holds one UILabel per toggleable test flag. The labels are public reference fields, so each must
/// be assigned before Start runs; an unassigned one makes its alpha assignment throw a
/// NullReferenceException, and the remaining labels in Start are then never set.
/// </summary>
public class sceneCtl_Debug : MonoBehaviour {
	/// <summary>
	/// Each label's alpha mirrors one flag on GlobatData.gv(): 1.0 when the flag is true, 0.5 when
	/// it is false. Only Start and the matching set method write these alphas, so a flag changed
	/// any other way leaves its label showing the old state.
	/// </summary>
	public UILabel label_TEST_FLAG_CRITICAL_TEST;
	public UILabel label_TEST_FLAG_BLOCK_TEST;
	public UILabel label_TEST_FLAG_RUSH_DUNGEON;
	public UILabel label_TEST_FLAG_SHOW_ALL_WORLD_STORY;
	public UILabel label_TEST_FLAG_SHOW_ALL_MONSTER_COLLECT;
	public UILabel label_TEST_FLAG_TEST_DUNGEON_CONTENT;
	public Camera cam;
	public int parameter01;
	public int parameter02;
	private InterstitialAd gAD;
	private bool doOnce;
	
	
	/// <summary>
	/// The evaluation-version check runs before the label sync. SetActive(false) switches the
	/// panel's GameObject off but does not leave the method, so the six alpha assignments below
	/// still run even for an evaluation build.
	/// </summary>
	void Start () {
		
		if(GlobatData.gv().TEST_FLAG_EVALUATION_VERSION == true)		//不測試版本的話，拿掉
		{
			// Deactivating the GameObject turns off this component with it; the flags themselves
			// are not reset, so whatever values gv() already holds stay in effect.
			this.transform.gameObject.SetActive(false);
		}
		// The ternary picks 1.0f for a true flag and 0.5f for a false one. Example: if
		// TEST_FLAG_BLOCK_TEST is false when the scene starts, its label is drawn at half opacity
		// until setTEST_FLAG_BLOCK_TEST is called and turns the flag true.
		label_TEST_FLAG_CRITICAL_TEST.alpha = 	(GlobatData.gv().TEST_FLAG_CRITICAL_TEST ? 1.0f:	0.5f);
		label_TEST_FLAG_BLOCK_TEST.alpha = 		(GlobatData.gv().TEST_FLAG_BLOCK_TEST ? 1.0f:		0.5f);
		label_TEST_FLAG_RUSH_DUNGEON.alpha = 	(GlobatData.gv().TEST_FLAG_RUSH_DUNGEON ? 1.0f:		0.5f);
		label_TEST_FLAG_SHOW_ALL_WORLD_STORY.alpha = 				(GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY ? 1.0f:	0.5f);
		label_TEST_FLAG_SHOW_ALL_MONSTER_COLLECT.alpha = 			(GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT ? 1.0f:	0.5f);
		label_TEST_FLAG_TEST_DUNGEON_CONTENT.alpha = 	(GlobatData.gv().TEST_FLAG_TEST_DUNGEON_CONTENT ? 1.0f:	0.5f);
	}
	/// <summary>
	/// Inverts the flag and then recomputes the label alpha. The flag must be written first,
	/// because the alpha expression reads the stored value; swapping the two lines would show the
	/// previous state. Calling it twice returns both flag and label to where they started.
	/// </summary>
	public void setTEST_FLAG_CRITICAL_TEST()
	{
		GlobatData.gv().TEST_FLAG_CRITICAL_TEST = (!GlobatData.gv().TEST_FLAG_CRITICAL_TEST);
		label_TEST_FLAG_CRITICAL_TEST.alpha = 	(GlobatData.gv().TEST_FLAG_CRITICAL_TEST ? 1.0f:	0.5f);
	}
	/// <summary>
	/// Same invert-then-refresh pattern for TEST_FLAG_BLOCK_TEST; no other state is touched.
	/// </summary>
	public void setTEST_FLAG_BLOCK_TEST()
	{
		GlobatData.gv().TEST_FLAG_BLOCK_TEST = (!GlobatData.gv().TEST_FLAG_BLOCK_TEST);
		label_TEST_FLAG_BLOCK_TEST.alpha = 	(GlobatData.gv().TEST_FLAG_BLOCK_TEST ? 1.0f:	0.5f);
	}
	/// <summary>
	/// Toggles rush mode and zeroes both rush interval counters on every call, whether the flag is
	/// being turned on or off. Because of the reset, a new rush run starts from intervals of 0
	/// instead of whatever values the last run left behind.
	/// </summary>
	public void setTEST_FLAG_RUSH_DUNGEON()
	{
		GlobatData.gv().TEST_FLAG_RUSH_DUNGEON= (!GlobatData.gv().TEST_FLAG_RUSH_DUNGEON);
		GlobatData.gv().TEST_VAR_RUSH_DUNGEON_COMBAT_INTERVAL = 0;
		GlobatData.gv().TEST_VAR_RUSH_DUNGEON_EVENT_INTERVAL = 0;
		// The alpha is recomputed after the counters are reset; the counters do not affect the
		// label.
		label_TEST_FLAG_RUSH_DUNGEON.alpha = 	(GlobatData.gv().TEST_FLAG_RUSH_DUNGEON ? 1.0f:	0.5f);
	}
	/// <summary>
	/// Same invert-then-refresh pattern for TEST_FLAG_TEST_DUNGEON_CONTENT; only that flag and its
	/// label change.
	/// </summary>
	public void setTEST_FLAG_TEST_DUNGEON_CONTENT()
	{
		GlobatData.gv().TEST_FLAG_TEST_DUNGEON_CONTENT= (!GlobatData.gv().TEST_FLAG_TEST_DUNGEON_CONTENT);
		
		label_TEST_FLAG_TEST_DUNGEON_CONTENT.alpha = 	(GlobatData.gv().TEST_FLAG_TEST_DUNGEON_CONTENT ? 1.0f:	0.5f);
	}
	
	/// <summary>
	/// Same pattern for TEST_FLAG_SHOW_ALL_WORLD_STORY. setTGPDemoData and Demo01 set this field to
	/// true directly, which does not update the label; after either runs, the label shows the old
	/// state until Start runs again or this method is called.
	/// </summary>
	public void setTEST_FLAG_SHOW_ALL_WORLD_STORY()
	{
		GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY = (!GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY);
		label_TEST_FLAG_SHOW_ALL_WORLD_STORY.alpha = 	(GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY ? 1.0f:	0.5f);
	}
	/// <summary>
	/// Inverts two flags, but the label reflects only TEST_FLAG_SHOW_ALL_MONSTER_COLLECT. Each flag
	/// is inverted rather than copied from the other, so their relation is kept: if both start
	/// false, one call makes both true; if only the collect flag was set to true elsewhere (as
	/// setTGPDemoData and Demo01 do), one call leaves collect false and the chance flag true.
	/// </summary>
	public void setTEST_FLAG_SHOW_ALL_MONSTER_COLLECT()
	{
		GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT = (!GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT);
		GlobatData.gv().TEST_FLAG_IGNORE_CHANCE = (!GlobatData.gv().TEST_FLAG_IGNORE_CHANCE);

		label_TEST_FLAG_SHOW_ALL_MONSTER_COLLECT.alpha = 	(GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT ? 1.0f:	0.5f);
	}
	
	/// <summary>
	/// Coroutine that requests present codes one after another through PresentCode.createCode.
	/// Before each request it polls the static PresentCode.gIsGeneratingPresentCode once per second
	/// and goes on only when it reads false, so a new request is not issued while the previous one
	/// is still flagged as generating. Being an IEnumerator, it has to be run with StartCoroutine
	/// to span frames.
	/// </summary>
	IEnumerator DoGeneratePresentCode ()
    {
		// The same code type, CT_ONCE, is passed to every code created in both loops.
		PresentCode.codeTypeEnum codeType = PresentCode.codeTypeEnum.CT_ONCE;

		// The NUM constants give how many codes of each kind are requested, and the VALUE
		// constants give the amount passed with each code. With GEM_NUM 2 and GEM_VALUE 1, two gem
		// codes worth 1 each are requested; with SHARD_NUM 0 the shard loop body runs zero times
		// and no shard code is made.
		const int GEM_NUM		= 2;
		const int SHARD_NUM		= 0;
		
		
		const int GEM_VALUE		= 1;
		const int SHARD_VALUE	= 5;
		
		
		// Shard codes are requested before gem codes, so raising SHARD_NUM makes every gem request
		// wait until all shard requests have been issued.
		for(int n=0; n<SHARD_NUM; n++)
		{
			// The wait sits inside the loop, so it is rechecked before every single request. If
			// the flag never turns false, the coroutine keeps waiting and no later code is
			// created.
			while(PresentCode.gIsGeneratingPresentCode == true)
			{
				yield return new WaitForSeconds (1);
			}
			// createCode receives the resource type, the code type and the per-code value; nothing
			// is read back from it here, and progress relies only on the generating flag.
			PresentCode.createCode(PresentCode.resourceTypeEnum.RES_SHARD,	codeType,		SHARD_VALUE);
	
	    }
		// Gem loop with the same wait-then-create order as the shard loop above.
		for(int n=0; n<GEM_NUM; n++)
		{
			while(PresentCode.gIsGeneratingPresentCode == true)
			{
				yield return new WaitForSeconds (1);
			}
			PresentCode.createCode(PresentCode.resourceTypeEnum.RES_GEM,	codeType,		GEM_VALUE);
	
	    }
		
		
		
	}
	
	/// <summary>
	/// Sets the final-cave state to a fixed point: the guide bit for the final cave is set, the bit
	/// for Ajorah's defeat is cleared, and final cave progress becomes 4. Demo02 clears the cave
	/// bit and sets progress back to 0, so the two switch this state back and forth.
	/// </summary>
	public void log_test()
	{
		GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FINAL_CAVE);
		GlobatData.ClrGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH);
		GlobatData.setFinalCaveProgress(4);
		
		Camera up;
		
		Camera[] uv;
		
		int uaa,uab;
	}
	
	/// <summary>
	/// Unlocks the stage map in a fixed order: god set to 0, rune and god-gift guide bits set,
	/// stage progress for D1 to D9 cleared, overall dungeon progress set to 10, each of D1 to D10
	/// given stage progress 30, then five hidden stage slots filled for each of D3 to D10. The
	/// clears run before the sets, so for D1 to D9 the last write to each dungeon's key is the
	/// value 30.
	/// </summary>
	public void enableAllStage()
	{
		// God 0 written here is the final value only for callers that do not set the god
		// afterwards. setTGPDemoData and Demo01 call setPlayerGod(1) after this method, so they
		// end at 1; doDemo does not, so it ends at 0.
		GlobatData.setPlayerGod(0);
		
		// These guide bits are marked as set so the rune enhance and rune equip guides and the
		// first god gift guide are recorded as already done.
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE);
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP);
		GlobatData.SetGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_GOD_GIFT);
		
		// Dungeons are addressed by the keyName of the record DungeonList.getDungeon returns, not
		// by the enum value itself, so each write lands on whatever key that record carries.
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D1).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D2).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName);
		
		
		// Overall dungeon progress is a separate setting from the per-dungeon stage progress below
		// and is written once, between the clears and the per-dungeon sets.
		GlobatData.setDungeonProgress(10);
		
		
		// Every dungeon from D1 to D10 gets the same stage progress value of 30 under its keyName.
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D1).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D2).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName, 30);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName, 30);
		
		
		// Each call fills one hidden slot: the first argument picks the owning dungeon by keyName,
		// the second picks the slot H1 to H5, and the third is the dungeonType of a stage record
		// cast to int. Example: D4's H2 slot stores the int value of STAGE_ID_D4H2's dungeonType.
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H5).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D4H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D4H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D4H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D4H4).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D4H5).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D5H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D5H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D5H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D5H4).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D5H5).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D6H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D6H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D6H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D6H4).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D6H5).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D7H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D7H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D7H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D7H4).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D7H5).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D8H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D8H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D8H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D8H4).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D8H5).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D9H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D9H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D9H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D9H4).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D9).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D9H5).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D10H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D10H2).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D10H3).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D10H4).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D10).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D10H5).dungeonType);
		
	}
	/// <summary>
	/// Gives a large test bankroll: one unlimited skill, an endless-tower save symbol of 1, fixed
	/// amounts of gem, shard and gold, 2000 of each of the six crystal colours, the full test rune
	/// set through giveTestRune, and a count of 6 for each listed god gift. All values are literal
	/// numbers passed to set methods, not computed from the current save.
	/// </summary>
	public void giveTestResource()
	{
		
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Conflict);
		GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_SAVE_SYMBOL, 1);
		
		GlobatData.setGem(3000);
		GlobatData.setShard(1000);
		GlobatData.setGold(9000000);
		// Six crystal colours are written, each with 2000; a colour not listed here keeps its
		// previous value.
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, 2000);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_GREEN, 2000);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_BLUE, 2000);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, 2000);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_WHITE, 2000);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, 2000);
		
		// giveTestRune runs between the currencies and the god gifts. doDemo calls giveTestRune
		// again after this method returns, so on that path the same rune grants and levels are
		// written twice.
		giveTestRune();
		
		// Seventeen god gifts across the eye, stone and other groups each get a count of 6. A gift
		// added to GodGiftList is only covered if it gets its own line here.
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_EYE_OUTSIDER,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_EYE_HUMAN,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_EYE_YINYANG,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_EYE_EVIL,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_EYE_PUPIL,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_EYE_BEAST,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_STONE_SKY,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_STONE_LIGHT,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_STONE_BLESS,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_STONE_STAR,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_STONE_WIND,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_STONE_DARK,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_OTHER_BONE,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_OTHER_TOOTH,6);
		GlobatData.setGodGiftCount(GodGift.GodGiftList.GOD_GIFT_OTHER_FANGS,6);
		
	}
		
		
	/// <summary>
	/// Writes "testTap" to the Unity console; being private, it can only be reached from inside
	/// this class.
	/// </summary>
	private void testTap()
	{
		Debug.Log("testTap");
	}
	/// <summary>
	/// Sets only the player level; unlike the higher level presets, no new-monster event entry is
	/// written.
	/// </summary>
	public void setLV5()
	{
		GlobatData.setPlayerLV(5);
	}
	/// <summary>
	/// From level 10 up, each preset also writes 2 into the new-monster event entry for every
	/// threshold up to its own level, so lower thresholds are covered as well. Example: setLV20
	/// writes the EV_LV10, EV_LV15 and EV_LV20 entries, each with the value 2.
	/// </summary>
	public void setLV10()
	{
		GlobatData.setPlayerLV(10);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER,2);
	}
	/// <summary>
	/// Level 15 with the two event entries for thresholds 10 and 15.
	/// </summary>
	public void setLV15()
	{
		GlobatData.setPlayerLV(15);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER,2);
	}
	/// <summary>
	/// Level 20 with the event entries for thresholds 10, 15 and 20.
	/// </summary>
	public void setLV20()
	{
		GlobatData.setPlayerLV(20);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER,2);
	}
	/// <summary>
	/// Level 25 with the event entries for thresholds 10 through 25, four in all.
	/// </summary>
	public void setLV25()
	{
		GlobatData.setPlayerLV(25);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER,2);
	}
	public void setLV30()
	{
		GlobatData.setPlayerLV(35);
		
		// All five new-monster event entries from threshold 10 to 30 are written with 2.
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV10_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV15_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV20_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV25_NEW_MONSTER,2);
		GlobatData.setEventDB(GlobatData.eventDBValue.EV_LV30_NEW_MONSTER,2);
	}
	/// <summary>
	/// Full test profile in one call: level 15 with its two event entries, the stage unlock, the
	/// resource bundle, then the rune set. Since giveTestResource already calls giveTestRune, the
	/// final call repeats the same grants and level-1 settings. enableAllStage sets god 0 and
	/// nothing later in this method changes it.
	/// </summary>
	public void doDemo()
	{
		setLV15();
		enableAllStage();
		giveTestResource();
		giveTestRune();
	}
	
	/// <summary>
	/// Helper for the long list below: the rune is passed to giveRune and then its level is fixed
	/// at 1. Runes that need another level are handled inline at the end of giveTestRune instead of
	/// through this helper.
	/// </summary>
	private void giveTestRuneSub(Rune.RuneGameList rID)
	{
		GlobatData.giveRune(rID);
		GlobatData.setRuneLv(rID, 1);
	}
	
	/// <summary>
	/// Grants the test rune collection in blocks separated by blank lines, each entry going through
	/// giveTestRuneSub so it ends at level 1. The compose runes at the end are granted with their
	/// own levels, and two unlimited skills are added last.
	/// </summary>
	private void giveTestRune()
	{
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_TEST_TOOL);						
		
		giveTestRuneSub(Rune.RuneGameList.RUNES_BUFFER_ARCANE_MASTER);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FIRE_SPEAR);			

		
		
		giveTestRuneSub(Rune.RuneGameList.RUNES_BUFFER_ARCANE_MASTER);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FROST_BOLT);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DUR_CORRUPTION);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_AIM_ATTACK);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POWER_ATTACK);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DUR_SPIKE_TRAP);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DCN_WEAK);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_SK_BLESS);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SLOW);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SLASH);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DEFENSE_BREAK);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MAGICFIELD);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_INTERRUPT);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_GHOST_TOUCH);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BLESS_BLADE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_SHORT_SWORD);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_HEAL_HEL_HERB);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_EXCITEMENT);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_LEATHER_ARMOR);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_LESSER);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_FLUSTER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_POISON);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_BUF_RETRIBUTION);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_FLAMING_ARROW);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_RESTORE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_DISEASE);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_SPELLFIELD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_GUARDING);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_DEFEND);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_SHIELD_FIELD);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_PLAYER_DEBUFFER_DIR_FLARE);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_SHIELD_BREAK);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DUR_BLADE_TRAP);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_MACE);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DELAYED_PAIN);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_PLAYER_BUFFER_DIR_GOBLIN_BOMB);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_GAZE);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_RUNEFIELD);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_MEDIUM);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_LONG_SWORD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DIR_BLASPHEMY);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_ENERGY_FIELD);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_DISPEL);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_COUNTER_ATTACK);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DAP_HASTE);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_UNDEAD_SLASH);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_WOUNDS);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_SMASH_FIST);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MEDIUM);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DAP_REGENERATE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DUR_DRAIN_LIFE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_YIN_YANG);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_BUF_ENERGY_INVERT);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_POISON_DAGGER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_IMMOLATION);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_CHAIN_ARMOR);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_FOCUS);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ENERGY_SHIELD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_BROKEN_BODY);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DAP_MAGIC_ABSORPTION);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_BLITZ);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_VAMPIRE_SWORD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_REVENGE_BLADE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MEDIUM_POISON);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_CRITICAL_PROFICIENT);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_GOBLIN_ROCKET);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BOARD_SWORD);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_CLASH);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_HEAL_HEL_HEAL_POTION);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_BONE_SHIELD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_WATER_BLADE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_SPELL_PIERCING);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_DUEL_BLADE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_MURDEROUS_INSTINCT);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_FURIOUS);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BATTLE_AXE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_OTH_RECOIL);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_MYSTERY_MASTER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_BASTARD_SWORD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_LESSER_DISEASE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_AD_STRONG);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_SCALE_MAIL);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MYSTERYFIELD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_THUMP);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_HALLUCINATION);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_WHIRLWIND);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DAP_ATTACK_ABSORPTION);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_VOID_BLAST);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_RUNE_DOMINANCE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_POISON_BOLT);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_SPELL_SPIKE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_MARTIAL);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_OVERWHELM);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SWIFT);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_STRONG);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PLATE_ARMOR);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_BUF_CENTAUR_AMULET);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_DOUBLE_EDGED_SWORD);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DOG_STRIKE_BACK);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_SNIPER_EYE);		

		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_THORN_CURSE);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_POISON_BLOOD);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_ENERGY_IMPACT);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_BARKSKIN);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_BONE_DAGGER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_SPRAWL);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_AUTOTOMY);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_BLK_TREANT_FORCE);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_INTIMIDATE);	
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_MURDEROUS_INSTINCT);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_NAMELESS_RUNE);
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DCN_FANATICISM);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ENHANCE_BUFFER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_HEAL_HEL_FOUNTAIN_OF_LIFE);
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_STICKY_INGREDIENT);
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_TEAR_OF_NATURE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_SEED_OF_CORRUPTION);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_BLOODY_FLOWER);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DIR_CARNIVOROUS_SEED);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DUR_BAIT);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_DMG_WAIL_OF_BANSHEE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_IMMUNIZE_CURSE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_DUR_CHARM);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_TWIST_ENERGY);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_UNDEAD_POWER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_DIVINEFIELD);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_NEURASTHENIA);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_SOUL_ABSORB_PLAYER);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_PRECISION_SHOT);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_OTH_FLUCTUATION);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ENDLESS);					
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_SPELL_CHARGE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_CHARGE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_BLOCK_CHARGE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_BLOODY_DESTROY);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_BUFFER_ENCHANTMENT);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_DEBUFFER_DOMINATE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_OTH_SHADOW_CANDLE);				
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_PRECISE_STRIKE);			
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_POISONOUS_GLANDS_PLAYER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DAP_POISON_SHELL_PLAYER);		
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_SLIPPERY_ENTRAILS);		
		
		
		// Block that includes one ELEMENT_CORE rune for each of light, earth, water, fire, wind
		// and dark.
		giveTestRuneSub(Rune.RuneGameList.RUNES_BUFFER_OGRE_POWER);						
		giveTestRuneSub(Rune.RuneGameList.RUNES_BUFFER_LICH_FORM);						
		giveTestRuneSub(Rune.RuneGameList.RUNES_BUFFER_ARCANE_MASTER);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_SIGIL_BLAST);							
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_DMG_SWORD_DANCE);								
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_FEED);									
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_DEBUFFER_DBUF_NEURASTHENIA);								
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_CRYING);								
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_LIGHT);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_EARTH);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WATER);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_FIRE);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_WIND);						
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ELEMENT_CORE_DARK);							
		
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_HEAL_HEAL_TOTEM);									
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_FLICKER_PLAYER);							
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DRAGON_FEAR);											
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_BUD_GROWTH);										
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_POISON_BUD);											
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_HARD_SHELL);											
		
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_OTH_ENDLESS);									
		giveTestRuneSub(Rune.RuneGameList.RUNES_BUFFER_OGRE_POWER);									
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_BLK_POWER_STRENGTH);											
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_WRATH_OF_OGRE);											
		
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_ELAPSE);								
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_OTH_RUNE_DESTRUCTION);											
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_HAMMER);									
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_DEBUFFER_ABSORPTION);											
		
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_ARCANE_SPEAR);									
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_INSIGHT_BOOK);												
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DOG_STRIKE_BACK);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_DIR_SWIFT);												
		
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_NEGATIVE_SLASH);														
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_POSITIVE_SLASH);														
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_BLIND_FIGHT);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_PRAY);																						
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_FORGED_HAMMER);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_ENEMY_LURE);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_SHIELD_SMASH);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_SUPER);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_GLOWER);																	
		giveTestRuneSub(Rune.RuneGameList.RUNE_HEAL_HEL_DRAGON_BLOOD);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_UNSTABLE_GUNPOWDER);													
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_ECLOSION);																
		
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_HELL_CURSE);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_TIME_BOOK);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_RECOVERY_DIS_ENERGY_SHOCK);														
		giveTestRuneSub(Rune.RuneGameList.RUNE_ATTACK_EFT_IMPLOSION);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_VICIOUS_BOOK);															
		giveTestRuneSub(Rune.RuneGameList.RUNES_BUFFER_CRYSTAL_BODY);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_FIELD_ENHANCEMENT);														
		
		
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_SNIPER);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_BOLA);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_BLOODY_BLADE);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_BREEDING);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_ATTACK_EFT_HAUNT);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_BUFFER_DARK_CLOUD);																
		giveTestRuneSub(Rune.RuneGameList.RUNE_MON_BUFFER_SANCTITY);															
		giveTestRuneSub(Rune.RuneGameList.RUNE_DEBUFFER_ZOMBIE_SICKNESS);	
		
		
		// Compose runes bypass the helper because their levels differ: RUNE_CONVERT and LIFE_ORB
		// are set to 1, while GAMBLER_STRIKE, HUNDRED_FIST, TIME_JUMP, BOOMERANG, CRYSTAL_BLAST
		// and RUNE_SLASH are set to 5. Each pair calls giveRune before setRuneLv, the same order
		// the helper uses.
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_RUNE_CONVERT);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_RUNE_CONVERT, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE, 5);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST, 5);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP, 5);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG, 5);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST, 5);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH, 5);
		
		// Two unlimited skills are given after all runes; giveTestResource adds US_Conflict on its
		// own before calling this method.
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Peace);
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Courageous);
	}
	/// <summary>
	/// Endless tower shortcuts: setET01, setET10, setET50 and setET100 each pass one fixed floor
	/// (1, 10, 50 or 100) to setETFloor.
	/// </summary>
	public void setET01()
	{
		setETFloor(1);
	}
	public void setET10()
	{
		setETFloor(10);
	}
	public void setET50()
	{
		setETFloor(50);
	}
	public void setET100()
	{
		setETFloor(100);
	}
	/// <summary>
	/// Stores floor f as the current endless tower floor and 1 as the current stage, then asks
	/// GlobatData to generate the stage for floor f. Generation comes after both writes, so it runs
	/// with the new floor and stage already stored. Example: setET50 stores floor 50, stage 1, then
	/// calls generateEndlessTowerStage(50).
	/// </summary>
	private void setETFloor(int f)
	{
		GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR , f);
		GlobatData.setEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE , 1);
		GlobatData.generateEndlessTowerStage(f);
		
	}
	/// <summary>
	/// Private demo preset. enableAllStage runs first and sets god 0, so setPlayerGod(1) below is
	/// the value left at the end; the level 15 here is written after it too. It then gives small
	/// currency amounts, 25 of each crystal, a gold ability, the full rune set, three test flags,
	/// three unlimited skills, and equips up to six configured test runes.
	/// </summary>
	private void setTGPDemoData()
	{		
		enableAllStage();
		GlobatData.setPlayerLV(15);
		GlobatData.setGem(3);
		GlobatData.setShard(10);
		GlobatData.setGold(5000);
		GlobatData.setPlayerGod(1);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_GREEN, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_WHITE, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_BLUE, 25);
		
		// The GA_OLDGOD gold ability is set to 10; no other gold ability is written here.
		GlobatData.setGoldAbility(GlobatData.goldAbilityType.GA_OLDGOD, 10);
		giveTestRune();
		// These three flags are assigned true directly, bypassing the toggle methods, so the panel
		// labels are not refreshed. A later toggle inverts from true: the next
		// setTEST_FLAG_SHOW_ALL_WORLD_STORY call turns that flag off.
		GlobatData.gv().TEST_FLAG_COMPOSE_SKILL_NOCD = true;
		GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT = true;
		GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY = true;
		// Three unlimited skills are given here; US_Conflict is also given by giveTestResource,
		// which this preset does not call.
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Excited);
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Rebuked);
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Conflict);
		
		// Each of the six blocks handles one configured test rune and runs only when that slot's
		// level on gv() is above 0; a level of 0 or less leaves the rune ungranted and the skill
		// slot untouched. Inside, the rune is granted, set to the configured level, given a
		// percentage for each of the six crystal colours, and assigned to the player skill slot
		// with the block's number.
		if(GlobatData.gv().TEST_RUNE_01_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_01);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_01, GlobatData.gv().TEST_RUNE_01_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_RED,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_GREEN,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_WHITE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_PURPLE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_BLUE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_YELLOW,100);
			// setPlayerSkill takes the slot number first; block N passes slot N with TEST_RUNE_0N,
			// so slots 1 to 6 line up with the six configured runes.
			GlobatData.setPlayerSkill(1, GlobatData.gv().TEST_RUNE_01);
		}
		// The rune ID and level are read from gv(), so if Demo01 ran earlier, the six selections
		// it stored are the ones equipped here.
		if(GlobatData.gv().TEST_RUNE_02_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_02);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_02, GlobatData.gv().TEST_RUNE_02_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_RED,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_GREEN,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_WHITE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_PURPLE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_BLUE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_YELLOW,100);
			GlobatData.setPlayerSkill(2, GlobatData.gv().TEST_RUNE_02);
		}
		if(GlobatData.gv().TEST_RUNE_03_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_03);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_03, GlobatData.gv().TEST_RUNE_03_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_RED,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_GREEN,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_WHITE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_PURPLE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_BLUE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_YELLOW,100);
			GlobatData.setPlayerSkill(3, GlobatData.gv().TEST_RUNE_03);
		}
		if(GlobatData.gv().TEST_RUNE_04_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_04);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_04, GlobatData.gv().TEST_RUNE_04_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_RED,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_GREEN,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_WHITE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_PURPLE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_BLUE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_YELLOW,100);
			GlobatData.setPlayerSkill(4, GlobatData.gv().TEST_RUNE_04);
		}
		if(GlobatData.gv().TEST_RUNE_05_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_05);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_05, GlobatData.gv().TEST_RUNE_05_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_RED,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_GREEN,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_WHITE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_PURPLE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_BLUE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_YELLOW,00);
			GlobatData.setPlayerSkill(5, GlobatData.gv().TEST_RUNE_05);
		}
		if(GlobatData.gv().TEST_RUNE_06_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_06);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_06, GlobatData.gv().TEST_RUNE_06_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_RED,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_GREEN,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_WHITE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_PURPLE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_BLUE,100);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_YELLOW,100);
			GlobatData.setPlayerSkill(6, GlobatData.gv().TEST_RUNE_06);
		}
		
	}
	/// <summary>
	/// Private preset for a mid-progress save: level 10, small currency amounts, 25 of each
	/// crystal, god 1, a chosen set of runes each with an explicit level, the two rune guide bits,
	/// partial stage progress for the first dungeons, the hidden slots of D3, and a batch of
	/// monster collection entries. Unlike enableAllStage it writes partial progress rather than
	/// opening every dungeon.
	/// </summary>
	private void MakeRevocerySave()
	{
		
		GlobatData.setPlayerLV(10);
		GlobatData.setGem(3);
		GlobatData.setShard(10);
		GlobatData.setGold(5000);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_GREEN, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_WHITE, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_BLUE, 25);
		GlobatData.setPlayerGod(1);
		// The first eight runes get individual levels, for example FIREBALL at 2, MGARROW at 10
		// and DAGGER at 6; each is granted before its level is set, and the runes after them are
		// all set to level 1.
		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_ATTACK_DMG_FIREBALL, 2);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW, 10);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER, 6);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_MINOR_POISON, 4);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DUR_SK_BANDAGE, 7);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_HEAL_HEL_HERB);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_HEAL_HEL_HERB, 4);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_EVADE, 5);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_DEBUFFER_DIR_DECEPTION, 4);

		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DCN_AM_PADDED, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_AIM, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MAGICFIELD);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DCN_MAM_MAGICFIELD, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BLESS_BLADE);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BLESS_BLADE, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DIR_ARMS_LORE, 1);
		
		GlobatData.giveRune(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_RECOVERY_DIS_CU_MINOR, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_BUFFER_DCN_ENPOWER_SPELL, 1);

		GlobatData.giveRune(Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_FLUSTER);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_FLUSTER, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_DEBUFFER_DIR_PARRY, 1);
		GlobatData.giveRune(Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN);
		GlobatData.setRuneLv(Rune.RuneGameList.RUNE_DEBUFFER_DIR_CONTAIN, 1);


		// Only the rune enhance and equip guide bits are set here; the first god gift guide bit
		// that enableAllStage sets is not written.
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE);
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP);


		// Stage progress for D1 to D8 is cleared first; of these, D1 to D4 are written again
		// below, while D5 to D8 keep only the clear.
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D1).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D2).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D5).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D6).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D7).keyName);
		GlobatData.clearStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D8).keyName);
		
		
		// Overall dungeon progress is 4 here, against 10 in enableAllStage.
		GlobatData.setDungeonProgress(4);
		
		
		// D1 to D3 get stage progress 62 and D4 gets 2, each written after its clear so these are
		// the final values.
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D1).keyName, 62);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D2).keyName, 62);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName, 62);
		GlobatData.setStageProgress( DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D4).keyName, 2);

		
		// All five hidden slots H1 to H5 of D3 are filled; no other dungeon's hidden slots are
		// written in this preset.
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H1 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H2 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H3 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H4 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H1).dungeonType);
		GlobatData.setHiddenStageProgress(DungeonList.getDungeon(DungeonList.dungeonID.DUNGEON_ID_D3).keyName,GlobatData.HiddenStageValue.H5 , (int)DungeonList.getDungeon(DungeonList.dungeonID.STAGE_ID_D3H1).dungeonType);

		

		// The loop casts each int from 1 to 29 to Monster.MonsterList, so 29 consecutive enum
		// values are recorded as collected and each gets one kill added. A C# cast from int to an
		// enum does not check that the value is defined, so which monsters these are depends on
		// the enum's numbering; 0 is never used because the loop starts at 1.
		for(int a=1;a<30;a++)
		{
			GlobatData.giveMonsterCollect((Monster.MonsterList)a);
			GlobatData.addMonsterKillNumber((Monster.MonsterList)a);
		}
		 // Three named monsters are handled outside the numeric range, each recorded as collected
		 // and given one kill, in the same collect-then-kill order as the loop.
		 GlobatData.giveMonsterCollect(Monster.MonsterList.MON036_GOBLIN_SCOUT);
		 GlobatData.addMonsterKillNumber(Monster.MonsterList.MON036_GOBLIN_SCOUT);
		 GlobatData.giveMonsterCollect(Monster.MonsterList.MON037_GOBLIN_SHAMAN);
		 GlobatData.addMonsterKillNumber(Monster.MonsterList.MON037_GOBLIN_SHAMAN);
		 GlobatData.giveMonsterCollect(Monster.MonsterList.MON999_WEAK_RAT);
		 GlobatData.addMonsterKillNumber(Monster.MonsterList.MON999_WEAK_RAT);
		
	}
	
	/// <summary>
	/// Public demo setup. It sets TEST_FLAG_FOR_SHOW_DEMO first, runs enableAllStage, then writes
	/// level 10, small currency amounts, demo counters, god 1, crystals, a gold ability, the rune
	/// set, test flags, unlimited skills and guide bits. It finishes by storing six rune IDs and
	/// levels on gv() and equipping them with the same guarded blocks as setTGPDemoData.
	/// </summary>
	public void Demo01()
	{
		
		GlobatData.gv().TEST_FLAG_FOR_SHOW_DEMO = true;

		enableAllStage();
		
		GlobatData.setPlayerLV(10);
		GlobatData.setGem(3);
		GlobatData.setShard(10);
		GlobatData.setGold(5000);
		
		// The demo event and fight counters restart from 0 on every call, and demoType is set to
		// 1.
		GlobatData.gv().demoEventNumber = 0;
		GlobatData.gv().demoFightNumber = 0;
		GlobatData.gv().demoType = 1;
		
		
		// setPlayerGod(1) comes after enableAllStage, so it replaces the 0 that enableAllStage
		// wrote.
		GlobatData.setPlayerGod(1);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_RED, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_GREEN, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_PURPLE, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_WHITE, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_YELLOW, 25);
		GlobatData.setCrystal(GlobatData.crystalType.CRYSTAL_BLUE, 25);
		
		GlobatData.setGoldAbility(GlobatData.goldAbilityType.GA_OLDGOD, 10);
		giveTestRune();
		// As in setTGPDemoData, these flags are assigned directly and their panel labels are not
		// refreshed.
		GlobatData.gv().TEST_FLAG_COMPOSE_SKILL_NOCD = true;
		GlobatData.gv().TEST_FLAG_SHOW_ALL_MONSTER_COLLECT = true;
		GlobatData.gv().TEST_FLAG_SHOW_ALL_WORLD_STORY = true;
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Excited);
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Rebuked);
		GlobatData.giveUnlimitedSkill(UnlimitedSkill.UnlimitedSkillID.US_Conflict);
		
		// The same three guide bits that enableAllStage already set are written again here.
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_ENHANCE);
		GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.OPTION_GUIDE_RUNE_EQUIP);
		GlobatData.SetGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_GOD_GIFT);
		
		// The six rune IDs are stored on gv() and stay there after this method returns, so a later
		// setTGPDemoData call equips the same selections.
		GlobatData.gv().TEST_RUNE_01 = Rune.RuneGameList.RUNE_ATTACK_DMG_WP_DAGGER;
		GlobatData.gv().TEST_RUNE_02 = Rune.RuneGameList.RUNE_HEAL_HEL_HERB;
		GlobatData.gv().TEST_RUNE_03 = Rune.RuneGameList.RUNE_BUFFER_DIR_SK_SHIELD;
		GlobatData.gv().TEST_RUNE_04 = Rune.RuneGameList.RUNE_BUFFER_DIR_SK_CONCENTRATE;
		GlobatData.gv().TEST_RUNE_05 = Rune.RuneGameList.RUNE_ATTACK_DMG_MG_MGARROW;
		GlobatData.gv().TEST_RUNE_06 = Rune.RuneGameList.RUNE_ATTACK_EFT_SK_BASH;
		
		// All six levels are above 0 (3, 3, 10, 10, 3 and 5), so every guarded block below runs.
		// Example: slot 3 receives RUNE_BUFFER_DIR_SK_SHIELD at level 10, and slot 6 receives
		// RUNE_ATTACK_EFT_SK_BASH at level 5.
		GlobatData.gv().TEST_RUNE_01_LV = 3;
		GlobatData.gv().TEST_RUNE_02_LV = 3;
		GlobatData.gv().TEST_RUNE_03_LV = 10;
		GlobatData.gv().TEST_RUNE_04_LV = 10;
		GlobatData.gv().TEST_RUNE_05_LV = 3;
		GlobatData.gv().TEST_RUNE_06_LV = 5;
		
		
		// The blocks below match setTGPDemoData's, except that every crystal percentage here is
		// passed as 0 for all six colours.
		if(GlobatData.gv().TEST_RUNE_01_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_01);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_01, GlobatData.gv().TEST_RUNE_01_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_RED,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_GREEN,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_WHITE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_PURPLE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_BLUE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_01,GlobatData.crystalType.CRYSTAL_YELLOW,00);
			// Slot 1 gets TEST_RUNE_01; each following block assigns the next slot, up to slot 6.
			GlobatData.setPlayerSkill(1, GlobatData.gv().TEST_RUNE_01);
		}
		if(GlobatData.gv().TEST_RUNE_02_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_02);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_02, GlobatData.gv().TEST_RUNE_02_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_RED,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_GREEN,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_WHITE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_PURPLE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_BLUE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_02,GlobatData.crystalType.CRYSTAL_YELLOW,00);
			GlobatData.setPlayerSkill(2, GlobatData.gv().TEST_RUNE_02);
		}
		if(GlobatData.gv().TEST_RUNE_03_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_03);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_03, GlobatData.gv().TEST_RUNE_03_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_RED,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_GREEN,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_WHITE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_PURPLE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_BLUE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_03,GlobatData.crystalType.CRYSTAL_YELLOW,00);
			GlobatData.setPlayerSkill(3, GlobatData.gv().TEST_RUNE_03);
		}
		if(GlobatData.gv().TEST_RUNE_04_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_04);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_04, GlobatData.gv().TEST_RUNE_04_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_RED,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_GREEN,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_WHITE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_PURPLE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_BLUE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_04,GlobatData.crystalType.CRYSTAL_YELLOW,00);
			GlobatData.setPlayerSkill(4, GlobatData.gv().TEST_RUNE_04);
		}
		if(GlobatData.gv().TEST_RUNE_05_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_05);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_05, GlobatData.gv().TEST_RUNE_05_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_RED,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_GREEN,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_WHITE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_PURPLE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_BLUE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_05,GlobatData.crystalType.CRYSTAL_YELLOW,00);
			GlobatData.setPlayerSkill(5, GlobatData.gv().TEST_RUNE_05);
		}
		if(GlobatData.gv().TEST_RUNE_06_LV>0)
		{
			GlobatData.giveRune(GlobatData.gv().TEST_RUNE_06);
			GlobatData.setRuneLv(GlobatData.gv().TEST_RUNE_06, GlobatData.gv().TEST_RUNE_06_LV);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_RED,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_GREEN,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_WHITE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_PURPLE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_BLUE,00);
			GlobatData.setRuneCrystalPercentage(GlobatData.gv().TEST_RUNE_06,GlobatData.crystalType.CRYSTAL_YELLOW,00);
			GlobatData.setPlayerSkill(6, GlobatData.gv().TEST_RUNE_06);
		}
	}
	
	/// <summary>
	/// Resets the final-cave state: both the cave and Ajorah guide bits are cleared and cave
	/// progress is set to 0. After log_test this clears the cave bit it set and brings progress
	/// back from 4 to 0; the Ajorah bit is cleared by both methods.
	/// </summary>
	public void Demo02()
	{
		GlobatData.ClrGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FINAL_CAVE);
		GlobatData.ClrGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH);
		GlobatData.setFinalCaveProgress(0);		
	}

}
