// Stand-in for the engine's immediate-mode GUI (headless): no GUI pass runs and no input arrives, so the
// current event is a layout event; drawing keeps only the GUI matrix state.
namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseDrag = 3,
        Layout = 8,
    }

    public sealed class Event
    {
        private static readonly Event layout = new Event();

        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }

        public Event()
        {
            type = EventType.Layout;
        }

        public static Event current { get { return layout; } }
    }

    public sealed class GUI
    {
        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public sealed class GUIUtility
    {
        // The accumulated rotation (degrees) applied to later GUI drawing, kept as state.
        internal static float rotation;

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            rotation += angle;
        }
    }
}
