/*
 * Block state: WhenBeHurt feeds hit values into ReceiveDamage, and IsCanBlock decides whether the
 * block holds or breaks into PoFang.
 */
using System.Collections.Generic;
using EnumLibrary;


public class BlockState : UnitState
{
    private float m_ReceiveDamage;		//临时变量用来记录格挡状态下受到的伤害
    private float m_BlockTime;		//格挡状态的表现时间

    public BlockState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = false;

        // blockTime is read once here; block0 lasts that long, then block1 plays.
        m_BlockTime = m_Owner.AttributeComp.Prop.Config.blockTime;
        m_AnimationDatas = new List<AnimationData>()
        {
          new AnimationData(AnimationEnum.block0,m_BlockTime) ,
          new AnimationData(AnimationEnum.block1)
        };
    }

    /// <summary>
    /// Releases the animation data built in the constructor; this override does not call the base
    /// Destroy.
    /// </summary>
    public override void Destroy()
    {
        m_Owner = null;
        foreach (AnimationData item in m_AnimationDatas)
        {
            item.Destroy();
        }
        m_AnimationDatas.Clear();
        m_AnimationDatas = null;
    }

    //格挡状态下所受到的伤害
    public float ReceiveDamage
    {
        get { return m_ReceiveDamage; }
        set { m_ReceiveDamage = value; }
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        // Each block starts with a fresh damage total.
        m_ReceiveDamage = 0;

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

    //是否处于能够格挡的状态
    public bool IsCanBlock()
    {
        // The total must exceed BLOCK_MAX_DAMAGE to break; with a max of 100, hits of 60 then 50
        // reach 110, so this resets the total and returns false.
        if (m_ReceiveDamage > m_Owner.AttributeComp.Prop.GetRealProp(UnitPropType.BLOCK_MAX_DAMAGE))
        {
            m_ReceiveDamage = 0;
            return false;
        }

        return true;
    }
}
