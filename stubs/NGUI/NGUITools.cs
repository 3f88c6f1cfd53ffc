// Stand-in for NGUI's NGUITools: adding children and widgets, activating and destroying.
using UnityEngine;

public static class NGUITools {
	public static GameObject AddChild(GameObject parent) {
		GameObject go = new GameObject();
		Attach(go, parent);
		return go;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = Object.Instantiate(prefab);
		Attach(go, parent);
		return go;
	}

	static void Attach(GameObject go, GameObject parent) {
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	public static T AddWidget<T>(GameObject go) where T : UIWidget {
		return AddWidget<T>(go, int.MaxValue);
	}

	// int.MaxValue puts the widget one above the highest depth under go.
	public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget {
		if (depth == int.MaxValue) {
			depth = 0;
			foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = System.Math.Max(depth, w.depth + 1);
		}
		GameObject child = AddChild(go);
		child.name = typeof(T).Name;
		T widget = child.AddComponent<T>();
		widget.depth = depth;
		return widget;
	}

	public static void SetActive(GameObject go, bool state) {
		go.SetActive(state);
	}

	public static void Destroy(Object obj) {
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
