// Stand-in for the Lua bridge's table reference (uLua's LuaTable): a Lua table read from C#, values converted to C#.
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace LuaInterface
{
    public class LuaTable
    {
        internal readonly Table table;

        internal LuaTable(Table table)
        {
            this.table = table;
        }

        public object this[string key]
        {
            get { return LuaBridge.FromLua(table.RawGet(key)); }
        }

        public object this[int index]
        {
            get { return LuaBridge.FromLua(table.RawGet(index)); }
        }

        // The values in index order: 1..n first, then the other keys.
        public List<object> Values
        {
            get
            {
                List<object> list = new List<object>();
                int n = table.Length;
                for (int i = 1; i <= n; i++)
                {
                    list.Add(LuaBridge.FromLua(table.Get(i)));
                }
                foreach (TablePair p in table.Pairs)
                {
                    if (p.Value.IsNil())
                    {
                        continue;
                    }
                    if (p.Key.Type == DataType.Number)
                    {
                        double k = p.Key.Number;
                        if (k >= 1 && k <= n && k == System.Math.Floor(k))
                        {
                            continue;
                        }
                    }
                    list.Add(LuaBridge.FromLua(p.Value));
                }
                return list;
            }
        }
    }
}
