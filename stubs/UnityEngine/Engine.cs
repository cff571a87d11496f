// Stand-in of the Unity engine (not Unity itself): the player loop that the host drives. It keeps the
// scene's objects, runs frames of 1/60 s of game time (Start, Update, Invoke, coroutines, animators,
// 2D physics, destroys, a scene load), and takes the host's scenes, clicks, typing and pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Each Frame runs, in order, Start for awoken scripts, Update, due invokes, coroutine steps,
    /// animators, physics and triggers, and then queued destroys, the input reset and a pending
    /// scene load. All of these work over shared static lists, which Register, Destroy and
    /// LoadScene fill between frames.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame advances a fixed 1/60 s times timeScale, where Unity's deltaTime follows
        /// real frame time.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>The live scene objects: a destroyed object or a prefab leaves the list.</summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static string pendingScene;
        static bool building;
        static int frame;
        internal static float gameTime;
        internal static string activeScene = "";

        /// <summary>Application.Quit was called: the host's loop ends.</summary>
        public static bool QuitRequested;

        /// <summary>Exceptions that scripts threw, as the console would show them.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>The scene objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        static readonly List<GameObject> prefabs = new List<GameObject>();

        /// <summary>A prefab: an asset that takes no part in frames; its clones do.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            var prefab = new GameObject(name, true, components);
            prefabs.Add(prefab);
            return prefab;
        }

        /// <summary>The host's prefabs, the newest last.</summary>
        public static IEnumerable<GameObject> Prefabs { get { return prefabs; } }

        internal static void Join(GameObject g) { objects.Add(g); }

        internal static void MakePrefab(GameObject g)
        {
            g.isPrefab = true;
            objects.Remove(g);
            foreach (var child in g.transform.children) MakePrefab(child.gameObject);
        }

        internal static void Register(Behaviour b)
        {
            behaviours.Add(b);
            if (!building && b.gameObject.InScene && b.gameObject.activeInHierarchy) Awake(b);
        }

        static void Awake(Behaviour b)
        {
            if (b.awoken || b.destroyed) return;
            b.awoken = true;
            // Only Awake is sent here, and the stub never sends OnEnable or OnDisable, which Unity
            // calls when a script or its object is enabled or disabled.
            if (b is MonoBehaviour mb) Message(mb, "Awake");
        }

        internal static void AwakeTree(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (var c in g.components.ToArray()) if (c is Behaviour b) Awake(b);
            foreach (var child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        // ---- calls by name, as the engine finds Awake, Start, Update and messages

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        static void Message(MonoBehaviour mb, string name, params object[] args)
        {
            var method = FindMethod(mb.GetType(), name);
            if (method != null) Call(mb, method, method.GetParameters().Length == 0 ? new object[0] : args);
        }

        internal static void Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                var result = method.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            var text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            Errors.Add(text);
            Console.WriteLine(text);
        }

        // ---- Invoke and coroutines

        class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public float due, rate;
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float rate)
        {
            invokes.Add(new Invocation { owner = mb, name = name, due = gameTime + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            invokes.RemoveAll(i => i.owner == (object)mb && i.name == name);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var c = new Coroutine { owner = mb, routine = routine, frame = frame };
            if (Step(c)) coroutines.Add(c);
            return c;
        }

        static bool Step(Coroutine c)
        {
            // The yielded value is ignored, so each step waits exactly one frame whatever the
            // routine yields, where Unity waits for what was yielded, such as a delay or a nested
            // coroutine.
            try { return c.routine.MoveNext(); }
            catch (Exception e) { Report(e); return false; }
        }

        // ---- cloning and destroying

        internal static Object Clone(Object original)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var wasBuilding = building;
            building = true;
            var root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour copy) Remap(copy, map);
            building = wasBuilding;
            AwakeTree(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, false, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            g.tag = source.tag;
            g.SetActive(source.activeSelf);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localScale = source.transform.localScale;
            g.transform.rotation = source.transform.rotation;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = c.CloneValues();
                if (copy is Behaviour b) b.awoken = b.started = false;
                g.AddClone(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(g.transform);
            return g;
        }

        /// <summary>References inside the cloned hierarchy point at the clone, as in Unity.</summary>
        static void Remap(MonoBehaviour copy, Dictionary<Object, Object> map)
        {
            foreach (var f in copy.SerializedFields())
            {
                var value = f.GetValue(copy);
                if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(copy, mapped);
                else if (value is Object[] array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                {
                    var copied = (Object[])array.Clone();
                    for (int i = 0; i < copied.Length; i++)
                        if (copied[i] is Object e && map.TryGetValue(e, out var m)) copied[i] = m;
                    f.SetValue(copy, copied);
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed || toDestroy.Contains(obj)) return;
            toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToArray()) DestroyNow(c);
                g.transform.parent = null;
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken) Message(mb, "OnDestroy");
                c.destroyed = true;
                if (c is Behaviour b) behaviours.Remove(b);
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
        }

        // ---- scenes

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingScene = name;
        }

        static void DoLoad(string name)
        {
            foreach (var g in objects.ToArray())
                if (g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
            Time.timeSinceLevelLoad = 0;
            activeScene = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (var b in behaviours.ToArray())
                if (b.gameObject.InScene && b.gameObject.activeInHierarchy) Awake(b);
        }

        // ---- the frame

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            gameTime += Time.deltaTime;

            foreach (var b in behaviours.ToArray())
                if (b is MonoBehaviour mb && Live(mb) && mb.awoken && !mb.started)
                {
                    mb.started = true;
                    Message(mb, "Start");
                }
            foreach (var b in behaviours.ToArray())
                if (b is MonoBehaviour mb && mb.started && Live(mb)) Message(mb, "Update");

            RunInvokes();
            foreach (var c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame != frame && !Step(c)) coroutines.Remove(c);
            }
            foreach (var b in behaviours.ToArray())
                if (b is Animator a && Live(a)) a.Advance(Time.deltaTime);
            // Physics runs after Update and coroutines, so triggers arrive later in the frame than
            // in Unity, whose physics step and trigger messages come before Update.
            Physics(Time.deltaTime);

            DestroyPending();
            Input.EndFrame();
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                DoLoad(name);
                DestroyPending();
            }
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                var obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        static bool Live(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.InScene && b.gameObject.activeInHierarchy;
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(i) || i.due > gameTime) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate < 0) invokes.Remove(i);
                else i.due = Math.Max(i.due + i.rate, gameTime + (i.rate > 0 ? 0 : FrameTime));
                var method = FindMethod(i.owner.GetType(), i.name);
                if (method != null) Call(i.owner, method, new object[0]);
            }
        }

        static void Physics(float dt)
        {
            var colliders = new List<Collider2D>();
            foreach (var g in objects.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.components)
                {
                    if (c is Rigidbody2D body)
                    {
                        // Position moves by velocity alone, with no gravity, mass or drag, where a
                        // dynamic body in Unity also falls under gravity.
                        g.transform.position += (Vector3)(body.velocity * dt);
                        if (body.angularVelocity != 0)
                            g.transform.eulerAngles = new Vector3(0, 0, g.transform.eulerAngles.z + body.angularVelocity * dt);
                    }
                    if (c is Collider2D col && col.enabled && Started(g)) colliders.Add(col);
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            var enters = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A trigger pair needs no Rigidbody2D, unlike Unity, where one of the two must
                    // have one; overlap is tested with circles of half the larger scale axis, not
                    // with the collider's own shape.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(a.transform, b.transform)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) enters.Add((a, b));
                }
            touching = now;
            // Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D and OnTriggerExit2D.
            foreach (var (a, b) in enters)
            {
                Trigger(a.gameObject, b);
                Trigger(b.gameObject, a);
            }
        }

        /// <summary>As in Unity, an object's scripts start before its first trigger: one made during a frame's Update takes part from the next frame.</summary>
        static bool Started(GameObject g) { return g.components.All(c => !(c is MonoBehaviour mb) || mb.started || !Live(mb)); }

        static bool Overlap(Transform a, Transform b)
        {
            return Vector3.Distance(new Vector3(a.position.x, a.position.y), new Vector3(b.position.x, b.position.y)) < Radius(a) + Radius(b);
        }

        static float Radius(Transform t) { return Math.Max(Math.Abs(t.localScale.x), Math.Abs(t.localScale.y)) / 2f; }

        static void Trigger(GameObject g, Collider2D other)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken) Message(mb, "OnTriggerEnter2D", other);
        }

        // ---- the host's input

        /// <summary>Clicks the button on the active object of that name; false where there is none to click.</summary>
        public static bool Click(string name)
        {
            var button = GameObject.Find(name)?.GetComponent<Button>();
            if (button == null || !button.enabled) return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>Types into the input field on the active object of that name.</summary>
        public static bool Type(string name, string text)
        {
            var field = GameObject.Find(name)?.GetComponent<InputField>();
            if (field == null) return false;
            field.text = text;
            field.onValueChanged.Invoke(text);
            return true;
        }
    }
}
