/*
 * Whirling (Enter(time, speed), CommandWhirlPegTopModel): for the time the unit spins after the nearest enemy at the
 * speed (its walking speed when none is given), starting no skill; then it goes back to its own model.
 */
using UnityEngine;

public class WhirlPegTopModel : ActionModel
{
    private const float Contact = 0.05f;

    private float m_RemainTime;
    private float m_Speed;

    public WhirlPegTopModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
        m_RemainTime = pas != null && pas.Length > 0 ? System.Convert.ToSingle(pas[0]) : 0;
        m_Speed = pas != null && pas.Length > 1 ? System.Convert.ToSingle(pas[1]) : 0;
        if (m_Speed <= 0)
        {
            m_Speed = owner.AttributeComp.Prop.GetRealProp(UnitPropType.MOV_SPEED);
        }
    }

    public override void UpdateX()
    {
        m_RemainTime -= Time.deltaTime;
        if (m_RemainTime <= 0)
        {
            RecoverDefaultModel();
            return;
        }
        if (!CanMove())
        {
            return;
        }
        Unit enemy = FindNearestEnemy();
        if (enemy != null)
        {
            float distance = AssistTool.CalculateDistance(m_Owner, enemy);
            if (distance > Contact)
            {
                Step(enemy.GetPosition() - m_Owner.GetPosition(), Mathf.Min(m_Speed * Time.deltaTime, distance));
            }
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
}
