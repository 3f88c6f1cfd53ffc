// Stand-in for UnityEngine.Transform: position, rotation and scale in a parent/child hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 position {
			get { return parentTransform == null ? m_LocalPosition : parentTransform.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? m_LocalRotation : parentTransform.rotation * m_LocalRotation; }
			set { m_LocalRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 lossyScale {
			get { return parentTransform == null ? m_LocalScale : Vector3.Scale(parentTransform.lossyScale, m_LocalScale); }
		}

		public Vector3 TransformPoint(Vector3 point) {
			var p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 point) {
			var p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition), m_LocalScale);
		}
		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public void SetParent(Transform parent, bool worldPositionStays) {
			if (ReferenceEquals(parent, parentTransform)) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			Reparent(parent);
			if (worldPositionStays) {
				position = wp;
				rotation = wr;
				m_LocalScale = parent == null ? ws : Divide(ws, parent.lossyScale);
			}
			EngineHost.Refresh(gameObject);
		}
		internal void Reparent(Transform parent) {
			(parentTransform == null ? EngineHost.roots : parentTransform.children).Remove(this);
			parentTransform = parent;
			(parent == null ? EngineHost.roots : parent.children).Add(this);
		}
		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return (parentTransform == null ? EngineHost.roots : parentTransform.children).IndexOf(this); }
		/// <summary>The descendant at a path of child names such as "Ground/Area", or null.</summary>
		public Transform FindChild(string path) {
			var t = this;
			foreach (var part in path.Split('/')) {
				t = t.children.Find(c => c.gameObject.objectName == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform Find(string path) { return FindChild(path); }
		/// <summary>
		/// The loop runs over a copy taken at the call, so children moved away inside a foreach are
		/// still visited, unlike Unity, whose enumerator reads the live child list by index and can
		/// skip some.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
