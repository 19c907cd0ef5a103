// Stand-in for the Unity engine: Transform (hierarchy; position = parent's position + localPosition).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform up_;

		public Vector3 localPosition { get; set; }
		internal Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			// Adds only the parent's position, ignoring its rotation and scale; Unity instead
			// transforms localPosition by the parent's full rotation, scale and position.
			get { return up_ is null ? localPosition : up_.position + localPosition; }
			set { localPosition = up_ is null ? value : value - up_.position; }
		}
		public Quaternion rotation
		{
			get { return up_ is null ? localRotation : up_.rotation * localRotation; }
			set { localRotation = up_ is null ? value : Quaternion.Inverse(up_.rotation) * value; }
		}
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent { get { return up_; } set { SetParent(value); } }
		internal Transform root { get { return up_ is null ? this : up_.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// The world position and rotation stay as they were.
		public void SetParent(Transform parent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			bool was = gameObject.activeInHierarchy;
			Link(parent);
			position = p;
			rotation = r;
			Host.Changed(gameObject, was);
		}

		internal void Link(Transform parent)
		{
			if (!(up_ is null)) up_.children.Remove(this);
			up_ = parent;
			if (!(parent is null)) parent.children.Add(this);
		}

		// Moves along the object's own axes, as Space.Self does.
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}
}
