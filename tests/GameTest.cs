using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts a fresh engine on its own empty save folder, through the player's own start.
public abstract class GameTest
{
	protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "gametest", Guid.NewGuid().ToString("N"));

	/// A first launch's way from the permission through the language, logo, title and story to the game guide.
	protected static readonly string[] ToGuide = {
		"call sceneCTL_permission btn_allow", "wait 1", "click English", "call sceneCtl_Logo skipLoadCloudData", "wait 1",
		"click tapSkipLayer", "wait 2", "click tapSkipLayer", "wait 2", "wait 6" };

	/// The same way on past the skipped guide, to the main menu.
	protected static readonly string[] ToMainMenu = ToGuide.Concat(new[] { "call sceneCtl_gameGuide skipGuide", "wait 5" }).ToArray();

	/// Launches the game as the player does: the launch scene, on this test's save folder.
	protected void Launch() { Host.Start(Path.Combine(SaveDir, "save"), Path.Combine(SaveDir, "cloud")); }

	/// A new player: launched and taken to the main menu, then through the given lines.
	protected void NewPlayer(params string[] then) { Launch(); Run(ToMainMenu); Run(then); }

	protected void Run(params string[] lines) { foreach (string line in lines) Host.Run(line); }

	/// A sub-screen opened over the current scene, as its buttons do.
	protected void OpenOver(string subScene) { Run("call GlobatData setAdditiveLevel 0 0.5 1 " + subScene, "wait 2"); }

	/// Taps a skill button, then the QTE button of each symbol it shows, first to last.
	protected void Cast(int slot)
	{
		Run("click skillBtn" + slot);
		for (int i = 0; i < 20; i++)
		{
			GameObject symbol = null;
			foreach (Transform t in GameObject.Find("Panel_Symbol").transform) if (t.gameObject.activeSelf) { symbol = t.gameObject; break; }
			if (symbol == null) return;
			Run("click qteBtn" + symbol.GetComponent<UISprite>().spriteName.Substring("qteSymbol".Length));
		}
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static string Label(string objectName)
	{
		GameObject g = GameObject.Find(objectName);
		return g == null ? null : g.GetComponent<UILabel>().text;
	}

	/// The text of the screen's message label.
	protected static string Message() { return Label("label_message"); }

	/// The message of the panel that asks the player to buy what is missing, or null when none is shown.
	protected static string Ask() { askIAPPanel a = UnityEngine.Object.FindObjectOfType<askIAPPanel>(); return a == null ? null : a.messageLabel.text; }
}
