/*
 * Decides how a battle ends and calls BattleApp.Win or Fail. Every removed unit ("dead" event) and every countdown tick
 * re-checks: all enemies down -> Win, all heroes down -> Fail, time up -> Fail (world boss: Win, the fight simply
 * ends). A stage's pass condition (AddCondition) adds its own rule:
 *   1 kill all within iParams[0] seconds (it sets the countdown), 5 win once monster iParams[0] is killed,
 *   6 hero card iParams[0] must survive, 7 skill iParams[0] must have been released iParams[1] times,
 *   8 monster iParams[0] must fall last, 9 the heroes may be hit at most iParams[0] times,
 *   10 at most iParams[0] heroes may die; 0, 2, 3, 4 are line-up rules with nothing to check in battle.
 */
using System.Collections.Generic;

/// <summary>
/// A lazily created singleton. Its constructor subscribes to the "dead" and skill events and to the
/// countdown, so GetInstance has to run before the battle raises them. Otherwise those deaths and
/// releases go uncounted.
/// </summary>
public class BattleConditionManager
{
    private static BattleConditionManager m_Instance;

    private List<StagePassCondition> m_Conditions = new List<StagePassCondition>();
    /// <summary>
    /// Each "dead" event of a left-side hero adds one. Condition 10 compares this with iParams[0],
    /// so a limit of 1 fails on the second fallen hero (2 &gt; 1).
    /// </summary>
    private int m_DeadHeroCount;
    /// <summary>
    /// Counts releases of condition 7's skill by any unit. It is read only when the battle would
    /// otherwise be won.
    /// </summary>
    private int m_SkillReleaseCount;
    /// <summary>
    /// Config id of the most recently removed right-side monster, or 0 until one falls.
    /// </summary>
    private int m_LastKilledId;
    /// <summary>
    /// Set once condition 5's monster is killed and never cleared. From then on Check takes the win
    /// branch even with enemies still standing.
    /// </summary>
    private bool m_KeyMonsterKilled;

    private BattleConditionManager()
    {
        LEventManager.GetInstance().AddEventListener("dead", OnUnitDead);
        LEventManager.GetInstance().AddEventListener("active_skill_release_completed", OnActiveSkillReleased);
        CountdownManager.GetInstance().RegisterCallback(OnCountdown);
    }

