/*
 * Builds and holds the stats of one battle unit. The constructor copies identity and side from the
 * unit and fills three per-property tables (base, extra, temporary) with zero for every
 * UnitPropType value. It then loads base values from the unit's card and, for left-side heroes,
 * adds the position-attached and maze commands. GetRealProp sums the three layers. On each read,
 * the temporary layer is further raised by the property-adding commands of the owner's current
 * buffs, multiplied by their stack count. Temporary values are added through ChangePropertyValue
 * and reset through ClearTempProperty.
 */
using System.Collections.Generic;

public class UnitPropData
{
    private int m_Uid;
    private int m_ParentUid;
    private UnitConfig m_Config;

    private RoleCardInfo m_CardInfo;

    private UnitSideType m_InitSide;
    private UnitSideType m_Side;

    private UnitType m_Type;

    private UnitLifeState m_LifeState;
    
    private Unit m_Owner;

    /// <summary>
    /// After construction each table has a key for every UnitPropType, so lookups by any defined
    /// type find an entry.
    /// </summary>
    private Dictionary<UnitPropType, float> m_BaseProperties; 
    private Dictionary<UnitPropType, float> m_ExtraProperties;
    private Dictionary<UnitPropType,float> m_TempProperties;
    /// <summary>
    /// The constructor replaces these with the card's own lists, so they refer to the same list
    /// objects that m_CardInfo holds.
    /// </summary>
    public List<BaseCommand> AttachCommandList = new List<BaseCommand>();
    public List<BaseCommand> OnceCommandList = new List<BaseCommand>();

    public UnitLifeState LifeState
    {
        get { return m_LifeState; }
        set { m_LifeState = value; }
    }

    public Unit Owner
    {
        get { return m_Owner; }
        set { m_Owner = value; }
    }
    
    public int ParentUid
    {
        get { return m_ParentUid; }
        set { m_ParentUid = value; }
    }

    public UnitConfig Config
    {
        get { return m_Config; }
        set { m_Config = value; }
    }

    public RoleCardInfo CardInfo
    {
        get { return m_CardInfo; }
        set { m_CardInfo = value; }
    }

    public UnitType Type
    {
        get { return m_Type; }
        set { m_Type = value; }
    }

    /// <summary>
    /// Has no setter, so it keeps the side given to the constructor even after Side is changed.
    /// </summary>
    public UnitSideType InitSide
    {
        get { return m_InitSide; }
    }

    public UnitSideType Side
    {
        get { return m_Side; }
        set { m_Side = value; }
    }

    public int Uid
    {
        get { return m_Uid; }
        set { m_Uid = value; }
    }

