using System.Collections.Generic;
using System.Text;
using LuaInterface;
using Xunit;

// The Lua bridge as the game's own code drives it: mainLuaState builds the shared state and runs "gobal"
// through the loader hook; a Lua function reaches the game's C# types and comes back through C# delegates.
[Collection("engine")]
public class LuaBridgeTests
{
    static void UseSources(Dictionary<string, string> sources)
    {
        LuaScriptMgr.Loader = (name, isLocal) =>
        {
            string text;
            return sources.TryGetValue(name, out text) ? Encoding.UTF8.GetBytes(text) : null;
        };
        mainLuaState.L = null;
    }

    [Fact]
    public void GameStateRunsItsScriptsAndLuaReachesTheGameTypes()
    {
        UseSources(new Dictionary<string, string>
        {
            { "gobal", @"
                calls = {}
                function gobal_frame(id, text)
                    local p = Packet()
                    p:BeginPacket(id)
                    p:writeString(text)
                    p:EndPacket()
                    return p.Size, p
                end
                function gobal_record(a, b) calls[#calls + 1] = a .. ':' .. b end
                function gobal_calls() return calls end" },
        });

        LuaScriptMgr lua = mainLuaState.L;
        object[] result = lua.GetFunction("gobal_frame").Call(17, "hi");
        Assert.Equal(8.0, result[0]);
        Assert.Equal(17, ((Packet)result[1]).policyId);

        LuaFunctionConvertDelegate.CallBack record = LuaFunctionConvertDelegate.SwitchToDelegate(lua.GetFunction("gobal_record"));
        record("a", 1);
        record("b", 2);
        LuaTable calls = (LuaTable)lua.GetFunction("gobal_calls").Call()[0];
        Assert.Equal(new List<object> { "a:1", "b:2" }, calls.Values);

        // the two other files mainLuaState runs are not shipped: skipped, and a missing function is null
        Assert.Null(lua.GetFunction("no_such_function"));
    }
}
