/*
 * Static helpers that turn card config and live unit properties into battle numbers: base stats
 * from level, star, quality and rebirth, command values, buff-sourced property sums, profession
 * lookups, outgoing damage, received damage and healing. CalculateHurtResult applies attacker-side
 * modifiers and then the target's, while CalculateHurterDemageByHurtValue applies only the
 * target's. Skill damage, skill values and healing replace a unit's data with its parent's when
 * ParentUid is nonzero. The two static fields are shared by all callers, so changing them affects
 * every later calculation.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;

using BattleDataStructLib;



/// <summary>
/// 属性计算管理者
/// </summary>
public class PropertyCalculateUtils
{
    /// <summary>
    /// Returned as both RESTRAIN_EXTRA_HURT_PERCENT and RESTRAIN_CAREER_HURT_DECREASE by the
    /// base-stat methods; it starts at 0.
    /// </summary>
    public static float CareerRestainHurtPercent = 0;
    /// <summary>
    /// Multiplier for damage taken in the FuKong or FuKongBeHit state: 200 becomes 250.
    /// </summary>
    public static float FuKongHurtAttachPercent = 1.25f;

    /// <summary>
    /// 根据等级 已经 星级 计算当前 角色属性
    /// </summary>
    /// <returns></returns>
    public static float CalculateRoleBaseProperty(int CardId, int Level, int StarLevel, int QualityLevel, UnitPropType Type)
    {
        // A type with no case below keeps 0; every result is rounded to two decimals at the end.
        float TempValue = 0;
        // Returns 0 when the entry is not a CardPropertyItem.
        CardPropertyItem PropertyInfo = GameData.Instance.CardInfoDictionary[CardId] as CardPropertyItem;
        if (PropertyInfo == null)
            return 0;

        // 获取星级
        int HeroStarLevel = StarLevel - 2;  // 由于星级从2 星开始 所以要减去2，让星星级从1 星开始
        // Level 1 gives no growth and quality 1 reads bonus entry 0. Star 2 reads entry 0, and
        // star 1 or lower skips the star bonus.
        int HeroLevel = Level - 1;
        int HeroQualityLevel = QualityLevel - 1;

        switch (Type)
        {
            case UnitPropType.ATK_PHY:  // 物理伤害
                // Example: base 100 with growth 10 at level 5 gives 140. Quality 3 with "5#10#20"
                // adds entry 2, which is 20, for 160. Star 3 with "20#40" adds 40% of 160, which
                // is 64, for 224.
                TempValue = PropertyInfo.Attack + PropertyInfo.LevelAttack * (HeroLevel);    //计算物理伤害(物攻 = 基础物攻 + 基础物攻 * 1/2星加成(20%/40%) + 等级成长)
                // 品阶加成
                string[] tempAttack = PropertyInfo.AttackAttach.Split('#');

                string[] tempqualityAttack = PropertyInfo.QualityAttackAttach.Split('#');
                // A config string of exactly "0" means no bonus. Otherwise it must hold an entry
                // at the computed index, or the array lookup throws.
                if (!PropertyInfo.QualityAttackAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    // The quality entry is a flat addition and comes first, so the star percent
                    // below also scales it.
                    TempValue += float.Parse(tempqualityAttack[HeroQualityLevel]);
                }

                if (!PropertyInfo.AttackAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    // The star entry is a percent of the running total.
                    TempValue += float.Parse(tempAttack[HeroStarLevel]) * TempValue * 0.01f;
                }
                // Attack, HP and max block damage are rounded to whole numbers here.
                TempValue = Mathf.Round(TempValue);
                break;
            case UnitPropType.HP_MAX:  // 血量(生命总量)
                // HP follows the same steps as attack: level growth, the flat quality entry, then
                // the star percent of the running total.
                TempValue = PropertyInfo.HP + PropertyInfo.LevelHP * (HeroLevel);   // 血量 = 基础血量 + 基础血量 * 1/2星加成(20%/40%) + 等级成长
                // 品阶加成
                string[] tempHp = PropertyInfo.HPAttach.Split('#');

                string[] tempqualityHp = PropertyInfo.QualityHPAttach.Split('#');
                if (!PropertyInfo.QualityHPAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    TempValue += float.Parse(tempqualityHp[HeroQualityLevel]);
                }

                if (!PropertyInfo.HPAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    TempValue += float.Parse(tempHp[HeroStarLevel]) * TempValue * 0.01f;
                }
                TempValue = Mathf.Round(TempValue);
                break;
            case UnitPropType.MOV_SPEED:  // 移动速度
                // Speed, rate, distance and similar fields are stored as hundredths: 350 becomes
                // 3.5.
                TempValue = PropertyInfo.MoveSpeed * 0.01f;
                break;
            case UnitPropType.MAX_LEVEL:  // 当前可以修到的最大等级
                TempValue = PropertyInfo.MaxLevel;
                break;
            case UnitPropType.BLOCK_RATE:  // 格挡率
                TempValue = PropertyInfo.BlockRate * 0.01f;
                break;
            case UnitPropType.BLOCK_MAX_DAMAGE:  // 最大格挡伤害值    
                // Max block damage follows the same steps as attack, with its own growth and bonus
                // strings.
                TempValue = PropertyInfo.MaxBlockDamage + PropertyInfo.LevelMaxBlockDamageAttach * (HeroLevel);

                // 品阶加成                                                                                          
                string[] tempMaxBlockDamage = PropertyInfo.MaxBlockDamageAttach.Split('#');

                string[] tempqualityMaxBlockDamage = PropertyInfo.QualityMaxBlockDamageAttach.Split('#');
                if (!PropertyInfo.QualityMaxBlockDamageAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    TempValue += float.Parse(tempqualityMaxBlockDamage[HeroQualityLevel]);
                }                                                      

                if (!PropertyInfo.MaxBlockDamageAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    TempValue += float.Parse(tempMaxBlockDamage[HeroStarLevel]) * TempValue * 0.01f;
                }
                TempValue = Mathf.Round(TempValue);
                break;
            case UnitPropType.ATK_INTERVAL:      // 攻击间隔 
                TempValue = PropertyInfo.AttackSpeed * 0.01f;
                break;
            case UnitPropType.CRI_RATE_PHY:     // 物理暴击
                // Crit values are stored in ten-thousandths: base 500 plus growth 10 at level 11
                // gives 0.05 + 0.01 = 0.06. The quality entry is scaled the same way and the star
                // entry is a percent of that total. There is no whole-number rounding, only the
                // final two-decimal rounding.
                TempValue = PropertyInfo.CritRate * 0.0001f + PropertyInfo.LevelCritRate * (HeroLevel) * 0.0001f;
                string[] tempCritRate = PropertyInfo.CritRateAttach.Split('#');
                string[] tempqualityCritRate = PropertyInfo.QualityCritRateAttach.Split('#');
                if (!PropertyInfo.QualityCritRateAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    TempValue += float.Parse(tempqualityCritRate[HeroQualityLevel]) * 0.0001f;
                }
                if (!PropertyInfo.CritRateAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    TempValue += float.Parse(tempCritRate[HeroStarLevel]) * TempValue * 0.01f;
                }
                break;
            case UnitPropType.CRI_FACTOR_PHY:    // 物理暴击伤害
                // Every card gets a fixed crit damage factor of 2.
                TempValue = 2;
                break;
            case UnitPropType.ATK_DISTANCE:     // 攻击距离
                TempValue = PropertyInfo.AttackDistance * 0.01f;
                break;
            case UnitPropType.COUNTER_ATT:      // 反击值
                TempValue = PropertyInfo.CounterAttRate * 0.01f;
                break;
            case UnitPropType.BLOCK_HURT_PERCENT:   // 减伤百分比
                TempValue = PropertyInfo.DecreaseHurt * 0.01f;
                break;
            case UnitPropType.RESTRAIN_CAREER:      // 职业属性相克
                // Stores the profession number that GetRestainCareerBySelf returns for this card's
                // profession.
                TempValue = GetRestainCareerBySelf((EnumLibrary.CardProfession)PropertyInfo.Profession);
                break;
            case UnitPropType.RESTRAIN_EXTRA_HURT:         // 传奇职业相克
                TempValue = 0;
                break;
            case UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT: // 传奇职业相克
                TempValue = CareerRestainHurtPercent;
                break;
            case UnitPropType.RESTRAIN_CAREER_HURT_DECREASE: // 职业属性相克
                TempValue = CareerRestainHurtPercent;
                break;
        }
        // Rounds to two decimals: 0.456 becomes 0.46, and whole-number results are unchanged.
        TempValue = Mathf.Round(TempValue * 100) / 100;

        return TempValue;
    }

    /// <summary>
    /// 根据转生等级 计算 角色最大血量加成
    /// </summary>
    /// <returns></returns>
    public static float CalculateRoleBasePropertyNew(int CardId, int Level, int StarLevel, int QualityLevel, int rebirthLevel, UnitPropType Type)
    {
        // Matches CalculateRoleBaseProperty, except that attack and HP are also multiplied by the
        // summed rebirth percentages before rounding.
        float TempValue = 0;
        CardPropertyItem PropertyInfo = GameData.Instance.CardInfoDictionary[CardId] as CardPropertyItem;
        if (PropertyInfo == null)
            return 0;

        // 获取星级
        int HeroStarLevel = StarLevel - 2;  // 由于星级从2 星开始 所以要减去2，让星星级从1 星开始
        int HeroLevel = Level - 1;
        int HeroQualityLevel = QualityLevel - 1;

        switch (Type)
        {
            case UnitPropType.ATK_PHY:  // 物理伤害
                TempValue = PropertyInfo.Attack + PropertyInfo.LevelAttack * (HeroLevel);    //计算物理伤害(物攻 = 基础物攻 + 基础物攻 * 1/2星加成(20%/40%) + 等级成长)
                // 品阶加成
                string[] tempAttack = PropertyInfo.AttackAttach.Split('#');

                string[] tempqualityAttack = PropertyInfo.QualityAttackAttach.Split('#');
                if (!PropertyInfo.QualityAttackAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    TempValue += float.Parse(tempqualityAttack[HeroQualityLevel]);
                }

                if (!PropertyInfo.AttackAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    TempValue += float.Parse(tempAttack[HeroStarLevel]) * TempValue * 0.01f;
                }

                // 转生等级
                if (rebirthLevel > 0)
                {
                    float attAaddPercent = 0;
                    // Sums attAdd over rebirth levels 1 to rebirthLevel, so every level in that
                    // range must exist in RebirthDictionary as a RebirthItem.
                    for (int k = 1; k <= rebirthLevel; k++)
                    {
                        RebirthItem item = (RebirthItem)GameData.Instance.RebirthDictionary[k];
                        attAaddPercent += item.attAdd;
                    }
                    // Example: attAdd 5 and 10 for levels 1 and 2 give 15, so 224 becomes 257.6,
                    // then 258 after rounding.
                    TempValue *= (1 + attAaddPercent / 100);
                }

                TempValue = Mathf.Round(TempValue);
                break;
            case UnitPropType.HP_MAX:  // 血量(生命总量)
                TempValue = PropertyInfo.HP + PropertyInfo.LevelHP * (HeroLevel);   // 血量 = 基础血量 + 基础血量 * 1/2星加成(20%/40%) + 等级成长
                // 品阶加成
                string[] tempHp = PropertyInfo.HPAttach.Split('#');

                string[] tempqualityHp = PropertyInfo.QualityHPAttach.Split('#');
                if (!PropertyInfo.QualityHPAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    TempValue += float.Parse(tempqualityHp[HeroQualityLevel]);
                }

                if (!PropertyInfo.HPAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    TempValue += float.Parse(tempHp[HeroStarLevel]) * TempValue * 0.01f;
                }

                // 转生等级
                if (rebirthLevel > 0)
                {
                    float HPAddPercent = 0;
                    // HP uses the same sum as attack, taken from hpAdd over rebirth levels 1 to
                    // rebirthLevel.
                    for (int k = 1; k <= rebirthLevel; k++)
                    {
                        RebirthItem item = (RebirthItem)GameData.Instance.RebirthDictionary[k];
                        HPAddPercent += item.hpAdd;
                    }
                    TempValue *= (1 + HPAddPercent / 100);
                }
                TempValue = Mathf.Round(TempValue);
                break;
            case UnitPropType.MOV_SPEED:  // 移动速度
                TempValue = PropertyInfo.MoveSpeed * 0.01f;
                break;
            case UnitPropType.MAX_LEVEL:  // 当前可以修到的最大等级
                TempValue = PropertyInfo.MaxLevel;
                break;
            case UnitPropType.BLOCK_RATE:  // 格挡率
                TempValue = PropertyInfo.BlockRate * 0.01f;
                break;
            case UnitPropType.BLOCK_MAX_DAMAGE:  // 最大格挡伤害值    
                TempValue = PropertyInfo.MaxBlockDamage + PropertyInfo.LevelMaxBlockDamageAttach * (HeroLevel);

                // 品阶加成                                                                                          
                string[] tempMaxBlockDamage = PropertyInfo.MaxBlockDamageAttach.Split('#');

                string[] tempqualityMaxBlockDamage = PropertyInfo.QualityMaxBlockDamageAttach.Split('#');
                if (!PropertyInfo.QualityMaxBlockDamageAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    TempValue += float.Parse(tempqualityMaxBlockDamage[HeroQualityLevel]);
                }

                if (!PropertyInfo.MaxBlockDamageAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    TempValue += float.Parse(tempMaxBlockDamage[HeroStarLevel]) * TempValue * 0.01f;
                }
                TempValue = Mathf.Round(TempValue);
                break;
            case UnitPropType.ATK_INTERVAL:      // 攻击间隔 
                TempValue = PropertyInfo.AttackSpeed * 0.01f;
                break;
            case UnitPropType.CRI_RATE_PHY:     // 物理暴击
                TempValue = PropertyInfo.CritRate * 0.0001f + PropertyInfo.LevelCritRate * (HeroLevel) * 0.0001f;
                string[] tempCritRate = PropertyInfo.CritRateAttach.Split('#');
                string[] tempqualityCritRate = PropertyInfo.QualityCritRateAttach.Split('#');
                if (!PropertyInfo.QualityCritRateAttach.Equals("0") && HeroQualityLevel >= 0)
                {
                    TempValue += float.Parse(tempqualityCritRate[HeroQualityLevel]) * 0.0001f;
                }
                if (!PropertyInfo.CritRateAttach.Equals("0") && HeroStarLevel >= 0)
                {
                    TempValue += float.Parse(tempCritRate[HeroStarLevel]) * TempValue * 0.01f;
                }
                break;
            case UnitPropType.CRI_FACTOR_PHY:    // 物理暴击伤害
                TempValue = 2;
                break;
            case UnitPropType.ATK_DISTANCE:     // 攻击距离
                TempValue = PropertyInfo.AttackDistance * 0.01f;
                break;
            case UnitPropType.COUNTER_ATT:      // 反击值
                TempValue = PropertyInfo.CounterAttRate * 0.01f;
                break;
            case UnitPropType.BLOCK_HURT_PERCENT:   // 减伤百分比
                TempValue = PropertyInfo.DecreaseHurt * 0.01f;
                break;
            case UnitPropType.RESTRAIN_CAREER:      // 职业属性相克
                TempValue = GetRestainCareerBySelf((EnumLibrary.CardProfession)PropertyInfo.Profession);
                break;
            case UnitPropType.RESTRAIN_EXTRA_HURT:         // 传奇职业相克
                TempValue = 0;
                break;
            case UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT: // 传奇职业相克
                TempValue = CareerRestainHurtPercent;
                break;
            case UnitPropType.RESTRAIN_CAREER_HURT_DECREASE: // 职业属性相克
                TempValue = CareerRestainHurtPercent;
                break;
        }
        TempValue = Mathf.Round(TempValue * 100) / 100;

        return TempValue;
    }


    /// <summary>
    /// 技能属性值根据技能等级获取
    /// </summary>
    public static float GetSkillPropertyBySkillLevel(int SkillId, int SkillLevel, BaseCommand Command, UnitPropData Trigger)
    {
        // Returns 0 for a command with BuffInfo set or with no OPerationData.
        float property = 0.0f;
        //技能数值的计算
        if (Command.BuffInfo == null && Command.OPerationData != null)
        {
            // Parameter1 is the result unless a property-based value replaces it below.
            property = Command.OPerationData.Parameter1;
            if (Trigger != null)
            {
                // A child unit's value is taken from its parent's properties.
                if (Trigger.ParentUid != 0)
                    Trigger = UnitManager.GetInstance().GetData(Trigger.ParentUid);
                // With a PropertyType set, the value is the trigger's property times GrowPer plus
                // InitParameter1, with the property term signed like InitParameter1; an
                // InitParameter1 of 0 keeps Parameter1. Example: property 500, GrowPer 0.1 and
                // InitParameter1 -20 give -70, returned as 70.
                if (Command.OPerationData.PropertyType != 0)
                {
                    UnitPropType tempProType = (UnitPropType)(Command.OPerationData.PropertyType);
                    float tempPer = Command.OPerationData.GrowPer;
                    float tempValue = Trigger.GetRealProp(tempProType);
                    if (Command.InitParameter1 < 0)
                    {
                        property = -tempValue * tempPer + Command.InitParameter1;
                    }
                    else if (Command.InitParameter1 > 0)
                    {
                        property = tempValue * tempPer + Command.InitParameter1;
                    }
                }
            }
        }
        // The sign is dropped, so callers receive only a magnitude.
        return System.Math.Abs(property);
    }

    /// <summary>
    /// 获取玩家BUFF属性
    /// </summary>
    public static float GetPropertyByBuff(int PlayerId, UnitPropType ProType)
    {
        // Sums the Calculate result of each command whose CalPropType matches ProType, over the
        // OPId command lists of every buff on the unit. No matches give 0.
        float PropertyCurrentValue = 0;
        Unit player = UnitManager.GetInstance().GetUnitByUID(PlayerId);
        // PlayerId must resolve to a unit, because its buff list is read directly.
        foreach (Buff buff in player.BuffComp.Buffs)
        {
            List<BaseCommand> _commands = CommandLibrary.GetIntance().GetCommand(buff.Config.OPId);
            if (_commands != null)
            {
                foreach (BaseCommand command in _commands)
                {
                    // The cast unboxes, so a matching command's Calculate must return a boxed
                    // float.
                    if (command.CalPropType == ProType)
                        PropertyCurrentValue += (float)command.Calculate(player.UID);
                }
            }
        }

        return PropertyCurrentValue;
    }


    /// <summary>
    /// 根据自身技能 取得 相克技能类型 
    /// </summary>
    /// <param name="Career"></param>
    /// <returns></returns>
    public static int GetRestainCareerBySelf(EnumLibrary.CardProfession Career)
    {
        // Fighter and assassin return their own enum value plus one; supporter and any other
        // profession return 1.
        int CurrentCareer = 1;
        switch (Career)
        {
            case EnumLibrary.CardProfession.CAREER_FIGHTER:
            case EnumLibrary.CardProfession.CAREER_ASSASSIN:
                CurrentCareer = (int)Career + 1;
                break;
            case EnumLibrary.CardProfession.CAREER_SUPPORTER:
                CurrentCareer = 1;
                break;


        }

        return CurrentCareer;
    }
    /// <summary>
    /// 根据自身技能 取得 相对应克制的职业
    /// </summary>
    /// <param name="Career"></param>
    /// <returns></returns>
    public static int GetRestainedCareerBySelf(EnumLibrary.CardProfession Career)
    {
        // Assassin and supporter return their enum value minus one; fighter returns 3 and any
        // other profession returns 1.
        int CurrentCareer = 1;
        switch (Career)
        {
            case EnumLibrary.CardProfession.CAREER_ASSASSIN:
            case EnumLibrary.CardProfession.CAREER_SUPPORTER:
                CurrentCareer = (int)Career - 1;
                break;
            case EnumLibrary.CardProfession.CAREER_FIGHTER:
                CurrentCareer = 3;
                break;

        }

        return CurrentCareer;
    }

    /// <summary>
    /// 根据基础伤害计算真实伤害
    /// </summary>
    public static float CalculateHurtResult(UnitPropData AttackerData, Unit Hurter, float HurtResult, BaseCommand.HurtType HurtType)
    {
        // Only skill damage replaces a child attacker with its parent; normal damage keeps the
        // child's own data.
        if (HurtType == BaseCommand.HurtType.HURT_SKILL)
        {
            if (AttackerData.ParentUid != 0)
                AttackerData = UnitManager.GetInstance().GetData(AttackerData.ParentUid);
        }
        // playerProfession is the target's profession and ProfessionDST is the attacker's.
        EnumLibrary.CardProfession playerProfession = Hurter.AttributeComp.Prop.Config.profession;
        EnumLibrary.CardProfession ProfessionDST = AttackerData.Config.profession;
        float SkillDecreasePercentMethod = 0;
        float SkillDecreasePercentAttach = 0;
        // Starts from the attacker's flat and percent bonus against the target's profession.
        if (playerProfession == EnumLibrary.CardProfession.CAREER_FIGHTER)
        {
            SkillDecreasePercentMethod = AttackerData.GetRealProp(UnitPropType.CAREER_FIGHTER_HURT_ATTACH);
            SkillDecreasePercentAttach = AttackerData.GetRealProp(UnitPropType.CAREER_FIGHTER_HURT_ATTACH_PER);
        }
        else if (playerProfession == EnumLibrary.CardProfession.CAREER_ASSASSIN)
        {
            SkillDecreasePercentMethod = AttackerData.GetRealProp(UnitPropType.CARRER_ASSASSIN_HURT_ATTACH);
            SkillDecreasePercentAttach = AttackerData.GetRealProp(UnitPropType.CARRER_ASSASSIN_HURT_ATTACH_PER);
        }
        else if (playerProfession == EnumLibrary.CardProfession.CAREER_SUPPORTER)
        {
            SkillDecreasePercentMethod = AttackerData.GetRealProp(UnitPropType.CARRER_SUPPORTER_HURT_ATTACH);
            SkillDecreasePercentAttach = AttackerData.GetRealProp(UnitPropType.CARRER_SUPPORTER_HURT_ATTACH_PER);
        }

        // 攻击者的职业
        if (ProfessionDST == EnumLibrary.CardProfession.CAREER_FIGHTER)
        {
            // Subtracts the target's flat and percent resistance against the attacker's
            // profession. A profession outside these three changes nothing.
            SkillDecreasePercentMethod -= Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.CAREER_FIGHTER_HURTED_DECREASE);
            SkillDecreasePercentAttach -= Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.CAREER_FIGHTER_HURTED_DECREASE_PER);
        }
        else if (ProfessionDST == EnumLibrary.CardProfession.CAREER_ASSASSIN)
        {
            SkillDecreasePercentMethod -= Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE);
            SkillDecreasePercentAttach -= Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE_PER);
        }
        else if (ProfessionDST == EnumLibrary.CardProfession.CAREER_SUPPORTER)
        {
            SkillDecreasePercentMethod -= Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE);
            SkillDecreasePercentAttach -= Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE_PER);
        }
        float SkillPercent = 0;
        float SkillAttach = 0;
        float SkillHurtedPercent = 0;
        float SkillHurtedAttsh = 0;

        if (HurtType == BaseCommand.HurtType.HURT_SKILL)
        {
            SkillPercent = AttackerData.GetRealProp(UnitPropType.SKILL_HURT_PERCENT);
            SkillAttach = AttackerData.GetRealProp(UnitPropType.SKILL_HURT_ATTACH_VALUE);
            SkillHurtedPercent = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.SKILL_HURTED_PERCENT);
            SkillHurtedAttsh = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.SKILL_HURTED_ATTACH_VALUE);
            float tempHurted = Mathf.Abs(SkillHurtedAttsh);   //减伤值计算时，应改变正负
            //根据攻击的SK HURT来计算
            if (SkillAttach >= tempHurted)
            {
                // The net skill value becomes a fraction that nears but never reaches 1. Attach
                // 20000 over resist 0 gives 20000 / 100000, so damage is multiplied by 1.2. Resist
                // 20000 over attach 0 gives 20000 / 40000, so it is multiplied by 0.5.
                HurtResult = HurtResult * (1 + (SkillAttach - tempHurted) / (SkillAttach - tempHurted + 80000));
            }
            else
            {
                HurtResult = HurtResult * (1 - (tempHurted - SkillAttach) / (tempHurted - SkillAttach + 20000));
            }
            // SkillHurtedPercent is added, not subtracted, so only a negative value reduces damage
            // here.
            HurtResult *= (1 + SkillPercent + SkillHurtedPercent);
        }
        //增益百分比
        float attachpercent = AttackerData.GetRealProp(UnitPropType.ATTACH_ATTACK_PERCENT);
        // The attack-side percent and flat modifiers come from the attacker and the hurt-side ones
        // from the target. An ExtraHurt of 0 or less counts as 1.
        float attachvalue = AttackerData.GetRealProp(UnitPropType.ATTACH_ATTACK_VALUE);
        //减益百分比
        float decreasepercent = AttackerData.GetRealProp(UnitPropType.DECREASE_ATTACK_PERCENT);
        float decreasevalue = AttackerData.GetRealProp(UnitPropType.DECREASE_ATTACK_VALUE);
        //特殊增加伤害倍率
        float exttenhurt = Hurter.ExtraHurt <= 0 ? 1 : Hurter.ExtraHurt;

        //受伤方的增益百分比
        float hurtattachpercent = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.ATTACH_HURT_PERCENT);
        //受伤方的增伤值
        float hurtattachvalue = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.ATTACH_HURT_VALUE);
        //受伤方的减伤百分比
        float hurtdecreasepercent = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.DECREASE_HURT_PERCENT);
        //受伤方的减伤值
        float hurtdecreasevalue = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.DECREASE_HURT_VALUE);

        //增伤值计算规则  伤害值*（增伤值%+职业相克增伤值% ） + 职业彻底增伤 + 技能增伤
        HurtResult = HurtResult + (HurtResult * (attachpercent + SkillDecreasePercentAttach)) + SkillDecreasePercentMethod + attachvalue;
        //减伤值计算规则 伤害值-（减伤值% + 易伤值）- 技能减伤
        HurtResult = HurtResult - HurtResult * decreasepercent - decreasevalue;
        //受伤害增伤计算规则
        HurtResult = HurtResult + HurtResult * hurtattachpercent + hurtattachvalue;
        //受伤害减伤计算
        HurtResult = HurtResult - HurtResult * hurtdecreasepercent - hurtdecreasevalue;

        // Trace of the four steps above: 1000 with attack percent 0.1, profession percent 0.05,
        // profession flat 20 and flat 30 gives 1200. Attacker decreases of 0.1 and 10 give 1070, a
        // target increase of 0.2 gives 1284, and target decreases of 0.25 and 84 give 879.
        if (Hurter.StateComp.m_State == UnitStateType.FuKongBeHit || Hurter.StateComp.m_State == UnitStateType.FuKong)
        {
            HurtResult *= FuKongHurtAttachPercent;
        }

        // There is no lower clamp here, so the result can be 0 or negative;
        // CommandAddHurtByReduceHP raises such values to 1. Example: 879 in FuKong with ExtraHurt
        // 2 gives 1098.75 × 2 = 2197.5.
        return HurtResult * exttenhurt;
    }


    // 伤害值与攻击者状态无关
    /// <summary>
    /// 受伤害者计算被伤害数值
    /// </summary>
    public static float CalculateHurterDemageByHurtValue(Unit Hurter, float HurtValue)
    {
        // The ignore check always uses HURT_NORMAL, whatever produced the damage.
        if (BattleHurtLogicManager.Instance.CheckHurtIngnore(Hurter.BuffComp.Buffs, BaseCommand.HurtType.HURT_NORMAL))
        {
            HurtValue = 0;
        }
        else
        {
            //受伤方的增益百分比
            float hurtattachpercent = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.ATTACH_HURT_PERCENT);
            //受伤方的增伤值
            float hurtattachvalue = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.ATTACH_HURT_VALUE);
            //受伤方的减伤百分比
            float hurtdecreasepercent = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.DECREASE_HURT_PERCENT);
            //受伤方的减伤值
            float hurtdecreasevalue = Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.DECREASE_HURT_VALUE);
            //受伤害增伤计算规则
            HurtValue = HurtValue + HurtValue * hurtattachpercent + hurtattachvalue;
            //受伤害减伤计算
            HurtValue = HurtValue - HurtValue * hurtdecreasepercent - hurtdecreasevalue;
            // Any non-ignored result of 0 or less becomes 1, so only an ignored hit returns 0.
            // Example: 100 with increases 0.1 and 5 gives 115; decreases 0.5 and 60 then give
            // -2.5, which is raised to 1.
            if (HurtValue <= 0)
            {
                HurtValue = 1;
            }
        }
        return HurtValue;
    }

    /// <summary>
    /// Adds the healer's and healed unit's percent bonuses together before scaling the base, then
    /// adds both flat bonuses. A child healer uses its parent's stats.
    /// </summary>
    public static float CalculateCureValue(UnitPropData Trigger, Unit Cured, float BaseValue)
    {
        if (Trigger.ParentUid != 0)
            Trigger = UnitManager.GetInstance().GetData(Trigger.ParentUid);
        float cureAttachValue = Trigger.GetRealProp(UnitPropType.CURE_ATTACH_VALUE);
        float cureAttachPercent = Trigger.GetRealProp(UnitPropType.CURE_ATTACH_PERCENT);
        float curedAttachValue = Cured.AttributeComp.Prop.GetRealProp(UnitPropType.CURED_ATTACH_VALUE);
        float curedAttachPercent = Cured.AttributeComp.Prop.GetRealProp(UnitPropType.CURED_ATTACH_PERCENT);
        // Example: base 200 with healer bonuses 0.1 and 10 and healed bonuses 0.2 and 5 gives 200
        // + 60 + 15 = 275. No clamp is applied.
        BaseValue = BaseValue + BaseValue * (cureAttachPercent + curedAttachPercent) + cureAttachValue + curedAttachValue;
        return BaseValue;
    }
}
