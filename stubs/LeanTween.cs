// Stand-in for the LeanTween tweening plug-in: tweens that turn or move a GameObject over their
// duration, eased, once, clamped or ping-pong, advanced by the player loop each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Only seven types are declared here; LeanTween's own enum has many more, such as quadratic, sine
/// and bounce eases.
/// </summary>
public enum LeanTweenType { linear, easeInCubic, easeOutCubic, easeInOutCubic, once, clamp, pingPong }

public class LTDescr
{
    internal GameObject target;
    internal float duration, passed;
    internal Action<float> apply;
    private LeanTweenType ease = LeanTweenType.linear, loop = LeanTweenType.once;
    private int loops = 1, done;
    private bool backwards;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setLoopClamp() { return setLoopType(LeanTweenType.clamp); }
    public LTDescr setLoopPingPong() { return setLoopType(LeanTweenType.pingPong); }
    public LTDescr setLoopOnce() { return setLoopType(LeanTweenType.once); }

    public LTDescr setLoopCount(int count)
    {
        if (loop == LeanTweenType.once) loop = LeanTweenType.clamp;
        loops = count;
        return this;
    }

    /// <summary>clamp and pingPong loop for ever; any other type plays once.</summary>
    public LTDescr setLoopType(LeanTweenType type)
    {
        loop = type == LeanTweenType.clamp || type == LeanTweenType.pingPong ? type : LeanTweenType.once;
        loops = loop == LeanTweenType.once ? 1 : -1;
        return this;
    }

    /// <summary>Moves the tween on; false once it has finished.</summary>
    internal bool Advance(float dt)
    {
        passed += dt;
        while (passed >= duration)
        {
            done++;
            if (loops > 0 && done >= loops)
            {
                apply(Ease(backwards ? 0f : 1f));
                return false;
            }
            passed -= duration;
            if (loop == LeanTweenType.pingPong) backwards = !backwards;
        }
        float p = passed / duration;
        apply(Ease(backwards ? 1f - p : p));
        return true;
    }

    private float Ease(float p)
    {
        // Only the cubic eases change the curve here; every other type, including the loop types,
        // leaves the tween linear.
        switch (ease)
        {
            case LeanTweenType.easeInCubic: return p * p * p;
            case LeanTweenType.easeOutCubic: return 1f - (1f - p) * (1f - p) * (1f - p);
            case LeanTweenType.easeInOutCubic: return p < 0.5f ? 4f * p * p * p : 1f - 4f * (1f - p) * (1f - p) * (1f - p);
            default: return p;
        }
    }
}

public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();

    /// <summary>Turns the object by degrees around a world axis.</summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Quaternion start = gameObject.transform.rotation;
        return Add(gameObject, time, e => gameObject.transform.rotation = Quaternion.AngleAxis(add * e, axis) * start);
    }

    /// <summary>Turns the object by degrees around one of its own axes.</summary>
    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Quaternion start = gameObject.transform.localRotation;
        return Add(gameObject, time, e => gameObject.transform.localRotation = start * Quaternion.AngleAxis(add * e, axis));
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.localPosition;
        return Add(gameObject, time, e => gameObject.transform.localPosition = from + (to - from) * e);
    }

    private static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        LTDescr tween = new LTDescr { target = target, duration = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    internal static void Update(float dt)
    {
        foreach (LTDescr tween in tweens.ToList())
            if (tween.target.destroyed || !tween.Advance(dt)) tweens.Remove(tween);
    }
}
