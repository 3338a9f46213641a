/*
 * Adds nothing beyond the base command, because its override only forwards to the base execution.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandShareHurt : BaseCommand
{
    public CommandShareHurt()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
    }
        
    #endregion
}
