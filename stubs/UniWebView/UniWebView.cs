// Stand-in for the UniWebView plug-in (an in-game web page); not the real library.
// Nothing is drawn and no network is reached: the view holds the URL it was asked to open (url) and
// Load reports the load complete.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

	public event LoadCompleteDelegate OnLoadComplete;

	public string url;

	public void Load()
	{
		OnLoadComplete?.Invoke(this, true, null);
	}

	public void Show() { }

	public void ShowToolBar(bool animate) { }
}
