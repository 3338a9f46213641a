using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GameServer;
using UnityEngine;
using Xunit;

// Screens as the game opens them: a notification to a module loads its panel from the UI prefab bundle and
// shows its view through its mediator; the server opens screens by name (packet 38) and feeds each area's model.
[Collection("game")]
public class UIScreenTests
{
    private readonly GameSession m_Game;

    public UIScreenTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void ShowViewLoadsTheScreenOnceAndShowsItsViewThroughItsMediatorAndCloseViewDestroysIt()
    {
        BaseMediator shop = UIManager.GetInstance().GetMediatorByModuleName("shop");
        string prefab = ModulesLibs.ModuleToResourceDic["shop"];
        UIManager.GetInstance().SendNotification("shop", UIManager.SHOW_VIEW, null);
        UIManager.GetInstance().SendNotification("shop", UIManager.SHOW_VIEW, null);
        Assert.True(m_Game.RunUntil(() => shop.ViewManager != null && shop.ViewManager.IsShow, 10));

        CPanel panel = CPanelManager.Instance.GetPanelImmediately(prefab);
        Assert.IsType<ShopManager>(shop.ViewManager);
        Assert.Same(panel.ViewManager, shop.ViewManager);
        Assert.Equal("shop", panel.mBaseLua.fileName);
        Assert.Equal(1, Copies(prefab));
        Assert.True(Shown(prefab));

        GameObject screen = panel.mPanelObj;
        UIManager.GetInstance().SendNotification("shop", UIManager.CLOSE_VIEW, null);
        Assert.True(m_Game.RunUntil(() => screen == null, 10));
        Assert.Null(shop.ViewManager);
        Assert.False(Shown(prefab));
    }

    [Fact]
    public void CloseViewOnlyHidesAViewKeptAcrossClosesAndShowViewBringsTheSameOneBack()
    {
        BaseMediator rivals = UIManager.GetInstance().GetMediatorByModuleName("arena_battle_choose_rival");
        string prefab = ModulesLibs.ModuleToResourceDic["arena_battle_choose_rival"];
        UIManager.GetInstance().SendNotification("arena_battle_choose_rival", UIManager.SHOW_VIEW, null);
        Assert.True(m_Game.RunUntil(() => rivals.ViewManager != null && rivals.ViewManager.IsShow, 10));
        BaseUIView view = rivals.ViewManager;
        Assert.False(view.IsDestroy);

        UIManager.GetInstance().SendNotification("arena_battle_choose_rival", UIManager.CLOSE_VIEW, null);
        Assert.True(m_Game.RunUntil(() => !view.gameObject.activeSelf, 10));
        Assert.True(view != null && !view.IsShow && !Shown(prefab));

        UIManager.GetInstance().SendNotification("arena_battle_choose_rival", UIManager.SHOW_VIEW, null);
        Assert.True(m_Game.RunUntil(() => view.IsShow && Shown(prefab), 10));
        Assert.Same(view, rivals.ViewManager);
        Assert.Equal(1, Copies(prefab));
        UIManager.GetInstance().SendNotification("arena_battle_choose_rival", UIManager.CLOSE_VIEW, null);
    }

