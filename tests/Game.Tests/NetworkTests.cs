using UnityEngine;
using Xunit;

// Losing the connection (GameApp.AtertNetTips) and reconnecting through the alert's button (GameApp.ReConnect);
// waiting on the server's answer to a command (UIManager.CheckLoading, LNetManager).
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
        // Stop ends this Servers object only; StartServers below builds a new one on the same
        // Store, so the account made at login is still there.
        m_Game.Servers.Stop();
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] tips_erciqueren"), 30), "no network alert");

        // pressed while the server is still down: back at the login, whose connection fails and alerts again
        Assert.True(ScreenText.Touch("Button_Sure"));
        Assert.True(m_Game.RunUntil(() => GameApp.Instance.State == GameState.Login && ScreenText.Describe().Contains("[panel] tips_erciqueren"), 30),
            "no second alert");

        // The servers are back before the second press, so this time the login's connection
        // succeeds.
        m_Game.StartServers();
        Assert.True(ScreenText.Touch("Button_Sure"));
        Assert.True(m_Game.RunUntil(() => GameApp.Instance.State == GameState.Login, 30), "not back at the login");
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] zhujiemian_2016") && GameApp.Instance.State == GameState.Lobby, 60),
            "main screen not reached again:\n" + ScreenText.Describe());
        // A single account means the reconnect logged in with the saved account rather than
        // registering a new one.
        Assert.Equal(1, m_Game.Store.AccountCount);
    }

    [Fact]
    public void AnAlertsCommandIsAnsweredSoTheWaitingEndsWithoutANetworkError()
    {
        m_Game.Push("46 byte:1 string:Title string:Body string:cancel:x string:ok:y byte:2");
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] tips_erciqueren"), 10), "no alert");
        Assert.True(ScreenText.Touch("Button_Sure"));

        // The deadline adds the delay before the waiting panel appears, the network timeout and
        // one second, so an unanswered command would show the waiting panel or the network alert
        // before it.
        float end = Time.time + SystemConfig.LOADING_UI_DELAY + SystemConfig.NET_TIME_OUT + 1f;
        m_Game.RunUntil(() => Time.time > end, 30);
        Assert.False(LNetManager.GetInstance().IsShowLoading);
        Assert.DoesNotContain("[panel] tips_erciqueren", ScreenText.Describe());
        Assert.DoesNotContain("[panel] waiting", ScreenText.Describe());
    }
}
