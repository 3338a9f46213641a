/*
 * Spawns a clone of the Trigger's unit through UnitManager and positions it in a callback. Options
 * come from Ext: extraHurt defaults to 1, inheritHp to 0, invincible to false, and stance to 0.
 * Parameter1 and Parameter2 are passed straight to CreateCloneOfUnit. The callback places and
 * orients the clone according to stance, then shows the clone effect at its final position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 生成一个角色(A)的复制，该复制会自动朝向 Targets[0]
/// </summary>
public class CommandCloneOfUnit : BaseCommand
{

    public CommandCloneOfUnit()
    {
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        Dictionary<string, string> ext = SwitchUtil.ExtConfigAnalysis(OPerationData.Ext);
        
        float extraHurt = 1;       // 额外伤害
        if (ext.ContainsKey("extraHurt"))
        {
            extraHurt = float.Parse(ext["extraHurt"]);
        }

        float inheritHp = 0;  // 继承比例
        if (ext.ContainsKey("inheritHp"))
        {
            inheritHp = float.Parse(ext["inheritHp"]);
        }

        bool invincible = false;  // 无敌
        if (ext.ContainsKey("invincible"))
        {
            // Only the exact string "1" turns invincibility on; any other value leaves it false.
            invincible = ext["invincible"].Equals("1") ? true : false;
        }

        int stance = 0;     // 站位 
        if (ext.ContainsKey("stance"))
        {
            stance = int.Parse(ext["stance"]);
        }
        else
        {
            // When stance is missing it stays 0, and no case in the switch handles 0, so the clone
            // keeps the position it was created with.
            Debug.LogError("找不到站位信息！");
        }

        UnitManager.GetInstance().CreateCloneOfUnit(Trigger, OPerationData.Parameter1, OPerationData.Parameter2, inheritHp, extraHurt, invincible, (Unit unit) =>
        {
            Vector3 pos = Trigger.Owner.GetPosition();
            // The owner's position is flattened to y = 0 before any offset is added.
            pos.y = 0.0f;
            switch (stance)
            {
                case 1:
                    {
                        // Stance 1 needs a non-empty Targets list, because it places the clone
                        // past Targets[0].
                        Unit tar = Targets[0];
                        float d = Vector3.Distance(tar.GetPosition(), Trigger.Owner.GetPosition());
                        Vector3 dir = tar.GetPosition() - Trigger.Owner.GetPosition();
                        dir.Normalize();
                        // The offset runs along the owner-to-target direction. For example, a
                        // distance of 5, radii of 0.5 and 0.5, and an attack distance of 2 put the
                        // clone 8 units from the owner.
                        unit.SteeringComp.SetPosition(pos + (d + tar.GetRadius() + unit.GetRadius() + unit.AttributeComp.Prop.GetRealProp(UnitPropType.ATK_DISTANCE)) * dir);
                        unit.SteeringComp.FaceTo(tar);
                        break;
                    }
                case 2:
                    {
                        unit.SteeringComp.SetPosition(pos);
                        // Stance 2 puts the clone at the owner's flattened position with the
                        // owner's rotation.
                        unit.SteeringComp.FaceTo(Trigger.Owner.transform.rotation);
                        break;
                    }
                case 3:
                    {
                        // Stance 3 puts the clone in front of the owner by the sum of both radii,
                        // with a random sideways shift of up to 1 unit along the owner's right
                        // axis.
                        Vector3 gotoPos = pos + Trigger.Owner.transform.right * Random.Range(-1.0f, 1.0f) + Trigger.Owner.transform.forward * (unit.GetRadius() + Trigger.Owner.GetRadius());
                        unit.SteeringComp.SetPosition(gotoPos);
                        unit.SteeringComp.FaceTo(Trigger.Owner.transform.forward);
                        break;
                    }
            }

            // The effect uses the clone's position after placement, so it appears where the clone
            // ended up.
            EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_CLONE_SHOW_HIDE, unit.GetPosition(), Vector3.zero, 0);
        });
    }
}
