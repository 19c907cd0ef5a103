// Stand-in for the Unity engine: the base Object (null once destroyed, Instantiate, Destroy, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int ids;
		internal static int NextId() { return ++ids; }
		internal int id = ++ids;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Dead { get { return destroyed; } }

		static bool Gone(Object o) { return o is null || o.Dead; }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && Dead; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Host.doomed.Add((obj, Host.now + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g) Host.kept.Add(g.transform.root.gameObject);
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Deep copy as the editor's prefab instantiation does: the hierarchy, its components, and the
		// serialized (public) fields of scripts, with references inside the hierarchy pointed at the copy.
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null)
			{
				// This is a shallow copy, so reference-type fields are shared with the original,
				// such as the table of floats in a Material; Unity's Instantiate gives the copied
				// asset its own data.
				Object copy = (Object)original.MemberwiseClone();
				copy.id = NextId();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(MonoBehaviour, MonoBehaviour)>();
			GameObject root = CloneTree(src, map, pairs);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = position ?? src.transform.position;
			root.transform.localRotation = rotation ?? src.transform.rotation;
			foreach (var (from, to) in pairs) CopyFields(from, to, map);
			if (root.activeInHierarchy) Host.Propagate(root, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(MonoBehaviour, MonoBehaviour)> pairs)
		{
			var g = new GameObject(src.name) { tag = src.tag };
			g.self = src.activeSelf;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : c.Copy();
				n.go = g;
				g.components.Add(n);
				map[c] = n;
				if (n is MonoBehaviour m)
				{
					m.on = ((MonoBehaviour)c).on;
					pairs.Add(((MonoBehaviour)c, m));
					Host.scripts.Add(m);
				}
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, map, pairs).transform.Link(g.transform);
			return g;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			// Only public fields are copied to the new script; Unity also copies non-public fields
			// that are marked with SerializeField.
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Serial(f.FieldType))
						f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object v, Dictionary<Object, Object> map)
		{
			if (v is null) return null;
			if (v is Object o) return Gone(o) ? null : map.TryGetValue(o, out Object c) ? c : o;
			if (v is string || v.GetType().IsValueType) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(MapValue(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(MapValue(e, map));
				return n;
			}
			object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
			CopyFields(v, copy, map);
			return copy;
		}

		// The field types Unity serializes.
		static bool Serial(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serial(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serial(t.GetGenericArguments()[0]);
			if (t.Namespace == "UnityEngine") return t.IsValueType;
			return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t);
		}
	}
}
