// Stand-in for the engine's AssetBundle (headless), plus the plain text forms of bundles and prefabs that the
// stand-in reads in place of the engine's binary files. Art and sound stay blank; names, hierarchy and
// components are real.
//
// PREFAB TEXT (a Resources/<path>.prefab file, or a "@prefab" block of a bundle) -- one line per object:
//     <indent><name> [attr ...] [| <ComponentType> [field=value ...]] [| <ComponentType> ...]
//   - indentation (spaces; a tab counts 4) gives the hierarchy: a line indented deeper than the line above is
//     its child. The first object line is the root; there is one root.
//   - tokens are separated by spaces; "double quotes" keep spaces (escapes \" \\ \n \t); '|' stands alone.
//   - attrs of the object: inactive | tag=<tag> | layer=<n> | pos=x,y,z | rot=x,y,z (euler degrees) | scale=x,y,z
//   - <ComponentType>: a class name (or full name) found in any loaded assembly (the game "Game", its plug-ins,
//     "UnityEngine"); a type that is not found is reported and skipped.
//   - field=value sets a field or property (public or not) after all objects exist. Values:
//       text / numbers / true,false / enum names      as written ("quoted" is always plain text)
//       x,y[,z[,w]]                                   Vector2/3/4, Color (r,g,b[,a]), Quaternion, Rect (x,y,w,h)
//       a;b;c                                         array or List<> of any of these
//       &path                                         object of this prefab by path from the root ("&." the root,
//                                                     "&bg/title"): as GameObject, Transform or that component
//       $name                                         asset of the same bundle (Resources.Load(name) in a prefab
//                                                     file); null                              null
//     Engine components also take: Animation clips=<name>:<seconds>[:<WrapMode>];...  Renderer shader=<name>
//   - blank lines and lines starting with '#' are ignored.
//   Loading gives an asset GameObject (kept outside the scene: no messages, not found); Object.Instantiate copies it.
//
// BUNDLE TEXT -- a file whose first line that is not blank or '#' starts with '@'; blocks, each opened by a
// header line starting with '@':
//     @prefab <name>                       prefab lines follow (as above)
//     @text <name> [base64]                content lines follow: a TextAsset of those lines joined by "\n"; with
//                                          base64, the lines are base64 of its bytes. A content line "@@x" is "@x".
//     @texture <name> <width> <height>     a blank Texture2D
//     @audio <name> <seconds>              a silent AudioClip
//     @material <name> <shader> [prop=value ...]  value r,g,b,a (colour), a number (float), $texture;
//                                          renderQueue=<n>
//     @shader <name>                       the Shader of that name
//   The first asset is the bundle's mainAsset. Names are matched without regard to case (also without folder
//   and extension). Example:
//     @prefab tips_dialog
//     tips_dialog | UIPanel depth=10 | TipsDialogManager title=&bg/title
//       bg | UISprite spriteName=dialog_bg
//         title | UILabel text="Notice"
//       btn_ok layer=5 | BoxCollider size=200,60,1 | UIButton
//     @text channel_config
//     CHANNEL_ID=1
//     @texture login_bg 1280 720
//     @audio bgm_login 60.5
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        private sealed class Entry
        {
            public string kind;
            public string name;
            public List<TextFormat.Token> header;
            public List<string> lines = new List<string>();
            public Object asset;
        }

        private readonly List<Entry> entries = new List<Entry>();
        private bool unloaded;

        private AssetBundle()
        {
        }

        // True when the bytes are a bundle in the text form (see the top of this file).
        internal static bool IsBundleText(byte[] data)
        {
            if (data == null)
            {
                return false;
            }
            string first = TextFormat.FirstMeaningfulLine(TextFormat.Decode(data));
            return first != null && first.StartsWith("@");
        }

        // Reads a bundle in the text form; null (with an error logged) when the bytes are not one.
        internal static AssetBundle Parse(string bundleName, byte[] data)
        {
            if (!IsBundleText(data))
            {
                Debug.LogError("'" + bundleName + "' is not an asset bundle (text form).");
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.name = bundleName;
            Entry cur = null;
            foreach (string line in TextFormat.Lines(TextFormat.Decode(data)))
            {
                if (line.StartsWith("@") && !line.StartsWith("@@"))
                {
                    int indent;
                    List<TextFormat.Token> toks = TextFormat.Tokenize(line.Substring(1), out indent);
                    if (toks.Count < 2)
                    {
                        Debug.LogError("Bundle '" + bundleName + "': header without a name: " + line);
                        cur = null;
                        continue;
                    }
                    cur = new Entry();
                    cur.kind = toks[0].Text.ToLowerInvariant();
                    cur.name = toks[1].Text;
                    cur.header = toks;
                    bundle.entries.Add(cur);
                }
                else if (cur != null)
                {
                    cur.lines.Add(line.StartsWith("@@") ? line.Substring(1) : line);
                }
            }
            return bundle;
        }

        public Object mainAsset
        {
            get { return entries.Count > 0 ? Build(entries[0]) : null; }
        }

        public Object Load(string name)
        {
            return Load(name, typeof(Object));
        }

        // The named asset of that type; a component type asks for that component on a prefab's root.
        public Object Load(string name, Type type)
        {
            Entry e = Find(name, type);
            if (e == null)
            {
                return null;
            }
            return AsType(Build(e), type);
        }

        public Object[] LoadAll(Type type)
        {
            List<Object> all = new List<Object>();
            foreach (Entry e in entries)
            {
                if (!unloaded && Fits(e, type))
                {
                    Object o = AsType(Build(e), type);
                    if (o != null)
                    {
                        all.Add(o);
                    }
                }
            }
            return all.ToArray();
        }

        // Frees the bundle; with unloadAllLoadedObjects the assets loaded from it are destroyed too.
        public void Unload(bool unloadAllLoadedObjects)
        {
            unloaded = true;
            foreach (Entry e in entries)
            {
                if (unloadAllLoadedObjects && (object)e.asset != null)
                {
                    DestroyImmediate(e.asset);
                }
                e.asset = null;
            }
        }

        private static Type KindType(string kind)
        {
            switch (kind)
            {
                case "prefab": return typeof(GameObject);
                case "text": return typeof(TextAsset);
                case "texture": return typeof(Texture2D);
                case "audio": return typeof(AudioClip);
                case "material": return typeof(Material);
                case "shader": return typeof(Shader);
            }
            return null;
        }

        private static bool Fits(Entry e, Type type)
        {
            Type kt = KindType(e.kind);
            if (kt == null || type == null)
            {
                return kt != null;
            }
            return type.IsAssignableFrom(kt) || (kt == typeof(GameObject) && typeof(Component).IsAssignableFrom(type));
        }

        private static Object AsType(Object o, Type type)
        {
            GameObject g = o as GameObject;
            if ((object)g != null && type != null && typeof(Component).IsAssignableFrom(type))
            {
                return g.GetComponent(type);
            }
            return o;
        }

        private Entry Find(string name, Type type)
        {
            if (unloaded || name == null)
            {
                return null;
            }
            foreach (Entry e in entries)
            {
                if (string.Equals(e.name, name, StringComparison.OrdinalIgnoreCase) && Fits(e, type))
                {
                    return e;
                }
            }
            string bare = TextFormat.BareName(name);
            foreach (Entry e in entries)
            {
                if (string.Equals(TextFormat.BareName(e.name), bare, StringComparison.OrdinalIgnoreCase) && Fits(e, type))
                {
                    return e;
                }
            }
            return null;
        }

        // Makes the asset of an entry on first use.
        private Object Build(Entry e)
        {
            if (unloaded)
            {
                return null;
            }
            if ((object)e.asset != null && !e.asset.destroyed)
            {
                return e.asset;
            }
            List<TextFormat.Token> h = e.header;
            try
            {
                switch (e.kind)
                {
                    case "prefab":
                        e.asset = TextFormat.BuildPrefab(e.name, e.lines, delegate(string n, Type t) { return Load(n, t); });
                        break;
                    case "text":
                        bool b64 = h.Count > 2 && h[2].Text == "base64";
                        byte[] bytes = b64 ? Convert.FromBase64String(string.Join("", e.lines.ToArray()).Trim())
                            : Encoding.UTF8.GetBytes(string.Join("\n", e.lines.ToArray()));
                        e.asset = new TextAsset(e.name, bytes);
                        break;
                    case "texture":
                        Texture2D tex = new Texture2D(TextFormat.Int(h, 2), TextFormat.Int(h, 3));
                        tex.name = e.name;
                        e.asset = tex;
                        break;
                    case "audio":
                        e.asset = new AudioClip(e.name, h.Count > 2 ? TextFormat.Float(h[2].Text) : 0f);
                        break;
                    case "material":
                        e.asset = BuildMaterial(e);
                        break;
                    case "shader":
                        e.asset = Shader.Find(e.name);
                        break;
                    default:
                        Debug.LogError("Bundle '" + name + "': unknown asset kind '" + e.kind + "' of '" + e.name + "'.");
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("Bundle '" + name + "': cannot read " + e.kind + " '" + e.name + "': " + ex.Message);
                e.asset = null;
            }
            return e.asset;
        }

        private Material BuildMaterial(Entry e)
        {
            List<TextFormat.Token> h = e.header;
            Material m = new Material(h.Count > 2 ? Shader.Find(h[2].Text) : null);
            m.name = e.name;
            for (int i = 3; i < h.Count; i++)
            {
                string key, value;
                bool literal;
                if (!h[i].Split(out key, out value, out literal))
                {
                    continue;
                }
                if (key == "renderQueue")
                {
                    m.renderQueue = TextFormat.Int(value);
                }
                else if (!literal && value.StartsWith("$"))
                {
                    m.SetTexture(key, Load(value.Substring(1), typeof(Texture)) as Texture);
                }
                else if (value.Contains(","))
                {
                    m.SetColor(key, (Color)TextFormat.Convert(value, true, typeof(Color), null));
                }
                else
                {
                    m.SetFloat(key, TextFormat.Float(value));
                }
            }
            return m;
        }
    }

    // Engine components that read a field of the prefab text that is not one of their members.
    internal interface ITextConfigured
    {
        bool Configure(string key, string value);
    }

    // The reader of the text forms described at the top of this file.
    internal static class TextFormat
    {
        internal struct Token
        {
            public string Text;
            public int QuotedFrom;

            // key=value; literal when the value was quoted.
            public bool Split(out string key, out string value, out bool literal)
            {
                int eq = Text.IndexOf('=');
                if (eq <= 0 || (QuotedFrom >= 0 && QuotedFrom <= eq))
                {
                    key = null;
                    value = null;
                    literal = false;
                    return false;
                }
                key = Text.Substring(0, eq);
                value = Text.Substring(eq + 1);
                literal = QuotedFrom >= 0;
                return true;
            }
        }

        private sealed class Node
        {
            public GameObject go;
            public int indent;
            public List<Token> tokens;
            public int line;
        }

        private static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal static string Decode(byte[] data)
        {
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }

        internal static List<string> Lines(string text)
        {
            List<string> lines = new List<string>(text.Replace("\r\n", "\n").Split('\n'));
            if (lines.Count > 0 && lines[lines.Count - 1].Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }
            return lines;
        }

        internal static string FirstMeaningfulLine(string text)
        {
            foreach (string line in Lines(text))
            {
                string t = line.Trim();
                if (t.Length > 0 && !t.StartsWith("#"))
                {
                    return t;
                }
            }
            return null;
        }

        internal static string BareName(string name)
        {
            string n = name.Replace('\\', '/');
            n = n.Substring(n.LastIndexOf('/') + 1);
            int dot = n.LastIndexOf('.');
            return dot > 0 ? n.Substring(0, dot) : n;
        }

        internal static float Float(string s)
        {
            return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        internal static int Int(string s)
        {
            return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        internal static int Int(List<Token> toks, int index)
        {
            return index < toks.Count ? Int(toks[index].Text) : 0;
        }

        // Splits a line into tokens ("quotes" keep spaces) and measures its indentation.
        internal static List<Token> Tokenize(string line, out int indent)
        {
            indent = 0;
            int i = 0;
            for (; i < line.Length && (line[i] == ' ' || line[i] == '\t'); i++)
            {
                indent += line[i] == '\t' ? 4 : 1;
            }
            List<Token> toks = new List<Token>();
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i]))
                {
                    i++;
                    continue;
                }
                StringBuilder sb = new StringBuilder();
                int quotedFrom = -1;
                while (i < line.Length && !char.IsWhiteSpace(line[i]))
                {
                    if (line[i] != '"')
                    {
                        sb.Append(line[i++]);
                        continue;
                    }
                    if (quotedFrom < 0)
                    {
                        quotedFrom = sb.Length;
                    }
                    i++;
                    while (i < line.Length && line[i] != '"')
                    {
                        char c = line[i++];
                        if (c == '\\' && i < line.Length)
                        {
                            char n = line[i++];
                            c = n == 'n' ? '\n' : n == 't' ? '\t' : n;
                        }
                        sb.Append(c);
                    }
                    i++;
                }
                Token t;
                t.Text = sb.ToString();
                t.QuotedFrom = quotedFrom;
                toks.Add(t);
            }
            return toks;
        }

        // Builds the asset GameObject of a prefab text; assets names "$x" through lookup.
        internal static GameObject BuildPrefab(string prefabName, List<string> lines, Func<string, Type, Object> lookup)
        {
            List<Node> nodes = new List<Node>();
            List<Node> stack = new List<Node>();
            GameObject root = null;
            for (int n = 0; n < lines.Count; n++)
            {
                string trimmed = lines[n].Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                {
                    continue;
                }
                Node node = new Node();
                node.tokens = Tokenize(lines[n], out node.indent);
                node.line = n + 1;
                while (stack.Count > 0 && stack[stack.Count - 1].indent >= node.indent)
                {
                    stack.RemoveAt(stack.Count - 1);
                }
                if (stack.Count == 0 && (object)root != null)
                {
                    throw new FormatException("prefab '" + prefabName + "' line " + node.line + ": a second root object");
                }
                node.go = GameObject.CreateAsset(node.tokens[0].Text);
                if (stack.Count > 0)
                {
                    node.go.transform.SetParent(stack[stack.Count - 1].go.transform, false);
                }
                else
                {
                    root = node.go;
                }
                stack.Add(node);
                nodes.Add(node);
            }
            if ((object)root == null)
            {
                throw new FormatException("prefab '" + prefabName + "' has no object");
            }
            // First every object and component, then the field values (which may name any object of the prefab).
            List<KeyValuePair<Component, List<Token>>> fields = new List<KeyValuePair<Component, List<Token>>>();
            foreach (Node node in nodes)
            {
                int i = 1;
                for (; i < node.tokens.Count && node.tokens[i].Text != "|"; i++)
                {
                    ObjectAttribute(node.go, node.tokens[i], node.line);
                }
                while (i < node.tokens.Count)
                {
                    i++;
                    if (i >= node.tokens.Count)
                    {
                        break;
                    }
                    string typeName = node.tokens[i++].Text;
                    List<Token> args = new List<Token>();
                    for (; i < node.tokens.Count && node.tokens[i].Text != "|"; i++)
                    {
                        args.Add(node.tokens[i]);
                    }
                    Type type = FindComponentType(typeName);
                    if (type == null)
                    {
                        Debug.LogWarning("prefab '" + prefabName + "' line " + node.line + ": no component type '"
                            + typeName + "'; skipped.");
                        continue;
                    }
                    Component c = node.go.GetComponent(type);
                    if (c == null || c.GetType() != type)
                    {
                        c = node.go.AddComponent(type);
                    }
                    if (c != null && args.Count > 0)
                    {
                        fields.Add(new KeyValuePair<Component, List<Token>>(c, args));
                    }
                }
            }
            foreach (KeyValuePair<Component, List<Token>> kv in fields)
            {
                foreach (Token t in kv.Value)
                {
                    SetField(kv.Key, t, root, lookup, prefabName);
                }
            }
            root.name = string.IsNullOrEmpty(prefabName) ? root.name : BareName(prefabName);
            return root;
        }

        private static void ObjectAttribute(GameObject go, Token t, int line)
        {
            string key, value;
            bool literal;
            if (t.Text == "inactive")
            {
                go.SetActiveRaw(false);
                return;
            }
            if (!t.Split(out key, out value, out literal))
            {
                Debug.LogWarning("prefab line " + line + ": unknown object attribute '" + t.Text + "'.");
                return;
            }
            switch (key)
            {
                case "tag": go.tag = value; break;
                case "layer": go.layer = Int(value); break;
                case "pos": go.transform.localPosition = (Vector3)Convert(value, true, typeof(Vector3), null); break;
                case "rot": go.transform.localRotation = Quaternion.Euler((Vector3)Convert(value, true, typeof(Vector3), null)); break;
                case "scale": go.transform.localScale = (Vector3)Convert(value, true, typeof(Vector3), null); break;
                default: Debug.LogWarning("prefab line " + line + ": unknown object attribute '" + key + "'."); break;
            }
        }

        private static void SetField(Component c, Token t, GameObject root, Func<string, Type, Object> lookup, string prefabName)
        {
            string key, value;
            bool literal;
            string where = "prefab '" + prefabName + "' " + c.GetType().Name + " on '" + c.gameObject.name + "': ";
            if (!t.Split(out key, out value, out literal))
            {
                Debug.LogWarning(where + "'" + t.Text + "' is not field=value.");
                return;
            }
            try
            {
                ITextConfigured tc = c as ITextConfigured;
                if (tc != null && tc.Configure(key, value))
                {
                    return;
                }
                Context ctx = new Context();
                ctx.root = root;
                ctx.lookup = lookup;
                for (Type type = c.GetType(); type != null; type = type.BaseType)
                {
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                    FieldInfo f = type.GetField(key, flags);
                    if (f != null)
                    {
                        f.SetValue(c, Convert(value, literal, f.FieldType, ctx));
                        return;
                    }
                    PropertyInfo p = type.GetProperty(key, flags);
                    if (p != null && p.CanWrite)
                    {
                        p.SetValue(c, Convert(value, literal, p.PropertyType, ctx), null);
                        return;
                    }
                }
                Debug.LogWarning(where + "no field '" + key + "'.");
            }
            catch (Exception ex)
            {
                Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Debug.LogWarning(where + "cannot set " + key + "=" + value + ": " + inner.Message);
            }
        }

        internal sealed class Context
        {
            public GameObject root;
            public Func<string, Type, Object> lookup;
        }

        // Turns the text of a value into a value of the target type (see the top of this file).
        internal static object Convert(string text, bool literal, Type target, Context ctx)
        {
            if (!literal && ctx != null)
            {
                if (text == "null")
                {
                    return null;
                }
                if (text.StartsWith("&"))
                {
                    return Reference(text.Substring(1), target, ctx.root);
                }
                if (text.StartsWith("$"))
                {
                    Type want = typeof(Object).IsAssignableFrom(target) ? target : typeof(Object);
                    Object asset = ctx.lookup != null ? ctx.lookup(text.Substring(1), want) : null;
                    if (asset == null)
                    {
                        throw new ArgumentException("no asset '" + text.Substring(1) + "' of type " + want.Name);
                    }
                    return asset;
                }
            }
            if (target == typeof(string) || target == typeof(object))
            {
                return text;
            }
            if (target.IsArray || (target.IsGenericType && target.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type elem = target.IsArray ? target.GetElementType() : target.GetGenericArguments()[0];
                string[] parts = text.Length == 0 ? new string[0] : text.Split(';');
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
                foreach (string part in parts)
                {
                    list.Add(Convert(part, literal, elem, ctx));
                }
                if (!target.IsArray)
                {
                    return list;
                }
                Array arr = Array.CreateInstance(elem, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            if (target == typeof(bool))
            {
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            if (target.IsEnum)
            {
                return Enum.Parse(target, text, true);
            }
            if (target.IsPrimitive || target == typeof(decimal))
            {
                return System.Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
            }
            if (target.IsValueType)
            {
                string[] parts = text.Split(',');
                foreach (ConstructorInfo ci in target.GetConstructors())
                {
                    ParameterInfo[] ps = ci.GetParameters();
                    if (ps.Length != parts.Length)
                    {
                        continue;
                    }
                    bool floats = true;
                    foreach (ParameterInfo p in ps)
                    {
                        floats &= p.ParameterType == typeof(float);
                    }
                    if (!floats)
                    {
                        continue;
                    }
                    object[] args = new object[parts.Length];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        args[i] = Float(parts[i].Trim());
                    }
                    return ci.Invoke(args);
                }
            }
            throw new ArgumentException("cannot read '" + text + "' as " + target.Name);
        }

        // "&." is the root; "&a/b" the object at that path below the root.
        private static object Reference(string path, Type target, GameObject root)
        {
            GameObject go = root;
            if (path != "." && path.Length > 0)
            {
                Transform t = root.transform.Find(path);
                if (t == null)
                {
                    throw new ArgumentException("no object '" + path + "' in the prefab");
                }
                go = t.gameObject;
            }
            if (target == typeof(GameObject) || target == typeof(Object) || target == typeof(object))
            {
                return go;
            }
            if (typeof(Component).IsAssignableFrom(target))
            {
                Component c = go.GetComponent(target);
                if (c == null)
                {
                    throw new ArgumentException("'" + path + "' has no " + target.Name);
                }
                return c;
            }
            throw new ArgumentException("a reference cannot be a " + target.Name);
        }

        // A component class by name or full name, over all loaded assemblies (the game's first).
        internal static Type FindComponentType(string name)
        {
            lock (typeCache)
            {
                Type found;
                if (typeCache.TryGetValue(name, out found))
                {
                    return found;
                }
                List<Assembly> asms = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
                asms.Sort(delegate(Assembly a, Assembly b) { return Rank(a).CompareTo(Rank(b)); });
                Type byShortName = null;
                foreach (Assembly asm in asms)
                {
                    if (Rank(asm) == 2 && !References(asm, "UnityEngine"))
                    {
                        continue;
                    }
                    foreach (Type t in TypesOf(asm))
                    {
                        if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
                        {
                            continue;
                        }
                        if (t.FullName == name || t.FullName.Replace('+', '.') == name)
                        {
                            typeCache[name] = t;
                            return t;
                        }
                        if (byShortName == null && t.Name == name)
                        {
                            byShortName = t;
                        }
                    }
                }
                if (byShortName != null)
                {
                    typeCache[name] = byShortName;
                }
                return byShortName;
            }
        }

        private static int Rank(Assembly a)
        {
            string n = a.GetName().Name;
            return n == "Game" ? 0 : n == "UnityEngine" ? 1 : 2;
        }

        private static bool References(Assembly asm, string name)
        {
            foreach (AssemblyName r in asm.GetReferencedAssemblies())
            {
                if (r.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        private static Type[] TypesOf(Assembly asm)
        {
            try
            {
                return asm.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types;
            }
        }
    }
}
