using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts a fresh engine on its own empty save folder, through the player's own start.
public abstract class GameTest
{
	protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "gametest", Guid.NewGuid().ToString("N"));

	/// Launches the game as the player does: the launch scene, on this test's save folder.
	protected void Launch() { Host.Start(Path.Combine(SaveDir, "save"), Path.Combine(SaveDir, "cloud")); }

	protected void Run(params string[] lines) { foreach (string line in lines) Host.Run(line); }

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static string Label(string objectName)
	{
		GameObject g = GameObject.Find(objectName);
		return g == null ? null : g.GetComponent<UILabel>().text;
	}
}
