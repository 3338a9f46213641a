/*
 * Piercing bullet that lives for a set time. On every frame while it is alive, it hits the units
 * in its impact area that it has not hit before.
 */
using System.Collections.Generic;
using UnityEngine;

public class RunThroughBullet : BaseBullet
{
    private float m_LifeTime;
    private List<Unit> m_ExceptionTargets;

    public RunThroughBullet()
    {

    }

    public override void Destroy()
    {
        base.Destroy();
        m_ExceptionTargets.Clear();
        m_ExceptionTargets = null;
    }

    public override void Init(Effect display, UnitPropData owner, BaseSkill skill, List<BaseCommand> cmds, TargetSelectorConfig bombSelectorConfig, EffectEditorConfigItem effectConfig, params object[] pas) 
    {
        base.Init(display, owner, skill, cmds, bombSelectorConfig, effectConfig, pas);
        // pas[0] must be the lifetime in seconds, as a boxed float.
        m_LifeTime = (float)pas[0];
        m_ExceptionTargets = new List<Unit>();
    }

    public override void BombCheck()
    {
        m_LifeTime -= Time.deltaTime;
        if (m_LifeTime < 0)
        {
            End();
        }
        else
        {
            Bomb();
        }
    }

    public override void Bomb()
    {
        // If the owner is gone or dead, the hit is skipped, but the bullet keeps flying until its
        // lifetime runs out.
        if (m_OwnerData == null || m_OwnerData.Owner.StateComp.GetEdgeDeadOrDeadState())
        {
            return;
        }

        List<Unit> targets = m_BombSelector.Select(m_BombSelectorConfig, m_OwnerData, m_SkillConfig, Get2DPosition(), m_ExceptionTargets);
        if (targets.Count == 0)
        {
            return;
        }
        // Units that are hit join the exclusion list, so each unit is hit at most once.
        m_ExceptionTargets.AddRange(targets);
        ExecuteCmds(targets);
        ShowBombEffect();
    }
}
