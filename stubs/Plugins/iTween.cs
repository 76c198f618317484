// Stand-in for the iTween plug-in: linear moves and rotations over scaled time, run as a component
// on the target like the plug-in's own.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Hashtable args;
    bool rotate;
    Vector3 from, to;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Turns the target to the "x" angle, local when "islocal" is true.</summary>
    public static void RotateTo(GameObject target, Hashtable args) => Begin(target, args, true);

    /// <summary>Moves the target to the "y" and "z" coordinates, local when "islocal" is true.</summary>
    public static void MoveTo(GameObject target, Hashtable args) => Begin(target, args, false);

    static void Begin(GameObject target, Hashtable args, bool rotate)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.rotate = rotate;
        tween.from = tween.Current;
        tween.to = tween.from;
        if (args["x"] is float x) tween.to.x = x;
        if (args["y"] is float y) tween.to.y = y;
        if (args["z"] is float z) tween.to.z = z;
        if (rotate) tween.to = Quaternion.Euler(tween.to).eulerAngles;
    }

    bool local => args["islocal"] is bool b && b;

    Vector3 Current
    {
        get => rotate ? (local ? transform.localEulerAngles : transform.eulerAngles) : (local ? transform.localPosition : transform.position);
        set
        {
            if (rotate && local) transform.localEulerAngles = value;
            else if (rotate) transform.eulerAngles = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float time = args["time"] is float t ? t : 1f, k = System.Math.Min(1f, elapsed / time);
        Vector3 delta = to - from;
        if (rotate) delta = new Vector3(Angle(delta.x), Angle(delta.y), Angle(delta.z));
        Current = from + delta * k;
        if (k < 1f) return;
        Destroy(this);
        if (args["onComplete"] is string message && message != "" && args["onCompleteTarget"] is GameObject target)
            target.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>The shorter way round.</summary>
    static float Angle(float degrees) => (degrees % 360 + 540) % 360 - 180;
}
