// Stand-in for the Facebook Unity SDK (FB, FBResult); not the real library.
// No Facebook is reached: Init works and calls back, nobody is logged in, and a login, feed or app request
// answers "cancelled".
using System;
using System.Collections.Generic;

public static class FB
{
	const string Cancelled = "{\"is_logged_in\":false,\"cancelled\":true}";

	public static bool IsLoggedIn => false;
	public static string UserId => string.Empty;

	public static void Init(Action onInitComplete, Action<bool> onHideUnity = null) => onInitComplete();

	public static void Login(string scope, Action<FBResult> callback) => callback(new FBResult(Cancelled));

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties,
		Action<FBResult> callback) => callback(new FBResult(Cancelled));

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients,
		string data, string title, Action<FBResult> callback) => callback(new FBResult(Cancelled));
}

public class FBResult
{
	public FBResult(string text) { Text = text; }

	public string Text { get; }
}
