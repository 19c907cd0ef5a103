// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, coroutines and script attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		internal override bool Dead { get { return destroyed || go is null || go.destroyed; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		/// <summary>
		/// Only the no-argument form is here; Unity's Component also has overloads that take a
		/// value and SendMessageOptions.
		/// </summary>
		public void SendMessage(string methodName) { go.SendMessage(methodName); }

		// How Instantiate copies an engine component: whole.
		internal virtual Component Copy()
		{
			var c = (Component)MemberwiseClone();
			c.id = NextId();
			return c;
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m) Host.EnabledChanged(m);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enableCalled, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return Host.StartCoroutine(this, methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return Host.StartCoroutine(this, methodName, value, true); }
		public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal bool atEnd, done;
		internal double wake;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu path is dropped; in Unity it places the script in the editor's Add Component
		/// menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}
}
