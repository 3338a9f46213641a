/*
 * Lobs a bullet in an arc, then homes on the target. Vertical and forward speeds both start at 0.8
 * × the distance to the target, and gravity of -5 slows the climb. Once the vertical speed is no
 * longer positive, the bullet faces the target and flies at the configured speed.
 */
using System;
using UnityEngine;

public class GravityMotor : BulletMotor
{
    private Transform m_Target;
    private float m_SpeedX;
    private float m_SpeedY;
    private Vector3 m_Dir;
    private Vector3 m_Delta;

    private float m_Gravity = -5f;
    private bool m_GravityModel;

    public GravityMotor()
    {

    }

    public override void Init(Vector3 beginPos, float speed, params object[] pas)
    {
        base.Init(beginPos, speed, pas);
        m_Target = (Transform)pas[0];
        float distance = Vector3.Distance(m_Target.position, m_Transfom.position);
        // For example, at distance 10 both speeds are 8, and the climb lasts 8 / 5 = 1.6 s before
        // homing starts.
        m_SpeedY = distance * 0.8f;
        m_SpeedX = distance * 0.8f;
        // The direction keeps the height difference, so the forward part of the motion also tilts
        // toward the target's y.
        m_Dir = m_Target.position - m_Transfom.position;
        m_Dir.Normalize();
        m_GravityModel = true;
    }

    protected override void Move()
    {
        if (m_GravityModel)
        {
            if (m_SpeedY > 0)
            {
                m_SpeedY += m_Gravity * Time.deltaTime;
            }
            else
            {
                m_GravityModel = false;
            }

            m_Delta = (m_Dir * m_SpeedX + Vector3.up * m_SpeedY) * Time.deltaTime;
            m_Transfom.LookAt(m_Transfom.position + m_Delta);
            m_Transfom.position += m_Delta;
        }
        else
        {
            m_Transfom.LookAt(m_Target);
            m_Transfom.position += m_Transfom.forward * m_Speed * Time.deltaTime;
        }
    }
}
