/*
 * Homes on a target transform: each frame it turns to face the target and moves forward by speed ×
 * deltaTime.
 */
using UnityEngine;


public class FollowBulletMotor : BulletMotor
{
    public Transform m_Target;

    public FollowBulletMotor()
    {

    }

    public Transform Target
    {
        get
        {
            return m_Target;
        }
        set
        {
            m_Target = value;
        }
    }

    public override void Init(Vector3 beginPos, float speed, params object[] pas)
    {
        base.Init(beginPos, speed, pas);
        // pas[0] must be the target Transform. Target can replace it later for retargeting.
        m_Target = (Transform)pas[0];
    }

    protected override void Move()
    {
        m_Transfom.LookAt(m_Target);
        m_Transfom.position += m_Transfom.forward * m_Speed * Time.deltaTime;
    }
}
