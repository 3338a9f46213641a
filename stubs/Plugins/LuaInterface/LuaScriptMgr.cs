// Stand-in for the Lua bridge's script manager (uLua's LuaScriptMgr): one shared Lua state run by MoonSharp.
// Sources are read by name through the game's loader hook LuaScriptMgr.Loader (set by ResManager);
// unknown globals resolve to the game's public C# types (see LuaBridge).
using System;
using System.Collections.Generic;
using MoonSharp.Interpreter;
using UnityEngine;

namespace LuaInterface
{
    public class LuaScriptMgr
    {
        // The game's Lua source reader: (name, isLocal) -> bytes, or null when there is no such file.
        public static ReadLuaFile Loader;

        public static LuaScriptMgr Instance { get; private set; }

        // Names already reported as missing, so that each is reported once.
        private static readonly HashSet<string> reported = new HashSet<string>();

        internal Script script;

        public LuaScriptMgr()
        {
            LuaBridge.Init();
            script = new Script(CoreModules.Preset_Complete);
            script.Options.ScriptLoader = new LuaFileLoader();
            script.Options.DebugPrint = s => Debug.Log(s);
            Instance = this;
        }

        // Binds the game's types: an unknown global name is looked up as a public C# type.
        public void Start()
        {
            if (script == null || script.Globals.MetaTable != null)
            {
                return;
            }
            Script owner = script;
            Table meta = new Table(owner);
            meta.Set("__index", DynValue.NewCallback((ctx, args) => LuaBridge.GlobalType(owner, args[1]), "__index"));
            owner.Globals.MetaTable = meta;
        }

        // Runs the named Lua file in the shared global environment; a missing file is reported once and skipped.
        public object[] DoFile(string name, bool isLocal = true)
        {
            if (script == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            string code = LuaFileLoader.Read(name, isLocal);
            if (code == null)
            {
                lock (reported)
                {
                    if (reported.Add(name))
                    {
                        Debug.LogWarning(Loader == null
                            ? "LuaScriptMgr: no Lua loader set, skipped " + name
                            : "LuaScriptMgr: Lua file not found, skipped " + name);
                    }
                }
                return null;
            }
            try
            {
                return LuaBridge.ToResults(script.DoString(code, null, name));
            }
            catch (InterpreterException e)
            {
                throw new LuaScriptException(e.DecoratedMessage ?? e.Message, e);
            }
        }

        // The global Lua function of that name, or null when there is none.
        public LuaFunction GetFunction(string name)
        {
            if (script == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            DynValue v = script.Globals.RawGet(name);
            if (v == null || (v.Type != DataType.Function && v.Type != DataType.ClrFunction))
            {
                return null;
            }
            return new LuaFunction(v, script);
        }

        // Closes the state: later DoFile/GetFunction calls do nothing.
        public void Destroy()
        {
            script = null;
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
