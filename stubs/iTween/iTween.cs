// A small working replacement of iTween, not iTween itself, written from the game's calls: ScaleTo,
// MoveTo and FadeTo take the target's scale, position or colour alpha to the goal over "time" game
// seconds, through a component on the target that removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack }

	Action<Vector2> write;
	Vector2 from, to;
	float duration, elapsed;
	EaseType ease;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Vector3 scale = target.transform.localScale;
		Tween(target, args, new Vector2(scale.x, scale.y), "x", "y",
			v => target.transform.localScale = new Vector3(v.x, v.y, target.transform.localScale.z));
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Vector3 position = target.transform.position;
		Tween(target, args, new Vector2(position.x, position.y), "x", "y",
			v => target.transform.position = new Vector3(v.x, v.y, target.transform.position.z));
	}

	public static void FadeTo(GameObject target, Hashtable args) =>
		Tween(target, args, new Vector2(target.renderer.material.color.a, 0), "alpha", null,
			v => target.renderer.material.color.a = v.x);

	// A value the caller leaves out keeps its current one.
	static void Tween(GameObject target, Hashtable args, Vector2 from, string first, string second, Action<Vector2> write) {
		iTween tween = target.AddComponent<iTween>();
		tween.write = write;
		tween.from = from;
		tween.to = new Vector2(Goal(args, first, from.x), Goal(args, second, from.y));
		tween.duration = Convert.ToSingle(args["time"]);
		tween.ease = args["easetype"] is EaseType ease ? ease : EaseType.linear;
	}

	static float Goal(Hashtable args, string key, float current) =>
		key != null && args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;

	void Update() {
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / duration, 1);
		if (ease == EaseType.easeOutBack) {
			// Runs past the goal by about a tenth and settles back on it.
			const float s = 1.70158f;
			t -= 1;
			t = t * t * ((s + 1) * t + s) + 1;
		}
		write(new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t));
		if (elapsed >= duration) {
			Destroy(this);
		}
	}
}
