using System.Linq;
using UnityEngine;
using Xunit;

// GameApp's start-up and the first run's login, against the stand-in servers (GameSession runs them).
[Collection("game")]
public class StartupTests
{
    private readonly GameSession m_Game;

    public StartupTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void FirstRunChecksUpdatesLoadsTablesAndLogsAGuestInToTheMainScreen()
    {
        // the update check answered, the tables were loaded from the shipped data bundle
        Assert.Equal("1", VersionConfig.RES_VERSION.ToString());
        Assert.True(GameData.Instance.LangDictionary.Count > 0);
        Assert.True(StepConfig.dic.Count > 0);
        // and the UI effects: one is there on its first request
        GameObject effect = EffectManager.GetInstance().PlayUIEffect(null, "3d_huaping_lz", -1, true, 0, 0, 0);
        Assert.NotNull(effect);
        Object.Destroy(effect);

        // the login screen came first, then the loading screen, then the main screen
        int login = m_Game.Screens.FindIndex(s => s.Contains("[panel] denglu"));
        int loading = m_Game.Screens.FindIndex(s => s.Contains("[panel] loading"));
        Assert.True(login >= 0 && loading > login, string.Join("\n", m_Game.Screens));
        Assert.Equal(GameState.Lobby, GameApp.Instance.State);
        Assert.Equal(SceneManager.Instance.MainSceneName, SceneManager.Instance.CurScene);

        // a guest account was registered, saved on this machine, and given a role that entered the game
        Assert.Equal(1, m_Game.Store.AccountCount);
        Assert.Equal(1, m_Game.Store.RoleCount);
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString("aName", string.Empty));
        Assert.Equal(RoleList.CurUUID, Leader.Instance.PlayerId.ToString());
    }
}
