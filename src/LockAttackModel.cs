/*
 * Locked on one enemy (Enter(target), e.g. a summoned ghost): harmful skills take only it and the unit walks to it;
 * once it is dead the unit goes back to its own model.
 */
using System.Collections.Generic;

public class LockAttackModel : ActionModel
{
    private Unit m_Target;

    public LockAttackModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
        m_Target = pas != null && pas.Length > 0 ? pas[0] as Unit : null;
    }

    public override void UpdateX()
    {
        if (!IsAlive(m_Target))
        {
            RecoverDefaultModel();
        }
    }

    public override Unit Move2Target()
    {
        return IsAlive(m_Target) ? m_Target : FindNearestEnemy();
    }

    public override List<Unit> GetTargets(List<Unit> targets, BaseSkill skill)
    {
        return OnlyUnit(targets, skill, m_Target);
    }

    public override void Destroy()
    {
        m_Target = null;
        base.Destroy();
    }
}
