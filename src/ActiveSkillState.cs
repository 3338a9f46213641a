/*
 * State held while an active skill plays: AnimationStart enters it with the casting skill when
 * skill1 starts, Enter shows the skill progress bar and sets IsBaTi if the skill's config asks,
 * and Exit clears that flag.
 */
using FenveRen;
using EnumLibrary;



public class ActiveSkillState : UnitState
{
    private BaseSkill m_Skill;

    public ActiveSkillState(Unit role,UnitStateType state) : base(role,state)
    {
		this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
		OutOfControl = false;
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        // ps[0] must be a BaseSkill; Exit reads it again, so Exit assumes Enter ran first.
        m_Skill = (BaseSkill)ps[0];
        if (m_Skill.Config.isBaTi)
        {
            IsBaTi = true;
        }
        
        // Bar length comes from the owner's CastingSkill, whose AnimationData needs at least two
        // entries.
        float time = m_Owner.CastingSkill.SkillEditorConfig.AnimationData[1].LifeTime;
        m_Owner.SkillProgressBar.Show(time);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Exit()
    {
        base.Exit();
        
        //清除一下记录的上一个技能
        if (m_Skill.Config.isBaTi)
        {
            IsBaTi = false;
        }
        m_Skill = null;
    }

    public override void Pause()
    {
        base.Pause();
    }

    public override void Resume()
    {
        base.Resume();
    }
}
