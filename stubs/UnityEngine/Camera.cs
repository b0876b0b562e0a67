// Stand-in for the Unity engine: Camera; nothing is drawn, the camera holds its projection. Camera.main is the active one tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Matrix4x4 projectionMatrix;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public void ResetProjectionMatrix()
        {
            projectionMatrix = new Matrix4x4 { m00 = 1f, m11 = 1f, m22 = -1f, m23 = -0.6f, m32 = -1f };
        }
    }
}
