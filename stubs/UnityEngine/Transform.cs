// Stand-in for the Unity engine's Transform and RectTransform (parent tree, world/local pose, UI layout), written from this project's calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform()
		{
		}

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseOf(value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		/// <summary>
		/// A per-axis product of scales, which matches Unity only when no ancestor rotation mixes
		/// the axes; Unity derives it from the world matrix.
		/// </summary>
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Walks a snapshot of the children, while Unity's enumerator reads the live child list by
		/// index.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, position);
			return parentT == null ? p : parentT.TransformPoint(p);
		}

		internal Vector3 InverseOf(Vector3 world)
		{
			Vector3 p = Quaternion.Inverse(localRotation) * ((parentT == null ? world : parentT.InverseOf(world)) - localPosition);
			return Divide(p, localScale);
		}

		private static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			parent = (object)parent == null ? null : parent.go.tr;
			for (Transform t = parent; t != null; t = t.parentT)
			{
				if (t == this)
				{
					return;
				}
			}
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentT != null)
			{
				parentT.children.Remove(this);
			}
			parentT = parent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				localScale = parent == null ? scale : Divide(scale, parent.lossyScale);
			}
			Engine.Refresh(go);
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.Find(c => c.go.name == part);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		internal virtual void CopyFrom(Transform source)
		{
			localPosition = source.localPosition;
			localRotation = source.localRotation;
			localScale = source.localScale;
		}
	}

	public class RectTransform : Transform
	{
		internal RectTransform()
		{
		}

		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 anchoredPosition { get; set; }

		public Vector2 offsetMax
		{
			get { return anchoredPosition + new Vector2(sizeDelta.x * (1f - pivot.x), sizeDelta.y * (1f - pivot.y)); }
			set
			{
				Vector2 change = value - offsetMax;
				sizeDelta += change;
				anchoredPosition += new Vector2(change.x * pivot.x, change.y * pivot.y);
			}
		}

		/// <summary>
		/// Only width is computed here, from the parent's width and the horizontal anchors; Unity's
		/// rect also carries height and position.
		/// </summary>
		public Rect rect
		{
			get
			{
				float parentWidth = parentT is RectTransform p ? p.rect.width : 0f;
				return new Rect { width = parentWidth * (anchorMax.x - anchorMin.x) + sizeDelta.x };
			}
		}

		internal override void CopyFrom(Transform source)
		{
			base.CopyFrom(source);
			if (source is RectTransform r)
			{
				anchorMin = r.anchorMin;
				anchorMax = r.anchorMax;
				pivot = r.pivot;
				sizeDelta = r.sizeDelta;
				anchoredPosition = r.anchoredPosition;
			}
		}
	}
}
