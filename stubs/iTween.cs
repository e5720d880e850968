// Small working replacement of the iTween tweening library: nothing renders here, so each tween sets the
// end value of the axes it is given at once; time, delay and easing have nothing to draw.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutSine, easeOutElastic, easeInOutExpo, easeInOutElastic }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static Vector3 To(Vector3 v, Hashtable args)
    {
        if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    public static void ScaleTo(GameObject target, Hashtable args) => target.transform.localScale = To(target.transform.localScale, args);

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (args["islocal"] is true) target.transform.localPosition = To(target.transform.localPosition, args);
        else target.transform.position = To(target.transform.position, args);
    }

    // A rotation from the given angles ends where the object already is.
    public static void RotateFrom(GameObject target, Hashtable args) { }

    public static void FadeTo(GameObject target, Hashtable args) => target.GetComponent<GUIText>().color.a = Convert.ToSingle(args["alpha"]);
}
