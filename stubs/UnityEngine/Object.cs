// Stand-in for the game engine (UnityEngine): objects, game objects, components, behaviours and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        static bool Alive(Object o) => o is not null && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || b is null ? !Alive(a ?? b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0f) => Host.At(Time.time + t, () => Host.Remove(obj));
        public static GameObject Instantiate(GameObject original) => original.Clone(null);
        public static T FindObjectOfType<T>() where T : Object => Host.Components().OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
                Host.Wake(component);
            return component;
        }

        // Awake (the first time) and OnEnable run when an object becomes active in the hierarchy.
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                WakeAll();
        }

        void WakeAll()
        {
            foreach (var component in components.ToArray())
                Host.Wake(component);
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.WakeAll();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var component in components.ToArray())
                received |= Host.Call(component, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string path)
        {
            var parts = path.Split('/');
            return Host.objects.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, parts, parts.Length - 1));
        }

        static bool Matches(Transform t, string[] parts, int i) =>
            t.gameObject.name == parts[i] && (i == 0 || t.parent != null && Matches(t.parent, parts, i - 1));

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, layer = layer, active = false };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            // Each component is a shallow copy, so a field pointing at the original or one of its
            // children still points there in the clone, unlike Unity, which redirects such
            // references to the copy.
            foreach (var component in components.Skip(1))
            {
                var c = (Component)component.MemberwiseCopy();
                c.gameObject = copy;
                if (c is MonoBehaviour b)
                    b.awoken = b.started = false;
                copy.components.Add(c);
            }
            foreach (var child in transform.children.ToArray())
                child.gameObject.Clone(copy.transform);
            copy.SetActive(active);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, value, options);
        internal object MemberwiseCopy() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it runs no OnEnable or OnDisable, unlike Unity, where enabled is
        /// a property that does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, routine);
        public Coroutine StartCoroutine(string methodName) => Host.Run(this, (IEnumerator)Host.Method(this, methodName).Invoke(this, null));
        public void StopAllCoroutines() => Host.Stop(this);
        public void Invoke(string methodName, float time) => Host.At(Time.time + time, () => { if (this) Host.Call(this, methodName); });
    }

    public class ScriptableObject : Object { }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class SerializeField : Attribute { }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
