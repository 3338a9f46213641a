/*
 * Creates one bullet per target immediately, using the skill and bullet config from Params[0] and
 * Params[1] and the selector config looked up from the skill's bullet selector id. The base
 * execution is not called.
 */
using System.Collections.Generic;

using UnityEngine;

public class CommandShoot : BaseCommand
{
    public CommandShoot()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        BaseSkill skill = (BaseSkill)Params[0];
        BulletEditorConfigItem bulletConfig = (BulletEditorConfigItem)Params[1];

        TargetSelectorConfig selectorConfig = TargetSelectorConfig.dic[(int.Parse(skill.ExtConfigs[SkillExtType.BulletTargetSelectorId]))];

        // No targets means no bullets, but the selector lookup above still runs.
        for (int i = 0, iMax = Targets.Count; i < iMax; ++i)
        {
            Factory.CreateBullet(bulletConfig, Trigger, Targets[i], skill, selectorConfig);
        }
    }
        
    #endregion
}
