// Stand-in for Unity's built-in components: GUI elements, text, camera, renderer, colliders,
// rigidbody, particles, audio and the Animator, plain but doing what the scripts rely on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		/// <summary>
		/// Position is in viewport units; the scale widens the rect around it (negative shrinks).
		/// </summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			Rect inset = this is GUITexture t ? t.pixelInset : new Rect();
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2 + inset.x, p.y * h - s.y * h / 2 + inset.y, s.x * w + inset.width, s.y * h + inset.height);
		}
	}

	public sealed class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Color color = Color.white;
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// No members here; Unity's ParticleSystem has play controls, emission and other settings.
	/// </summary>
	public sealed class ParticleSystem : Component { }

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>
		/// The first enabled camera on an active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.camera;
					if (!go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy && c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = Math.Abs(l.z) < 1e-5f ? 1e-5f : l.z;
			return new Vector3((l.x / (z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (z * Tan) + 1) / 2 * Screen.height, l.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 d = new Vector3((2 * p.x / Screen.width - 1) * Tan * Aspect, (2 * p.y / Screen.height - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;

		internal float Scale
		{
			get { Vector3 s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal virtual float Raycast(Ray ray) { return -1; }
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { return radius * Scale; } }

		internal override float Raycast(Ray ray)
		{
			Vector3 oc = ray.origin - WorldCenter;
			float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - WorldRadius * WorldRadius;
			float disc = b * b - c;
			if (disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			return t >= 0 ? t : (c <= 0 ? 0 : -1);
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Slab test in the box's own space; the ray parameter is the same as in world space.
		/// </summary>
		internal override float Raycast(Ray ray)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0) return -1;
			return Math.Max(near, 0);
		}

		internal Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p) - center;
			l = new Vector3(Math.Clamp(l.x, -size.x / 2, size.x / 2), Math.Clamp(l.y, -size.y / 2, size.y / 2), Math.Clamp(l.z, -size.z / 2, size.z / 2));
			return transform.TransformPoint(l + center);
		}
	}

	public sealed class Rigidbody : Component
	{
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		/// <summary>
		/// Unity's default force mode: one fixed step (0.02 s) of the force.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
	}

	public sealed class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public sealed class AudioClip : Object
	{
		public float length;
		/// <summary>
		/// Unity's AudioClip has no public constructor; clips there come from assets or
		/// AudioClip.Create.
		/// </summary>
		public AudioClip(string name, float length = 1) { this.name = name; this.length = length; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		double startedAt;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }
		public void Play() { playing = true; startedAt = Time.time; }
		public void Stop() { playing = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// The controller asset: states by full name and the transitions between them.
	/// </summary>
	public sealed class RuntimeAnimatorController
	{
		internal readonly string entry;
		internal readonly List<(string from, string to, string param, float after)> transitions = new List<(string, string, string, float)>();
		public RuntimeAnimatorController(string entryState) { entry = entryState; }

		/// <summary>
		/// Fires when the bool parameter (if any) is true and the state has lasted the time (if any).
		/// </summary>
		public void AddTransition(string from, string to, string param, float after = 0) { transitions.Add((from, to, param, after)); }
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public sealed class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state;
		float inState;

		/// <summary>
		/// Any name is stored; Unity logs a warning for a parameter the controller does not define.
		/// </summary>
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			// The layer argument is ignored in this stub; Unity reports the state of the given
			// layer.
			return new AnimatorStateInfo { nameHash = StringToHash(State) };
		}

		string State { get { return state ?? runtimeAnimatorController?.entry ?? ""; } }

		/// <summary>
		/// FNV-1a, stable across runs.
		/// </summary>
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		internal void Step(float dt)
		{
			if (runtimeAnimatorController == null) return;
			inState += dt;
			foreach (var t in runtimeAnimatorController.transitions)
			{
				if (t.from != State || (t.param != null && !GetBool(t.param)) || inState < t.after) continue;
				state = t.to;
				inState = 0;
				return;
			}
		}

		internal override void Cloned() { bools = new Dictionary<string, bool>(bools); }
	}

	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();
		/// <summary>
		/// The position is ignored and nothing is drawn: the text is only recorded, and Engine
		/// clears the list each frame; Unity draws the label in the rect.
		/// </summary>
		public static void Label(Rect position, string text) { labels.Add(text); }
	}
}
