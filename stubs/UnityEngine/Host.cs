// Stand-in for the Unity engine's player loop: the world, scene loading, frames and input, driven by the example and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> GuiLabels = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> Sounds = new List<string>();
		public static bool QuitCalled;
		public static bool Quiet;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
		internal static readonly HashSet<string> clicks = new HashSet<string>();
		internal static double now;
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static HashSet<long> touching = new HashSet<long>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		static readonly HashSet<string> clicksNext = new HashSet<string>();
		static int building, waking;
		static bool stepping, tapNext;
		static Vector3 tapAt;
		static string nextLevel;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<(Type, string), MethodInfo> calls = new Dictionary<(Type, string), MethodInfo>();

		public static void Load(string name)
		{
			if (!Scenes.TryGetValue(name, out Action builder))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent is null && !g.destroyed && !kept.Contains(g)) Kill(g, true);
			Application.loadedLevelName = name;
			Build(builder);
		}

		internal static void LoadLevel(string name)
		{
			if (stepping || building > 0 || waking > 0) nextLevel = name;
			else Load(name);
		}

		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			if (building > 0) return;
			waking++;
			try
			{
				while (pending.Count > 0)
				{
					MonoBehaviour[] list = pending.ToArray();
					pending.Clear();
					foreach (MonoBehaviour m in list) Wake(m);
				}
			}
			finally { waking--; }
			if (!stepping && waking == 0) LoadNext();
		}

		static void LoadNext()
		{
			string n = nextLevel;
			nextLevel = null;
			if (n != null) Load(n);
		}

		/// <summary>
		/// Runs Start, Update, physics and OnGUI once each. Unity also calls FixedUpdate and
		/// LateUpdate, runs physics at a fixed timestep before Update, and calls OnGUI more than
		/// once per frame for layout and repaint; none of that happens here.
		/// </summary>
		public static void Step(float deltaTime = 0.05f)
		{
			stepping = true;
			try
			{
				Time.frameCount++;
				Time.deltaTime = deltaTime;
				now += deltaTime;
				Input.mouseDown = tapNext;
				if (tapNext) Input.mousePosition = tapAt;
				tapNext = false;
				Input.keys.UnionWith(keysNext);
				keysNext.Clear();
				foreach (MonoBehaviour m in scripts.ToArray())
					if (!m.started && Runs(m))
					{
						m.started = true;
						if (Call(m, "Start") is IEnumerator e) StartCoroutine(m, e);
					}
				foreach (MonoBehaviour m in scripts.ToArray()) if (m.started && Runs(m)) Call(m, "Update");
				Advance(false);
				Physics(deltaTime);
				GuiLabels.Clear();
				clicks.UnionWith(clicksNext);
				clicksNext.Clear();
				foreach (MonoBehaviour m in scripts.ToArray()) if (m.started && Runs(m)) Call(m, "OnGUI");
				clicks.Clear();
				Advance(true);
				Reap();
			}
			finally
			{
				stepping = false;
				Input.mouseDown = false;
				Input.keys.Clear();
			}
			LoadNext();
		}

		public static void Run(int frames, float deltaTime = 0.05f)
		{
			for (int i = 0; i < frames; i++) Step(deltaTime);
		}

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent is null) Kill(g, true);
			foreach (Coroutine co in routines) co.done = true;
			objects.Clear(); scripts.Clear(); routines.Clear(); doomed.Clear(); kept.Clear(); pending.Clear(); touching.Clear();
			building = 0; waking = 0; nextLevel = null; now = 0; tapNext = false;
			Time.deltaTime = 0f; Time.frameCount = 0;
			Input.mouseDown = false; Input.mousePosition = Vector3.zero; Input.keys.Clear(); keysNext.Clear(); clicks.Clear(); clicksNext.Clear();
			PlayerPrefs.Read();
			Log.Clear(); GuiLabels.Clear(); OpenedUrls.Clear(); Sounds.Clear(); QuitCalled = false;
			Application.loadedLevelName = ""; Application.targetFrameRate = -1; QualitySettings.vSyncCount = 1; Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Random.Seed(0);
		}

		public static void Tap(Vector3 worldPoint)
		{
			Camera cam = Camera.main;
			tapAt = cam ? cam.WorldToScreenPoint(worldPoint) : worldPoint;
			tapAt.z = 0f;
			tapNext = true;
		}

		public static void PressKey(KeyCode key) { keysNext.Add(key); }
		public static void ClickGui(string caption) { clicksNext.Add(caption); }

		internal static void Write(string line)
		{
			Log.Add(line);
			if (!Quiet) Console.WriteLine(line);
		}

		// Lifecycle: Awake once the object is first active, OnEnable/OnDisable as it turns on and off.
		static bool Runs(MonoBehaviour m) { return !m.Dead && m.on && m.awoken && m.go.activeInHierarchy; }

		internal static void Activate(MonoBehaviour m)
		{
			if (building > 0) pending.Add(m);
			else Wake(m);
		}

		static void Wake(MonoBehaviour m)
		{
			if (m.Dead || !m.go.activeInHierarchy) return;
			if (!m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
			if (m.on && !m.enableCalled && !m.Dead && m.go.activeInHierarchy)
			{
				m.enableCalled = true;
				Call(m, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour m)
		{
			StopCoroutines(m);
			if (!m.enableCalled) return;
			m.enableCalled = false;
			Call(m, "OnDisable");
		}

		internal static void EnabledChanged(MonoBehaviour m)
		{
			if (m.Dead || !m.go.activeInHierarchy) return;
			if (m.on) Activate(m);
			else if (m.enableCalled)
			{
				m.enableCalled = false;
				Call(m, "OnDisable");
			}
		}

		internal static void Changed(GameObject g, bool was)
		{
			bool active = g.activeInHierarchy;
			if (active != was) Propagate(g, active);
		}

		internal static void Propagate(GameObject g, bool active)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && !m.Dead)
				{
					if (active) Activate(m);
					else Sleep(m);
				}
			foreach (Transform t in g.transform.children.ToArray())
				if (t.gameObject.self) Propagate(t.gameObject, active);
		}

		// Destroy: end of frame (or after its delay), children too, OnDisable then OnDestroy.
		static void Reap()
		{
			for (int i = 0; i < doomed.Count;)
			{
				var (obj, at) = doomed[i];
				if (at > now + 1e-6) { i++; continue; }
				doomed.RemoveAt(i);
				if (obj is GameObject g) Kill(g, true);
				else if (obj is Component c) KillComponent(c, true);
				else obj.destroyed = true;
				i = 0;
			}
		}

		static void Kill(GameObject g, bool callbacks)
		{
			if (g.destroyed) return;
			foreach (Component c in g.components.ToArray()) if (!(c is Transform)) KillComponent(c, callbacks);
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject, callbacks);
			g.transform.Link(null);
			g.destroyed = true;
			g.transform.destroyed = true;
			objects.Remove(g);
			kept.Remove(g);
		}

		static void KillComponent(Component c, bool callbacks)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour m)
			{
				StopCoroutines(m);
				if (callbacks && m.enableCalled)
				{
					m.enableCalled = false;
					Call(m, "OnDisable");
				}
				if (callbacks && m.awoken) Call(m, "OnDestroy");
				scripts.Remove(m);
			}
			c.destroyed = true;
			c.go.components.Remove(c);
		}

		// Coroutines: resumed after Update (null, WaitForSeconds) or after OnGUI (WaitForEndOfFrame).
		internal static Coroutine StartCoroutine(MonoBehaviour m, string name, object value, bool hasValue)
		{
			MethodInfo mi = Pick(m.GetType(), name, value, hasValue, out object[] args);
			if (mi is null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			if (!m.go.activeInHierarchy) return StartCoroutine(m, null);
			Coroutine co = StartCoroutine(m, (IEnumerator)Invoke(mi, m, args));
			if (co != null) co.name = name;
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine)
		{
			if (!m.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = m };
			co.stack.Push(routine);
			routines.Add(co);
			Resume(co, false);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour m, string name = null)
		{
			foreach (Coroutine co in routines) if (ReferenceEquals(co.owner, m) && (name == null || co.name == name)) co.done = true;
		}

		static void Advance(bool atEnd)
		{
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.Dead) { co.done = true; continue; }
				if (Ready(co, atEnd)) Resume(co, atEnd);
			}
			routines.RemoveAll(c => c.done);
		}

		static bool Ready(Coroutine co, bool atEnd)
		{
			if (co.wait is WaitForEndOfFrame) return atEnd && (co.frame < Time.frameCount || !co.atEnd);
			if (atEnd) return false;
			if (co.wait is Coroutine inner) return inner.done;
			if (co.frame >= Time.frameCount) return false;
			return !(co.wait is WaitForSeconds) || now + 1e-6 >= co.wake;
		}

		static void Resume(Coroutine co, bool atEnd)
		{
			while (true)
			{
				IEnumerator top = co.stack.Peek();
				bool more = top.MoveNext();
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = y;
				co.frame = Time.frameCount;
				co.atEnd = atEnd;
				if (y is WaitForSeconds w) co.wake = now + w.seconds;
				return;
			}
		}

		// Physics: bodies move by velocity, then new overlaps send OnTriggerEnter2D to both objects.
		// Objects made during this frame take part from the next one, after their Start.
		internal static List<Collider2D> Colliders(bool settled = false)
		{
			var list = new List<Collider2D>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy && !(settled && g.born == Time.frameCount))
					foreach (Component c in g.components) if (c is Collider2D k && k.on) list.Add(k);
			return list;
		}

		/// <summary>
		/// Unlike Unity, which tests collider shapes, two colliders overlap here when their centres
		/// are closer than the sum of their Reach values. Only OnTriggerEnter2D is sent, never
		/// OnTriggerStay2D or OnTriggerExit2D.
		/// </summary>
		static void Physics(float dt)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy && g.born != Time.frameCount && g.GetComponent<Rigidbody2D>() is Rigidbody2D b)
				{
					Vector3 p = g.transform.position;
					p.x += b.velocity.x * dt;
					p.y += b.velocity.y * dt;
					g.transform.position = p;
				}
			List<Collider2D> cols = Colliders(true);
			var bodies = cols.ConvertAll(c => c.Body);
			var overlapping = new HashSet<long>();
			var enters = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (ReferenceEquals(a.go, b.go) || bodies[i] is null && bodies[j] is null || ReferenceEquals(bodies[i], bodies[j])) continue;
					if (Vector2.Distance(a.transform.position, b.transform.position) >= a.Reach + b.Reach) continue;
					long key = (long)Math.Min(a.id, b.id) << 32 | (uint)Math.Max(a.id, b.id);
					overlapping.Add(key);
					if (!touching.Contains(key)) enters.Add((a, b));
				}
			touching = overlapping;
			foreach (var (a, b) in enters)
			{
				if (!a.Live || !b.Live) continue;
				bool got = false;
				Deliver(a.go, "OnTriggerEnter2D", b, true, false, ref got);
				Deliver(b.go, "OnTriggerEnter2D", a, true, false, ref got);
			}
		}

		// A message to the scripts of every live active object, as Unity sends OnApplicationQuit when the player closes.
		internal static void SendAll(string name)
		{
			bool got = false;
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed) Deliver(g, name, null, false, false, ref got);
		}

		// Messages by method name, private ones included, to the scripts of active objects.
		internal static void Send(GameObject g, string name, object value, bool hasValue, SendMessageOptions options, bool down)
		{
			bool got = false;
			Deliver(g, name, value, hasValue, down, ref got);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void Deliver(GameObject g, string name, object value, bool hasValue, bool down, ref bool got)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && !m.Dead)
				{
					MethodInfo mi = Pick(m.GetType(), name, value, hasValue, out object[] args);
					if (mi is null) continue;
					got = true;
					Invoke(mi, m, args);
				}
			if (down) foreach (Transform t in g.transform.children.ToArray()) Deliver(t.gameObject, name, value, hasValue, true, ref got);
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && !mi.IsGenericMethodDefinition) list.Add(mi);
			return methods[(type, name)] = list.ToArray();
		}

		// The overload taking the value if there is one, else the one without parameters.
		static MethodInfo Pick(Type type, string name, object value, bool hasValue, out object[] args)
		{
			MethodInfo[] all = Methods(type, name);
			args = null;
			if (hasValue)
				foreach (MethodInfo mi in all)
				{
					ParameterInfo[] ps = mi.GetParameters();
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
					{
						args = new[] { value };
						return mi;
					}
				}
			foreach (MethodInfo mi in all) if (mi.GetParameters().Length == 0) return mi;
			if (all.Length > 0) Debug.LogError("Failed to call function " + name + " of class " + type.Name);
			return null;
		}

		static object Call(MonoBehaviour m, string name)
		{
			if (!calls.TryGetValue((m.GetType(), name), out MethodInfo mi))
				calls[(m.GetType(), name)] = mi = Array.Find(Methods(m.GetType(), name), x => x.GetParameters().Length == 0);
			return mi is null ? null : Invoke(mi, m, null);
		}

		/// <summary>
		/// DoNotWrapExceptions lets a script's exception leave Step and end that frame's loop at
		/// once, whereas Unity logs the exception and goes on calling the other scripts.
		/// </summary>
		static object Invoke(MethodInfo mi, object target, object[] args)
		{
			return mi.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
