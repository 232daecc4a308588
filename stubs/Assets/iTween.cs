// Stand-in for the iTween tweening asset (iTween and iTweenPath): Hash, ValueTo, MoveTo,
// ScaleFrom, ShakePosition, ShakeScale and Stop, as the game's scripts call them. Each tween is an
// iTween component added to the tweened object and run from its own Update on game time
// (Time.deltaTime), so it holds while the object is inactive or the game is paused, and it is
// removed when it ends. Hash keys match whatever their case ("Onupdatetarget", "EaseType").
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // The curves the game uses.
    public enum EaseType
    {
        linear,
        spring,
    }

    enum Kind { Value, Move, ScaleFrom, ShakePosition, ShakeScale }

    // Every tween still running, so Stop finds those of an object.
    static readonly List<iTween> running = new List<iTween>();
    static int shakeSeed;

    Kind kind;
    float time = 1f;
    float delay;
    EaseType easeType = EaseType.linear;
    float elapsed;
    bool begun, finished;

    // ValueTo
    float fromValue, toValue;
    string onUpdate;
    GameObject onUpdateTarget;

    // MoveTo (either an end point with the axes given, or a path) and ScaleFrom
    bool hasX, hasY, hasZ;
    Vector3 axes;
    Vector3 startVector, endVector;
    Vector3[] path;
    float[] pathLengths;
    float pathLength;

    // Shakes: the offset applied last frame, taken away before the next one and at the end.
    Vector3 amount;
    Vector3 lastOffset;
    System.Random shakeRandom;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Hashtable h = Clean(args);
        iTween tween = Launch(target, h, Kind.Value);
        tween.fromValue = System.Convert.ToSingle(h["from"]);
        tween.toValue = System.Convert.ToSingle(h["to"]);
        tween.onUpdate = h["onupdate"] as string;
        tween.onUpdateTarget = h.ContainsKey("onupdatetarget") ? h["onupdatetarget"] as GameObject : target;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Hashtable h = Clean(args);
        iTween tween = Launch(target, h, Kind.Move);
        tween.path = h["path"] as Vector3[];
        tween.ReadAxes(h);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Hashtable h = Clean(args);
        iTween tween = Launch(target, h, Kind.ScaleFrom);
        // The object takes the given scale at once and grows back to the scale it had.
        tween.endVector = target.transform.localScale;
        Vector3 from = tween.endVector;
        if (h.ContainsKey("scale"))
        {
            from = (Vector3)h["scale"];
        }
        else
        {
            tween.ReadAxes(h);
            if (tween.hasX) from.x = tween.axes.x;
            if (tween.hasY) from.y = tween.axes.y;
            if (tween.hasZ) from.z = tween.axes.z;
        }
        tween.startVector = from;
        target.transform.localScale = from;
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Shake(target, args, Kind.ShakePosition);
    }

    public static void ShakeScale(GameObject target, Hashtable args)
    {
        Shake(target, args, Kind.ShakeScale);
    }

    // Ends every tween on the object where it stands; a shake takes its offset away first.
    public static void Stop(GameObject target)
    {
        running.RemoveAll(t => !t);
        foreach (iTween tween in running.ToArray())
        {
            if (tween.gameObject == target)
            {
                tween.RemoveShakeOffset();
                tween.Finish();
            }
        }
    }

    static void Shake(GameObject target, Hashtable args, Kind kind)
    {
        Hashtable h = Clean(args);
        iTween tween = Launch(target, h, kind);
        if (h.ContainsKey("amount"))
        {
            tween.amount = (Vector3)h["amount"];
        }
        else
        {
            tween.ReadAxes(h);
            tween.amount = tween.axes;
        }
        tween.shakeRandom = new System.Random(++shakeSeed);
    }

    static Hashtable Clean(Hashtable args)
    {
        Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        if (args != null)
        {
            foreach (DictionaryEntry e in args)
            {
                h[e.Key.ToString()] = e.Value;
            }
        }
        return h;
    }

    static iTween Launch(GameObject target, Hashtable h, Kind kind)
    {
        running.RemoveAll(t => !t);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        if (h.ContainsKey("time")) tween.time = System.Convert.ToSingle(h["time"]);
        if (h.ContainsKey("delay")) tween.delay = System.Convert.ToSingle(h["delay"]);
        if (h.ContainsKey("easetype"))
        {
            object e = h["easetype"];
            if (e is EaseType)
            {
                tween.easeType = (EaseType)e;
            }
            else if (e != null)
            {
                tween.easeType = (EaseType)Enum.Parse(typeof(EaseType), e.ToString(), true);
            }
        }
        running.Add(tween);
        return tween;
    }

    void ReadAxes(Hashtable h)
    {
        if (h.ContainsKey("position"))
        {
            axes = (Vector3)h["position"];
            hasX = hasY = hasZ = true;
            return;
        }
        if (h.ContainsKey("x")) { hasX = true; axes.x = System.Convert.ToSingle(h["x"]); }
        if (h.ContainsKey("y")) { hasY = true; axes.y = System.Convert.ToSingle(h["y"]); }
        if (h.ContainsKey("z")) { hasZ = true; axes.z = System.Convert.ToSingle(h["z"]); }
    }

    void Update()
    {
        if (finished)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        if (!begun)
        {
            begun = true;
            Begin();
        }
        float t = time <= 0f ? 1f : (elapsed - delay) / time;
        if (t >= 1f)
        {
            Apply(1f, true);
            Finish();
        }
        else
        {
            // A shake fades out evenly whatever the ease.
            bool shake = kind == Kind.ShakePosition || kind == Kind.ShakeScale;
            Apply(shake ? t : Ease(easeType, t), false);
        }
    }

    // Start values are taken when the delay is over, so tweens in a row follow each other.
    void Begin()
    {
        if (kind == Kind.Move)
        {
            startVector = transform.position;
            if (path != null)
            {
                BuildPath();
            }
            else
            {
                endVector = startVector;
                if (hasX) endVector.x = axes.x;
                if (hasY) endVector.y = axes.y;
                if (hasZ) endVector.z = axes.z;
            }
        }
    }

    // The path runs from where the object is through every node, at an even speed.
    void BuildPath()
    {
        List<Vector3> points = new List<Vector3>(path);
        if (points[0] != startVector)
        {
            points.Insert(0, startVector);
        }
        path = points.ToArray();
        pathLengths = new float[path.Length];
        pathLength = 0f;
        for (int i = 1; i < path.Length; i++)
        {
            pathLength += Vector3.Distance(path[i - 1], path[i]);
            pathLengths[i] = pathLength;
        }
    }

    Vector3 PointOnPath(float f)
    {
        if (path.Length == 1 || pathLength <= 0f)
        {
            return path[path.Length - 1];
        }
        float d = f * pathLength;
        for (int i = 1; i < path.Length; i++)
        {
            if (d <= pathLengths[i] || i == path.Length - 1)
            {
                float seg = pathLengths[i] - pathLengths[i - 1];
                float s = seg > 0f ? (d - pathLengths[i - 1]) / seg : 1f;
                return Vector3.Lerp(path[i - 1], path[i], s);
            }
        }
        return path[path.Length - 1];
    }

    void Apply(float e, bool last)
    {
        switch (kind)
        {
        case Kind.Value:
            float value = last ? toValue : fromValue + (toValue - fromValue) * e;
            if (!string.IsNullOrEmpty(onUpdate) && onUpdateTarget)
            {
                onUpdateTarget.SendMessage(onUpdate, value);
            }
            break;
        case Kind.Move:
            if (path != null)
            {
                transform.position = last ? path[path.Length - 1] : PointOnPath(e);
            }
            else
            {
                transform.position = last ? endVector : startVector + (endVector - startVector) * e;
            }
            break;
        case Kind.ScaleFrom:
            transform.localScale = last ? endVector : startVector + (endVector - startVector) * e;
            break;
        case Kind.ShakePosition:
        case Kind.ShakeScale:
            RemoveShakeOffset();
            if (!last)
            {
                // Shakes about where the object is, weakening to nothing by the end.
                float fade = 1f - e;
                Vector3 offset = new Vector3(
                    amount.x * fade * Spread(),
                    amount.y * fade * Spread(),
                    amount.z * fade * Spread());
                if (kind == Kind.ShakePosition) transform.position = transform.position + offset;
                else transform.localScale = transform.localScale + offset;
                lastOffset = offset;
            }
            break;
        }
    }

    float Spread()
    {
        return (float)(shakeRandom.NextDouble() * 2.0 - 1.0);
    }

    void RemoveShakeOffset()
    {
        if (kind == Kind.ShakePosition) transform.position = transform.position - lastOffset;
        else if (kind == Kind.ShakeScale) transform.localScale = transform.localScale - lastOffset;
        lastOffset = Vector3.zero;
    }

    void Finish()
    {
        finished = true;
        running.Remove(this);
        Destroy(this);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
        case EaseType.spring:
            // Overshoots a little and settles on 1.
            return 1f - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Exp(-6.0 * t));
        default:
            return t;
        }
    }
}

// A named list of nodes placed in the scene; iTween.MoveTo follows it through GetPath.
public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

    void Awake()
    {
        paths[pathName] = this;
    }

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath found;
        if (requestedName != null && paths.TryGetValue(requestedName, out found) && found)
        {
            return found.nodes.ToArray();
        }
        Debug.Log("iTweenPath : no path named " + requestedName);
        return null;
    }
}
