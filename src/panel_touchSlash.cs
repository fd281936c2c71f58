/*
 * Runs a swipe minigame: targets are placed at random, distinct x positions, and the player drags
 * across them to slash them. OnPress records the touch start in panel-local coordinates. Each
 * large-enough drag step is then tested as a segment against a cross through every unslashed
 * target. A hit tells the combat controller whether targets are being cut in numbered order, and
 * once the hit count reaches the number of targets the panel plays its finish and destroys itself.
 * Its lifetime and fade timing come from the rune's duration.
 */
using UnityEngine;


using System.Collections.Generic;



public class panel_touchSlash : MonoBehaviour {	



	public GameObject 						objectForTrail;

	public runeEffect_touchSlash[] 			targetObjects;



	public ParticleSystem 					effectParticle;

	public destorySelfDelay 				myDestoryScript;



	private sceneCtl_combat 				ctlScript;

	private Vector3 						lastPos;

	private int 							currentFlawNumber;

	private int 							slashedObject;



	/// <summary>
	/// Candidate x positions; each target takes one and that entry is removed, so no two targets
	/// share an x.
	/// </summary>
	public List<int> 						xPosArray 					= new List<int> ();



	void Start () {

		Rune tempRune = Rune.getBaseRune (Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH);

		xPosArray.Add (-250);

		xPosArray.Add (-125);

		xPosArray.Add (0);

		xPosArray.Add (250);

		xPosArray.Add (125);



		myDestoryScript.delayTime = tempRune.time;

		TweenAlpha[] tempTweens = transform.GetComponents<TweenAlpha> ();

		foreach (TweenAlpha t in tempTweens) {

			if (t.delay != 0) {

				// Only tweens with a non-zero delay are retimed, to start 0.5 s before the rune
				// ends; a 5 s rune starts them at 4.5 s.
				t.delay = tempRune.time - 0.5f;

			}

		}



		ctlScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();

		currentFlawNumber = 0;

		slashedObject = 0;

		foreach (runeEffect_touchSlash go in targetObjects) 
		{
			int xArrayNumber = GlobatData.rndValue (0, xPosArray.Count - 1);
			float targetPosX = xPosArray [xArrayNumber];
			xPosArray.RemoveAt (xArrayNumber);
			go.setPos (targetPosX);
		}

	}



	void Update () {



	}





	void OnPress (bool isPressed) {

		if (isPressed) {

			Vector3 posTemp = transform.worldToLocalMatrix.MultiplyPoint (UICamera.currentCamera.ScreenToWorldPoint (Input.mousePosition));

			Vector3 posTemopLast = new Vector3 (posTemp.x, posTemp.y, 10);

			objectForTrail.transform.localPosition = posTemopLast;

			lastPos = posTemopLast;

		}

	}



	void OnDrag (Vector2 delta) {

		// Small moves are skipped without updating lastPos, so they add up into the next accepted
		// segment instead of being lost.
		if (delta.magnitude < 10) {

			return ;

		}

		Vector3 posTemp = transform.worldToLocalMatrix.MultiplyPoint (UICamera.currentCamera.ScreenToWorldPoint (Input.mousePosition));

		Vector3 posTemopLast = new Vector3 (posTemp.x, posTemp.y, 10);

		setObjectForTrailPos (posTemopLast);

	}



	private void setObjectForTrailPos (Vector3 pos)

