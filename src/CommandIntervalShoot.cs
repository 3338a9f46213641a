/*
 * Fires one bullet per target, staggered in time: target i fires after i times the first operation
 * parameter seconds. With an interval of 0.2, three targets fire at 0, 0.2 and 0.4. The skill and
 * bullet config come from Params[0] and Params[1], and the bullet target selector is looked up
 * once from the skill's extra config.
 */
using System.Collections.Generic;

using UnityEngine;

public class CommandIntervalShoot : BaseCommand
{
    public CommandIntervalShoot()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        BaseSkill skill = (BaseSkill)Params[0];
        BulletEditorConfigItem bulletConfig = (BulletEditorConfigItem)Params[1];

        float intervalTime = OPerationData.Parameter1;

        TargetSelectorConfig selectorConfig = TargetSelectorConfig.dic[(int.Parse(skill.ExtConfigs[SkillExtType.BulletTargetSelectorId]))];

        for (int i = 0, iMax = Targets.Count; i < iMax; ++i)
        {
            // Copied into a local so each timer callback captures its own target rather than the
            // loop index.
            Unit target = Targets[i];
            NormlTimerEvent eve = new NormlTimerEvent();
            eve.CallbackEvent = () =>
            {
                // This check runs when the timer fires, not when it is scheduled.
                if (target != null && skill != null)
                {
                    Factory.CreateBullet(bulletConfig, Trigger, target, skill, selectorConfig);
                }

            };
            BattleApp.Instance.TimerMgr.AddTimer(i * intervalTime, eve, TimerType.Once); 
        }
    }
        
    #endregion
}
