/*
 * Holds one card's profile and combat parameters as 73 public underscore fields, most of them with
 * a property of the same name that reads and writes the field with no checks. Growth and
 * accumulation values are mostly kept as unparsed strings next to their int or float base values.
 * GetOrder builds a new 59-row name/type table in its own order, not the field declaration order.
 * Fourteen fields have no row in it. Several fields are declared int but listed with narrower type
 * names.
 */
using System;

[Serializable]
public class CardPropertyItem : BaseProtocol
{
	/// <summary>
	/// Sex, Blood, Nian, UnitType, Profession and ActionModel are held as int but listed in
	/// GetOrder as "byte". Age, HeightDesc and WeightDesc, like the icon indices, MoveSpeed,
	/// DodgeRate and other small values, are held as int but listed as "short".
	/// </summary>
	public int _Sex;
	/// <summary>
	/// Birthday and BirthPlace are free strings with no initializer, so they are null until
	/// assigned.
	/// </summary>
	public string _Birthday;
	public int _Age;
	public int _Blood;
	public int _HeightDesc;
	public int _WeightDesc;
	public string _BirthPlace;
	public int _Nian;
	public string _PropertyLevel;
	public string _Desc;
	public string _CardPro;
	public string _Introduce;

	//角色基础信息
	public int _IniDodgeHurtLimit;//【初始减伤限制】
	/// <summary>
	/// This field, _IniDodgeHurtLimit above and _DodgeHurtAttach below each have a property but no
	/// GetOrder row.
	/// </summary>
	public string _LevelDodgeHurtAttach;//【级成长闪避伤害上限】
	public string _DodgeHurtAttach;//【闪避伤害上限累加】
	public int _DecreaseHurt;//【默认减伤】
	/// <summary>
	/// _MoveSpeed has a GetOrder row typed "short". The two fields after it have neither a property
	/// nor a row, so they are reachable only as fields.
	/// </summary>
	public int _MoveSpeed;//【默认移动速度】
	public string _LevelMoveSpeed;//【级成长移动速度】
	public string _MoveSpeedAttach;//【移动速度累加】
	/// <summary>
	/// _AttackDistance is listed in GetOrder. Its two companion fields below it, like those of move
	/// speed, have no property and no row.
	/// </summary>
	public int _AttackDistance;//【默认攻击距离】
	public string _LevelAttackDistance;//【级成长攻击距离】
	public string _AttackDistanceAttach;//【攻击距离累加】
	/// <summary>
	/// Level growth of attack is a float, while the base _Attack is an int and both attach values
	/// are strings. GetOrder lists all four, with Attack before LevelAttack.
	/// </summary>
	public float _LevelAttack;//【级成长攻击力】
	public string _AttackAttach;//【攻击力累加】
	public string _QualityAttackAttach;//【品质累加攻击力加成】
	public float _HP;//【默认血量】
	public float _LevelHP;//【级成长血量】
	public string _HPAttach;//【血量累加】
	public string _QualityHPAttach;//【品质累加血量加成】
	/// <summary>
	/// Declared in the middle of the class, yet CardId is the first GetOrder row and CardName the
	/// second.
	/// </summary>
	public int _CardId;//【角色ID】
	public string _CardName;//【角色名称】
	public int _CardIcon;//【贴图索引】
	public int _HeadIcon;
	public int _CardItemIcon;
	public int _CardTeamIcon;//【TeamIcon】
	public int _UnitType;//【角色类型】
	public int _Profession;//【职业】
	public int _ActionModel;//【动作方式】
	public int _MaxLevel;//【初始等级上限】
	public int _Attack;//【默认攻击力】
	/// <summary>
	/// This field, _DecreaseHurtAttach and _QualityDecreaseHurtAttach have no property and no
	/// GetOrder row, although _DecreaseHurt has both.
	/// </summary>
	public string _LevelDecreaseHurt;//【级成长减伤】
	public string _DecreaseHurtAttach;//【减伤累加】
	public string _QualityDecreaseHurtAttach;//【品质累加减伤加成】
	public int _CritRate;//【默认暴击率】
	public float _LevelCritRate;//【级成长暴击率】
	public string _CritRateAttach;//【暴击率累加】
	public string _QualityCritRateAttach;//【品质累加暴击率加成】
	public string _SkillList;//【技能列表】
	/// <summary>
	/// _DefaultSkill has no property and no GetOrder row, unlike _SkillList above it.
	/// </summary>
	public string _DefaultSkill;//【默认技能】
	public int _AttackSpeed;//【默认攻击速度】
	/// <summary>
	/// Attack speed's two string companions have only fields. The base _AttackSpeed is listed as
	/// "short".
	/// </summary>
	public string _LevelAttackSpeedAttach;//【级成长攻击速度累加】
	public string _AttackSpeedAttach;//【攻击速度累加】
	public string _ResName;//【资源名】
	public int _ResRadius;//【资源半径】
	public int _ResHeight;//【资源高度】
	public int _Weight;//【角色体重】
	public int _BlockRate;//【格挡率】
	public int _MaxBlockDamage;//【最大格挡伤害】
	public float _BlockTime;//【格挡时间】
	/// <summary>
	/// This is the only *Attach field held as a float; every other *Attach field in the class is a
	/// string. GetOrder lists it as "float".
	/// </summary>
	public float _LevelMaxBlockDamageAttach;//【级成长最大格挡伤害累加】
	public string _MaxBlockDamageAttach;//【最大格挡伤害累加】
	public string _QualityMaxBlockDamageAttach;//【品质累加格挡伤害增加】
	public int _DodgeRate;//【闪避率】
	/// <summary>
	/// Held as int and listed as "short", like _DodgeRate.
	/// </summary>
	public int _CounterAttRate; //【反击率】
	public string _TaskList; //【对应的成就列表】
	/// <summary>
	/// A bool that defaults to false, listed in GetOrder as "bool".
	/// </summary>
	public bool _IsRemote;//【远程角色】
	/// <summary>
	/// Has a property but no GetOrder row, so it starts at 0 and holds only what code assigns.
	/// </summary>
	public int _StoneId;//【变身物品ID】
	/// <summary>
	/// The lower-case names _hunterMapID, _haveAttribute and _hunterMapType are used as they are
	/// for both property names and GetOrder row names. _haveAttribute is an int, listed as "int",
	/// not a bool.
	/// </summary>
	public string _hunterMapID;//【猎妖地图关卡】魔石关卡
	public int _haveAttribute;//【有无魔血】
	public string _AttributeDes;//【魔血作用描述】

