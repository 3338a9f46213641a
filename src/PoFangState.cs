/*
 * Guard broken (a block taken too much damage or hit with ACTION_POFANG): the block's end clip and the guard-break
 * effect; then Idle.
 */
using System.Collections.Generic;

public class PoFangState : UnitState
{
    public PoFangState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = false;

        m_AnimationDatas = new List<AnimationData>()
        {
            new AnimationData(AnimationEnum.block1)
        };
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.AnimationComp.Play(m_AnimationDatas);

        EffectManager.GetInstance().ShowGeneralEffect(m_Owner, EffectManager.EFFECT_PO_FANG);
    }
}
