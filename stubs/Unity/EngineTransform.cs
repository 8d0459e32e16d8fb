// Stand-in for the engine's Transform (Unity): local position, rotation and scale under a parent,
// written from the calls in src/.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform value, bool worldPositionStays)
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			bool was = gameObject.activeInHierarchy;
			parentTransform = value;
			if (value != null) value.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
			if (gameObject.inWorld && was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject, !was);
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// <summary>
		/// Multiplies scales axis by axis and ignores any parent rotation, unlike Unity, whose
		/// lossyScale comes from the full world matrix and differs under a rotated, non-uniformly
		/// scaled parent.
		/// </summary>
		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 v) { position = position + rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children) if (child.name == part) { next = child; break; }
				if (next == null) return null;
				current = next;
			}
			return current;
		}
		public Transform FindChild(string path) { return Find(path); }
	}
}
