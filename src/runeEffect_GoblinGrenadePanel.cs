/*
 * Throws grenades one by one from a preset pool, giving each a random position and force, then
 * removes itself. The controller's sflg_goblinGrenade stays true from Start until the last grenade
 * has been thrown.
 */
using UnityEngine;
using System.Collections;

public class runeEffect_GoblinGrenadePanel : MonoBehaviour {
	
	public int damage;
	public int xMinForce;
	public int xMaxForce;
	public int yMinForce;
	public int yMaxForce;
	public int xRange;
	public int yRange;
	public int grenadeNumber;
	public float gravityAdjust;
	public GameObject[] grenadeObjs;
	
	private float throwDelay = 0.8f;
	public sceneCtl_combat controlScript;
	
	void Start () {
		controlScript = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<sceneCtl_combat>();
		// The count is clamped to the pool size so the loop cannot index past grenadeObjs.
		if( grenadeNumber > grenadeObjs.Length ) grenadeNumber = grenadeObjs.Length;
		controlScript.sflg_goblinGrenade = true;
		StartCoroutine( beginThrowGrenade() );
	}
	IEnumerator beginThrowGrenade(){
		yield return new WaitForSeconds( throwDelay );
		for( int i = 0 ; i < grenadeNumber ; i++ ){
			// Position: x is a random value between -xRange and xRange, and y is a random value
			// between 0 and yRange.
			grenadeObjs[i].transform.localPosition = new Vector3( GlobatData.rndValue( -xRange , xRange ) , GlobatData.rndValue( 0 , yRange ) , 0  );
			grenadeObjs[i].GetComponent<runeEffect_GoblinGrenade>().xForce = GlobatData.rndValue( xMinForce , xMaxForce );
			Debug.Log( "xForce = " + grenadeObjs[i].GetComponent<runeEffect_GoblinGrenade>().xForce );
			grenadeObjs[i].GetComponent<runeEffect_GoblinGrenade>().yForce = GlobatData.rndValue( yMinForce , yMaxForce );
			grenadeObjs[i].GetComponent<runeEffect_GoblinGrenade>().damage = damage;
			// The object is activated before BeginFall. controlScript and gravityAdjust are
			// assigned after BeginFall, which works because BeginFall does not read them and
			// FixedUpdate and taps only arrive in later frames.
			grenadeObjs[i].SetActive( true );
			grenadeObjs[i].GetComponent<runeEffect_GoblinGrenade>().BeginFall();
			grenadeObjs[i].GetComponent<runeEffect_GoblinGrenade>().controlScript = controlScript;
			grenadeObjs[i].GetComponent<runeEffect_GoblinGrenade>().gravityAdjust = gravityAdjust;
			yield return new WaitForSeconds( throwDelay );
		}
		controlScript.sflg_goblinGrenade = false;
		// After the last throw, the panel waits five seconds before its object is destroyed.
		yield return new WaitForSeconds( 5f );
		GameObject.Destroy( this.transform.gameObject );
	}
}
