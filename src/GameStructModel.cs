using System;

public class GameStructModel
{
	  /// <summary>
    /// 消耗品的信息
    /// </summary>
    public class ConsumeItemInfo
    {

        public int ItemId;
        public string ItemName;
        public string ItemDesc;
        public int ItemPrice;
        public int ItemType;
        public int ExcudeId;
		public bool IsOverLay;
		public int MaxOverLay;
		public int MinLevel;
		public int CoolTime;
		public int Icon;
    }

	/// <summary>
    /// 装备信息
    /// </summary>
    public class EquipInfo : GameStructModel.ConsumeItemInfo
    {
        public int Level;
    }

    /// <summary>
    /// 小道具信息
    /// </summary>
    public class ToolInfo : GameStructModel.ConsumeItemInfo
    {
        public int ToolFunction;
        public string Contains;
    }

    public class PlayerPropsInfo
    {
        public int PlayerId;
        public int PlayerSex;
        public int HP;
        public int MP;
        public int PhysicAttack;
        public int MagicAttack;
        public int PhysicDenfence;
        public int MagicDenfence;
        public int AttackSpeed;
        public int MoveSpeed;
    }

    /// <summary>
    /// Buff的信息
    /// </summary>
    public struct BuffInfo
    {
        public int BuffId;//Int AS 3，Int c#
        public string BuffName;//String AS3，string C#
        public string Desc;//string AS3，string C#
        public int  BuffType;//int AS3，int C#
        public int BuffTime;//Int AS3，Int C#
        public float BuffRate;//Bumber AS3，Float C#
        public int icon;//Int AS3，Int C#
        public string Effect;//string AS3，string C#
        public int BuffValue;//Int AS3，Int c#
        public int CalDataType;//Int AS3，Int C#
        public int BuffProperty;//Int AS3，Int C#
        public bool IsOverLay;//Boolean AS3，bool C#
        public int OPId;//Int AS3，Int C#
    }

    /// <summary>
    /// 命令内存结构
    /// </summary>
    public struct CMDInfo
    {
        public int CMDId;
        public string CMDDesc;
        public string ExcuteClass;	
    }

    /// <summary>
    /// 命令运行参数结构
    /// </summary>
    public struct CommandInfo
    {
        public int Fid;
        public string Desc;
        public int ExcudeCMDId;
        public int ChangeProperty;
        public int Type;
        public int ExcudeType; //计算类型
        public int P1;
        public float P2;
    }

    /// <summary>
    /// 技能的信息
    /// </summary>
    public struct SkillInfo
    {
        public int SkillId;
        public string SkillName;
        public int SkillLevel;
        public string SkillDesc;
        public int SkillType;
        public int ExcuteId;
        public string SkillEffect;   
        public int SkillIcon;
        public int SkillDistance;
        public int SkillArea;
        public int HurtType; //0 物伤1 魔伤
    }

	
}
