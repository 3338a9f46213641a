// Stand-in for NGUI's EventDelegate: a callback kept either as a delegate or as a target's method name
// with parameters, called by reflection; plus the static helpers that manage lists of them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class EventDelegate
{
    public delegate void Callback();

    public class Parameter
    {
        public Object obj;
        public string field;

        public Parameter(Object obj, string field)
        {
            this.obj = obj;
            this.field = field;
        }

        // With no field the object itself is the value, otherwise the named field or property of it.
        public object value
        {
            get
            {
                if ((object)obj == null)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(field))
                {
                    return obj;
                }
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                // Fields are looked up before properties here, and non-public members are found
                // too; NGUI's Parameter tries a public property first and then a public field.
                FieldInfo fi = obj.GetType().GetField(field, flags);
                if (fi != null)
                {
                    return fi.GetValue(obj);
                }
                PropertyInfo pi = obj.GetType().GetProperty(field, flags);
                return pi != null ? pi.GetValue(obj, null) : null;
            }
        }
    }

    private MonoBehaviour mTarget;
    private string mMethodName;
    private Callback mCallback;
    public Parameter[] parameters;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    private bool SameAs(EventDelegate other)
    {
        if (other == null)
        {
            return false;
        }
        if (mCallback != null || other.mCallback != null)
        {
            return mCallback != null && mCallback.Equals(other.mCallback);
        }
        // Two delegates by method name match here only if they also share the same parameters
        // array instance; NGUI's EventDelegate compares only the target and the method name.
        return ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName
            && ReferenceEquals(parameters, other.parameters);
    }

    private MethodInfo FindMethod(int argCount)
    {
        MethodInfo first = null;
        for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
        {
            foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (mi.Name != mMethodName)
                {
                    continue;
                }
                if (mi.GetParameters().Length == argCount)
                {
                    return mi;
                }
                if (first == null)
                {
                    first = mi;
                }
            }
        }
        return first;
    }

    /// <summary>
    /// Execute runs each argument through this. A Component is turned into its GameObject for a
    /// GameObject parameter, and a GameObject into its component for a Component parameter. Any
    /// other value that doesn't fit becomes null, or the zero value for a value type. NGUI passes
    /// the parameter values to Invoke as they are.
    /// </summary>
    private static object Convert(object value, Type type)
    {
        if (value == null || type.IsInstanceOfType(value))
        {
            return value;
        }
        Component comp = value as Component;
        if (comp != null && type == typeof(GameObject))
        {
            return comp.gameObject;
        }
        GameObject go = value as GameObject;
        if (go != null && typeof(Component).IsAssignableFrom(type))
        {
            return go.GetComponent(type);
        }
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    // Calls the delegate or the target's method; false when there is nothing valid to call.
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName))
        {
            return false;
        }
        int count = parameters != null ? parameters.Length : 0;
        MethodInfo method = FindMethod(count);
        if (method == null)
        {
            Debug.LogError("EventDelegate: " + mTarget.GetType() + " has no method " + mMethodName);
            return false;
        }
        ParameterInfo[] infos = method.GetParameters();
        object[] args = new object[infos.Length];
        for (int i = 0; i < infos.Length; i++)
        {
            object v = (parameters != null && i < parameters.Length && parameters[i] != null) ? parameters[i].value : null;
            args[i] = Convert(v, infos[i].ParameterType);
        }
        method.Invoke(mTarget, args);
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
            }
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, new EventDelegate(callback));
    }

    public static EventDelegate Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null)
        {
            return ev;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (ev.SameAs(list[i]))
            {
                return list[i];
            }
        }
        list.Add(ev);
        return ev;
    }
}
