// Stand-in for the game engine (UnityEngine): the host that runs the scripts. Not an engine API: the start and the
// tests use it to start the game, run frames, click, press keys, set Inspector fields and read what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float due)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
        static readonly List<(float due, Action action)> timers = new List<(float, Action)>();
        static readonly List<Action> answers = new List<Action>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;
        internal static Vector2? click;

        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
        public static bool Quit;
        public static readonly List<string> Log = new List<string>();
        // What the last OnGUI pass drew: a texture's name or a label's text, and where.
        public static readonly List<(string what, Rect where)> Drawn = new List<(string, Rect)>();

        // Runs each [RuntimeInitializeOnLoadMethod] static method of the game once, as the engine does at start.
        public static void StartGame(Assembly game)
        {
            foreach (var method in game.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                    method.Invoke(null, null);
        }

        // Ends every object and pending call; a new run reads the saved PlayerPrefs (none when wiped).
        public static void Reset(bool wipeSaves = true)
        {
            foreach (var g in objects.ToArray())
                Remove(g);
            routines.Clear();
            timers.Clear();
            answers.Clear();
            touching.Clear();
            Log.Clear();
            Drawn.Clear();
            Input.Clear();
            Input.buttons.Clear();
            frame = 0;
            Time.time = 0f;
            Quit = false;
            Platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevelName = "";
            PlayerPrefs.Load(wipeSaves);
            Services.Reset();
        }

        // One frame: Start, Update, coroutines, triggers, OnGUI, then the calls and destroys that are due.
        public static void Frame(float seconds = 0.1f)
        {
            frame++;
            Time.time += seconds;
            foreach (var answer in Take(answers))
                answer();
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Behaviours())
                Call(b, "Update");
            foreach (var r in routines.ToArray())
                if (r.frame < frame && Time.time >= r.due && routines.Remove(r) && r.owner && r.owner.gameObject.activeInHierarchy)
                    Step(r.owner, r.routine);
            Triggers();
            Drawn.Clear();
            foreach (var b in Behaviours())
                Call(b, "OnGUI");
            click = null;
            Input.Clear();
            foreach (var t in timers.Where(t => t.due <= Time.time).ToArray())
                if (timers.Remove(t))
                    t.action();
        }

        public static void Frames(int count, float seconds = 0.1f)
        {
            for (int i = 0; i < count; i++)
                Frame(seconds);
        }

        // Clicks the middle of what the last frame drew as `what` (at `along` of its width), then runs a frame.
        public static void Click(string what, float along = 0.5f)
        {
            var r = Drawn.First(d => d.what == what).where;
            click = new Vector2(r.x + r.width * along, r.y + r.height / 2f);
            Frame();
        }

        public static void Press(KeyCode key) => Input.down.Add(key);
        public static void Release(KeyCode key) => Input.up.Add(key);
        public static void Hold(int mouseButton, bool held)
        {
            if (held) Input.buttons.Add(mouseButton); else Input.buttons.Remove(mouseButton);
        }

        // A new object, a child of parent when one is given.
        public static GameObject Make(string name, GameObject parent = null)
        {
            var made = new GameObject(name);
            made.transform.parent = parent?.transform;
            return made;
        }

        // The Inspector: sets serialized fields, private ones too, by name and value pairs.
        public static T Set<T>(T target, params object[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
                Field(target.GetType(), (string)namesAndValues[i]).SetValue(target, namesAndValues[i + 1]);
            return target;
        }

        static FieldInfo Field(Type type, string name) => type.GetField(name, Members) ?? Field(type.BaseType, name);

        // An outside service's answer, delivered at the next frame as a network answer would be.
        internal static void Answer(Action answer) => answers.Add(answer);

        internal static MethodInfo Method(object target, string name) => target.GetType().GetMethod(name, Members);

        internal static bool Call(object target, string name, object arg = null)
        {
            var method = Method(target, name);
            if (method == null)
                return false;
            var args = method.GetParameters().Length == 0 ? null : new[] { arg };
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        internal static void Wake(Component component)
        {
            if (component is not MonoBehaviour b)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled)
                Call(b, "OnEnable");
        }

        internal static IEnumerable<Component> Components() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();

        internal static List<MonoBehaviour> Behaviours() => Components().OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Step(owner, routine);
            return new Coroutine();
        }

        internal static void Stop(MonoBehaviour owner) => routines.RemoveAll(r => ReferenceEquals(r.owner, owner));

        // Runs a coroutine to its next yield: null or a number waits a frame, WaitForSeconds its time.
        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, frame, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        internal static void At(float due, Action action) => timers.Add((due, action));

        internal static void Remove(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray())
                    Remove(child.gameObject);
                g.transform.parent = null;
                objects.Remove(g);
                foreach (var c in g.components)
                    c.destroyed = true;
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        // OnTriggerEnter goes to both objects when a sphere collider starts to overlap a trigger.
        static void Triggers()
        {
            var all = Components().OfType<SphereCollider>().ToList();
            foreach (var trigger in all.Where(c => c.isTrigger))
                foreach (var other in all.Where(c => !ReferenceEquals(c, trigger)))
                {
                    float reach = trigger.radius + other.radius;
                    if (Vector3.SqrMagnitude(trigger.transform.position - other.transform.position) >= reach * reach)
                        touching.Remove((trigger, other));
                    else if (touching.Add((trigger, other)))
                    {
                        trigger.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
                        other.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
                    }
                }
        }

        static List<T> Take<T>(List<T> list)
        {
            var taken = list.ToList();
            list.Clear();
            return taken;
        }
    }
}
