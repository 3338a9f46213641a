// Stand-in for the Lua bridge's translator and type binder: converts values between C# and Lua (MoonSharp) and
// exposes the game's public types to Lua by name (static members through a static userdata, instances as userdata,
// enums as numbers, delegates as functions; Type(...) or Type.New(...) constructs).
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Interop;
using MoonSharp.Interpreter.Interop.RegistrationPolicies;

namespace LuaInterface
{
    /// <summary>
    /// Lua code runs here in the MoonSharp interpreter, whereas LuaInterface drives a native Lua
    /// library, so the conversions and the way types are exposed to Lua follow this class's own
    /// rules rather than LuaInterface's translator.
    /// </summary>
    internal static class LuaBridge
    {
        private static readonly object sync = new object();
        private static bool inited;
        private static Dictionary<string, Type> typesByName;
        private static readonly HashSet<Type> delegateTypes = new HashSet<Type>();

        // Global MoonSharp settings, once: automatic type registration, Lua functions and tables as LuaFunction/LuaTable.
        internal static void Init()
        {
            lock (sync)
            {
                if (inited)
                {
                    return;
                }
                inited = true;
                UserData.RegistrationPolicy = new BridgePolicy();
                CustomConvertersCollection c = Script.GlobalOptions.CustomConverters;
                Func<DynValue, object> fn = v => new LuaFunction(v, v.Type == DataType.Function ? v.Function.OwnerScript : null);
                Func<DynValue, object> tab = v => new LuaTable(v.Table);
                c.SetScriptToClrCustomConversion(DataType.Function, typeof(object), fn);
                c.SetScriptToClrCustomConversion(DataType.ClrFunction, typeof(object), fn);
                c.SetScriptToClrCustomConversion(DataType.Function, typeof(LuaFunction), fn);
                c.SetScriptToClrCustomConversion(DataType.ClrFunction, typeof(LuaFunction), fn);
                c.SetScriptToClrCustomConversion(DataType.Table, typeof(object), tab);
                c.SetScriptToClrCustomConversion(DataType.Table, typeof(LuaTable), tab);
                c.SetClrToScriptCustomConversion(typeof(LuaFunction), (s, o) => ((LuaFunction)o).value);
                c.SetClrToScriptCustomConversion(typeof(LuaTable), (s, o) => DynValue.NewTable(((LuaTable)o).table));
            }
        }

        internal static DynValue ToLua(Script s, object o)
        {
            if (o == null)
            {
                return DynValue.Nil;
            }
            if (o is Enum)
            {
                return DynValue.NewNumber(Convert.ToDouble(o));
            }
            if (o is Delegate)
            {
                return DynValue.NewCallback(CallbackFunction.FromDelegate(s, (Delegate)o));
            }
            return DynValue.FromObject(s, o);
        }

        internal static object FromLua(DynValue v)
        {
            if (v == null)
            {
                return null;
            }
            switch (v.Type)
            {
                case DataType.Nil:
                case DataType.Void:
                    return null;
                case DataType.Boolean:
                    return v.Boolean;
                case DataType.Number:
                    return v.Number;
                case DataType.String:
                    return v.String;
                case DataType.Table:
                    return new LuaTable(v.Table);
                case DataType.Function:
                    return new LuaFunction(v, v.Function.OwnerScript);
                case DataType.ClrFunction:
                    return new LuaFunction(v, null);
                case DataType.UserData:
                    return v.UserData.Object ?? v.UserData.Descriptor.Type;
                case DataType.Tuple:
                    return v.Tuple.Length > 0 ? FromLua(v.Tuple[0]) : null;
                default:
                    return v.ToObject();
            }
        }

        internal static object[] ToResults(DynValue v)
        {
            if (v == null || v.Type == DataType.Void)
            {
                return new object[0];
            }
            if (v.Type != DataType.Tuple)
            {
                return new object[] { FromLua(v) };
            }
            object[] r = new object[v.Tuple.Length];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = FromLua(v.Tuple[i]);
            }
            return r;
        }

