// Replacement for iTween (Bob Berkebile / pixelplacement), written from its callers in src:
// iTween.MoveTo, ScaleTo, RotateTo (GameObject, Vector3, float) and MoveTo / ScaleTo
// (GameObject, Hashtable), iTween.Stop(GameObject), the iTween component type (GetComponent<iTween>
// and Destroy), iTween.EaseType (linear, easeOutBack, and easeOutExpo, iTween's default) and the
// "loopType" strings "pingPong" / "Once".
// As in iTween each tween is an iTween component added to the target; its Update (called by the
// engine every frame) advances it by Time.deltaTime, and it removes itself when done. Hashtable keys
// are read case-insensitively: time (default 1), delay, easetype (EaseType or its name),
// looptype (LoopType or its name; an unknown name such as "Once" is none), islocal, position /
// scale / rotation (Vector3 or Transform), x / y / z, oncomplete (method name), oncompletetarget
// (GameObject, default the target) and oncompleteparams. oncomplete is sent with SendMessage
// (DontRequireReceiver), as iTween does; with a loop it fires at the end of every cycle. A new
// tween of the same kind on an object replaces the running one. Start values are read when the
// tween starts (after its delay); the last step writes the end value exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutExpo, easeOutBack }
    public enum LoopType { none, loop, pingPong }

    static readonly List<iTween> running = new List<iTween>();

    string type;           // "move", "scale" or "rotate"
    Hashtable args;
    float time = 1f, delay, runningTime;
    EaseType easeType = EaseType.easeOutExpo;
    LoopType loopType = LoopType.none;
    bool isLocal, started, reverse, disposed;
    Vector3 from, to;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Args("position", position, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Args("scale", scale, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Launch(target, Args("rotation", rotation, "time", time), "rotate");
    }

    /// <summary>Stops and removes every iTween running on the object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween t in running.ToArray())
            if (t != null && t.gameObject == target) t.Dispose();
    }

    static Hashtable Args(params object[] kv)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < kv.Length; i += 2) h[kv[i]] = kv[i + 1];
        return h;
    }

    static void Launch(GameObject target, Hashtable args, string type)
    {
        if (target == null) return;
        Hashtable clean = new Hashtable();
        foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
        foreach (iTween t in running.ToArray())
            if (t != null && !t.disposed && t.type == type && t.gameObject == target) t.Dispose();
        iTween tw = target.AddComponent<iTween>();
        tw.type = type;
        tw.args = clean;
        if (clean.ContainsKey("time")) tw.time = Convert.ToSingle(clean["time"]);
        if (clean.ContainsKey("delay")) tw.delay = Convert.ToSingle(clean["delay"]);
        if (clean.ContainsKey("islocal")) tw.isLocal = (bool)clean["islocal"];
        object ease = clean["easetype"];
        if (ease is EaseType) tw.easeType = (EaseType)ease;
        else if (ease is string) { try { tw.easeType = (EaseType)Enum.Parse(typeof(EaseType), (string)ease, true); } catch (ArgumentException) { } }
        object loop = clean["looptype"];
        if (loop is LoopType) tw.loopType = (LoopType)loop;
        else if (loop is string) { try { tw.loopType = (LoopType)Enum.Parse(typeof(LoopType), (string)loop, true); } catch (ArgumentException) { } }
        running.Add(tw);
    }

    void Update()
    {
        if (disposed) return;
        runningTime += Time.deltaTime;
        if (!started)
        {
            if (runningTime < delay) return;
            runningTime -= delay;
            started = true;
            Begin();
        }
        if (runningTime < time)
        {
            float p = runningTime / time;
            Apply(Ease(reverse ? 1f - p : p), false);
            return;
        }
        // end of a cycle
        Apply(0f, true);
        if (loopType == LoopType.none) Dispose();
        else
        {
            runningTime = 0f;
            if (loopType == LoopType.pingPong) reverse = !reverse;
            else Apply(0f, false);
        }
        CallBack("oncomplete");
    }

    void OnDestroy() { disposed = true; running.Remove(this); }

    void Dispose()
    {
        if (disposed) return;
        disposed = true;
        running.Remove(this);
        Destroy(this);
    }

    Vector3 Current()
    {
        Transform tr = transform;
        if (type == "move") return isLocal ? tr.localPosition : tr.position;
        if (type == "scale") return tr.localScale;
        return isLocal ? tr.localEulerAngles : tr.eulerAngles;
    }

    void Begin()
    {
        from = Current();
        string key = type == "move" ? "position" : type == "scale" ? "scale" : "rotation";
        object target = args[key];
        if (target is Transform)
        {
            Transform t = (Transform)target;
            to = type == "move" ? (isLocal ? t.localPosition : t.position)
               : type == "scale" ? t.localScale : (isLocal ? t.localEulerAngles : t.eulerAngles);
        }
        else if (target is Vector3) to = (Vector3)target;
        else to = from;
        to = new Vector3(Axis("x", to.x), Axis("y", to.y), Axis("z", to.z));
        if (type == "rotate") // shortest way round, as iTween's clerp
            to = new Vector3(from.x + Delta(from.x, to.x), from.y + Delta(from.y, to.y), from.z + Delta(from.z, to.z));
    }

    float Axis(string key, float dflt) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : dflt; }

    static float Delta(float a, float b)
    {
        float d = (b - a) % 360f;
        if (d > 180f) d -= 360f;
        if (d < -180f) d += 360f;
        return d;
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case EaseType.linear: return t;
            case EaseType.easeOutBack: { const float s = 1.70158f; float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
            default: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
        }
    }

    /// <summary>Writes the value at eased fraction e; exact = write the cycle's end (start when reversed).</summary>
    void Apply(float e, bool exact)
    {
        Vector3 v = exact ? (reverse ? from : to)
                  : new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
        Transform tr = transform;
        if (type == "move") { if (isLocal) tr.localPosition = v; else tr.position = v; }
        else if (type == "scale") tr.localScale = v;
        else { Quaternion q = Quaternion.Euler(v.x, v.y, v.z); if (isLocal) tr.localRotation = q; else tr.rotation = q; }
    }

    void CallBack(string key)
    {
        string method = args[key] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject receiver = args[key + "target"] as GameObject;
        if (receiver == null) receiver = gameObject;
        if (receiver != null) receiver.SendMessage(method, args[key + "params"], SendMessageOptions.DontRequireReceiver);
    }
}
