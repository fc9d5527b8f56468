// The host's input: the typed commands a player gives (clicks, keys, drags, time) and `look`, what the screen would show.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Splits on spaces with empty tokens dropped, so extra spaces are harmless; a missing argument
    /// throws IndexOutOfRangeException, and a bad number or key name throws as well.
    /// </summary>
    public static void Run(string line)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines, and lines whose first token starts with '#', do nothing.
        if (a.Length == 0 || a[0].StartsWith('#')) return;
        switch (a[0])
        {
            case "click":
                // When Find fails it prints its own reason first, and then this case adds "no
                // button".
                Button button = Find(a[1])?.GetComponent<Button>();
                if (button == null) { Console.WriteLine("no button: " + a[1]); return; }
                button.onClick.Invoke();
                // One frame after the listeners run, so scripts can react in Start, Update and
                // their coroutines.
                Engine.Frame();
                break;
            case "key":
            case "hold":
                KeyCode key = Enum.Parse<KeyCode>(a[1], true);
                Engine.Press(key);
                // key holds for one frame (0.02 s) and hold for the given seconds, e.g. hold W 0.5
                // keeps W held for 25 frames; GetKeyDown is true only in the first of them.
                Engine.Run(a[0] == "key" ? Time.deltaTime : Number(a[2]));
                Engine.Release(key);
                // Release only marks the key as up, so this extra frame is the one in which
                // GetKeyUp is true.
                Engine.Frame();
                break;
            case "drag":
                GameObject target = Find(a[1]);
                if (target != null) Drag(target, new Vector2(Number(a[2]), Number(a[3])), a.Length > 4 ? Number(a[4]) : Time.deltaTime);
                break;
            case "wait":
                Engine.Run(Number(a[1]));
                break;
            case "look":
                // With no path every root is printed; a path that Find rejects gives null and
                // prints nothing more.
                foreach (GameObject o in a.Length > 1 ? new[] { Find(a[1]) } : Engine.Roots) if (o != null) Look(o.transform, "");
                break;
            default:
                Console.WriteLine("commands: click PATH | key K | hold K SECONDS | drag PATH DX DY [SECONDS] | wait SECONDS | look [PATH]");
                break;
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // names joined by '/'; a number picks a child by index
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        // The first part names a root; if several roots share that name, the first one in Engine's
        // list is used.
        Transform t = Engine.Roots.FirstOrDefault(r => r.name == parts[0])?.transform;
        for (int i = 1; t != null && i < parts.Length; i++)
            t = int.TryParse(parts[i], out int n) ? (n < t.childCount ? t.GetChild(n) : null) : t.Find(parts[i]);
        if (t == null) Console.WriteLine("no such object: " + path);
        else if (!t.gameObject.activeInHierarchy) Console.WriteLine("not shown: " + path);
        else return t.gameObject;
        return null;
    }

    // begin, a drag a frame over the time, end
    static void Drag(GameObject target, Vector2 delta, float seconds)
    {
        // e.g. 0.1 s gives 5 frames, so a delta of (100, 0) moves 20 per frame; a very short time
        // still gives one frame.
        int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
        // The pointer starts at the object's world position and then adds each step's delta.
        PointerEventData e = new PointerEventData { position = target.transform.position };
        target.GetComponent<IBeginDragHandler>()?.OnBeginDrag(e);
        for (int i = 0; i < frames; i++)
        {
            e.delta = delta / frames;
            e.position += e.delta;
            // Handlers are looked up as components, and an object without one simply gets no call.
            target.GetComponent<IDragHandler>()?.OnDrag(e);
            Engine.Frame();
        }
        target.GetComponent<IEndDragHandler>()?.OnEndDrag(e);
        Engine.Frame();
    }

    static void Look(Transform t, string indent)
    {
        GameObject o = t.gameObject;
        // An inactive object is skipped together with its whole subtree.
        if (!o.activeSelf) return;
        // Rotation, tag and layer are printed only when they differ from their defaults.
        Console.WriteLine($"{indent}{o.name} {t.position}" + (t.localEulerAngles != Vector3.zero ? " turned " + t.localEulerAngles : "") + (o.tag != "Untagged" ? " tag " + o.tag : "") + (o.layer != 0 ? " layer " + LayerMask.LayerToName(o.layer) : ""));
        // Lists every component except Transform, with its public instance fields read by
        // reflection.
        foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
            Console.WriteLine($"{indent}  : {c.GetType().Name} " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(c)))));
        for (int i = 0; i < t.childCount; i++) Look(t.GetChild(i), indent + "  ");
    }

    static string Format(object v)
    {
        switch (v)
        {
            case null: return "null";
            // Unity objects print by name; a destroyed one tests false and prints null.
            case UnityEngine.Object u: return u ? u.name : "null";
            // string is matched before IEnumerable because a string is itself a sequence of chars.
            case string s: return s;
            case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
        }
        Type t = v.GetType();
        // Classes declared outside any namespace are expanded field by field, recursively; every
        // other value uses ToString.
        if (t.IsClass && t.Namespace == null)
            return "{" + string.Join(", ", t.GetFields().Select(f => f.Name + "=" + Format(f.GetValue(v)))) + "}";
        return v.ToString();
    }
}
