// Stand-in for the engine's Application (headless): the desktop platform of this machine, the game's folders
// (Assets under the game root, a git-ignored persistent folder), frame-rate settings kept as state, Quit ends the loop.
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        private static string rootPath;
        private static string persistentPath;

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return RuntimePlatform.WindowsPlayer;
                }
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    return RuntimePlatform.OSXPlayer;
                }
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }

        // The folder holding Assets/: GAME_ROOT, else the first folder upward from the current directory, then
        // from the program's folder, that contains an Assets folder; else the current directory.
        public static string GameRoot
        {
            get
            {
                if (rootPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_ROOT");
                    if (!string.IsNullOrEmpty(env))
                    {
                        rootPath = Path.GetFullPath(env);
                    }
                    else
                    {
                        rootPath = FindRootFrom(Directory.GetCurrentDirectory()) ?? FindRootFrom(AppContext.BaseDirectory)
                            ?? Directory.GetCurrentDirectory();
                    }
                    rootPath = rootPath.Replace('\\', '/').TrimEnd('/');
                }
                return rootPath;
            }
        }

        private static string FindRootFrom(string dir)
        {
            DirectoryInfo d = new DirectoryInfo(dir);
            while (d != null)
            {
                if (Directory.Exists(Path.Combine(d.FullName, "Assets")))
                {
                    return d.FullName;
                }
                d = d.Parent;
            }
            return null;
        }

        public static string dataPath { get { return GameRoot + "/Assets"; } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH");
                    string p = !string.IsNullOrEmpty(env) ? Path.GetFullPath(env) : GameRoot + "/persistent";
                    Directory.CreateDirectory(p);
                    persistentPath = p.Replace('\\', '/').TrimEnd('/');
                }
                return persistentPath;
            }
        }

        // Forgets the folders found so far (a test may point GAME_ROOT / GAME_PERSISTENT_PATH elsewhere).
        public static void ResetPaths()
        {
            rootPath = null;
            persistentPath = null;
            PlayerPrefs.Reload();
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineLoop.RequestQuit();
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return SceneManager.LoadSceneAsync(name, LoadSceneMode.Additive);
        }
    }
}
