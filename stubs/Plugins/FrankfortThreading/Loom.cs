// Stand-in for Frankfort.Threading's Loom entry point (headless): creates thread-pool schedulers, each a component on
// its own GameObject so that its completion callback runs in the frame loop (the main thread).
using UnityEngine;

namespace Frankfort.Threading
{
    public static class Loom
    {
        public static ThreadPoolScheduler CreateThreadPoolScheduler()
        {
            GameObject go = new GameObject("ThreadPoolScheduler");
            Object.DontDestroyOnLoad(go);
            return go.AddComponent<ThreadPoolScheduler>();
        }
    }
}
