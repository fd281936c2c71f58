/*
 * A floating chest on the map that rolls a reward kind on Start (0 diamonds, 1 shards, 2 gold)
 * along with an amount, and fades away after 2 s unless it is pressed first. The first press shows
 * that reward's label and adds the amount to the run's totals. isBeenPress makes the press and the
 * timed disappearance exclusive, so only one of them takes effect.
 */
using UnityEngine;

public class btn_mapFloatingChest : MonoBehaviour {
	public UISubLabel[]			label_rewardValue;
	public TweenAlpha			chestIconTween;
	public ParticleSystem		circleParticle;
	
	public GameObject			parentObj;

	bool						isBeenPress		= false;
	int							myRewardType	= 0;
	int							myRewardValue	= 0;

	void Start( ) {
		myRewardType	= getRewardType( );

		switch( myRewardType ) {
			case 0:	myRewardValue = 1;						break;
			case 1:	myRewardValue = GlobatData.rndValue( 4, 8 );		break;
			case 2:	myRewardValue = GlobatData.rndValue( 500, 1000 );	break;
		}
		
		label_rewardValue[ myRewardType ].setTextContent( "+" + myRewardValue.ToString( ) );
		
		Invoke( "beginToDisappear", 2.0f );
	}

	void OnPress ( bool isPressed ) {
		if( isBeenPress )
			return;

		isBeenPress = true;
		
		if( isPressed ) {
			label_rewardValue[ myRewardType ].transform.parent.gameObject.SetActive( true );
			
			switch( myRewardType ) {
				case 0:	GlobatData.gv( ).adventure_Diamon+= (uint)myRewardValue;
						GlobatData.addEventDB( GlobatData.eventDBValue.EV_DEMON_RUN_DIAMOND, myRewardValue );	break;
				case 1:	GlobatData.gv( ).adventure_Shard+= (uint)myRewardValue;	break;
				case 2:	GlobatData.gv( ).adventure_Gold	+= (uint)myRewardValue;	break;
			}
			
			chestIconTween.PlayForward( );
			circleParticle.Stop( );
		}
	}
	
	void beginToDisappear( ) {
		if( isBeenPress )
			return;

		isBeenPress = true;

		destorySelf( );
	}
	
	public void destorySelf( ) {
		circleParticle.Stop( );
		parentObj.GetComponent<TweenAlpha>( ).PlayReverse( );
		DestroyObject( parentObj, parentObj.GetComponent<TweenAlpha>().duration );
	}

	/// <summary>
	/// A roll under 15 gives diamonds only while fewer than 5 are recorded in the event DB.
	/// Otherwise a roll under 40 gives shards and anything higher gives gold, so a roll of 10 with
	/// 5 diamonds already recorded falls through to shards.
	/// </summary>
	int getRewardType( ) {
		int rand		= GlobatData.rndValue( 1, 100 );

		if( rand < 15 && GlobatData.getEventDB( GlobatData.eventDBValue.EV_DEMON_RUN_DIAMOND ) < 5 )
			return 0;
		else if( rand < 40 )
			return 1;

		return 2;
	}
}
