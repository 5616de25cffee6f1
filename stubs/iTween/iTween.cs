// Stand-in for iTween (MoveTo, ShakeRotation, Hash, EaseType). Each call adds an iTween component that
// moves its value over "time" seconds (Time.deltaTime) with its ease, then sends "oncomplete" to
// "oncompletetarget" (else its own object) with "oncompleteparams", and destroys itself, as iTween
// does; destroying the component stops the tween. Keys are read case-insensitively. Eases computed:
// linear, easeInOutSine, easeOutExpo (the default); every other ease runs linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart,
        easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
        easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce,
        easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }

    Hashtable args;
    string kind;
    float duration, elapsed;
    EaseType ease;
    bool local;
    Vector3 from, to;

    /// <summary>Builds the argument table from name, value pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves the object to "position" (local when "islocal").</summary>
    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");

    /// <summary>Shakes the object's rotation by up to amount degrees on each axis, fading out over time,
    /// and leaves it at its first rotation.</summary>
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) =>
        Launch(target, Hash("amount", amount, "time", time, "easetype", EaseType.linear), "shake");

    static void Launch(GameObject target, Hashtable args, string kind)
    {
        var clean = new Hashtable();
        foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
        iTween tween = target.AddComponent<iTween>();
        tween.args = clean;
        tween.kind = kind;
        tween.duration = clean.Contains("time") ? Convert.ToSingle(clean["time"]) : 1f;
        tween.ease = clean["easetype"] is string name ? (EaseType)Enum.Parse(typeof(EaseType), name, true)
            : clean["easetype"] is EaseType type ? type : EaseType.easeOutExpo;
        tween.local = clean["islocal"] is bool b && b;
        if (kind == "move")
        {
            tween.from = tween.local ? target.transform.localPosition : target.transform.position;
            tween.to = (Vector3)clean["position"];
        }
        else
        {
            tween.from = target.transform.localEulerAngles;
            tween.to = (Vector3)clean["amount"];
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        if (kind == "move")
        {
            Vector3 p = from + (to - from) * Ease(t);
            if (local) transform.localPosition = p; else transform.position = p;
        }
        else
        {
            Vector3 swing = (1f - t) * new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z));
            transform.localEulerAngles = t < 1f ? from + swing : from;
        }
        if (t < 1f) return;
        Destroy(this);
        if (args["oncomplete"] is string method)
        {
            GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            receiver.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
        }
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            default: return t;
        }
    }
}
