// Stand-in for the Unity engine (not Unity's code): objects, the hierarchy, components and their
// messages, coroutines and the deferred Destroy, written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && !this;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o) { if (o) World.pending.Add(o); }

        /// <summary>Takes effect at the end of the first frame that ends t seconds or more from now.</summary>
        public static void Destroy(Object o, float t) { if (o) World.later.Add((o, Time.now + t)); }

        /// <summary>
        /// Only a GameObject can be copied in this stub, and a component passed in ends in a null
        /// reference, unlike Unity, which clones the component's whole object and returns the
        /// copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = (original as GameObject).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.Wake();
            return copy as T;
        }

        public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).keep = true; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            World.roots.Add(transform);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating only ends coroutines here, and activating only wakes behaviours. Neither
        /// sends OnEnable or OnDisable in this stub, unlike Unity, which sends both.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Wake();
            else Halt();
        }

        /// <summary>Ends the coroutines of the behaviours below this object.</summary>
        void Halt()
        {
            foreach (var b in components.OfType<MonoBehaviour>()) b.coroutines.Clear();
            foreach (var c in transform.children) c.gameObject.Halt();
        }

        /// <summary>Calls Awake on the behaviours below this object that are active and have not woken.</summary>
        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
            foreach (var c in transform.children.ToList()) c.gameObject.Wake();
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) Add((Component)Activator.CreateInstance(r.type));
            return (T)Add(new T());
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
            return c;
        }

        /// <summary>Calls the named method, public or not, on each behaviour of this active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }

        public static GameObject Find(string name) => World.Find(World.roots, g => g.name == name);

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (var c in components) copy.components.Add(c.Clone(copy));
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component Clone(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal bool awoken, started;

        internal bool Live => !destroyed && gameObject.activeInHierarchy;

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        internal void Call(string methodName, object value = null)
        {
            var type = GetType();
            if (!methods.TryGetValue((type, methodName), out var m))
                methods[(type, methodName)] = m = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            var args = m.GetParameters().Length == 0 ? null : new[] { value };
            if (m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) StartCoroutine(routine);
        }

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns a Coroutine handle for the
        /// started routine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            coroutines.Add(c);
            c.Step();
        }

        internal void StepCoroutines()
        {
            foreach (var c in coroutines.ToList())
            {
                if (!Live) { coroutines.Clear(); return; }
                if (!c.done && Time.frameCount >= c.readyFrame && Time.now >= c.resumeAt - 1e-6) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal override Component Clone(GameObject owner)
        {
            var b = (MonoBehaviour)base.Clone(owner);
            b.coroutines = new List<Coroutine>();
            b.awoken = b.started = false;
            return b;
        }
    }

    class Coroutine
    {
        internal IEnumerator routine;
        internal int readyFrame;
        internal double resumeAt;
        internal bool done;

        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; return; }
            readyFrame = Time.frameCount + 1;
            resumeAt = Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Moves this object to the end of its new parent's children, keeping where it is in the world.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position, e = eulerAngles, s = lossyScale;
                Siblings.Remove(this);
                parentTransform = value;
                Siblings.Add(this);
                position = p;
                eulerAngles = e;
                var ps = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
                localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
            }
        }

        internal List<Transform> Siblings => parentTransform == null ? World.roots : parentTransform.children;

        internal Vector3 lossyScale => parentTransform == null ? localScale : Mul(parentTransform.lossyScale, localScale);

        public Vector3 eulerAngles
        {
            get => parentTransform == null ? localEulerAngles : localEulerAngles + parentTransform.eulerAngles;
            set => localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles;
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.Turn(Mul(parentTransform.lossyScale, localPosition), 1);
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                var p = parentTransform.Turn(value - parentTransform.position, -1);
                var s = parentTransform.lossyScale;
                localPosition = new Vector3(Div(p.x, s.x), Div(p.y, s.y), Div(p.z, s.z));
            }
        }

        /// <summary>
        /// Only the z angle turns positions here, and angles simply add to the parent's. Unity
        /// instead composes full 3D rotations, so the two agree only for turns about z.
        /// </summary>
        Vector3 Turn(Vector3 v, int sign)
        {
            double r = sign * eulerAngles.z * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
        }

        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
    }

    /// <summary>The objects of the loaded scenes.</summary>
    static class World
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> pending = new List<Object>();
        internal static readonly List<(Object o, double at)> later = new List<(Object, double)>();

        /// <summary>The first object, depth first, that is active in the hierarchy and matches.</summary>
        internal static GameObject Find(List<Transform> level, Func<GameObject, bool> match)
        {
            foreach (var t in level)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                if (match(t.gameObject)) return t.gameObject;
                var found = Find(t.children, match);
                if (found != null) return found;
            }
            return null;
        }

        internal static void Behaviours(List<Transform> level, List<MonoBehaviour> into)
        {
            foreach (var t in level.Where(t => t.gameObject.activeInHierarchy))
            {
                into.AddRange(t.gameObject.components.OfType<MonoBehaviour>());
                Behaviours(t.children, into);
            }
        }

        internal static void FlushDestroys()
        {
            pending.AddRange(later.Where(l => l.at <= Time.now).Select(l => l.o));
            later.RemoveAll(l => l.at <= Time.now);
            var list = pending.ToList();
            pending.Clear();
            foreach (var o in list) Kill(o);
        }

        /// <summary>
        /// Destroying sends only OnDestroy here, and only to behaviours that have woken, unlike
        /// Unity, which first sends OnDisable to enabled behaviours on active objects.
        /// </summary>
        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                go.transform.Siblings.Remove(go.transform);
                foreach (var c in go.components.ToList()) Kill(c);
                foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
                go.destroyed = go.transform.destroyed = true;
                return;
            }
            var comp = (Component)o;
            comp.gameObject.components.Remove(comp);
            comp.destroyed = true;
            if (comp is MonoBehaviour b && b.awoken) b.Call("OnDestroy");
        }
    }
}
