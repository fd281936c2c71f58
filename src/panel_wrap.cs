/*
 * Grows vines from the panel's origin toward the active skill buttons and later drops them.
 * initVine collects the active buttons in a fixed order, then builds and starts one line of vines
 * per button, for up to skillLV + 1 buttons. Each line is a row of small vines ending in three
 * large ones near the button. The vine objects hold this panel in myControlPanel, and when one
 * calls vineIsDead its whole line falls after a shared random delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class panel_wrap : MonoBehaviour {

	public 	GameObject 					myPanel;
	private sceneCtl_combat 			controlScript;
	public 	int 						skillLV						= 1;
	
	private List <runeEffect_wrap> 		vine01List 					= new List<runeEffect_wrap>();
	private List <runeEffect_wrap> 		vine02List 					= new List<runeEffect_wrap>();
	private List <runeEffect_wrap> 		vine03List 					= new List<runeEffect_wrap>();
	private List <runeEffect_wrap> 		vine04List 					= new List<runeEffect_wrap>();
	private List <runeEffect_wrap>	 	vine05List 					= new List<runeEffect_wrap>();
	private List <runeEffect_wrap> 		vine06List 					= new List<runeEffect_wrap>();
	
	private List<GameObject> 			avalibleBtns 				= new List<GameObject>();
	private List<Vector3> 				avalibleBtnsPos 			= new List<Vector3>();
	private List<Vector3> 				avalibleBtnsDistance 		= new List<Vector3>();
	
	/// <summary>
	/// Holds up to six lines, one per skill button; index n here matches index n in the button
	/// lists built by initVine.
	/// </summary>
	private List< List <runeEffect_wrap> > vineAry 					= new List<List <runeEffect_wrap>>();

	/// <summary>
	/// Target spacing between small vines, in panel units.
	/// </summary>
	private float  						VINE_SIZE 					= 36f;
	
	public void initVine(int sLV){
		controlScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<sceneCtl_combat> ();
		skillLV = sLV;
		
		vineAry.Add(vine01List);
		vineAry.Add(vine02List);
		vineAry.Add(vine03List);
		vineAry.Add(vine04List);
		vineAry.Add(vine05List);
		vineAry.Add(vine06List);
		
		
		// 在初始化藤蔓時，順便檢查 它的 位置是否可 一列一列的 製作藤蔓
		if(controlScript.skillButtons[1].activeInHierarchy){
			avalibleBtns.Add(controlScript.skillButtons[1]);
			avalibleBtnsPos.Add(controlScript.skillButtonPosition[1]);
		}
		if(controlScript.skillButtons[4].activeInHierarchy){
			avalibleBtns.Add(controlScript.skillButtons[4]);
			avalibleBtnsPos.Add(controlScript.skillButtonPosition[4]);
		}
		if(controlScript.skillButtons[0].activeInHierarchy){
			avalibleBtns.Add(controlScript.skillButtons[0]);
			avalibleBtnsPos.Add(controlScript.skillButtonPosition[0]);
		}
		if(controlScript.skillButtons[3].activeInHierarchy){
			avalibleBtns.Add(controlScript.skillButtons[3]);
			avalibleBtnsPos.Add(controlScript.skillButtonPosition[3]);
		}
		if(controlScript.skillButtons[5].activeInHierarchy){
			avalibleBtns.Add(controlScript.skillButtons[5]);
			avalibleBtnsPos.Add(controlScript.skillButtonPosition[5]);
		}
		if(controlScript.skillButtons[2].activeInHierarchy){
			avalibleBtns.Add(controlScript.skillButtons[2]);
			avalibleBtnsPos.Add(controlScript.skillButtonPosition[2]);
		}
		
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_Vine);
		
		for(int i = 0; i<avalibleBtns.Count; i++){
			createVineObjects(i);
			if( i >= skillLV){
				break;
			}
		}
		
		// 開始動作
		for(int i = 0; i<avalibleBtns.Count; i++){
			// All lines are built before any of them starts moving; the same bound keeps the two
			// loops in step.
			displayVine(i);
			if( i >= skillLV){
				break;
			}
		}
		
	}
	private void createVineObjects(int n){
		List <runeEffect_wrap> aryTemp = vineAry[n];
		// Subtracting Vector3.zero leaves the button's position, which is its offset from the
		// panel origin.
		Vector3 posTemp = avalibleBtnsPos[n] - Vector3.zero;
		

		avalibleBtnsDistance.Add(posTemp);
		
		// Example: x = -200 gives -5 after truncation, so there are 6 steps of -33.3 in x. A y of
		// -60 uses (y + 80)/6 ≈ 3.3 per step, and a y of 50 uses (50 + 40)/6 = 15.
		int amountNum		= (int)(posTemp.x / VINE_SIZE);
		
		amountNum			= System.Math.Abs(amountNum) + 1;
		
		float addPosX		= posTemp.x / amountNum;
		float addPosY		= posTemp.y / amountNum;
		if(posTemp.y < 0){ addPosY = (posTemp.y + 80) / amountNum;}
		if(posTemp.y > 0 && posTemp.y < 100 ){ addPosY = (posTemp.y + 40) / amountNum;}
		
		
		float i 			= System.Math.Abs(addPosX);
		int j				= 0;
		// The loop stops 80 units short of the button. With x = -200, i runs 33, 67, 100 and 133,
		// placing small vines at steps 1, 2 and 3, so j ends at 3.
		while(i < System.Math.Abs(posTemp.x) - 80 ){
			i += System.Math.Abs(addPosX);
			j ++;
			
			string path1				= "Screen_Combat/runeEffect/combatEffect_vine";
			// The prefab is loaded from Resources and instantiated under myPanel on each pass; j
			// is also passed to the vine.
			GameObject go				= (GameObject)Resources.Load(path1);
			GameObject goTemp 			= NGUITools.AddChild(myPanel, go);
			aryTemp.Add( goTemp.GetComponent<runeEffect_wrap> () );
			aryTemp [aryTemp.Count-1].myControlPanel = this;
			aryTemp [aryTemp.Count-1].initMyTweenPos (new Vector3(addPosX * j, addPosY * j ,0), j);
		}
		


		string path2				= "Screen_Combat/runeEffect/combatEffect_vineBig";
		GameObject go2				= (GameObject)Resources.Load(path2);
		GameObject goTemp2			= NGUITools.AddChild(myPanel, go2);
		// The big vines use the button's own y, raised by 30 for buttons below the origin, while x
		// continues the step pattern.
		addPosY			= avalibleBtnsPos[n].y;
		
		if(posTemp.y < 0) {
			addPosY	+=	30;
		}
		aryTemp.Add (goTemp2.GetComponent<runeEffect_wrap> ());
		aryTemp [aryTemp.Count-1].myControlPanel = this;
		aryTemp [aryTemp.Count-1].initMyTweenPosForBigVine (new Vector3 (addPosX * (j + 1), addPosY, 0), j);
		
		// 下方的大藤蔓
		goTemp2			= NGUITools.AddChild(myPanel, go2);
		aryTemp.Add( goTemp2.GetComponent<runeEffect_wrap> () );
		aryTemp [aryTemp.Count-1].myControlPanel = this;
		// The other two big vines sit two steps further out, 32 units below and above that y; with
		// j = 3, the first is at step 4 and these at step 6.
		aryTemp [aryTemp.Count-1].initMyTweenPosForBigVine (new Vector3 (addPosX * (j+3), addPosY - 32, 0),j);

		goTemp2			= NGUITools.AddChild(myPanel, go2);
		aryTemp.Add( goTemp2.GetComponent<runeEffect_wrap> () );
		aryTemp [aryTemp.Count-1].myControlPanel = this;
		aryTemp [aryTemp.Count-1].initMyTweenPosForBigVine (new Vector3 (addPosX * (j+3), addPosY + 32,0),j);
	}
	private void displayVine(int n){
		List <runeEffect_wrap> aryTemp = vineAry[n];
		
		foreach(runeEffect_wrap vine in aryTemp){

			vine.startToMove();
			
		}
		
	}
	
	public void vineIsDead(runeEffect_wrap d){
		// One delay of roughly 6 to 12 seconds is shared by the whole line and the delayed sound.
		float randomValue = GlobatData.rndValue(6000, 12000) / 1000f ;
		foreach(List <runeEffect_wrap> myList  in vineAry){
			// Containment finds the line the dead vine belongs to, and every vine in it, including
			// the caller, gets the same delay.
			if(myList.Contains(d)){
				foreach(runeEffect_wrap vine in myList){
					vine.startToFall(randomValue);
				}
			}
		}
		StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.effect_Vine, randomValue) );
	}
}
