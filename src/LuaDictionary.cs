/*
 * The object-keyed dictionary of the data tables and models, also used from Lua. Whole-number keys are
 * kept as int (long when out of int range) whatever numeric type they come in, so an int row id, a long
 * and a Lua number (double) reach the same entry; other keys are kept as given. Reading a missing key
 * gives null, as in Lua; Add of an existing key throws, as a Dictionary does.
 */
using System;
using System.Collections.Generic;

public class LuaDictionary
{
    private Dictionary<object, object> m_Table = new Dictionary<object, object>();

    public object this[object key]
    {
        get
        {
            object Value;
            if (key != null && m_Table.TryGetValue(Normalize(key), out Value))
            {
                return Value;
            }
            return null;
        }
        set
        {
            m_Table[Normalize(key)] = value;
        }
    }

    public int Count
    {
        get { return m_Table.Count; }
    }

    public Dictionary<object, object>.KeyCollection Keys
    {
        get { return m_Table.Keys; }
    }

    public Dictionary<object, object>.ValueCollection Values
    {
        get { return m_Table.Values; }
    }

    public void Add(object key, object value)
    {
        m_Table.Add(Normalize(key), value);
    }

    public bool ContainsKey(object key)
    {
        return key != null && m_Table.ContainsKey(Normalize(key));
    }

    public bool Remove(object key)
    {
        return key != null && m_Table.Remove(Normalize(key));
    }

    public void Clear()
    {
        m_Table.Clear();
    }

    private static object Normalize(object key)
    {
        if (key == null)
        {
            throw new ArgumentNullException("key");
        }
        if (key is int || key is string)
        {
            return key;
        }
        if (key is long || key is short || key is byte || key is sbyte || key is ushort || key is uint)
        {
            long Whole = Convert.ToInt64(key);
            return Whole >= int.MinValue && Whole <= int.MaxValue ? (object)(int)Whole : Whole;
        }
        if (key is double || key is float || key is decimal)
        {
            double Number = Convert.ToDouble(key);
            if (Number == Math.Floor(Number) && Number >= long.MinValue && Number <= long.MaxValue)
            {
                long Whole = (long)Number;
                return Whole >= int.MinValue && Whole <= int.MaxValue ? (object)(int)Whole : Whole;
            }
        }
        return key;
    }
}
