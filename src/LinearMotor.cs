/*
 * Flies in a straight line along the rotation passed as pas[0], moving speed × deltaTime per
 * frame.
 */
using UnityEngine;

public class LinearMotor : BulletMotor 
{
    public LinearMotor()
    {

    }

    public override void Init(Vector3 beginPos, float speed, params object[] pas)
    {
        base.Init(beginPos, speed, pas);
        m_Transfom.rotation = (Quaternion)pas[0];
    }

    protected override void Move()
    {
        m_Transfom.position += m_Transfom.forward * m_Speed * Time.deltaTime;
    }
}
