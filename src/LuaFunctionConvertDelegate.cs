/*
 * Wraps a LuaFunction in a params delegate whose arguments go straight to its Call.
 */
using LuaInterface;

public class LuaFunctionConvertDelegate
{
    public delegate void CallBack(params object[] Params);

    public static CallBack SwitchToDelegate(LuaFunction LuaFun)
    {
        CallBack CB = null;

        CB = delegate(object[] P) { LuaFun.Call(P); };

        return CB;
    }
}
