// The start: plays the host's part that Unity plays on a device. It loads a scene (built in code by the
// builders in Scenes/), runs the frame loop at a fixed 60 frames a second of game time, and takes a
// player's input as typed commands, one a line, running frames only when told.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	const float FrameTime = 1f / 60f;
	static readonly Dictionary<string, string> options = new Dictionary<string, string>();

	/// <summary>An option given on the command line as --name value (or --name alone).</summary>
	internal static string Option(string name, string fallback = null) { string v; return options.TryGetValue(name, out v) ? v : fallback; }

	public static int Main(string[] args) { return Run(args, Console.In); }

	public static int Run(string[] args, TextReader input) {
		if (args.Length == 0) {
			Console.WriteLine("usage: example SCENE [--data DIR] [--seed N] [--state game|autoplay|playRecord] [--song Song1..Song6] [--force] [--wav FILE]");
			return 2;
		}
		for (int i = 1; i < args.Length; i++)
			if (args[i].StartsWith("--")) options[args[i].Substring(2)] = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[++i] : "true";
		if (Option("data") != null) EngineHost.SetPersistentDataPath(Path.GetFullPath(Option("data")));
		if (Option("seed") != null) UnityEngine.Random.InitState(int.Parse(Option("seed")));
		if (Option("wav") != null) AudioDevice.WriteTo(Option("wav"));
		EngineHost.SetTimeStep(FrameTime);
		Scenes.Register();
		EngineHost.LoadScene(args[0]);

		string line;
		while ((line = input.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			try { Command(line); } catch (Exception e) { Console.WriteLine("! " + e.Message); }
		}
		EngineHost.Quit();
		return 0;
	}

	static void Command(string line) {
		var words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "wait": Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameTime)); break;
		case "tap": { var p = Point(rest); Touch(p, TouchPhase.Began, true, false, true); Touch(p, TouchPhase.Ended, false, true, false); NoTouch(); break; }
		case "down": { held = Point(rest); Touch(held.Value, TouchPhase.Began, true, false, true); break; }
		case "up": if (held != null) { Touch(held.Value, TouchPhase.Ended, false, true, false); held = null; NoTouch(); } break;
		case "click": Input(rest, true); break;
		case "press": Input(rest, false); break;
		case "gui": EngineHost.PressGuiButton(rest); Frames(1); break;
		case "type": { var parts = rest.Split(new[] { ' ' }, 2); Find(parts[0]).GetComponent<UIInput>().value = parts.Length > 1 ? parts[1] : ""; break; }
		case "pause": EngineHost.Pause(true); break;
		case "resume": EngineHost.Pause(false); break;
		case "scene": EngineHost.LoadScene(rest); break;
		case "show": Show(rest); break;
		default: Console.WriteLine("! unknown command: " + words[0]); break;
		}
	}

	// ---- frames and touches ----
	static Vector2? held;
	static void Frames(int n) {
		for (int i = 0; i < n; i++) {
			if (held != null) EngineHost.SetInput(new[] { new Touch { fingerId = 0, position = held.Value, phase = TouchPhase.Stationary } }, held.Value, false, false, true);
			EngineHost.Step();
		}
	}
	static void Touch(Vector2 p, TouchPhase phase, bool down, bool up, bool pressed) {
		EngineHost.SetInput(new[] { new Touch { fingerId = 0, position = p, phase = phase } }, p, down, up, pressed);
		EngineHost.Step();
	}
	static void NoTouch() { EngineHost.SetInput(new Touch[0], Vector3.zero, false, false, false); }
	static Vector2 Point(string text) {
		var xy = text.Split(' ');
		return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
	}

	/// <summary>What NGUI's input sends to the object under a touch: OnPress(true), OnClick, OnPress(false);
	/// refused when the object has no enabled collider, as NGUI's input needs one.</summary>
	static void Input(string path, bool click) {
		var go = Find(path);
		var collider = go.GetComponent<Collider>();
		if (collider == null || !collider.enabled) { Console.WriteLine("! " + path + " has no enabled collider"); return; }
		EngineHost.Step(() => {
			go.SendMessage("OnPress", true);
			if (click) go.SendMessage("OnClick");
			go.SendMessage("OnPress", false);
		});
	}

	// ---- finding and showing objects ----
	static IEnumerable<Transform> All(Transform t) {
		if (!t.gameObject.activeSelf) yield break;
		yield return t;
		foreach (Transform c in t) foreach (var d in All(c)) yield return d;
	}
	static IEnumerable<Transform> Live() { return EngineHost.rootObjects.SelectMany(g => All(g.transform)); }
	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	/// <summary>The live object at that path from a root, or else the newest live one whose path ends with it.</summary>
	internal static GameObject Find(string path) {
		var all = Live().ToList();
		var t = all.FirstOrDefault(x => PathOf(x) == path) ?? all.LastOrDefault(x => PathOf(x).EndsWith("/" + path));
		if (t == null) throw new Exception("no live object " + path);
		return t.gameObject;
	}

	static void Show(string path) {
		var from = path.Length > 0 ? All(Find(path).transform) : Live();
		foreach (var t in from) {
			var parts = new List<string>();
			var label = t.GetComponent<UILabel>();
			if (label != null) parts.Add("\"" + label.text.Replace("\n", "\\n") + "\"");
			var sprite = t.GetComponent<UISprite>();
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) parts.Add("sprite " + sprite.spriteName);
			var widget = t.GetComponent<UIWidget>();
			if (widget != null && widget.alpha < 1) parts.Add("alpha " + widget.alpha.ToString("0.##", CultureInfo.InvariantCulture));
			var renderer = t.GetComponent<SpriteRenderer>();
			if (renderer != null && Camera.main != null) {
				var s = Camera.main.WorldToScreenPoint(t.position);
				parts.Add(string.Format(CultureInfo.InvariantCulture, "at {0:0} {1:0}", s.x, s.y));
				if (renderer.color.a < 1) parts.Add("alpha " + renderer.color.a.ToString("0.##", CultureInfo.InvariantCulture));
			}
			var collider = t.GetComponent<Collider>();
			if (collider != null && collider.enabled) parts.Add("[clickable]");
			Console.WriteLine(PathOf(t) + (parts.Count > 0 ? "  " + string.Join("  ", parts) : ""));
		}
		foreach (var text in EngineHost.guiTexts) Console.WriteLine("GUI " + text.Replace("\n", "\\n"));
	}
}
