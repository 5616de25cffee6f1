// Stand-in for Unity's Camera: no rendering. The projections compute for real from the transform, the
// field of view (or the orthographic size) and the screen, as a pinhole camera looking along +z.
using System.Linq;

namespace UnityEngine
{
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1 }

    public partial class Camera : Behaviour
    {
        const float Near = 0.3f;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        /// <summary>The layers the camera sees, one bit each: every layer by default.</summary>
        public int cullingMask { get; set; } = -1;
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main =>
            FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        // Half the view's height at depth z (orthographic: at any depth).
        float HalfHeight(float z) => orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Rect r = pixelRect;
            float h = HalfHeight(v.z);
            return new Vector3(r.center.x + v.x / h * r.height / 2f, r.center.y + v.y / h * r.height / 2f, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect r = pixelRect;
            float h = HalfHeight(position.z);
            var v = new Vector3((position.x - r.center.x) / (r.height / 2f) * h, (position.y - r.center.y) / (r.height / 2f) * h, position.z);
            return transform.position + transform.rotation * v;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, Near));
            return new Ray(origin, ScreenToWorldPoint(new Vector3(position.x, position.y, Near + 1f)) - origin);
        }
    }
}
