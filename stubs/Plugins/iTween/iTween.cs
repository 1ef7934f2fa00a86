// Stand-in for the iTween tweening script, written from the game's callers: MoveTo, RotateTo and
// ValueTo with a time and an ease, arguments given directly or as a Hash of name/value pairs.
// Each call adds an iTween component to the object; its Update moves the value over the frames,
// and it removes itself at the end. ValueTo sends each new value by name ("onupdate") to
// "onupdatetarget" (or the object itself).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Four of iTween's many ease types; any other value cast in takes Ease's default, the
    /// easeOutExpo curve.
    /// </summary>
    public enum EaseType
    {
        linear,
        easeOutQuad,
        easeOutQuart,
        easeOutExpo
    }

    const float DefaultTime = 1f;
    const EaseType DefaultEase = EaseType.easeOutExpo;

    float time = DefaultTime;
    float delay;
    float elapsed;
    EaseType easeType = DefaultEase;
    bool started;
    Action start;
    Action<float> apply;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("iTween: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2)
            table.Add(((string)args[i]).ToLowerInvariant(), args[i + 1]);
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    /// <summary>"position", or any of "x", "y", "z"; "islocal" moves the local position.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool isLocal = args.Contains("islocal") && (bool)args["islocal"];
        Vector3 from = Vector3.zero;
        Vector3 to = Vector3.zero;
        Launch(target, args, () =>
        {
            from = isLocal ? t.localPosition : t.position;
            to = args.Contains("position") ? (Vector3)args["position"] : from;
            if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
            if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
            if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
        }, k =>
        {
            Vector3 p = Vector3.LerpUnclamped(from, to, k);
            if (isLocal)
                t.localPosition = p;
            else
                t.position = p;
        });
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Transform t = target.transform;
        Quaternion from = Quaternion.identity;
        Quaternion to = Quaternion.Euler(rotation);
        Launch(target, Hash("time", time), () => from = t.rotation, k => t.rotation = Quaternion.SlerpUnclamped(from, to, k));
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Convert.ToSingle(args["from"]);
        float to = Convert.ToSingle(args["to"]);
        GameObject updateTarget = args.Contains("onupdatetarget") ? (GameObject)args["onupdatetarget"] : target;
        string onUpdate = args.Contains("onupdate") ? (string)args["onupdate"] : null;
        Launch(target, args, null, k =>
        {
            if (onUpdate != null)
                updateTarget.SendMessage(onUpdate, Mathf.LerpUnclamped(from, to, k));
        });
    }

    /// <summary>
    /// Only time, delay and easetype are read, so oncomplete, looptype or speed do nothing here,
    /// unlike iTween; and only Hash lowercases keys, which iTween does for any table.
    /// </summary>
    static void Launch(GameObject target, Hashtable args, Action start, Action<float> apply)
    {
        iTween tween = target.AddComponent<iTween>();
        if (args.Contains("time"))
            tween.time = Convert.ToSingle(args["time"]);
        if (args.Contains("delay"))
            tween.delay = Convert.ToSingle(args["delay"]);
        if (args.Contains("easetype"))
            tween.easeType = (EaseType)args["easetype"];
        tween.start = start;
        tween.apply = apply;
    }

    void Update()
    {
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!started)
        {
            started = true;
            if (start != null)
                start();
        }
        elapsed += Time.deltaTime;
        float k = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        apply(Ease(easeType, k));
        if (k >= 1f)
            Destroy(this);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeOutQuad:
                return -t * (t - 2f);
            case EaseType.easeOutQuart:
                {
                    float u = t - 1f;
                    return -(u * u * u * u - 1f);
                }
            default:
                return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }
    }
}
