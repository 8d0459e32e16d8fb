// Stand-in for the iTween tween library, written from the calls in src/ (MoveTo, ScaleTo, ValueTo, Hash).
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One running tween, added to the tweened object. It advances on scaled time in Update, and at the
/// end applies the exact end value, sends its callbacks and removes itself. A new MoveTo or ScaleTo
/// on an object stops the one of the same kind already running there.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only four ease types exist in this stub, while iTween has many more, so any other name fails
    /// to parse.
    /// </summary>
    public enum EaseType { linear, easeOutBack, easeInBack, easeOutExpo }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Scale, Value }

    Kind kind;
    Hashtable args;
    float duration;
    EaseType ease;
    LoopType loop;
    bool started, done, reverse;
    float elapsed;
    Vector3 startVector, endVector;
    float startValue, endValue;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd count throws here, while iTween logs an error and returns null.
        if (args.Length % 2 != 0)
            throw new ArgumentException("iTween.Hash needs name/value pairs");
        for (int i = 0; i < args.Length; i += 2)
            table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        if (target == null) return;
        Hashtable table = new Hashtable();
        foreach (DictionaryEntry e in args)
            table[((string)e.Key).ToLowerInvariant()] = e.Value;

        if (kind != Kind.Value)
        {
            foreach (iTween old in target.GetComponentsInChildren<iTween>(true))
            {
                if (old.kind == kind && old.gameObject == target && !old.done)
                {
                    old.done = true;
                    Destroy(old);
                }
            }
        }

        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = table;
        // Only time, easetype and looptype are read here; delay, speed and islocal are ignored,
        // unlike iTween, which honours them.
        tween.duration = table.ContainsKey("time") ? Convert.ToSingle(table["time"]) : 1f;
        tween.ease = table.ContainsKey("easetype") ? ParseEnum<EaseType>(table["easetype"]) : EaseType.easeOutExpo;
        tween.loop = table.ContainsKey("looptype") ? ParseEnum<LoopType>(table["looptype"]) : LoopType.none;
        switch (kind)
        {
            case Kind.Move: tween.endVector = (Vector3)table["position"]; break;
            case Kind.Scale: tween.endVector = (Vector3)table["scale"]; break;
            case Kind.Value:
                tween.startValue = Convert.ToSingle(table["from"]);
                tween.endValue = Convert.ToSingle(table["to"]);
                break;
        }
    }

    static T ParseEnum<T>(object value) where T : struct
    {
        if (value is T) return (T)value;
        return (T)Enum.Parse(typeof(T), value.ToString(), true);
    }

    void Update()
    {
        if (done) return;
        if (!started)
        {
            started = true;
            if (kind == Kind.Move) startVector = transform.position;
            else if (kind == Kind.Scale) startVector = transform.localScale;
        }

        elapsed += Time.deltaTime;
        if (duration <= 0f || elapsed >= duration)
        {
            if (loop == LoopType.none || duration <= 0f)
            {
                Finish();
                return;
            }
            while (elapsed >= duration)
            {
                elapsed -= duration;
                if (loop == LoopType.pingPong) reverse = !reverse;
            }
        }

        float p = elapsed / duration;
        if (reverse) p = 1f - p;
        Apply(Ease(ease, p), false);
    }

    void Finish()
    {
        done = true;
        Apply(1f, true);
        if (args.ContainsKey("oncomplete"))
        {
            GameObject to = args["oncompletetarget"] as GameObject ?? gameObject;
            Send(to, (string)args["oncomplete"], args.ContainsKey("oncompleteparams"), args["oncompleteparams"]);
        }
        Destroy(this);
    }

    // t is the eased fraction; at the end the exact end value is applied.
    void Apply(float t, bool atEnd)
    {
        switch (kind)
        {
            case Kind.Move:
                transform.position = atEnd ? endVector : startVector + (endVector - startVector) * t;
                break;
            case Kind.Scale:
                transform.localScale = atEnd ? endVector : startVector + (endVector - startVector) * t;
                break;
        }
        if (args.ContainsKey("onupdate"))
        {
            GameObject to = args["onupdatetarget"] as GameObject ?? gameObject;
            if (kind == Kind.Value)
            {
                float value = atEnd ? endValue : startValue + (endValue - startValue) * t;
                Send(to, (string)args["onupdate"], true, value);
            }
            else
            {
                Send(to, (string)args["onupdate"], args.ContainsKey("onupdateparams"), args["onupdateparams"]);
            }
        }
    }

    static void Send(GameObject to, string method, bool hasArg, object arg)
    {
        if (to == null || string.IsNullOrEmpty(method)) return;
        if (hasArg) to.SendMessage(method, arg);
        else to.SendMessage(method);
    }

    // Penner's easing curves as fractions: 0 at t = 0, 1 at t = 1.
    static float Ease(EaseType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case EaseType.easeOutBack:
                {
                    float u = t - 1f;
                    return u * u * ((s + 1f) * u + s) + 1f;
                }
            case EaseType.easeInBack:
                return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutExpo:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t);
            default:
                return t;
        }
    }
}
