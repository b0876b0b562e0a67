// What a Unity scene file holds, written as code: objects by path, their components, and the fields that point at other objects.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class SceneKit
    {
        // The object at a path from a root ("UI Root/Camera/Panel_Shop"), made with its missing parents.
        public static GameObject At(string path)
        {
            string[] parts = path.Split('/');
            Transform t = null;
            foreach (GameObject go in Roots())
                if (go.name == parts[0]) { t = go.transform; break; }
            if (t == null) t = new GameObject(parts[0]).transform;
            for (int i = 1; i < parts.Length; i++)
            {
                Transform next = t.Find(parts[i]);
                if (next == null)
                {
                    next = new GameObject(parts[i]).transform;
                    next.parent = t;
                }
                t = next;
            }
            return t.gameObject;
        }

        public static T Add<T>(string path) where T : Component { return At(path).AddComponent<T>(); }

        public static GameObject Child(GameObject parent, string name)
        {
            Transform found = parent.transform.Find(name);
            if (found != null) return found.gameObject;
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            return go;
        }

        public static GameObject Inactive(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        // Every serialized field left empty gets an object of its own under the component, named after the field,
        // as the scene file would hold one: GameObject, Transform and NGUI widget fields a child, clips, textures
        // and materials a blank asset. Arrays get `size` elements where the table names a size.
        public static void Fill(Component c, params object[] arraySizes)
        {
            for (Type t = c.GetType(); t != null && t.Assembly == c.GetType().Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) != null && !(f.FieldType.IsArray && ((Array)f.GetValue(c)).Length == 0)) continue;
                    if (f.FieldType.IsArray)
                    {
                        int size = SizeOf(f.Name, arraySizes);
                        if (size < 0) continue;
                        Type e = f.FieldType.GetElementType();
                        Array a = Array.CreateInstance(e, size);
                        for (int i = 0; i < size; i++) a.SetValue(Make(c.gameObject, f.Name + i, e), i);
                        f.SetValue(c, a);
                        continue;
                    }
                    object made = Make(c.gameObject, f.Name, f.FieldType);
                    if (made != null) f.SetValue(c, made);
                }
        }

        static int SizeOf(string field, object[] sizes)
        {
            for (int i = 0; i + 1 < sizes.Length; i += 2)
                if ((string)sizes[i] == field) return (int)sizes[i + 1];
            return -1;
        }

        static object Make(GameObject owner, string name, Type type)
        {
            if (type == typeof(AudioClip)) return new AudioClip(name, 1f);
            if (type == typeof(Material)) return new Material(name);
            if (type == typeof(Texture)) return new Texture(name);
            bool widget = type.Namespace == null && type.Assembly == typeof(UILabel).Assembly && typeof(Component).IsAssignableFrom(type);
            if (type != typeof(GameObject) && type != typeof(Transform) && !widget && type != typeof(AudioSource)) return null;
            GameObject go = Child(owner, name);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            return go.GetComponent(type) ?? go.AddComponent(type);
        }

        static GameObject[] Roots() { return Player.Roots(); }
    }
}
