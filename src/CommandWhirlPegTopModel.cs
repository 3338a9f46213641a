/*
 * Switches the trigger's owner into whirl peg-top AI mode with both operation parameters, without
 * calling the base execution or checking targets.
 */
using System.Collections.Generic;
using EnumLibrary;

public class CommandWhirlPegTopModel : BaseCommand
{
    public CommandWhirlPegTopModel()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        Trigger.Owner.AiComp.ChangeActionModel(ActionModel.WHIRL_PEG_TOP_MODEL, new object[] { OPerationData.Parameter1, OPerationData.Parameter2});
    }
}
        
    #endregion
