using System.IO;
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

        // the start-up tips told of the resource loading; the login screen came first, then the loading screen, then
        // the main screen
        int login = m_Game.Screens.FindIndex(s => s.Contains("[panel] denglu"));
        int loading = m_Game.Screens.FindIndex(s => s.Contains("[panel] loading"));
        Assert.True(login >= 0 && loading > login, string.Join("\n", m_Game.Screens));
        Assert.Contains(m_Game.Screens, s => s.Contains("[panel] UpgradeTips | Text: Resource Loading"));
        Assert.Equal(GameState.Lobby, GameApp.Instance.State);
        Assert.Equal(SceneManager.Instance.MainSceneName, SceneManager.Instance.CurScene);

        // a guest account was registered, saved on this machine, and given a role that entered the game
        Assert.Equal(1, m_Game.Store.AccountCount);
        Assert.Equal(1, m_Game.Store.RoleCount);
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString("aName", string.Empty));
        Assert.Equal(RoleList.CurUUID, Leader.Instance.PlayerId.ToString());
    }

    [Fact]
    public void AnUpdateFolderOfferingANewerResourceVersionShowsTheUpdateDialogOnTheScreen()
    {
        // resource version 2, whose list has a newer system config
        Directory.CreateDirectory(Path.Combine(m_Game.UpdateFolder, "res1"));
        File.WriteAllText(Path.Combine(m_Game.UpdateFolder, "res1", "manifest2.txt"), "system_config.txt:2\n");
        File.WriteAllText(Path.Combine(m_Game.UpdateFolder, "version.txt"), "2");
        try
        {
            new UpgradeManager().QueryIncrementUpgradeInfo();
            Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains(
                "[panel] tips_dialog(Clone) | title: Update prompt | content: Update detected | caption: Update"), 10), ScreenText.Describe());
        }
        finally
        {
            File.Delete(Path.Combine(m_Game.UpdateFolder, "version.txt"));
            TipsDialogManager.GetInstance().Hide();
        }
    }

    [Fact]
    public void AFirstResourceZipThatCannotBeUnpackedShowsTheUpdateFailedDialogInsteadOfFinishing()
    {
        // the first resource zip on the update server is not a zip; it lands in a folder of its own
        Directory.CreateDirectory(Path.Combine(m_Game.UpdateFolder, "res1"));
        File.WriteAllText(Path.Combine(m_Game.UpdateFolder, "res1", "firstZip1.zip"), "not a zip");
        string resFolder = ResPathManager.ResDicCheckPath;
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        ResPathManager.ResDicCheckPath = folder + "/";
        // the upgrade tips of the start's first scene, which the first run writes its progress to
        GameObject tipsObject = new GameObject("UpgradeTips");
        UpgradeTips tips = tipsObject.AddComponent<UpgradeTips>();
        tips.m_LoadingSpine = new GameObject("LoadingSpine");
        tips.m_Text = new GameObject("Text").AddComponent<UILabel>();
        tips.m_LoadingSpine.transform.parent = tipsObject.transform;
        tips.m_Text.transform.parent = tipsObject.transform;
        bool finished = false;
        UpgradeManager upgrade = new UpgradeManager();
        upgrade.onFinishFirstUpgrade = () => finished = true;
        try
        {
            upgrade.QueryFirstUpgradeInfo();
            Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("content: Update detected"), 10), ScreenText.Describe());
            Assert.True(ScreenText.Touch("tips_dialog(Clone)"), ScreenText.Describe());
            Assert.True(m_Game.RunUntil(() =>
            {
                upgrade.Update();
                return finished || ScreenText.Describe().Contains("title: Update failed | content: Fail to decompress the resources");
            }, 10), ScreenText.Describe());
            Assert.False(finished);
            Assert.False(File.Exists(Path.Combine(folder, "zip_config.txt")));
        }
        finally
        {
            ResPathManager.ResDicCheckPath = resFolder;
            Object.Destroy(tipsObject);
            File.Delete(Path.Combine(m_Game.UpdateFolder, "res1", "firstZip1.zip"));
            TipsDialogManager.GetInstance().Hide();
        }
    }
}
