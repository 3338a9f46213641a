/*
 * The base of a unit's states (UnitStateComponent keeps one of each): which state it is, its owner, the clips it
 * plays and the flags the battle reads while a unit is in it (can it be hit by harmful skills, by damage or healing
 * over time, by action-changing buffs; is it super-armoured (BaTi) or out of control).
 */
using System.Collections.Generic;

public class UnitState
{
    protected Unit m_Owner;
    protected List<AnimationData> m_AnimationDatas;
    private UnitStateType m_State;

    public UnitState(Unit owner, UnitStateType state)
    {
        m_Owner = owner;
        m_State = state;
    }

    public UnitStateType State
    {
        get { return m_State; }
    }

    public bool ConduceSkillEnable { get; set; }        // helpful skills reach the unit
    public bool HarmfulSkillEnable { get; set; }        // harmful skills and hits reach the unit
    public bool HotBuffEnable { get; set; }             // heal / damage over time ticks
    public bool DotBuffEnable { get; set; }
    public bool ChangeActionBuffEnable { get; set; }    // buffs that change the action (control) can be added
    public bool IsBaTi { get; set; }                    // hits do not interrupt
    public bool OutOfControl { get; set; }              // no skill can start

    public virtual void Enter(params object[] ps)
    {
    }

    public virtual void Exit()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Pause()
    {
    }

    public virtual void Resume()
    {
    }

    public virtual void Destroy()
    {
        m_Owner = null;
        if (m_AnimationDatas != null)
        {
            foreach (AnimationData item in m_AnimationDatas)
            {
                item.Destroy();
            }
            m_AnimationDatas.Clear();
            m_AnimationDatas = null;
        }
    }
}
