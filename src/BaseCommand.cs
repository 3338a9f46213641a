/*
 * Base class for a configured battle operation. It holds one operation config item, works out its
 * parameters from the owner's properties, and runs a tree of child commands. ExcuteCMD runs in a
 * fixed order: it clears the roles gathered by condition checks, runs the condition-check
 * commands, calls the subclass hook OnExcuteCMD, then runs the permanent and one-shot children.
 * Last, it clears the state that condition commands left on the gathered roles. Assigning
 * OPerationData loads the children from CommandLibrary. The static events pass lists of hurt,
 * buff, cure and action results to subscribers such as BattleInfoManager.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 角色操作数据基类
/// </summary>
public class BaseCommand : ICommand
{

    //操作数据ID
    private int _cid;
    //操作数据对应的数据库OP表ID
    private int _OPid;
    //作用属性类型
    public UnitPropType CalPropType = new UnitPropType();
    //作用于伤害还是回复的属性类型
    public SkillAndBuffPropType SkillProp = new SkillAndBuffPropType();
    //操作数据总表
    private OperationDataConfigItem _OPerationData;
    //初始的参数1
    public float InitParameter1;
    //初始的参数2
    public float InitParameter2;
    //对应的状态信息
    public BuffConfig BuffInfo;
    //对应的技能信息
    public RoleCardInfo RoleCard;
    //对应的属性数据
    public UnitPropData UnitData;
    //等级
    private int _CommandLevel = 1;
    //条件触发列表
    private List<Unit> ConditionTriggerRole = new List<Unit>();
    //触发子操作集合
    private List<BaseCommand> ChildCommands = new List<BaseCommand>();
    /// <summary>
    /// One-shot children added through AddChildCommands. TriggerCommands runs them after
    /// ChildCommands and then empties this list.
    /// </summary>
    private List<BaseCommand> TempChildCommands = new List<BaseCommand>();
    //条件触发子操作数据集合
    private List<BaseCommand> ConditionsTriggerList = new List<BaseCommand>();
    //当前操作的索引值
    public int CommandIndex = 0;
    public enum CmdExecutionTime
    {
        EXECUTION_ON_SPECIAL_STATE = 8,     // ExcuteTime code: run on entering a state
    }

    /// <summary>
    /// Static, so one subscriber list is shared by every command instance. Raise it only through
    /// BroatcastHurtInfo.
    /// </summary>
    public delegate void HurtInfoBroatcast(List<HurtInfo> info);
    public static event HurtInfoBroatcast GameHurtInfoBroatCast;
    /// <summary>
    /// A class, not a struct like the other payloads, so receivers see and share the same instance.
    /// </summary>
    public class HurtInfo
    {
        public UnitPropData Attacker;
        public Unit Target;	
        public HurtType HurtType;
        public HurtExtraType HurtExtraType;
        public int HurtValue;
        public HurtActionType ActionType;
        public float Speed;
        public bool IsEnd;
        public int HurtSkillId;
        public BulletEditorConfigItem HurtBullet;
    }

    /// <summary>
    /// BattleHurtLogicManager treats NORMAL as physical and SKILL or BUFF as magic for immunity
    /// checks. BattleInfoManager switches on this value to pick how damage is applied.
    /// </summary>
    public enum HurtType
    {
        HURT_NONE,
        HURT_NORMAL,
        HURT_BUFF,
        HURT_SKILL,
        HURT_BOUNCE,    //防御加成伤害
    }

    /// <summary>
    /// HURT_CRIT makes BattleInfoManager show a crit popup and crit effect.
    /// </summary>
    public enum HurtExtraType
    {
        HURT_CRIT,
        HURT_NONE
    }

    /// <summary>
    /// FALL, FLY and REPEL on a target with IsUnderPerpetualBaTi get a ping-pong tint instead of
    /// the grey hit flash.
    /// </summary>
    public enum HurtActionType
    {
        ACTION_NONE,
        ACTION_REPEL,
        ACTION_FLY,
        ACTION_YINGZHI,
        ACTION_BLOCK,
        ACTION_FALL,
        ACTION_POFANG,
    }

    public delegate void BuffInfoBroatcast(List<SendBuffInfo> info);
    public static event BuffInfoBroatcast GameBuffInfoBroatcast;
    /// <summary>
    /// A struct, so each list entry is its own copy.
    /// </summary>
    public struct SendBuffInfo
    {
        public int TriggerId;
        public UnitPropData Target;
        public int BuffId;
    }

    public delegate void CureBroatCast(List<CureInfo> Info);
    public static event CureBroatCast GameCureBroatCast;
    /// <summary>
    /// CureId is the UID of the unit being healed, looked up with GetUnitByUID. TriggerId is
    /// resolved with GetData.
    /// </summary>
    public struct CureInfo
    {
        public int TriggerId;
        public int TriggerSkillId;
        public int CureId;
        public CureType CureType;
        public int CureValue;
        public BulletEditorConfigItem CureBullet;
    }

    public enum CureType
    {
        CURE_BUFF,
        CURE_SKILL,
    }

    public delegate void ActionBroatCast(List<AttackActionInfo> Info);
    public static event ActionBroatCast GameActionBroatCast;
    public struct AttackActionInfo
    {
        public int TriggerId;
        public int TargetId;
        public HurtActionType ActionType;
        public float Speed;
    }

    /// <summary>
    /// 操作数据ID
    /// </summary>
    public int Cid
    {
        get
        {
            return _cid;
        }
        set
        {
            _cid = value;
        }
    }

    /// <summary>
    /// 操作数据ID对应数据表OP项
    /// </summary>
    public int OPid
    {
        get
        {
            return _OPid;
        }
        set
        {
            _OPid = value;
        }
    }

    /// <summary>
    /// 操作数据项
    /// </summary>
    public OperationDataConfigItem OPerationData
    {
        // Every read can rewrite Parameter1 in the config item when no BuffInfo is set and
        // PropertyType is nonzero. The new value is plus or minus the property times GrowPer, plus
        // InitParameter1, and the sign follows InitParameter1. Example: property 200, GrowPer 0.5,
        // InitParameter1 -10 gives -200*0.5-10 = -110. An InitParameter1 of exactly 0 leaves
        // Parameter1 as it is.
        get
        {
            // With BuffInfo set, the item is returned unchanged.
            if (BuffInfo == null && _OPerationData != null)
            {
                // UnitData takes precedence over RoleCard. Only UnitData uses GetRealProp.
                if (UnitData != null)
                {
                    if (_OPerationData.PropertyType != 0)
                    {
                        UnitPropType t_UnitPropType = (UnitPropType)_OPerationData.PropertyType;
                        float t_IncreasedPer = _OPerationData.GrowPer;

                        float t_Property = UnitData.GetRealProp(t_UnitPropType);
                        if (InitParameter1 < 0)
                        {
                            _OPerationData.Parameter1 = -t_Property * t_IncreasedPer + InitParameter1;
                        }
                        else if (InitParameter1 > 0)
                        {
                            _OPerationData.Parameter1 = t_Property * t_IncreasedPer + InitParameter1;
                        }
                    }
                }
                else if (RoleCard != null)
                {
                    if (_OPerationData.PropertyType != 0)
                    {
                        UnitPropType t_UnitPropType = (UnitPropType)_OPerationData.PropertyType;
                        float t_IncreasedPer = _OPerationData.GrowPer;

                        float t_Property = RoleCard.GetProperty(t_UnitPropType);
                        if (InitParameter1 < 0)
                        {
                            _OPerationData.Parameter1 = -t_Property * t_IncreasedPer + InitParameter1;
                        }
                        else if (InitParameter1 > 0)
                        {
                            _OPerationData.Parameter1 = t_Property * t_IncreasedPer + InitParameter1;
                        }
                    }
                }
                else
                {
                    // With neither UnitData nor RoleCard, both parameters are reset to the values
                    // captured when the item was assigned.
                    _OPerationData.Parameter1 = InitParameter1;
                    _OPerationData.Parameter2 = InitParameter2;
                }

            }

            return _OPerationData;
        }
        // The initial parameters must be captured first. The reads of OPerationData below go
        // through the getter, which rebuilds Parameter1 from InitParameter1.
        set
        {
            _OPerationData = value;
            InitParameter1 = _OPerationData.Parameter1;
            InitParameter2 = _OPerationData.Parameter2;

            // Children are appended and never replaced, so each assignment adds more. One id can
            // yield several commands.
            List<int> t_OPIDList = SwitchUtil.Split2Int(OPerationData.TriggerList, '#');
            foreach (int t_OPID in t_OPIDList)
            {
                List<BaseCommand> commands = CommandLibrary.GetIntance().GetCommand(t_OPID);
                foreach (BaseCommand command in commands)
                {
                    ChildCommands.Add(command);
                }
            }

            // "0" means there is no condition trigger. Otherwise the id must parse as an int, or
            // int.Parse throws, and the list is replaced, not extended.
            if (!OPerationData.ConditionTriggerId.Equals("0"))
            {
                ConditionsTriggerList = CommandLibrary.GetIntance().GetCommand(int.Parse(OPerationData.ConditionTriggerId));
            }
        }
    }

    public int CommandLevel
    {
        get
        {
            return _CommandLevel;
        }
        set
        {
            _CommandLevel = value;
        }
    }

    /// <summary>
    /// 执行指令
    /// </summary>
    /// <param name="Trigger">触发者</param>
    /// <param name="Targets">对象</param>
    public virtual void ExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        // Cleared first so that only roles gathered in this run get their condition state cleared
        // at the end.
        ConditionTriggerRole.Clear();
        CheckConditionTriggerCommand(Trigger, Targets);
        // A subclass's own effect runs after the condition checks and before any child runs.
        OnExcuteCMD(Trigger, Targets, Params);
        TriggerCommands(Trigger, Targets, Params);

        /*清除条件触发命令状态*/
        ClearConditionTriggerCommandState(ConditionTriggerRole);
    }

    /// <summary>
    /// 有延迟的执行指令
    /// </summary>
    public virtual void ExcuteCMDByDelay(UnitPropData Trigger, List<Unit> Targets, float Delay, params object[] Params)
    {
        // Trigger, Targets and Params are captured by reference. Changes to the list before the
        // timer fires show up when it runs.
        NormlTimerEvent t_DelayTimerTask = new NormlTimerEvent();
        t_DelayTimerTask.CallbackEvent = () =>
        {
            ExcuteCMD(Trigger, Targets, Params);
        };
        BattleApp.Instance.TimerMgr.AddTimer(Delay, t_DelayTimerTask,TimerType.Once);
    }

    /// <summary>
    /// Does nothing in the base class. Subclasses that work on a single int by reference override
    /// it.
    /// </summary>
    public virtual void ExcuteCMD(UnitPropData Trigger, ref int Object, params object[] Params)
    {

    }

    /// <summary>
    /// Does nothing in the base class. Subclasses put their effect here, and ExcuteCMD keeps the
    /// surrounding order.
    /// </summary>
    protected virtual void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
    }

    /// <summary>
    /// 检测条件触发指令
    /// </summary>
    public void CheckConditionTriggerCommand(UnitPropData Trigger, List<Unit> Targets)
    {
        if (OPerationData == null || OPerationData.ConditionTriggerId == null) return;
        if (ConditionsTriggerList.Count > 0)
        {
            // Passes ConditionTriggerRole as the first extra parameter so check commands can add
            // the roles that met the condition.
            List<BaseCommand> t_Commands = CommandLibrary.GetIntance().GetCommandByExcuteTime(ConditionsTriggerList, EnumLibrary.CommandExcuteTime.EXCUTE_CONDITION_TRIGGER_CHECK);
            foreach (BaseCommand command in t_Commands)
            {
                command.ExcuteCMD(Trigger, Targets, new object[]{ConditionTriggerRole, ConditionsTriggerList});
            }
        }
    }

    /// <summary>
    /// 清除满足条件触发指令产生的状态
    /// </summary>
    public void ClearConditionTriggerCommandState(List<Unit> Targets)
    {
        // Returns early when no role was gathered, so nothing is looked up.
        if (OPerationData == null || OPerationData.ConditionTriggerId == null || Targets.Count <= 0) return;
        if (ConditionsTriggerList.Count > 0)
        {
            // Only EXCUTE_CONDITION_REAL_TRIGGER commands get ClearState, once for each gathered
            // role.
            List<BaseCommand> t_Commands = CommandLibrary.GetIntance().GetCommandByExcuteTime(ConditionsTriggerList, EnumLibrary.CommandExcuteTime.EXCUTE_CONDITION_REAL_TRIGGER);
            foreach (Unit U in Targets)
            {
                foreach (BaseCommand command in t_Commands)
                {
                    command.ClearState(U);
                }
            }
        }
    }

    /// <summary>
    /// 执行完附加的指令后清除状态信息
    /// </summary>
    public virtual void ClearState(Unit Target)
    { 

    }

    /// <summary>
    /// 计算操作指令的值
    /// </summary>
    public virtual System.Object Calculate(int TargetId, params object[] Params)
    {
        // Params[0] is cast to bool. true returns Parameter2, while false or no params returns
        // Parameter1. The read goes through the recalculating getter, and the float comes back
        // boxed.
        bool IsSkill = Params.Length > 0 ? (bool)Params[0] : false;
        float Result = 0;
        if (IsSkill)
        {
            Result = OPerationData.Parameter2;
        }
        else
        {
            Result = OPerationData.Parameter1;
        }

        return Result;
    }

    /// <summary>
    /// Does nothing when no handler is subscribed.
    /// </summary>
    public static void BroatcastHurtInfo(List<HurtInfo> info)
    {
        if (GameHurtInfoBroatCast != null)
        {
            GameHurtInfoBroatCast(info);
        }
    }

    public static void BroatcastBuffInfo(List<SendBuffInfo> info)
    {
        if (GameBuffInfoBroatcast != null)
        {
            GameBuffInfoBroatcast(info);
        }
    }

    public static void BroatcastCureInfo(List<CureInfo> info)
    {
        if (GameCureBroatCast != null)
        {
            GameCureBroatCast(info);
        }
    }

    public static void BroatcastGameActionInfo(List<AttackActionInfo> Info)
    {
        if (GameActionBroatCast != null)
        {
            GameActionBroatCast(Info);
        }
    }

    /// <summary>
    /// 触发下一个指令的执行
    /// </summary>
    public void TriggerCommands(UnitPropData Trigger, List<Unit> RoleList, params object[] ExtParams)
    {
        // Removes null and dead units from the caller's own list, so the caller sees the list
        // shortened too.
        CheckRoleExist(RoleList);
        foreach (BaseCommand command in ChildCommands)
        {
            command.ExcuteCMD(Trigger, RoleList,ExtParams);
        }

        // One-shot children run after every permanent child, even those added with IsBefore.
        foreach(BaseCommand command in TempChildCommands)
        {
            command.ExcuteCMD(Trigger, RoleList, ExtParams);
        }

        // Cleared so each one-shot child runs for only one TriggerCommands call.
        TempChildCommands.Clear();
    }

    private void CheckRoleExist(List<Unit> RoleList)
    {
        if (RoleList == null) return;
        int t_Count = RoleList.Count;
        // Walks backwards so a removal does not shift entries that are still unchecked.
        for (int i = t_Count - 1; i >= 0; i--)
        {
            if (RoleList[i] == null || RoleList[i].StateComp.GetDeadState())
            {
                RoleList.Remove(RoleList[i]);
            }
        }
    }

    /// <summary>
    /// 添加一个子命令
    /// </summary>
    public void AddChildCommands(BaseCommand ChildCommand,bool IsBefore)
    {
        // IsBefore only puts the command first among the one-shot children.
        if(IsBefore)
        {
            TempChildCommands.Insert(0, ChildCommand);
        }
        else
        {
            TempChildCommands.Add(ChildCommand);
        }
    }

    public void AddConditionChildCommands(List<BaseCommand> ChildCommand)
    {
        // Appends, while assigning OPerationData replaces this list.
        ConditionsTriggerList.AddRange(ChildCommand);
    }

    /// <summary>
    /// Pushes CommandLevel and RoleCard down recursively through ChildCommands and
    /// ConditionsTriggerList. TempChildCommands is not updated.
    /// </summary>
    public void UpdateChildCommandLevel()
    {
        foreach (BaseCommand c in ChildCommands)
        {
            c.CommandLevel = CommandLevel;
            c.RoleCard = RoleCard;
            c.UpdateChildCommandLevel();
        }

        foreach (BaseCommand c in ConditionsTriggerList)
        {
            c.CommandLevel = CommandLevel;
            c.RoleCard = RoleCard;
            c.UpdateChildCommandLevel();
        }
    }


    /// <summary>
    /// Disposes every child recursively and sets the lists to null. After this, any call that
    /// touches those lists throws NullReferenceException.
    /// </summary>
    public void Dispose()
    {
        _OPerationData = null;
        BuffInfo = null;
        ConditionTriggerRole.Clear();
        ConditionTriggerRole = null;

        int t_Count = ChildCommands.Count;
        for (int i = 0; i < t_Count; i++)
        {
            if (ChildCommands[i] != null)
            {
                ChildCommands[i].Dispose();
                ChildCommands[i] = null;
            }
        }
        ChildCommands.Clear();
        ChildCommands = null;

        t_Count = TempChildCommands.Count;
        for (int i = 0; i < t_Count; i++)
        {
            if (TempChildCommands[i] != null)
            {
                TempChildCommands[i].Dispose();
                TempChildCommands[i] = null;
            }
        }
        TempChildCommands.Clear();
        TempChildCommands = null;

        t_Count = ConditionsTriggerList.Count;
        for (int i = 0; i < t_Count; i++)
        {
            if (ConditionsTriggerList[i] != null)
            {
                ConditionsTriggerList[i].Dispose();
                ConditionsTriggerList[i] = null;
            }
        }
        ConditionsTriggerList.Clear();
        ConditionsTriggerList = null;

        RoleCard = null;
        UnitData = null;
    }
}
