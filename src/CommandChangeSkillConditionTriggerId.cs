/*
 * Attaches extra condition child commands to the skills listed in RalateSkillList. For each listed
 * skill owned by the Trigger's unit, every grow command receives the commands that CommandLibrary
 * returns for the id in Parameter1. The base execution step is not called.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 换条件触发ID
/// </summary>
public class CommandChangeSkillConditionTriggerId : BaseCommand
{

    public CommandChangeSkillConditionTriggerId()
    {
    }



    /// <summary>
    /// 执行具体命令
    /// </summary>
    /// <param name="Trigger"></param>
    /// <param name="Targets"></param>
    /// <param name="Params"></param>
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        string skillidlist = OPerationData.RalateSkillList;
        int commandid = (int)OPerationData.Parameter1;  //传递过来的支命令.
        // Each '#'-separated entry must parse as an int; an empty entry from a doubled or trailing
        // '#' makes int.Parse throw.
        string[] skillArray = skillidlist.Split('#');
        BaseSkill tem_skill = null;
        List<BaseCommand> tem_command_list = null;
        List<BaseCommand> zhe_command_list = null;

        foreach (string tem_skillId in skillArray)
        {
            int tem_skillIdInt = int.Parse(tem_skillId);
            tem_skill = Trigger.Owner.SkillComp.GetSkillById(tem_skillIdInt);

                tem_command_list = tem_skill.SkillGrowInfo.Commands;

                foreach (BaseCommand tem_command in tem_command_list)
                {
                     // The library lookup runs once for each grow command, not once for the whole
                     // call.
                     zhe_command_list = CommandLibrary.GetIntance().GetCommand(commandid);
                    //转的命令.
                    tem_command.AddConditionChildCommands(zhe_command_list);
                }

        }
    }
}
