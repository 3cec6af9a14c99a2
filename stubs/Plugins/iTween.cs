// Stand-in for the iTween tweening plugin: a plain stand-in that eases one property of the target
// (position, GUI alpha, scale or rotation) over time, then calls the target's OnComplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutBack, easeOutExpo, easeInQuint, easeInOutQuad }

	enum Kind { Move, Fade, Scale, Rotate }

	Kind kind;
	Hashtable args;
	float time = 1f, delay, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	bool started, done;
	// Start values, read when the tween starts (after its delay).
	float fromX, fromY, fromA;

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

	static void Launch (GameObject target, Hashtable args, Kind kind) {
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		// Keys are read without regard to case ("easeType", "OnComplete").
		t.args = new Hashtable();
		foreach (DictionaryEntry e in args)
			t.args[e.Key.ToString().ToLower()] = e.Value;
		if (t.args.ContainsKey("time")) t.time = Convert.ToSingle(t.args["time"]);
		if (t.args.ContainsKey("delay")) t.delay = Convert.ToSingle(t.args["delay"]);
		if (t.args.ContainsKey("easetype")) {
			object e = t.args["easetype"];
			EaseType named;
			if (e is EaseType) t.ease = (EaseType)e;
			else if (Enum.TryParse<EaseType>(e.ToString(), true, out named)) t.ease = named;
		}
	}

	void Update () {
		if (done) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) {
			started = true;
			ReadStart();
		}
		// A small slack so that a 1 s tween ends on its 60th frame.
		float p = time > 0 ? (elapsed - delay) / time : 1f;
		if (p < 0.9999f) {
			Apply(Ease(p));
			return;
		}
		Apply(1f);
		done = true;
		if (args.ContainsKey("oncomplete"))
			gameObject.SendMessage(args["oncomplete"].ToString());
		Destroy(this);
	}

	void ReadStart () {
		if (kind == Kind.Move) { fromX = transform.position.x; fromY = transform.position.y; }
		if (kind == Kind.Scale) { fromX = transform.localScale.x; fromY = transform.localScale.y; }
		if (kind == Kind.Rotate) { fromX = transform.eulerAngles.x; fromY = transform.eulerAngles.y; }
		if (kind == Kind.Fade) fromA = GetColor().a;
	}

	// Sets the property at eased progress e; e = 1 sets the exact target.
	void Apply (float e) {
		if (kind == Kind.Fade) {
			Color c = GetColor();
			float to = Arg("alpha", fromA);
			c.a = e >= 1f ? to : fromA + (to - fromA) * e;
			SetColor(c);
			return;
		}
		if (kind == Kind.Move) {
			Vector3 v = transform.position;
			transform.position = new Vector3(Lerp("x", fromX, v.x, e), Lerp("y", fromY, v.y, e), v.z);
		}
		if (kind == Kind.Scale) {
			Vector3 v = transform.localScale;
			transform.localScale = new Vector3(Lerp("x", fromX, v.x, e), Lerp("y", fromY, v.y, e), v.z);
		}
		if (kind == Kind.Rotate) {
			Vector3 v = transform.eulerAngles;
			transform.eulerAngles = new Vector3(Turn("x", fromX, v.x, e), Turn("y", fromY, v.y, e), v.z);
		}
	}

	// The eased value of one axis; a missing key keeps the axis as it is now.
	float Lerp (string key, float from, float now, float e) {
		if (!args.ContainsKey(key)) return now;
		float to = Arg(key, now);
		return e >= 1f ? to : from + (to - from) * e;
	}

	// Like Lerp for an angle in degrees, going the shortest way round.
	float Turn (string key, float from, float now, float e) {
		if (!args.ContainsKey(key)) return now;
		float to = Arg(key, now);
		if (e >= 1f) return to;
		float d = ((to - from) % 360f + 540f) % 360f - 180f;
		return from + d * e;
	}

	float Arg (string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Color GetColor () {
		if (gameObject.guiTexture != null) return gameObject.guiTexture.color;
		if (gameObject.guiText != null) return gameObject.guiText.color;
		return new Color();
	}

	void SetColor (Color c) {
		if (gameObject.guiTexture != null) gameObject.guiTexture.color = c;
		else if (gameObject.guiText != null) gameObject.guiText.color = c;
	}

	// The usual easing curves, p from 0 to 1.
	float Ease (float p) {
		switch (ease) {
		case EaseType.linear:
			return p;
		case EaseType.easeOutBack:
			float s = 1.70158f;
			p -= 1f;
			return p * p * ((s + 1f) * p + s) + 1f;
		case EaseType.easeInQuint:
			return p * p * p * p * p;
		case EaseType.easeInOutQuad:
			p *= 2f;
			if (p < 1f) return 0.5f * p * p;
			p -= 1f;
			return -0.5f * (p * (p - 2f) - 1f);
		default:
			return (float)(1.0 - Math.Pow(2.0, -10.0 * p));
		}
	}
}