	//猎妖新加属性
	public int _hunterMapType;		//	猎妖不同地图的妖怪设定不同属性	“1”为火属性，“2”为冰属性
	/// <summary>
	/// Kept as a single string; nothing in this class splits it into separate components.
	/// </summary>
	public string _HunterBornPlace;	//	坐标(x,y,z)
	/// <summary>
	/// Stored unparsed, and this class does not interpret its contents.
	/// </summary>
	public string _RebirthBuff;		//	通过妖怪复活需求数组数组的第二个参数给复活的妖怪添加buff可使妖怪复活之后保持死前状态		

	/// <summary>
	/// Each call allocates a new array with 59 rows. The order groups text fields, profile,
	/// resources, then combat values, and puts the three hunter rows last. Row names match the
	/// property names exactly, so a property rename needs the same change here to keep the names
	/// aligned.
	/// </summary>
	public string[,] GetOrder()
	{
		return new string[,]{
			{"CardId","int"},
			{"CardName","string"},
			{"Desc","string"},
			{"CardPro","string"},
			{"Introduce","string"},

			{"Sex","byte"},
			{"Birthday","string"},
			{"Age","short"},
			{"Blood","byte"},
			{"HeightDesc","short"},
			{"WeightDesc","short"},
			{"BirthPlace","string"},
			{"Nian","byte"},
			{"PropertyLevel","string"},
			{"CardIcon","short"},
			{"HeadIcon","short"},
			{"CardItemIcon","short"},
			{"CardTeamIcon","short"},
			{"UnitType","byte"},
			{"Profession","byte"},
			{"ActionModel","byte"},
			{"ResName","string"},
			{"ResRadius","short"},
			{"ResHeight","short"},
			{"Weight","short"},
			{"AttackSpeed","short"},
			{"MaxLevel","short"},
			{"Attack","int"},
			{"LevelAttack","float"},
			{"AttackAttach","string"},
			{"QualityAttackAttach","string"},
			{"HP","float"},
			{"LevelHP","float"},
			{"HPAttach","string"},
			{"QualityHPAttach","string"},
			{"MoveSpeed","short"},
			{"AttackDistance","short"},
			{"BlockRate","short"},
			{"MaxBlockDamage","int"},
			{"BlockTime","float"},
			{"LevelMaxBlockDamageAttach","float"},
			{"MaxBlockDamageAttach","string"},
			{"QualityMaxBlockDamageAttach","string"},
			{"DecreaseHurt","short"},
			{"CritRate","short"},
			{"LevelCritRate","float"},
			{"CritRateAttach","string"},
			{"QualityCritRateAttach","string"},
			{"TaskList","string"},
			{"SkillList","string"},
			{"DodgeRate","short"},
			{"CounterAttRate","short"}, //反击率
			{"IsRemote","bool"},
			{"hunterMapID","string"},
			{"haveAttribute","int"},
			{"AttributeDes","string"},
			{"hunterMapType","int"},
			{"HunterBornPlace","string"},
			{"RebirthBuff","string"},
		};
	}

