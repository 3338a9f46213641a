/*
 * States a buff puts its owner in (BuffInfoItem.BuffStateList, '#'-separated). The client fixes no numbers;
 * the data tables use these.
 */
namespace EnumLibrary
{
    public enum BuffStateType
    {
        STATE_ATTACK_FRIEND = 1,                // 攻击友军
        STATE_BATI,                             // 霸体
        STATE_CANNOT_ALL_ATTACK,                // 禁止所有技能
        STATE_CANNOT_MOVE,                      // 禁止移动
        STATE_CANNOT_PHY_ATTACK,                // 禁止物理攻击
        STATE_CNANOT_MAGIC_ATTACK,              // 禁止魔法攻击
        STATE_IMMUNITY_MAGIC_HURT,              // 免疫魔法伤害
        STATE_IMMUNITY_PHY_HURT,                // 免疫物理伤害
        STATE_WUDI,                             // 无敌
        STATE_DIZZINESS,                        // 眩晕
        STATE_HURT_AVRAGE,                      // 伤害平均分摊
        STATE_UNDISPLAY,                        // 消失
        STATE_IMMUNITY_RESTRICTIVE_BEHAVIOR,    // 免疫限制行为
        STATE_IMMUNITY_DEAD,                    // 免疫濒死
        STATE_HEX,                              // 变形
        STATE_FEAR,                             // 恐惧
        STATE_NO_BLOCK,                         // 条件: 非格挡中
        STATE_FUKONG,                           // 条件: 浮空中
        STATE_FALL,                             // 条件: 倒地中
        STATE_BLOCK,                            // 条件: 格挡中
    }
}
