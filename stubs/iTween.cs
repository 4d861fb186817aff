// Stand-in for the iTween tween library, written from this project's calls. Each tween is a
// component on its target: after its delay it moves or scales the object over its time in scaled
// time (a pause freezes it) and ends on the target. The camera fade is a renderer effect: only its
// amount is kept.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo, easeInOutBack, easeOutBack }

	// how much the camera fade covers the view, 0 to 1
	public static float cameraFadeAmount;
	static GameObject _cameraFade;

	float _delay, _time, _elapsed;
	EaseType _ease;
	Func<Action<float>> _begin;
	Action<float> _step;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	// moves to "x" and "y" (the other axes keep their value), locally with "space" Space.Self
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = args["space"] is Space space && space == Space.Self;
		Add(target, Number(args["delay"]), Number(args["time"]), args["easetype"] is EaseType ease ? ease : EaseType.linear, () => {
			Vector3 from = local ? t.localPosition : t.position;
			Vector3 to = new Vector3(args.ContainsKey("x") ? Number(args["x"]) : from.x, args.ContainsKey("y") ? Number(args["y"]) : from.y, from.z);
			return e => {
				Vector3 p = from * (1f - e) + to * e;
				if (local) {
					t.localPosition = p;
				} else {
					t.position = p;
				}
			};
		});
	}

	// adds the amount to the position over the time, along with whatever else moves the object
	public static void MoveAdd(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Add(target, 0f, time, EaseType.linear, () => {
			float done = 0f;
			return e => {
				t.position = t.position + amount * (e - done);
				done = e;
			};
		});
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Transform t = target.transform;
		Add(target, 0f, time, EaseType.linear, () => {
			Vector3 from = t.localScale;
			return e => t.localScale = from * (1f - e) + scale * e;
		});
	}

	public static void CameraFadeAdd()
	{
		if (!_cameraFade) {
			_cameraFade = new GameObject("iTween Camera Fade");
		}
	}

	public static void CameraFadeFrom(float amount, float time)
	{
		Add(_cameraFade, 0f, time, EaseType.linear, () => e => cameraFadeAmount = amount * (1f - e));
	}

	public static void CameraFadeTo(float amount, float time)
	{
		Add(_cameraFade, 0f, time, EaseType.linear, () => {
			float from = cameraFadeAmount;
			return e => cameraFadeAmount = from * (1f - e) + amount * e;
		});
	}

	static void Add(GameObject target, float delay, float time, EaseType ease, Func<Action<float>> begin)
	{
		iTween tween = target.AddComponent<iTween>();
		tween._delay = delay;
		tween._time = time;
		tween._ease = ease;
		tween._begin = begin;
	}

	static float Number(object value)
	{
		return value == null ? 0f : Convert.ToSingle(value);
	}

	void Update()
	{
		_elapsed += Time.deltaTime;
		if (_elapsed < _delay) {
			return;
		}
		if (_step == null) {
			_step = _begin();
		}
		float t = _time <= 0f ? 1f : Mathf.Lerp(0f, 1f, (_elapsed - _delay) / _time);
		_step(Ease(t));
		if (t >= 1f) {
			Destroy(this);
		}
	}

	float Ease(float t)
	{
		const float back = 1.70158f;
		if (t >= 1f) {
			return 1f;
		}
		switch (_ease) {
		case EaseType.easeOutExpo:
			return 1f - MathF.Pow(2f, -10f * t);
		case EaseType.easeOutBack:
			return 1f + (back + 1f) * MathF.Pow(t - 1f, 3f) + back * MathF.Pow(t - 1f, 2f);
		case EaseType.easeInOutBack:
			const float c = back * 1.525f;
			return t < 0.5f
				? MathF.Pow(2f * t, 2f) * ((c + 1f) * 2f * t - c) / 2f
				: (MathF.Pow(2f * t - 2f, 2f) * ((c + 1f) * (2f * t - 2f) + c) + 2f) / 2f;
		default:
			return t;
		}
	}
}
