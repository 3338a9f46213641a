/*
 * Puts units chosen by a second target selector into the be-sneered AI mode, aimed at the
 * trigger's owner, for a time given by the second parameter. The selector id is the first
 * parameter, and selection runs with the skill whose id is in Params[0]. The incoming Targets list
 * is not used.
 */
using System.Collections.Generic;
using UnityEngine;
using EnumLibrary;
using EnumDefine;

public class CommandSneer : BaseCommand
{
    public CommandSneer()
    {
        
    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        int skillId = (int)Params[0];
        // The cast truncates, so 12.0 selects selector 12.
        int extTargetSelecorId = (int)OPerationData.Parameter1;
        float frozenTime = OPerationData.Parameter2;

        TargetSelectorConfig selectorConfig = TargetSelectorConfig.dic[extTargetSelecorId];
        // The selector is created from the config's AOE type, and Select then receives that
        // config.
        TargetSelector extSelector = Factory.CreateTargetSelector(selectorConfig.aOEType);
        BaseSkill skill = Trigger.Owner.SkillComp.GetSkillById(skillId);
        List<Unit> extTargets = extSelector.Select(selectorConfig, Trigger, skill.Config, null);

        for (int i = 0, iMax = extTargets.Count; i < iMax;++i )
        {
            extTargets[i].AiComp.ChangeActionModel(ActionModel.BE_SNEER_MODEL, new object[] { Trigger.Owner, frozenTime });
        }
    }

    #endregion
}
