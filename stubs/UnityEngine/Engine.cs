// Stand-in for the Unity runtime: the frame loop and callback order, scene loading, Destroy and
// Instantiate, coroutines and Invoke, mouse picking and the physics step. The Player drives it
// through the public members here (scenes, prefabs, frames, pointer and keys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Where log and scene lines go.
		/// </summary>
		public static TextWriter Out = Console.Out;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static int building;
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly List<(MonoBehaviour owner, IEnumerator it, long frame, double at)> routines = new List<(MonoBehaviour, IEnumerator, long, double)>();
		static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>
		/// Time here is the frame count at a fixed 60 frames a second, so frame 30 is 0.5 s;
		/// Unity's time follows real elapsed time.
		/// </summary>
		static double Now { get { return Time.frame / 60.0; } }

		// ---- what the Player uses ----

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		/// <summary>
		/// Runs a builder; Awake and OnEnable of what it adds run once it is done, after the
		/// inspector values are set.
		/// </summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building > 0) return;
			MonoBehaviour[] list = pending.ToArray();
			pending.Clear();
			foreach (MonoBehaviour mb in list)
				if (!mb.destroyed && !mb.awoken && mb.go.inScene && mb.go.activeInHierarchy) Awaken(mb);
		}

		/// <summary>
		/// Takes an object (built inside Build) out of the scene and registers it for Resources.Load.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			Unlist(go);
			Resources.prefabs[go.name] = go;
			return go;
		}

		static void Unlist(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform c in go.transform.children) Unlist(c.gameObject);
		}

		/// <summary>
		/// Loads a scene at once: every object not kept is destroyed, then the scene's builder runs.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null && !go.kept) Kill(go);
			doomed.RemoveAll(d => d.obj.destroyed);
			touching.Clear();
			Application.loadedLevelName = name;
			Out.WriteLine("scene: " + name);
			Build(scenes[name]);
		}

		public static void SetPointer(Vector3 position, bool held)
		{
			Input.pointer = position;
			Input.down = held && !Input.held;
			Input.up = !held && Input.held;
			Input.held = held;
		}

		public static void PressKey(KeyCode key) { Input.keys.Add(key); }

		public static List<GameObject> Objects { get { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); } }
		public static List<string> Labels { get { return GUI.labels; } }
		public static IEnumerable<KeyValuePair<string, string>> Prefs { get { return PlayerPrefs.All; } }

		/// <summary>
		/// One frame: Start, mouse events, Update, animators, Invoke and coroutines, physics, OnGUI,
		/// the destroy queue, then a level load asked for during the frame.
		/// </summary>
		public static void Frame()
		{
			Time.frame++;
			StartNew();
			if (Input.down) MouseDown();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Live(mb)) Call(mb, "Update");
			foreach (GameObject go in Objects)
			{
				Animator a = go.GetComponent<Animator>();
				if (a != null && a.enabled) a.Step(Time.deltaTime);
			}
			RunInvokes();
			RunRoutines();
			StartNew();
			// Physics steps once per frame, after Update and coroutines, using the frame's delta
			// time; Unity runs its physics step at fixed intervals before Update.
			Physics();
			GUI.labels.Clear();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Live(mb)) Call(mb, "OnGUI");
			Reap();
			Input.down = Input.up = false;
			Input.keys.Clear();
			string level = pendingLevel;
			pendingLevel = null;
			if (level == null) return;
			if (scenes.ContainsKey(level)) LoadLevel(level);
			else Debug.LogError("Level '" + level + "' couldn't be loaded because it is not added to the build settings.");
		}

		// ---- objects and callbacks ----

		internal static void AddObject(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		/// <summary>
		/// Start of what has not started yet; it runs again before the physics step, so an object
		/// made in Update starts before its first collision, as in Unity.
		/// </summary>
		static void StartNew()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
		}

		static bool Live(MonoBehaviour mb) { return mb.awoken && !mb.destroyed && mb.enabled && mb.go.inScene && mb.go.activeInHierarchy; }

		static void Awaken(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (building > 0) pending.Add(mb);
			else if (mb.go.inScene && mb.go.activeInHierarchy) Awaken(mb);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (building > 0 || !go.inScene) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					if (active && !mb.awoken) Awaken(mb);
					else if (mb.awoken && mb.enabled) Call(mb, active ? "OnEnable" : "OnDisable");
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
		}

		/// <summary>
		/// Calls a script's method by name, private or public; an exception is logged, as Unity does.
		/// </summary>
		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Method(mb.GetType(), name, args.Length);
			if (m == null && args.Length > 0) { m = Method(mb.GetType(), name, 0); args = new object[0]; }
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e)
			{
				Exception x = e.InnerException;
				Debug.LogError(x.GetType().Name + ": " + x.Message + " " + x.StackTrace?.Split('\n')[0].Trim());
				return null;
			}
		}

		static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
			MethodInfo m = null;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[(type, name, argc)] = m;
		}

		// ---- Destroy and Instantiate ----

		internal static void Destroy(Object obj, float t)
		{
			double at = Now + t;
			obj.dieAt = Math.Min(obj.dieAt, at);
			doomed.Add((obj, at));
		}

		static void Reap()
		{
			foreach (var d in doomed.ToArray())
				if (d.at <= Now + 1e-9)
				{
					doomed.Remove(d);
					Kill(d.obj);
				}
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.inScene && go.activeInHierarchy) Disable(go);
				go.transform.parent?.children.Remove(go.transform);
				Bury(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.go.activeInHierarchy) Call(mb, "OnDisable");
				// A destroyed component or object gets OnDisable but never OnDestroy, which Unity
				// sends.
				c.destroyed = true;
				c.go.components.Remove(c);
			}
		}

		static void Disable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Call(mb, "OnDisable");
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Disable(child.gameObject);
		}

		static void Bury(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Bury(child.gameObject);
		}

		/// <summary>
		/// Deep-copies an object tree, field by field, pointing references inside the tree at the
		/// copies; the copy is named NAME(Clone) and wakes in the scene.
		/// </summary>
		internal static Object Instantiate(Object original)
		{
			GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CloneTree(src, map);
				copy.name = src.name + "(Clone)";
				foreach (var pair in map)
					if (pair.Key is Component from && !(from is Transform))
					{
						CopyFields(from, (Component)pair.Value, map);
						((Component)pair.Value).Cloned();
					}
			});
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, activeSelf = src.activeSelf };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					n.go = go;
					go.components.Add(n);
					map[c] = n;
					ComponentAdded(n);
				}
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) go.transform.Adopt(CloneTree(child.gameObject, map).transform);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Every instance field is copied, private ones included, and lists or other references
			// that are not engine objects end up shared by original and copy; Unity's Instantiate
			// copies serialized fields only and gives the copy its own serialized lists.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					f.SetValue(to, v);
				}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		// ---- Invoke and coroutines ----

		internal static void Invoke(MonoBehaviour owner, string method, float t) { invokes.Add((owner, method, Now + t)); }

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (i.owner.destroyed) invokes.Remove(i);
				else if (i.at <= Now + 1e-9)
				{
					invokes.Remove(i);
					Call(i.owner, i.method);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
		{
			if (it != null) Step(owner, it);
			return new Coroutine();
		}

		/// <summary>
		/// Runs to the next yield; WaitForSeconds waits that long, anything else one frame.
		/// </summary>
		static void Step(MonoBehaviour owner, IEnumerator it)
		{
			try { if (!it.MoveNext()) return; }
			catch (Exception x)
			{
				Debug.LogError(x.GetType().Name + ": " + x.Message);
				return;
			}
			// Only WaitForSeconds is timed; any other yielded value, a nested coroutine included,
			// resumes on the next frame, whereas Unity waits for a nested coroutine to finish.
			routines.Add((owner, it, Time.frame + 1, it.Current is WaitForSeconds w ? Now + w.seconds : 0));
		}

		static void RunRoutines()
		{
			foreach (var r in routines.ToArray())
			{
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.owner.go.activeInHierarchy && Time.frame >= r.frame && Now >= r.at - 1e-9)
				{
					routines.Remove(r);
					Step(r.owner, r.it);
				}
			}
		}

		// ---- mouse picking and physics ----

		static bool Alive(Component c) { return !c.destroyed && c.dieAt > Now && c.go.dieAt > Now && c.go.inScene && c.go.activeInHierarchy; }

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled && Alive(col)) list.Add(col);
			return list;
		}

		/// <summary>
		/// The ray through the pointer picks the nearest collider; its scripts get OnMouseDown.
		/// </summary>
		static void MouseDown()
		{
			// Picking uses Camera.main alone, and no OnMouseUp, OnMouseDrag or OnMouseEnter is
			// ever sent, though Unity sends them.
			Camera cam = Camera.main;
			if (cam == null) return;
			Ray ray = cam.ScreenPointToRay(Input.pointer);
			Collider best = null;
			float near = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				float t = c.Raycast(ray);
				if (t >= 0 && t < near) { near = t; best = c; }
			}
			if (best == null) return;
			foreach (Component c in best.go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnMouseDown");
		}

		static Rigidbody Body(Collider c)
		{
			Rigidbody rb = c.go.rigidbody;
			return rb != null && !rb.isKinematic && Alive(rb) ? rb : null;
		}

		/// <summary>
		/// Gravity and velocity in small sub-steps, so fast arrows cannot pass through fruit; two
		/// colliders that start to touch (one on a moving body) both get OnCollisionEnter.
		/// </summary>
		static void Physics()
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject go in objects)
			{
				Rigidbody rb = go.rigidbody;
				if (rb != null && !rb.isKinematic && Alive(rb)) bodies.Add(rb);
			}
			float dt = Time.deltaTime, fastest = 0;
			foreach (Rigidbody rb in bodies)
			{
				if (rb.useGravity) rb.velocity += new Vector3(0, -9.81f, 0) * dt;
				fastest = Math.Max(fastest, rb.velocity.magnitude * dt);
			}
			if (bodies.Count == 0) { touching.Clear(); return; }
			int steps = Math.Clamp((int)Math.Ceiling(fastest / 0.25f), 1, 64);
			for (int s = 0; s < steps; s++)
			{
				// Bodies only move by their velocity: contacts never push them apart, change their
				// velocity or turn them, as Unity's solver does.
				foreach (Rigidbody rb in bodies)
					if (Alive(rb)) rb.transform.position += rb.velocity * (dt / steps);
				Contacts(Colliders());
			}
		}

		static void Contacts(List<Collider> cols)
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			foreach (Collider a in cols)
			{
				Rigidbody ra = Body(a);
				if (ra == null) continue;
				foreach (Collider b in cols)
				{
					if (b == a || b.go == a.go) continue;
					if (Body(b) != null && b.id < a.id) continue;
					if (!Overlap(a, b)) continue;
					var key = a.id < b.id ? (a, b) : (b, a);
					now.Add(key);
					if (!touching.Contains(key)) entered.Add(key);
				}
			}
			// Only the start of a contact is reported; OnCollisionStay and OnCollisionExit, which
			// Unity sends, never are.
			touching = now;
			foreach (var (a, b) in entered)
			{
				foreach (Component c in a.go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnCollisionEnter", new Collision { gameObject = b.go });
				foreach (Component c in b.go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnCollisionEnter", new Collision { gameObject = a.go });
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
				return Vector3.Distance(sa.WorldCenter, sb.WorldCenter) <= sa.WorldRadius + sb.WorldRadius;
			if (a is SphereCollider s1 && b is BoxCollider b1) return Touches(s1, b1);
			if (a is BoxCollider b2 && b is SphereCollider s2) return Touches(s2, b2);
			(Vector3 lo, Vector3 hi) x = Bounds((BoxCollider)a), y = Bounds((BoxCollider)b);
			return x.lo.x <= y.hi.x && y.lo.x <= x.hi.x && x.lo.y <= y.hi.y && y.lo.y <= x.hi.y && x.lo.z <= y.hi.z && y.lo.z <= x.hi.z;
		}

		static bool Touches(SphereCollider s, BoxCollider b)
		{
			Vector3 c = s.WorldCenter;
			return Vector3.Distance(b.ClosestPoint(c), c) <= s.WorldRadius;
		}

		static (Vector3, Vector3) Bounds(BoxCollider b)
		{
			Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = b.transform.TransformPoint(b.center + Vector3.Scale(b.size / 2, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1)));
				lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
				hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
			}
			return (lo, hi);
		}
	}
}
