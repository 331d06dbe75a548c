// Small working replacement for iTween (the tweening library): tweens run over scaled time, frame
// by frame, on a component of the object they move. Every easetype runs linearly; punch and shake
// end where they began; "delay" and "loopType" are honoured plainly.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Fade, Punch, Shake }

	Kind kind;
	Vector3 from, to, amount, offset;
	bool[] axes;
	float time = 1f, delay, elapsed;
	bool loop;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static iTween Add(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		// Only a float "time" or "delay", and a float "x", "y" or "z" read by With, is used; an
		// int or double falls back to the default, whereas iTween converts such values to float
		// before use.
		tween.time = args["time"] is float time ? time : 1f;
		tween.delay = args["delay"] is float delay ? delay : 0f;
		// Any loopType string other than "none" restarts the tween from its start, so "pingPong"
		// repeats like "loop" here instead of playing back and forth as in iTween, and an
		// iTween.LoopType enum value, not being a string, gives no loop at all.
		tween.loop = args["loopType"] is string loop && loop != "none";
		tween.axes = new[] { args.ContainsKey("x"), args.ContainsKey("y"), args.ContainsKey("z") };
		return tween;
	}

	static Vector3 With(Vector3 position, Hashtable args) => new Vector3(
		args["x"] is float x ? x : position.x, args["y"] is float y ? y : position.y, args["z"] is float z ? z : position.z);

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, Kind.Move, args);
		tween.to = target.transform.position;
		tween.from = With(tween.to, args);
		target.transform.position = tween.from;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, Kind.Move, args);
		tween.from = target.transform.position;
		tween.to = With(tween.from, args);
	}

	public static void FadeFrom(GameObject target, float alpha, float time)
	{
		iTween tween = Add(target, Kind.Fade, Hash("time", time));
		tween.from.x = alpha;
		tween.to.x = Alpha(target);
		tween.Fade(alpha);
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		iTween tween = Add(target, Kind.Fade, Hash("time", time));
		tween.from.x = Alpha(target);
		tween.to.x = alpha;
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		Add(target, Kind.Punch, args).amount = With(Vector3.zero, args);
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Add(target, Kind.Shake, Hash("time", time)).amount = amount;
	}

	/// <summary>Adds the full-screen overlay that CameraFadeTo darkens.</summary>
	public static GameObject CameraFadeAdd()
	{
		GameObject overlay = GameObject.Find("iTween Camera Fade") ?? new GameObject("iTween Camera Fade");
		if (overlay.GetComponent<SpriteRenderer>() == null) overlay.AddComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
		return overlay;
	}

	public static void CameraFadeTo(Hashtable args)
	{
		GameObject overlay = CameraFadeAdd();
		iTween tween = Add(overlay, Kind.Fade, args);
		tween.from.x = Alpha(overlay);
		tween.to.x = args["amount"] is float amount ? amount : 1f;
	}

	static float Alpha(GameObject target)
	{
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		TextMesh text = target.GetComponent<TextMesh>();
		return sprite != null ? sprite.color.a : text != null ? text.color.a : 1f;
	}

	void Fade(float alpha)
	{
		foreach (GameObject item in Engine.Tree(gameObject))
		{
			foreach (SpriteRenderer sprite in item.GetComponents<SpriteRenderer>()) sprite.color.a = alpha;
			foreach (TextMesh text in item.GetComponents<TextMesh>()) text.color.a = alpha;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = Mathf.Clamp01((elapsed - delay) / time);
		switch (kind)
		{
			case Kind.Move:
				Vector3 position = transform.position, along = from + (to - from) * t;
				transform.position = new Vector3(axes[0] ? along.x : position.x, axes[1] ? along.y : position.y, axes[2] ? along.z : position.z);
				break;
			case Kind.Fade:
				Fade(from.x + (to.x - from.x) * t);
				break;
			case Kind.Punch:
			case Kind.Shake:
				float wave = t >= 1f ? 0f : (1f - t);
				Vector3 next = kind == Kind.Punch
					? amount * (wave * (float)System.Math.Sin(t * 4f * System.Math.PI))
					: new Vector3(amount.x * Random.Range(-1f, 1f), amount.y * Random.Range(-1f, 1f), amount.z * Random.Range(-1f, 1f)) * wave;
				if (kind == Kind.Punch) transform.localScale += next - offset;
				else transform.position += next - offset;
				offset = next;
				break;
		}
		if (t < 1f) return;
		if (loop) elapsed = delay;
		else Destroy(this);
	}
}
