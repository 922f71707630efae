// Stand-in for Unity's scene objects (not Unity's code): Object, GameObject, Component, Behaviour, Transform, RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool dead;
        string ownName = "";

        public virtual string name { get { return ownName; } set { ownName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        static bool Gone(Object o) { return (object)o == null || o.dead; }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Gone(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && dead; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { StandInLoop.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            // Marks the GameObject whether or not it has a parent, while Unity's DontDestroyOnLoad
            // only works on root GameObjects.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keep = true;
        }

        // Components of active objects (prefabs are never active).
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in StandInLoop.all)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (!c.dead && c is T t) found.Add(t);
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return StandInLoop.Instantiate(original, null, false, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return StandInLoop.Instantiate(original, parent, false, null);
        }

        /// <summary>
        /// The rotation argument is dropped here, whereas Unity gives the clone that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return StandInLoop.Instantiate(original, null, true, position);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return StandInLoop.Instantiate(original, parent, true, position);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, asset, keep;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            StandInLoop.all.Add(this);
            foreach (Type type in components) AddComponent(type);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public bool activeSelf { get { return activeSelfFlag; } }

        // Prefabs (assets) are never active in the scene.
        public bool activeInHierarchy
        {
            get
            {
                if (dead || !activeSelfFlag) return false;
                Transform p = transform.parent;
                return p == null ? !asset : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            StandInLoop.SyncTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.dead && c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform)) { UseRectTransform(); return transform; }
            Component c = (Component)Activator.CreateInstance(type, true);
            if (c is UI.Graphic) UseRectTransform();
            Attach(c);
            if (c is MonoBehaviour mb) StandInLoop.SyncOne(mb);
            return c;
        }

        // UI objects carry a RectTransform in place of the Transform, as in Unity.
        internal void UseRectTransform()
        {
            if (transform is RectTransform) return;
            Transform old = transform;
            RectTransform rt = new RectTransform();
            rt.go = this;
            rt.localPosition = old.localPosition;
            rt.localScale = old.localScale;
            rt.localEulerAngles = old.localEulerAngles;
            rt.parentT = old.parentT;
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children) child.parentT = rt;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            components[components.IndexOf(old)] = rt;
            old.dead = true;
            transform = rt;
        }

        /// <summary>
        /// Matches the exact name only, while Unity's GameObject.Find also takes a slash-separated
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in StandInLoop.all)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string methodName) { StandInLoop.SendMessage(this, methodName, null); }
        public void SendMessage(string methodName, object value) { StandInLoop.SendMessage(this, methodName, value); }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb) StandInLoop.SyncOne(mb);
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && go.activeInHierarchy; } }
    }

    // Plain positions: world = parent's world + local; no rotation or scale in the math.
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        internal Transform() { }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }

        public Transform parent { get { return parentT; } set { SetParent(value); } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
            StandInLoop.SyncTree(gameObject);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        /// <summary>
        /// Moves along world axes even when localEulerAngles is set. Unity's Translate defaults to
        /// Space.Self and turns the step by the object's rotation.
        /// </summary>
        public void Translate(Vector3 translation) { position += translation; }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
