using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

// The program as a person starts it: the stand-in servers on 127.0.0.1, then the game from the Player's own
// first scene, run frame by frame until it reaches the main screen. Shared by the tests of the "game" collection.
public class GameSession
{
    public readonly Store Store;
    public readonly string UpdateFolder;
    public Servers Servers { get; private set; }
    public readonly List<string> Screens = new List<string>();

    public GameSession()
    {
        string temp = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(temp, "persistent"));
        Application.ResetPaths();
        EngineLoop.Reset();

        // the ports of Assets/StreamingAssets/res/system_config.txt
        Store = new Store(Path.Combine(temp, "server"));
        StartServers();
        UpdateFolder = Path.Combine(temp, "update");
        new UpdateServer(29080, UpdateFolder).Start();

        Scenes.StartGame();
        Assert.True(RunUntil(() => ScreenText.Describe().Contains("[panel] zhujiemian_2016"), 60), "the main screen was not reached:\n" + string.Join("\n", Screens));
    }

    /// <summary>
    /// The login and game servers (again, after Servers.Stop), keeping their accounts and roles.
    /// </summary>
    public void StartServers()
    {
        Servers = new Servers(Store, 29002, "Test Server");
        Servers.Listen(29001, false);
        Servers.Listen(29002, true);
    }

    /// <summary>
    /// Sends the packet of a server console line ("id type:value ...") to every connected game client.
    /// </summary>
    public void Push(string line)
    {
        OutPacket packet;
        Assert.Null(GameServer.Program.Parse(line, out packet));
        foreach (Connection client in Servers.GameClients())
        {
            client.Send(packet);
        }
    }

    /// <summary>
    /// Runs frames (with a short real pause for the network and worker threads) until done, for at most that many real seconds.
    /// </summary>
    public bool RunUntil(Func<bool> done, double seconds)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.UtcNow > end)
            {
                return false;
            }
            EngineLoop.Step();
            string screen = ScreenText.Describe();
            if (Screens.Count == 0 || Screens[Screens.Count - 1] != screen)
            {
                Screens.Add(screen);
            }
            Thread.Sleep(3);
        }
        return true;
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession>
{
}
