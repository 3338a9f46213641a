// Stand-in for the Lua bridge's function reference (uLua's LuaFunction): a Lua function held by C#, called through MoonSharp.
using System;
using MoonSharp.Interpreter;

namespace LuaInterface
{
    public class LuaFunction
    {
        internal readonly DynValue value;
        private readonly Script owner;

        internal LuaFunction(DynValue value, Script owner)
        {
            this.value = value;
            this.owner = owner;
        }

        // Calls the function with the arguments converted to Lua; returns its results converted to C#.
        public object[] Call(params object[] args)
        {
            Script s = owner;
            if (s == null && value.Type == DataType.Function)
            {
                s = value.Function.OwnerScript;
            }
            if (s == null && LuaScriptMgr.Instance != null)
            {
                s = LuaScriptMgr.Instance.script;
            }
            if (s == null)
            {
                return new object[0];
            }
            int n = args == null ? 0 : args.Length;
            DynValue[] a = new DynValue[n];
            for (int i = 0; i < n; i++)
            {
                a[i] = LuaBridge.ToLua(s, args[i]);
            }
            try
            {
                return LuaBridge.ToResults(s.Call(value, a));
            }
            catch (InterpreterException e)
            {
                throw new LuaScriptException(e.DecoratedMessage ?? e.Message, e);
            }
        }

        // Two references to the same Lua function are equal, as in the bridge (its LuaBase compares the references).
        public override bool Equals(object o)
        {
            LuaFunction f = o as LuaFunction;
            return f != null && value.Equals(f.value);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        // Target of the delegates built from Lua functions: first result converted to the delegate's return type.
        internal object CallForDelegate(object[] args, Type returnType)
        {
            object[] r = Call(args);
            if (returnType == typeof(void))
            {
                return null;
            }
            return LuaBridge.ChangeType(r.Length > 0 ? r[0] : null, returnType);
        }
    }
}
