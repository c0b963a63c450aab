// Stand-in for the iTween plug-in: moves and punches an object's position or scale over time (or speed) in
// scaled time. A call while the same kind of tween runs on that object leaves the running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Real iTween also has a loop type that restarts from the beginning each cycle; only none and
    /// pingPong exist here.
    /// </summary>
    public enum LoopType { none, pingPong }

    /// <summary>
    /// Only three of iTween's many ease curves exist here.
    /// </summary>
    public enum EaseType { linear, easeInOutExpo, easeInOutBack }

    string kind;
    Vector3 from, to, applied;
    float duration, elapsed;
    LoopType loop;
    EaseType ease;
    bool done;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "MoveTo", args);
    public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, "MoveFrom", args);
    public static void PunchPosition(GameObject target, Hashtable args) => Launch(target, "PunchPosition", args);
    public static void PunchScale(GameObject target, Hashtable args) => Launch(target, "PunchScale", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        if (target.GetComponents<iTween>().Any(t => t.kind == kind && !t.done)) return;
        var t = target.AddComponent<iTween>();
        t.kind = kind;
        // Only looptype, easetype, x, y, z, time and speed are read; iTween's other keys, such as
        // delay or oncomplete, are ignored here.
        t.loop = args["looptype"] is LoopType l ? l : LoopType.none;
        t.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
        float Arg(string key, float current) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
        var pos = target.transform.position;
        if (kind.StartsWith("Punch"))
            t.to = new Vector3(Arg("x", 0f), Arg("y", 0f), Arg("z", 0f));
        else
        {
            t.from = pos;
            t.to = new Vector3(Arg("x", pos.x), Arg("y", pos.y), Arg("z", pos.z));
            if (kind == "MoveFrom") (t.from, t.to) = (t.to, t.from);
        }
        float distance = kind.StartsWith("Punch") ? t.to.magnitude : (t.to - t.from).magnitude;
        t.duration = args.ContainsKey("speed") ? distance / Convert.ToSingle(args["speed"]) : Arg("time", 1f);
        t.Apply(0f);
    }

    void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        float p = duration <= 0f ? 1f : Mathf.Clamp(elapsed / duration, 0f, 1f);
        Apply(p);
        if (p < 1f) return;
        if (loop == LoopType.none)
        {
            done = true;
            Destroy(this);
            return;
        }
        elapsed = 0f;
        if (loop == LoopType.pingPong && !kind.StartsWith("Punch")) (from, to) = (to, from);
    }

    void Apply(float p)
    {
        if (!kind.StartsWith("Punch"))
        {
            transform.position = from + (to - from) * Ease(p);
            return;
        }
        // A punch swings out toward the amount and dies away back to where it began.
        var offset = to * (Mathf.Sin(p * (float)Math.PI * 4f) * (1f - p));
        if (kind == "PunchPosition") transform.position += offset - applied;
        else transform.localScale += offset - applied;
        applied = offset;
    }

    float Ease(float p)
    {
        switch (ease)
        {
            case EaseType.easeInOutExpo:
                return p <= 0f ? 0f : p >= 1f ? 1f : p < 0.5f ? (float)Math.Pow(2, 20 * p - 10) / 2f : (2f - (float)Math.Pow(2, -20 * p + 10)) / 2f;
            case EaseType.easeInOutBack:
                const float s = 1.70158f * 1.525f;
                return p < 0.5f ? (float)Math.Pow(2 * p, 2) * ((s + 1) * 2 * p - s) / 2f
                    : ((float)Math.Pow(2 * p - 2, 2) * ((s + 1) * (p * 2 - 2) + s) + 2) / 2f;
            default:
                return p;
        }
    }
}
