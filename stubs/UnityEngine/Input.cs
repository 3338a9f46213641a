// Stand-in for the engine's Input (headless): no device is attached. The only press is the typed touch
// stand-in's tap (Tap), reported as the left mouse button going down and up during the next frame.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public sealed class Input
    {
        private static int tapFrame = -1;

        // The typed touch stand-in taps the screen: the next frame sees the button go down and up.
        public static void Tap()
        {
            tapFrame = Time.frameCount + 1;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Time.frameCount == tapFrame;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Time.frameCount == tapFrame;
        }

        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new System.ArgumentOutOfRangeException("index", "no touch " + index + ": no touch device");
        }
    }
}
