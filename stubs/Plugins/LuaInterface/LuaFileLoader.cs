// Stand-in for the Lua bridge's file reader: Lua sources (DoFile, require, dofile) come by name from LuaScriptMgr.Loader.
using System.Text;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Loaders;

namespace LuaInterface
{
    internal class LuaFileLoader : IScriptLoader
    {
        // The module found by the last ResolveModuleName, so that require reads it once.
        private string resolvedName;
        private string resolvedCode;

        // The source of the named file (as given, else with ".lua"), or null when the loader has none.
        internal static string Read(string name, bool isLocal)
        {
            ReadLuaFile loader = LuaScriptMgr.Loader;
            if (loader == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            byte[] bytes = loader(name, isLocal);
            if (bytes == null && !name.EndsWith(".lua"))
            {
                bytes = loader(name + ".lua", isLocal);
            }
            if (bytes == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        }

        public object LoadFile(string file, Table globalContext)
        {
            string code = file == resolvedName ? resolvedCode : Read(file, true);
            resolvedName = null;
            resolvedCode = null;
            if (code == null)
            {
                throw new ScriptRuntimeException("Lua file not found: " + file);
            }
            return code;
        }

        public string ResolveFileName(string filename, Table globalContext)
        {
            return filename;
        }

        public string ResolveModuleName(string modname, Table globalContext)
        {
            string path = modname;
            string code = Read(path, true);
            if (code == null && modname.IndexOf('.') >= 0)
            {
                path = modname.Replace('.', '/');
                code = Read(path, true);
            }
            resolvedName = code == null ? null : path;
            resolvedCode = code;
            return resolvedName;
        }
    }
}
