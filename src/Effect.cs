/*
 * Runs one pooled particle effect for a lifetime taken from its config. Init scales and restarts
 * every child ParticleSystem, Update counts unpaused time and asks EffectManager to remove the
 * effect once the lifetime is reached, and Destroy undoes the scaling before returning the
 * transform to the pool.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    public float m_LifeTime;
    public float m_PassTime;
    public bool m_Pause;
    public int m_Uid;
    public bool m_IsReverse;
    ParticleSystem[] m_ParticleSystems;
    Transform m_Transform;
    EffectEditorConfigItem m_Config;

	public int TriggerId;	//截止该类型，创建它的实体编号
	public int TargetId;	//截止该类型，creator瞄准的实体编号


	public void Destroy()
	{
        foreach (ParticleSystem ps in m_ParticleSystems)
        {
            // Divides out the factor that Init multiplied in, so a pooled instance goes back to
            // its prefab size; with ScaleW 2, a start size of 1 became 2 and returns to 1.
            ps.startSize /= m_Config.ScaleW;
        }
        PoolTool.Despawn(m_Transform);

		m_ParticleSystems = null;
		m_Transform = null;
		m_Config = null;
	}
	
	public void Awake()
	{
	}
	
	public void Start()
    {
	}

    public EffectEditorConfigItem Config
    {
        get { return m_Config; }
    }

    public void Reverse(int direction)
    {
        if (m_IsReverse)
        {
            // Flips only when the sign of x disagrees with the request: -1 wants negative x and 1
            // wants positive x. Any other direction leaves the scale alone.
            if ((direction == -1 && m_Transform.localScale.x > 0) || (direction == 1 && m_Transform.localScale.x < 0))
            {
                m_Transform.localScale = new Vector3(-m_Transform.localScale.x, m_Transform.localScale.y, m_Transform.localScale.z);
            }
        }
    }

	public void Init(EffectEditorConfigItem config, int uid)
	{
        m_ParticleSystems = GetComponentsInChildren<ParticleSystem>();
        m_Transform = transform;
        m_Config = config;
        if (m_Config == null)
        {
            Debuger.LogError("m_Config is null");
        }
        m_Uid = uid;
        m_PassTime = 0;
        m_LifeTime = config.LifeTime;
        m_IsReverse = m_Config.IsReverse;
        m_Pause = false;

        // Clearing with true also resets child systems, and time is zeroed, so a reused pooled
        // instance replays from the start.
        foreach (ParticleSystem ps in m_ParticleSystems)
        {
            ps.Clear(true);
            ps.startSize *= m_Config.ScaleW;
            ps.time = 0.0f;
            ps.Play(true);
        }
	}

    public void Update()
    {
        if (m_Pause)
        {
            return;
        }
        // Time stops adding up while paused, so a paused stretch does not count toward the
        // lifetime.
        m_PassTime += Time.deltaTime;
        if (m_PassTime >= m_Config.LifeTime)
        {
            EffectManager.GetInstance().Remove(this);
        }
    }

    public void Pause()
    {
        m_Pause = true;
        foreach (ParticleSystem ps in m_ParticleSystems)
        {
            ps.Pause(true);
        }
    }

    public void Resume()
    {
        m_Pause = false;
        foreach (ParticleSystem ps in m_ParticleSystems)
        {
            ps.Play(true);
        }
    }
}
