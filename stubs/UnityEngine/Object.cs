// Stand-in for UnityEngine.Object, GameObject and Component: the engine's objects, their hierarchy of
// components, and Instantiate, which clones a hierarchy the way Unity's serializer copies it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		internal string objectName = "";

		public string name {
			get { var c = this as Component; return (object)c != null ? c.gameObject.objectName : objectName; }
			set { var c = this as Component; if ((object)c != null) c.gameObject.objectName = value; else objectName = value; }
		}

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) {
			var o = other as Object;
			if (other != null && (object)o == null) return false;
			return this == o;
		}
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null); }
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) EngineHost.ScheduleDestroy(obj, t); }
		public static void DontDestroyOnLoad(Object target) {
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.Root().gameObject.keepOnLoad = true;
		}
		public static Object FindObjectOfType(Type type) {
			foreach (var t in EngineHost.AllTransforms(false))
				foreach (var c in t.gameObject.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, keepOnLoad, destroyPending;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") {}
		public GameObject(string name) {
			objectName = name;
			transform = new Transform();
			Attach(transform);
			EngineHost.roots.Add(transform);
		}

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			EngineHost.Refresh(this);
		}

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) EngineHost.scripts.Add((MonoBehaviour)c);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			// Only m_Type0 of each RequireComponent is added here, while Unity adds every type the
			// attribute names, up to three.
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			EngineHost.Refresh(c);
			return c;
		}

		public Component GetComponent(Type type) {
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() { var all = GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : default(T); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			var list = new List<T>();
			if (includeInactive || activeInHierarchy)
				foreach (var t in EngineHost.Subtree(transform, includeInactive))
					foreach (var c in t.gameObject.components)
						if (!c.destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}
		/// <summary>
		/// Walks up through inactive parents too, while Unity's GetComponentInParent without
		/// includeInactive returns components only from active objects.
		/// </summary>
		public T GetComponentInParent<T>() {
			for (var t = transform; t != null; t = t.parent) {
				var c = t.gameObject.GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A message that no component has a method for is skipped silently here, while Unity's
		/// SendMessage by default logs an error that the message has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (var c in components.ToArray())
				if (!c.destroyed) EngineHost.Send(c, methodName, value == null ? new object[0] : new[] { value });
		}

		/// <summary>The active object of that name, or the one at that path from a root ("a/b").</summary>
		public static GameObject Find(string name) {
			int slash = name.IndexOf('/');
			foreach (var t in EngineHost.AllTransforms(false)) {
				if (slash < 0 ? t.gameObject.objectName == name : t.parent == null && t.gameObject.objectName == name.Substring(0, slash)) {
					var found = slash < 0 ? t : t.FindChild(name.Substring(slash + 1));
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		[SerializeField] internal bool m_Enabled = true;
		internal bool enabledState;
		public bool enabled {
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; EngineHost.Refresh(this); }
		}
		public bool isActiveAndEnabled { get { return enabledState; } }
		internal virtual void OnEngineEnable() {}
	}

	/// <summary>Clones a hierarchy as Unity's serializer does: public and [SerializeField] fields of serializable
	/// types are copied, references into the cloned hierarchy are pointed at the clone's own parts.</summary>
	static class Cloner {
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			// Anything other than a GameObject or a Component comes back as the same object,
			// uncopied, while Unity's Instantiate returns a new copy of such objects too, for
			// example of a ScriptableObject.
			if ((object)srcGo == null) return original;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			var root = CloneObject(srcGo, null, map, pairs);
			root.objectName = srcGo.objectName + "(Clone)";
			root.transform.localPosition = position ?? srcGo.transform.position;
			root.transform.localRotation = rotation ?? srcGo.transform.rotation;
			foreach (var p in pairs) CopyFields(p.Key, p.Value, p.Key.GetType(), map, 0);
			EngineHost.Refresh(root);
			return map[original];
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs) {
			var go = new GameObject(src.objectName);
			go.activeSelfFlag = src.activeSelfFlag;
			if (parent != null) go.transform.Reparent(parent);
			var st = src.transform;
			go.transform.localPosition = st.localPosition;
			go.transform.localRotation = st.localRotation;
			go.transform.localScale = st.localScale;
			map[src] = go;
			map[st] = go.transform;
			foreach (var c in src.components) {
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (var child in st.children)
				if (!child.gameObject.destroyed) CloneObject(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth) {
			for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(Fields))
					if (IsSerialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static bool IsSerialized(FieldInfo f) {
			if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializable(f.FieldType, true);
		}

		static bool IsSerializable(Type t, bool allowCollection) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return allowCollection && IsSerializable(t.GetGenericArguments()[0], false);
			if (t.Namespace == "UnityEngine" && (t.IsValueType || t == typeof(AnimationCurve))) return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth) {
			// A null field stays null in the clone, while Unity's serializer gives a null field of
			// a plain serializable class a new default instance.
			if (v == null) return null;
			var o = v as Object;
			if ((object)o != null) { if (!o) return null; Object m; return map.TryGetValue(o, out m) ? m : o; }
			var t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return v;
			var array = v as Array;
			if (array != null) {
				var copy = Array.CreateInstance(t.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
				return copy;
			}
			var list = v as IList;
			if (list != null) {
				var copy = (IList)Activator.CreateInstance(t);
				foreach (var e in list) copy.Add(CopyValue(e, map, depth));
				return copy;
			}
			if (t.IsValueType && t.Namespace == "UnityEngine") return v;
			// Plain classes nested deeper than this come back null in the clone, while Unity's
			// serializer uses a depth limit of ten.
			if (depth > 7) return null;
			var n = t.GetConstructor(Fields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, n, t, map, depth + 1);
			return n;
		}
	}
}
