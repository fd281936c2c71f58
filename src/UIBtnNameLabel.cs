/*
 * Adjusts a button's name label once, in Start. It first lowers the label by 25 and swaps the font
 * for English and Russian. For Russian it also resizes the widget to 126 by 40, tightens spacing
 * and raises the label by 10, a net drop of 15. On 4:3 screens it shifts the anchors of the
 * grandparent button widget by 46.
 */
using UnityEngine;

public class UIBtnNameLabel : MonoBehaviour {

	public bool adjustPosFor43aspect = true;

// Use this for initialization
	void Awake () {
	
	}

	void Start () {
		transform.localPosition = new Vector3 ( transform.localPosition.x, transform.localPosition.y - 25, transform.localPosition.z);


		if (Localization.language.Equals ("English"))
		{
			transform.gameObject.GetComponent<UILabel>().trueTypeFont = Resources.Load("Font/AppleSDGothicNeo-ExtraBold", typeof(Font)) as Font;
		}
		if (Localization.language.Equals ("Russia"))
		{
			transform.gameObject.GetComponent<UILabel>().trueTypeFont = Resources.Load("Font/AppleSDGothicNeo-ExtraBold", typeof(Font)) as Font;

			UIWidget widget = transform.GetComponent<UIWidget>();
			widget.height = 40;
			widget.width = 126;

			UILabel label = transform.GetComponent<UILabel>();
			label.spacingX = -1;

			transform.localPosition = new Vector3 ( transform.localPosition.x, transform.localPosition.y +10, transform.localPosition.z);

		}
		
		if ( GlobatData.gv().is43ratio && adjustPosFor43aspect)
		{
			GameObject tempobj = transform.parent.parent.gameObject;


			UIWidget btnwig = tempobj.GetComponent<UIWidget>();

			if ( btnwig != null)
			{
				float press_offset_value = 46;

				// Set makes the anchor's relative value 0 and raises its absolute offset by 46;
				// for example, 20 becomes 66.
				btnwig.topAnchor.Set(0, btnwig.topAnchor.absolute + press_offset_value);
				btnwig.bottomAnchor.Set(0, btnwig.bottomAnchor.absolute + press_offset_value);
			}
		}
	}
}
