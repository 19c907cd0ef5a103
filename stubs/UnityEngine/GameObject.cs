// Stand-in for the Unity engine: GameObject (components, activation, messages by name, lookups).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		internal readonly int born = Time.frameCount;
		readonly Transform t;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get { return t; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return !destroyed && self && (t.parent is null || t.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			t = new Transform { go = this };
			components.Add(t);
			Host.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			Host.Changed(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour m)
			{
				Host.scripts.Add(m);
				if (activeInHierarchy) Host.Activate(m);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T found) return found;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (Component c in g.components) if (c is T found) list.Add(found);
			foreach (Transform child in g.t.children) Collect(child.gameObject, list, includeInactive);
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, SendMessageOptions options) { Host.Send(this, methodName, null, false, options, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Host.Send(this, methodName, value, true, options, false); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Host.Send(this, methodName, null, false, options, true); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Host.Send(this, methodName, parameter, true, options, true); }

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a path with slashes to reach
		/// children.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Host.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		/// <summary>
		/// A tag that is not defined in the project gives null here, while Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Host.objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}
}
