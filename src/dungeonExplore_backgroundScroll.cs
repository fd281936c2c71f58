/*
 * Turns taps on the dungeon background into gold, with each coin needing more taps than the last.
 * Every coin adds 1 gold and drops a coin particle under the tap point. Taps are ignored while the
 * scene is paused.
 */
using UnityEngine;

public class dungeonExplore_backgroundScroll : MonoBehaviour {
	public sceneCtl_dungeonExplore controlScript;

	int clickCount	= 0;
	int coinGot		= 0;
	GameObject resourceObj;

	void OnClick( ) {
		if( controlScript.isPause )
			return;

		clickCount++;
		
		// The count must exceed 3 + coinGot*5, so the first coin needs 4 taps and the second needs
		// 9. DigGold_L adds 2 extra coins and DigGold_S adds 5, and each also presets the tap
		// count toward the next coin.
		int needClickCount	= 3 + coinGot * 5;
		
		if( clickCount > needClickCount ) {
			coinGot++;
			clickCount		= 0;
			
			addCoin( );

			if( Potion.checkHasPotionEffect( Potion.PotionID.DigGold_L ) ) {
				clickCount	= needClickCount - 3;
				addCoin( );
				addCoin( );
			}

			if( Potion.checkHasPotionEffect( Potion.PotionID.DigGold_S ) ) {
				clickCount	= needClickCount - 2;
				addCoin( );
				addCoin( );
				addCoin( );
				addCoin( );
				addCoin( );
			}
			
			GlobatData.addLeaderboardRecord( GameCenter.LeaderboardID.LID_CLICK_GOLD_GOT, 1 );
			
			audio_manager.playUISoundClip( audio_manager.SoundList.dungeon_explore_tap_coin );
		}
	}

	void addCoin( ) {
		GlobatData.addGold( 1 );
			
		string	effectPath		= "Particle/" + "Particle_CoinDrop";
		
		// The coin prefab is loaded on the first coin and reused after that.
		if( resourceObj == null )
			resourceObj	= (GameObject)Resources.Load( effectPath );

		GameObject tmpObj		= NGUITools.AddChild( transform.gameObject, resourceObj );
		tmpObj.transform.localPosition = transform.worldToLocalMatrix.MultiplyPoint( UICamera.currentCamera.ScreenToWorldPoint( Input.mousePosition ) );
		
		DestroyObject( tmpObj, 2 );
	}
}
