/*
 * Swings the compass between random angles. Each call randomizes one end of the tween, alternating
 * between from and to, to a value between -360 and 360 degrees, then reverses the tween.
 */
using UnityEngine;

public class dungeonExplore_compass : MonoBehaviour {
	public TweenRotation	ro;
	
	bool					toggle		= false;
	
	public void updateTweenRotation( ) {
		if( !toggle )
			ro.from	= new Vector3( 0, 0, (float)( 360 - GlobatData.rndValue( 0, 720 ) ) );
		else
			ro.to	= new Vector3( 0, 0, (float)( 360 - GlobatData.rndValue( 0, 720 ) ) );
			
		toggle		= !toggle;

		ro.Toggle( );
	}
}
