// The start: does the host's (Unity's) part. Sets the save and cloud folders, registers the scenes,
// loads the launch scene and runs typed commands (wait, click, call, load, show, quit) from a script
// file or standard input.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string save = "save", cloud = "cloud", script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--save") save = args[++i];
			else if (args[i] == "--cloud") cloud = args[++i];
			else script = args[i];
		}
		Host.Start(save, cloud);
		TextReader input = script == null ? Console.In : new StreamReader(script);
		string line;
		while (!Application.isQuitting && (line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (!Host.Run(line)) break;
		}
		return 0;
	}
}

/// The host's commands, shared with the tests.
public static class Host
{
	public static void Start(string save, string cloud)
	{
		Engine.Reset();
		Application.persistentDataPath = Path.GetFullPath(save);
		Parse.ParseServer.Folder = Path.GetFullPath(cloud);
		Scenes.RegisterAll();
		Engine.OnMainThread(() => { Engine.LoadLevel("Permission"); return true; });
	}

	/// Runs one command line; false for quit.
	public static bool Run(string line) { return Engine.OnMainThread(() => RunLine(line)); }

	static bool RunLine(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "wait": Engine.RunSeconds(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); break;
			case "click": Click(string.Join(" ", w.Skip(1))); break;
			case "drag": Drag(w[1], w[2]); break;
			case "call": Call(w[1], w[2], w.Skip(3).ToArray()); break;
			case "type": TypeText(w[1], string.Join(" ", w.Skip(2))); break;
			case "scroll": Scroll(w[1], int.Parse(w[2])); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Step(); break;
			case "load": Application.LoadLevel(w[1]); Engine.Step(); break;
			case "show": Console.Write(Show()); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
		return !Application.isQuitting;
	}

	/// What a tap does in NGUI: OnPress(true), OnPress(false) and OnClick to the active object of that name.
	public static void Click(string name)
	{
		GameObject g = Active(name);
		UIButton button = g == null ? null : g.GetComponents<UIButton>().FirstOrDefault();
		if (g == null) Console.WriteLine("no active object called " + name);
		else if (button != null && !button.isEnabled) Console.WriteLine(name + " is disabled");
		else
		{
			g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// NGUI's part of a drag: the drag starts on the active item NAME and is released over the active object TARGET.
	public static void Drag(string name, string target)
	{
		UIDragDropItem item = Active(name)?.GetComponent<UIDragDropItem>();
		GameObject surface = Active(target);
		if (item == null || surface == null) Console.WriteLine("no active drag item " + name + " or no active " + target);
		else Engine.Guard(() => { item.StartDragging(); item.StopDragging(surface); });
	}

	static GameObject Active(string name)
	{
		return Engine.Roots().SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).FirstOrDefault(x => x.name == name);
	}

	/// What typing into an NGUI input field does: the text (maybe empty) becomes the value of the active UIInput of that name.
	public static void TypeText(string name, string text)
	{
		UIInput input = Engine.Roots().SelectMany(r => r.GetComponentsInChildren<UIInput>()).FirstOrDefault(x => x.name == name);
		if (input == null) Console.WriteLine("no active input called " + name);
		else input.value = text;
	}

	/// A drag of the active list called NAME (its scroll view or its wrap content) by ROWS rows, positive towards its end.
	public static void Scroll(string name, int rows)
	{
		UIWrapContent wrap = Active(name)?.GetComponentInChildren<UIWrapContent>();
		if (wrap == null) Console.WriteLine("no active list called " + name);
		else wrap.Drag(rows);
	}

	/// What a button's EventDelegate does: a public method of the live component (or a static one).
	public static object Call(string typeName, string method, params string[] args)
	{
		Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
		MethodInfo m = type?.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
			.Where(x => x.Name == method && x.GetParameters().Length >= args.Length && x.GetParameters().Skip(args.Length).All(p => p.IsOptional))
			.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
		if (m == null) { Console.WriteLine("no method " + typeName + "." + method + " for " + args.Length + " arguments"); return null; }
		object target = null;
		if (!m.IsStatic)
		{
			target = UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
			if (target == null) { Console.WriteLine("no live " + typeName); return null; }
		}
		ParameterInfo[] ps = m.GetParameters();
		object[] values;
		try { values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : System.Type.Missing).ToArray(); }
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException)
		{ Console.WriteLine("bad argument for " + typeName + "." + method + ": " + e.Message); return null; }
		object result = null;
		Engine.Guard(() => result = m.Invoke(target, values));
		if (m.ReturnType != typeof(void)) Console.WriteLine(typeName + "." + method + " = " + result);
		return result;
	}

	static object Convert(string s, Type t)
	{
		if (t.IsEnum) return Enum.Parse(t, s);
		if (t == typeof(string)) return s;
		return System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// The scene as a person sees it: active objects by depth, with label texts and sprite names.
	public static string Show()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		sb.AppendLine("[scene " + Application.loadedLevelName + "]");
		foreach (GameObject r in Engine.Roots().Where(r => r.activeInHierarchy)) Show(r.transform, 0, sb);
		return sb.ToString();
	}

	/// A bare placeholder (no text, no sprite, nothing shown under it) is left out, as nobody sees it.
	static bool Show(Transform t, int depth, System.Text.StringBuilder sb)
	{
		string line = new string(' ', depth * 2) + t.name;
		UILabel label = t.GetComponents<UILabel>().FirstOrDefault();
		UISprite sprite = t.GetComponents<UISprite>().FirstOrDefault();
		if (label != null && !string.IsNullOrEmpty(label.text)) line += " \"" + label.text.Replace("\n", "\\n") + "\"";
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) line += " <" + sprite.spriteName + ">";
		System.Text.StringBuilder below = new System.Text.StringBuilder();
		bool any = false;
		foreach (Transform c in t) if (c.gameObject.activeSelf) any |= Show(c, depth + 1, below);
		if (!any && label == null && sprite == null && Engine.IsPlaceholder(t.gameObject)) return false;
		sb.AppendLine(line).Append(below);
		return true;
	}
}
