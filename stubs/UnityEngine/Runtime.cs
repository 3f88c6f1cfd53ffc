// Stand-in for the engine's runtime services: time, input, application, player preferences, device
// information, the log, the immediate-mode GUI (nothing is drawn: the host presses a button by its text),
// scene loading and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; } = 1f / 60f;
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
	public static class Input {
		internal static Touch[] touchArray = new Touch[0];
		internal static Vector3 mouse;
		internal static bool buttonDown, buttonUp, button;
		public static Touch[] touches { get { return (Touch[])touchArray.Clone(); } }
		public static int touchCount { get { return touchArray.Length; } }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is ever reported, and any other index gives false in this stub, unlike
		/// Unity, which also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int b) { return b == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && buttonUp; }
		public static bool GetMouseButton(int b) { return b == 0 && button; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public static class Application {
		internal static string dataPath;
		public static int targetFrameRate { get; set; }
		/// <summary>
		/// This always reports a local network, unlike Unity, which reports the device's current
		/// connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		/// <summary>The folder a setting chose for saved data (the host's --data option).</summary>
		public static string persistentDataPath {
			get {
				if (dataPath == null) dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "game");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
		}
		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
	}

	public static class QualitySettings {
		static int level;
		/// <summary>
		/// The index is only stored and no setting changes, unlike Unity, which applies the chosen
		/// level.
		/// </summary>
		public static void SetQualityLevel(int index) { level = index; }
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }
	public static class SystemInfo {
		/// <summary>
		/// The device type, model and graphics names are fixed values here, unlike Unity, which
		/// reports the real hardware.
		/// </summary>
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
		public static string deviceModel { get { return "Stand-in device"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static string graphicsDeviceVendor { get { return "None"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		/// <summary>
		/// This gives the core count, unlike Unity, which gives the processor's name.
		/// </summary>
		public static string processorType { get { return Environment.ProcessorCount + " cores"; } }
	}

	/// <summary>Kept in playerprefs.json under Application.persistentDataPath, so a later run reads what one saved.</summary>
	public static class PlayerPrefs {
		class Store { public Dictionary<string, int> ints = new Dictionary<string, int>(); public Dictionary<string, float> floats = new Dictionary<string, float>(); public Dictionary<string, string> strings = new Dictionary<string, string>(); }
		static Store store;
		static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		static Store S { get { return store ?? (store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file), options) : new Store()); } }
		static T Get<T>(Dictionary<string, T> d, string key, T defaultValue) { T v; return d.TryGetValue(key, out v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(S.ints, key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(S.floats, key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(S.strings, key, defaultValue); }
		public static void SetInt(string key, int value) { S.ints[key] = value; }
		public static void SetFloat(string key, float value) { S.floats[key] = value; }
		public static void SetString(string key, string value) { S.strings[key] = value; }
		public static bool HasKey(string key) { return S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key); }
		public static void Save() { if (store != null) File.WriteAllText(file, JsonSerializer.Serialize(store, options)); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }
	public interface ILogger {
		bool logEnabled { get; set; }
		void Log(object message);
		void LogFormat(LogType logType, string format, params object[] args);
	}
	/// <summary>Writes log lines to standard output; warnings and errors are marked.</summary>
	public static class Debug {
		class Logger : ILogger {
			public bool logEnabled { get; set; } = true;
			public void Log(object message) { Write(LogType.Log, message); }
			public void LogFormat(LogType logType, string format, params object[] args) { Write(logType, string.Format(format, args)); }
			internal void Write(LogType type, object message) {
				if (!logEnabled) return;
				string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "Warning: " : type + ": ";
				Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
			}
		}
		static readonly Logger log = new Logger();
		public static ILogger logger { get { return log; } }
		public static void Log(object message) { log.Write(LogType.Log, message); }
		public static void LogWarning(object message) { log.Write(LogType.Warning, message); }
		public static void LogError(object message) { log.Write(LogType.Error, message); }
		public static void LogException(Exception exception) { log.Write(LogType.Exception, exception); }
		public static void LogFormat(string format, params object[] args) { log.Write(LogType.Log, string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { log.Write(LogType.Warning, string.Format(format, args)); }
	}

	public static class GUI {
		public static void Label(Rect position, string text) { GUILayout.drawn.Add(text); }
	}
	public sealed class GUILayoutOption {}
	public static class GUILayout {
		internal static string pressed;
		internal static readonly List<string> drawn = new List<string>();
		public static void BeginArea(Rect screenRect) {}
		public static void EndArea() {}
		/// <summary>True once in the frame the host pressed the button with this text.</summary>
		public static bool Button(string text, params GUILayoutOption[] options) {
			drawn.Add("[" + text + "]");
			if (pressed != text) return false;
			pressed = null;
			return true;
		}
		/// <summary>
		/// Width and Height ignore their size, unlike Unity, whose options set the control's
		/// laid-out width or height.
		/// </summary>
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute {}
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute {}
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName); }
	}
}