    public static BattleConditionManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new BattleConditionManager();
        }
        return m_Instance;
    }

    public void AddCondition(StagePassCondition condition)
    {
        if (condition == null)
        {
            return;
        }
        m_Conditions.Add(condition);
        if (condition.cond == StagePassCondition.CONDITION_TIME)
        {
            // A missing or non-positive limit falls back to 90 seconds, so a time condition with
            // no params still starts a 1:30 countdown.
            int limit = Param(condition, 0) > 0 ? Param(condition, 0) : 90;
            CountdownManager.GetInstance().Init(limit, 1);
            BattleUIManager.Instance.RefreshCountdown(limit);
            // The constructor already registers the end-of-battle check. This extra callback keeps
            // the HUD clock in step with each tick.
            CountdownManager.GetInstance().RegisterCallback(RefreshCountdownUI);
        }
    }

    private static int Param(StagePassCondition condition, int index)
    {
        // Yields 0 when iParams is null or has no entry at index, so absent params act as 0 in
        // every rule.
        return condition.iParams != null && condition.iParams.Count > index ? condition.iParams[index] : 0;
    }

    private void RefreshCountdownUI()
    {
        BattleUIManager.Instance.RefreshCountdown((int)CountdownManager.GetInstance().RemainTime);
    }

    private bool IsOver()
    {
        if (BattleApp.Instance == null)
        {
            return true;
        }
        BattleApp.BattleState state = BattleApp.Instance.aBattleState;
        // WaitToStart also counts as over, so nothing is judged before the fight begins or after a
        // result has been set.
        return state == BattleApp.BattleState.WaitToStart || state == BattleApp.BattleState.Win || state == BattleApp.BattleState.Fail;
    }

    private void OnUnitDead(LEvent e)
    {
        UnitPropData prop = UnitManager.GetInstance().GetData((e as UnitEvent).TriggerUid);
        if (prop != null)
        {
            if (prop.InitSide == UnitSideType.Left && prop.Type == UnitType.Hero)
            {
                m_DeadHeroCount++;
            }
            if (prop.InitSide == UnitSideType.Right && prop.Type == UnitType.Monster)
            {
                // Kept even when no condition 8 exists, since Check reads it only for that rule.
                m_LastKilledId = prop.Config.id;
                foreach (StagePassCondition c in m_Conditions)
                {
                    if (c.cond == StagePassCondition.CONDITION_NIAN && Param(c, 0) == m_LastKilledId)
                    {
                        m_KeyMonsterKilled = true;
                    }
                }
            }
            // Losing condition 6's hero fails the battle at once, before the general check runs.
            if (prop.InitSide == UnitSideType.Left && prop.Type == UnitType.Hero)
            {
                foreach (StagePassCondition c in m_Conditions)
                {
                    if (c.cond == StagePassCondition.CONDITION_CARD_ID && prop.CardInfo != null && prop.CardInfo.CardId == Param(c, 0))
                    {
                        Fail();
                        return;
                    }
                }
            }
        }
        // Runs for every "dead" event, including units UnitManager no longer knows, so the
        // standing counts are always rechecked.
        Check(false);
    }

    private void OnActiveSkillReleased(LEvent e)
    {
        Unit unit = UnitManager.GetInstance().GetUnitByUID((e as SkillEvent).TriggerUid);
        // Only the unit's current active skill is compared. A unit with none is ignored.
        if (unit == null || unit.SkillComp.GetActiveSkill() == null)
        {
            return;
        }
        foreach (StagePassCondition c in m_Conditions)
        {
            // Adds one per matching condition entry, not per release.
            if (c.cond == StagePassCondition.CONDITION_SKILL_COUNT && unit.SkillComp.GetActiveSkill().Config.id == Param(c, 0))
            {
                m_SkillReleaseCount++;
            }
        }
    }

    private void OnCountdown()
    {
        // Every tick re-runs the check. Only a tick that leaves RemainTime at 0 or below passes
        // timeUp.
        Check(CountdownManager.GetInstance().RemainTime <= 0f);
    }

    private void Check(bool timeUp)
    {
        if (IsOver())
        {
            return;
        }
        UnitManager units = UnitManager.GetInstance();
        // EdgeDead units still count as standing. A unit in that state keeps its side from being
        // counted as wiped out.
        int heroes = units.GetInitLeftHerosByLifeState(UnitLifeState.Living).Count + units.GetInitLeftHerosByLifeState(UnitLifeState.EdgeDead).Count;
        int enemies = units.GetInitRightMonstersByLifeState(UnitLifeState.Living).Count + units.GetInitRightMonstersByLifeState(UnitLifeState.EdgeDead).Count;

        // Limit rules run before the win/lose decision, so breaking one fails the battle even on
        // the kill that takes the last enemy.
        foreach (StagePassCondition c in m_Conditions)
        {
            switch (c.cond)
            {
                case StagePassCondition.CONDITION_KILL_LAST:
                    // Fails when the marked monster was the latest kill while others still stand.
                    // If it falls with 2 enemies left, the battle fails. If it falls last, enemies
                    // is 0 and the win branch runs.
                    if (m_LastKilledId == Param(c, 0) && enemies > 0)
                    {
                        Fail();
                        return;
                    }
                    break;
                case StagePassCondition.CONDITION_HIT_COUNT:
                    int hits = 0;
                    // Sums HitCount over all left-side statistics. With 4 and 3 hits and a limit
                    // of 6, the total of 7 > 6 fails.
                    foreach (StatisticalData data in BattleStatisticalManager.GetInstance().GetDatasBySide(UnitSideType.Left))
                    {
                        hits += data.HitCount;
                    }
                    if (hits > Param(c, 0))
                    {
                        Fail();
                        return;
                    }
                    break;
                case StagePassCondition.CONDITION_DEAD_COUNT:
                    if (m_DeadHeroCount > Param(c, 0))
                    {
                        Fail();
                        return;
                    }
                    break;
            }
        }

        // A wiped-out hero side is checked first, so losing the last hero fails the battle even if
        // the last enemy fell at the same time.
        if (heroes == 0)
        {
            Fail();
        }
        else if (enemies == 0 || m_KeyMonsterKilled)
        {
            // Condition 7 is judged only here: a battle that ends with fewer than iParams[1]
            // releases turns the win into a Fail.
            foreach (StagePassCondition c in m_Conditions)
            {
                if (c.cond == StagePassCondition.CONDITION_SKILL_COUNT && m_SkillReleaseCount < Param(c, 1))
                {
                    Fail();
                    return;
                }
            }
            BattleApp.Instance.Win();
        }
        else if (timeUp)
        {
            // In a world boss fight, running out of time ends the fight as a win rather than a
            // loss.
            if (BattleApp.BattleModel == BattleType.WORLD_BOSS)
            {
                BattleApp.Instance.Win();
            }
            else
            {
                Fail();
            }
        }
    }

    private void Fail()
    {
        // Once Win or Fail is set, later calls do nothing, so only the first result stands.
        if (!IsOver())
        {
            BattleApp.Instance.Fail();
        }
    }

    public void Destroy()
    {
        // The next GetInstance builds a fresh instance, so the counters, the last-kill id and the
        // key-monster flag start again from zero.
        m_Conditions.Clear();
        m_Instance = null;
    }
}
