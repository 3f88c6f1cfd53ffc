// Stand-in for NGUI's layout and scrolling: grid, table, scroll view, centring on a child, wrap content. Nothing is dragged headless.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f, cellHeight = 200f;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

	internal static List<Transform> ActiveChildren(Transform parent) {
		List<Transform> list = new List<Transform>();
		foreach (Transform t in parent)
			if (t.gameObject.activeSelf) list.Add(t);
		return list;
	}

	// One row in child order, centred when the pivot is Center, Top or Bottom.
	public void Reposition() {
		List<Transform> list = ActiveChildren(transform);
		bool centre = pivot == UIWidget.Pivot.Center || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.Bottom;
		float x0 = centre ? -(list.Count - 1) * cellWidth * 0.5f : 0f;
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = new Vector3(x0 + i * cellWidth, 0f, list[i].localPosition.z);
	}

	public Transform GetChild(int i) { return transform.GetChild(i); }
}

public class UITable : MonoBehaviour {
	public int columns;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

	// Rows of `columns` cells (0: one row), each cell the size of the largest child widget.
	public void Reposition() {
		List<Transform> list = UIGrid.ActiveChildren(transform);
		if (list.Count == 0) return;
		float w = 0f, h = 0f;
		foreach (Transform t in list) {
			UIWidget widget = t.GetComponent<UIWidget>();
			if (widget == null) continue;
			w = Mathf.Max(w, widget.width);
			h = Mathf.Max(h, widget.height);
		}
		int cols = columns > 0 && columns < list.Count ? columns : list.Count;
		int rows = (list.Count + cols - 1) / cols;
		bool centre = pivot == UIWidget.Pivot.Center;
		for (int i = 0; i < list.Count; i++) {
			float x = (i % cols) * w, y = -(i / cols) * h;
			if (centre) {
				x -= (cols - 1) * w * 0.5f;
				y += (rows - 1) * h * 0.5f;
			}
			list[i].localPosition = new Vector3(x, y, list[i].localPosition.z);
		}
	}
}

public class UIScrollView : MonoBehaviour {
	public delegate void OnDragNotification();
	public OnDragNotification onDragStarted, onStoppedMoving, onMomentumMove;

	// The resting position: the view's centre, where centring puts its target.
	internal Vector3 mStart;

	void Awake() { mStart = transform.localPosition; }

	public void SetDragAmount(float x, float y, bool updateScrollbars) { }

	public void ResetPosition() { transform.localPosition = mStart; }

	public void UpdatePosition() { }
}

public class UIDragScrollView : MonoBehaviour {
	public UIScrollView scrollView;
}

public class UICenterOnChild : MonoBehaviour {
	public delegate void OnCenterCallback();
	public OnCenterCallback onCloseFinish;
	public GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start() { Recenter(); }

	// Centres the active child nearest to the scroll view's centre.
	public void Recenter() {
		UIScrollView sv = GetComponentInParent<UIScrollView>();
		Vector3 centre = transform.position;
		if (sv != null) {
			Transform p = sv.transform.parent;
			centre = p != null ? p.TransformPoint(sv.mStart) : sv.mStart;
		}
		Transform best = null;
		float bestDistance = float.MaxValue;
		foreach (Transform t in UIGrid.ActiveChildren(transform)) {
			float d = Vector3.Distance(t.position, centre);
			if (d < bestDistance) {
				bestDistance = d;
				best = t;
			}
		}
		if (best != null) CenterOn(best);
	}


	public void CenterOn(Transform target) { CenterOn(target, false); }

	// Moves the scroll view so the target sits at its resting centre; there is no spring, so it is always instant.
	public void CenterOn(Transform target, bool instant) {
		mCenteredObject = target.gameObject;
		UIScrollView sv = GetComponentInParent<UIScrollView>();
		if (sv != null) {
			Transform st = sv.transform, p = st.parent;
			Vector3 offset = (p != null ? p.InverseTransformPoint(target.position) : target.position) - st.localPosition;
			st.localPosition = new Vector3(sv.mStart.x - offset.x, sv.mStart.y - offset.y, st.localPosition.z);
		}
		if (onCloseFinish != null) onCloseFinish();
	}
}

public class UIWrapContent : MonoBehaviour {
	public void Start() { }
}
