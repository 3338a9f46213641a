// Stand-in for the engine's Resources (headless): Load reads <dataPath>/Resources/<path>.<ext> -- a .prefab file in
// the prefab text form (see AssetBundle.cs) gives an asset GameObject to instantiate, .png/.jpg a blank Texture2D of
// the image's size, text files (.txt .bytes .json .xml .lua .csv ...) a TextAsset. A file holding a bundle in the
// text form gives the bundle's main asset. Loaded assets are kept and handed out again.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        /// <summary>
        /// Lists .lua as text too, so such files load as a TextAsset here, whereas Unity does not
        /// import .lua files as text assets.
        /// </summary>
        private static readonly string[] textExtensions =
            { ".txt", ".bytes", ".json", ".xml", ".lua", ".csv", ".html", ".htm", ".yaml", ".fnt" };

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            // Searches only the one Resources folder under dataPath, whereas Unity loads from
            // every folder named Resources in the project.
            string full = Application.dataPath + "/Resources/" + path.Replace('\\', '/').TrimStart('/');
            string dir = Path.GetDirectoryName(full);
            string bare = Path.GetFileName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            List<string> files = new List<string>(Directory.GetFiles(dir));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                if (file.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(Path.GetFileNameWithoutExtension(file), bare, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                Object o = Fit(LoadFile(file), systemTypeInstance);
                if (o != null)
                {
                    return o;
                }
            }
            return null;
        }

        // The editor's load by project path ("Assets/..."), read from the game root the same way.
        public static T LoadAssetAtPath<T>(string assetPath) where T : Object
        {
            string full = Application.GameRoot + "/" + assetPath.Replace('\\', '/').TrimStart('/');
            return File.Exists(full) ? Fit(LoadFile(full), typeof(T)) as T : null;
        }

        private static Object Fit(Object o, Type type)
        {
            if (o == null || type == null || type.IsInstanceOfType(o))
            {
                return o;
            }
            GameObject g = o as GameObject;
            if ((object)g != null && typeof(Component).IsAssignableFrom(type))
            {
                return g.GetComponent(type);
            }
            return null;
        }

        private static Object LoadFile(string file)
        {
            lock (loaded)
            {
                Object o;
                if (loaded.TryGetValue(file, out o) && o != null)
                {
                    return o;
                }
            }
            Object asset = ReadFile(file);
            if (asset != null)
            {
                lock (loaded)
                {
                    loaded[file] = asset;
                }
            }
            return asset;
        }

        private static Object ReadFile(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            byte[] data = File.ReadAllBytes(file);
            try
            {
                if (AssetBundle.IsBundleText(data))
                {
                    AssetBundle bundle = AssetBundle.Parse(name, data);
                    return bundle != null ? bundle.mainAsset : null;
                }
                if (ext == ".prefab")
                {
                    return TextFormat.BuildPrefab(name, TextFormat.Lines(TextFormat.Decode(data)),
                        delegate(string n, Type t) { return Load(n, t); });
                }
                if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
                {
                    Texture2D tex = new Texture2D(2, 2);
                    tex.LoadImage(data);
                    tex.name = name;
                    return tex;
                }
                if (Array.IndexOf(textExtensions, ext) >= 0)
                {
                    return new TextAsset(name, data);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("Resources: cannot read '" + file + "': " + ex.Message);
            }
            return null;
        }
    }
}
