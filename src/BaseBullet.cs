/*
 * Base component for skill projectiles. Init stores the owner, the display effect, the skill
 * config and the commands, and builds a selector for the impact area; SetMotor attaches the
 * BulletMotor that moves the bullet. Each frame Update calls BombCheck unless paused, and
 * subclasses override BombCheck and Bomb to decide when to hit and whom. A hit runs the stored
 * commands through ExecuteCmds and shows effects. End hands the bullet to BulletManager, which
 * calls Destroy.
 */
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;

public class BaseBullet : MonoBehaviour
{
    protected UnitPropData m_OwnerData;
    protected Effect m_Display;
    protected Transform m_DisplayTran;
    protected BulletMotor m_Motor;
    /// <summary>
    /// Ground-plane distance at or below which subclasses treat the target as reached.
    /// </summary>
    protected float m_CollisionThreshold = 0.1f;
    protected float m_Distance;
    protected bool m_IsPause;
    protected EffectEditorConfigItem m_EffectConfig;
    protected TargetSelectorConfig m_BombSelectorConfig;
    protected TargetSelector m_BombSelector;
    protected SkillConfig m_SkillConfig;
    protected List<BaseCommand> m_Cmds;
    protected int Order;

    public BaseBullet()
    {

    }

    public virtual void Destroy()
    {
        EffectManager.GetInstance().Remove(m_Display);
        m_OwnerData = null;
        m_Display = null;
        m_DisplayTran = null;
        m_Motor.Destroy();
        m_Motor = null;
        m_EffectConfig = null;
        m_BombSelectorConfig = null;
        m_BombSelector = null;
        m_Cmds.Clear();
        m_Cmds = null;
        // Destroying the component removes only this script, not its GameObject.
        GameObject.Destroy(this);
    }

    public virtual void End()
    {
        // Removal goes through the manager, so Destroy runs only for a registered bullet.
        BulletManager.GetInstance().Remove(this);
    }

    public virtual void Init(Effect display, UnitPropData ownerData, BaseSkill skill, List<BaseCommand> cmds, TargetSelectorConfig bombSelectorConfig, EffectEditorConfigItem effectConfig, params object[] pas)
    {
        m_OwnerData = ownerData;
        m_Display = display;
        m_DisplayTran = m_Display.transform;
        m_SkillConfig = skill.Config;
        Order = skill.CommandIndex;
        m_Cmds = cmds;
        m_BombSelectorConfig = bombSelectorConfig;
        m_EffectConfig = effectConfig;
        // The kind of impact selector comes from the config's aOEType. The extra pas arguments are
        // left for subclasses to read.
        m_BombSelector = Factory.CreateTargetSelector(m_BombSelectorConfig.aOEType);
    }

    public void SetMotor(BulletMotor motor)
    {
        m_Motor = motor;
    }

    private void Update()
    {
        if (m_IsPause)
        {
            return;
        }

        BombCheck();
    }

    public virtual void BombCheck()
    {

    }

    public virtual void Bomb()
    {

    }

    /// <summary>
    /// With more than one command, each is delayed by 0.1 s per position; for example, three
    /// commands run after 0.1, 0.2 and 0.3 s. A single command runs at once. Nothing runs once the
    /// owner data is null.
    /// </summary>
    protected void ExecuteCmds(List<Unit> targets)
    {
        if (m_OwnerData == null)
        {
            return;
        }

        int cnt = m_Cmds.Count;
        for (int i = 0; i < cnt; i++)
        {
            BaseCommand cmd = m_Cmds[i];
            if (cnt > 1)
            {
                cmd.ExcuteCMDByDelay(m_OwnerData, targets, 0.1f * (i + 1), m_SkillConfig.id, null, Order == 1, false);
            }
            else
            {
                cmd.ExcuteCMD(m_OwnerData, targets, m_SkillConfig.id, null, Order == 1, false);
            }
        }
    }

    protected void ShowBombEffect()
    {
        EffectManager.GetInstance().ShowEffect(m_EffectConfig, m_DisplayTran.position, Vector3.zero, 0);
    }

    protected void ShowBeHitEffect(List<Unit> targets)
    {
        for (int i = 0, icnt = targets.Count; i < icnt; i++)
        {
            EffectManager.GetInstance().ShowEffect(m_EffectConfig, targets[i], 0);
        }
    }

    /// <summary>
    /// Projects the display position onto the x/z ground plane used for distance checks and target
    /// selection.
    /// </summary>
    public Vector2 Get2DPosition()
    {
        return new Vector2(m_DisplayTran.position.x, m_DisplayTran.position.z);
    }

    public Vector3 Position
    {
        get
        {
            return m_DisplayTran.position;
        }
        set
        {
            m_DisplayTran.position = value;
        }
    }

    /// <summary>
    /// Pausing stops both this component's BombCheck and the motor's movement, and Resume restores
    /// both.
    /// </summary>
    public virtual void Pause()
    {
        m_IsPause = true;

        m_Motor.Pause();
    }

    public virtual void Resume()
    {
        m_IsPause = false;

        m_Motor.Resume();
    }
}
