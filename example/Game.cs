// The start's host part: builds the scene, runs the frame loop in real time (about 60 frames a
// second) and carries out the typed commands: type, click, wait, show, axis, key, mouse, quit.
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Runs the built scene in real time and carries out typed commands against it. The constructor
/// sets the PlayerIO endpoint, initialises World with the data folder and hands SceneBuilder's
/// Build to World.Load. Frame then paces World.Frame against one Stopwatch, and Wait repeats Frame.
/// Do splits a command line and dispatches it. Its object paths go through Resolve, which uses Step
/// to walk the scene by reflection, and show prints through Format. lastFrame is the state that
/// Frame and Wait share, so a wait advances the scene frame by frame instead of stalling it.
/// </summary>
public class Game
{
    /// <summary>
    /// The target frame length is about 16.7 ms. Frame sleeps off whatever part of it the previous
    /// frame left unused.
    /// </summary>
    public const float FrameTime = 1f / 60f;
    private readonly Stopwatch clock = Stopwatch.StartNew();
    /// <summary>
    /// This is the clock time in seconds of the last frame. It is set after loading, so the load
    /// time never counts as one long first frame.
    /// </summary>
    private double lastFrame;

    public Game(string host, int port, string playerIO, string dataPath)
    {
        PlayerIOClient.PlayerIO.Endpoint = playerIO;
        World.Init(dataPath);
        SceneBuilder builder = new SceneBuilder { Host = host, Port = port };
        // World.Load receives the Build method itself, not a finished scene.
        World.Load(builder.Build);
        lastFrame = clock.Elapsed.TotalSeconds;
    }

    /// <summary>Runs one frame, first waiting for its time to come.</summary>
    public void Frame()
    {
        double now = clock.Elapsed.TotalSeconds;
        // Example: the last frame ran at 10.000 s and it is now 10.005 s, so wait is 10.0167 −
        // 10.005 ≈ 0.0117 s. A negative wait means the frame is late, and it runs at once.
        double wait = lastFrame + FrameTime - now;
        if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
        // The clock is read again after sleeping, so the step passed on is the real elapsed time,
        // not the planned one.
        now = clock.Elapsed.TotalSeconds;
        // The step is capped at 0.1 s. After a stall, such as 0.75 s spent on a command, the scene
        // advances only 0.1 s.
        World.Frame((float)Math.Min(now - lastFrame, 0.1));
        lastFrame = now;
    }

    public void Wait(double seconds)
    {
        double end = clock.Elapsed.TotalSeconds + seconds;
        // This is a do-while, so a wait of zero or less still runs one frame. It also stops early
        // once a quit is requested.
        do Frame(); while (clock.Elapsed.TotalSeconds < end && !World.QuitRequested);
    }

    /// <summary>Carries out one typed command; returns what it prints (null for none).</summary>
    public string Do(string line)
    {
        // Only the command word is split off. rest keeps its spaces, so typed text may contain
        // them. A blank line gives an empty command word.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "": return null;
            case "type":
                // The first word of rest is the object path and the remainder is the value. A
                // missing value becomes the empty string.
                string[] pr = rest.Split(' ', 2);
                object target = Resolve(pr[0]);
                GameObject holder = target as GameObject ?? (target as Component)?.gameObject;
                string typed = pr.Length > 1 ? pr[1] : string.Empty;
                // The value goes to the first of InputField, Toggle or Slider found on the object,
                // in that order. Toggles take bool.Parse text and sliders take invariant floats,
                // so write 0.5, not 0,5.
                if (holder.GetComponent<InputField>() is InputField field) field.text = typed;
                else if (holder.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(typed);
                else holder.GetComponent<Slider>().value = float.Parse(typed, CultureInfo.InvariantCulture);
                return null;
            case "click":
                // The segment after the last dot names a member of the owner. With no dot, the
                // resolved object itself is the one clicked.
                int dot = rest.LastIndexOf('.');
                object owner = Resolve(dot < 0 ? rest : rest.Substring(0, dot));
                object pressed = dot < 0 ? owner : Step(owner, rest.Substring(dot + 1));
                // A Button reached directly or on a reached GameObject is pressed through onClick.
                // Otherwise the last segment is passed to World.Call on the owner.
                Button button = pressed as Button ?? (pressed as GameObject)?.GetComponent<Button>();
                // Errors from the click are logged, not thrown, so they never print as command
                // errors. Lookup errors from Resolve above still reach the caller.
                try
                {
                    if (button != null) button.onClick.Invoke();
                    else World.Call(owner, rest.Substring(dot + 1), true);
                }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
                return null;
            // The scene keeps running in real time for the given seconds instead of pausing.
            case "wait": Wait(double.Parse(rest, CultureInfo.InvariantCulture)); return null;
            case "show": return rest + " = " + Format(Resolve(rest));
            case "axis":
                string[] av = rest.Split(' ');
                // Only the first two words are read: the axis name and its value.
                CrossPlatformInputManager.SetAxis(av[0], float.Parse(av[1], CultureInfo.InvariantCulture));
                return null;
            // The key must match a KeyCode member name exactly. Enum.Parse is case-sensitive here
            // and throws on an unknown name.
            case "key": UnityEngine.Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); return null;
            case "mouse":
                string[] xy = rest.Split(' ');
                UnityEngine.Input.Click(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                return null;
            case "quit": World.Quit(); return null;
            // The message is returned rather than thrown, so the caller prints it like ordinary
            // output.
            default: return "unknown command: " + words[0];
        }
    }

