// Stand-ins for the asset-store code that the scripts call: Standard Assets'
// CrossPlatformInputManager (axes that the host sets), Easy Save 2's ES2 (keys saved in a file
// under persistentDataPath), CanvasGroupActivator (shows and hides a CanvasGroup) and
// Tiled2Unity's TmxObject (the base component of the map's object classes).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
    }
}

public static class ES2
{
    private static string File { get { return Path.Combine(Application.persistentDataPath, "ES2.json"); } }

    private static Dictionary<string, JsonElement> Read()
    {
        return System.IO.File.Exists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File))
            : new Dictionary<string, JsonElement>();
    }

    public static bool Exists(string key) { return Read().ContainsKey(key); }
    public static T Load<T>(string key) { return Read()[key].Deserialize<T>(); }

    public static void Save<T>(T value, string key)
    {
        Dictionary<string, JsonElement> all = Read();
        all[key] = JsonSerializer.SerializeToElement(value);
        System.IO.File.WriteAllText(File, JsonSerializer.Serialize(all));
    }
}

public class CanvasGroupActivator : MonoBehaviour
{
    private CanvasGroup Group
    {
        get { return GetComponent<CanvasGroup>() ?? gameObject.AddComponent<CanvasGroup>(); }
    }

    public void Activate() { Set(1f, true); }
    public void Deactivate() { Set(0f, false); }

    private void Set(float alpha, bool on)
    {
        CanvasGroup g = Group;
        g.alpha = alpha;
        g.interactable = on;
        g.blocksRaycasts = on;
    }
}


namespace Tiled2Unity
{
    public class TmxObject : MonoBehaviour
    {
    }
}