        // A Lua result converted to the C# type a delegate returns.
        internal static object ChangeType(object o, Type t)
        {
            if (o == null || !t.IsInstanceOfType(o) && !(o is IConvertible))
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t.IsInstanceOfType(o))
            {
                return o;
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, Convert.ToInt64(o));
            }
            return Convert.ChangeType(o, t);
        }

        // _G's __index: a public type of the game (or the engine) named like the global, as a static userdata
        // (an enum as a table of its values); kept in _G once found.
        internal static DynValue GlobalType(Script script, DynValue key)
        {
            if (key.Type != DataType.String)
            {
                return DynValue.Nil;
            }
            Type t = FindType(key.String);
            if (t == null)
            {
                return DynValue.Nil;
            }
            DynValue ud;
            if (t.IsEnum)
            {
                Table values = new Table(script);
                foreach (object e in Enum.GetValues(t))
                {
                    values.Set(e.ToString(), DynValue.NewNumber(Convert.ToDouble(e)));
                }
                ud = DynValue.NewTable(values);
            }
            else
            {
                UserData.RegisterType(t);
                ud = UserData.CreateStatic(t);
            }
            if (ud == null)
            {
                return DynValue.Nil;
            }
            script.Globals.Set(key.String, ud);
            return ud;
        }

        private static Type FindType(string name)
        {
            lock (sync)
            {
                if (typesByName == null)
                {
                    typesByName = new Dictionary<string, Type>();
                    Dictionary<string, int> rank = new Dictionary<string, int>();
                    Assembly[] asms = { typeof(LuaBridge).Assembly, typeof(UnityEngine.GameObject).Assembly };
                    foreach (Assembly asm in asms)
                    {
                        foreach (Type t in PublicTypes(asm))
                        {
                            int r = t.Namespace == null ? 0 : t.Namespace == "UnityEngine" ? 1 : 2;
                            int old;
                            if (!rank.TryGetValue(t.Name, out old) || r < old)
                            {
                                rank[t.Name] = r;
                                typesByName[t.Name] = t;
                            }
                        }
                    }
                }
                Type found;
                return typesByName.TryGetValue(name, out found) ? found : null;
            }
        }

        private static IEnumerable<Type> PublicTypes(Assembly asm)
        {
            Type[] all;
            try
            {
                all = asm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                all = e.Types;
            }
            foreach (Type t in all)
            {
                if (t != null && t.IsPublic && !t.IsGenericTypeDefinition)
                {
                    yield return t;
                }
            }
        }

        // Lets Lua functions stand for the delegate types in a registered type's members (e.g. BaseLua.CsMethod0), and those
        // delegates reach Lua as callable functions.
        private static void AddDelegateConversions(Type type)
        {
            if (type == null)
            {
                return;
            }
            BindingFlags all = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            foreach (MethodInfo m in type.GetMethods(all))
            {
                AddDelegateConversion(m.ReturnType);
                foreach (ParameterInfo p in m.GetParameters())
                {
                    AddDelegateConversion(p.ParameterType);
                }
            }
            foreach (ConstructorInfo m in type.GetConstructors())
            {
                foreach (ParameterInfo p in m.GetParameters())
                {
                    AddDelegateConversion(p.ParameterType);
                }
            }
            foreach (FieldInfo f in type.GetFields(all))
            {
                AddDelegateConversion(f.FieldType);
            }
            foreach (PropertyInfo p in type.GetProperties(all))
            {
                AddDelegateConversion(p.PropertyType);
            }
        }

        private static void AddDelegateConversion(Type d)
        {
            if (!typeof(Delegate).IsAssignableFrom(d) || d == typeof(Delegate) || d == typeof(MulticastDelegate)
                || d.ContainsGenericParameters)
            {
                return;
            }
            MethodInfo invoke = d.GetMethod("Invoke");
            if (invoke == null)
            {
                return;
            }
            foreach (ParameterInfo p in invoke.GetParameters())
            {
                if (p.ParameterType.IsByRef || p.ParameterType.IsPointer)
                {
                    return;
                }
            }
            lock (sync)
            {
                if (!delegateTypes.Add(d))
                {
                    return;
                }
            }
            Func<DynValue, object> conv = v => MakeDelegate(d, (LuaFunction)FromLua(v));
            CustomConvertersCollection c = Script.GlobalOptions.CustomConverters;
            c.SetClrToScriptCustomConversion(d, (s, o) => ToLua(s, o));
            c.SetScriptToClrCustomConversion(DataType.Function, d, conv);
            c.SetScriptToClrCustomConversion(DataType.ClrFunction, d, conv);
        }

        // A delegate of type d whose body calls the Lua function f and converts its first result.
        private static Delegate MakeDelegate(Type d, LuaFunction f)
        {
            MethodInfo invoke = d.GetMethod("Invoke");
            ParameterInfo[] pars = invoke.GetParameters();
            ParameterExpression[] ps = new ParameterExpression[pars.Length];
            Expression[] boxed = new Expression[pars.Length];
            for (int i = 0; i < pars.Length; i++)
            {
                ps[i] = Expression.Parameter(pars[i].ParameterType, pars[i].Name);
                boxed[i] = Expression.Convert(ps[i], typeof(object));
            }
            MethodInfo target = typeof(LuaFunction).GetMethod("CallForDelegate", BindingFlags.Instance | BindingFlags.NonPublic);
            Expression call = Expression.Call(Expression.Constant(f), target,
                Expression.NewArrayInit(typeof(object), boxed), Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(d, body, ps).Compile();
        }

        // MoonSharp's type descriptor plus constructors the bridge's way: Type(...) and Type.New(...) build an instance.
        private class TypeDescriptor : IUserDataDescriptor
        {
            private readonly IUserDataDescriptor inner;

            public TypeDescriptor(IUserDataDescriptor inner)
            {
                this.inner = inner;
            }

            public string Name
            {
                get { return inner.Name; }
            }

            public Type Type
            {
                get { return inner.Type; }
            }

            public DynValue Index(Script script, object obj, DynValue index, bool isDirectIndexing)
            {
                DynValue r = inner.Index(script, obj, index, isDirectIndexing);
                if (r == null && obj == null && index.Type == DataType.String && index.String == "New")
                {
                    r = inner.Index(script, null, DynValue.NewString("__new"), isDirectIndexing);
                }
                return r;
            }

            public bool SetIndex(Script script, object obj, DynValue index, DynValue value, bool isDirectIndexing)
            {
                return inner.SetIndex(script, obj, index, value, isDirectIndexing);
            }

            public string AsString(object obj)
            {
                return inner.AsString(obj);
            }

            public DynValue MetaIndex(Script script, object obj, string metaname)
            {
                DynValue r = inner.MetaIndex(script, obj, metaname);
                if (r != null || obj != null || metaname != "__call")
                {
                    return r;
                }
                DynValue ctor = inner.Index(script, null, DynValue.NewString("__new"), true);
                if (ctor == null)
                {
                    return null;
                }
                return DynValue.NewCallback((ctx, args) =>
                {
                    DynValue[] rest = new DynValue[Math.Max(0, args.Count - 1)];
                    for (int i = 0; i < rest.Length; i++)
                    {
                        rest[i] = args[i + 1];
                    }
                    return DynValue.NewTailCallReq(ctor, rest);
                });
            }

            public bool IsTypeCompatible(Type type, object obj)
            {
                return inner.IsTypeCompatible(type, obj);
            }
        }

        // MoonSharp's automatic registration, also adding the delegate conversions of each registered type.
        private class BridgePolicy : IRegistrationPolicy
        {
            private readonly IRegistrationPolicy inner = new AutomaticRegistrationPolicy();

            public IUserDataDescriptor HandleRegistration(IUserDataDescriptor newDescriptor, IUserDataDescriptor oldDescriptor)
            {
                if (newDescriptor != null && !(newDescriptor is TypeDescriptor))
                {
                    newDescriptor = new TypeDescriptor(newDescriptor);
                }
                IUserDataDescriptor d = inner.HandleRegistration(newDescriptor, oldDescriptor);
                if (d != null && d != oldDescriptor)
                {
                    AddDelegateConversions(d.Type);
                }
                return d;
            }

            public bool AllowTypeAutoRegistration(Type type)
            {
                return !type.IsEnum && !typeof(Delegate).IsAssignableFrom(type) && inner.AllowTypeAutoRegistration(type);
            }
        }
    }
}
