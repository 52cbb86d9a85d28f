// Stand-in for the iTween tweening plug-in: ValueTo adds a tween component to the object that, each
// frame, eases a value (float, Vector2, Vector3, Color or Rect) from "from" to "to" over "time"
// seconds (after "delay"), sends it to the "onupdate" method, then sends "oncomplete" with
// "oncompleteparams" and removes itself. Keys are read case-insensitively.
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

	private object from;
	private object to;
	private float time = 1f;
	private float delay;
	private float elapsed;
	private float lastRealTime;
	private bool ignoreTimeScale;
	private EaseType easeType = EaseType.linear;
	private string onUpdate;
	private GameObject onUpdateTarget;
	private string onComplete;
	private GameObject onCompleteTarget;
	private object onCompleteParams;

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Hashtable h = new Hashtable();
		foreach (DictionaryEntry entry in args)
		{
			h[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.from = h["from"];
		tween.to = h["to"];
		tween.time = h.ContainsKey("time") ? Convert.ToSingle(h["time"]) : 1f;
		tween.delay = h.ContainsKey("delay") ? Convert.ToSingle(h["delay"]) : 0f;
		tween.ignoreTimeScale = h.ContainsKey("ignoretimescale") && (bool)h["ignoretimescale"];
		if (h.ContainsKey("easetype"))
		{
			tween.easeType = h["easetype"] is EaseType ? (EaseType)h["easetype"] : (EaseType)Enum.Parse(typeof(EaseType), h["easetype"].ToString());
		}
		tween.onUpdate = h["onupdate"] as string;
		tween.onUpdateTarget = h["onupdatetarget"] as GameObject ?? target;
		tween.onComplete = h["oncomplete"] as string;
		tween.onCompleteTarget = h["oncompletetarget"] as GameObject ?? target;
		tween.onCompleteParams = h["oncompleteparams"];
		tween.lastRealTime = Time.realtimeSinceStartup;
	}

	private void Update()
	{
		elapsed += ignoreTimeScale ? Time.realtimeSinceStartup - lastRealTime : Time.deltaTime;
		lastRealTime = Time.realtimeSinceStartup;
		if (elapsed < delay)
		{
			return;
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		float eased = easeType == EaseType.easeInSine ? 1f - Mathf.Cos(t * Mathf.PI * 0.5f) : t;
		if (onUpdate != null)
		{
			onUpdateTarget.SendMessage(onUpdate, Lerp(from, to, eased), SendMessageOptions.DontRequireReceiver);
		}
		if (t >= 1f)
		{
			if (onComplete != null)
			{
				onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
			}
			Destroy(this);
		}
	}

	private static object Lerp(object a, object b, float t)
	{
		if (a is Vector2)
		{
			Vector2 va = (Vector2)a, vb = (Vector2)b;
			return va + (vb - va) * t;
		}
		if (a is Vector3)
		{
			Vector3 va = (Vector3)a, vb = (Vector3)b;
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
