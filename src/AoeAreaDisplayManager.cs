/*
 * Shows where a hero's active skill will land while its avatar is held: a circle (general effect EFFECT_CIRCLE_BIG,
 * scaled to the skill's AOE area) on the first target and a foot halo under every target (enemy or friend halo);
 * UpdateX keeps them on the targets as they move. Hide returns every object to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A singleton that holds pooled effect objects between Show and Hide. Show clears whatever was
/// shown before and builds the display at once. UpdateX, called each frame, looks up the targets
/// again every REFRESH_INTERVAL seconds and moves the objects onto them every frame. The pool hands
/// objects back through callbacks, so a halo entry stays null until its transform arrives. A
/// transform that arrives after its entry is gone goes straight back to the pool.
/// </summary>
public class AoeAreaDisplayManager
{
    /// <summary>
    /// m_PassTime is reset to 0, not reduced by the interval, so time past 0.2 s is dropped: at
    /// 0.016 s frames a refresh comes every 13 frames (0.208 s).
    /// </summary>
    private const float REFRESH_INTERVAL = 0.2f;

    private static AoeAreaDisplayManager m_Instance;

    private Unit m_SkillOwner;
    private ActiveSkill m_Skill;
    private Transform m_Circle;
    /// <summary>
    /// Set once per Show, so the circle is asked for only once, even while the pool has not
    /// answered or when its effect config is missing.
    /// </summary>
    private bool m_CircleTried;
    /// <summary>
    /// A null value marks a halo that was asked for but has not arrived from the pool yet.
    /// </summary>
    private Dictionary<Unit, Transform> m_Halos = new Dictionary<Unit, Transform>();
    private List<Unit> m_Targets = new List<Unit>();
    private float m_PassTime;

    private AoeAreaDisplayManager()
    {
    }

    public static AoeAreaDisplayManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new AoeAreaDisplayManager();
        }
        return m_Instance;
    }

    public Unit SkillOwner
    {
        get { return m_SkillOwner; }
    }

    public void Show(Unit owner, ActiveSkill skill)
    {
        // Returns the previous owner's objects to the pool before new ones are asked for.
        Hide();
        if (owner == null || skill == null)
        {
            return;
        }
        m_SkillOwner = owner;
        m_Skill = skill;
        Refresh();
    }

    public void Hide()
    {
        if (m_Circle != null)
        {
            PoolTool.Despawn(m_Circle);
        }
        foreach (Transform halo in m_Halos.Values)
        {
            if (halo != null)
            {
                PoolTool.Despawn(halo);
            }
        }
        m_Halos.Clear();
        m_Targets = new List<Unit>();
        m_Circle = null;
        m_CircleTried = false;
        m_SkillOwner = null;
        m_Skill = null;
        m_PassTime = 0f;
    }

    public void UpdateX()
    {
        if (m_SkillOwner == null)
        {
            return;
        }
        m_PassTime += Time.deltaTime;
        if (m_PassTime >= REFRESH_INTERVAL)
        {
            m_PassTime = 0f;
            Refresh();
        }
        Place();
    }

    // Finds the targets again, gives the new ones a halo and takes the halo from those that left.
    private void Refresh()
    {
        // m_Skill is set here, since Refresh runs only after Show set it, and UpdateX stops once
        // Hide cleared the owner.
        List<Unit> found = m_Skill.FindHighLightTarget();
        m_Targets = found != null ? new List<Unit>(found) : new List<Unit>();
        // Units that lost their target status are collected first, because removing from m_Halos
        // while looping over its keys would throw.
        List<Unit> gone = new List<Unit>();
        foreach (Unit unit in m_Halos.Keys)
        {
            if (unit == null || !m_Targets.Contains(unit))
            {
                gone.Add(unit);
            }
        }
        foreach (Unit unit in gone)
        {
            if (m_Halos[unit] != null)
            {
                PoolTool.Despawn(m_Halos[unit]);
            }
            m_Halos.Remove(unit);
        }
        foreach (Unit unit in m_Targets)
        {
            if (unit != null && !m_Halos.ContainsKey(unit))
            {
                bool enemy = unit.AttributeComp.Prop.Side != m_SkillOwner.AttributeComp.Prop.Side;
                // The null entry stops the next Refresh from asking again while the spawn is
                // pending. If the entry is gone when the transform arrives, it goes back to the
                // pool.
                m_Halos.Add(unit, null);
                Spawn(enemy ? EffectManager.EFFECT_FOOT_HALO_OPPOSITESIDE : EffectManager.EFFECT_FOOT_HALO_OWNSIDE, 1f, delegate(Transform tran)
                {
                    if (m_Halos.ContainsKey(unit))
                    {
                        m_Halos[unit] = tran;
                    }
                    else
                    {
                        PoolTool.Despawn(tran);
                    }
                });
            }
        }
        if (!m_CircleTried)
        {
            m_CircleTried = true;
            float area = 1f;
            TargetSelectorConfig selector;
            // A missing selector or an AOEArea of 0 or less leaves the scale at 1.
            if (TargetSelectorConfig.dic.TryGetValue(m_Skill.Config.cmdTargetSelector, out selector) && selector.AOEArea > 0f)
            {
                area = selector.AOEArea;
            }
            Spawn(EffectManager.EFFECT_CIRCLE_BIG, area, delegate(Transform tran)
            {
                // If Hide ran before the pool answered, the circle is not kept.
                if (m_SkillOwner == null)
                {
                    PoolTool.Despawn(tran);
                }
                else
                {
                    m_Circle = tran;
                }
            });
        }
        Place();
    }

    private void Place()
    {
        foreach (KeyValuePair<Unit, Transform> pair in m_Halos)
        {
            if (pair.Key != null && pair.Value != null && pair.Key.Transform != null)
            {
                pair.Value.position = pair.Key.GetPosition();
            }
        }
        if (m_Circle != null)
        {
            // The circle sits on the first target if it still has a transform, otherwise on the
            // skill owner.
            Unit center = m_Targets.Count > 0 && m_Targets[0] != null && m_Targets[0].Transform != null ? m_Targets[0] : m_SkillOwner;
            if (center.Transform != null)
            {
                m_Circle.position = center.GetPosition();
            }
        }
    }

    private void Spawn(int effectId, float scale, System.Action<Transform> onSpawned)
    {
        EffectEditorConfigItem config;
        // When the effect cannot be spawned, the callback never runs; a halo entry then stays
        // null, and no halo is asked for again for that unit.
        if (!EffectManager.GeneralEffectConfigs.TryGetValue(effectId, out config) || string.IsNullOrEmpty(config.EffectName) || config.EffectName == "EmptyEffect")
        {
            return;
        }
        PoolTool.Spawn(config.EffectName, null, ResType.BattleEffect, delegate(Transform tran)
        {
            // Only x and z take the scale: a config ScaleX of 2 with an area of 3 gives 6, while y
            // keeps ScaleY.
            tran.localScale = new Vector3(config.ScaleX * scale, config.ScaleY, config.ScaleZ * scale);
            onSpawned(tran);
        });
    }

    public void Destroy()
    {
        Hide();
        // Hide runs first so no pooled object is left behind when the singleton is dropped.
        m_Instance = null;
    }
}
