/*
 * Applies per-language overrides to the label and to every direct child that has a UILabel, then
 * disables itself so the changes, including the position shift, happen only once. Update first
 * waits until any UISubLabel on the object or on a direct child has set its font, so these values
 * land after that font change. English gets all the overrides and Russian gets all but the font.
 * Any other language changes nothing but still disables the component.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class UILocalizeLabelAdjustor : MonoBehaviour {

	public Font eng_font;

	/// <summary>
	/// 0 keeps the current font size.
	/// </summary>
	public int eng_fontSize = 0;
	
	/// <summary>
	/// Added once to localPosition.y; 0 means no move.
	/// </summary>
	public int eng_posY = 0;

	/// <summary>
	/// 999 means "leave unchanged" for both spacing fields, so a spacing of 999 itself cannot be
	/// applied.
	/// </summary>
	public int eng_spaceX = 999;
	public int eng_spaceY = 999;

	private UILabel selfLabel;
	
	// Use this for initialization
	void Start () {

		selfLabel = transform.gameObject.GetComponent<UILabel>();

	}
	
	// Update is called once per frame
	void Update () {

		if(transform.GetComponent<UISubLabel>() != null) {
			// Returning here keeps the component enabled, so the check repeats next frame until
			// the font is set.
			if(!transform.GetComponent<UISubLabel>().fontIsSet)	{
				return;
			}
		}

		
		foreach(Transform child in transform)
		{
			if(child.GetComponent<UISubLabel>() != null) {
				if(!child.GetComponent<UISubLabel>().fontIsSet) {
					return;
				}
			}
		}


		if(Localization.language.Equals("English"))
		{
			if(eng_font != null)
			{
				selfLabel.trueTypeFont = eng_font;
				
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.trueTypeFont = eng_font;
				}
			}

			if(eng_fontSize != 0)
			{
				selfLabel.fontSize = eng_fontSize;
				
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.fontSize = eng_fontSize;
				}
			}

			if(eng_spaceX != 999)
			{
				selfLabel.spacingX = eng_spaceX;
				
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.spacingX = eng_spaceX;
				}
			}

			if(eng_spaceY != 999)
			{
				selfLabel.spacingY = eng_spaceY;
				
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.spacingY = eng_spaceY;
				}
			}

			// With eng_posY 12 and localPosition.y 100 the label ends at 112; disabling at the end
			// keeps the shift from being added again.
			if(eng_posY != 0) {
				transform.localPosition = new Vector3 ( transform.localPosition.x, transform.localPosition.y + eng_posY, transform.localPosition.z);
			}
		}
		if(Localization.language.Equals("Russia"))
		{
			// Russian reuses the eng_ values for size, spacing and position but keeps the font
			// chosen elsewhere.
			if(eng_fontSize != 0)
			{
				selfLabel.fontSize = eng_fontSize;
				
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.fontSize = eng_fontSize;
				}
			}
			
			if(eng_spaceX != 999)
			{
				selfLabel.spacingX = eng_spaceX;
				
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.spacingX = eng_spaceX;
				}
			}
			
			if(eng_spaceY != 999)
			{
				selfLabel.spacingY = eng_spaceY;
				
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.spacingY = eng_spaceY;
				}
			}
			
			if(eng_posY != 0) {
				transform.localPosition = new Vector3 ( transform.localPosition.x, transform.localPosition.y + eng_posY, transform.localPosition.z);
			}

			
		}

		enabled = false;
	}
}
