using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start (example) as a player would, with typed commands, in a load context of its own,
/// so each run begins with the engine's and the game's static state new, as a new process would.</summary>
sealed class GameRun : AssemblyLoadContext {
	/// <summary>The data folder of this test: PlayerPrefs and saved files; a later run may share it.</summary>
	public readonly string Data;

	GameRun(string data) : base(true) { Data = data ?? Directory.CreateTempSubdirectory("game-test-").FullName; }
	public static GameRun New() { return new GameRun(null); }

	protected override Assembly Load(AssemblyName name) {
		var path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
		return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
	}

	/// <summary>Sets a static field or property of a type in this run's assemblies, as a test's own call.</summary>
	public GameRun Set(string assembly, string type, string member, object value) {
		var t = LoadFromAssemblyName(new AssemblyName(assembly)).GetType(type, true);
		var f = t.GetField(member, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (f != null) f.SetValue(null, value);
		else t.GetProperty(member, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
		return this;
	}

	/// <summary>Starts SCENE with the options and the data folder, types the commands, and returns what it printed;
	/// a run plays once.</summary>
	public string Play(string scene, string commands, params string[] options) { return Play(scene, new StringReader(commands), options); }
	public string Play(string scene, TextReader commands, params string[] options) {
		var program = LoadFromAssemblyName(new AssemblyName("example")).GetType("Program", true);
		var args = new string[options.Length + 3];
		args[0] = scene;
		args[1] = "--data";
		args[2] = Data;
		options.CopyTo(args, 3);
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try { program.GetMethod("Run").Invoke(null, new object[] { args, commands }); }
		finally { Console.SetOut(console); Unload(); }
		return output.ToString();
	}

	/// <summary>Writes a saved file of the data folder (key.json), as an earlier launch would have.</summary>
	public void Save(string key, string json) { File.WriteAllText(Path.Combine(Data, key + ".json"), json); }
	/// <summary>A saved file of the data folder (key.json).</summary>
	public string Saved(string key) { return File.ReadAllText(Path.Combine(Data, key + ".json")); }

	/// <summary>A new run, in a fresh load context, on the same data folder.</summary>
	public GameRun Again() { return new GameRun(Data); }
}
