/*
 * Homing bullet aimed at one unit. It ends if the target is null or reports an edge-dead or dead
 * state. Within the collision threshold it hits the area around itself once, shows the impact
 * effect and ends.
 */
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;

public class TargetBullet : BaseBullet
{
    protected Unit m_Target;

    public TargetBullet()
    {

    }

    public override void Destroy()
    {
        base.Destroy();
        m_Target = null;
    }

    public override void Init(Effect display, UnitPropData owner, BaseSkill skill, List<BaseCommand> cmds, TargetSelectorConfig bombSelectorConfig, EffectEditorConfigItem effectConfig, params object[] pas)
    {
        base.Init(display, owner, skill, cmds, bombSelectorConfig, effectConfig, pas);
        // pas[0] must be the target Unit.
        m_Target = (Unit)pas[0];
    }

    public override void BombCheck()
    {
        if (m_Target == null || m_Target.StateComp.GetEdgeDeadOrDeadState())
        {
            End();
            return;
        }

        m_Distance = AssistTool.CalculateDistance(m_Target, Get2DPosition());
        if (m_Distance <= m_CollisionThreshold)
        {
            Bomb();
        }
    }

    public override void Bomb()
    {
        // If the owner is gone or dead, the bullet ends without hitting.
        if (m_OwnerData == null || m_OwnerData.Owner.StateComp.GetEdgeDeadOrDeadState())
        {
            End();
            return;
        }

        // The selection is centred on the bullet, so units other than the target can also be hit.
        List<Unit> targets = m_BombSelector.Select(m_BombSelectorConfig, m_OwnerData, m_SkillConfig, Get2DPosition(), null);
        ExecuteCmds(targets);
        ShowBombEffect();
        End();
    }
}
