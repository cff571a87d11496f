// Stand-in of the Unity engine (not Unity itself): objects, components and transforms, plain, with
// only what the game's scripts, the host and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity's object model in plain C#: a destroyed Object compares equal to null, a GameObject
    /// joins Engine's list when built, and behaviours register with Engine so that frames reach
    /// them.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = Engine.Clone(original);
            var t = clone is GameObject g ? g.transform : ((Component)(Object)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return (T)clone;
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.transform.Root.gameObject.keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        internal bool keepOnLoad;
        bool _activeSelf = true;

        /// <summary>
        /// Any string is accepted as a tag, while Unity throws for a tag not defined in its tag
        /// manager.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }

        /// <summary>Joins the active scene; a RectTransform among the types stands for its Transform.</summary>
        public GameObject(string name, params Type[] components) : this(name, false, components) { }

        internal GameObject(string name, bool prefab, params Type[] components)
        {
            this.name = name;
            isPrefab = prefab;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            if (!prefab) Engine.Join(this);
            foreach (var type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        /// <summary>Active only where the object and all its parents are.</summary>
        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene { get { return !isPrefab && !destroyed; } }

        public void SetActive(bool value)
        {
            _activeSelf = value;
            if (value && InScene) Engine.AwakeTree(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (c is Behaviour b) Engine.Register(b);
            return c;
        }

        internal void AddClone(Component c)
        {
            Attach(c);
            if (c is Behaviour b) Engine.Register(b);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T found) return found;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            var all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>Itself first, then its children in order; active objects only.</summary>
        public T[] GetComponentsInChildren<T>() where T : class
        {
            var list = new List<T>();
            Collect(list);
            return list.ToArray();
        }

        void Collect<T>(List<T> list) where T : class
        {
            if (!activeInHierarchy) return;
            foreach (var c in components)
                if (c is T found) list.Add(found);
            foreach (var child in transform.children) child.gameObject.Collect(list);
        }

        /// <summary>Calls the named method, private too, on each MonoBehaviour of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                var method = Engine.FindMethod(mb.GetType(), methodName);
                // An object with no method of that name gets nothing here, unlike Unity, whose
                // default SendMessage logs an error when there is no receiver.
                if (method == null) continue;
                var parameters = method.GetParameters();
                object[] args = parameters.Length == 0 ? new object[0] : new[] { Convert(value, parameters[0].ParameterType) };
                Engine.Call(mb, method, args);
            }
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if ((value is float || value is double) && (type == typeof(int) || type == typeof(long)))
                value = Math.Truncate(System.Convert.ToDouble(value));
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static GameObject Find(string name)
        {
            // Names are matched whole; Unity also reads a name with slashes as a path through the
            // hierarchy.
            foreach (var g in Engine.objects)
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null in this stub, unlike Unity, which throws.
            foreach (var g in Engine.objects)
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        /// <summary>A copy for a clone; engine components keep every value.</summary>
        internal virtual Component CloneValues() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        /// <summary>
        /// A copy for a clone, as the editor's serializer makes it: a new instance with its field
        /// initialisers, then the public and [SerializeField] fields copied.
        /// </summary>
        internal override Component CloneValues()
        {
            var copy = (MonoBehaviour)Activator.CreateInstance(GetType());
            foreach (var f in SerializedFields()) f.SetValue(copy, f.GetValue(this));
            copy.enabled = enabled;
            return copy;
        }

        /// <summary>The fields the editor keeps: public and [SerializeField], down to MonoBehaviour.</summary>
        internal IEnumerable<FieldInfo> SerializedFields()
        {
            // Public readonly and [NonSerialized] fields are copied too, which Unity's serializer
            // leaves out.
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        Quaternion _rotation = Quaternion.identity;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return _parent; } set { SetParent(value); } }

        public void SetParent(Transform newParent)
        {
            _parent?.children.Remove(this);
            // The local position is kept, so the world position changes, unlike Unity's SetParent,
            // which by default keeps the world position.
            _parent = newParent;
            if (newParent == null) return;
            newParent.children.Add(this);
            if (newParent.gameObject.isPrefab) Engine.MakePrefab(gameObject);
        }

        internal Transform Root { get { return _parent == null ? this : _parent.Root; } }

        /// <summary>The parent's position plus the local one; no parent rotation or scale.</summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Quaternion rotation { get { return _rotation; } set { _rotation = value.normalized; } }

        /// <summary>Turns about z only (2D): z in 0..360.</summary>
        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, _rotation.zAngle); }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        /// <summary>
        /// Moves along the parent's axes and ignores the object's rotation, where Unity's Translate
        /// by default moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string childName)
        {
            foreach (var c in children) if (c.name == childName) return c;
            return null;
        }
    }

    public class RectTransform : Transform { }
}