    public UnitPropData(Unit unit,UnitConfig config, UnitSideType side, RoleCardInfo CardInfo)
    {
        m_Owner = unit;
        m_Uid = unit.UID;
        m_InitSide = side;
        m_Side = side;
        m_Config = config;
        m_CardInfo = CardInfo;
        // When no card is supplied, one is fetched from Leader by the config id.
        if(CardInfo == null)
        {
            m_CardInfo = Leader.Instance.GetCardById(m_Config.id, 1, 1, 1, string.Empty);
        }
        m_Type = m_Owner.Type;
        
        // Summoned and cloned units record the UID of the unit they came from, read through the
        // unit's ParentData.
        if(m_Type == UnitType.Call || m_Type == UnitType.Clone)
        {
            m_ParentUid = unit.ParentData.Uid;
        }
        m_BaseProperties = new Dictionary<UnitPropType, float>();
        m_ExtraProperties = new Dictionary<UnitPropType, float>();
        m_TempProperties = new Dictionary<UnitPropType, float>();
        // Zero-filling every enum value first means every key exists even if the constructor
        // returns early below.
        UnitPropType[] values = (UnitPropType[]) System.Enum.GetValues(typeof(UnitPropType));
        foreach(UnitPropType type in values)
        {
            m_BaseProperties[type] = 0;
            m_ExtraProperties[type] = 0;
            m_TempProperties[type] = 0;
        }

        AttachCommandList = m_CardInfo.AttachCommandList;
        OnceCommandList = m_CardInfo.OnceCommandList;
        List<BaseCommand> cmdMazeBuff = null;
        // Only left-side heroes refresh their card values and pick up commands from the
        // position-attached table. The inner test repeats the outer one, since m_Side equals side
        // at this point. Card Position is one-based, hence the minus one.
        if (side == UnitSideType.Left && m_Type == UnitType.Hero)
        {
            m_CardInfo.RefreshPropertyValue();
            if(m_Side == UnitSideType.Left && m_Type == UnitType.Hero)
            {
                int cmdItemIndex = Leader.Instance.PositionToAttach[m_CardInfo.Position - 1];
                cmdMazeBuff = CommandLibrary.GetIntance().GetCommand(cmdItemIndex);
            }

            // When the cheat check returns true, the constructor stops here. All base values stay
            // zero, and the maze step is skipped.
            if (GameApp.Instance.CheckCheat(m_CardInfo))
            {
                return;
            }
        }
        //初始属性赋值 生物体自带属性
        foreach (UnitPropType next in values)
        {
            // Base values are taken from the card for every property type, overwriting the zeros.
            m_BaseProperties[next] = m_CardInfo.GetProperty(next);
        }
        if (cmdMazeBuff != null)
            foreach (BaseCommand c in cmdMazeBuff)
            {
                // If the negated value of the type is also a defined UnitPropType, two flat
                // additions are made: Parameter2 to the negated type and Parameter1 to the type
                // itself. Otherwise Parameter1 is a flat bonus and Parameter2 is a ratio of the
                // current base. For example, base 100 with Parameter1 10 and Parameter2 0.2 gives
                // 100 + 10 + 20 = 130.
                if (c.CalPropType != UnitPropType.Null)
                {
                    int type = (int)c.CalPropType;
                    type = -type;
                    bool hasNegativeType = false;
                    if (System.Enum.IsDefined(typeof(UnitPropType), (UnitPropType)type))
                    {
                        hasNegativeType = true;
                    }
                    if (hasNegativeType)
                    {
                        m_BaseProperties[(UnitPropType)type] += c.OPerationData.Parameter2;
                        m_BaseProperties[c.CalPropType] += c.OPerationData.Parameter1;
                    }
                    else
                    {
                        m_BaseProperties[c.CalPropType] += c.OPerationData.Parameter1 + c.OPerationData.Parameter2 * m_BaseProperties[c.CalPropType];
                    }
                }
            }
        // Runs last, so maze bonuses stack on top of the card and position values.
        MazeBuffTriggerCheck();
    }

    public float GetBaseProp(UnitPropType type)
    {
        return m_BaseProperties[type];
    }

    public void SetBaseProp(UnitPropType type, float Value)
    {
        m_BaseProperties[type] = Value;
    }

    /// <summary>
    /// Example: base 50, extra 5, stored temp 3 and buff sum 12 give 70.
    /// </summary>
    public float GetRealProp(UnitPropType type)
    {
        float baseValue =  m_BaseProperties[type];
        float extraValue = m_ExtraProperties[type];
        float attachValue = GetTempPropertyValue(type);
        return baseValue + extraValue + attachValue;
    }

    /// <summary>
    /// Without an owner, only the stored temporary value is returned. With an owner, a negative key
    /// that is a defined type is looked up through its positive counterpart, and Calculate is told
    /// this through hasNegativeType.
    /// </summary>
    public float GetTempPropertyValue(UnitPropType Type)
    {
        if (m_Owner == null)
        {
            return m_TempProperties[Type];
        }
        float buffValue = 0;
        int key = (int)Type;
        UnitPropType RealType = Type;
        bool hasNegativeType = false;
        if (key < 0)
        {
            if (System.Enum.IsDefined(typeof(UnitPropType), Type))
            {
                hasNegativeType = true;
                RealType = (UnitPropType)(-key);
            }
        }
        // A buff counts only if its config lists the property and it carries a property-adding
        // command. Commands timed as EXCUTE_TIME_GAP are skipped.
        foreach (Buff buff in m_Owner.BuffComp.Buffs)
        {
            if (buff.Config.BuffProperty.Contains((int)RealType))
            {
                BaseCommand c = CommandLibrary.GetIntance().GetPropertyAddCommandByOpId(buff.Cmds, RealType);
                if (c != null)
                {
                    if (c.OPerationData.ExcuteTime != (int)EnumLibrary.CommandExcuteTime.EXCUTE_TIME_GAP)
                    {
                        // Each result is multiplied by the buff's LayCount. For example, a command
                        // returning 4 on a buff with LayCount 3 adds 12.
                        buffValue += (float)c.Calculate(m_Owner.UID, hasNegativeType, buff.TriggerId) * buff.LayCount;
                    }
                }
            }
        }
        // The buff sum is recomputed on every call and not stored, so a removed buff stops
        // counting without any clearing.
        return m_TempProperties[Type] + buffValue;
    }

