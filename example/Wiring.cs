// The start's wiring helper: fills a component's empty inspector fields the way the game's scene
// would, with the scene's one instance of another game component, or a blank placeholder for a
// plain UI reference (GameObject, Text, Image, InputField, Sprite…), and lists as long as the
// code indexes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills a component's serialized fields the way a loaded scene would, and makes the placeholder
/// objects, blank sprites and prefabs that the builder uses. Fill uses reflection over the
/// component's own class chain. Make builds each value: empty strings, default value types, blank
/// sprites, placeholder objects or components, or the scene's registered instance of a game
/// component. Prefabs is shared with SceneBuilder, which clears it at the start of each Build. Make
/// reads it to keep scene references out of prefabs.
/// </summary>
public static class Wiring
{
    /// <summary>
    /// Used for list and array fields of Unity objects that have no length given.
    /// </summary>
    public const int DefaultLength = 16;
    /// <summary>
    /// Every placeholder gets all seven of these components.
    /// </summary>
    private static readonly Type[] standard =
    {
        typeof(Image), typeof(Text), typeof(TextMeshProUGUI), typeof(Button), typeof(CanvasGroup),
        typeof(CanvasScaler), typeof(Animator)
    };

    /// <summary>A blank UI object under parent with the plain UI components the scripts read.</summary>
    public static GameObject Placeholder(string name, Transform parent)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent, false);
        foreach (Type t in standard) g.AddComponent(t);
        return g;
    }

    public static Sprite Blank(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Fills every empty field of c. lengths gives a list's length by field name (DefaultLength
    /// otherwise); scene references come from scene unless c sits in a prefab.
    /// </summary>
    public static void Fill(Component c, Dictionary<Type, Component> scene, Dictionary<string, int> lengths = null)
    {
        // The walk stops at the first type from UnityEngine's assembly, so only fields declared by
        // game classes are touched. DeclaredOnly makes each level list only its own fields.
        for (Type t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only serialized fields are filled: public ones, or those marked SerializeField.
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                object value = f.GetValue(c);
                // A length of -1 means none was listed for this name.
                int length = lengths != null && lengths.TryGetValue(f.Name, out int n) ? n : -1;
                if (f.FieldType.IsArray)
                {
                    Type e = f.FieldType.GetElementType();
                    // An array is replaced when it is null, or when it is empty and either a
                    // length was listed or its elements are fillable. For example, an empty
                    // Sprite[] becomes 16 blank sprites, while a null int[] becomes an empty
                    // array.
                    if (value == null || (((Array)value).Length == 0 && (length > 0 || Fillable(e))))
                    {
                        Array a = Array.CreateInstance(e, length >= 0 ? length : Fillable(e) ? DefaultLength : 0);
                        for (int i = 0; i < a.Length; i++) a.SetValue(Make(e, f.Name + i, c, scene), i);
                        f.SetValue(c, a);
                    }
                }
                else if (typeof(IList).IsAssignableFrom(f.FieldType) && f.FieldType.IsGenericType)
                {
                    // A null list is created and stored. An existing list is written back
                    // unchanged.
                    IList list = (IList)value ?? (IList)Activator.CreateInstance(f.FieldType);
                    f.SetValue(c, list);
                    Type e = f.FieldType.GetGenericArguments()[0];
                    // Only an empty list is filled, to the listed length or else to 16. A listed
                    // length of 0 adds nothing.
                    if (list.Count == 0 && (length > 0 || Fillable(e)))
                        for (int i = 0, count = length >= 0 ? length : DefaultLength; i < count; i++)
                            list.Add(Make(e, f.Name + i, c, scene));
                }
                else if (value == null || (value is UnityEngine.Object o && !o))
                {
                    object made = Make(f.FieldType, f.Name, c, scene);
                    // Make returns null for types it cannot build, and such fields stay empty.
                    if (made != null) f.SetValue(c, made);
                }
            }
        }
    }

    private static bool Fillable(Type e)
    {
        // Fillable means a Unity object type other than a MonoBehaviour.
        return typeof(UnityEngine.Object).IsAssignableFrom(e) && !typeof(MonoBehaviour).IsAssignableFrom(e);
    }

    private static object Make(Type type, string name, Component owner, Dictionary<Type, Component> scene)
    {
        if (type == typeof(string)) return string.Empty;
        if (type.IsValueType) return Activator.CreateInstance(type);
        if (type == typeof(Sprite)) return Blank(name);
        if (type == typeof(GameObject)) return Placeholder(name, owner.transform);
        if (typeof(MonoBehaviour).IsAssignableFrom(type))
        {
            // A component under a registered prefab gets null. Elsewhere it gets the instance
            // registered for exactly this type, so subclasses never match.
            bool inPrefab = Prefabs.Contains(owner.transform.root.gameObject);
            return !inPrefab && scene.TryGetValue(type, out Component found) ? found : null;
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject g = Placeholder(name, owner.transform);
            // This reuses a component that Placeholder already added, such as Image or Animator,
            // and otherwise adds one.
            return g.GetComponent(type) ?? g.AddComponent(type);
        }
        return null;
    }


    public static readonly HashSet<GameObject> Prefabs = new HashSet<GameObject>();

    public static GameObject Prefab(string name)
    {
        GameObject g = new GameObject(name);
        World.MakePrefab(g);
        Prefabs.Add(g);
        return g;
    }

    public static T Add<T>(GameObject g, Dictionary<Type, Component> scene) where T : Component
    {
        T c = g.AddComponent<T>();
        // TryAdd keeps the first component of each type, so later ones are never handed out by
        // Fill.
        scene.TryAdd(typeof(T), c);
        return c;
    }

    /// <summary>
    /// Makes count placeholders named name0, name1 and so on under parent, each carrying a T.
    /// </summary>
    public static List<T> Objects<T>(string name, int count, Transform parent) where T : Component
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject g = Placeholder(name + i, parent);
            return g.GetComponent<T>() ?? g.AddComponent<T>();
        }).ToList();
    }
}