    /// <summary>
    /// A path starts at a component type or a GameObject name in the scene and walks fields,
    /// properties, list indexes, components (by type name) and children (by name).
    /// </summary>
    public static object Resolve(string path)
    {
        string[] parts = path.Split('.');
        var all = World.SceneObjects().ToList();
        // Component type names are searched across all scene objects before GameObject names, and
        // the first match in scene order wins. An object named like a component type is therefore
        // shadowed by that component.
        object current = all.SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == parts[0])
            ?? (object)all.FirstOrDefault(g => g.name == parts[0]);
        if (current == null) throw new ArgumentException("nothing in the scene is called " + parts[0]);
        foreach (string part in parts.Skip(1))
            current = Step(current, part) ?? throw new ArgumentException(path + ": no " + part);
        return current;
    }

    private static object Step(object current, string part)
    {
        // A numeric segment indexes any IList, arrays included. For example, "slot.3" takes the
        // fourth element.
        if (current is IList list && int.TryParse(part, out int index)) return list[index];
        // The loop walks the type and each base type with DeclaredOnly, so private members of base
        // classes are found too. The most derived declaration wins, and on one type a field beats
        // a property of the same name.
        for (Type t = current.GetType(); t != null; t = t.BaseType)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            FieldInfo f = t.GetField(part, flags);
            if (f != null) return f.GetValue(current);
            PropertyInfo p = t.GetProperty(part, flags);
            // Indexers are skipped because they need arguments.
            if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(current);
        }
        // Only when no member matches does Step fall back to a component by type name, then a
        // direct child by name. Non-Unity objects return null here.
        GameObject g = current as GameObject ?? (current as Component)?.gameObject;
        if (g == null) return null;
        return g.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == part)
            ?? (object)g.transform.Cast<Transform>().Select(c => c.gameObject).FirstOrDefault(c => c.name == part);
    }

    public static string Format(object v)
    {
        // Case order matters. A destroyed Unity object prints null before any type case is tried,
        // and the specific UI types come before the general Component case. string comes before
        // IEnumerable so it is not printed as characters.
        switch (v)
        {
            case null: return "null";
            case UnityEngine.Object o when !o: return "null";
            case string s: return s;
            case Text t: return t.text;
            case TextMeshProUGUI t: return t.text;
            case TextMesh t: return t.text;
            case InputField f: return f.text;
            case Toggle t: return t.isOn.ToString();
            case Slider s: return s.value.ToString(CultureInfo.InvariantCulture);
            // The sprite is formatted recursively, so a missing one prints sprite=null. Fill uses
            // two decimals, so 0.5 prints 0.50.
            case Image i: return "sprite=" + Format(i.sprite) + " fill=" + i.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
            case CanvasGroup c: return "alpha=" + c.alpha.ToString(CultureInfo.InvariantCulture) + " interactable=" + c.interactable;
            // The parameter pairs become key:value strings and land in the IEnumerable case,
            // giving for example [a:1, b:False].
            case Animator a: return "controller=" + Format(a.runtimeAnimatorController) + " " + Format(a.parameters.Select(p => p.Key + ":" + Format(p.Value)));
            case GameObject g:
                // The non-empty texts of the object and all its descendants are joined, giving for
                // example "active=True OK | Cancel".
                string texts = string.Join(" | ", Texts(g).Where(x => !string.IsNullOrEmpty(x)));
                return "active=" + g.activeSelf + (texts.Length > 0 ? " " + texts : string.Empty);
            case Sprite _:
            case RuntimeAnimatorController _: return ((UnityEngine.Object)v).name;
            case Component c: return c.name + " (" + c.GetType().Name + ")";
            case float f: return f.ToString(CultureInfo.InvariantCulture);
            case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
            default: return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The walk is depth-first. It yields the object's own Text, TextMeshProUGUI, InputField and
    /// TextMesh texts in that order, then each child's subtree, active or not.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<string> Texts(GameObject g)
    {
        foreach (Text t in g.GetComponents<Text>()) yield return t.text;
        foreach (TextMeshProUGUI t in g.GetComponents<TextMeshProUGUI>()) yield return t.text;
        foreach (InputField f in g.GetComponents<InputField>()) yield return f.text;
        foreach (TextMesh t in g.GetComponents<TextMesh>()) yield return t.text;
        foreach (Transform child in g.transform)
            foreach (string s in Texts(child.gameObject)) yield return s;
    }
}
