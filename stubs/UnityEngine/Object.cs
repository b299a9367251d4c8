// Stand-in for the Unity engine (not the engine): the object tree, components and the engine
// messages that the project's scripts rely on. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        // Unity's overloaded equality: a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) UnityHost.pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Clones each component with MemberwiseClone, so every field is copied, private ones
        /// without SerializeField included, while Unity's Instantiate copies only serialized state;
        /// only localPosition is carried over, since this Transform has no rotation or scale.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = UnityHost.CloneTree(source, map);
            foreach (var pair in map.ToList())
                if (pair.Value is Component c && !(c is Transform)) UnityHost.RemapFields(c, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            UnityHost.Activate(copy);
            return (T)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in UnityHost.Roots)
            {
                T found = go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        internal object CloneRaw() => MemberwiseClone();

        public override string ToString() => name;
    }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        bool mActiveSelf = true;

        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            UnityHost.all.Add(this);
        }

        public bool activeSelf => mActiveSelf;

        public bool activeInHierarchy => mActiveSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (mActiveSelf == value) return;
            bool was = activeInHierarchy;
            mActiveSelf = value;
            UnityHost.ActivationChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            if (!asset && activeInHierarchy && c is MonoBehaviour mb) mb.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T t) list.Add(t);
            foreach (Transform child in go.transform.children.ToList())
                Collect(child.gameObject, includeInactive, list);
        }
    }

    public partial class Component : Object
    {
        GameObject mGameObject;

        internal void Attach(GameObject go) => mGameObject = go;

        public GameObject gameObject => mGameObject;
        public Transform transform => mGameObject.transform;

        public override string name
        {
            get => mGameObject?.name;
            set => mGameObject.name = value;
        }

        public T GetComponent<T>() => mGameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public partial class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;

        public Transform parent => mParent;

        public Vector3 localPosition { get; set; }

        /// <summary>
        /// World position is the parent's position plus the local offset, with no rotation or scale
        /// applied, unlike Unity's Transform.
        /// </summary>
        public Vector3 position
        {
            get => mParent == null ? localPosition : mParent.position + localPosition;
            set => localPosition = mParent == null ? value : value - mParent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == mParent) return;
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            mParent?.children.Remove(this);
            mParent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
            UnityHost.ActivationChanged(gameObject, was);
        }

        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                cur = cur.children.FirstOrDefault(c => c.name == part);
                if (cur == null) return null;
            }
            return cur;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public partial class Behaviour : Component
    {
        bool mEnabled = true;

        public bool enabled
        {
            get => mEnabled;
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    mb.Send(value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => mEnabled && gameObject.activeInHierarchy;
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && gameObject.activeInHierarchy) Send("OnEnable");
        }

        internal void Send(string message) => UnityHost.Send(this, message);

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList()) StopCoroutine(co);
        }
    }

    public sealed partial class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        internal int lastFrame = -1;
        float waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds waits that much game time.
        internal void Step()
        {
            lastFrame = UnityHost.frame;
            if (Time.time < waitUntil) return;
            bool moved;
            try
            {
                moved = routine.MoveNext();
            }
            catch (Exception e)
            {
                UnityHost.Report(e);
                moved = false;
            }
            // Any yielded value other than WaitForSeconds, a nested Coroutine or IEnumerator
            // included, resumes on the next frame, whereas Unity waits for a nested coroutine to
            // finish.
            if (!moved) owner.StopCoroutine(this);
            else if (routine.Current is WaitForSeconds w) waitUntil = Time.time + w.seconds;
        }
    }

    public sealed partial class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed partial class SerializeField : Attribute { }
}
