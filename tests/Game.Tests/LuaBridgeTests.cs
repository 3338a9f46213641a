using UnityEngine;
using Xunit;

// The Lua bridge as the game drives it: BaseLua of the main screen calls the shipped Lua (gobal_fixScreen),
// which works on the panel's C# transform through the bridge.
[Collection("game")]
public class LuaBridgeTests
{
    private readonly GameSession m_Game;

    public LuaBridgeTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void BaseLuaFitsAWideScreenThroughTheLuaScript()
    {
        GameObject menu = GameObject.Find("UIRoot/zhujiemian_2016");
        BaseLua lua = menu.GetComponent<BaseLua>();
        int width = Screen.width;
        int height = Screen.height;
        float before = menu.transform.localScale.x;
        try
        {
            Screen.SetResolution(2400, 1080, true);
            lua.fixScreen();
        }
        finally
        {
            Screen.SetResolution(width, height, true);
        }
        // BaseLua's factor for 2400x1080: (2400 - 1920) / 2400 + 1.03
        Assert.Equal(before * 1.23f, menu.transform.localScale.x, 3);
    }
}
