/*
 * Bobs the cursor up and down. Each call sets a random y between -100 and 100 on one end of the
 * tween, alternating between from and to and keeping x and z, then reverses the tween.
 */
using UnityEngine;

public class dungeonExplore_floatingCursor : MonoBehaviour {
	public TweenPosition	po;
	
	bool					toggle		= false;
	
	public void updateTweenPosition( ) {
		if( !toggle )
			po.from	= new Vector3( po.from.x, (float)( 100 - GlobatData.rndValue( 0, 200 ) ), po.from.z );
		else
			po.to	= new Vector3( po.to.x, (float)( 100 - GlobatData.rndValue( 0, 200 ) ), po.to.z );
			
		toggle		= !toggle;

		po.Toggle( );
	}
}
