/*
 * Airborne bounce state that plays the FU_KONG animation; WhenBeHurt turns hits in it into
 * FuKongBeHit under the same hit cap as FuKong, and TouchGround moves it to AfterFuKong.
 */
using UnityEngine;

public class BounceState : UnitState
{
    public BounceState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.FU_KONG);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Exit()
    {
        base.Exit();
    }
}
