/*
 * Holds the event dialog's labels and buttons and lines up the option buttons to suit how many are
 * shown. Start records the editor positions of options 1 to 3 as the four-button layout.
 * reorderBtn, called after buttons are shown or hidden, shifts them right by 140 units for each
 * missing button.
 */
using UnityEngine;

public class eventOptionPanel : MonoBehaviour {
	public UILabel			label_action;
	public UISubLabel		label_title;
	public UILabel			label_message;
	
	public GameObject 		eventTitle;

	public eventOptionBtn	btn_yes;
	public eventOptionBtn	btn_no;
	public eventOptionBtn	btn_option01;
	public eventOptionBtn	btn_option02;
	public eventOptionBtn	btn_option03;
	public eventOptionBtn	btn_option04;
	
	Vector3					originPos01;
	Vector3					originPos02;
	Vector3					originPos03;
	
	// Use this for initialization
	void Start () {
		originPos01		= getOriginPos( btn_option01.transform );
		originPos02		= getOriginPos( btn_option02.transform );
		originPos03		= getOriginPos( btn_option03.transform );
	}
	
	Vector3 getOriginPos( Transform trn ) {
		return new Vector3( trn.localPosition.x, trn.localPosition.y, trn.localPosition.z );
	}
	
	/// <summary>
	/// Only the number of active buttons matters, not which ones: with 2 shown, options 1 and 2
	/// move 280 right whichever pair is active. Option 4 is never moved, and a single button goes
	/// to x = 0. The 3- and 2-button cases also give every moved button option 1's y and z.
	/// </summary>
	public void reorderBtn( ) {
		int btnNumber	= 0;
		
		if( btn_option01.gameObject.activeSelf )
			btnNumber++;
		
		if( btn_option02.gameObject.activeSelf )
			btnNumber++;
		
		if( btn_option03.gameObject.activeSelf )
			btnNumber++;
		
		if( btn_option04.gameObject.activeSelf )
			btnNumber++;
		
		// 4 button
		if( btnNumber == 4 ) {
			btn_option01.transform.localPosition	= originPos01;
			btn_option02.transform.localPosition	= originPos02;
			btn_option03.transform.localPosition	= originPos03;
		}
		// 3 button
		else if( btnNumber == 3 ) {
			btn_option01.transform.localPosition	= new Vector3( originPos01.x + 140, originPos01.y, originPos01.z );
			btn_option02.transform.localPosition	= new Vector3( originPos02.x + 140,  originPos01.y, originPos01.z );
			btn_option03.transform.localPosition	= new Vector3( originPos03.x + 140,  originPos01.y, originPos01.z );
		}
		// 2 button
		else if( btnNumber == 2 ) {
			btn_option01.transform.localPosition	= new Vector3( originPos01.x + 280,  originPos01.y, originPos01.z );
			btn_option02.transform.localPosition	= new Vector3( originPos02.x + 280,  originPos01.y, originPos01.z );
		}
		// 1 button
		else if( btnNumber == 1 ) {
			btn_option01.transform.localPosition	= new Vector3( 0, originPos01.y, originPos01.z );
		}
	}
}
