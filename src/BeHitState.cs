/*
 * Hit reaction state, entered by WhenBeHurt only from Idle and left for Idle when its animation
 * list ends; Enter picks one of two hit animations at random.
 */
using UnityEngine;

public class BeHitState : UnitState
{
    public BeHitState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = false;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.BE_HIT01);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        // Roughly an even split: above 0.5 plays BE_HIT01; otherwise BE_HIT02 plays only when the
        // model has an injured1 clip, so a roll of 0.3 on a model without it still plays BE_HIT01.
        float randomValue = UnityEngine.Random.Range(0, 1f);
        
        if (randomValue > 0.5f)
        {
            m_Owner.AnimationComp.Play(m_AnimationDatas);
        }
        else
        {
            if(m_Owner.AnimationComp.IsExistThisAnimation(AnimationEnum.injured1))
                m_Owner.AnimationComp.Play(AnimationDataManager.GetInstance().GetData(AnimationDataEnum.BE_HIT02));
            else
                m_Owner.AnimationComp.Play(m_AnimationDatas);
        }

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
