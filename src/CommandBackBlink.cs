/*
 * Moves the first target by Parameter1 units, in the first of four directions relative to its own
 * facing that lands inside the battle area. The blink effect shows at its starting position before
 * any move. If no direction qualifies, the target stays put. The move goes through the target's
 * SteeringComp, not the trigger's.
 */
using UnityEngine;
using System.Collections.Generic;
using EnumLibrary;
/// <summary>
/// 瞬移到目标身后
/// </summary>
public class CommandBackBlink : BaseCommand
{
    public CommandBackBlink() : base()
	{

    }
    /// <summary>
    /// 开始瞬移
    /// </summary>
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        //获取目标单位
        if (Targets.Count == 0)
            return;
        // An empty list has already ended the command; only the first target is ever moved.
        var target = Targets[0];
        //播放瞬移特效
        EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_BLINK, target.GetPosition(), Vector3.zero);
        //获取目标瞬移方向
        Vector3 target_forward = -target.transform.forward;
        
        // Distance comes straight from Parameter1; e.g. 3, with the target at the origin facing
        // +z, tries (0,0,-3) first.
        float distance = OPerationData.Parameter1;
        //获取瞬移目标点
        Vector3 toPos = target.GetPosition() + target_forward * distance;
        #region 移动到目标位置，如果目标位置不在战斗区域。则选择其它可用方向位置，如果都不满足条件，则不移动,优先级后前右左
        //判断目标点是否在战斗区域内
        if (BattleApp.Instance.InBattleArea(toPos))
        {
            //直接传送到这个位置
            target.SteeringComp.SetPosition(toPos);
        }
        else
        {
            //后方不行
            target_forward = -target_forward;
            // The second try flips to the front, e.g. (0,0,3), still measured from the unmoved
            // position.
            toPos = target.GetPosition() + target_forward * distance;
            if (BattleApp.Instance.InBattleArea(toPos))
            {
                //直接传送到这个位置
                target.SteeringComp.SetPosition(toPos);
            }
            else
            {
                // The third try uses transform.right and the fourth its negation, each measured
                // from the original position.
                target_forward = target.transform.right;
                toPos = target.GetPosition() + target_forward * distance;
                if (BattleApp.Instance.InBattleArea(toPos))
                {
                    target.SteeringComp.SetPosition(toPos);
                }
                else
                {
                    target_forward = -target_forward;
                    toPos = target.GetPosition() + target_forward * distance;
                    if (BattleApp.Instance.InBattleArea(toPos))
                    {
                        target.SteeringComp.SetPosition(toPos);
                    }
                }
            }
        }
        #endregion
    }
}
