// Stand-in for the Unity engine: BoxCollider, a box around its object (bounds from the transform).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// This stub always builds the box from the transform, even when the collider or its object
        /// is disabled; Unity gives an empty box in that case.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 c = t.TransformPoint(center), e = Vector3.Scale(t.lossyScale, size) * 0.5f;
                Quaternion r = t.rotation;
                Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
                Vector3 ext = new Vector3(
                    Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x),
                    Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y),
                    Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
                return new Bounds(c, ext * 2f);
            }
        }
    }
}
