/*
 * Dashing to a unit (Enter(speed, target), CommandDash): the unit flies straight at it at the speed (three times its
 * walking speed when none is given) until it touches it, starting no other skill meanwhile; then it goes back to its
 * own model.
 */
using UnityEngine;

public class DashModel : ActionModel
{
    private const float Contact = 0.05f;

    private float m_Speed;
    private Unit m_Target;

    public DashModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
        m_Speed = pas != null && pas.Length > 0 ? System.Convert.ToSingle(pas[0]) : 0;
        m_Target = pas != null && pas.Length > 1 ? pas[1] as Unit : null;
        if (m_Speed <= 0)
        {
            m_Speed = owner.AttributeComp.Prop.GetRealProp(UnitPropType.MOV_SPEED) * 3;
        }
    }

    public override void UpdateX()
    {
        if (!IsAlive(m_Owner))
        {
            return;
        }
        if (!IsAlive(m_Target))
        {
            RecoverDefaultModel();
            return;
        }
        float distance = AssistTool.CalculateDistance(m_Owner, m_Target);
        if (distance <= Contact)
        {
            RecoverDefaultModel();
            return;
        }
        Step(m_Target.GetPosition() - m_Owner.GetPosition(), Mathf.Min(m_Speed * Time.deltaTime, distance));
    }

    public override bool CanTriggerThisSkill(BaseSkill skill)
    {
        return false;
    }

    public override Unit Move2Target()
    {
        return null;
    }

    public override void Destroy()
    {
        m_Target = null;
        base.Destroy();
    }
}
