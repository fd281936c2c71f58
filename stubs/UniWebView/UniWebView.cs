// Stand-in for the UniWebView plug-in (an in-game web page); not the real library.
// Nothing is drawn and no network is reached: Load records the URL it was asked to open (url, and
// UniWebView.LastUrl for all views) and reports the load complete.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

	public event LoadCompleteDelegate OnLoadComplete;

	/// <summary>The URL the last Load opened.</summary>
	public static string LastUrl { get; private set; }

	public string url;

	public void Load()
	{
		LastUrl = url;
		OnLoadComplete?.Invoke(this, true, null);
	}

	public void Show() { }

	public void ShowToolBar(bool animate) { }
}
