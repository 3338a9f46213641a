/*
 * Plays a particle and renderer effect for a configured lifetime, then destroys its GameObject.
 * Init gathers the child particle systems and renderers, scales particle start size by the
 * config's ScaleW and restarts each particle system. It also sets every child material's render
 * queue from the parent UIPanel, or failing that the parent UISprite's draw call, so the effect
 * sorts relative to that UI. Update adds unpaused frame time and calls Destroy once
 * m_Config.LifeTime is reached, so Init must run before the first Update.
 */
using UnityEngine;


public class ModelEffect : MonoBehaviour
{
    public float m_LifeTime; //特效生命周期
    public float m_PassTime; //特效当前的播放时间
    public bool m_Pause; // 是否是暂停状态
    private ParticleSystem[] m_ParticleSystems; //粒子列表
    private Renderer[] m_SkinRender;
    private Transform m_Transform; //模型自身的位移
    private EffectEditorConfigItem m_Config; //模型特效的初始化设置
    public int TriggerId; //触发释放的英雄
    public int TargetId; //锁定目标
    public void Destroy()
    {
        m_ParticleSystems = null;
        m_Transform = null;
        m_Config = null;

        Destroy(gameObject);
    }

    public EffectEditorConfigItem Config { get { return m_Config; } }

    public void Init(EffectEditorConfigItem config, GameObject Parent)
    {
        m_ParticleSystems = GetComponentsInChildren<ParticleSystem>();
        m_SkinRender = GetComponentsInChildren<Renderer>();
        m_Transform = transform;
        m_Config = config;
        m_PassTime = 0;
        m_LifeTime = config.LifeTime;
        m_Pause = false;

        UIPanel panel = null;
        UISprite sprite = null;

        if (Parent != null)
        {
            panel = Parent.GetComponent<UIPanel>();
        }

        // The sprite is looked up only when the parent has no UIPanel, so a panel takes
        // precedence.
        if (panel == null && Parent != null)
        {
            sprite = Parent.GetComponent<UISprite>();
        }

        foreach (ParticleSystem p in m_ParticleSystems)
        {
            p.Clear();
            // The scale multiplies the current size, so a second Init with ScaleW 2 leaves
            // particles at four times their prefab size.
            p.startSize *= m_Config.ScaleW;
            p.time = 0;
            if (panel != null)
            {
                p.renderer.material.renderQueue = panel.CurMaxRenderQ;
            }
            else if (sprite != null && sprite.drawCall != null)
            {
                // One above the sprite's draw call queue: a draw call at 3000 gives the particle
                // material 3001.
                p.renderer.material.renderQueue = sprite.drawCall.renderQueue + 1;
            }

            p.Play();
        }

        foreach (Renderer r in m_SkinRender)
        {
            if (panel != null)
            {
                r.renderer.material.renderQueue = panel.CurMaxRenderQ;
            }
            else if (sprite != null && sprite.drawCall != null)
            {
                r.renderer.material.renderQueue = sprite.drawCall.renderQueue + 1;
            }
        }
    }

    public void Update()
    {
        if (m_Pause) return;

        m_PassTime += Time.deltaTime;

        // While m_Pause is set, time does not accumulate, so paused time does not count toward the
        // lifetime.
        if (m_PassTime >= m_Config.LifeTime)
            Destroy();
    }

}
