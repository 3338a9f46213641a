/*
 * Homes on a unit and hits an area around it, then chains to a new target picked by a second
 * selector. Each hit is weakened by a damping factor, and the chain stops when the bounce count is
 * used up or no target remains.
 */
using System.Collections.Generic;
using System.Linq;
using EnumLibrary;
using UnityEngine;

public class BounceBullet : BaseBullet
{
    protected Unit m_Target;
    protected TargetSelectorConfig m_BounceSelectorConfig;
    protected TargetSelector m_BounceSelector;
    protected int m_BounceCount;
    protected int m_PassBounceCount;
    protected float m_BounceDamping;
    protected float m_CurDamping;//当前伤害衰减百分比

    public BounceBullet()
    {

    }

    public override void Destroy()
    {
        base.Destroy();
        m_BounceSelectorConfig = null;
        m_BounceSelector = null;
        m_Target = null;
    }

    /// <summary>
    /// pas must hold, in this order: the first target Unit, the bounce selector config id as an
    /// int, the bounce count as an int and the damping as a float. The casts throw on any other
    /// types.
    /// </summary>
    public override void Init(Effect display, UnitPropData owner, BaseSkill skill, List<BaseCommand> cmds, TargetSelectorConfig bombSelectorConfig, EffectEditorConfigItem effectConfig, params object[] pas)
    {
        base.Init(display, owner, skill, cmds, bombSelectorConfig, effectConfig, pas);
        m_Target = (Unit)pas[0];
        m_BounceSelectorConfig = TargetSelectorConfig.dic[(int)pas[1]];
        m_BounceSelector = Factory.CreateTargetSelector(m_BounceSelectorConfig.aOEType);
        m_BounceCount = (int)pas[2];
        m_BounceDamping = (float)pas[3];
        m_PassBounceCount = 0;
        m_CurDamping = 1;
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
        if (m_OwnerData == null || m_OwnerData.Owner.StateComp.GetEdgeDeadOrDeadState())
        {
            End();
            return;
        }

        List<Unit> targets = m_BombSelector.Select(m_BombSelectorConfig, m_OwnerData, m_SkillConfig, Get2DPosition(), null);
        // Damping multiplies per hit: with m_BounceDamping 0.8 the hits use 1, 0.8, 0.64 and so
        // on.
        ExecuteCmds(targets, m_CurDamping);
        m_CurDamping *= m_BounceDamping;
        ShowBombEffect();

        // The first hit happens before any bounce is counted, so m_BounceCount 2 gives three hits
        // in total.
        if (m_PassBounceCount >= m_BounceCount)
        {
            End();
        }
        else
        {
            m_PassBounceCount++;

            // Only the unit just hit is excluded, so a later bounce may return to an earlier
            // target.
            List<Unit> exceptionTargets = new List<Unit>();
            exceptionTargets.Add(m_Target);
            List<Unit> bounceTargets = m_BounceSelector.Select(m_BounceSelectorConfig, m_OwnerData, m_SkillConfig, Get2DPosition(), exceptionTargets);
            // With no unit in bounce range the chain ends. Otherwise the first selected unit
            // becomes the new target, and the motor, which must be a FollowBulletMotor, is steered
            // toward it.
            if (bounceTargets.Count == 0)
            {
                End();
            }
            else
            {
                (m_Motor as FollowBulletMotor).Target = bounceTargets[0].transform;
                m_Target = bounceTargets[0];
            }
        }
    }

    /// <summary>
    /// Unlike the base version, every command runs at once and receives the damping factor.
    /// </summary>
    protected void ExecuteCmds(List<Unit> targets, float damping)
    {
        for (int i = 0, icnt = m_Cmds.Count; i < icnt; i++)
        {
            m_Cmds[i].ExcuteCMD(m_OwnerData, targets, m_SkillConfig.id, null, false, false, damping);
        }
    }
}
