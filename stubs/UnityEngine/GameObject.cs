// Stand-in for the Unity engine: GameObject, a named, tagged node that holds components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool keepOnLoad;
        internal bool isPrefab;
        Transform transform_;
        string tag_ = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform_ = new Transform();
            transform_.gameObject_ = this;
            components.Add(transform_);
            Player.Register(this);
        }

        public Transform transform { get { return transform_; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag that is not defined in its
        /// tag manager is set.
        /// </summary>
        public string tag { get { return tag_; } set { tag_ = value; } }
        public bool activeSelf { get { return activeSelf_; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform_; t != null; t = t.parent)
                    if (!t.gameObject.activeSelf_ || t.gameObject.destroyed) return false;
                return !transform_.root.gameObject.isPrefab;
            }
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool before = activeInHierarchy;
            activeSelf_ = value;
            if (before != activeInHierarchy) Player.Refresh(this);
        }

        public bool CompareTag(string tag) { return tag_ == tag; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return c as T;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed) found.Add(c as T);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            T mine = GetComponent<T>();
            if (mine != null) return mine;
            foreach (Transform child in transform_.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject_ = this;
            components.Add(c);
            Player.Added(c);
            return c;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        // Calls the method of that name on every MonoBehaviour of this object; an inactive object gets nothing.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    received |= Player.Call((MonoBehaviour)c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            // Each object sends with DontRequireReceiver and the options value is only handed down
            // to children, so nothing is logged when no script anywhere answers; Unity logs an
            // error in that case under RequireReceiver.
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in transform_.children.ToArray())
                child.gameObject.BroadcastMessage(methodName, value, options);
        }

        // By name, or by path from a root object ("UI Root/Camera/Panel_Shop"); active objects only.
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split('/');
                foreach (GameObject root in Player.Objects())
                {
                    if (root.transform.parent != null || root.name != parts[0] || !root.activeInHierarchy) continue;
                    Transform t = root.transform;
                    for (int i = 1; i < parts.Length && t != null; i++)
                        t = t.FindActive(parts[i]);
                    if (t != null) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Player.Objects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// A tag that was never defined matches nothing and gives null here, and an empty array in
        /// FindGameObjectsWithTag; Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Player.Objects())
                if (go.tag_ == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in Player.Objects())
                if (go.tag_ == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }
}
