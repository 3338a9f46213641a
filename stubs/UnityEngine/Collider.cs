// Stand-in for the engine's colliders (headless): enabled, trigger flag and box size are kept; no physics runs.
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool on = true;

        public bool enabled { get { return on; } set { on = value; } }
    }

    public class BoxCollider : Collider
    {
        public BoxCollider()
        {
            size = Vector3.one;
        }

        public Vector3 size { get; set; }
    }
}
