/*
 * Charges an active skill's cooldown meter each frame and reports its progress to the battle UI.
 * The meter fills until it reaches the configured length, and then the skill counts as ready. Once
 * the configured trigger count is used up, the meter and its per-frame charging stop for good.
 * During the animation, the owner is told when the skill starts. On the last animation step, a
 * directed skill picks its targets again and is either cast or broken off.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveSkill : BaseSkill
{
    public ActiveSkill(SkillConfig conf, Unit owner) : base(conf, owner)
    {
        // Each active skill creates a progress bar for its owner, and the meter starts charging at
        // the normal rate of 1.
        BattleUIManager.Instance.CreateSkillProgressBar(owner);
        m_Rate = 1.0f;
        if (m_Config.extConfigs.ContainsKey(SkillExtType.HighLightTarget))
        {
            m_IsHighLightTarget = true;
        }
    }

    /// <summary>
    /// When a nonzero configured trigger count is reached, a hero's SP bar is emptied and CurCD is
    /// reset to 0. This happens before m_IsTriggerCountLimit is set, because the CurCD setter
    /// ignores every write once that flag is on.
    /// </summary>
    protected override short TriggerCount
    {
        get
        {
            return m_TriggerCount;
        }
        set
        {
            m_TriggerCount = value;
            if (m_Config.triggerCount != 0 && m_TriggerCount >= m_Config.triggerCount)
            {
                if (m_Owner.Type == UnitType.Hero)
                {
                    BattleUIManager.Instance.RefreshSP(m_Owner, 0);
                    CurCD = 0;
                }
                m_IsTriggerCountLimit = true;
                m_IsActive = false;
            }
        }
    }

    public override float CurCD
    {
        get
        {
            return m_CurCD;
        }
        // The value is clamped to the range 0 to cdTimeLength, and the skill is active only while
        // the meter is full. For a hero, the bar shows CurCD / cdTimeLength, so with a length of
        // 10 and a value of 4 the bar shows 0.4.
        set
        {
            if (m_IsTriggerCountLimit)
            {
                return;
            }
            bool wasActive = m_IsActive;
            m_CurCD = value;
            if (m_CurCD < 0)
            {
                m_CurCD = 0;
            }
            if (m_CurCD >= m_Config.cdTimeLength)
            {
                m_CurCD = m_Config.cdTimeLength;
                m_IsActive = true;
            }
            else
            {
                m_IsActive = false;
            }
            if (m_Owner.Type == UnitType.Hero)
            {
                // "eng_full" is sent only when the meter goes from not full to full, not on every
                // write while it stays full.
                if (m_IsActive && !wasActive)
                {
                    SkillEvent cevent = new SkillEvent("eng_full");
                    cevent.TriggerUid = Owner.AttributeComp.Prop.Uid;
                    LEventManager.GetInstance().DispatchEvent(cevent);
                }
                BattleUIManager.Instance.RefreshSP(m_Owner, CurCD / m_Config.cdTimeLength);
            }
        }
    }

    public override void Execute()
    {
        // The skill runs and the completion effect plays only while the battle allows active
        // skills to trigger.
        if (BattleApp.Instance.CanTriggerActiveSkill)
        {
            OnExecute();
            ShowCommonEffect();
        }
    }

    private void ShowCommonEffect()
    {
        EffectManager.GetInstance().ShowGeneralEffect(m_Owner, EffectManager.EFFECT_SKILL_PROGRESS_COMPLETED, 0, null);
    }

    /// <summary>
    /// The meter charges only while it is not full and the trigger limit has not been hit. Each
    /// frame adds deltaTime × m_Rate × (1 + SP_RECOVER_SPEED_PERCENT); for example, 0.02 × 1 × 1.5
    /// adds 0.03.
    /// </summary>
    public override void UpdateX()
    {
        if (m_IsTriggerCountLimit)
        {
            return;
        }
        if (!m_IsActive)
        {
            CurCD += Time.deltaTime * m_Rate * (1+m_Owner.AttributeComp.Prop.GetRealProp(UnitPropType.SP_RECOVER_SPEED_PERCENT));
        }
    }

    /// <summary>
    /// Moves the skill's effects, the highlight targets and the owner onto the given camera layer.
    /// </summary>
    public void ChangeLayer(int layer)
    {
        for (int i = 0; i < m_Effects.Count; i++)
        {
            BattleCameraManager.GetInstance().ChangeLayer(m_Effects[i].transform, layer);
        }
        List<Unit> all = new List<Unit>();
        all.AddRange(FindHighLightTarget());
        all.Add(m_Owner);
        BattleCameraManager.GetInstance().ChangeLayer(all, layer);
    }

    public void ChangeCdRate(float rate)
    {
        m_Rate = rate;
    }

    /// <summary>
    /// With the HighLightTarget extension, the owner's AI picks from the units that AssistTool
    /// returns for the command selector config. Otherwise the command-based target search is used.
    /// </summary>
    public List<Unit> FindHighLightTarget()
    {
        if (m_IsHighLightTarget)
        {
            return m_Owner.AiComp.FindTargets(AssistTool.GetAllUnitOnIndecisive(m_CmdSelectorConfig, m_Owner.AttributeComp.Prop), this);
        }
        return FindTargetsByCmd();
    }

    public override void AnimationStartCallBack(byte step)
    {
        base.AnimationStartCallBack(step);
        if (step == 0)
        {
            m_Owner.OnSkillStart(this);
        }
        // Only the last animation step decides the outcome. A directed skill with no targets is
        // broken off, and a hero is shown a missing-target tip. Every other case casts the skill
        // and reports that the guide step is complete.
        if (m_CurAnimationStep == m_SkillEditorConfig.AnimationData.Count - 1)
        {
            if (m_Config.directivity)
            {
                FindTargetsByCmd();
                if (m_Targets.Count == 0)
                {
                    if (m_Owner.Type == UnitType.Hero)
                    {
                        BattleUIManager.Instance.ShowTipsWhenMissingTarget(m_Owner.AttributeComp.Prop);
                    }
                    m_Owner.BreakSkill();
                }
                else
                {
                    m_Owner.OnSkillCast();
                    BattleApp.Instance.ActiveSkillGuideCompleted(this);
                }
            }
            else
            {
                m_Owner.OnSkillCast();
                BattleApp.Instance.ActiveSkillGuideCompleted(this);
            }
        }
    }

    public override void Break()
    {
        // After the base break handling, the charge is adjusted through ChangeCdByPercent with
        // -0.3.
        base.Break();
        ChangeCdByPercent(-0.3f);
    }

    /// <summary>
    /// This is the charge-speed multiplier. It is 1 by default and is replaced by ChangeCdRate.
    /// </summary>
    private float m_Rate;
    private bool m_IsHighLightTarget;
}
