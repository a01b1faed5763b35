// The start: does Unity's part for the game's scripts. It loads the boot scene, runs frames at a
// fixed step and reads the player's commands from standard input, one a line:
//   wait SECONDS | tap | drag DX DY | click PATH | hold PATH SECONDS | call Type.Method [args] |
//   key NAME | screen | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameHost
{
    bool quit;

    public GameHost(string saveDir = null, int width = 0, int height = 0)
    {
        // A second start in the same process begins with no objects left from the first.
        foreach (GameObject root in Engine.Roots()) UnityEngine.Object.DestroyImmediate(root);
        Engine.QuitRequested = false;
        if (saveDir != null) Engine.PersistentDataPath = System.IO.Path.GetFullPath(saveDir);
        if (width > 0) Engine.SetScreen(width, height);
        Engine.Step = 0.05f;
        Scenes.Register();
        Prefabs.Register();
        Engine.LoadScene(Scenes.Boot);
    }

    public bool Done => quit || Engine.QuitRequested;

    public static void Main(string[] args)
    {
        string save = null;
        int w = 0, h = 0;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--save") save = args[i + 1];
            else if (args[i] == "--screen")
            {
                string[] wh = args[i + 1].Split('x');
                w = int.Parse(wh[0]);
                h = int.Parse(wh[1]);
            }
        }
        GameHost host = new GameHost(save, w, h);
        string line;
        while (!host.Done && (line = Console.ReadLine()) != null) Console.Write(host.Run(line));
    }

    /// <summary>Runs one command and returns what it prints: its echo, its output and the errors it raised.</summary>
    public string Run(string command)
    {
        StringBuilder o = new StringBuilder("> " + command + "\n");
        int errors = Engine.Errors.Count;
        string[] a = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a.Length == 0 ? "" : a[0])
            {
                case "": break;
                case "wait": Frames((int)Math.Round(float.Parse(a[1], CultureInfo.InvariantCulture) / Engine.Step)); break;
                case "tap":
                    Touch(TouchPhase.Began, Vector2.zero);
                    Release();
                    break;
                case "drag":
                    Vector2 d = new Vector2(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture)) / 5;
                    Touch(TouchPhase.Began, Vector2.zero);
                    for (int i = 0; i < 5; i++) Touch(TouchPhase.Moved, d);
                    Release();
                    break;
                case "click": Press(command.Trim().Substring(6).Trim(), 0, o); break;
                case "hold": Press(string.Join(" ", a, 1, a.Length - 2), float.Parse(a[^1], CultureInfo.InvariantCulture), o); break;
                case "call": Call(a, o); break;
                case "key":
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
                    Frames(1);
                    break;
                case "screen": Screen(o); break;
                case "quit": quit = true; break;
                default: o.Append("? commands: wait SECONDS, tap, drag DX DY, click PATH, hold PATH SECONDS, call Type.Method [args], key NAME, screen, quit\n"); break;
            }
        }
        catch (Exception e)
        {
            // A command the host cannot read (game code's own exceptions are logged where they happen).
            o.Append("? " + (e.InnerException ?? e).Message + "\n");
        }
        foreach (IGrouping<string, string> g in Engine.Errors.Skip(errors).GroupBy(e => e.Split('\n')[0]))
            o.Append("! " + g.Key + (g.Count() > 1 ? " (x" + g.Count() + ")" : "") + "\n");
        return o.ToString();
    }

    void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
    }

    Vector2 finger;

    // One frame with one finger on the screen, moved by delta (a touch starts at the screen's centre).
    void Touch(TouchPhase phase, Vector2 delta)
    {
        if (phase == TouchPhase.Began) finger = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
        finger += delta;
        Engine.SetTouches(new UnityEngine.Touch { position = finger, deltaPosition = delta, phase = phase });
        Frames(1);
    }

    // The finger leaves the screen; a panel opened on the release starts in the frame after.
    void Release()
    {
        Touch(TouchPhase.Ended, Vector2.zero);
        Frames(1);
    }

    // A press on the object for the given seconds (0: a tap): it is selected and gets pointer down
    // with the finger's touch, then pointer up and click on the release (the frame in which
    // AndroidTouch opens a requested panel). Only enabled components get events, as in Unity.
    void Press(string path, float seconds, StringBuilder o)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            o.Append("? no active object " + path + "\n");
            return;
        }
        EventSystem.current.SetSelectedGameObject(go);
        PointerEventData e = new PointerEventData(EventSystem.current);
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(e));
        Touch(TouchPhase.Began, Vector2.zero);
        for (int i = (int)Math.Round(seconds / Engine.Step); i > 0; i--) Touch(TouchPhase.Stationary, Vector2.zero);
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(e));
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(e));
        Release();
    }

    static void Send<T>(GameObject go, Action<T> call)
    {
        if (go == null) return;
        foreach (T h in go.GetComponents<T>())
            if (!(h is Behaviour b) || b.isActiveAndEnabled) Safe(() => call(h));
    }

    // An exception in a handler is logged, as the event system logs it, and the game goes on.
    static void Safe(Action handler)
    {
        try { handler(); }
        catch (Exception e)
        {
            if (e is TargetInvocationException t) e = t.InnerException;
            Engine.Errors.Add(e.ToString());
            Console.Error.WriteLine("Error: " + e);
        }
    }

    // What a button wired to a public method does: calls it on the live component of that type.
    void Call(string[] a, StringBuilder o)
    {
        int dot = a[1].LastIndexOf('.');
        Type type = typeof(GameData).Assembly.GetType(a[1].Substring(0, dot));
        string name = a[1].Substring(dot + 1);
        string[] args = a.Skip(2).ToArray();
        MethodInfo m = type?.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length == args.Length ? 0 : 1).FirstOrDefault();
        if (m == null)
        {
            o.Append("? no method " + a[1] + "\n");
            return;
        }
        ParameterInfo[] ps = m.GetParameters();
        if (ps.Length == 1 && ps[0].ParameterType == typeof(string)) args = new[] { string.Join(" ", args) };
        Component target = m.IsStatic ? null : All().SelectMany(g => g.GetComponents<Component>()).LastOrDefault(c => type.IsInstanceOfType(c));
        if (!m.IsStatic && target == null)
        {
            o.Append("? no live " + type.Name + "\n");
            return;
        }
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++) values[i] = Convert(args[i], ps[i].ParameterType);
        Safe(() =>
        {
            object r = m.Invoke(target, values);
            if (m.ReturnType != typeof(void)) o.Append("= " + r + "\n");
        });
        Frames(1);
    }

    object Convert(string s, Type t)
    {
        if (t == typeof(GameObject)) return Find(s);
        if (t.IsEnum) return Enum.Parse(t, s, true);
        if (typeof(IConvertible).IsAssignableFrom(t)) return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        return t.GetMethod("Parse", new[] { typeof(string) }).Invoke(null, new object[] { s });
    }

    // Looking at the screen: the open panels (the active UI objects under the canvas, those of the
    // UICalledManager host by name) and every active text with its object path.
    void Screen(StringBuilder o)
    {
        Transform canvas = UICalledManager.instance != null ? UICalledManager.instance.transform.parent : AddUI.instance != null ? AddUI.instance.Canvas : null;
        List<string> panels = new List<string>();
        if (canvas != null)
            foreach (Transform t in Children(canvas))
            {
                if (!t.gameObject.activeSelf) continue;
                if (t.GetComponent<UICalledManager>() != null)
                    foreach (Transform p in Children(t)) { if (p.gameObject.activeSelf) panels.Add(Name(p)); }
                else if (t.GetComponents<MonoBehaviour>().Any(c => c.GetType().Assembly == typeof(GameData).Assembly && !(c is AddUI))) panels.Add(Name(t));
            }
        o.Append("panels: " + string.Join(", ", panels) + "\n");
        foreach (GameObject go in All())
            foreach (Component c in go.GetComponents<Component>())
            {
                string text = c is Text x ? x.text : c is TMP_Text y ? y.text : "";
                if (text != "") o.Append("  " + Path(go.transform) + ": " + text.Replace("\n", " / ") + "\n");
            }
    }

    static IEnumerable<Transform> Children(Transform t)
    {
        for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i);
    }

    // Every active object, depth first, in drawing order.
    static IEnumerable<GameObject> All()
    {
        Stack<Transform> stack = new Stack<Transform>(Engine.Roots().Select(r => r.transform).Reverse());
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            if (!t.gameObject.activeSelf) continue;
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
        }
    }

    static string Name(Transform t) => t.name.Replace("(Clone)", "");

    static string Path(Transform t) => t.parent == null ? Name(t) : Path(t.parent) + "/" + Name(t);

    // The active object whose hierarchy path ends with path ("(Clone)" left out); the last drawn of several.
    static GameObject Find(string path)
    {
        path = path.Replace("(Clone)", "").Trim('/');
        return All().LastOrDefault(g => ("/" + Path(g.transform)).EndsWith("/" + path));
    }
}