	{

		foreach(runeEffect_touchSlash nn in targetObjects){

			// The swipe from lastPos to the new point is tested first against a 116-unit vertical
			// bar centred on the target, then against a 128-unit horizontal bar, so a slash in any
			// direction across it counts. The else keeps one segment from hitting the same target
			// twice.
			if (FasterLineSegmentIntersection (new Vector2 (pos.x, pos.y), new Vector2 (lastPos.x, lastPos.y),new Vector2 (nn.transform.localPosition.x, nn.transform.localPosition.y + 58) ,
				new Vector2 (nn.transform.localPosition.x , nn.transform.localPosition.y - 58)) && !nn.beenSlash 
			 )
			{
				Debug.Log ("damageMonster 1 pos ("+pos.x + "," + pos.y + ")");
				nn.destoryMySelf ();
				damageMonster(nn);

			}else if (FasterLineSegmentIntersection (new Vector2 (pos.x, pos.y), new Vector2 (lastPos.x, lastPos.y),new Vector2 (nn.transform.localPosition.x +64, nn.transform.localPosition.y) ,
				new Vector2 (nn.transform.localPosition.x - 64 , nn.transform.localPosition.y)) && !nn.beenSlash 
			 )
			{
				Debug.Log ("damageMonster 2 pos ("+pos.x + "," + pos.y + ")");
				nn.destoryMySelf ();
				damageMonster(nn);
				
			}



		}

		objectForTrail.transform.localPosition = pos;

		
		// Updating lastPos after the tests makes the next segment continue from this point.
		lastPos = pos;

	}





	public void damageMonster (runeEffect_touchSlash targetObject)

	{

		// currentFlawNumber starts at 0, so cutting target 1 and then 2 reports in-order hits.
		// Cutting 3 after 1 reports false and moves the count to 3, so cutting 4 next counts as in
		// order again.
		if (currentFlawNumber == targetObject.myNo - 1) {

			ctlScript.RuneSlash_damage (true);

		} else {

			ctlScript.RuneSlash_damage (false);

		}

			currentFlawNumber = targetObject.myNo;

		

		slashedObject++;

		// Completion counts hits regardless of order, so it fires when the number of slashes
		// reaches the number of targets.
		if (slashedObject >= targetObjects.Length) {

			for (int i=0; i< 5; i++) {

			ctlScript.addBloodEffect();

			}

			effectParticle.enableEmission = false;

			Destroy (transform.gameObject, 0.5f);

			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_us_excited);

		} else {

			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_powerSlash);
		}

	}



		/// <summary>
		/// Tests whether two segments cross without dividing. The crossing lies at fraction alpha
		/// along the swipe and beta along the target bar, each a numerator over the shared
		/// denominator, and both must fall in 0..1. Parallel segments give a zero denominator and
		/// count as a miss.
		/// </summary>
		private static bool FasterLineSegmentIntersection(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4) {

		    Vector2 a = p2 - p1;

		    Vector2 b = p3 - p4;

		    Vector2 c = p1 - p3;

		 

		    float alphaNumerator = b.y*c.x - b.x*c.y;

		    float alphaDenominator = a.y*b.x - a.x*b.y;

		    float betaNumerator  = a.x*c.y - a.y*c.x;

		    float betaDenominator  = a.y*b.x - a.x*b.y;

		 

		    bool doIntersect = true;

		 

		    if (alphaDenominator == 0 || betaDenominator == 0) {

		        doIntersect = false;

		    } else {

		 

		        // The sign split compares each numerator with the denominator's range instead of
		        // dividing; for a negative denominator the range flips to denominator..0. Example:
		        // a swipe from (10,0) to (-10,0) across the bar (0,58)–(0,-58) gives 1160 over
		        // 2320 for both, halfway along each, so it hits.
		        if (alphaDenominator > 0) {

		            if (alphaNumerator < 0 || alphaNumerator > alphaDenominator) {

		                doIntersect = false;

		            }

		        } else if (alphaNumerator > 0 || alphaNumerator < alphaDenominator) {

		            doIntersect = false;

		        }

		 

		        if (doIntersect && betaDenominator > 0) {

		            if (betaNumerator < 0 || betaNumerator > betaDenominator) {

		                doIntersect = false;

		            }

		        } else if (betaNumerator > 0 || betaNumerator < betaDenominator) {

		            doIntersect = false;

		        }

		    }

		 

		    return doIntersect;

		}

}
