// The host's commands: the user's actions as the engine would take them from the screen and the physics.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Game
{
    /// <summary>
    /// Reset receives the prefs path first. Register then runs before Load, since "Main" is one of
    /// the scene names Register gives the engine.
    /// </summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        Engine.Load("Main");
    }

    public static void Run(string line, TextWriter output)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps,
        // so "frames   10" gives the two words frames and 10.
        var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines, and lines whose first word starts with #, do nothing.
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        // A missing word (IndexOutOfRangeException), a bad number or a helper's ArgumentException
        // ends only this command. The catch below writes the line and the message to standard
        // error, and the caller goes on to the next line.
        try
        {
            switch (w[0])
            {
                case "frames":
                    // Runs the given number of frames but stops early once Engine.quit is set; a
                    // count of zero or less runs none.
                    for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
                    break;
                case "call":
                    // The object must be active. A fourth word, if present, becomes the method's
                    // single argument.
                    Call(Active(w[1]), w[2], w.Length > 3 ? w[3] : null);
                    break;
                case "press":
                    // Each pointer-down handler on the active object gets its own new, empty
                    // event.
                    foreach (var h in Active(w[1]).GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
                    break;
                case "axis":
                    Engine.SetAxis(w[1], Number(w[2]));
                    break;
                case "key":
                    // The key name is matched without regard to case. The optional third word, 1
                    // when absent, goes to HoldKey as its count.
                    Engine.HoldKey(Enum.Parse<KeyCode>(w[1], true), w.Length > 2 ? int.Parse(w[2]) : 1);
                    break;
                case "enter":
                case "stay":
                case "exit":
                    // The command word with its first letter raised, such as stay to Stay, names
                    // the contact kind.
                    Engine.Contact(char.ToUpper(w[0][0]) + w[0].Substring(1), Any(w[1]), Any(w[2]));
                    break;
                case "move":
                    var t = Any(w[1]).transform;
                    // Sets x and y in world space and keeps z.
                    t.position = new Vector3(Number(w[2]), Number(w[3]), t.position.z);
                    break;
                case "load":
                    Engine.Load(w[1]);
                    break;
                case "show":
                    Show(Any(w[1]), output);
                    break;
                case "pref":
                    output.WriteLine(w[1] + " = " + Format(Engine.Pref(w[1]) ?? "(none)"));
                    break;
                case "status":
                    output.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Format(Time.timeScale));
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    throw new ArgumentException("unknown command " + w[0]);
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(line + ": " + e.Message);
        }
    }

    /// <summary>
    /// Unity's GameObject.Find returns only active objects; no match throws an ArgumentException,
    /// which Run reports.
    /// </summary>
    static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>
    /// Searches through Engine.FindAny rather than GameObject.Find, and turns its null into an
    /// ArgumentException as well.
    /// </summary>
    static GameObject Any(string name) => Engine.FindAny(name) ?? throw new ArgumentException("no object " + name);

    // A hidden or locked button takes no click.
    static GameObject Clickable(string name)
    {
        // An object with no Button always passes. One with a Button passes only when it is active
        // in the hierarchy and interactable.
        var go = Any(name);
        var button = go.GetComponent<UnityEngine.UI.Button>();
        if (button != null && !(go.activeInHierarchy && button.interactable)) throw new ArgumentException(name + " takes no click");
        return go;
    }

    /// <summary>
    /// Invariant culture reads 1.5 the same way in every locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // As a button's or an animation event's call: the public method of a behaviour on the object.
    static void Call(GameObject go, string method, string arg)
    {
        // Behaviours are tried in component order. On each, the first public method with that name
        // and with 0 or 1 parameters (by whether arg was given) is invoked. Once one is invoked,
        // no later behaviour is tried, even if the call throws.
        foreach (var b in go.GetComponents<MonoBehaviour>())
        {
            var m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            try
            {
                m.Invoke(b, arg == null ? null : new[] { Argument(arg, m.GetParameters()[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                // An exception from inside the called method is logged with its inner cause and
                // not rethrown, so Run does not report it.
                Debug.LogError(e.InnerException);
            }
            return;
        }
        throw new ArgumentException("no method " + method + " on " + go.name);
    }

    static object Argument(string arg, Type type)
    {
        // Object arguments go through Clickable, so a button that is hidden or not interactable is
        // refused as an argument.
        if (type == typeof(GameObject)) return Clickable(arg);
        // Gives the first component on the object that is an instance of the parameter type, or
        // null if there is none.
        if (typeof(Component).IsAssignableFrom(type)) return Clickable(arg).GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        if (type.IsEnum) return Enum.Parse(type, arg, true);
        // Any other type is converted with invariant culture, such as "2.5" to a float or "3" to
        // an int.
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static void Show(GameObject go, TextWriter output)
    {
        output.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", rotation " + Euler(go.transform.rotation)
            + ", scale " + go.transform.localScale);
        foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Lists public instance fields not declared on UnityEngine.Object, plus public
            // instance properties declared on a Component subclass other than material and
            // materials. Array values are dropped; null values are kept.
            var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(UnityEngine.Object)).Select(f => (f.Name, f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)) && p.Name != "material" && p.Name != "materials")
                    .Select(p => (p.Name, p.GetValue(c))))
                .Where(v => v.Item2 == null || !v.Item2.GetType().IsArray);
            output.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values.Select(v => v.Item1 + " " + Format(v.Item2))));
            if (c is Renderer { material: var m })
                output.WriteLine("    material " + m.name + ", mainTextureOffset " + m.mainTextureOffset + ", floats " + Format(Engine.Floats(m)));
        }
    }

    // Degrees about x, y and z from 0 to 360, as Unity shows a rotation.
    static Vector3 Euler(Quaternion q)
    {
        // Rounds to two decimals, adds 360 and takes the remainder. So -90 shows as 270, and
        // -0.001 rounds to -0, becomes 360 and shows as 0.
        float Deg(double radians) => (float)((Math.Round(radians * 180 / Math.PI, 2) + 360) % 360);
        // The clamp stops rounding error past ±1 from giving NaN. For 90 degrees about y (w = y =
        // 0.7071), x = asin(0) = 0, y = atan2(1, 0) = 90 and z = atan2(0, 1) = 0.
        return new Vector3(Deg(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))), Deg(Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y))),
            Deg(Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z))));
    }

    /// <summary>
    /// A destroyed Unity object tests false and prints as null. A dictionary prints as {key value,
    /// ...}, with each value formatted again. IFormattable values such as floats use invariant
    /// culture.
    /// </summary>
    static string Format(object v) => v switch
    {
        null => "null",
        UnityEngine.Object o => o ? o.name : "null",
        IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + " " + Format(d[k]))) + "}",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };
}
