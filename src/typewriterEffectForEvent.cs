using UnityEngine;

/// <summary>
/// Types the event label's text out a few characters at a time, then removes itself. It takes the
/// text the label holds when it starts.
/// </summary>
public class typewriterEffectForEvent : MonoBehaviour {
	private const float charsPerSecond = 20f;

	private UILabel label;
	private string fullText;
	private int shownLength = 0;
	private float charsDue = 0f;

	void Start () {
		label = transform.GetComponent<UILabel>();
		fullText = label.text;
		label.text = string.Empty;
	}

	void Update () {
		charsDue += Time.deltaTime * charsPerSecond;
		while(charsDue >= 1f && shownLength < fullText.Length) {
			// A colour tag such as [000000] or [-] comes out whole, so no half tag is shown.
			if(fullText[shownLength] == '[') {
				int tagEnd = fullText.IndexOf(']', shownLength);
				if(tagEnd > 0) shownLength = tagEnd;
			}
			shownLength++;
			charsDue -= 1f;
		}
		label.text = fullText.Substring(0, shownLength);
		if(shownLength >= fullText.Length)
			removeSelf();
	}

	/// <summary>
	/// Stops typing at once and removes the component; the label keeps what it shows.
	/// </summary>
	public void removeSelf() {
		enabled = false;
		Destroy(this);
	}
}
