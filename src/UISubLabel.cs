/*
 * Chooses a font for a label and its direct child labels from the current language. It prefers an
 * assigned per-language font and falls back to GlobatData's localized font. Update applies the
 * font once and then sets fontIsSet, which stops further attempts and lets UILocalizeLabelAdjustor
 * proceed. setTextContent writes the same text to the label and its children and applies a font
 * only while fontIsSet is false. setFontSize sets the size on all of them.
 */
using UnityEngine;

public class UISubLabel : MonoBehaviour {

	public bool localizeFont = true;
	public bool fontIsSet = false;

	public Font fixFont_EN;
	public Font fixFont_CT;	
	public Font fixFont_CS;	
	public Font fixFont_Russia;
	
	private UILabel selfLabel;
	
	// Use this for initialization
	void Start () {
		selfLabel = transform.gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if(localizeFont && !fontIsSet)
		{
			Font lFont = null;

			// A language whose own font is null fails its branch and falls through to the global
			// font. If that is also null nothing changes, and the next frame tries again.
			if(GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CT && fixFont_CT != null)
			{
				lFont = fixFont_CT;
			}
			else if(GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CS && fixFont_CS != null)
			{
				lFont = fixFont_CS;
			}
			else if(GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_EN && fixFont_EN != null)
			{
				lFont = fixFont_EN;
			}
			else if(GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_Russia && fixFont_Russia != null)
			{
				lFont = fixFont_Russia;
			}
			else if(GlobatData.getLocalizeFont() != null)
			{
				lFont = GlobatData.getLocalizeFont();
			}

			if(lFont != null)
			{
				selfLabel.trueTypeFont = lFont;

				foreach (Transform child in transform)
				{
					UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
					if(lChildLabel == null)
					{
						continue;
					}
					lChildLabel.trueTypeFont = lFont;
				}

				fontIsSet = true;
			}
		}
	}

	public void setTextContent(string text)
	{
		Font lFont = null;
		
		// Caching the label here lets callers set text before Start has run.
		if(selfLabel == null)
		{
			selfLabel = transform.gameObject.GetComponent<UILabel>();
		}

		// Only the CT and EN overrides are checked here; CS and Russian use the global font.
		if(localizeFont)
		{
			if(GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_CT && fixFont_CT != null)
			{
				lFont = fixFont_CT;
			}
			else if(GlobatData.getLocalizeValue() == GlobatData.localizeValue.Language_EN && fixFont_EN != null)
			{
				lFont = fixFont_EN;
			}
			else if(GlobatData.getLocalizeFont() != null)
			{
				lFont = GlobatData.getLocalizeFont();
			}
		}

		if ( localizeFont && lFont != null  && !fontIsSet)
		{
			selfLabel.trueTypeFont = lFont;
		}

		selfLabel.text = text;

		foreach (Transform child in transform)
		{
			UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();

			if(lChildLabel == null)
			{
				continue;
			}

			lChildLabel.text = text;
			
			if(localizeFont && lFont != null && !fontIsSet)
			{
				lChildLabel.trueTypeFont = lFont;
			}
		}


	}

	public void setFontSize(int size)
	{
		// Needs selfLabel to have been set by Start or setTextContent first.
		selfLabel.fontSize = size;
		
		foreach (Transform child in transform)
		{
			UILabel lChildLabel = child.gameObject.GetComponent<UILabel>();
			if(lChildLabel == null)
			{
				continue;
			}
			lChildLabel.fontSize = size;
		}
	}
}
