// Stand-in for the engine's Shader (headless): a named shader with its render queue; no shader code runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

        internal Shader(string name)
        {
            this.name = name;
        }

        // Geometry (2000), or Transparent (3000) for shaders whose name says so.
        public int renderQueue
        {
            get { return name != null && name.ToLowerInvariant().Contains("transparent") ? 3000 : 2000; }
        }

        // The shader of that name (one instance per name); null for an empty name.
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            lock (known)
            {
                Shader s;
                if (!known.TryGetValue(name, out s) || s == null)
                {
                    s = new Shader(name);
                    known[name] = s;
                }
                return s;
            }
        }
    }
}