	/// <summary>
	/// All properties from here on pass values straight to their fields. They are not in
	/// declaration order, so look up a property by name rather than by position.
	/// </summary>
	public string hunterMapID
	{
		set { _hunterMapID = value; }
		get { return _hunterMapID; }
	}

	public int haveAttribute
	{
		set { _haveAttribute = value; }
		get { return _haveAttribute; }
	}

	public string AttributeDes
	{
		set { _AttributeDes = value; }
		get { return _AttributeDes; }
	}

	public string QualityHPAttach
	{
		set { _QualityHPAttach = value; }
		get { return _QualityHPAttach; }
	}

	public string QualityCritRateAttach
	{
		set { _QualityCritRateAttach = value; }
		get { return _QualityCritRateAttach; }
	}

	public string QualityMaxBlockDamageAttach
	{
		set { _QualityMaxBlockDamageAttach = value; }
		get { return _QualityMaxBlockDamageAttach; }
	}
	
	public string QualityAttackAttach
	{
		set { _QualityAttackAttach = value; }
		get { return _QualityAttackAttach; }
	}

	public int StoneId
	{
		set { _StoneId = value; }
		get { return _StoneId; }
	}

	public string Desc
	{
		set { _Desc = value; }
		get { return _Desc; }
	}
	public string CardPro
	{
		set { _CardPro = value; }
		get { return _CardPro; }
	}
	public string Introduce
	{
		set { _Introduce = value; }
		get { return _Introduce; }
	}
	public string Birthday
	{
		set { _Birthday = value; }
		get { return _Birthday; }
	}
	public int Age
	{
		set { _Age = value; }
		get { return _Age; }
	}
	public int Sex
	{
		set { _Sex = value; }
		get { return _Sex; }
	}
	public int HeightDesc
	{
		set { _HeightDesc = value; }
		get { return _HeightDesc; }
	}
	public int Blood
	{
		set { _Blood = value; }
		get { return _Blood; }
	}
	public int WeightDesc
	{
		set { _WeightDesc = value; }
		get { return _WeightDesc; }
	}
	public string BirthPlace
	{
		set { _BirthPlace = value; }
		get { return _BirthPlace; }
	}
	public int ResHeight
	{
		set { _ResHeight = value; }
		get { return _ResHeight; }
	}
	public int Nian
	{
		set { _Nian = value; }
		get { return _Nian; }
	}
	public string PropertyLevel
	{
		set { _PropertyLevel = value; }
		get { return _PropertyLevel; }
	}
	public int DodgeRate
	{
		set { _DodgeRate = value; }
		get { return _DodgeRate; }
	}
	public int Weight
	{
		set { _Weight = value; }
		get { return _Weight; }
	}
	/// <summary>
	/// A float that GetOrder lists as "float", between MaxBlockDamage and
	/// LevelMaxBlockDamageAttach.
	/// </summary>
	public float BlockTime{
		set { _BlockTime = value; }
		get { return _BlockTime; }
	}
	public bool IsRemote{
		set { _IsRemote = value; }
		get { return _IsRemote; }
	}
	public int CardId
	{
		set { _CardId = value; }
		get { return _CardId; }
	}
	public string CardName
	{
		set { _CardName = value; }
		get { return _CardName; }
	}
	public int CardIcon
	{
		set { _CardIcon = value; }
		get { return _CardIcon; }
	}
	public int HeadIcon
	{
		set { _HeadIcon = value; }
		get { return _HeadIcon; }
	}
	public int CardItemIcon
	{
		set { _CardItemIcon = value; }
		get { return _CardItemIcon; }
	}
	public int CardTeamIcon
	{
		set { _CardTeamIcon = value; }
		get { return _CardTeamIcon; }
	}
	public int UnitType
	{
		set { _UnitType = value; }
		get { return _UnitType; }
	}
	public int Profession
	{
		set { _Profession = value; }
		get { return _Profession; }
	}
	public int ActionModel
	{
		set { _ActionModel = value; }
		get { return _ActionModel; }
	}
	public int MaxLevel
	{
		set { _MaxLevel = value; }
		get { return _MaxLevel; }
	}
	public int Attack
	{
		set { _Attack = value; }
		get { return _Attack; }
	}
	public float LevelAttack
	{
		set { _LevelAttack = value; }
		get { return _LevelAttack; }
	}
	public string AttackAttach
	{
		set { _AttackAttach = value; }
		get { return _AttackAttach; }
	}
	public float HP
	{
		set { _HP = value; }
		get { return _HP; }
	}
	public float LevelHP
	{
		set { _LevelHP = value; }
		get { return _LevelHP; }
	}
	public string HPAttach
	{
		set { _HPAttach = value; }
		get { return _HPAttach; }
	}
	public int MoveSpeed
	{
		set { _MoveSpeed = value; }
		get { return _MoveSpeed; }
	}
	public int AttackDistance
	{
		set { _AttackDistance = value; }
		get { return _AttackDistance; }
	}
	public int IniDodgeHurtLimit
	{
		set { _IniDodgeHurtLimit = value; }
		get { return _IniDodgeHurtLimit; }
	}
	public string LevelDodgeHurtAttach
	{
		set { _LevelDodgeHurtAttach = value; }
		get { return _LevelDodgeHurtAttach; }
	}
	public string DodgeHurtAttach
	{
		set { _DodgeHurtAttach = value; }
		get { return _DodgeHurtAttach; }
	}
	public int DecreaseHurt
	{
		set { _DecreaseHurt = value; }
		get { return _DecreaseHurt; }
	}
	public int CritRate
	{
		set { _CritRate = value; }
		get { return _CritRate; }
	}
	public float LevelCritRate
	{
		set { _LevelCritRate = value; }
		get { return _LevelCritRate; }
	}
	public string CritRateAttach
	{
		set { _CritRateAttach = value; }
		get { return _CritRateAttach; }
	}
	public string SkillList
	{
		set { _SkillList = value; }
		get { return _SkillList; }
	}
	public int AttackSpeed
	{
		set { _AttackSpeed = value; }
		get { return _AttackSpeed; }
	}
	public string ResName
	{
		set { _ResName = value; }
		get { return _ResName; }
	}
	public int ResRadius
	{
		set { _ResRadius = value; }
		get { return _ResRadius; }
	}
	public int BlockRate
	{
		set { _BlockRate = value; }
		get { return _BlockRate; }
	}
	public int MaxBlockDamage
	{
		set { _MaxBlockDamage = value; }
		get { return _MaxBlockDamage; }
	}
	public float LevelMaxBlockDamageAttach
	{
		set { _LevelMaxBlockDamageAttach = value; }
		get { return _LevelMaxBlockDamageAttach; }
	}
	public string MaxBlockDamageAttach
	{
		set { _MaxBlockDamageAttach = value; }
		get { return _MaxBlockDamageAttach; }
	}
	/// <summary>
	/// Backing field _CounterAttRate is an int; its GetOrder row says "short".
	/// </summary>
	public int CounterAttRate{
		set { _CounterAttRate = value; }
		get { return _CounterAttRate; }
	}
	public string TaskList
	{
		set { _TaskList = value; }
		get { return _TaskList; }
	}
	public int hunterMapType
	{
		set { _hunterMapType = value; }
		get { return _hunterMapType; }
	}
	public string HunterBornPlace
	{
		set { _HunterBornPlace = value; }
		get { return _HunterBornPlace; }
	}
	/// <summary>
	/// Returns the raw string unchanged, with no splitting into the array it describes.
	/// </summary>
	public string RebirthBuff
	{
		set { _RebirthBuff = value; }
		get { return _RebirthBuff; }
	}
}
