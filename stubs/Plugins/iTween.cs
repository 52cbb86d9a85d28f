// Stand-in for the iTween tweening plug-in: each tween is a component on the object that, each
// frame, eases from where it starts to "to" over "time" seconds (after "delay"), then sends
// "oncomplete" with "oncompleteparams" and removes itself; "looptype" loop or pingPong repeats it
// until stopped. ValueTo sends the value to "onupdate"; MoveTo, RotateTo and ScaleTo set the
// transform ("islocal" for local rotation); FadeTo sets the alpha of the renderers' colour (and of
// the children's unless "includechildren" is false); CameraFadeTo fades the cover CameraFadeAdd
// made, which shows nothing. Keys are read case-insensitively.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInSine
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	private static GameObject cameraFade;
	private static float cameraFadeAlpha;

	private string type;
	private object from;
	private object to;
	private float time = 1f;
	private float delay;
	private float elapsed;
	private float lastRealTime;
	private bool ignoreTimeScale;
	private bool isLocal;
	private bool includeChildren = true;
	private bool reverse;
	private EaseType easeType = EaseType.linear;
	private LoopType loopType = LoopType.none;
	private string onUpdate;
	private GameObject onUpdateTarget;
	private string onComplete;
	private GameObject onCompleteTarget;
	private object onCompleteParams;
	private Hashtable args;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			h[args[i]] = args[i + 1];
		}
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, "value", args);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, "move", Hash("position", position, "time", time));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", args);
	}

	/// <summary>Makes the full-screen cover that CameraFadeTo fades, clear at first; null when
	/// there is one already.</summary>
	public static GameObject CameraFadeAdd()
	{
		if (cameraFade != null)
		{
			return null;
		}
		cameraFade = new GameObject("iTween Camera Fade");
		cameraFadeAlpha = 0f;
		return cameraFade;
	}

	public static void CameraFadeTo(float amount, float time)
	{
		if (cameraFade != null)
		{
			Launch(cameraFade, "camerafade", Hash("amount", amount, "time", time));
		}
	}

	public static void Stop(GameObject target)
	{
		Stop(target, false);
	}

	public static void Stop(GameObject target, bool includechildren)
	{
		foreach (iTween tween in includechildren ? target.GetComponentsInChildren<iTween>() : target.GetComponents<iTween>())
		{
			tween.Dispose();
		}
	}

	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (string.Equals(tween.type, type, StringComparison.OrdinalIgnoreCase))
			{
				tween.Dispose();
			}
		}
	}

	private static void Launch(GameObject target, string type, Hashtable args)
	{
		Hashtable h = new Hashtable();
		foreach (DictionaryEntry entry in args)
		{
			h[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = h;
		tween.time = h.ContainsKey("time") ? Convert.ToSingle(h["time"]) : 1f;
		tween.delay = h.ContainsKey("delay") ? Convert.ToSingle(h["delay"]) : 0f;
		tween.ignoreTimeScale = h.ContainsKey("ignoretimescale") && (bool)h["ignoretimescale"];
		tween.isLocal = h.ContainsKey("islocal") && (bool)h["islocal"];
		tween.includeChildren = !h.ContainsKey("includechildren") || (bool)h["includechildren"];
		if (h.ContainsKey("easetype"))
		{
			tween.easeType = h["easetype"] is EaseType ? (EaseType)h["easetype"] : (EaseType)Enum.Parse(typeof(EaseType), h["easetype"].ToString());
		}
		if (h.ContainsKey("looptype"))
		{
			tween.loopType = h["looptype"] is LoopType ? (LoopType)h["looptype"] : (LoopType)Enum.Parse(typeof(LoopType), h["looptype"].ToString());
		}
		tween.onUpdate = h["onupdate"] as string;
		tween.onUpdateTarget = h["onupdatetarget"] as GameObject ?? target;
		tween.onComplete = h["oncomplete"] as string;
		tween.onCompleteTarget = h["oncompletetarget"] as GameObject ?? target;
		tween.onCompleteParams = h["oncompleteparams"];
		tween.lastRealTime = Time.realtimeSinceStartup;
	}

	// The start values are taken when the delay is over, as the object may have moved meanwhile.
	private void TakeStart()
	{
		switch (type)
		{
			case "move":
				from = transform.position;
				to = args["position"];
				break;
			case "rotate":
				from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
				to = args["rotation"];
				break;
			case "scale":
				from = transform.localScale;
				to = args["scale"];
				break;
			case "fade":
				Renderer r = GetComponent<Renderer>() ?? GetComponentInChildren<Renderer>();
				from = r != null ? r.material.color.a : 1f;
				to = Convert.ToSingle(args["alpha"]);
				break;
			case "camerafade":
				from = cameraFadeAlpha;
				to = Convert.ToSingle(args["amount"]);
				break;
			default:
				from = args["from"];
				to = args["to"];
				break;
		}
	}

	private void Update()
	{
		bool started = elapsed >= delay;
		elapsed += ignoreTimeScale ? Time.realtimeSinceStartup - lastRealTime : Time.deltaTime;
		lastRealTime = Time.realtimeSinceStartup;
		if (elapsed < delay || type == null)
		{
			return;
		}
		if (!started || from == null)
		{
			TakeStart();
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		float eased = easeType == EaseType.easeInSine ? 1f - Mathf.Cos(t * Mathf.PI * 0.5f) : t;
		Apply(Lerp(from, to, reverse ? 1f - eased : eased));
		if (t < 1f)
		{
			return;
		}
		if (loopType != LoopType.none)
		{
			elapsed = delay;
			reverse = loopType == LoopType.pingPong && !reverse;
			return;
		}
		if (onComplete != null)
		{
			onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
		}
		Dispose();
	}

	private void Apply(object value)
	{
		switch (type)
		{
			case "move":
				transform.position = (Vector3)value;
				break;
			case "rotate":
				if (isLocal)
				{
					transform.localEulerAngles = (Vector3)value;
				}
				else
				{
					transform.eulerAngles = (Vector3)value;
				}
				break;
			case "scale":
				transform.localScale = (Vector3)value;
				break;
			case "fade":
				foreach (Renderer r in includeChildren ? GetComponentsInChildren<Renderer>() : GetComponents<Renderer>())
				{
					Color c = r.material.color;
					c.a = (float)value;
					r.material.color = c;
				}
				break;
			case "camerafade":
				cameraFadeAlpha = (float)value;
				break;
		}
		if (onUpdate != null)
		{
			onUpdateTarget.SendMessage(onUpdate, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void Dispose()
	{
		type = null;
		Destroy(this);
	}

	private object Lerp(object a, object b, float t)
	{
		if (a is Vector2)
		{
			Vector2 va = (Vector2)a, vb = (Vector2)b;
			return va + (vb - va) * t;
		}
		if (a is Vector3)
		{
			Vector3 va = (Vector3)a, vb = (Vector3)b;
			if (type == "rotate")
			{
				// Each angle turns the shorter way round.
				vb = new Vector3(va.x + Mathf.Repeat(vb.x - va.x + 180f, 360f) - 180f, va.y + Mathf.Repeat(vb.y - va.y + 180f, 360f) - 180f, va.z + Mathf.Repeat(vb.z - va.z + 180f, 360f) - 180f);
			}
			return va + (vb - va) * t;
		}
		if (a is Color)
		{
			Color ca = (Color)a, cb = (Color)b;
			return ca + (cb - ca) * t;
		}
		if (a is Rect)
		{
			Rect ra = (Rect)a, rb = (Rect)b;
			return new Rect(ra.x + (rb.x - ra.x) * t, ra.y + (rb.y - ra.y) * t, ra.width + (rb.width - ra.width) * t, ra.height + (rb.height - ra.height) * t);
		}
		float fa = Convert.ToSingle(a), fb = Convert.ToSingle(b);
		return fa + (fb - fa) * t;
	}
}
