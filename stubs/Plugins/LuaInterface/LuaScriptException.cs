// Stand-in for the Lua bridge's script error: a Lua error (syntax or runtime) raised while running Lua from C#.
using System;

namespace LuaInterface
{
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
