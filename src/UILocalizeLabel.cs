/*
 * Applies GlobatData's localized font to a label and its direct children, retrying each frame
 * until a font is returned. It also caps the line count for Russian when MaxLines_Russia is
 * nonzero.
 */
using UnityEngine;

public class UILocalizeLabel : MonoBehaviour {
	
	public bool localizeFont = true;
	public bool fontIsSet = false;
	
	private UILabel selfLabel;

	public int MaxLines_Russia = 0;

	int xSpace_CT = 10;
	int xSpace_EN = 1;

	// Use this for initialization
	void Start () {
		selfLabel = transform.gameObject.GetComponent<UILabel>();

		if(MaxLines_Russia != 0 )
		{
			if(GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_Russia)
				selfLabel.maxLineCount = MaxLines_Russia;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// fontIsSet is never changed here, so once a font exists it is reapplied every frame.
		if(localizeFont && !fontIsSet)
		{
			Font lFont = GlobatData.getLocalizeFont();
			if(lFont != null)
			{
				selfLabel.trueTypeFont = GlobatData.getLocalizeFont();
				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					lChildLabel.trueTypeFont = lFont;
				}

				if (Localization.language.Equals("English"))
				{
					selfLabel.spacingX = xSpace_EN;
				}
				else
				{
					selfLabel.spacingX = xSpace_CT;
				}
			}
		}
	}
}
