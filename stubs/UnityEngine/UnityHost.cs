// Stand-in for the Unity engine: the host side that Unity itself plays (frames, input, scene
// building). Used by the example and the tests only; the project's scripts never call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static partial class UnityHost
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static readonly List<string> Logs = new List<string>();
        public static readonly List<string> Errors = new List<string>();

        public static IEnumerable<GameObject> Roots =>
            all.Where(g => !g.asset && !g.destroyed && g.transform.parent == null).ToList();

        public static void Reset()
        {
            for (int i = 0; i < 5 && all.Count > 0; i++)
                foreach (GameObject go in all.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            all.Clear();
            pendingDestroy.Clear();
            Resources.cache.Clear();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Input.keysDown.Clear();
            Input.acceleration = Vector3.zero;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.identifier = "com.games.client";
            Screen.Reset();
            Logs.Clear();
            Errors.Clear();
        }

        /// <summary>
        /// Each frame sends only Start and Update, then steps coroutines and carries out pending
        /// destroys; unlike Unity's player loop, no FixedUpdate or LateUpdate message is ever sent.
        /// </summary>
        public static void RunFrame(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            Time.realtimeSinceStartup += dt;
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            foreach (MonoBehaviour mb in live)
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, "Update");
            foreach (MonoBehaviour mb in Behaviours())
                foreach (Coroutine co in mb.coroutines.ToList())
                    if (!co.done && co.lastFrame != frame && mb.gameObject.activeInHierarchy) co.Step();
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            Input.keysDown.Clear();
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds; t += dt) RunFrame(dt);
        }

        public static void SetKeyDown(KeyCode key) => Input.keysDown.Add(key);
        public static void SetAcceleration(Vector3 value) => Input.acceleration = value;
        public static void SetPlatform(RuntimePlatform value) => Application.platform = value;
        public static void SetIdentifier(string value) => Application.identifier = value;

        // NAME, or OWNER/NAME for the button NAME inside an object named OWNER.
        public static bool Click(string name)
        {
            string owner = name.Contains('/') ? name.Substring(0, name.LastIndexOf('/')) : null;
            name = name.Substring(name.LastIndexOf('/') + 1);
            foreach (GameObject root in Roots)
                foreach (UI.Button b in root.GetComponentsInChildren<UI.Button>())
                    if (b.name == name && b.enabled && (owner == null || Owned(b.transform, owner)))
                    {
                        b.onClick.Invoke();
                        return true;
                    }
            return false;
        }

        static bool Owned(Transform t, string owner) => t != null && (t.name == owner || Owned(t.parent, owner));

        public static T Create<T>(string name = null, Transform parent = null, Dictionary<string, int> arraySizes = null) where T : Component
        {
            Component c = Build(typeof(T), name ?? typeof(T).Name, arraySizes, new HashSet<Type>());
            foreach (GameObject go in c.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject)) go.asset = false;
            c.transform.SetParent(parent, false);
            Activate(c.gameObject);
            return (T)c;
        }

        // Builds an object tree as a scene or prefab holds it; it stays an asset (no messages).
        internal static Component Build(Type type, string name, Dictionary<string, int> sizes, HashSet<Type> path)
        {
            var go = new GameObject(name) { asset = true };
            Component comp = type == typeof(Transform) ? go.transform : go.AddComponent(type);
            if (!path.Add(type)) return comp;
            foreach (FieldInfo f in Fields(type).Where(f => f.IsDefined(typeof(SerializeField))))
            {
                object value = f.GetValue(comp);
                if (value != null && !(value is Array a && a.Length == 0)) continue;
                Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                if (!typeof(Object).IsAssignableFrom(element) || element.IsAbstract || path.Contains(element)) continue;
                if (!f.FieldType.IsArray)
                {
                    f.SetValue(comp, Make(element, f.Name, go, sizes, path));
                    continue;
                }
                int n = sizes != null && sizes.TryGetValue(f.Name, out int size) ? size : 4;
                Array items = Array.CreateInstance(element, n);
                for (int i = 0; i < n; i++) items.SetValue(Make(element, f.Name + " (" + i + ")", go, sizes, path), i);
                f.SetValue(comp, items);
            }
            path.Remove(type);
            return comp;
        }

        static Object Make(Type type, string name, GameObject parent, Dictionary<string, int> sizes, HashSet<Type> path)
        {
            Object made;
            if (type == typeof(GameObject)) made = new GameObject(name) { asset = true };
            else if (typeof(Component).IsAssignableFrom(type)) made = Build(type, name, sizes, path);
            else
            {
                made = (Object)Activator.CreateInstance(type, true);
                made.name = name;
                return made;
            }
            (made as GameObject ?? ((Component)made).gameObject).transform.SetParent(parent.transform, false);
            return made;
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
            return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.CloneRaw();
                clone.Attach(copy);
                if (clone is MonoBehaviour mb)
                {
                    mb.awoken = mb.started = false;
                    mb.coroutines = new List<Coroutine>();
                }
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        internal static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object v = f.GetValue(c);
                if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                else if (v is Events.UnityEvent) f.SetValue(c, Activator.CreateInstance(v.GetType()));
                else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                {
                    var copy = (Array)arr.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is Object item && map.TryGetValue(item, out Object m)) copy.SetValue(m, i);
                    f.SetValue(c, copy);
                }
            }
        }

        // Awake and OnEnable for every component that is now active in the tree.
        internal static void Activate(GameObject go)
        {
            if (go.asset || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && go.activeInHierarchy) mb.Wake();
            foreach (Transform child in go.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (go.asset || go.destroyed || go.activeInHierarchy == was) return;
            if (!was) Activate(go);
            else Deactivate(go);
        }

        static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                mb.StopAllCoroutines();
                if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (!go.asset && go.activeInHierarchy) Deactivate(go);
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyComponent(c, false);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                all.Remove(go);
            }
            else if (o is Component c) DestroyComponent(c, true);
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool alone)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                if (alone && mb.awoken && mb.isActiveAndEnabled) Send(mb, "OnDisable");
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            c.destroyed = true;
            if (alone) c.gameObject.components.Remove(c);
        }

        static List<MonoBehaviour> Behaviours() =>
            all.Where(g => !g.asset && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Send(MonoBehaviour mb, string message)
        {
            Type type = mb.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // Unity logs an exception thrown by an engine message and goes on with the next one.
        internal static void Report(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }
    }
}
