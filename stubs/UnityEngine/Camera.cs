// Stand-in for the engine's Camera (headless): projection settings kept as state and real projection maths
// between world, screen and viewport points from the camera's position and rotation and the Screen size.
// Nothing is rendered. Camera.main is the first enabled camera on an active object tagged "MainCamera".
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        /// <summary>
        /// Only Skybox is defined; Unity's enum also has SolidColor, Color, Depth and Nothing.
        /// </summary>
        Skybox = 1,
    }

    public class Camera : Behaviour
    {
        public Camera()
        {
            fieldOfView = 60f;
            orthographicSize = 5f;
            nearClipPlane = 0.3f;
            farClipPlane = 1000f;
            cullingMask = -1;
            clearFlags = CameraClearFlags.Skybox;
            backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
            rect = new Rect(0f, 0f, 1f, 1f);
        }

        public float fieldOfView { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public int cullingMask { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }

        // The normalized part of the screen this camera draws to.
        public Rect rect { get; set; }

        /// <summary>
        /// Unity's pixelRect can also be set; here it is only derived from rect and the Screen
        /// size.
        /// </summary>
        public Rect pixelRect
        {
            get
            {
                Rect r = rect;
                return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
            }
        }

        /// <summary>
        /// In Unity scripts can also set aspect; here it is only derived, pixel width over height,
        /// or 1 when the height is zero.
        /// </summary>
        public float aspect
        {
            get
            {
                Rect p = pixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
        }

        public static Camera main
        {
            get
            {
                foreach (GameObject g in EngineLoop.SceneOrder())
                {
                    if (g.destroyed || !g.CompareTag("MainCamera") || !g.activeInHierarchy)
                    {
                        continue;
                    }
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // Half extents of the view at camera-space depth z (perspective) or of the orthographic box.
        private Vector2 HalfExtents(float z)
        {
            float halfH = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfH * aspect, halfH);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            Vector2 half = HalfExtents(local.z);
            float nx = half.x != 0f ? local.x / half.x : 0f;
            float ny = half.y != 0f ? local.y / half.y : 0f;
            return new Vector3((nx + 1f) * 0.5f, (ny + 1f) * 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            Vector2 half = HalfExtents(position.z);
            Vector3 local = new Vector3((position.x * 2f - 1f) * half.x, (position.y * 2f - 1f) * half.y, position.z);
            return t.position + t.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f,
                p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }
    }
}
