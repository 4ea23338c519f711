// Stand-in for the Unity engine, not Unity's own code: the object model (objects, game objects,
// components, transforms) that the game's scripts run on. Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool gone { get { return destroyed; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.gone, bNull = b is null || b.gone;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return id; }

        public override string ToString() { return name; }

        /// <summary>Clones a game object, or the game object of a component, with its children into the running scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.Clone(map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object made in map.Values)
            {
                var script = made as MonoBehaviour;
                if (script != null) Remap(script, map);
            }
            Engine.Join(copy);
            return component != null ? map[component] : copy;
        }

        // Fields of a cloned script that point into the original's hierarchy point into the clone's.
        static void Remap(MonoBehaviour script, Dictionary<Object, Object> map)
        {
            for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(script) as Object;
                    if (value is not null && map.TryGetValue(value, out Object mapped)) f.SetValue(script, mapped);
                }
            }
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool joinScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (joinScene) Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        /// <summary>The first object of the running scene with this name, or null.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name) return go;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (c is T found) list.Add(found);
            return list.ToArray();
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type) return c;
            return null;
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false);
            copy.layer = layer;
            copy.components.Clear();
            map[this] = copy;
            foreach (Component c in components)
            {
                Component k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(map).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>This object and all below it.</summary>
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.Tree()) yield return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        public GUIText guiText { get { return gameObject.guiText; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool gone { get { return destroyed || gameObject.destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>A copy with the same field values, for Instantiate.</summary>
        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        /// <summary>World position: the parent's position plus the local one.</summary>
        public Vector3 position
        {
            // Only the parent's position is added here, while Unity also applies the parent's
            // rotation and scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the local position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Unity's parent setter instead keeps the world position by default and changes
                // the local one.
                if (parentTransform is not null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is not null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        internal override Component Copy()
        {
            var t = (Transform)base.Copy();
            t.children = new List<Transform>();
            t.parentTransform = null;
            return t;
        }
    }
}
