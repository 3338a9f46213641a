// Stand-in for the engine's SceneManager (headless): there are no scene files. Loading a scene destroys the
// objects not kept by DontDestroyOnLoad (single mode), records the active scene name and calls sceneBuilder,
// through which the start program builds that scene's objects. Loads complete at once, async ones included.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        private readonly string sceneName;

        internal Scene(string name)
        {
            sceneName = name;
        }

        public string name { get { return sceneName ?? ""; } }
    }

    public static class SceneManager
    {
        private static string activeName = "";

        // Set by the start program (or a test): builds the objects of the named scene after it is loaded.
        public static Action<string> sceneBuilder;

        public static Scene GetActiveScene()
        {
            return new Scene(activeName);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Debug.Log("Load scene \"" + sceneName + "\" (" + mode + ")");
            if (mode == LoadSceneMode.Single)
            {
                EngineLoop.DestroyScene();
                activeName = sceneName;
            }
            if (sceneBuilder != null)
            {
                sceneBuilder(sceneName);
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            LoadScene(sceneName, mode);
            op.Finish();
            return op;
        }
    }
}
