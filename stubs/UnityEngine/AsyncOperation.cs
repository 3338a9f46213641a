// Stand-in for the engine's AsyncOperation (headless): a yield-able operation with progress; coroutines wait
// while it is not done.
namespace UnityEngine
{
    public class AsyncOperation : CustomYieldInstruction
    {
        public AsyncOperation()
        {
            allowSceneActivation = true;
        }

        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; }

        public override bool keepWaiting { get { return !isDone; } }

        internal void Finish()
        {
            isDone = true;
        }
    }
}
