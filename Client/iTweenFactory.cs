/*
 * Static shortcuts that start iTween rotate, scale and fade animations on a GameObject. Each
 * family has a full overload that packs time, delay, target value, easing and loop type into an
 * iTween.Hash and calls the matching iTween method. The shorter overloads forward to it with
 * defaults: a delay of 0, and a time of 1 second when no time is given.
 */
using UnityEngine;

public class iTweenFactory
{
    /// <summary>
    /// rotation is passed as the "rotation" target, so the object turns to these angles rather than
    /// by them; delay is in seconds before the tween starts.
    /// </summary>
    public static void CreateRotateTween(GameObject target, Vector3 rotation, iTween.EaseType easeType, iTween.LoopType loopType, float time, float delay)
    {
        iTween.RotateTo(target, iTween.Hash("time", time, "delay", delay, "rotation", rotation, "easetype", easeType, "looptype",loopType));
    }

    public static void CreateRotateTween(GameObject target, Vector3 rotation, iTween.EaseType easeType, iTween.LoopType loopType, float time)
    {
        CreateRotateTween(target, rotation, easeType, loopType, time, 0f);
    }

    /// <summary>
    /// Same as calling the full overload with time 1 and delay 0; for example,
    /// CreateRotateTween(go, r, e, l) runs for one second with no delay.
    /// </summary>
    public static void CreateRotateTween(GameObject target, Vector3 rotation, iTween.EaseType easeType, iTween.LoopType loopType)
    {
        CreateRotateTween(target, rotation, easeType, loopType, 1f, 0f);
    }

    /// <summary>
    /// The "scale" value is the local scale the object ends at.
    /// </summary>
    public static void CreateScaleTween(GameObject target, Vector3 scale, iTween.EaseType easeType, iTween.LoopType loopType, float time, float delay)
    {
        iTween.ScaleTo(target, iTween.Hash("time", time, "delay", delay, "scale", scale, "easetype", easeType, "looptype", loopType));
    }

    public static void CreateScaleTween(GameObject target, Vector3 scale, iTween.EaseType easeType, iTween.LoopType loopType, float time)
    {
        CreateScaleTween(target, scale, easeType, loopType, time, 0f);
    }

    public static void CreateScaleTween(GameObject target, Vector3 scale, iTween.EaseType easeType, iTween.LoopType loopType)
    {
        CreateScaleTween(target, scale, easeType, loopType, 1f, 0f);
    }

    /// <summary>
    /// The object's alpha moves to the given value; with pingPong looping it then returns to its
    /// starting alpha and repeats.
    /// </summary>
    public static void CreateFadeTween(GameObject target, float alpha, iTween.EaseType easeType, iTween.LoopType loopType, float time, float delay)
    {
        iTween.FadeTo(target, iTween.Hash("time", time, "delay", delay, "alpha", alpha, "easetype", easeType, "looptype", loopType));
    }

    public static void CreateFadeTween(GameObject target, float alpha, iTween.EaseType easeType, iTween.LoopType loopType, float time)
    {
        CreateFadeTween(target, alpha, easeType, loopType, time, 0f);
    }

    public static void CreateFadeTween(GameObject target, float alpha, iTween.EaseType easeType, iTween.LoopType loopType)
    {
        CreateFadeTween(target, alpha, easeType, loopType, 1f, 0f);
    }
}
