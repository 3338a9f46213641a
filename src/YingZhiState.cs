/*
 * Stiff from a hit (ACTION_YINGZHI, or hit while casting the active skill): one of the two hit clips; no skill
 * starts until it ends (then Idle).
 */
using System.Collections.Generic;

public class YingZhiState : UnitState
{
    private List<AnimationData> m_SecondDatas;

    public YingZhiState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = false;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.YING_ZHI01);
        m_SecondDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.YING_ZHI02);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        if (UnityEngine.Random.Range(0, 1f) > 0.5f && m_Owner.AnimationComp.IsExistThisAnimation(AnimationEnum.injured1))
        {
            m_Owner.AnimationComp.Play(m_SecondDatas);
        }
        else
        {
            m_Owner.AnimationComp.Play(m_AnimationDatas);
        }
    }

    public override void Destroy()
    {
        foreach (AnimationData item in m_SecondDatas)
        {
            item.Destroy();
        }
        m_SecondDatas.Clear();
        m_SecondDatas = null;
        base.Destroy();
    }
}
