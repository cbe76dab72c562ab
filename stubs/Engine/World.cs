// Stand-in for the Unity player itself: the scene's objects, the lifecycle messages (Awake, OnEnable,
// Start, FixedUpdate, Update, OnDisable, OnDestroy, OnApplicationQuit, OnTriggerEnter2D),
// Instantiate and Destroy, scene loading and the main thread's SynchronizationContext. The host
// (example/ and tests/) builds the scene through Load and drives it with Frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class World
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static Action builder;
        private static bool building;
        private static bool reloadRequested;

        public static MainThreadContext Context { get; private set; }
        public static bool QuitRequested { get; private set; }

        /// <summary>Makes the calling thread the main thread and sets the persistentDataPath folder.</summary>
        public static void Init(string dataPath)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Unload();
            Context = new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(Context);
            Application.persistentDataPath = dataPath;
            System.IO.Directory.CreateDirectory(dataPath);
            PlayerPrefs.Reset();
            Time.Reset();
            Input.Reset();
            QuitRequested = false;
        }

        /// <summary>Builds the scene with builder now, and again whenever SceneManager.LoadScene runs.</summary>
        public static void Load(Action sceneBuilder)
        {
            builder = sceneBuilder;
            Unload();
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject g in SceneObjects().Where(o => o.activeInHierarchy).ToList())
                foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) Wake(mb);
        }

        /// <summary>Takes an object (and its children) out of the scene: a prefab for Instantiate.</summary>
        public static void MakePrefab(GameObject root) { root.prefab = true; }

        internal static void RequestReload() { reloadRequested = true; }

        public static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.prefab).ToList();
        }

        public static IEnumerable<T> FindAll<T>() where T : Component
        {
            return SceneObjects().SelectMany(g => g.GetComponents<T>());
        }

        internal static void Register(GameObject g) { objects.Add(g); }

        internal static bool Live(GameObject g) { return !building && !g.destroyed && !g.transform.root.gameObject.prefab; }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb && Live(c.go) && c.go.activeInHierarchy) Wake(mb);
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabledSelf && !mb.onEnableCalled && mb.go.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        private static void Sleep(MonoBehaviour mb)
        {
            if (mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Send(mb, "OnDisable");
            }
            mb.StopAllCoroutines();
        }

        private static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
        {
            foreach (MonoBehaviour mb in root.GetComponents<MonoBehaviour>()) yield return mb;
            foreach (Transform child in root.transform.children.ToList())
                foreach (MonoBehaviour mb in Behaviours(child.gameObject)) yield return mb;
        }

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.selfActive == value) return;
            g.selfActive = value;
            if (!Live(g)) return;
            foreach (MonoBehaviour mb in Behaviours(g).ToList())
            {
                if (mb.go.activeInHierarchy) Wake(mb);
                else Sleep(mb);
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledSelf == value) return;
            b.enabledSelf = value;
            if (b is MonoBehaviour mb && Live(b.go) && b.go.activeInHierarchy)
            {
                if (value) Wake(mb);
                else Sleep(mb);
            }
        }

        private static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a method by name, private ones included. Throws what the method throws.</summary>
        public static object Call(object target, string name, bool required = false, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null)
            {
                if (required) throw new MissingMethodException(target.GetType().Name, name);
                return null;
            }
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // An exception in one component's message is printed and the frame goes on, as in Unity.
        private static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            try { Call(mb, message, false, args); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static Object Copy(Object original)
        {
            GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool was = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CopyHierarchy(source, null, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
                copy.name = source.name + "(Clone)";
            }
            finally { building = was; }
            if (Live(copy) && copy.activeInHierarchy)
                foreach (MonoBehaviour mb in Behaviours(copy).ToList()) Wake(mb);
            return map[original];
        }

        private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.selfActive = source.selfActive;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform rs && copy.transform is RectTransform rc)
            {
                rc.offsetMin = rs.offsetMin; rc.offsetMax = rs.offsetMax;
                rc.sizeDelta = rs.sizeDelta;
            }
            foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CopyHierarchy(child.gameObject, copy.transform, map);
            return copy;
        }

        // Copies what Unity serializes: public and [SerializeField] fields of the scripts, and the
        // stand-in components' own state. References into the copied hierarchy point at the copy.
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            if (from is Behaviour b) ((Behaviour)to).enabledSelf = b.enabledSelf;
            Assembly engine = typeof(World).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = t.Assembly == engine || (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
                    if (serialized && !f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case string _: return value;
                case Object o: return map.TryGetValue(o, out Object copy) ? copy : o;
                case Events.UnityEventBase e: return Activator.CreateInstance(e.GetType());
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                case System.Collections.IList l when value.GetType().IsGenericType:
                    var nl = (System.Collections.IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in l) nl.Add(Remap(item, map));
                    return nl;
                // Dictionaries are copied entry by entry here, though Unity does not serialize
                // them and leaves such a field in the clone as its own initializer set it.
                case System.Collections.IDictionary d:
                    var nd = (System.Collections.IDictionary)Activator.CreateInstance(value.GetType());
                    foreach (System.Collections.DictionaryEntry entry in d) nd[entry.Key] = Remap(entry.Value, map);
                    return nd;
                // Any other reference, such as an object of a plain class, is shared by the
                // original and the copy; Unity gives each copy its own instance of a
                // [Serializable] class field.
                default: return value;
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (Object.IsNull(obj)) return;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToList()) DestroyNow(c);
                g.transform.SetParent(null, false);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && Live(c.go))
                {
                    Sleep(mb);
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                c.destroyed = true;
                if (!(c is Transform)) c.go.components.Remove(c);
            }
        }

        private static void Unload()
        {
            foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            pendingDestroy.Clear();
            touching.Clear();
        }

        private static List<MonoBehaviour> Running()
        {
            return SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(mb => mb.enabledSelf).ToList();
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Context.RunPosted();
            foreach (MonoBehaviour mb in Running().Where(m => !m.started))
            {
                mb.started = true;
                Send(mb, "Start");
            }
            // FixedUpdate runs exactly once per Frame, whatever deltaTime is; Unity runs it on a
            // fixed timestep, which can mean zero or several times in one frame.
            foreach (MonoBehaviour mb in Running().Where(m => m.started)) Send(mb, "FixedUpdate");
            Triggers();
            foreach (MonoBehaviour mb in Running().Where(m => m.started)) Send(mb, "Update");
            foreach (MonoBehaviour mb in Running())
            {
                foreach (Coroutine c in mb.routines.ToList())
                    if (c.Ready && !mb.destroyed) c.Step();
                mb.routines.RemoveAll(c => c.done);
            }
            foreach (KeyValuePair<Object, float> due in pendingDestroy.Where(p => p.Value <= Time.time).ToList())
            {
                pendingDestroy.Remove(due);
                DestroyNow(due.Key);
            }
            Input.EndFrame();
            if (reloadRequested)
            {
                reloadRequested = false;
                Load(builder);
            }
        }

        // OnTriggerEnter2D goes to both objects when two active 2D colliders start to overlap.
        private static void Triggers()
        {
            List<Collider2D> colliders = FindAll<Collider2D>().Where(c => c.isActiveAndEnabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any overlapping pair counts here: neither collider needs isTrigger set or a
                    // Rigidbody2D, both of which Unity requires, and no OnTriggerStay2D or
                    // OnTriggerExit2D is ever sent.
                    if (!a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (MonoBehaviour mb in a.go.GetComponents<MonoBehaviour>()) Send(mb, "OnTriggerEnter2D", b);
                    foreach (MonoBehaviour mb in b.go.GetComponents<MonoBehaviour>()) Send(mb, "OnTriggerEnter2D", a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        /// <summary>Sends OnApplicationQuit to every running component, once: a quit while quitting is ignored.</summary>
        public static void Quit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            // No OnDisable or OnDestroy follows, and the host can go on running frames; in Unity
            // the player tears the scene down after OnApplicationQuit.
            foreach (MonoBehaviour mb in Running()) Send(mb, "OnApplicationQuit");
        }
    }

    /// <summary>The main thread's SynchronizationContext: posts run in the frame loop.</summary>
    public sealed class MainThreadContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> posted =
            new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();

        /// <summary>
        /// Only Post is queued. Send is inherited from SynchronizationContext and runs the callback
        /// at once on the calling thread, whereas Unity's context hands a Send from another thread
        /// to the main thread and waits for it.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
        }

        internal void RunPosted()
        {
            int n = posted.Count;
            while (n-- > 0 && posted.TryDequeue(out KeyValuePair<SendOrPostCallback, object> p))
            {
                try { p.Key(p.Value); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
