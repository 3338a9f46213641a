/*
 * Base component that moves a bullet's transform. Init places it at the start position and stores
 * the speed, then each frame Update calls the subclass's Move unless paused.
 */
using UnityEngine;

public class BulletMotor : MonoBehaviour
{
    public bool m_IsPause;
    protected float m_Speed;
    protected Transform m_Transfom;
    protected Vector3 m_BeginPos;

    public BulletMotor()
    {

    }

    public virtual void Destroy()
    {
        m_Transfom = null;
        GameObject.Destroy(this);
    }

    public virtual void Init(Vector3 beginPos, float speed, params object[] pas)
    {
        m_Transfom = transform;
        m_BeginPos = beginPos;
        m_Speed = speed;
        // Because the transform is placed here, the first Move starts from beginPos, not from the
        // object's earlier position.
        m_Transfom.position = m_BeginPos;
    }

    private void Update()
    {
        if (m_IsPause)
        {
            return;
        }

        Move();
    }

    protected virtual void Move()
    {
    }

    public void Pause()
    {
        m_IsPause = true;
    }

    public void Resume()
    {
        m_IsPause = false;
    }
}
