/*
 * Taunted (Enter(taunter, time)): for the time, harmful skills take only the taunter (SingleSelector picks it too)
 * and the unit walks to it; then, or when the taunter is dead, the unit goes back to its own model.
 */
using System.Collections.Generic;

public class BeSneerModel : ActionModel
{
    private Unit m_Target;
    private float m_RemainTime;

    public BeSneerModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
        m_Target = pas != null && pas.Length > 0 ? pas[0] as Unit : null;
        m_RemainTime = pas != null && pas.Length > 1 ? System.Convert.ToSingle(pas[1]) : 0;
    }

    public Unit Target
    {
        get { return m_Target; }
    }

    public override void UpdateX()
    {
        m_RemainTime -= UnityEngine.Time.deltaTime;
        if (m_RemainTime <= 0 || !IsAlive(m_Target))
        {
            RecoverDefaultModel();
        }
    }

    public override Unit Move2Target()
    {
        return IsAlive(m_Target) ? m_Target : null;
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
