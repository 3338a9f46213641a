/*
 * xUnit tests that drive real battles inside the shared GameSession. Each battle test fills a
 * lineup with hero 1001 and monster 2001 and switches to the battle scene. It then advances frames
 * with RunUntil until a condition holds or its time runs out. Hurt events reach the tests through
 * the static BaseCommand.GameHurtInfoBroatCast, which a test subscribes to only for the length of
 * its battle. The game, its singletons, BuffConfig.dic and Console.Error are shared by every test
 * in the collection. So each test undoes its changes in finally blocks, and LeaveBattle returns to
 * the main screen that GameSession first reaches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using EnumLibrary;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle on the shipped tables (Assets/DataSource), in the game that GameSession runs to the main screen: the
// commands an operation names and two units fighting with their normal attacks.
[Collection("game")]
public class BattleTests
{
    /// <summary>
    /// Unit states that count as the target reacting to a hit; the normal-attack test accepts a hit
    /// only if its target is in one of these when the hit is inspected.
    /// </summary>
    private static readonly UnitStateType[] HitReactions = { UnitStateType.BeHit, UnitStateType.Fall, UnitStateType.YingZhi,
        UnitStateType.Block, UnitStateType.Dead };

    /// <summary>
    /// One running game for the whole "game" collection; xUnit runs the tests of a collection one
    /// after another, so they see each other's leftovers unless they clean up.
    /// </summary>
    private readonly GameSession m_Game;

    /// <summary>
    /// xUnit hands in the collection fixture, so the game is started once, not per test.
    /// </summary>
    public BattleTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void CommandLibraryBuildsTheCommandsOfEveryRowOfAnOperation()
    {
        // operation 1002 (the active skill of hero 1001) has two rows: attack, then add buff 900
        List<OperationDataConfigItem> rows = CommandLibrary.GetIntance().GetOperationDataById(1002);
        Assert.Equal(2, rows.Count);
        List<BaseCommand> commands = CommandLibrary.GetIntance().GetCommand(1002);
        Assert.Equal(2, commands.Count);
        Assert.IsType<CommandAttack>(commands[0]);
        Assert.IsType<CommandAddBuff>(commands[1]);
        Assert.Equal(1002, commands[1].OPid);
        Assert.Equal(900f, commands[1].OPerationData.Parameter1);
        // The command's row is a different object from the row the library returned, so changing
        // one leaves the other as it was.
        Assert.NotSame(rows[1], commands[1].OPerationData);

        // each call makes new commands; an unknown or zero id makes none
        Assert.NotSame(commands[0], CommandLibrary.GetIntance().GetCommand(1002)[0]);
        Assert.Empty(CommandLibrary.GetIntance().GetCommand(0));
        Assert.Empty(CommandLibrary.GetIntance().GetCommand(424242));
    }

    [Fact]
    public void ACopiedCardKeepsTheLevelOfItsSkills()
    {
        // as packet 33 copies the table's hero 1001 (skills of level 1) for a changed card
        RoleCardInfo copy = Leader.Instance.GetCardById(1001).Clone();
        // Hero 1001 has two skills on the tables, and the clone must carry both.
        Assert.Equal(2, copy.CardSkillInfo.Count);
        foreach (CardSkillInfo skill in copy.CardSkillInfo)
        {
            Assert.Equal(1, skill.SkillLevel);
            // Not only the skill but each of its commands must keep level 1 after the clone.
            Assert.All(skill.Commands, c => Assert.Equal(1, c.CommandLevel));
        }
    }

    [Fact]
    public void TwoUnitsFromTheTablesFightWithTheirNormalAttacks()
    {
        StartTestBattle();

        List<BaseCommand.HurtInfo> hits = new List<BaseCommand.HurtInfo>();
        // Collects every hurt list the battle broadcasts; the event is static, so the handler is
        // removed in finally or it would outlive the test.
        BaseCommand.HurtInfoBroatcast record = delegate(List<BaseCommand.HurtInfo> infos) { hits.AddRange(infos); };
        BaseCommand.GameHurtInfoBroatCast += record;
        try
        {
            // The scene switch only starts loading; the battle exists once BattleApp is up and
            // both units are spawned.
            Assert.True(m_Game.RunUntil(() => BattleApp.Instance != null && UnitManager.GetInstance().GetUnitCount() == 2, 30), "no battle");

            // a normal attack hit, and its target was thrown into a hit reaction in that frame
            BaseCommand.HurtInfo hit = null;
            // Index of the first hit not yet inspected, so each poll checks only hits that arrived
            // since the last frame. Example: three hits arrive and none match, so seen becomes 3;
            // at five hits, only indexes 3 and 4 are checked. Older hits are not rechecked,
            // because their targets' states have moved on.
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

            // The hurt info holds only the attacker's Uid, so the live Unit is looked up to read
            // its side and statistics.
            Unit attacker = UnitManager.GetInstance().GetUnitByUID(hit.Attacker.Uid);
            UnitPropData target = hit.Target.AttributeComp.Prop;
            Assert.NotEqual(attacker.AttributeComp.Prop.Side, target.Side);
            // The expected normal-attack skill follows the attacker's side: 10011 for a left-side
            // attacker, 20011 for any other.
            Assert.Equal(attacker.AttributeComp.Prop.Side == UnitSideType.Left ? 10011 : 20011, hit.HurtSkillId);
            Assert.True(attacker.StatistilcalComp.NorAtkCount > 0);
            Assert.True(hit.HurtValue > 0);
            // Reads HP after the hit was seen, so it proves the damage actually came off the
            // target's current HP.
            Assert.True(target.GetRealProp(UnitPropType.CUR_HP) < target.GetRealProp(UnitPropType.HP_MAX), "no HP lost");
        }
        finally
        {
            // Unsubscribed before leaving, so hits from the teardown frames are not recorded.
            BaseCommand.GameHurtInfoBroatCast -= record;
            LeaveBattle();
        }
    }

    [Fact]
    public void ABuffUpdateForAGoneUnitIsSkippedAndTheUpdatesAfterItApply()
    {
        StartTestBattle();
        try
        {
            Assert.True(m_Game.RunUntil(() => BattleApp.Instance != null && UnitManager.GetInstance().GetUnitCount() == 2, 30), "no battle");
            // Either unit will do; only its physical attack is watched.
            Unit unit = UnitManager.GetInstance().GetAllUnit()[0];
            float before = unit.AttributeComp.Prop.GetRealProp(UnitPropType.ATK_PHY);

            // the first update names a unit that is no longer in the battle
            BattleBuffManager.GetInstance().GameUpdateRoleProperty(new List<BattleDataStructLib.PropertyUpdateInfo>
            {
                new BattleDataStructLib.PropertyUpdateInfo { PlayerId = 424242, TriggerId = unit.UID, PropertyType = UnitPropType.ATK_PHY, Value = 10 },
                new BattleDataStructLib.PropertyUpdateInfo { PlayerId = unit.UID, TriggerId = unit.UID, PropertyType = UnitPropType.ATK_PHY, Value = 10 }
            });
            // Only the second entry may have applied: one +10, compared to 3 decimals. If the
            // unknown PlayerId 424242 stopped the list, the value would stay at before.
            Assert.Equal(before + 10, unit.AttributeComp.Prop.GetRealProp(UnitPropType.ATK_PHY), 3);
        }
        finally
        {
            LeaveBattle();
        }
    }

    [Fact]
    public void AUnitImmuneToPhysicalHurtLosesNoHPAndASilencedUnitStopsItsOrdinarySkill()
    {
        StartTestBattle();
        List<BaseCommand.HurtInfo> hits = new List<BaseCommand.HurtInfo>();
        BaseCommand.HurtInfoBroatcast record = delegate(List<BaseCommand.HurtInfo> infos) { hits.AddRange(infos); };
        BaseCommand.GameHurtInfoBroatCast += record;
        try
        {
            Assert.True(m_Game.RunUntil(() => BattleApp.Instance != null && UnitManager.GetInstance().GetUnitCount() == 2, 30), "no battle");
            // Units are picked by InitSide: the hero on the left, the monster on the right.
            Unit hero = UnitManager.GetInstance().GetAllUnit().First(u => u.AttributeComp.Prop.InitSide == UnitSideType.Left);
            Unit monster = UnitManager.GetInstance().GetAllUnit().First(u => u.AttributeComp.Prop.InitSide == UnitSideType.Right);

            // immune to physical hurt: a share of hurt and the hero's normal attacks take no HP
            monster.BuffComp.Add(AddTestBuff(BuffStateType.STATE_IMMUNITY_PHY_HURT), hero.UID, 1, 0);
            // Any hurt value, here 50, comes out as 0 for a unit holding the immunity state.
            Assert.Equal(0f, PropertyCalculateUtils.CalculateHurterDemageByHurtValue(monster, 50));
            float hp = monster.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP);
            // Cleared so that only hits landing after the buff are checked.
            hits.Clear();
            // Waits for at least two normal hits on the monster, within 60 seconds.
            Assert.True(m_Game.RunUntil(() => hits.Count(h => h.Target == monster && h.HurtType == BaseCommand.HurtType.HURT_NORMAL) >= 2, 60), "no normal attack hit");
            // Every hit on the monster since the clear, of any hurt type, must carry 0.
            Assert.All(hits.Where(h => h.Target == monster), h => Assert.Equal(0, h.HurtValue));
            Assert.Equal(hp, monster.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP));

            // silenced while it casts an ordinary (magic) skill: the cast breaks off
            Assert.True(m_Game.RunUntil(() => hero.CastingSkill != null, 30), "the hero casts nothing");
            // The cast's config object is changed to the normal skill type and put back in
            // finally, so a failed assertion does not leave the changed type behind for later
            // tests.
            SkillConfig casting = hero.CastingSkill.Config;
            SkillType type = casting.type;
            casting.type = SkillType.SKILL_NORMAL;
            try
            {
                hero.BuffComp.Add(AddTestBuff(BuffStateType.STATE_CNANOT_MAGIC_ATTACK), monster.UID, 1, 0);
                // Adding the silence buff must end the cast inside the Add call itself, with no
                // frame run in between.
                Assert.Null(hero.CastingSkill);
            }
            finally
            {
                casting.type = type;
            }
        }
        finally
        {
            BaseCommand.GameHurtInfoBroatCast -= record;
            LeaveBattle();
            // The test buffs are dropped from the static table, so later tests see only the
            // tables' buffs.
            BuffConfig.dic.Remove(TestBuffId + (int)BuffStateType.STATE_IMMUNITY_PHY_HURT);
            BuffConfig.dic.Remove(TestBuffId + (int)BuffStateType.STATE_CNANOT_MAGIC_ATTACK);
        }
    }

    [Fact]
    public void AUnitWhoseLifetimeRunsOutDiesOnce()
    {
        // Kept so stderr can be restored in finally.
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        StartTestBattle();
        try
        {
            Assert.True(m_Game.RunUntil(() => BattleApp.Instance != null && UnitManager.GetInstance().GetUnitCount() == 2, 30), "no battle");
            Unit monster = UnitManager.GetInstance().GetAllUnit().First(u => u.AttributeComp.Prop.InitSide == UnitSideType.Right);
            // The line the game writes to stderr when this unit dies.
            string dead = "Dead:" + monster.name + Environment.NewLine;
            // Synchronized, so writes from any thread go through one lock while the test reads the
            // log.
            Console.SetError(TextWriter.Synchronized(log));
            // The monster's life runs out 0.1 seconds into the following frames.
            monster.LifeTime = 0.1f;
            Assert.True(m_Game.RunUntil(() => log.ToString().Contains(dead), 30), "the monster did not die");
            // The condition is never true, so this always runs one more second of frames, giving a
            // second death line time to appear.
            m_Game.RunUntil(() => false, 1);
            // Exactly one death line: dying again on later frames would add a second match.
            Assert.Single(Regex.Matches(log.ToString(), Regex.Escape(dead)));
        }
        finally
        {
            // Stderr is restored before leaving, so the teardown's output goes to the real stream.
            Console.SetError(stderr);
            LeaveBattle();
        }
    }

    /// <summary>
    /// Base of the test buff ids; the state number is added, so each state gets its own id (a state
    /// of value 5 gets 990005).
    /// </summary>
    private const int TestBuffId = 990000;

    // a permanent buff of one state and no commands, under an id that the tables do not use
    private static int AddTestBuff(BuffStateType state)
    {
        BuffConfig config = new BuffConfig { id = TestBuffId + (int)state, name = state.ToString(), type = BuffType.BUFF_TYPE_INJURE,
            durationTime = -1, buffStates = new List<int> { (int)state }, effectIds = new List<int>(), BuffProperty = new List<int>(),
            ext = new Dictionary<string, string>() };
        // The indexer replaces an existing entry, so adding the same state twice reuses one id
        // instead of throwing.
        BuffConfig.dic[config.id] = config;
        return config.id;
    }

    // a test battle of hero 1001 against monster 2001, from the tables
    private static void StartTestBattle()
    {
        // Both card lists are emptied, so the lineup holds only the two cards added next.
        Leader.Instance.CardList.Clear();
        Leader.Instance.EnemyList.Clear();
        LineUpModel.GetInstance().AddRoleCardInfo(1001, 2, 1, 1, 1, true, "");
        LineUpModel.GetInstance().AddRoleCardInfo(2001, 8, 1, 1, 1, false, "");
        // The battle type and stage id are set before the scene switch, which reads them when the
        // battle starts.
        BattleApp.BattleModel = BattleType.TEST;
        NewMapStageModel.GetInstance().FightStageId = 0;
        // This only begins the switch; the battle appears over later frames, which is why each
        // test waits with RunUntil.
        SceneManager.Instance.gotoScene(Scenes.BattleSceneName);
    }

    private void LeaveBattle()
    {
        // Null when the battle never started; the wait below then simply checks that the main
        // screen is still up.
        if (BattleApp.Instance != null)
        {
            // The cast picks the delegate type for the method group; GoToMain runs once the battle
            // is torn down.
            BattleApp.Instance.Destroy((BattleApp.DestroyCallBack)GoToMain);
        }
        // Waits for the same main panel that GameSession first reaches, so the next test starts
        // from the state every test expects.
        Assert.True(m_Game.RunUntil(() => SceneManager.Instance.CurScene == SceneManager.Instance.MainSceneName
            && ScreenText.Describe().Contains("[panel] zhujiemian_2016"), 30), "not back on the main screen");
    }

    private static void GoToMain()
    {
        // The main view is queued to open after the scene transfer, then the scene switch begins.
        UIManager.GetInstance().AddTransferSceneInfoTwo(ModulesLibs.MAIN_VIEW, UIManager.SHOW_VIEW, null);
        SceneManager.Instance.gotoScene(SceneManager.Instance.MainSceneName);
    }
}
