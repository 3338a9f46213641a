/*
 * Computes a heal for each target and broadcasts all the heals together as CureInfo records. Each
 * heal combines the command's two operation parameters with the healer's and the target's cure
 * bonuses. Params[0] and Params[1] are optional and supply the skill id and bullet config copied
 * into every record.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandCure : BaseCommand
{
    public CommandCure()
    {

    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        int skillId = 0;
        if (Params.Length > 0)
        {
            skillId = (int)Params[0];
        }

        BulletEditorConfigItem itemConfig = null;
        if (Params.Length > 1)
        {
            itemConfig = (BulletEditorConfigItem)Params[1];
        }

        float plusValue = Trigger.GetRealProp(UnitPropType.CURE_ATTACH_VALUE);
        float plusPercent = Trigger.GetRealProp(UnitPropType.CURE_ATTACH_PERCENT);

        List<CureInfo> cureInfos = new List<CureInfo>();
        foreach (Unit target in Targets)
        {
            float plusValue1 = target.AttributeComp.Prop.GetRealProp(UnitPropType.CURED_ATTACH_VALUE);
            float plusPercent1 = target.AttributeComp.Prop.GetRealProp(UnitPropType.CURED_ATTACH_PERCENT);
            float maxHp = target.AttributeComp.Prop.GetRealProp(UnitPropType.HP_MAX);
            // Flat base plus a share of the target's max HP; e.g. Parameter1 50 and Parameter2 0.1
            // on 1000 max HP give 150.
            float cureValue = OPerationData.Parameter1 + OPerationData.Parameter2 * maxHp;
            // Summed percent bonuses scale the base, then both flat bonuses are added; e.g. 150
            // with percents 0.1 and 0.1 and flats 5 and 5 gives 150 + 30 + 10 = 190.
            cureValue = cureValue + cureValue * (plusPercent + plusPercent1) + plusValue + plusValue1;

            // Negative bonuses can push the result low, but every heal is at least 1.
            if (cureValue < 1)
                cureValue = 1;

            CureInfo info = new CureInfo();
            info.TriggerId = Trigger.Uid;
            info.TriggerSkillId = skillId;
            info.CureId = target.UID;
            info.CureType = CureType.CURE_SKILL;
            // The cast truncates toward zero, so 190.9 becomes 190.
            info.CureValue = (int)cureValue;
            info.CureBullet = itemConfig;
            cureInfos.Add(info);
        }

        BroatcastCureInfo(cureInfos);
    }
}
