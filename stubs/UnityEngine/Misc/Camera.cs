// Stand-in for Unity's UnityEngine.Camera (no engine here, nothing rendered): Camera.main and a plain perspective projection over the Screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float aspect => (float)Screen.width / Screen.height;

        // The first active object tagged MainCamera that has an enabled Camera.
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.All)
                {
                    if (!go.activeInHierarchy || !go.CompareTag("MainCamera")) continue;
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Screen pixels x, y, and z = depth in world units in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = position - t.position;
            float x = Vector3.Dot(d, t.right), y = Vector3.Dot(d, t.up), z = Vector3.Dot(d, t.forward);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3((x / (z * tan * aspect) * 0.5f + 0.5f) * Screen.width, (y / (z * tan) * 0.5f + 0.5f) * Screen.height, z);
        }

        // From the near plane through the screen point.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Transform t = transform;
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (pos.x / Screen.width * 2f - 1f) * tan * aspect, y = (pos.y / Screen.height * 2f - 1f) * tan;
            Vector3 dir = t.forward + t.right * x + t.up * y;
            return new Ray(t.position + dir * nearClipPlane, dir.normalized);
        }
    }
}
