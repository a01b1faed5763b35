// Stands in for iTween (asset-store tweening): MoveTo/ScaleTo add an iTween component to the target
// that moves its world position (or scales it) from where it is at the start to the goal over
// "time" seconds (or at "speed" units a second) on game time, eased, once or looping. A zero-time
// tween sets the goal at once. A new tween of the same kind replaces the target's running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }
    public enum EaseType { linear, easeInQuad }

    bool scale, begun;
    Vector3 from, to;
    float time, speed, elapsed;
    LoopType loop;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Begin(target, false, (Vector3)args["position"], Number(args, "time"), Number(args, "speed"),
            args["looptype"] is LoopType l ? l : LoopType.none, args["easetype"] is EaseType e ? e : EaseType.linear);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Begin(target, true, scale, time, 0f, LoopType.none, EaseType.linear);
    }

    static float Number(Hashtable args, string key) => args[key] == null ? 0f : Convert.ToSingle(args[key]);

    static void Begin(GameObject target, bool scale, Vector3 to, float time, float speed, LoopType loop, EaseType ease)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.scale == scale) Destroy(old);
        if (time <= 0f && speed <= 0f)
        {
            if (scale) target.transform.localScale = to; else target.transform.position = to;
            return;
        }
        iTween t = target.AddComponent<iTween>();
        t.scale = scale; t.to = to; t.time = time; t.speed = speed; t.loop = loop; t.ease = ease;
    }

    Vector3 Current
    {
        get => scale ? transform.localScale : transform.position;
        set { if (scale) transform.localScale = value; else transform.position = value; }
    }

    void Update()
    {
        if (!begun)
        {
            begun = true;
            from = Current;
            if (speed > 0f) time = Vector3.Distance(from, to) / speed;
        }
        elapsed += Time.deltaTime;
        float f = time <= 0f ? 1f : elapsed / time;
        bool done = loop == LoopType.none && f >= 1f;
        if (loop == LoopType.loop) f %= 1f;
        else if (loop == LoopType.pingPong) { f %= 2f; if (f > 1f) f = 2f - f; }
        else f = Mathf.Min(f, 1f);
        if (ease == EaseType.easeInQuad) f *= f;
        Current = Vector3.Lerp(from, to, f);
        if (done) Destroy(this);
    }
}