    [Fact]
    public void EveryModulesScreenOpensWithoutAnErrorAndItsMediatorClosesItAgain()
    {
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            HashSet<string> prefabs = new HashSet<string>();
            foreach (KeyValuePair<string, string> module in ModulesLibs.ModuleToResourceDic.ToList())
            {
                // "assistant" names the prefab of "little_helper": CPanelManager shows the panel already loaded
                if (!prefabs.Add(module.Value))
                {
                    continue;
                }
                BaseMediator mediator = UIManager.GetInstance().GetMediatorByModuleName(module.Key);
                UIManager.GetInstance().SendNotification(module.Key, UIManager.SHOW_VIEW, null);
                Assert.True(m_Game.RunUntil(() => Shown(module.Value) && (mediator == null || !mediator.IsLoading), 10), module.Key + " not shown:\n" + log);
                if (mediator != null)
                {
                    UIManager.GetInstance().SendNotification(module.Key, UIManager.CLOSE_VIEW, null);
                    Assert.True(m_Game.RunUntil(() => !Shown(module.Value), 10), module.Key + " not closed");
                }
            }
        }
        finally
        {
            Console.SetError(stderr);
        }
        Assert.DoesNotMatch("(Error|Exception): ", log.ToString());
    }

    [Fact]
    public void CloseViewThatComesWhileTheScreenIsStillLoadingKeepsItClosed()
    {
        BaseMediator shop = UIManager.GetInstance().GetMediatorByModuleName("shop");
        UIManager.GetInstance().SendNotification("shop", UIManager.SHOW_VIEW, null);
        UIManager.GetInstance().SendNotification("shop", UIManager.CLOSE_VIEW, null);
        Assert.True(shop.IsLoading);
        Assert.True(m_Game.RunUntil(() => !shop.IsLoading, 10));
        Assert.False(Shown(ModulesLibs.ModuleToResourceDic["shop"]), ScreenText.Describe());
    }

    [Fact]
    public void EveryScreenNamedInInitLoadIsRegisteredUnderItsName()
    {
        string source = File.ReadAllText(Path.Combine(Application.GameRoot, "src", "UIManager.cs"));
        List<string> named = Regex.Matches(source, @"RegisterMediator\(new (\w+)\(").Cast<Match>()
            .Select(m => m.Groups[1].Value).OrderBy(n => n).ToList();
        Dictionary<string, BaseMediator> registered = (Dictionary<string, BaseMediator>)typeof(UIManager)
            .GetField("MediatorDic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UIManager.GetInstance());
        Assert.Equal(named, registered.Where(kv => kv.Key == kv.Value.NAME).Select(kv => kv.Value.GetType().Name).OrderBy(n => n));
    }

    [Fact]
    public void TheServerOpensAndClosesEachAreasScreenByName()
    {
        foreach (string module in new[] { "shop", "tipsDaoju", "arena_battle_choose_rival", "signIn" })
        {
            string prefab = ModulesLibs.ModuleToResourceDic[module];
            // show, control info not zipped and empty, business info not zipped: "{}"
            m_Game.Push("38 string:" + module + " byte:0 byte:0 short:0 byte:0 short:2 byte:123 byte:125");
            Assert.True(m_Game.RunUntil(() => Shown(prefab), 10), module + " not shown:\n" + ScreenText.Describe());
            m_Game.Push("38 string:" + module + " byte:1 string:closed");
            Assert.True(m_Game.RunUntil(() => !Shown(prefab), 10), module + " not closed:\n" + ScreenText.Describe());
        }
    }

    [Fact]
    public void EachAreasPacketsReachItsModel()
    {
        // shop list (type 0: one good, 3 left at 50 each), then one good's stock (type 1: 2 left, so 100 in all)
        m_Game.Push("45 byte:0 byte:2 byte:1 int:7001 int:3001 short:3 int:50 byte:1 short:1 string:21:00 int:600 int:20 int:4 int:1 int:900");
        m_Game.Push("45 byte:1 byte:2 int:7001 short:2");
        // item use counts: the list (type 3), then one more use (type 6)
        m_Game.Push("47 byte:3 int:1 int:990001 int:2");
        m_Game.Push("47 byte:6 int:990001 int:1");
        // ladder arena coins (type 3)
        m_Game.Push("82 byte:3 int:120");
        // maze buffs (type 0), a JSON string in single quotes
        m_Game.Push("86 byte:0 string:'{\"buffList\": [3, 5]}'");
        m_Game.Push("105 string:\"2026-12-01 08:00:00\" int:5 int:9 string:n1 string:d1");
        SignInModel signIn = SignInModel.GetInstance();
        Assert.True(m_Game.RunUntil(() => signIn.is_DaySignIn == "d1", 10));

        ShopDataModel.ShopData goods = ShopDataModel.Instance.getGoods(7001);
        Assert.Equal(new[] { 3001, 2, 100, 2, 900 }, new[] { goods.itemId, goods.remainCount, goods.total, ShopDataModel.Instance.m_iShopType, ShopDataModel.Instance.m_Cur_Coin });
        Assert.Equal("21:00", ShopDataModel.Instance.m_strRefreshTime);
        Assert.Equal(3, BagData.Instance.consumUseCount(990001));
        Assert.Equal(120, ArenaBattleChooseRivalModel.GetInstance().ArenaCoin);
        Assert.Equal(new[] { 3, 5 }, MazeModel.getInstance().GetBuffList());
        Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0), signIn.newplayerDate);
        Assert.Equal(new object[] { 5, 9, "n1" }, new object[] { signIn.signInCount_new, signIn.signInCount_Day, signIn.is_newSignIn });
    }

    [Fact]
    public void TheSignInScreenCountsAndMarksASignInOnTheFirstDayOfTheMonth()
    {
        // packet 105: the new-player and the daily sign-ins hold day 1 only (bit 0)
        m_Game.Push("105 string:\"2026-12-01 08:00:00\" int:1 int:1 string:n2 string:d2");
        SignInModel model = SignInModel.GetInstance();
        Assert.True(m_Game.RunUntil(() => model.is_DaySignIn == "d2", 10));
        BaseMediator signIn = UIManager.GetInstance().GetMediatorByModuleName("signIn");
        UIManager.GetInstance().SendNotification("signIn", UIManager.SHOW_VIEW, null);
        Assert.True(m_Game.RunUntil(() => signIn.ViewManager != null && signIn.ViewManager.IsShow, 10));

        SignInManager view = Assert.IsType<SignInManager>(signIn.ViewManager);
        Assert.Equal(1, view.count_day());
        Assert.Equal(1, view.count_new());
        Assert.True(view.LoadPicture(1, false));
        Assert.True(view.LoadPicture(1, true));
        Assert.False(view.LoadPicture(2, false));
        UIManager.GetInstance().SendNotification("signIn", UIManager.CLOSE_VIEW, null);
        Assert.True(m_Game.RunUntil(() => !Shown(ModulesLibs.ModuleToResourceDic["signIn"]), 10));
    }

    [Fact]
    public void CancelOnTheChestRewardAlertSendsItsCommandAndClosesTheAlert()
    {
        // packet 46, type 11: the chest reward alert with its cancel command (the server writes each 37 it gets)
        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(log));
        try
        {
            m_Game.Push("46 byte:11 byte:1 string:Chest string:'Gold x100' string:chest:close");
            Assert.True(m_Game.RunUntil(() => Shown("zhangjie_chakanbaoxiang"), 10), ScreenText.Describe());
            Assert.True(ScreenText.Touch("Button_Cancel"));
            Assert.True(m_Game.RunUntil(() => !Shown("zhangjie_chakanbaoxiang") && Regex.IsMatch(log.ToString(), @"<- 37 .* chest:close\r?\n"), 10),
                ScreenText.Describe());
        }
        finally
        {
            Console.SetOut(stdout);
        }
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void ASkyArenaFoeWithoutEquipmentIsReadWithoutAnError()
    {
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(TextWriter.Synchronized(log));
        try
        {
            // packet 64, type 1: the foe "Foe" with one hero (card 1001) whose equipList is empty
            m_Game.Push("64 byte:1 long:9 string:Foe int:3 int:0 int:1 long:5 int:1001 int:1 int:100 string:Lv=3#equipList=#property=1:12.5|");
            Assert.True(m_Game.RunUntil(() => SkyArenaMenuModel.GetInstance().FighterName == "Foe", 10));
        }
        finally
        {
            Console.SetError(stderr);
        }
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void ClosingAFixedDepthAlertKeepsTheNextStackedAlertAboveTheOthers()
    {
        int depth = AlertView.CurAlertDepth;
        m_Game.Push("46 byte:1 string:Title string:Body string:cancel:x string:ok:y byte:2");
        Assert.True(m_Game.RunUntil(() => Shown("tips_erciqueren"), 10), ScreenText.Describe());
        Assert.True(ScreenText.Touch("Button_Sure"));
        Assert.True(m_Game.RunUntil(() => !Shown("tips_erciqueren"), 10), ScreenText.Describe());

        m_Game.Push("46 byte:11 byte:1 string:Chest string:'Gold x100' string:chest:close");
        Assert.True(m_Game.RunUntil(() => Shown("zhangjie_chakanbaoxiang"), 10), ScreenText.Describe());
        Assert.Equal(depth + 1, GameObject.Find("UIRoot/zhangjie_chakanbaoxiang").GetComponent<UIPanel>().depth);
        Assert.True(ScreenText.Touch("Button_Cancel"));
        Assert.True(m_Game.RunUntil(() => !Shown("zhangjie_chakanbaoxiang"), 10), ScreenText.Describe());
    }

    // The panel is open: a line of the screen text names it.
    private static bool Shown(string prefab)
    {
        return ScreenText.Describe().Split('\n').Any(l => l == "[panel] " + prefab || l.StartsWith("[panel] " + prefab + " |"));
    }

    private static int Copies(string prefab)
    {
        return CPanelManager.Instance.UIRoot.GetComponentsInChildren<Transform>(true).Count(t => t.name == prefab);
    }
}
