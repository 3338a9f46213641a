/*
 * Charging (Enter(speed, distance, delay, acceleration, target), CommandRush): after the delay the unit runs straight
 * the way of the target, its speed growing by the acceleration each second, for the distance (when none is given:
 * to the target and one radius past it) or until the edge of the area; meanwhile no other skill starts. Then it goes
 * back to its own model.
 */
using UnityEngine;

public class RushModel : ActionModel
{
    private float m_Speed;
    private float m_Distance;
    private float m_Delay;
    private float m_Accelerate;
    private Unit m_Target;
    private bool m_Started;
    private Vector3 m_Dir;
    private float m_Passed;

    public RushModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
        m_Speed = Arg(pas, 0);
        m_Distance = Arg(pas, 1);
        m_Delay = Arg(pas, 2);
        m_Accelerate = Arg(pas, 3);
        m_Target = pas != null && pas.Length > 4 ? pas[4] as Unit : null;
        if (m_Speed <= 0)
        {
            m_Speed = owner.AttributeComp.Prop.GetRealProp(UnitPropType.MOV_SPEED) * 3;
        }
    }

    private static float Arg(object[] pas, int index)
    {
        return pas != null && pas.Length > index ? System.Convert.ToSingle(pas[index]) : 0;
    }

    public override void UpdateX()
    {
        if (!IsAlive(m_Owner))
        {
            return;
        }
        if (m_Delay > 0)
        {
            m_Delay -= Time.deltaTime;
            return;
        }
        if (!m_Started)
        {
            m_Started = true;
            m_Dir = m_Owner.GetDirection();
            if (m_Target != null)
            {
                m_Dir = m_Target.GetPosition() - m_Owner.GetPosition();
                if (m_Distance <= 0)
                {
                    m_Distance = m_Dir.magnitude + m_Target.GetRadius();
                }
            }
            m_Dir.y = 0;
        }
        float step = Mathf.Min(m_Speed * Time.deltaTime, Mathf.Max(0, m_Distance - m_Passed));
        m_Speed += m_Accelerate * Time.deltaTime;
        Vector3 before = m_Owner.GetPosition();
        Step(m_Dir, step);
        float moved = Vector3.Distance(before, m_Owner.GetPosition());
        m_Passed += moved;
        if (m_Passed >= m_Distance || moved < step * 0.5f)
        {
            RecoverDefaultModel();
        }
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
