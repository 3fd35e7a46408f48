// Stand-in of the Unity engine's player loop: the loaded scene, prefabs, Instantiate and Destroy, the life
// cycle (Awake, Start, Update, OnRenderImage, OnGUI), coroutines, Invoke and scene loading. Its public
// members are the hooks of the host program that plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> prefabs = new HashSet<GameObject>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool building;
        static double now;
        static long frame;
        static int? nextScene;
        static AsyncOperation loading;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long afterFrame;
            public double due;
        }

        public static bool QuitRequested { get; internal set; }
        public static int LoadedScene { get; private set; }
        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;
        public static IReadOnlyDictionary<string, object> Parameters(Animator animator) => animator.parameters;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Forgets the scenes, the objects and time, and reads the saved values anew: a new start of the program.
        public static void Reset()
        {
            Unload();
            scenes.Clear();
            keys.Clear();
            PlayerPrefs.Load();
            now = 0;
            Time.timeScale = 1f;
            QuitRequested = false;
        }

        // Keeps an object that the scene builder makes, with the children it gets, outside the scene, as a prefab.
        public static void Prefab(GameObject prefab) => prefabs.Add(prefab);

        static bool IsPrefab(GameObject g) => prefabs.Contains(g) || (g.transform.parent != null && IsPrefab(g.transform.parent.gameObject));

        public static void PressKey(KeyCode key) => keys.Add(key);

        public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);
        public static IEnumerable<Component> ActiveComponents() => Active().SelectMany(g => g.components);

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        internal static void Add(GameObject g) => objects.Add(g);

        // Destroys the scene's objects, runs the scene's builder, then wakes what it made.
        public static void Load(int index)
        {
            Unload();
            LoadedScene = index;
            building = true;
            scenes[index].build();
            building = false;
            objects.RemoveAll(IsPrefab);
            prefabs.Clear();
            foreach (var g in objects.ToList()) Wake(g);
        }

        static void Unload()
        {
            foreach (var g in objects.ToList()) Kill(g);
            invokes.Clear();
            destroys.Clear();
            routines.Clear();
            nextScene = null;
            loading = null;
        }

        internal static void LoadAtEndOfFrame(int index) => nextScene = index;

        internal static AsyncOperation LoadAsync(int index)
        {
            loading = new AsyncOperation { scene = index };
            return loading;
        }

        /// <summary>
        /// Unlike Unity's player loop, a frame here never calls FixedUpdate or LateUpdate.
        /// </summary>
        public static void Step()
        {
            frame++;
            now += Time.deltaTime;
            var live = ActiveComponents().ToList();
            foreach (var c in live.Where(c => Enabled(c) && !c.started))
            {
                c.started = true;
                StartCoroutine(c as MonoBehaviour, Call(c, "Start") as IEnumerator);
            }
            foreach (var c in live.Where(c => Enabled(c) && c.started))
            {
                Call(c, "Update");
                c.Tick();
            }
            foreach (var i in invokes.Where(i => i.due <= now).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
            foreach (var r in routines.ToList())
            {
                if (r.afterFrame < frame && r.due <= now) Advance(r);
            }
            foreach (var c in ActiveComponents().Where(c => Enabled(c) && c.GetComponent<Camera>() != null).ToList())
            {
                Call(c, "OnRenderImage", new RenderTexture(), new RenderTexture());
            }
            foreach (var c in ActiveComponents().Where(Enabled).ToList()) Call(c, "OnGUI");
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (var d in destroys.Where(d => d.due <= now).ToList())
            {
                destroys.Remove(d);
                if (d.target is GameObject g) Kill(g);
                else d.target.destroyed = true;
            }
            keys.Clear();
            if (nextScene != null) Load(nextScene.Value);
            else if (loading != null && loading.progress >= 0.9f)
            {
                loading.progress = 1f;
                loading.isDone = true;
                Load(loading.scene);
            }
            else if (loading != null) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
        }

        static bool Enabled(Component c) => c.Alive && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

        // Awake, once, for each component of an active object and its children, unless a scene is being built.
        internal static void Wake(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (var c in g.components.ToList().Where(c => !c.awoken))
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (var child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
            g.transform.parent = null;
        }

        internal static void Destroy(Object target, float t) => destroys.Add((target, now + t));

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, now + time));

        internal static bool IsInvoking(MonoBehaviour owner, string method) => invokes.Any(i => i.owner == owner && i.method == method);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (body == null) return;
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more = false;
            if (r.owner && r.owner.gameObject.activeInHierarchy)
            {
                try
                {
                    more = r.body.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.afterFrame = frame;
            // Anything yielded other than WaitForSeconds resumes the next frame; in Unity,
            // WaitForEndOfFrame resumes at the end of the same frame, and a yielded nested
            // coroutine is waited for.
            r.due = r.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
        }

        // Calls a script's method by name, private ones too, as the engine sends its messages. An exception
        // is printed, as the engine's console does, and the caller goes on.
        public static object Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = target.GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                }
                methods[key] = method;
            }
            if (method == null) return null;
            try
            {
                int count = method.GetParameters().Length;
                return method.Invoke(target, count == 0 ? null : args.Take(count).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        // Copies an object with its children, their components and their public fields; references into the
        // copied hierarchy point at the copies.
        internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            var root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            var copy = CopyTree(root, null, map);
            copy.name = root.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component).ToList())
            {
                for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Only public fields are copied, while Unity's Instantiate also copies private
                    // fields marked SerializeField.
                    foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                    }
                }
            }
            building = wasBuilding;
            if (position != null)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            copy.transform.parent = parent;
            map[g] = copy;
            foreach (var c in g.components) map[c] = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
            foreach (var child in g.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (!(value is Array array)) return value;
            var copied = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++) copied.SetValue(Remap(array.GetValue(i), map), i);
            return copied;
        }
    }
}
