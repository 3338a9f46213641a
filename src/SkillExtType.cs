/*
 * Keys naming optional extra skill parameters, such as freeze-frame time, target highlighting,
 * target selector ids, bullet lifetime and revive or last-skill flags. They are static string
 * fields, not constants, so unlike the AnimationName constants they cannot serve as switch case
 * labels.
 */
using UnityEngine;

public class SkillExtType 
{
    public static string StaticTime = "StaticTime";		// 定帧时间
    public static string HighLightTarget = "HighLightTarget";	// 高亮目标
    public static string AreaBuffSelectorId = "AreaBuffSelectorId";	// 区域BuffTarget进入状态的TargetSelector
    public static string BulletTargetSelectorId = "BulletTargetSelectorId"; //远程受击对象的选取规则id

    /******************************************
     * 弹射目标的选取规则
     ******************************************/
    public static string BounceTargetSelectorId = "BounceTargetSelectorId"; 
    public static string BulletLifeTime = "BulletLifeTime"; //弹道的存活时间
    public static string IsReviveSkill = "IsReviveSkill";//是否是复活技能
    public static string IsLastSkill = "IsLastSkill";//是否是死亡类技能
    public static string AdditionalUnit = "AdditionalUnit"; //主技能附加技能
    public static string AdditionalModel = "AdditionalModel"; //模型附加资源

}