    /// <summary>
    /// 中了buff的改变属性
    /// </summary>
    public void ChangePropertyValue(UnitPropType Type, float Value, int buffId = 0)
    {
        Debuger.Log("buffid:"+buffId+"改变属性："+Type + ":" + Value);
        // Adds rather than sets, so repeated calls accumulate until ClearTempProperty resets the
        // type to zero.
        m_TempProperties[Type] += Value;
    }

    public void ClearTempProperty(UnitPropType Type)
    {
        Debuger.Log("清除属性：" + Type);
        m_TempProperties[Type] = 0;
    }

    /// <summary>
    /// 检查迷宫buff，并且将迷宫buff作用到hero身上，在unity中不能调用老的buff
    /// 只会在战斗准备时调用，所以不用考虑不激活的情况
    /// </summary>
    private void MazeBuffTriggerCheck()
    {
        // Maze buffs apply only in maze battles.
        if (BattleApp.BattleModel != BattleType.MAZE_BATTLE)
        {
            return;
        }
        List<int> mazeBuffIDList = MazeModel.getInstance().GetBuffList();
        if (mazeBuffIDList == null || mazeBuffIDList.Count == 0)
        {
            return;
        }
        else
        {
            // The shared Leader list is cleared and rebuilt from the current maze buff ids. Ids
            // missing from BuffDictionary are dropped.
            Leader.Instance.MazeOperationList.Clear();
            for (int i = 0; i < mazeBuffIDList.Count; i++)
            {
                if (GameData.Instance.BuffDictionary.ContainsKey(mazeBuffIDList[i]))
                {
                    BuffInfoItem buffinfoitem = GameData.Instance.BuffDictionary[mazeBuffIDList[i]];
                    Leader.Instance.MazeOperationList.Add(buffinfoitem.OPId);
                }
            }
        }
        // Applies only to left-side heroes. The cheat check again stops the method before any maze
        // bonus is added.
        if (Leader.Instance.MazeOperationList != null &&
            Leader.Instance.MazeOperationList.Count > 0 &&
            m_Side == UnitSideType.Left &&
            m_Type == UnitType.Hero)
        {
            m_CardInfo.RefreshPropertyValue();
            if (GameApp.Instance.CheckCheat(m_CardInfo))
            {
                return;
            }
            for (int i = 0; i < Leader.Instance.MazeOperationList.Count; i++)
            {
                int opid = Leader.Instance.MazeOperationList[i];
                List<BaseCommand> cmd = CommandLibrary.GetIntance().GetCommand(opid);
                if (cmd != null && cmd.Count > 0)
                {
                    for (int j = 0; j < cmd.Count; j++)
                    {
                        BaseCommand c = cmd[j];
                        // Uses the same two rules as the constructor's position commands, applied
                        // to each command of each operation id in order. Ratio bonuses therefore
                        // compound on values already raised by earlier commands.
                        if (c.CalPropType != UnitPropType.Null)
                        {
                            int type = (int)c.CalPropType;
                            type = -type;
                            bool hasNegativeType = false;
                            if (System.Enum.IsDefined(typeof(UnitPropType), (UnitPropType)type))
                            {
                                hasNegativeType = true;
                            }
                            if (hasNegativeType)
                            {
                                m_BaseProperties[(UnitPropType)type] += c.OPerationData.Parameter2;
                                m_BaseProperties[c.CalPropType] += c.OPerationData.Parameter1;
                            }
                            else
                            {
                                m_BaseProperties[c.CalPropType] += c.OPerationData.Parameter1 + c.OPerationData.Parameter2 * m_BaseProperties[c.CalPropType];
                            }
                        }
                    }
                }
            }
        }
    }

}
