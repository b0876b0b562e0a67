// Stand-in for the Unity engine: Component, a part attached to a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject { get { return gameObject_; } }
        public Transform transform { get { return gameObject_.transform; } }
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when setting a tag that is not defined
        /// in its tag manager.
        /// </summary>
        public string tag { get { return gameObject_.tag; } set { gameObject_.tag = value; } }
        public override string name { get { return gameObject_.name; } set { gameObject_.name = value; } }

        public Collider collider { get { return gameObject_.collider; } }
        public Renderer renderer { get { return gameObject_.renderer; } }
        public AudioSource audio { get { return gameObject_.audio; } }
        public Camera camera { get { return gameObject_.camera; } }

        public bool CompareTag(string tag) { return gameObject_.CompareTag(tag); }
        public T GetComponent<T>() where T : class { return gameObject_.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject_.GetComponent(type); }
        public T[] GetComponents<T>() where T : class { return gameObject_.GetComponents<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject_.GetComponentInChildren<T>(); }

        public void SendMessage(string methodName) { gameObject_.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject_.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject_.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { gameObject_.BroadcastMessage(methodName, value, options); }
    }
}
