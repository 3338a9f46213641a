/*
 * On first read, creates, starts and preloads three scripts into one shared LuaScriptMgr.
 * Assigning any value to L clears it, so the next read rebuilds it.
 */
using LuaInterface;

public class mainLuaState
{
    static LuaScriptMgr luaS;

    public static LuaScriptMgr L
    {
        get
        {
            if (luaS == null)
            {
                luaS = new LuaScriptMgr();
                luaS.Start();
                luaS.DoFile("gobal", false);
                luaS.DoFile("game_ui_info_lib", false);
                luaS.DoFile("gameCMDS", false);
            }


            return luaS;
        }
        set { luaS = null; }
    }
}
