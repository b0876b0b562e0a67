// Stand-in for the Unity engine: Transform, the position, rotation and scale of an object in its hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;
        Vector3 localPosition_;
        Quaternion localRotation_ = Quaternion.identity;
        Vector3 localScale_ = Vector3.one;

        // The world transform of the parent, or nothing at the root.
        public Transform parent
        {
            get { return parent_; }
            set
            {
                if (parent_ == value) return;
                Vector3 p = position;
                Quaternion r = rotation;
                bool before = gameObject.activeInHierarchy;
                if (parent_ != null) parent_.children.Remove(this);
                parent_ = value;
                if (value != null) value.children.Add(this);
                // Only world position and rotation are kept across the parent change; localScale
                // is left as it was, so world scale changes with the new parent, unlike Unity,
                // which also adjusts the local scale to keep the world scale.
                position = p;
                rotation = r;
                if (before != gameObject.activeInHierarchy) Player.Refresh(gameObject);
            }
        }

        public Transform root { get { return parent_ == null ? this : parent_.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 localPosition { get { return localPosition_; } set { localPosition_ = value; } }
        public Quaternion localRotation { get { return localRotation_; } set { localRotation_ = value; } }
        public Vector3 localScale { get { return localScale_; } set { localScale_ = value; } }
        public Vector3 localEulerAngles { get { return localRotation_.eulerAngles; } set { localRotation_ = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            // World scale is the plain product of the scales up the chain, ignoring rotations
            // between levels, while Unity takes those rotations into account, so under a rotated
            // parent with uneven scale this and TransformPoint give other results than Unity.
            get { return parent_ == null ? localScale_ : Vector3.Scale(parent_.lossyScale, localScale_); }
        }

        public Vector3 position
        {
            get { return parent_ == null ? localPosition_ : parent_.TransformPoint(localPosition_); }
            set { localPosition_ = parent_ == null ? value : parent_.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent_ == null ? localRotation_ : parent_.rotation * localRotation_; }
            set { localRotation_ = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) localRotation_ = localRotation_ * q;
            else rotation = q * rotation;
        }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        // A child by name or by a relative path ("Container/ButtonBack"), active or not.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part && !c.destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        internal Transform FindActive(string name)
        {
            foreach (Transform c in children)
                if (c.name == name && c.gameObject.activeInHierarchy) return c;
            return null;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
