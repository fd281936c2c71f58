/*
 * An event option button that, when clicked, records its btnNumber in GlobatData and runs the
 * callbacks registered in cbFunctionList.
 */
using UnityEngine;
using System.Collections.Generic;

public class eventOptionBtn : MonoBehaviour {
	public UISubLabel label_option_name;
	public int		  btnNumber;

	/// <summary>
	/// btnNumber values of the option buttons after the first: option 2 to option 4 (option01 is 1).
	/// </summary>
	public static class LastPressButton {
		public const int EV_0 = 2;
		public const int EV_1 = 3;
		public const int EV_2 = 4;
	}
	
	//由於封裝了兩種object，因此必須動態分別兩種object的執行功能，
	//以前不需要所以沒有用到陣列的方式去加入功能，
	//但現在為了多新需求，所以必須加入Array的方式載入兩種功能。
	public delegate void OnChooseOption();
	public List<OnChooseOption> cbFunctionList = new List<OnChooseOption>();

	void OnClick() {
		GlobatData.gv( ).lastPressEventOptionBtn = btnNumber;

		// The callbacks run from a copy, so a callback can change cbFunctionList without
		// disturbing the loop. With several entries, null ones are skipped; a single entry is
		// called directly.
		List<OnChooseOption> tmpList = new List<OnChooseOption>();
		//Copy
		foreach (OnChooseOption tmp in cbFunctionList) {
				tmpList.Add(tmp);
		}
		//Execute
		if (tmpList.Count > 1) {

			foreach(OnChooseOption function  in tmpList){
					if(function != null){
							function();
					}
			}

		} else {
		    tmpList[0]();	
		}
	}

	public void clearCBFunction(){
	    cbFunctionList.Clear ();
	}

	/// <summary>
	/// Does nothing when the button has no label; otherwise activates the button and shows the
	/// given name.
	/// </summary>
	public void setBtnName( string name ) {
		if( label_option_name == null )
			return;
		
		transform.gameObject.SetActive( true );
		label_option_name.setTextContent( name );
	}
}
