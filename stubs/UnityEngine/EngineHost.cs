// Stand-in for the engine's player loop. The host program (example/) registers scene builders, sets the
// screen, the input and the time step, and runs frames; here the engine sends the scripts their messages
// in Unity's order: Awake and OnEnable on activation, Start before the first Update, then each frame
// Update, coroutines, LateUpdate, OnGUI, the audio device, end-of-frame coroutines, and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int frame;
		static bool building;
		static string pendingScene;

		/// <summary>The scene now shown.</summary>
		public static string sceneName { get; private set; }
		/// <summary>The live root objects, in order.</summary>
		public static IEnumerable<GameObject> rootObjects { get { return roots.Select(t => t.gameObject).ToArray(); } }

		/// <summary>Registers the code that builds a scene's objects; SceneManager.LoadScene runs it.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		/// <summary>Loads a scene now, as the player does at start-up.</summary>
		public static void LoadScene(string name) { pendingScene = null; LoadSceneNow(name); }
		internal static void RequestScene(string name) { pendingScene = name; }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetTimeStep(float seconds) { Time.deltaTime = seconds; }
		public static void SetPersistentDataPath(string path) { Application.dataPath = path; }

		/// <summary>The touches and the mouse button of the coming frame.</summary>
		public static void SetInput(Touch[] touches, Vector3 mousePosition, bool down, bool up, bool held) {
			Input.touchArray = touches;
			Input.mouse = mousePosition;
			Input.buttonDown = down;
			Input.buttonUp = up;
			Input.button = held;
		}
		/// <summary>Makes GUILayout.Button with this text return true once in the coming frame.</summary>
		public static void PressGuiButton(string text) { GUILayout.pressed = text; }
		/// <summary>The GUI buttons and labels drawn in the last frame.</summary>
		public static IEnumerable<string> guiTexts { get { return GUILayout.drawn.ToArray(); } }

		/// <summary>Runs one frame; beforeUpdate runs after Start and before Update, where input events are sent.</summary>
		public static void Step(Action beforeUpdate = null) {
			frame++;
			Time.time += Time.deltaTime;
			RunStarts();
			if (beforeUpdate != null) beforeUpdate();
			ForEachScript("Update");
			RunCoroutines(false);
			ForEachScript("LateUpdate");
			GUILayout.drawn.Clear();
			ForEachScript("OnGUI");
			GUILayout.pressed = null;
			AudioDevice.Pull(Time.deltaTime);
			RunCoroutines(true);
			for (int i = 0; i < destroyQueue.Count; i++)
				if (Time.time >= destroyQueue[i].Value) { DestroyNow(destroyQueue[i].Key); destroyQueue.RemoveAt(i--); }
			scripts.RemoveAll(s => s.destroyed);
			if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadSceneNow(s); }
		}

		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		public static void Quit() {
			Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			AudioDevice.Close();
		}
		static void Broadcast(string message, params object[] args) {
			foreach (var s in scripts.ToArray()) if (!s.destroyed) Send(s, message, args);
		}

		static void LoadSceneNow(string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			foreach (var t in roots.ToArray()) if (!t.gameObject.keepOnLoad) DestroyNow(t.gameObject);
			var before = new HashSet<Transform>(roots);
			building = true;
			try { build(); } finally { building = false; }
			sceneName = name;
			foreach (var t in roots.ToArray()) if (!before.Contains(t)) Refresh(t.gameObject);
		}

		static void RunStarts() {
			foreach (var s in scripts.ToArray()) {
				if (s.started || !s.enabledState || s.destroyed || s.gameObject.destroyPending) continue;
				s.started = true;
				var routine = Send(s, "Start") as System.Collections.IEnumerator;
				if (routine != null && !s.destroyed) s.StartCoroutine(routine);
			}
		}
		static void ForEachScript(string message) {
			foreach (var s in scripts.ToArray())
				if (s.started && s.enabledState && !s.destroyed) Send(s, message);
		}
		static void RunCoroutines(bool endOfFrame) {
			foreach (var co in coroutines.ToArray())
				if (!co.done && co.Ready(endOfFrame)) co.Advance();
			coroutines.RemoveAll(c => c.done);
		}

		// ---- lifecycle ----
		internal static void Refresh(GameObject go) {
			if (building) return;
			foreach (var t in Subtree(go.transform, true))
				foreach (var c in t.gameObject.components.ToArray()) Refresh(c);
		}
		internal static void Refresh(Component c) {
			if (building || c.destroyed) return;
			bool active = c.gameObject.activeInHierarchy;
			if (active && !c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
				if (c.destroyed) return;
				active = c.gameObject.activeInHierarchy;
			}
			var mb = c as MonoBehaviour;
			if (!active && mb != null) mb.StopAllCoroutines();
			var b = c as Behaviour;
			if (b == null) return;
			bool on = active && b.enabled;
			if (on == b.enabledState) return;
			b.enabledState = on;
			if (on) { b.OnEngineEnable(); Send(c, "OnEnable"); }
			else Send(c, "OnDisable");
		}

		internal static void ScheduleDestroy(Object obj, float t) {
			if (t <= 0) {
				var go = obj as GameObject;
				if ((object)go != null) go.destroyPending = true;
			}
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			var go = obj as GameObject;
			if ((object)go != null) {
				var all = Subtree(go.transform, true).ToList();
				foreach (var t in all) foreach (var c in t.gameObject.components) Disable(c);
				foreach (var t in all) { t.gameObject.destroyed = true; foreach (var c in t.gameObject.components) c.destroyed = true; }
				(go.transform.parentTransform == null ? roots : go.transform.parentTransform.children).Remove(go.transform);
				return;
			}
			var comp = obj as Component;
			if ((object)comp != null) {
				if (comp is Transform) return;
				Disable(comp);
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}
		static void Disable(Component c) {
			if (c.destroyed) return;
			var b = c as Behaviour;
			if (b != null && b.enabledState) { b.enabledState = false; Send(c, "OnDisable"); }
			var mb = c as MonoBehaviour;
			if (mb != null) mb.StopAllCoroutines();
		}

		// ---- queries ----
		internal static IEnumerable<Transform> Subtree(Transform root, bool includeInactive) {
			if (!includeInactive && !root.gameObject.activeSelfFlag) yield break;
			yield return root;
			foreach (var child in root.children.ToArray())
				foreach (var t in Subtree(child, includeInactive)) yield return t;
		}
		internal static IEnumerable<Transform> AllTransforms(bool includeInactive) {
			foreach (var r in roots.ToArray())
				foreach (var t in Subtree(r, includeInactive))
					if (!t.gameObject.destroyed) yield return t;
		}

		// ---- messages ----
		/// <summary>A method of that name on the type or its bases, public or not; argCount -1 takes any.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int argCount) {
			var key = (type, name, argCount);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (var t = type; t != null && found == null && t != typeof(Component); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && (argCount < 0 || m.GetParameters().Length == argCount));
			methods[key] = found;
			return found;
		}
		/// <summary>Calls the message on the component if it has it; an exception is logged, as Unity does.</summary>
		internal static object Send(Component c, string message, params object[] args) {
			var m = FindMethod(c.GetType(), message, args.Length);
			if (m == null) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
	}
}
