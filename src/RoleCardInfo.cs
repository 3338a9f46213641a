/*
 * Holds one hero card's identity, levels, equipment, skills and computed stats, and rebuilds those
 * stats on demand. The level, star and quality setters also keep a DES3-encoded string copy of
 * each value, and the Real* getters decode that copy; stat building and Clone work from the
 * decoded values. RefreshPropertyValue, or CreatePropertyByOtherCondition for heroes built from
 * outside the leader's list, fills BasePropertyDic and AttachPropertyDic from game tables, skills,
 * equipment, suits, hunters, training and rebirth. AddEquip and RemoveEquip run that refresh by
 * default. FightValue then folds both dictionaries into one score, so read it only after a
 * refresh; when an active card's score changes, reading it also reports the new score to the
 * server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using EnumLibrary;
/// <summary>
/// 武将卡牌数据
/// </summary>
public class RoleCardInfo
{
    /// <summary>
    /// Per-instance id. AddEquip stamps it on worn equipment as heroTpId, GetCardBagIdToString
    /// returns it as text, and FightValue puts it in the server key. Clone does not copy it, so a
    /// clone keeps 0.
    /// </summary>
    public long CardSignId = 0;//唯一的id    
    /// <summary>
    /// Table id shared by cards of the same kind. The refresh methods pass it to
    /// CalculateRoleBaseProperty, and the rebirth-buff pass uses each listed card's CardId to look
    /// up CardInfoDictionary.
    /// </summary>
    public int CardId = 0;//卡牌基础id

    public string CardName;//卡牌名
    public string ModelName;//模型名称    
    public UnitType Type;//卡牌类型
    public int Avartor = 0;//头像id
    public int HeadIcon = 0;//小头像id
    /// <summary>
    /// CreatePropertyByOtherCondition reads each helper hero's SlotId + 1 as the assistanceGroup
    /// row key, so slot 0 selects row 1.
    /// </summary>
    public int SlotId;//辅助槽位
   
    //属性类    
    public List<EquipInfo> EquipList = new List<EquipInfo>();//穿戴的装备
    private int _StarLevel = 0;//星级
    /// <summary>
    /// Every write also stores the value's decimal text, encoded with Des3EncodeCBC, in
    /// Md5StarLevel. For example, StarLevel = 3 encodes "3". _StarLevel is changed only here, so
    /// the plain and encoded copies are written together.
    /// </summary>
    public int StarLevel { get { return _StarLevel; } set { _StarLevel = value; Md5StarLevel = GameTools.Des3EncodeCBC(_StarLevel.ToString(), "YOUR_DES3_KEY_BASE64"); ; } }
    /// <summary>
    /// Decodes Md5StarLevel and parses it back to int, so it returns what the setter last stored.
    /// Until the first write, Md5StarLevel still holds its initial "1" and the plain _StarLevel is
    /// returned instead. int.Parse throws if the decoded text is not a number.
    /// </summary>
    public int RealStarLevel { get { if (Md5StarLevel != "1") { string strStarLevel = GameTools.Des3DecodeCBC(Md5StarLevel, "YOUR_DES3_KEY_BASE64"); return int.Parse(strStarLevel); } return _StarLevel; } }

    int _CurLevel = 0;
    /// <summary>
    /// Same pattern as StarLevel: each write re-encodes the decimal text of the level into
    /// Md5Level.
    /// </summary>
    public int CurLevel { get { return _CurLevel; } set { _CurLevel = value; Md5Level = GameTools.Des3EncodeCBC(_CurLevel.ToString(), "YOUR_DES3_KEY_BASE64"); ; } }
    /// <summary>
    /// Falls back to _CurLevel only until the first CurLevel write has filled Md5Level.
    /// </summary>
    public int RealCurLevel { get { if (Md5Level != string.Empty) { return int.Parse(GameTools.Des3DecodeCBC(Md5Level, "YOUR_DES3_KEY_BASE64")); } return _CurLevel; } }

    int _QualityLevel = 0;
    /// <summary>
    /// Same pattern again, keeping Md5Quality in step with _QualityLevel.
    /// </summary>
    public int QualityLevel { get { return _QualityLevel; } set { _QualityLevel = value; Md5Quality = GameTools.Des3EncodeCBC(_QualityLevel.ToString(), "YOUR_DES3_KEY_BASE64"); ; } }
    /// <summary>
    /// Returns the decoded quality once the setter has run. Both refresh methods use this value as
    /// the upper bound of the cumulative quality loop.
    /// </summary>
    public int RealQualityLevel { get { if (Md5Quality != string.Empty) { return int.Parse(GameTools.Des3DecodeCBC(Md5Quality, "YOUR_DES3_KEY_BASE64")); } return _QualityLevel; } }

    /// <summary>
    /// When above 0, each level from 1 to RebirthLv adds its table attAdd and hpAdd percentages to
    /// attack and max HP. While the card is in Leader.Instance.CardList, its rebirth row's
    /// buffState also unlocks buffs that RefreshPropertyValue applies to every card being
    /// refreshed.
    /// </summary>
    public int RebirthLv = 0;//转生等级
    public int RebirthLucky = 0;//转生消耗的幸运值

    public int MaxLevel = 0;//最大等级
    public int CurExp = 0;//当前exp    
    /// <summary>
    /// CheckIsCanUpdateLevel allows a level-up only while CurExp does not exceed this value.
    /// </summary>
    public int MaxExp = 0;//下一级所需exp
    /// <summary>
    /// Md5StarLevel starts as "1" and the other two encoded fields start empty; each Real* getter
    /// reads these initial values as "not written yet".
    /// </summary>
    private string Md5StarLevel = "1";
    private string Md5Level = string.Empty;
    private string Md5Quality = string.Empty;
    /// <summary>
    /// Only entries with IsActive set add stats in RefreshPropertyValue and count in
    /// GetCurTotalSkillPoint. UnLockSkill sets levels and owners on them.
    /// </summary>
    public List<CardSkillInfo> CardSkillInfo = new List<CardSkillInfo>();//卡牌技能列表

    /// <summary>
    /// Replaced by a new dictionary on each refresh, with one entry per UnitPropType value.
    /// SetProperty can overwrite entries, but only until the next refresh.
    /// </summary>
    public Dictionary<UnitPropType, float> BasePropertyDic = new Dictionary<UnitPropType, float>();//卡牌基础属性
    /// <summary>
    /// Replaced on each refresh with every UnitPropType seeded to 0, so later += steps always find
    /// a key for a defined type. It holds flat bonuses plus percentage bonuses already converted
    /// into values.
    /// </summary>
    public Dictionary<UnitPropType, float> AttachPropertyDic = new Dictionary<UnitPropType, float>();//卡牌附加属性（装备和战士天赋技能）

    /// <summary>
    /// RefreshPropertyValue adds these values as flat amounts; CreatePropertyByOtherCondition
    /// ignores them.
    /// </summary>
    public Dictionary<UnitPropType, float> WashPropertyDic = new Dictionary<UnitPropType, float>();
    /// <summary>
    /// UnLockSkill treats skills listed here as learnable: they activate by star level, while other
    /// skills are always levelled. Clone gives the copy this same list object.
    /// </summary>
    public List<int> StudySkillList = new List<int>();

    /// <summary>
    /// Last score computed by FightValue. A value of 0 means no score yet, which stops the first
    /// computation from being reported as a change.
    /// </summary>
    public int _FightValue = 0;
    /// <summary>
    /// Stays -1 until the first FightValue computation. After that it holds the score from before
    /// the latest change, or the first score itself.
    /// </summary>
    public int PreFightVal = -1; //上次战力
    /// <summary>
    /// 职业
    /// </summary>
    public CardProfession Profession;

    /// <summary>
    /// 系别
    /// </summary>
    public int SystemType;

    /// <summary>
    /// 定位
    /// </summary>
    public int Career;

    /// <summary>
    /// 武将所在位置
    /// </summary>
    public byte Position;

    /// <summary>
    /// 武将配置的装备id数组
    /// </summary>
    public List<int> EquipIdList = new List<int>();

    //具体格式，分部位，有后续配置的默认装备，按上述顺序组织，替换掉刚开始的固定三行配置
    public List<List<int>> EquipListConfig = new List<List<int>>();

    //卡牌对应的怪物碎片
    public int StoneId = 0;

    #region 卡牌状态控制
    /// <summary>
    /// 卡牌是否为已经激活
    /// </summary>
    public bool IsActive = false;

    /// <summary>
    /// 卡牌是否可以进行召唤
    /// </summary>
    public bool IsCanCall = false;

    /// <summary>
    /// 召唤石数量
    /// </summary>
    public int StoneNum = 0;

    public int NeedStoneNum = 0;

    /// <summary>
    /// 是否被冻结
    /// </summary>
    public bool IsLock = false;
    #endregion

    #region 临时缓存的全局效果
    /// <summary>
    /// Cleared and refilled on each refresh with suit and hunter commands whose ExcuteTime is not
    /// 1. Each command carries RoleCard = this instead of being summed into stats.
    /// </summary>
    public List<BaseCommand> AttachCommandList = new List<BaseCommand>();
    public List<BaseCommand> OnceCommandList = new List<BaseCommand>();
    #endregion

    /// <summary>
    /// 获取字符串类型的背包格子ID
    /// </summary>
    /// <returns></returns>
    public string GetCardBagIdToString()
    {
        return CardSignId.ToString();
    }

    #region 函数操作
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData()
    {
        // Resets the flags, then sets star, level and quality to 1 through their setters, so the
        // encoded copies are rewritten too.
        IsActive = false;
        IsCanCall = false;
        StarLevel = 1;
        CurLevel = 1;
        QualityLevel = 1;
        EquipList.Clear();
        // Each skill resets itself but stays in the list. EquipListConfig, StudySkillList and the
        // rebirth values are left as they are.
        foreach (CardSkillInfo Info in CardSkillInfo)
        {
            Info.InitData();
        }
        // The stats are emptied rather than recomputed. Until RefreshPropertyValue runs, every
        // GetProperty returns 0 and FightValue scores 0.
        BasePropertyDic.Clear();
        AttachPropertyDic.Clear();
    }

    public RoleCardInfo Clone()
    {
        // Builds a new card from table-level data. CardSignId, SlotId, EquipListConfig and both
        // stat dictionaries are not copied, IsActive is reset, and PreFightVal goes back to -1.
        RoleCardInfo info = new RoleCardInfo();
        info.CardId = CardId;
        info.CardName = CardName;
        info.Avartor = Avartor;

        foreach (CardSkillInfo Info in CardSkillInfo)
        {
            // Each skill copy is given the new card as owner before UpdateCommandLevel runs, so
            // its command levels are computed for the clone.
            CardSkillInfo skillInfo = Info.Clone();
            skillInfo.SkillOwner = info;
            skillInfo.UpdateCommandLevel();
            info.CardSkillInfo.Add(skillInfo);
        }

        foreach (EquipInfo Info in EquipList)
        {
            // Each worn item is added through its own Clone. AddEquip is not used, so the copies
            // keep whatever heroTpId EquipInfo.Clone gives them.
            info.EquipList.Add(Info.Clone());
        }

        info.CurExp = CurExp;
        // Level, quality and star are read through the decoded Real* values and written through
        // the clone's setters, so the clone gets its own encoded copies.
        info.CurLevel = RealCurLevel;
        info.MaxExp = MaxExp;
        info.MaxLevel = MaxLevel;
        info.ModelName = ModelName;
        info.Position = Position;
        info.QualityLevel = RealQualityLevel;
        info.Type = Type;
        info.StarLevel = RealStarLevel;
        info.SystemType = SystemType;
        info.Profession = Profession;
        // The same list object is assigned, so a change made through either card shows in both.
        info.StudySkillList = StudySkillList;
        info.StoneId = StoneId;
        info.HeadIcon = HeadIcon;
        info.IsActive = false;
        info.PreFightVal = -1;
        info.RebirthLv = RebirthLv;
        info.RebirthLucky = RebirthLucky;
        return info;
    }

    /// <summary>
    /// 创建武将技能
    /// </summary>
    /// <param name="SkillId"></param>
    /// <param name="Level"></param>
    /// <returns></returns>
    public CardSkillInfo CreateSkillById(int SkillId, int Level = 1)
    {
        CardSkillInfo CreateInfo = new CardSkillInfo();
        // The template looked up in SkillDictionary by SkillId supplies the icon, name, type and
        // the ExcuteId used for the command list.
        SkillInfoItem TemplateInfo = GameData.Instance.SkillDictionary[SkillId];
        CreateInfo = new CardSkillInfo();
        CreateInfo.SkillId = SkillId;
        CreateInfo.SkillIcon = TemplateInfo.SkillIcon;
        CreateInfo.SkillLevel = Level;
        // The cap is the leader's current level, not this card's level. CheckIsCanUpdateSkill
        // compares skill levels against this cap.
        CreateInfo.SkillMaxLevel = Leader.Instance.Level;
        CreateInfo.SkillName = TemplateInfo.SkillName;
        CreateInfo.SkillQuality = ItemQuality.LEVEL_BLUE;
        CreateInfo.SkillType = (SkillType)TemplateInfo.SkillType;
        // The commands come from CommandLibrary by the template's ExcuteId. The owner is set to
        // this card before UpdateCommandLevel runs.
        CreateInfo.Commands = CommandLibrary.GetIntance().GetCommand(TemplateInfo.ExcuteId);
        CreateInfo.SkillOwner = this;
        CreateInfo.UpdateCommandLevel();
        return CreateInfo;
    }

    /// <summary>
    /// 获取武将技能
    /// </summary>
    /// <param name="SkillId"></param>
    /// <returns></returns>
    public CardSkillInfo GetSkillInfoById(int SkillId)
    {
        // Returns the first owned skill with this id. Otherwise it returns a new level-1 skill
        // from CreateSkillById that is not added to CardSkillInfo, so each miss yields a different
        // object.
        CardSkillInfo Info = null;
        foreach (CardSkillInfo Item in CardSkillInfo)
        {
            if (Item.SkillId == SkillId)
            {
                Info = Item;
                break;
            }
        }
        if (Info == null)
        {
            Info = CreateSkillById(SkillId, 1);
        }
        return Info;
    }

    /// <summary>
    /// 创建装备实例
    /// </summary>
    /// <param name="EquipId"></param>
    /// <param name="BaseId"></param>
    /// <returns></returns>
    public EquipInfo CreateEquipInfoById(int EquipId, int BaseId)
    {
        EquipInfo Info = new EquipInfo();
        Info.EquipId = EquipId;
        Info.BaseId = BaseId;
        // An unknown BaseId is only logged. The EquipInfo is still returned, with the ids set and
        // PropertyCmdList as constructed.
        if(GameData.Instance.EquipDictionary.ContainsKey(BaseId))
        {
          	Info.PropertyCmdList = (GameData.Instance.EquipDictionary[BaseId] as EquipInfoItem).Attribute;
        }
        else
        {
            UnityEngine.Debug.LogError("不存在"+BaseId+"装备");
        }

        return Info;
    }

    /// <summary>
    /// 根据装备ID，判断是否上阵武将身上是否有该装备
    /// </summary>
    /// <param name="BagId"></param>
    /// <returns></returns>
    public bool CheckEquipByEquipId(string BagId)
    {
        // BagId is parsed on every pass and compared with each worn item's EquipId. A non-numeric
        // BagId throws FormatException, but an empty EquipList returns false before any parse.
        foreach (EquipInfo Item in EquipList)
        {
            if (Item.EquipId == long.Parse(BagId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 添加装备
    /// </summary>
    /// <param name="Info"></param>
    public void AddEquip(EquipInfo Info, bool IsRefreshProperty = true)
    {
        // At most one worn item is kept per BaseId: the first existing item with the same BaseId
        // is taken out before the new one is added.
        EquipInfo TargetInfo = null;
        foreach (EquipInfo Item in EquipList)
        {
            if (Item.BaseId == Info.BaseId)
            {
                TargetInfo = Item;
                break;
            }
        }
        if (TargetInfo != null)
        {
            EquipList.Remove(TargetInfo);
        }

        // Records on the item which card wears it; RemoveEquip sets this back to -1.
        Info.heroTpId = CardSignId;
        EquipList.Add(Info);

        // Passing false skips the refresh, leaving the stats stale until RefreshPropertyValue is
        // called.
        if (IsRefreshProperty)
        {
            RefreshPropertyValue();
        }
    }

    /// <summary>
    /// 移除装备
    /// </summary>
    /// <param name="Info"></param>
    public void RemoveEquip(EquipInfo Info, bool IsRefreshProperty = true)
    {
        // -1 marks the item as worn by no card. An item not in the list is left untouched, but the
        // refresh below still runs when requested.
        if (EquipList.Contains(Info))
        {
            Info.heroTpId = -1;
            EquipList.Remove(Info);
        }
        if (IsRefreshProperty)
        {
            RefreshPropertyValue();
        }
    }

    /// <summary>
    /// Same scan as CheckEquipByEquipId, but against BaseId; the string is parsed with int.Parse
    /// for each item.
    /// </summary>
    public bool HasEquipByBaseId(string BaseId)
    {
        foreach (EquipInfo Item in EquipList)
        {
            if (Item.BaseId == int.Parse(BaseId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取当前穿戴的装备列表
    /// 穿戴列表分为2,4,6
    /// 通过salt(suitid)拆分的，从2到6件
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, List<EquipInfo>> GetCurSuitList()
    {
        // Groups worn equipment by the table SuitId of its BaseId and skips SuitId 0. For example,
        // items with SuitIds 5, 5, 0 and 7 give {5: two items, 7: one item}. Each BaseId is looked
        // up in EquipDictionary.
        Dictionary<int, List<EquipInfo>> CurrentSuitList = new Dictionary<int, List<EquipInfo>>();
        foreach(EquipInfo Item in EquipList)
        {
            int suitId = (GameData.Instance.EquipDictionary[Item.BaseId] as EquipInfoItem).SuitId;
            if (suitId == 0)
            {
                continue;
            }

            if(!CurrentSuitList.ContainsKey(suitId))
            {
                List<EquipInfo> LevelEuits = new List<EquipInfo>();
                LevelEuits.Add(Item);
                CurrentSuitList.Add(suitId, LevelEuits);
            }
            else
            {
                CurrentSuitList[suitId].Add(Item);
            }
        }
        return CurrentSuitList;
    }

    // <summary>
    /// 刷新属性
    /// </summary>
    public void RefreshPropertyValue()
    {
        // Discards the old dictionaries and builds new ones. Any reference a caller kept to the
        // previous BasePropertyDic or AttachPropertyDic goes on holding the old numbers.
        BasePropertyDic = null;
        AttachPropertyDic = null;
        BasePropertyDic = new Dictionary<UnitPropType, float>();
        AttachPropertyDic = new Dictionary<UnitPropType, float>();

        //先计算基础属性
        UnitPropType[] RootTypeList = (UnitPropType[])Enum.GetValues(typeof(UnitPropType));
        // The decoded values are read once and reused for the base stats and as the bound of the
        // quality loop below.
        int CurLevel = RealCurLevel;
        int CurStarLevel = RealStarLevel;
        int CurQualityLevel = RealQualityLevel;


        foreach (UnitPropType Type in RootTypeList)
        {
            // Each base value comes from the card id plus the decoded level, star and quality.
            // Each attached value starts at 0, so every later += finds a key for any defined type.
            BasePropertyDic[Type] = PropertyCalculateUtils.CalculateRoleBaseProperty(CardId, CurLevel, CurStarLevel, CurQualityLevel, Type);
            AttachPropertyDic[Type] = 0;
        }

        //技能带来的附加属性
        foreach (CardSkillInfo Info in CardSkillInfo)
        {
            // Only active skills count, and only their commands with ExcuteTime 1 feed stats here.
            if (!Info.IsActive)
            {
                continue;
            }
		
            List<BaseCommand> CommandList = Info.Commands;
            foreach (BaseCommand Command in CommandList)
            {
                if (Command.OPerationData.ExcuteTime != 1)
                {
                    continue;
                }
                else
                {
                    if (Command.CalPropType != UnitPropType.NONE)
                    {
                       
                        // Every defined UnitPropType was seeded above, so this skips only command
                        // types outside the enum.
                        if (!AttachPropertyDic.ContainsKey(Command.CalPropType))
                        {
                            continue;
                        }
                        //区分可以转换的重复属性
                        int AttributeKey = -(int)Command.CalPropType;
                        bool IsReverseProperty = false;
                        if(AttributeKey < 0 && Enum.IsDefined(typeof(UnitPropType), (UnitPropType)AttributeKey))
                        {
                            IsReverseProperty = true;
                        }
                        if (IsReverseProperty)
                        {
                            AttachPropertyDic[(UnitPropType)AttributeKey] += Command.OPerationData.Parameter2;
                            AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter1;
                        }
                        else
                        {
                            // An unpaired stat takes Parameter1 as a flat amount and Parameter2 as
                            // a ratio of its base value. For example, base 1000, Parameter1 20 and
                            // Parameter2 0.1 add 20 + 100 = 120.
                            AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter1 + Command.OPerationData.Parameter2 * BasePropertyDic[Command.CalPropType];
                        }
                    }
                }
            }
        }

        //装备带来的附加属性
        foreach (EquipInfo Info in EquipList)
        {
            // Every key returned by GetAttributeOwnValue is added with +=, so it must be a defined
            // UnitPropType with a seeded entry.
            Dictionary<UnitPropType, float> AttributeDic = Info.GetAttributeOwnValue();
            foreach (UnitPropType Type in AttributeDic.Keys)
            {
                //对于2个特殊属性来说，表格里面设定的装备属性为正数，而计算的时候，按照减少处理
                if (Type == UnitPropType.SKILL_HURTED_PERCENT || Type == UnitPropType.SKILL_HURTED_ATTACH_VALUE)
                {
                    AttachPropertyDic[Type] += -AttributeDic[Type];
                }
                else
                {
                    AttachPropertyDic[Type] += AttributeDic[Type];
                }
            }
        }

        //被动属性列表
        for (int ii = 1; ii <= CurQualityLevel; ii++)
        {
            // Quality bonuses add up over levels: a card at quality 3 applies rows 1, 2 and 3 of
            // UpdateQualityDictionary. Each row supplies the command string for the card's
            // profession.
            UpdateQualityItem Template = GameData.Instance.UpdateQualityDictionary[ii] as UpdateQualityItem;
            string [] PropertyStrings = null;
            string StrAttribute = string.Empty;
            if (Profession == CardProfession.CAREER_FIGHTER)
            {
                StrAttribute = Template.FighterGeniusCMD;
            }
            else if (Profession == CardProfession.CAREER_ASSASSIN)
            {
                StrAttribute = Template.AssassinGeniusCMD;
            }
            else if (Profession == CardProfession.CAREER_SUPPORTER)
            {
                StrAttribute = Template.SupporterGeniusCMD;
            }
            // The profession string is split on ';' and each piece is totalled by
            // AnaPropertyString. Percent entries in it read BasePropertyDic, which is already
            // complete at this point.
            PropertyStrings = StrAttribute.Split(';');

            Dictionary<string, UnitPropType> CommnadPropTypeMap = EquipInfo.GetEquipPropertyDic();
         
            foreach (var PropertyStr in PropertyStrings)
            {
                Dictionary <UnitPropType, float> AttributeDict = AnaPropertyString(PropertyStr);
                foreach(UnitPropType Type in AttributeDict.Keys)
                {
                    AttachPropertyDic [Type]+= AttributeDict[Type];
                }
            }
        }

        // Assistant buffs apply only when Leader counts this card as a fighting role. Each
        // assistant card found by its unique id scales its group command's parameters by its own
        // fight score.
        if (Leader.Instance.IsFightRole(this))
        {
            foreach (long UniqueId in Leader.Instance.AssistantGroupBuffAddDic.Keys)
            {
                RoleCardInfo Info = Leader.Instance.GetCardFromOwnListById(UniqueId.ToString());
                if (Info != null)
                {
                    // The dictionary value is the command id for that assistant. GetFightValue
                    // runs the assistant's FightValue getter, which can update the assistant's
                    // cached score and send it to the server.
                    List<BaseCommand> CommandList = CommandLibrary.GetIntance().GetCommand(Leader.Instance.AssistantGroupBuffAddDic[UniqueId]);
                    foreach (BaseCommand Command in CommandList)
                    {
                        if (Command.OPerationData.Parameter2 != 0)
                        {
                            // Parameter2 goes to the paired negative stat when one is defined,
                            // otherwise to the stat itself. Both parameters are multiplied by the
                            // assistant's score; for example, Parameter1 0.01 with a score of 5000
                            // adds 50.
                            int AttributeKey = -(int)Command.CalPropType;
                            UnitPropType PropType = (UnitPropType)AttributeKey;
                            if (Enum.IsDefined(typeof(UnitPropType), PropType))
                            {
                                AttachPropertyDic[PropType] += Command.OPerationData.Parameter2 * Info.GetFightValue();
                            }
                            else
                            {
                                AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter2 * Info.GetFightValue();
                            }
                        }
                        if (Command.OPerationData.Parameter1 != 0)
                        {
                            AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter1 * Info.GetFightValue();
                        }
                    }
                }
            }
        }

        //清空全局生效的Command
        AttachCommandList.Clear();
        //装备套装lua CMD
        Dictionary<int, List<EquipInfo>> CurrentSuitList = GetCurSuitList();
        {
            //处理equip的3个数处理
            //统计增加的属性
            Dictionary<UnitPropType, float> PropertyDic = new Dictionary<UnitPropType, float>();
            // PropertyDic collects percentage bonuses from suits, hunter commands, rebirth and
            // rebirth buffs. They are applied only at the very end, after every flat bonus, as a
            // share of the full stat.
            List<int> CmdIdList = new List<int>();

            var EquimentDataMap = GameData.Instance.EquimentDataDictionary;

            //遍历计算所有的数量
            foreach (int SuitId in CurrentSuitList.Keys)
            {
                CmdIdList = new List<int>();
                // EquimentDataDictionary must have an entry for every SuitId found on worn
                // equipment.
                var EquipmentData = EquimentDataMap[SuitId] as EquipmentData;
                // Suit tiers stack: 2–3 pieces use the two-piece command, 4–5 pieces add the
                // four-piece one, and 6 or more add the six-piece one. A single piece adds
                // nothing. For example, 5 pieces give [attributeTwoCMD, attributeFourCMD].
                if (CurrentSuitList[SuitId].Count >= 2 && CurrentSuitList[SuitId].Count <= 3)
                {
                    CmdIdList.Add(EquipmentData.attributeTwoCMD);
                }
                else if (CurrentSuitList[SuitId].Count >= 4 && CurrentSuitList[SuitId].Count <= 5)
                {
                    CmdIdList.Add(EquipmentData.attributeTwoCMD);
                    CmdIdList.Add(EquipmentData.attributeFourCMD);
                }
                else if (CurrentSuitList[SuitId].Count >= 6)
                {
                    CmdIdList.Add(EquipmentData.attributeTwoCMD);
                    CmdIdList.Add(EquipmentData.attributeFourCMD);
                    CmdIdList.Add(EquipmentData.attributeSixCMD);
                }

                foreach (int CmdId in CmdIdList)
                {
                    if (CmdId != 0)
                    {
                        List<BaseCommand> CommandList = CommandLibrary.GetIntance().GetCommand(CmdId);
                        foreach (BaseCommand Command in CommandList)
                        {
                            // Commands whose ExcuteTime is not 1 are not summed into stats; they
                            // are bound to this card and kept in AttachCommandList.
                            if (Command.OPerationData.ExcuteTime != 1)
                            {
                                Command.RoleCard = this;
                                Command.UpdateChildCommandLevel();
                                AttachCommandList.Add(Command);
                            }
                            else
                            {
                                if (Command.CalPropType == UnitPropType.NONE)
                                {
                                    continue;
                                }
                                // For a paired stat, Parameter2 is added flat to the negative
                                // partner. For any other stat it is a percentage, collected in
                                // PropertyDic and scaled by the total stat at the end. Parameter1
                                // is always flat.
                                if (Command.OPerationData.Parameter2 != 0)
                                {
                                    int AttributeKey = -(int)Command.CalPropType;
                                    UnitPropType PropType = (UnitPropType)AttributeKey;
                                    if (Enum.IsDefined(typeof(UnitPropType), PropType))
                                    {
                                        AttachPropertyDic[PropType] += Command.OPerationData.Parameter2;
                                    }
                                    else
                                    {
                                        if (!PropertyDic.ContainsKey(Command.CalPropType))
                                        {
                                            PropertyDic[Command.CalPropType] = 0;
                                        }
                                        PropertyDic[Command.CalPropType] += Command.OPerationData.Parameter2;
                                    }
                                }
                                if (Command.OPerationData.Parameter1 != 0)
                                {
                                    AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter1;
                                }
                            }
                        }
                    }
                }
            }

            //猎人卡本身属性加成，以及套装属性加成
            var cardInfoMap = GameData.Instance.CardInfoDictionary;
            List<int>  propertyIdList = new  List<int>();

            // Hunter bonuses apply only to cards held in Leader.Instance.CardList, so a clone
            // outside that list never gets them.
            if (Leader.Instance.CardList.Contains(this))
            {
                ////猎人卡发送的属性，没有玩家的时候，就不需要触发该属性
                foreach(var taskId in HunterMapModel.GetInstance().HaveHunterList)
                {												
                        // Each owned hunter adds its table haveAttribute command id to the queue.
                        propertyIdList.Add((cardInfoMap[taskId] as CardPropertyItem).haveAttribute);				
                }

                foreach(var MapId in HunterMapModel.GetInstance().MapOfHunterCount.Keys)
                {			
               
                      HunterMapData data = HunterMapModel.GetInstance().HunterMapDataDictionary[MapId] as HunterMapData;
                      // A hunter map counts once the number of hunters recorded for it equals the
                      // length of the map's hunter list; its attributeList command id is then
                      // queued.
                      int ConditionNum = int.Parse(HunterMapModel.GetInstance().MapOfHunterCount[MapId].ToString());
                      if(ConditionNum == data.HunterList.Count)
                      {
				
                           propertyIdList.Add(data.attributeList);
                      }						
                }
            }

            foreach (UnitPropType washPropType in WashPropertyDic.Keys)
            {
                // Wash values are added as flat amounts with no scaling.
                AttachPropertyDic[washPropType] += WashPropertyDic[washPropType];
            }

            // Training bonuses, like assistant buffs, apply only to fighting roles.
            if (Leader.Instance.IsFightRole(this))
            {
                Dictionary<UnitPropType, float> trainingPropertyDics = TrainingStrengthModel.GetInstance().TrainingPropertyDic;
                foreach (UnitPropType TrainingPropType in trainingPropertyDics.Keys)
                {
                        AttachPropertyDic[TrainingPropType] += trainingPropertyDics[TrainingPropType];
                }
            }

            //通过命令加成-即猎人卡组队和套装属性
            foreach (var propertyId in propertyIdList)
            {
                // Id 0 marks an empty slot, such as a hunter or map row with no command.
                if (propertyId == 0)
                {
                    continue;
                }
                // Queued hunter commands are handled exactly like suit commands, including the
                // AttachCommandList split and the paired-stat rule.
                List<BaseCommand> CommandList = CommandLibrary.GetIntance().GetCommand(propertyId);							
                foreach (BaseCommand Command in CommandList)
                {
                    if (Command.OPerationData.ExcuteTime != 1)
                    {
                        Command.RoleCard = this;
                        Command.UpdateChildCommandLevel();
                        AttachCommandList.Add(Command);
                    }
                    else
                    {
                        if (Command.CalPropType == UnitPropType.NONE)
                        {
                            continue;
                        }
                        if (Command.OPerationData.Parameter2 != 0)
                        {
                            int AttributeKey = -(int)Command.CalPropType;
                            UnitPropType PropType = (UnitPropType)AttributeKey;
                            if (Enum.IsDefined(typeof(UnitPropType), PropType))
                            {
                                AttachPropertyDic[PropType] += Command.OPerationData.Parameter2;
                            }
                            else
                            {
                                if (!PropertyDic.ContainsKey(Command.CalPropType))
                                {
                                    PropertyDic[Command.CalPropType] = 0;
                                }
                                PropertyDic[Command.CalPropType] += Command.OPerationData.Parameter2;
                            }
                        }
                        if (Command.OPerationData.Parameter1 != 0)
                        {
                            AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter1;
                        }
                    }
                }	
            }

            //英雄转生
            if(RebirthLv > 0)
            {
                RebirthItem data = GameData.Instance.RebirthDictionary[RebirthLv] as RebirthItem;
								
                // Rebirth percentages add up over every level up to RebirthLv and are stored as
                // fractions. For example, attAdd 5 at level 1 and 10 at level 2 give 0.15, so
                // attack later rises by 15% of its total.
                for(int rebirthLevel = 1; rebirthLevel <= RebirthLv; rebirthLevel++)
                {
                    RebirthItem subData = GameData.Instance.RebirthDictionary[rebirthLevel] as RebirthItem;
                    if (!PropertyDic.ContainsKey(UnitPropType.ATK_PHY))
                    {
                        PropertyDic[UnitPropType.ATK_PHY] = 0;
                    }
							
                    PropertyDic[UnitPropType.ATK_PHY] = PropertyDic[UnitPropType.ATK_PHY] + ((float)subData.attAdd / (float)100);
						
                    if (!PropertyDic.ContainsKey(UnitPropType.HP_MAX))
                    {
                        PropertyDic[UnitPropType.HP_MAX] = 0;
                    }
						
                    PropertyDic[UnitPropType.HP_MAX] = PropertyDic[UnitPropType.HP_MAX] + ((float)subData.hpAdd / (float)100);
                }
            }
			
            // Scans every card in Leader.Instance.CardList, not only this one. Each reborn card
            // whose rebirth row has buffState above 0 applies the first buffState ids of its
            // RebirthBuff list to this card; for example, buffState 2 with "a;b;c" uses a and b.
            foreach (RoleCardInfo item in Leader.Instance.CardList)
            {
                if (item.RebirthLv > 0)
                {
                    RebirthItem data = GameData.Instance.RebirthDictionary[item.RebirthLv] as RebirthItem	;
                    if (data.buffState > 0)
                    {
                        CardPropertyItem cardData = GameData.Instance.CardInfoDictionary[item.CardId] as CardPropertyItem;
                        string[] buff = cardData.RebirthBuff.Split(';');
                        for (int i = 0; i < buff.Length; i++)
                        {
                            if (i < data.buffState)
                            {

                                // Each buff id is looked up in BuffDictionary, and its OPId
                                // supplies the commands. Unlike the suit and hunter passes, no
                                // ExcuteTime or NONE filter is applied here.
                                BuffInfoItem buffDate = (BuffInfoItem)GameData.Instance.BuffDictionary[int.Parse(buff[i])];
                                List<BaseCommand> CommandList = CommandLibrary.GetIntance().GetCommand(buffDate.OPId);
                                foreach (BaseCommand Command in CommandList)
                                {
                                    if (Command.OPerationData.Parameter2 != 0)
                                    {
                                        int AttributeKey = -(int)Command.CalPropType;
                                        UnitPropType PropType = (UnitPropType)AttributeKey;
											
                                        if (Enum.IsDefined(typeof(UnitPropType), PropType))
                                        {
                                            AttachPropertyDic[PropType] += Command.OPerationData.Parameter2;
                                        }
                                        else
                                        {
                                            if (!PropertyDic.ContainsKey(Command.CalPropType))
                                            {
                                                PropertyDic[Command.CalPropType] = 0;
                                            }
                                            PropertyDic[Command.CalPropType] += Command.OPerationData.Parameter2;
                                           
                                        }
                                    }
                                    if (Command.OPerationData.Parameter1 != 0)
                                    {
                                        AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter1 ;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }
			
            // Applied last so percentages use base plus every flat bonus gathered so far. For
            // example, base 1000, flat bonus 200 and PropertyDic 0.15 add 180. Percentages from
            // different sources add up before scaling and never compound.
            foreach(UnitPropType PropType in PropertyDic.Keys)
            {
                AttachPropertyDic[PropType] += GetProperty(PropType) * PropertyDic[PropType];
            }
        }
    }

    /// <summary>
    /// 供TeamAssitanceHeroController调用，跟本地Leader.Instance.CardList无关
    /// 需要将IsActive关联逻辑提取出来
    /// </summary>
    /// <param name="Info"></param>
    public void CreatePropertyByOtherCondition(params object[] Info)
    {
        // An empty argument list leaves the stats untouched. Info[0] is read as an ArrayList of
        // RoleCardInfo, and null entries in it are skipped.
        if (Info.Length > 0)
        {
            ArrayList Heros = Info[0] as ArrayList;

            // Runs the same base, equipment and quality passes as RefreshPropertyValue. There are
            // no skill, hunter, wash, training or rebirth-buff passes, and the assistance bonus
            // comes from the heroes passed in rather than from Leader.
            BasePropertyDic = null;
            AttachPropertyDic = null;
            BasePropertyDic = new Dictionary<UnitPropType, float> ();
            AttachPropertyDic = new Dictionary<UnitPropType, float> ();

            //先计算基础属性
            UnitPropType [] RootTypeList = (UnitPropType[])Enum.GetValues (typeof(UnitPropType));
            int CurLevel = RealCurLevel;
            int CurStarLevel = RealStarLevel;
            int CurQualityLevel = RealQualityLevel;

            foreach (UnitPropType Type in RootTypeList)
            {
                BasePropertyDic[Type] = PropertyCalculateUtils.CalculateRoleBaseProperty (CardId, CurLevel, CurStarLevel, CurQualityLevel, Type);
                AttachPropertyDic[Type] = 0;
            }

            //装备带来的附加属性
            foreach (EquipInfo EquipItem in EquipList)
            {
                Dictionary<UnitPropType, float> AttributeDic = EquipItem.GetAttributeOwnValue ();
                foreach (UnitPropType Type in AttributeDic.Keys)
                {
                    //对于2个特殊属性来说，表格里面设定的装备属性为正数，而计算的时候，按照减少处理
                    if (Type == UnitPropType.SKILL_HURTED_PERCENT || Type == UnitPropType.SKILL_HURTED_ATTACH_VALUE)
                    {
                        AttachPropertyDic[Type] += -AttributeDic[Type];
                    }
                    else
                    {
                        AttachPropertyDic[Type] += AttributeDic[Type];
                    }
                }
            }

            //被动属性列表
            for (int ii = 1; ii <= CurQualityLevel; ii++)
            {
                UpdateQualityItem Template = GameData.Instance.UpdateQualityDictionary [ii] as UpdateQualityItem;
                string [] PropertyStrings = null;
                string StrAttribute = string.Empty;

                if (Profession == CardProfession.CAREER_FIGHTER)
                {
                    StrAttribute = Template.FighterGeniusCMD;
                }
                else if (Profession == CardProfession.CAREER_ASSASSIN)
                {
                    StrAttribute = Template.AssassinGeniusCMD;
                }
                else if (Profession == CardProfession.CAREER_SUPPORTER)
                {
                    StrAttribute = Template.SupporterGeniusCMD;
                }
                PropertyStrings = StrAttribute.Split (';');

                Dictionary<string, UnitPropType > CommnadPropTypeMap = EquipInfo.GetEquipPropertyDic ();

                foreach (var PropertyStr in PropertyStrings)
                {
                    Dictionary <UnitPropType, float > AttributeDict = AnaPropertyString (PropertyStr);
                    foreach (UnitPropType Type in AttributeDict.Keys)
                    {
                        AttachPropertyDic [Type] += AttributeDict [Type];
                    }
                }
            }

            //工会buff属性增加
            foreach (RoleCardInfo CardInfo in Heros)
            {
                if (CardInfo != null)
                {
                    // The helper's SlotId + 1 selects the assistanceGroup row. Its property
                    // command is scaled by the helper's fight score, using the same paired-stat
                    // rule as the assistant pass in RefreshPropertyValue.
                    assistanceGroup Attribute = GameData.Instance.assistanceGroupDictionary[CardInfo.SlotId + 1] as assistanceGroup;
                    List<BaseCommand> CommandList = CommandLibrary.GetIntance().GetCommand(Attribute.property);
                    foreach (BaseCommand Command in CommandList)
                    {
                        if (Command.OPerationData.Parameter2 != 0)
                        {
                            int AttributeKey = -(int)Command.CalPropType;
                            UnitPropType PropType = (UnitPropType)AttributeKey;
                            if (Enum.IsDefined(typeof(UnitPropType), PropType))
                            {
                                AttachPropertyDic[PropType] += Command.OPerationData.Parameter2 * CardInfo.GetFightValue();
                            }
                            else
                            {
                                AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter2 * CardInfo.GetFightValue();
                            }
                        }
                        if (Command.OPerationData.Parameter1 != 0)
                        {
                            AttachPropertyDic[Command.CalPropType] += Command.OPerationData.Parameter1 * CardInfo.GetFightValue();
                        }
                    }
                }
            }

            //清空全局生效的Command
            AttachCommandList.Clear();
            //装备套装lua CMD
            Dictionary<int, List<EquipInfo>> CurrentSuitList = GetCurSuitList ();
            {
                //处理equip的3个数处理
                //统计增加的属性
                Dictionary<UnitPropType, float> PropertyDic = new Dictionary<UnitPropType, float> ();
                List<int> CmdIdList = new List<int> ();

                var EquimentDataMap = GameData.Instance.EquimentDataDictionary;

                //遍历计算所有的数量
                foreach (int SuitId in CurrentSuitList.Keys)
                {
                    // Suit handling matches RefreshPropertyValue, including the tier thresholds
                    // and the filling of AttachCommandList.
                    CmdIdList = new List<int> ();
                    var EquipmentData = EquimentDataMap [SuitId] as EquipmentData;
                    if (CurrentSuitList [SuitId].Count >= 2 && CurrentSuitList [SuitId].Count <= 3)
                    {
                        CmdIdList.Add (EquipmentData.attributeTwoCMD);
                    }
                    else if (CurrentSuitList [SuitId].Count >= 4 && CurrentSuitList [SuitId].Count <= 5)
                    {
                        CmdIdList.Add (EquipmentData.attributeTwoCMD);
                        CmdIdList.Add (EquipmentData.attributeFourCMD);
                    }
                    else if (CurrentSuitList [SuitId].Count >= 6)
                    {
                        CmdIdList.Add (EquipmentData.attributeTwoCMD);
                        CmdIdList.Add (EquipmentData.attributeFourCMD);
                        CmdIdList.Add (EquipmentData.attributeSixCMD);
                    }

                    foreach (int CmdId in CmdIdList)
                    {
                        if (CmdId != 0)
                        {
                            List<BaseCommand> CommandList = CommandLibrary.GetIntance ().GetCommand (CmdId);
                            foreach (BaseCommand Command in CommandList)
                            {
                                if (Command.OPerationData.ExcuteTime != 1)
                                {
                                    Command.RoleCard = this;
                                    Command.UpdateChildCommandLevel ();
                                    AttachCommandList.Add (Command);
                                }
                                else
                                {
                                    if (Command.CalPropType == UnitPropType.NONE)
                                    {
                                        continue;
                                    }
                                    if (Command.OPerationData.Parameter2 != 0)
                                    {
                                        int AttributeKey = -(int)Command.CalPropType;
                                        UnitPropType PropType = (UnitPropType)AttributeKey;
                                        if (Enum.IsDefined (typeof(UnitPropType), PropType))
                                        {
                                            AttachPropertyDic [PropType] += Command.OPerationData.Parameter2;
                                        }
                                        else
                                        {
                                            if (!PropertyDic.ContainsKey (Command.CalPropType))
                                            {
                                                PropertyDic [Command.CalPropType] = 0;
                                            }
                                            PropertyDic [Command.CalPropType] += Command.OPerationData.Parameter2;
                                        }
                                    }
                                    if (Command.OPerationData.Parameter1 != 0)
                                    {
                                        AttachPropertyDic [Command.CalPropType] += Command.OPerationData.Parameter1;
                                    }
                                }
                            }
                        }
                    }
                }

                //英雄转生
                if (RebirthLv > 0)
                {
                    // Only this card's own rebirth percentages apply here; the rebirth buffs of
                    // other cards are not scanned.
                    RebirthItem data = GameData.Instance.RebirthDictionary [RebirthLv] as RebirthItem;
                    for (int rebirthLevel = 1; rebirthLevel <= RebirthLv; rebirthLevel++)
                    {
                        RebirthItem subData = GameData.Instance.RebirthDictionary [rebirthLevel] as RebirthItem;
                        if (!PropertyDic.ContainsKey (UnitPropType.ATK_PHY))
                        {
                            PropertyDic [UnitPropType.ATK_PHY] = 0;
                        }

                        PropertyDic [UnitPropType.ATK_PHY] = PropertyDic [UnitPropType.ATK_PHY] + ((float)subData.attAdd / (float)100);

                        if (!PropertyDic.ContainsKey (UnitPropType.HP_MAX))
                        {
                            PropertyDic [UnitPropType.HP_MAX] = 0;
                        }

                        PropertyDic [UnitPropType.HP_MAX] = PropertyDic [UnitPropType.HP_MAX] + ((float)subData.hpAdd / (float)100);
                    }
                }

                //通过百分比属性进行计算
                foreach (UnitPropType PropType in PropertyDic.Keys)
                {
                    AttachPropertyDic [PropType] += GetProperty (PropType) * PropertyDic [PropType];
                }
            }
        }
    }

    /// <summary>
    /// 解析属性串
    /// </summary>
    /// <param name="Property"></param>
    private Dictionary<UnitPropType, float> AnaPropertyString(string Property)
    {
        // Turns ';'-separated entries of the form "name,value" or "name,career,value" into
        // per-stat totals, using EquipInfo's name-to-type map. Names containing "Eff" are looked
        // up whole. Other names lose their last three characters before the lookup, and those
        // three characters decide between percent and flat.
        Dictionary<UnitPropType, float> AttributeDict = new Dictionary<UnitPropType, float>();

        string[] SinglePropertys = Property.Split(';');

        Dictionary<string, UnitPropType> CommnadPropTypeMap = EquipInfo.GetEquipPropertyDic();

        foreach (var PropertyStr in SinglePropertys)
        {
            string[] PropertyData = PropertyStr.Split(',');

            //是否是%属性
            bool IsPer = false;
            // Any name containing "per" anywhere counts as a percentage. Its value is divided by
            // 100, except in the plain-name branch where a "per" suffix scales the base stat
            // instead.
            string PropName = PropertyData[0];
            if (PropName.IndexOf("per") > -1)
            {
                IsPer = true;
            }

            //是否是特效属性
            float Value = 0;
            int EffIndex = PropName.IndexOf("Eff");
            if (EffIndex > -1)
            {
                // The full Eff name must be a key in the map returned by GetEquipPropertyDic.
                UnitPropType HurtType = CommnadPropTypeMap[PropName];

                if (HurtType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE_VALUE
                     || HurtType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE
                     || HurtType == UnitPropType.RESTRAIN_EXTRA_HURT 
                     || HurtType == UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT)
                {
                    // For the four restrain stats, the second field is a career index (1, 2 or 3)
                    // that remaps to the per-career stat, and the value moves to the third field.
                    // For example, an Eff name containing "per" that maps to RESTRAIN_EXTRA_HURT,
                    // with fields 2 and 15, yields CARRER_ASSASSIN_HURT_ATTACH_PER = 0.15. Any
                    // other index keeps the original restrain type.
                    int CareerIndex = int.Parse(PropertyData[1]);
                    if (HurtType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE_VALUE
                        || HurtType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE)
                    {
                        if (IsPer)
                        {
                            if (CareerIndex == 1)
                            {
                                HurtType = UnitPropType.CAREER_FIGHTER_HURTED_DECREASE_PER;
                            }
                            else if (CareerIndex == 2)
                            {
                                HurtType = UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE_PER;
                            }
                            else if (CareerIndex == 3)
                            {
                                HurtType = UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE_PER;
                            }
                        }
                        else
                        {
                            if (CareerIndex == 1)
                            {
                                HurtType = UnitPropType.CAREER_FIGHTER_HURTED_DECREASE;
                            }
                            else if (CareerIndex == 2)
                            {
                                HurtType = UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE;
                            }
                            else if (CareerIndex == 3)
                            {
                                HurtType = UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE;
                            }
                        }
                    }
                    else if (HurtType == UnitPropType.RESTRAIN_EXTRA_HURT
                        || HurtType == UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT)
                    {
                        if (IsPer)
                        {
                            if (CareerIndex == 1)
                            {
                                HurtType = UnitPropType.CAREER_FIGHTER_HURT_ATTACH_PER;
                            }
                            else if (CareerIndex == 2)
                            {
                                HurtType = UnitPropType.CARRER_ASSASSIN_HURT_ATTACH_PER;
                            }
                            else if (CareerIndex == 3)
                            {
                                HurtType = UnitPropType.CARRER_SUPPORTER_HURT_ATTACH_PER;
                            }
                        }
                        else
                        {
                            if (CareerIndex == 1)
                            {
                                HurtType = UnitPropType.CAREER_FIGHTER_HURT_ATTACH;
                            }
                            else if (CareerIndex == 2)
                            {
                                HurtType = UnitPropType.CARRER_ASSASSIN_HURT_ATTACH;
                            }
                            else if (CareerIndex == 3)
                            {
                                HurtType = UnitPropType.CARRER_SUPPORTER_HURT_ATTACH;
                            }
                        }
                    }
                    if (IsPer)
                    {
                        Value = float.Parse(PropertyData[2]) / (float)100;
                    }
                    else
                    {
                        Value = float.Parse(PropertyData[2]);
                    }
                }
                else if (HurtType == UnitPropType.SKILL_HURTED_ATTACH_VALUE
                    || HurtType == UnitPropType.SKILL_HURTED_PERCENT)
                {
                    // Skill-hurted values are negated, matching the equipment passes in the
                    // refresh methods.
                    if (IsPer)
                    {
                        Value = -float.Parse(PropertyData[1]) / (float)100;
                    }
                    else
                    {
                        Value = -float.Parse(PropertyData[1]);
                    }
                }
                else
                {
                    if (IsPer)
                    {
                        Value = float.Parse(PropertyData[1]) / (float)100;
                    }
                    else
                    {
                        Value = float.Parse(PropertyData[1]);
                    }
                }

                if (!AttributeDict.ContainsKey(HurtType))
                {
                    AttributeDict.Add(HurtType, 0);
                }
                // Rounded to 3 decimals and turned back into a float through text before being
                // added; the plain-name branch rounds to 5 decimals instead.
                AttributeDict[HurtType] += float.Parse(Math.Round(Value, 3).ToString());
         
            }
            //属性解析
            else
            {
                // Plain names end in a three-character tag. Substring needs the name to be at
                // least three characters long.
                int NameLen = PropName.Length;
                string SourceStr = PropName.Substring(NameLen - 3, 3);
                string PropNameStr = PropName.Substring(0, NameLen - 3);
                UnitPropType Type = CommnadPropTypeMap[PropNameStr];
                if (!AttributeDict.ContainsKey(Type))
                {
                    AttributeDict.Add(Type, 0);
                }

                // A "per" tag means a percentage of the base stat: base 800 with value 25 adds
                // 200. This branch reads BasePropertyDic, so the base stats must be filled first.
                if (SourceStr == "per")
                {
                    AttributeDict[Type] += BasePropertyDic[Type] * float.Parse(PropertyData[1]) / (float)100;
                }
                else
                {
                    // These checks come before the generic percent rule: movement speed is always
                    // divided by 100 and crit rate by 10000. For example, CRI_RATE_PHY 500 becomes
                    // 0.05.
                    if (Type == UnitPropType.MOV_SPEED)
                    {
                        Value = float.Parse(PropertyData[1]) / (float)100;
                    }
                    else if (Type == UnitPropType.CRI_RATE_PHY)
                    {
                        Value = float.Parse(PropertyData[1]) / (float)10000;
                    }
                    else if (IsPer)
                    {
                        Value = float.Parse(PropertyData[1]) / (float)100;
                    }
                    else
                    {
                        Value = float.Parse(PropertyData[1]);
                    }
                    AttributeDict[Type] += float.Parse(Math.Round(Value, 5).ToString());
                }
            }
        }

        return AttributeDict;
    }

    /// <summary>
    /// 刷新装备列表
    /// </summary>
 
    public void RefreshEquipList()
    {
    }

    /// <summary>
    /// 解析装备配置
    /// </summary>
    /// <param name="Config"></param>
    public void AnalysisEquipList(string Config)
    {
        // The literal "0" means no configuration. Otherwise '#' separates groups and ',' separates
        // integer ids, so "1,2#3" appends [1,2] and [3]. Groups are appended without clearing
        // EquipListConfig first, and a non-numeric piece throws FormatException.
        if (Config.Equals("0"))
        {
            return;
        }
        string[] data = Config.Split('#');
        List<int> list;
        foreach (string s in data)
        {
            list = new List<int>();
            string[] d = s.Split(',');
            foreach (string v in d)
            {
                list.Add(int.Parse(v));
            }
            EquipListConfig.Add(list);
        }

        RefreshEquipList();

    }
    #endregion
    #region 属性获取操作
    /// <summary>
    /// 获取指定属性当前武将的全部数值
    /// </summary>
    /// <param name="Type"></param>
    /// <returns></returns>
    public float GetBaseProperty(UnitPropType Type)
    {
        // Returns 0 for a type with no entry, as happens before any refresh or after InitData.
        if (BasePropertyDic.ContainsKey(Type))
        {
            return BasePropertyDic[Type];
        }
        return 0;
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="Type"></param>
    /// <param name="Val"></param>
    public void SetProperty(UnitPropType Type, float Val)
    {
        // Writes into BasePropertyDic, which the next refresh replaces.
        BasePropertyDic[Type] = Val;
    }

    /// <summary>
    /// 获取附加属性
    /// </summary>
    /// <param name="Type"></param>
    /// <returns></returns>
    public float GetAttachProperty(UnitPropType Type)
    {
        if (AttachPropertyDic.ContainsKey(Type))
        {
            return AttachPropertyDic[Type];
        }
        return 0;
    }

    /// <summary>
    /// 属性值
    /// </summary>
    /// <param name="Type"></param>
    /// <returns></returns>
    public float GetProperty(UnitPropType Type)
    {
        // Total is base plus attached. The final percentage pass in both refresh methods reads
        // this while AttachPropertyDic is still being built.
        return GetBaseProperty(Type) + GetAttachProperty(Type);
    }

    /// <summary>
    /// 战力计算
    /// </summary>
    public int FightValue
    {
        get
        {
            // Weights each total stat into one integer score. Reading it also updates PreFightVal
            // and can notify the server, so every read, including GetFightValue, has those side
            // effects.
            int ResultVal = 0;

            // For example, ATK_PHY 300 and HP_MAX 5000 contribute 100 + 100.
            float AtkVal = GetProperty(UnitPropType.ATK_PHY) / (float)3;

            float HpVal = GetProperty(UnitPropType.HP_MAX) / (float)50;

            // Crit and tenacity count only the part above the base value: total crit 0.05 over
            // base 0.03 gives 0.02 × 10000 = 200.
            float RateCri = (GetProperty(UnitPropType.CRI_RATE_PHY) - GetBaseProperty(UnitPropType.CRI_RATE_PHY)) * (float)10000;

            float Tenacity = (GetProperty(UnitPropType.TENACITY) - GetBaseProperty(UnitPropType.TENACITY)) / (float)1;

            float SkillHurt = GetProperty(UnitPropType.SKILL_HURT_ATTACH_VALUE) / (float)10;

            // Works out to SKILL_HURT_ATTACH_VALUE / 10 × SKILL_HURT_PERCENT, so the percent
            // scores only alongside a flat skill-hurt value. The hurted pair below works the same
            // way; both of those stats are stored negative, so their product comes out positive.
            float SkillHurtPer = SkillHurt * (float)10 * GetProperty(UnitPropType.SKILL_HURT_PERCENT) / (float)10;

            float BeSkillHurt = -GetProperty(UnitPropType.SKILL_HURTED_ATTACH_VALUE) / (float)10;

            float BeSkillHurtPer = -(BeSkillHurt * (float)10 * GetProperty(UnitPropType.SKILL_HURTED_PERCENT)) / (float)10;

            float Cure = GetProperty(UnitPropType.CURED_ATTACH_VALUE) / (float)10;

            float CurePer = GetProperty(UnitPropType.CURED_ATTACH_PERCENT) * (float)100;

            float RestrainHurtDer = GetProperty(UnitPropType.RESTRAIN_CAREER_HURT_DECREASE) * (float)100;

            float RestrainValue = GetProperty(UnitPropType.RESTRAIN_CAREER_HURT_DECREASE_VALUE) / (float)10;

            float RestrainHurt = GetProperty(UnitPropType.RESTRAIN_EXTRA_HURT) / (float)10;

            float RestrainHurtPer = GetProperty(UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT) * (float)100;

            float CureCount = GetProperty(UnitPropType.BLOCK_MAX_DAMAGE) / (float)10;

            float IsCurInShowEffect = 0;


            float RecoverSp = GetProperty(UnitPropType.SP_RECOVER_SPEED_PERCENT) / (float)0.00000227 * (float)0.2;

            float ResultForMula = AtkVal + HpVal + RateCri + Tenacity + SkillHurt
                                  + SkillHurtPer + BeSkillHurt + IsCurInShowEffect + BeSkillHurtPer + Cure
                                  + CurePer + RestrainHurtDer + RestrainValue + RestrainHurt + RestrainHurtPer + CureCount;

            // Mathf.RoundToInt rounds a .5 fraction to the nearest even integer.
            ResultVal = Mathf.RoundToInt(ResultForMula);

            bool CheckIsChange = false;

            // A change is reported only when there was a previous nonzero score, the new score
            // differs and the card is active. The first computation just records the score.
            if (_FightValue != 0)
            {
                if (ResultVal != _FightValue && IsActive)
                {
                    CheckIsChange = true;
                }
            }

            // PreFightVal takes the old score on a change, or the new score on the first
            // computation. For example, 0 → 1200 sets it to 1200, then 1200 → 1350 sets it to
            // 1200.
            if (_FightValue != ResultVal)
            {
                if (_FightValue == 0)
                {
                    PreFightVal = ResultVal;
                }
                else
                {
                    PreFightVal = _FightValue;
                }
            }

            _FightValue = ResultVal;

            if (CheckIsChange)
            {
                // The payload is one string-tagged key, "hero:gs:<CardSignId>:<score>", sent below
                // under message id "37".
                object[] Param = {new object[] { "hero:gs:" + this.CardSignId + ":" + _FightValue, "string" } };

                // If CheckCheat flags this card, a random score from 2000 to 3999 replaces the
                // computed one and is returned with no server message. PreFightVal has already
                // been set from the computed score.
                if(GameApp.Instance.CheckCheat(this))
                {    
					_FightValue = UnityEngine.Random.Range(2000, 4000);
					return _FightValue;
				}
                UIManager.GetInstance().CSharpSendMessageToServer("37", Param);


                // Cards the leader owns are also sent whole through SendSingleHeroToServer after
                // the score message.
                if (Leader.Instance.CardList.Contains(this))
                {
                    Leader.Instance.SendSingleHeroToServer(this);
                }
            }
            return _FightValue;
        }
        set
        {
            // Setting skips the change tracking and PreFightVal; the next read compares its result
            // against the value set here.
            _FightValue = value;
        }
    }


    /// <summary>
    /// 获取战力值
    /// </summary>
    /// <returns></returns>
    public int GetFightValue()
    {
        return FightValue;
    }

    /// <summary>
    /// 获取基础属性战力的总和
    /// </summary>
    /// <returns></returns>
    public int GetBaseFightValue()
    {
        // Scores base stats only and has no side effects. Unlike FightValue, crit and tenacity use
        // the whole base value, and each skill percent is multiplied by 100 on its own instead of
        // by the flat skill value.
        int ResultVal = 0;

        float AtkVal = GetBaseProperty(UnitPropType.ATK_PHY) / (float)3;

        float HpVal = GetBaseProperty(UnitPropType.HP_MAX) / (float)50;

        float RateCri = GetBaseProperty(UnitPropType.CRI_RATE_PHY) * (float)10000;

        float Tenacity = GetBaseProperty(UnitPropType.TENACITY) / (float)1;

        float SkillHurt = GetBaseProperty(UnitPropType.SKILL_HURT_ATTACH_VALUE) / (float)10;

        float SkillHurtPer = GetBaseProperty(UnitPropType.SKILL_HURT_PERCENT) * (float)100;

        float BeSkillHurt = -GetBaseProperty(UnitPropType.SKILL_HURTED_ATTACH_VALUE) / (float)10;

        float BeSkillHurtPer = -GetBaseProperty(UnitPropType.SKILL_HURTED_PERCENT) * (float)100;

        float Cure = GetBaseProperty(UnitPropType.CURED_ATTACH_VALUE) / (float)10;

        float CurePer = GetBaseProperty(UnitPropType.CURED_ATTACH_PERCENT) * (float)100;

        float RestrainHurtDer = GetBaseProperty(UnitPropType.RESTRAIN_CAREER_HURT_DECREASE) * (float)100;

        float RestrainValue = GetBaseProperty(UnitPropType.RESTRAIN_CAREER_HURT_DECREASE_VALUE) / (float)10;

        float RestrainHurt = GetBaseProperty(UnitPropType.RESTRAIN_EXTRA_HURT) / (float)10;

        float RestrainHurtPer = GetBaseProperty(UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT) * (float)100;

        float CureCount = GetBaseProperty(UnitPropType.BLOCK_MAX_DAMAGE) / (float)10;

        float ResultForMula = AtkVal + HpVal + RateCri + Tenacity + SkillHurt
                              + SkillHurtPer + BeSkillHurt + BeSkillHurtPer + Cure
                              + CurePer + RestrainHurtDer + RestrainValue + RestrainHurt + RestrainHurtPer + CureCount;

        ResultVal = Mathf.RoundToInt(ResultForMula);

        return ResultVal;
    }

    /// <summary>
    /// 当前已经使用的技能点
    /// </summary>
    /// <returns></returns>
    private int GetCurTotalSkillPoint()
    {
        // Level 1 costs nothing, so active skills at levels 3 and 1 give 2 + 0 = 2. Inactive
        // skills are ignored.
        int Result = 0;
        foreach (CardSkillInfo Info in this.CardSkillInfo)
        {
            if (Info.IsActive)
            {
                Result += Info.SkillLevel - 1;
            }
        }
        return Result;
    }

    /// <summary>
    /// 按照武将等级刷新技能等级
    /// </summary>
    public void UnLockSkill(RoleCardInfo Card = null)
    {
        // Skills are given Card as owner when one is passed, otherwise this card, before their
        // command levels are updated.
        RoleCardInfo SkillOwner = Card;
        if (SkillOwner == null)
        {
            SkillOwner = this;
        }
        SkillInfoItem data;
        int Count = 0;
        foreach (CardSkillInfo Item in this.CardSkillInfo)
        {
            // A skill in StudySkillList becomes active once the decoded star level reaches its
            // table ActiveQuality, starting at the card's level. An already active learnable skill
            // keeps its level, and only active learnable skills are re-owned and updated.
            if (StudySkillList.IndexOf(Item.SkillId) > -1)
            {
                Count++;
                data = GameData.Instance.SkillDictionary[Item.SkillId];
                if (RealStarLevel >= data.ActiveQuality && !Item.IsActive)
                {
                    if (this.Type == UnitType.Hero)
                    {
                        Item.SkillLevel = CurLevel;
                        Item.IsActive = true;
                    }
                    else if (this.Type == UnitType.Call)
                    {
                        Item.SkillLevel = CurLevel;
                        Item.IsActive = true;
                    }
                    else
                    {
                        Item.IsActive = true;
                        Item.SkillLevel = CurLevel;
                    }
                }
                if (Item.IsActive)
                {
                    Item.SkillOwner = SkillOwner;
                    Item.UpdateCommandLevel();
                }
            }
            else
            {
                // Skills not in StudySkillList are always set to the card's level, re-owned and
                // updated, whether active or not.
                Item.SkillLevel = CurLevel;
                Item.SkillOwner = SkillOwner;
                Item.UpdateCommandLevel();
            }
        }
    }

    public List<BaseCommand> GetCommandBySkillId(int SkillId)
    {
        // Returns the matching skill's own Commands list object, or a new empty list when no skill
        // has that id.
        List<BaseCommand> Commands = new List<BaseCommand>();
        foreach (CardSkillInfo Item in this.CardSkillInfo)
        {
            if (Item.SkillId == SkillId)
            {
                Commands = Item.Commands;
                return Commands; 
            }
        }
        return Commands;
    }

    #endregion
    #region 卡牌状态检查

    public bool CheckIsCanUpdateLevel()
    {
        int[] CostItemIdList = new int[] { 30007, 30008, 30009, 30010 };
        // Returns true only when CurExp does not exceed MaxExp, the card is below the leader's
        // level, and the bag holds at least one of the listed item ids.
        if (CurExp <= MaxExp && CurLevel < Leader.Instance.Level)
        {
            bool CanUpdate = false;
            foreach (int IdItem in CostItemIdList)
            {
                int MyHasNum = BagData.Instance.getItemCountByItemId(IdItem.ToString());
                if (MyHasNum > 0)
                {
                    CanUpdate = true;
                    break;
                }
            }
            if (CanUpdate)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckIsCanEquip()
    {
        return false;
    }

    public bool CheckIsUpdateQuality()
    {
        // Reads the next quality row's CostStone as an id-to-count map. Only qualities below 3 can
        // return true, and then the bag count of item "30011" must reach the map entry keyed by
        // StarLevel. For example, quality 1, star 2 and map {2:10} return true with 10 or more
        // stones.
        if (QualityLevel < 12)
        {
            UpdateQualityItem Template = GameData.Instance.UpdateQualityDictionary[QualityLevel + 1] as UpdateQualityItem;
            Dictionary<int, int> StoneDic = GameTools.SplitStringToDic(Template.CostStone);
            //1~3星，需要命魂石
            if (QualityLevel < 3)
            {
                int MyHasNum = BagData.Instance.getItemCountByItemId("30011");

                if (MyHasNum >= StoneDic[StarLevel])
                {
                    return true;
                }
            }
        }

        return false ;

    }

    public bool CheckIsCanUpdateStar()
    {
        return false;
    }

    public bool CheckIsCanUpdateSkill()
    {
        // Returns true when any active skill is below both the card's level and its SkillMaxLevel,
        // which CreateSkillById sets to the leader's level.
        foreach (CardSkillInfo Info in this.CardSkillInfo)
        {
            if (Info.IsActive)
            {
                if (Info.SkillLevel < CurLevel)
                {
                    if (Info.SkillLevel < Info.SkillMaxLevel)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    #endregion

}
