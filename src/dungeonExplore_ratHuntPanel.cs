/*
 * Runs the rat hunt score. shootRat spawns the given number of rats one second apart; each is a
 * rathunt prefab loaded from Resources, placed off-screen and linked back to this panel. Pressed
 * rats call addScore, which rebuilds the score text by filling <ratscore> in the localized
 * message.
 */
using UnityEngine;
using System.Collections;

public class dungeonExplore_ratHuntPanel : MonoBehaviour {
	public	GameObject[]	ratStartPoint;
	public	UISubLabel		label_rat_score;
	[HideInInspector]
	public	GameObject		gRoot;

	public	int	rat_score		= 0;
	public	int	rat_trade_cost	= 50;

	// Use this for initialization
	void Start () {
		gRoot		= GameObject.Find( "UI Root" );

		string	tmpStr				= Localization.Get( "evmsg_RatScore" );
		tmpStr						= tmpStr.Replace( "<ratscore>", rat_score.ToString( ) );
		label_rat_score.setTextContent( tmpStr );
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void shootRat( int number ) {
		StartCoroutine( shootRatThread( number ) );
	}
	
	public IEnumerator shootRatThread( int number ) {
		int n				= 0;
		
		while( n < number ) {
			string effectPath	= "Screen_DungeonExplore/effect/";
			
			effectPath			+= getRat();
			
			GameObject effectOrgObj	= (GameObject)Resources.Load( effectPath );
			GameObject oRat		= NGUITools.AddChild( transform.gameObject, effectOrgObj );
			// The rat's own Start moves it to a spawn point, so it waits out of view until then.
			oRat.transform.localPosition	= new Vector3( 1000, 1000, 0 );
			oRat.GetComponent<dungeonExplore_ratHuntObject>( ).controlScript	= this;
		
			yield return new WaitForSeconds( 1.0f );
			
			n++;
		}
	}

	string getRat( ) {
		string FilePath		= "rathunt_rat01"; 
		
		int rnd				= GlobatData.rndValue( 1, 100 );
		
		// A roll over 70 out of 1 to 100, about 30%, gives rathunt_rat02; every other roll gives
		// rathunt_rat01.
		if( rnd > 70 )
			FilePath		= "rathunt_rat02";
		
		return	FilePath;
	}

	public void addScore( int score ) {
		rat_score			+= score;
		
		string	tmpStr		= Localization.Get( "evmsg_RatScore" );
		tmpStr				= tmpStr.Replace( "<ratscore>", rat_score.ToString( ) );
		label_rat_score.setTextContent( tmpStr );
	}
}
