// Stand-in for iTween, a free tweening library (not its code): written from the scripts' calls.
// Each tween is a component on the object it moves, advanced by the engine's frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInBounce }
    public enum LoopType { none, pingPong }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    Hashtable args;
    Vector3 from, to;
    float time = 1f, delay, elapsed;
    bool ignoreTimeScale, stopped, begun, forward = true;
    /// <summary>
    /// Linear by default here; iTween's own default ease is easeOutExpo.
    /// </summary>
    EaseType ease = EaseType.linear;
    LoopType loop = LoopType.none;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

    // The tweens still running on the object.
    public static int Count(GameObject target)
    {
        int n = 0;
        foreach (iTween t in target.GetComponents<iTween>()) if (!t.stopped) n++;
        return n;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>()) t.Finish();
    }

    // Nothing moves inside the call: the start is taken when the tween first runs.
    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        // Each call adds another tween beside any still running, whereas iTween keeps only one
        // running tween of the same kind on an object.
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.time = Number(args, "time", 1f);
        t.delay = Number(args, "delay", 0f);
        t.ignoreTimeScale = args["ignoretimescale"] is bool i && i;
        if (args["easeType"] is EaseType e) t.ease = e;
        if (args["looptype"] is LoopType lt) t.loop = lt;
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    // The start is taken when the tween begins, after its delay.
    void Begin()
    {
        begun = true;
        from = Current();
        Vector3 full = args[kind == Kind.Scale ? "scale" : "position"] is Vector3 v ? v : from;
        to = new Vector3(Number(args, "x", full.x), Number(args, "y", full.y), Number(args, "z", full.z));
    }

    Vector3 Current()
    {
        Transform t = transform;
        if (kind == Kind.Scale) return t.localScale;
        if (kind == Kind.Rotate) return t.localRotation.eulerAngles;
        // The "islocal" key is ignored, so moves and rotations always act on local values;
        // iTween's MoveTo and RotateTo work in world space unless "islocal" is true.
        return t.localPosition;
    }

    void Update()
    {
        if (stopped) return;
        float step = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (delay > 0f) { delay -= step; return; }
        if (!begun) Begin();
        elapsed += step;
        float p = time <= 0f ? 1f : Math.Min(1f, elapsed / time);
        Apply(forward ? p : 1f - p);
        if (p < 1f) return;
        if (loop == LoopType.pingPong) { forward = !forward; elapsed = 0f; }
        else Finish();
    }

    void Apply(float p)
    {
        if (ease == EaseType.easeInBounce) p = 1f - BounceOut(1f - p);
        Vector3 v = from + (to - from) * p;
        Transform t = transform;
        if (kind == Kind.Scale) t.localScale = v;
        else if (kind == Kind.Rotate) t.localRotation = Quaternion.Euler(v.x, v.y, v.z);
        else t.localPosition = v;
    }

    static float BounceOut(float p)
    {
        if (p < 1f / 2.75f) return 7.5625f * p * p;
        if (p < 2f / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
        if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
        p -= 2.625f / 2.75f;
        return 7.5625f * p * p + 0.984375f;
    }

    void Finish()
    {
        stopped = true;
        Destroy(this);
    }
}
