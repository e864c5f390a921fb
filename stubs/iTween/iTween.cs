// Replacement for the iTween tween library: a small working MoveTo. A component added to the
// target moves it toward the given coordinates over a time or at a speed, on scaled time, then
// sends its oncomplete message and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine }

    Vector3 from, to;
    bool isLocal;
    float duration, elapsed;
    EaseType ease;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>A new MoveTo on the same object replaces the running one.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            running.enabled = false;
            Destroy(running);
        }
        target.AddComponent<iTween>().Begin(args);
    }

    void Begin(Hashtable args)
    {
        isLocal = args["islocal"] is bool local && local;
        from = isLocal ? transform.localPosition : transform.position;
        to = new Vector3(Coordinate(args, "x", from.x), Coordinate(args, "y", from.y), Coordinate(args, "z", from.z));
        if (args.ContainsKey("time")) duration = Convert.ToSingle(args["time"]);
        else if (args.ContainsKey("speed")) duration = Vector3.Distance(from, to) / Convert.ToSingle(args["speed"]);
        else duration = 1f;
        ease = args["easetype"] is EaseType e ? e : EaseType.linear;
        oncomplete = args["oncomplete"] as string;
        oncompletetarget = args["oncompletetarget"] as GameObject ?? gameObject;
    }

    static float Coordinate(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        float eased = ease == EaseType.easeInOutSine ? (float)(-0.5 * (Math.Cos(Math.PI * t) - 1)) : t;
        Vector3 position = from + (to - from) * eased;
        if (isLocal) transform.localPosition = position;
        else transform.position = position;
        if (t < 1f) return;
        enabled = false;
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }
}
