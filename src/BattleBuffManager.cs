/*
 * Lazily created singleton that passes buff traffic from the logic layer to presentation
 * listeners. Creating it subscribes ReceiveBuffInfo to BaseCommand's buff broadcast, and Destroy
 * unsubscribes and clears the instance, so the next GetInstance subscribes again. Incoming buffs
 * already present on their target are merged in place; only new ones go out through GameAddBuff.
 * Removal and property updates are forwarded unchanged to their events.
 */
using UnityEngine;
using System.Collections.Generic;
using S;
using PathologicalGames;
using BattleDataStructLib;
using DataStructLib;
using LuaInterface;

/// <summary>
/// 战斗Buff管理类
/// </summary>
public class BattleBuffManager
{
    private static BattleBuffManager m_Instance;

    public event AddBuff GameAddBuff;
    public event RemoveBuff GameRevomeBuff;
    public event UpdatePlayerProperty GameUpdatePlayerProperty;
    /// <summary>
    /// Sets m_Instance itself, so the object is the singleton as soon as it is built.
    /// </summary>
    private BattleBuffManager()
    {
        BaseCommand.GameBuffInfoBroatcast += new BaseCommand.BuffInfoBroatcast(this.ReceiveBuffInfo);
        m_Instance = this;
    }
    public static BattleBuffManager GetInstance()
    {
        if ( m_Instance == null )
        {
            m_Instance = new BattleBuffManager();
        }
        return m_Instance;
    }
    public class BaseBuffInfo
    {
        public int TargetId;
        public int BuffId;
        public bool IsOverLay;
        public int LayCount;
        public float Duration;
        public float GoneTime=0;
        public int OPId;
        public float PreTriggerTime;
        public BaseCommand ExCommand;
        public int BuffProperty;
        public float BuffRate;
    } 
    #region 逻辑层调用
    /// <summary>
    /// 接收逻辑层Buff信息
    /// </summary>
    /// <param name="InfoList">Info列表</param>
    public void ReceiveBuffInfo(List<BaseCommand.SendBuffInfo> InfoList)
    {
        List<AddBuffInfo> sendInfo = new List<AddBuffInfo>();
        bool canAddBuff;
        AddBuffInfo info;
        List<Buff> buffs;
        // Each buff is compared against all buffs already on its target. A match with isOverLay
        // gains a layer; otherwise its m_DurationTime is set back to 0. Either way the match is
        // not sent on as a new buff.
        foreach ( BaseCommand.SendBuffInfo buff in InfoList )
        {
            buffs = buff.Target.Owner.BuffComp.Buffs;
            info = new AddBuffInfo();
            info.TriggerId = buff.TriggerId;
            info.BuffId = buff.BuffId;
            info.TargetId = buff.Target.Uid;
            canAddBuff = true;
            foreach ( Buff _buff in buffs )
            {
                if (_buff.Config.id == buff.BuffId)
                {
                    if (_buff.Config.isOverLay)
                    {
                        _buff.LayCount++;
                    }else  
                    {
                        _buff.m_DurationTime = 0f;
                    }
                    canAddBuff = false;
                }
            }
            if ( canAddBuff )
            {
                sendInfo.Add(info);
            }
        }
        // Raised whenever there are listeners, even if every incoming buff was merged and the list
        // is empty.
        if (GameAddBuff!=null)
        {
            GameAddBuff(sendInfo);
        }
    }

    private void RemoveOwnBuff(List<RemoveBuffInfo> info)
    {
        GameRemoveBuffList(info);
    }
    /// <summary>
    /// 逻辑层更新属性
    /// </summary>
    public void GameUpdateRoleProperty(List<PropertyUpdateInfo> Info)
    {
        if (GameUpdatePlayerProperty!=null)
        {
            GameUpdatePlayerProperty(Info);
        }
    }
    public void GameRemoveBuffList(List<RemoveBuffInfo> Lists)
    {
        if (GameRevomeBuff != null)
        {
            GameRevomeBuff(Lists);
        }
    }
    /// <summary>
    /// 销毁
    /// </summary> 
    public void Destroy()
    {
        BaseCommand.GameBuffInfoBroatcast -= new BaseCommand.BuffInfoBroatcast(this.ReceiveBuffInfo);
        m_Instance = null;
    }
    #endregion
    #region 逻辑调用表现层的结构体
    /// <summary>
    /// Payload for GameAddBuff. ReceiveBuffInfo fills only TriggerId, TargetId and BuffId, so
    /// IsOverLay and LayCount keep their default values.
    /// </summary>
    public struct AddBuffInfo
    {
        public int TriggerId;
        public int TargetId;
        public int BuffId;
        public bool IsOverLay;
        public int LayCount;
    }
    public struct RemoveBuffInfo
    {
        public int TargetId;
        public int BuffId;
    }
    public delegate void AddBuff(List<AddBuffInfo> info);
    public delegate void RemoveBuff(List<RemoveBuffInfo> info);
    public delegate void UpdatePlayerProperty(List<PropertyUpdateInfo> Info);
    #endregion
}
