/*
 * Removes one limiting buff from the trigger's own unit. It scans the owner's buffs from the end
 * of the list backward and takes the first whose state has any of the four limit flags set. That
 * buff id is then sent to the buff manager for removal from the trigger's uid.
 */
using System.Collections.Generic;

using UnityEngine;

public class CommandIgnoreActionLimit : BaseCommand
{
    public CommandIgnoreActionLimit()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        List<Buff> limitBuff = Trigger.Owner.BuffComp.Buffs;
        int count = limitBuff.Count;
        Buff buff;
        int buffId = 0;
        int i= count - 1;
        while(i>=0)
        {
            buff = limitBuff[i];
            if((buff.State.IsDizziness)||
               (buff.State.CanNotMove)||
               (buff.State.Undisplay)||
                (buff.State.AttackFriend))
            {
                buffId = buff.Config.id;
                // Only the first match found from the end is removed, even when several buffs
                // qualify.
                break;
            }
            i--;
        }
        // An id of 0 stands for nothing found, so a matching buff whose id is 0 or less is never
        // removed.
        if(buffId>0)
        {
            List<BattleBuffManager.RemoveBuffInfo> BufflIst = new List<BattleBuffManager.RemoveBuffInfo>();
            BattleBuffManager.RemoveBuffInfo removeInfo = new BattleBuffManager.RemoveBuffInfo();
            removeInfo.BuffId = buffId;
            removeInfo.TargetId = Trigger.Uid;
            BufflIst.Add(removeInfo);
            BattleBuffManager.GetInstance().GameRemoveBuffList(BufflIst);
        }
    }
        
    #endregion
}
