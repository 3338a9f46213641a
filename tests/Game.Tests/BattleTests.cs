using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// The battle on the shipped tables (Assets/DataSource), in the game that GameSession runs to the main screen: the
// commands an operation names, two units fighting with their normal attacks, and the stage battle packet 49 starts.
[Collection("game")]
public class BattleTests
{
    private static readonly UnitStateType[] HitReactions = { UnitStateType.BeHit, UnitStateType.Fall, UnitStateType.YingZhi,
        UnitStateType.Block, UnitStateType.Dead };

    private readonly GameSession m_Game;

    public BattleTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void CommandLibraryBuildsTheCommandsOfEveryRowOfAnOperation()
    {
        // the loader put the tables into the configs at start-up
        Assert.Equal(EnumLibrary.SkillType.SKILL_ACTIVE, SkillConfig.dic[10012].type);
        Assert.Equal(1002, SkillConfig.dic[10012].excuteId);
        Assert.Equal(900, BuffConfig.dic[900].OPId);
        Assert.Equal("hero_1001", UnitConfig.dic[1001].resName);
        Assert.Equal(AOEType.Single, TargetSelectorConfig.dic[1].aOEType);

        // operation 1002 (the active skill of hero 1001) has two rows: attack, then add buff 900
        List<OperationDataConfigItem> rows = CommandLibrary.GetIntance().GetOperationDataById(1002);
        Assert.Equal(2, rows.Count);
        List<BaseCommand> commands = CommandLibrary.GetIntance().GetCommand(1002);
        Assert.Equal(2, commands.Count);
        Assert.IsType<CommandAttack>(commands[0]);
        Assert.IsType<CommandAddBuff>(commands[1]);
        Assert.Equal(1002, commands[1].OPid);
        Assert.Equal(900f, commands[1].OPerationData.Parameter1);
        Assert.NotSame(rows[1], commands[1].OPerationData);

        // each call makes new commands; an unknown or zero id makes none
        Assert.NotSame(commands[0], CommandLibrary.GetIntance().GetCommand(1002)[0]);
        Assert.Empty(CommandLibrary.GetIntance().GetCommand(0));
        Assert.Empty(CommandLibrary.GetIntance().GetCommand(424242));
    }

    [Fact]
    public void TwoUnitsFromTheTablesFightWithTheirNormalAttacks()
    {
        Leader.Instance.CardList.Clear();
        Leader.Instance.EnemyList.Clear();
        LineUpModel.GetInstance().AddRoleCardInfo(1001, 2, 1, 1, 1, true, "");
        LineUpModel.GetInstance().AddRoleCardInfo(2001, 8, 1, 1, 1, false, "");
        BattleApp.BattleModel = BattleType.TEST;
        NewMapStageModel.GetInstance().FightStageId = 0;
        SceneManager.Instance.gotoScene(Scenes.BattleSceneName);

        List<BaseCommand.HurtInfo> hits = new List<BaseCommand.HurtInfo>();
        BaseCommand.HurtInfoBroatcast record = delegate(List<BaseCommand.HurtInfo> infos) { hits.AddRange(infos); };
        BaseCommand.GameHurtInfoBroatCast += record;
        try
        {
            Assert.True(m_Game.RunUntil(() => BattleApp.Instance != null && UnitManager.GetInstance().GetUnitCount() == 2, 30), "no battle");

            // a normal attack hit, and its target was thrown into a hit reaction in that frame
            BaseCommand.HurtInfo hit = null;
            int seen = 0;
            Assert.True(m_Game.RunUntil(delegate
            {
                for (; seen < hits.Count && hit == null; seen++)
                {
                    BaseCommand.HurtInfo h = hits[seen];
                    if (h.HurtType == BaseCommand.HurtType.HURT_NORMAL && h.Target != null && HitReactions.Contains(h.Target.StateComp.m_State))
                    {
                        hit = h;
                    }
                }
                seen = hits.Count;
                return hit != null;
            }, 60), "no normal attack hit that threw its target into a hit reaction: " + hits.Count + " hits");

            Unit attacker = UnitManager.GetInstance().GetUnitByUID(hit.Attacker.Uid);
            UnitPropData target = hit.Target.AttributeComp.Prop;
            Assert.NotEqual(attacker.AttributeComp.Prop.Side, target.Side);
            Assert.Equal(attacker.AttributeComp.Prop.Side == UnitSideType.Left ? 10011 : 20011, hit.HurtSkillId);
            Assert.True(attacker.StatistilcalComp.NorAtkCount > 0);
            Assert.True(hit.HurtValue > 0);
            Assert.True(target.GetRealProp(UnitPropType.CUR_HP) < target.GetRealProp(UnitPropType.HP_MAX), "no HP lost");
        }
        finally
        {
            BaseCommand.GameHurtInfoBroatCast -= record;
            if (BattleApp.Instance != null)
            {
                BattleApp.Instance.Destroy((BattleApp.DestroyCallBack)GoToMain);
            }
            Assert.True(m_Game.RunUntil(() => SceneManager.Instance.CurScene == SceneManager.Instance.MainSceneName
                && ScreenText.Describe().Contains("[panel] zhujiemian_2016"), 30), "not back on the main screen");
        }
    }

