using UnityEngine;
using Xunit;

// Losing the connection (GameApp.AtertNetTips) and reconnecting through the alert's button (GameApp.ReConnect).
[Collection("game")]
public class NetworkTests
{
    private readonly GameSession m_Game;

    public NetworkTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void LosingTheServerShowsTheNetworkAlertWhoseButtonLogsBackInWithTheSavedAccount()
    {
        m_Game.Servers.Stop();
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] tips_erciqueren"), 30), "no network alert");

        // pressed while the server is still down: back at the login, whose connection fails and alerts again
        Assert.True(ScreenText.Touch("Button_Sure"));
        Assert.True(m_Game.RunUntil(() => GameApp.Instance.State == GameState.Login && ScreenText.Describe().Contains("[panel] tips_erciqueren"), 30),
            "no second alert");

        m_Game.StartServers();
        Assert.True(ScreenText.Touch("Button_Sure"));
        Assert.True(m_Game.RunUntil(() => GameApp.Instance.State == GameState.Login, 30), "not back at the login");
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] zhujiemian_2016") && GameApp.Instance.State == GameState.Lobby, 60),
            "main screen not reached again:\n" + ScreenText.Describe());
        Assert.Equal(1, m_Game.Store.AccountCount);
    }
}
