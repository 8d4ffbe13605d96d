// Stand-in for NGUI's tween components (not NGUI's code): written from the scripts' calls. A tween
// plays from→to over its duration while enabled, on unscaled time as NGUI's do by default.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
}

public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// NGUI's Method also has EaseIn, EaseOut and BounceOut, which this stub lacks.
    /// </summary>
    public enum Method { Linear, EaseInOut, BounceIn }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    float factor;
    float direction = 1f;
    readonly List<EventDelegate.Callback> onFinished = new List<EventDelegate.Callback>();

    public void AddOnFinished(EventDelegate.Callback callback) { onFinished.Add(callback); }

    protected abstract void Sample(float p);

    void Update()
    {
        // Always unscaled time here; NGUI's UITweener has an ignoreTimeScale flag, true by
        // default, that switches it to scaled time.
        factor += direction * (duration > 0f ? Time.unscaledDeltaTime / duration : 1f);
        if (style == Style.Loop && factor > 1f) factor -= 1f;
        else if (style == Style.PingPong && (factor > 1f || factor < 0f))
        {
            factor = factor > 1f ? 2f - factor : -factor;
            direction = -direction;
        }
        float p = Math.Max(0f, Math.Min(1f, factor));
        if (method == Method.EaseInOut) p = p - (float)Math.Sin(p * 2f * Math.PI) / (float)(2f * Math.PI);
        else if (method == Method.BounceIn) p = Bounce(p);
        Sample(p);
        if (style == Style.Once && factor >= 1f)
        {
            enabled = false;
            foreach (EventDelegate.Callback callback in onFinished.ToArray()) callback();
        }
    }

    static float Bounce(float p)
    {
        if (p < 0.363636f) return 7.5625f * p * p;
        if (p < 0.727272f) { p -= 0.545454f; return 7.5625f * p * p + 0.75f; }
        if (p < 0.90909f) { p -= 0.818181f; return 7.5625f * p * p + 0.9375f; }
        p -= 0.9545454f;
        return 7.5625f * p * p + 0.984375f;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float p) { transform.localPosition = from + (to - from) * p; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float p) { transform.localScale = from + (to - from) * p; }
}