    [Fact]
    public void Packet49RunsTheStageBattleToItsResultAndBackToTheMainScreen()
    {
        Leader.Instance.CardList.Clear();
        Leader.Instance.EnemyList.Clear();
        NewMapStageModel.GetInstance().FightStageId = 0;
        foreach (Connection client in m_Game.Servers.GameClients())
        {
            client.Send(new OutPacket(49).Note("map stage battle start"));
        }

        // the stage screen's Lua sets up stage 1001 and goes to the battle scene through the loading screen
        Assert.True(m_Game.RunUntil(() => SceneManager.Instance.CurScene == Scenes.BattleSceneName && BattleApp.Instance != null
            && UnitManager.GetInstance().GetUnitCount() == 2, 30), "no battle");
        Assert.Equal(BattleType.MAP_STAGE, BattleApp.BattleModel);
        Assert.Equal(1001, NewMapStageModel.GetInstance().FightStageId);
        Assert.Equal(1001, ((RoleCardInfo)Leader.Instance.CardList[0]).CardId);
        Assert.Equal(2001, ((RoleCardInfo)Leader.Instance.EnemyList[0]).CardId);
        Assert.Equal(GameState.Battle, GameApp.Instance.State);

        // the fight ends (the stage's tutorial steps are tapped on), the win screen opens, the Lua goes back to the main screen
        bool sawWin = false;
        int tutorialTaps = 0;
        Assert.True(m_Game.RunUntil(delegate
        {
            string screen = ScreenText.Describe();
            sawWin |= screen.Contains("[panel] zhandou_zhangjie_shengli");
            if (BattleApp.Instance != null && BattleApp.Instance.IsPause && TutorialManager.Instance != null)
            {
                // a step waits for a tap (the last one for a tap on the hero's portrait, hidden while its skill is cast)
                if (!ScreenText.Touch("Avatar_2"))
                {
                    ScreenText.Touch("Content");
                }
                tutorialTaps++;
            }
            return sawWin && SceneManager.Instance.CurScene == SceneManager.Instance.MainSceneName && screen.Contains("[panel] zhujiemian_2016");
        }, 90), "no win screen or no way back (" + sawWin + ", " + SceneManager.Instance.CurScene + ")");
        Assert.True(tutorialTaps >= 3, "the tutorial of stage 1001 did not run");
        Assert.Null(BattleApp.Instance);
        Assert.Equal(GameState.Lobby, GameApp.Instance.State);
    }

    private static void GoToMain()
    {
        UIManager.GetInstance().AddTransferSceneInfoTwo(ModulesLibs.MAIN_VIEW, UIManager.SHOW_VIEW, null);
        SceneManager.Instance.gotoScene(SceneManager.Instance.MainSceneName);
    }
}
