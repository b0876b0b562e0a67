// Stand-in for the Unity engine's physics: box bounds, trigger messages when two colliders start to overlap, rays and sphere checks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        static readonly List<Collider> colliders = new List<Collider>();
        static HashSet<long> touching = new HashSet<long>();

        internal static void Add(Collider c) { colliders.Add(c); }

        internal static void Compact() { colliders.RemoveAll(c => c.destroyed); }

        internal static void Reset()
        {
            colliders.Clear();
            touching.Clear();
        }

        static bool Live(Collider c) { return !c.destroyed && c.enabledFlag && c.gameObject.activeInHierarchy; }

        static long Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
        }

        // A pair that starts to overlap, one of them a trigger, sends OnTriggerEnter to the scripts of both objects.
        internal static void Step()
        {
            var live = new List<Collider>();
            var boxes = new List<Bounds>();
            foreach (Collider c in colliders)
                if (Live(c)) { live.Add(c); boxes.Add(c.bounds); }
            var now = new HashSet<long>();
            var enter = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < live.Count; i++)
            {
                // Only pairs that include a trigger are tested, and only OnTriggerEnter is sent;
                // Unity also needs a Rigidbody on one of the two and sends OnTriggerStay and
                // OnTriggerExit, which never arrive here.
                if (!live[i].isTrigger) continue;
                for (int j = 0; j < live.Count; j++)
                {
                    if (i == j || (live[j].isTrigger && j < i)) continue;
                    if (live[i].gameObject == live[j].gameObject || !boxes[i].Intersects(boxes[j])) continue;
                    long key = Key(live[i], live[j]);
                    if (!now.Add(key)) continue;
                    if (!touching.Contains(key)) enter.Add(new KeyValuePair<Collider, Collider>(live[i], live[j]));
                }
            }
            touching = now;
            foreach (var pair in enter)
            {
                if (Live(pair.Key) && Live(pair.Value)) pair.Key.gameObject.SendMessage("OnTriggerEnter", pair.Value, SendMessageOptions.DontRequireReceiver);
                if (Live(pair.Key) && Live(pair.Value)) pair.Value.gameObject.SendMessage("OnTriggerEnter", pair.Key, SendMessageOptions.DontRequireReceiver);
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = distance;
            bool hit = false;
            foreach (Collider c in colliders.ToArray())
            {
                if (!Live(c)) continue;
                // Rays here, and spheres in OverlapSphere, are tested against the axis-aligned
                // bounds box, not the collider's own shape as in Unity, and no layer mask can be
                // given.
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float t;
                if (RayBox(origin, d, b, out t) && t <= best)
                {
                    best = t;
                    hit = true;
                    // Only collider, point and distance are set; Unity also fills in the surface
                    // normal of the hit.
                    hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
                }
            }
            return hit;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, distance);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (Collider c in colliders.ToArray())
            {
                if (!Live(c)) continue;
                Bounds b = c.bounds;
                Vector3 lo = b.min, hi = b.max;
                Vector3 p = new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
                if ((p - position).sqrMagnitude <= radius * radius) found.Add(c);
            }
            return found.ToArray();
        }

        static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float t)
        {
            float tmin = 0f, tmax = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < lo[i] || os[i] > hi[i]) { t = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) { t = 0; return false; }
            }
            t = tmin;
            return true;
        }
    }
}
