/*
 * Declares the shared enums, interfaces and delegates that the battle, resource loading, SDK,
 * maze, Lua bridge, Spine and threading code refer to. None of these types holds state or runs
 * logic. Most enums use implicit numbering, so a member's value is its position after the last
 * explicit value. Inserting a member in the middle renumbers every member after it. Several enums
 * start at 1, which leaves their default value 0 without a name.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Explicit values 0 to 4 keep each condition's number fixed even if the members are reordered.
/// </summary>
public enum BattleConditionType
{
	ActiveSkillTriggerCount = 0,
	GameOverWithActiveSkill = 1,
	Combos = 2,
	DeadCount = 3,
	Time = 4,
}
/// <summary>
/// Implicit numbering gives EngFull 0 through Combos 5, so adding a member anywhere but the end
/// shifts the later values.
/// </summary>
public enum BattleEventType
{
	EngFull,
	ActiveSkillCompleted,
	UnitDead,
	BattleTimeup,
	Timing,
	Combos,
}
public enum BattleLogType
{
	Normal,
	TriggerSkill,
	Damage,
	Cure,
	Dead,
	Buff,
	Cri,
}
/// <summary>
/// Starts at 1, so UI is 1, GO 2 and CACHE_ATALAS 6, and a zero-valued CacheType matches no member.
/// </summary>
public enum CacheType
{
	UI = 1,
	GO,
	CACHE_MODEL,
	CACHE_EFFECT,
	CACHE_UI,
	CACHE_ATALAS,
}
/// <summary>
/// Raiders 1, Supporter 2, Infiltrator 3; default(CareerType) is 0 and matches none of them.
/// </summary>
public enum CareerType
{
	Raiders = 1,
	Supporter,
	Infiltrator,
}
/// <summary>
/// Every member has an explicit number, so declaration order carries no meaning and gaps are
/// allowed: ANDROID_DEBUG1 is 99 although it is declared after 117, and no member uses 102.
/// </summary>
public enum ChannelID {
    DEBUG = 0,
    /**
	 * 目标平台
	 */
    ANDROID_YIJIE = 1,
    /**
	 * C
	 */
    ANDROID_RELEASE = 101,
    /**
	 * D  下载站网吧专用包
	 */
    ANDROID_RELEASE3 = 103,
    /**
	 * DD 糖豆
	 */
    ANDROID_RELEASE4 = 104,
    /**
    * d2
    */
    ANDROID_RELEASE5 = 105,
    /**
    * d3  下载推广
    */
    ANDROID_RELEASE6 = 106,
    /**
	 * P数据等包
	 */
    ANDROID_RELEASE7 = 107,
    /**
    * D4
    */
    ANDROID_RELEASE8 = 108,
    /**
    * D5
    */
    ANDROID_RELEASE9 = 109,
    /**
    * D6
    */
    ANDROID_RELEASE10 = 110,
    /**
    * D7
    */
    ANDROID_RELEASE11 = 111,
    /**
    * D8
    */
    ANDROID_RELEASE12 = 112,
    /**
    * D9
    */
    ANDROID_RELEASE13 = 113,
    /**
    * D10
    */
    ANDROID_RELEASE14 = 114,
    /**
    * D11
    */
    ANDROID_RELEASE15 = 115,
    
    /// <summary>
    /// From ANDROID_RELEASE onward each ANDROID_RELEASEn has the value 100 + n, for example
    /// RELEASE16 is 116 and RELEASE17 is 117.
    /// </summary>
    ANDROID_RELEASE16 = 116,

    ANDROID_RELEASE17 = 117,

    ANDROID_DEBUG1 = 99,
    /**
     * UC
     */
    ANDROID_UC = 91001,
    /**
     * 华为
     */
    ANDROID_HUAWEI = 91012,
    /**
     * 安智市场
     */
    ANDROID_ANZHI = 91034,
    /**
     * 当乐
     */
    ANDROID_DOWNJOY = 91002,
    /**
     * 腾讯
     */
    ANDROID_TENCENT = 91042,
    /**
     * 小米
     */
    ANDROID_XIAOMI = 91005,
    /**
     * 魅族
     */
    ANDROID_MEIZU = 91038,
    /**
     * oppo
     */
    ANDROID_OPPO = 91011,
    /**
     * 联想
     */
    ANDROID_LENOVO = 91010,
    /**
     * 金立
     */
    ANDROID_JINLI = 91027,
    /**
     * 豌豆荚
     */
    ANDROID_WDJ = 91008,
    /**
     * 4399手机游戏
     */
    ANDROID_4399 = 91031,
    /**
     * 应用汇
     */
    ANDROID_YINGYONGHUI = 91016,
    /**
     * 机锋
     */
    ANDROID_GFAN = 91009,
    /**
     * 木蚂蚁
     */
    ANDROID_MUMAYI = 91037,
    /**
     * 百度
     */
    ANDROID_BAIDU = 91004,
    /**
     * 卓易
     */
    ANDROID_ZHUOYI = 91043,
    /**
     * 新浪
     */
    ANDROID_XINLANG = 91041,
    /**
     * 虫虫助手
     */
    ANDROID_CHONGCHONG = 91035,
    /**
     * 第三方包编号 FFF
     */
    ANDROID_SIKAI_DISANFANGZHIFU = 91045,
    /**
     * 口袋吧
     */
    ANDROID_KOUDAIBASHI = 92011,
    /**
     * 乐视
     */
    ANDROID_LESHI = 91068,
    /**
     * 今日头条
     */
    ANDROID_JINRITOUTIAO = 91022,
    /**
     * vivo
     */
    ANDROID_VIVO = 91029,
    /**
     * 酷派
     */
    ANDROID_COOLPAD = 91028,
    /**
     * 叉叉助手
     */
    ANDROID_XX = 92013,
    /**
     * 乐玩
     */
    ANDROID_LEWAN = 91052,
    /**
     * 拇指玩
     */
    ANDROID_MJZY = 91061,
    /**
     * 努比亚
     */
    ANDROID_NUBIA = 91063,
    /** 360应用市场 */
    ANDROID_360 = 91003,
    ANDROID_7881 = 91067,
    ANDROID_PYW = 91065,
    ANDROID_TTYY = 91072,
    ANDROID_SWYK = 91073,
    ANDROID_MGW = 91074,
    ANDROID_MOKY = 60000,
    ANDROID_YJNEW = 91091,
    ANDROID_RY = 60100,
    ANDROID_KW=91135,

    // ios偶的apple
    IOS_RELEASE = 200,
    IOS_RELEASE1 = 201,
    IOS_RELEASE2 = 202,
    IOS_RELEASE3 = 203,
    IOS_APPSTORE = 8000,
    IOS_TB = 90002,
    IOS_PP = 90003,
    IOS_KY = 90004,
    IOS_XY = 90009,
    IOS_I4 = 90005,
    IOS_L8 = 90013,
    IOS_IAPPLE = 90012,
    IOS_HAIMA = 90010,
    IOS_ITOOL = 90006,
    IOS_XX = 90011,
    /// <summary>
    /// Internal is an alias of DEBUG, so both are 0 and compare equal. This is the only number in
    /// ChannelID shared by two names, and Enum.ToString on 0 may return either name.
    /// </summary>
    Internal = DEBUG,
    VIET_SEA = 300,
  

}
/// <summary>
/// Values run from Init 0 to Battle 9 in declaration order, and any ordered comparison between
/// states depends on that order staying fixed.
/// </summary>
public enum GameState
{
	Init,
	ResInit,
	Upgrade,
	ResCheck,
	ResLoad,
	Login,
	Guide,
	Loading,
	Lobby,
	Battle
}
/// <summary>
/// Nothing is 0, so a default HandleType equals Nothing; PauseHandler is 1, ResumeHandler 2 and
/// EngFullHandler 3.
/// </summary>
public enum HandleType
{
	Nothing = 0,
	PauseHandler,
	ResumeHandler,
	EngFullHandler,
}
public enum HpBarDisplayModel
{
	Resident,
	WhenHurt,
	Never,
}
/// <summary>
/// Because of params, calling Calculate with no extra arguments passes an empty array, while
/// passing null explicitly passes null, so implementations must handle both.
/// </summary>
public interface ICommand
{
    object Calculate(int TargetId, params object[] Params);

	/// <summary>
	/// The same params rule applies here: Params is empty when no extras are given and null only if
	/// null is passed directly.
	/// </summary>
	void ExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params);

	void ClearState(Unit Target);
}
public interface ILuaWrap
{
    void Register();
}
public enum InteractionTargetType
{
	Everything,
	Assign,
	CountDown,
	ALL,
}
public enum InteractionType
{
	Click,
	LongPress,
	Open,
	WaitMsg,
	MaskEvent,
}
/// <summary>
/// Each callback receives exactly one value of the type in its signature, except LOnFailedCallback,
/// which receives none.
/// </summary>
public delegate void LOnDownloadedCallback(byte[] bytes);
public delegate void LOnDownloadingCallback(float percent);
public delegate void LOnFailedCallback();
public delegate void LOnReqAssetbundleCallback(UnityEngine.AssetBundle bundle);
public delegate void LOnReqAudioCallback(UnityEngine.AudioClip audio);
public delegate void LOnReqGameObjectCallback(UnityEngine.GameObject go);
public delegate void LOnReqTextAssetCallback(UnityEngine.TextAsset text);
public delegate void LOnReqTextCallback(string text);
public delegate void LOnReqTextureCallback(UnityEngine.Texture tex);
/// <summary>
/// GameObject is set to 0 and the rest follow implicitly, from Assetbundle 1 to Text 7.
/// </summary>
public enum LResObjectType
{
	GameObject = 0,
	Assetbundle,
	Download,
	TextAsset,
	Texture,
	Audio,
	Scene,
	Text,
}
/// <summary>
/// NotActivated is 0, so a newly created or default MazeCellStatus equals NotActivated.
/// </summary>
public enum MazeCellStatus
{
	NotActivated,
	Activating,
	Activated,
}
/// <summary>
/// NONE is 0, and implicit numbering runs through GOLDBOX 5 and CRAZYFIGHT 8 to ADVENTRUE 12.
/// </summary>
public enum MazeEventType
{
	NONE,
	ENTRANCE,
	EXIT,
	BRONZEBOX,
	SLIVERBOX,
	GOLDBOX,
	EASYFIGHT,
	NORMALFIGHT,
	CRAZYFIGHT,
	RECOVER,
	TRANSFER,
	QUESTION,
	ADVENTRUE,
}
/// <summary>
/// NONE is 11, not 0, so default(ModelAnchorID) is BODY_HEAD. The members after NONE continue from
/// BODY_FREE_BIND_BOTTOM 12 to SCREEN_RIGHT 17.
/// </summary>
public enum ModelAnchorID
{
	BODY_HEAD = 0,
	BODY_LEFT_HAND,
	BODY_RIGHT_HAND,
	BODY_CENTER,
	BODY_LEFT_FOOT,
	BODY_RIGHT_FOOT,
	BODY_LEFT_LEG,
	BODY_RIGHT_LEG,
	BODY_FREE_BOTTOM,
	BODY_FREE_CENTER,
	BODY_FREE_TOP,
	NONE,
	BODY_FREE_BIND_BOTTOM,
	SCREEN_CENTER,
	SCREEN_CENTER_TOP,
	SCREEN_CENTER_BOTTOM,
	SCREEN_LEFT,
	SCREEN_RIGHT
}
/// <summary>
/// Walkable is 0, so a newly allocated NodeState array starts with every node Walkable.
/// </summary>
public enum NodeState
{
	Walkable,
	Blocked,
	TempBlock
}
/// <summary>
/// Numbered from 1, Nearest 1 through LastAttacker 9; 0 has no name.
/// </summary>
public enum NormalSelectPriority
{
	Nearest = 1, //选择最近的目标
	Farthest, //选择最远的目标
	HpValueLowest, //血量数值最低
	HpValueHighest, //血量数值最高
	Random, //随机目标
	HpPercentLowest, //百分比目标的血量数值最低
	HpPercentHighest, //百分比目标的血量数值最高
	DebuffMost, //debuff最多的目标
	LastAttacker, //最后攻击你的目标
}
/// <summary>
/// All takes the next value, 3, which equals U3dObj | NetObj numerically, although the enum has no
/// Flags attribute.
/// </summary>
public enum ObjAmbig
{
	None = 0,
	U3dObj = 1,
	NetObj = 2,
	All,
}
/// <summary>
/// Explicit values 0 to 3 let a PositionIndex cast to int index a four-element array directly.
/// </summary>
public enum PositionIndex
{
  LEFT = 0,
  RIGHT = 1,
  TOP = 2,
  BOTTOM = 3,
}
/// <summary>
/// Left cells run from 1 to 9 and right cells continue from R_1X1 10 to R_3X3 18. Each right cell
/// is its matching left cell plus 9, for example R_2X3 15 = L_2X3 6 + 9.
/// </summary>
public enum PositionType
{
	/***********左侧位置***********/
	L_1X1 = 1,
	L_1X2,
	L_1X3,
	L_2X1,
	L_2X2,
	L_2X3,
	L_3X1,
	L_3X2,
	L_3X3,
	/***********右侧位置***********/
	R_1X1,
	R_1X2,
	R_1X3,
	R_2X1,
	R_2X2,
	R_2X3,
	R_3X1,
	R_3X2,
	R_3X3,
}
public interface PreLoadInterface
{
    void Update();

    void Start();

    void SetProgress(float Progress);

    void SetTips(string Val);

    void OnLoadFinish();

    void Destroy();
}
public enum ProfessionSelectPriority
{
	AnyProfession = 0, //无职业限制或职业限制：任意
	Fighter = 1, //职业限制：战士
	Assassin = 2, //职业限制：刺客
	Supporter = 3, //职业限制：辅助
}
/// <summary>
/// Implicit numbering starts at 0: BattleEffectPackage 0, Model 5, UiSpine 7, ScriptPackage 16,
/// AudioPackage 22. The blank lines group members visually but do not change their values.
/// </summary>
public enum ResType
{
	BattleEffectPackage,
	BattleEffectRes,
	BattleEffect,
	BattleSpineEffect,
	BattleTexture,

	Model,
	BattleSpine,

	UiSpine,
	UiTexture,
	UIAtalas,
	UIEffectPackage,
	UIEffect,
	UIFont,
	UIPackage,
	UI,
	UIDependRes,

	ScriptPackage,
	Script,
	Config,
	ModelPackage,
	ModelTexPackage,
	UITexPackage,
	AudioPackage,
}
public enum RoleModelState
{
	Permeation = 1,	//渗透
	Assault,		//突击
	Support,		//支援
}
/// <summary>
/// None is 0, followed by start and finish pairs for init, login and logout, from StartInit 1 to
/// LogoutFinish 6.
/// </summary>
public enum SDKStep
{
	None,
	StartInit,
	InitFinish,
	StartLogin,
	LoginFinish,
	StartLogout,
	LogoutFinish,
}
/// <summary>
/// Implicit values run from CD 0 to DURATION_TIME 8, with TRIGGER_SKILL_ID at 7.
/// </summary>
public enum SkillAndBuffPropType
{
    CD,                   //cd 类型给万份比
    VALUE,                //专用于各种数值，如影响时间的，影响state的buff
    TRIGGER_RATE,         //触发几率 给万份比
    BOUNCE_COUNT,         //弹射次数
    BOUNCE_DAMPING,       //弹射阻尼 给万分比
    SKILL_LAST_TIME,      //技能持续时间
    SKILL_TRIGGER_FREQUENCY,     //技能触发次数
    TRIGGER_SKILL_ID,     //技能触发ID
    DURATION_TIME,        //持续时间
}
public interface SpineInterface
{
    bool Update();

    void Dispose();
}
public enum StateSelectPriority
{
	AnyState = 0, //不限状态（浮空、恢复）
	FuKong = 1,  //浮空中
	ActiveSkill = 2, //正在释放主动技能
}
public enum TargetType
{
	OppositeSide = 1, //一侧（敌方 也许有时候会有，目标的方）
	OwnSide, //己方
	FriendSide, //友方(算当前s的目标的某一方对应的（第二方：即己方的才是友方）)
	Own, //自身
	All, //敌我双方
}
/// <summary>
/// Once 1, Repeat 2, UnKnown 3; a zero-valued TimerType matches no member.
/// </summary>
public enum TimerType {
    /** 执行一次 */
    Once = 1,
    /** 一直重复执行 */
    Repeat = 2,
    UnKnown = 3,

}
/// <summary>
/// Living 1, EdgeDead 2, Dead 3; the default value 0 matches no state.
/// </summary>
public enum UnitLifeState
{
	Living = 1,
	EdgeDead,
	Dead,
}
/// <summary>
/// NONE, Null and NULL all equal 0, so they compare equal, and Enum.ToString on a zero value may
/// return any of the three names.
/// </summary>
public enum UnitPropType
{
	NONE = 0,				// 无属性
	Null = 0,
	NULL = 0,
	HP_MAX = 1,				// 生命
	ATK_PHY = 2,			// 物攻
	ATK_MAG = 3,            // 魔攻
	DEF_PHY = 4,			// 物防
	DEF_MAG = 5,            // 魔防
	BLOCK_RATE = 6,			// 格挡
	CRI_RATE_PHY = 7,		// 物暴
	CRI_RATE_MAG = 8,		// 魔暴
	CRI_FACTOR_PHY = 9,		// 物爆伤
	CRI_FACTOR_MAG = 10,	// 魔爆伤
	MOV_SPEED = 11,			// 移速
	ATK_INTERVAL = 12,		// 攻速
	CUR_HP = 13,			// 当前血量
	/// <summary>
	/// BLOCK_MAX_DAMAGE is declared here but numbered 27. Because every value is explicit, the
	/// positive members still cover 1 to 44 with no gaps, whatever their order in the source.
	/// </summary>
	BLOCK_MAX_DAMAGE = 27,
	BLOCK_HURT_PERCENT = 14,	// 格挡伤害百分比
	COUNTER_ATT = 15,		// 反击概率
	HP_RECOVERY_SPEED = 16,	// HP回复速度
	TENACITY = 17,			// 韧性 
	DECREASE_HURT_VALUE = 18,	// 真实伤害减免数值
	/// <summary>
	/// Most percent members are the negation of their value member, for example ATTACH_HURT_VALUE
	/// 19 and ATTACH_HURT_PERCENT -19, so Math.Abs of either gives the shared number.
	/// BLOCK_HURT_PERCENT 14 and SHOUSHEN_PERCENT 24 are positive and have no such pair.
	/// </summary>
	DECREASE_HURT_PERCENT = -18,	// 真实伤害减免百分比
	ATTACH_HURT_VALUE = 19,	// 附加伤害数值
	ATTACH_HURT_PERCENT = -19,	// 附加伤害万分比
	ATTACH_ATTACK_VALUE = 20,	// 附加攻击数值(输出伤害的加成数值：物攻-->value)
	ATTACH_ATTACK_PERCENT = -20,	// 附加攻击百分比(输出伤害的加成数值：物攻-->per)
	DECREASE_ATTACK_VALUE = 21,	// 削弱攻击数值(收到伤害减免物攻-->value)
	DECREASE_ATTACK_PERCENT = -21,// 削弱攻击百分比(收到伤害减免物攻-->per)
	RECOVERY_HP_VALUE_ON_HURT = 22, //被攻击后恢复一定数值的生命
	RECOVERY_HP_PERCENT_ON_HURT = -22, //被攻击后恢复生命的  百分比（万份比）
	CURE_ATTACH_VALUE = 23,		// 给予治疗效果额外增加多少的数值
	CURE_ATTACH_PERCENT = -23,	// 给予治疗效果额外增加百分比（万分比）
	SHOUSHEN_PERCENT = 24,	   //暴击受伤比例
	MAX_LEVEL = 25,	            //卡牌等级
	OTHER_PROPERTY = 26,    //不算属性 key = 具体属性，value = 总和 万份比（默认1的别名shooshen）

	RESTRAIN_CAREER = 28,   //克制职业
	RESTRAIN_EXTRA_HURT = 29,    //克制额外伤害
	RESTRAIN_EXTRA_HURT_PERCENT = 30,   //克制额外伤害%百分比
	INGNORE_HURT_COUNT = 31,          //忽视伤害次数
	INGNORE_HURT_TYPE = -31,           //忽视  伤害类型【AttackEnums.AttackType】
	ATK_DISTANCE = 32,                //攻击距离

	HURT_BOUNCE_VALUE = 33,           //受击击飞  数值
	HURT_BOUNCE_PERCENT = -33,         //受击击飞  万份比
	CURED_ATTACH_VALUE = 34,          //被治疗效果增加的数值
	CURED_ATTACH_PERCENT = -34,        //被治疗效果增加的万份比

	SKILL_HURT_ATTACH_VALUE = 35,       //技能伤害增加数值
	SKILL_HURT_PERCENT = -35,          //技能伤害增加百分比
	SKILL_HURTED_ATTACH_VALUE = 36,    //被技能伤害增加
	SKILL_HURTED_PERCENT = -36,         //被技能伤害增加百分比

	RESTRAIN_CAREER_HURT_DECREASE_VALUE = 37,    //克制职业 伤害减免   数值
	RESTRAIN_CAREER_HURT_DECREASE = -37,   //克制职业 伤害减免   万分比

	SP_RECOVER_SPEED_VALUE = 38, //怒气回复速度
	SP_RECOVER_SPEED_PERCENT = -38, //怒气回复速度提升比

	CAREER_FIGHTER_HURT_ATTACH = 39, //战士职业的伤害加成   数值
	CAREER_FIGHTER_HURT_ATTACH_PER = -39, //战士职业的伤害加成 百分比
	CARRER_ASSASSIN_HURT_ATTACH = 40, //刺客职业的伤害加成  数值
	CARRER_ASSASSIN_HURT_ATTACH_PER = -40, //刺客职业的伤害加成 百分比
	CARRER_SUPPORTER_HURT_ATTACH = 41, //辅助职业的伤害加成 数值
	CARRER_SUPPORTER_HURT_ATTACH_PER = -41, //辅助职业的伤害加成 百分比

	CAREER_FIGHTER_HURTED_DECREASE = 42, //收到战士职业伤害减免 数值
	CAREER_FIGHTER_HURTED_DECREASE_PER = -42, //收到战士职业伤害减免 百分比
	CARRER_ASSASSIN_HURTED_DECREASE = 43, //收到刺客职业伤害减免 数值
	CARRER_ASSASSIN_HURTED_DECREASE_PER = -43, //收到刺客职业伤害减免 百分比
	CARRER_SUPPORTER_HURTED_DECREASE = 44, //收到辅助职业伤害减免 数值
	CARRER_SUPPORTER_HURTED_DECREASE_PER = -44, //收到辅助职业伤害减免 百分比

}
/// <summary>
/// Left 1, Right 2; a zero-valued UnitSideType is neither side.
/// </summary>
public enum UnitSideType
{
	Left = 1,
	Right,
}
/// <summary>
/// Implicit numbering from Block 1 to Dizziness 24, for example ActiveSkill 15, Idle 18 and Dead
/// 20.
/// </summary>
public enum UnitStateType
{
	Block = 1,  //格挡
	PoFang, //破防
	Fall, //倒地
	GetUp, //起立
	CounterGetUp, //反击起立
	Dodge, //闪避
	BeforeFuKong,	 // 挑起前摇
	FuKong,			 // 挑起浮空
	AfterFuKong,	 // 挑起后摇
	FuKongBeHit,	// 浮空打击
	FuKongGetUp,    // 挑起起立
	JiTui,			// 击退
	YingZhi,		// 硬直
	BeHit,			// 受击
	ActiveSkill,	// 主动技能
	NormalSkill,    // 普攻技能
	NormalAttack,	// 基础攻击
	Idle,			// 空闲状态
	Move,			// 移动状态
	Dead,			// 死亡状态
	AirDead,		// 空中死亡
	Victory,		// 胜利
	Bounce,			//击飞
	Dizziness,		//眩晕
}
/// <summary>
/// None 0, Hero 1, Monster 2, Call 3, Clone 4; a default UnitType equals None.
/// </summary>
public enum UnitType
{
	None = 0,
	Hero = 1,  //单位类型：英雄
	Monster,
	Call,
	Clone,
}
namespace AnimationOrTween {
/// <summary>
/// Values are -1, 0 and 1, so default(Direction) is Toggle.
/// </summary>
public enum Direction
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
}
namespace AnimationOrTween {
/// <summary>
/// Uses the same signs as Direction: -1 goes with reverse, 1 with forward, and 0, DoNotDisable, is
/// the default.
/// </summary>
public enum DisableCondition
{
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
namespace AnimationOrTween {
public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
}
}
namespace Frankfort.Threading {
public interface IThreadWorkerObject
{
	void ExecuteThreadedWork();
	void AbortThreadedWork();
}
public delegate void MultithreadedWorkloadComplete<T>(T[] workLoad);
public delegate void MultithreadedWorkloadPackageComplete<T>(T[] workLoad, int firstIndex, int lastIndex);
public delegate void ThreadDispatchDelegate();
public delegate void ThreadDispatchDelegateArg(object arg);
public delegate object ThreadDispatchDelegateArgReturn(object arg);
public delegate object ThreadDispatchDelegateReturn();
public delegate void ThreadPoolSchedulerEvent(IThreadWorkerObject[] finishedObjects);
public delegate void ThreadedWorkCompleteEvent(IThreadWorkerObject finishedObject);
}
namespace Frankfort.Threading.Internal {
public delegate void ThreadWorkloadExecutorArgIndexed<T>(T workload, int workloadIndex, object extraArgument);
public delegate void ThreadWorkloadExecutorArg<T>(T workload, object extraArgument);
public delegate void ThreadWorkloadExecutorIndexed<T>(T workload, int workloadIndex);
public delegate void ThreadWorkloadExecutor<T>(T workload);
}
namespace LuaInterface {
internal delegate object ExtractValue(System.IntPtr luaState, int stackPos);
}
namespace LuaInterface {
public interface ILuaGeneratedType
{
	LuaTable __luaInterface_getLuaTable();
}
}
namespace LuaInterface {
/// <summary>
/// UnmanagedFunctionPointer with Cdecl lets an instance be marshalled to native code as a cdecl
/// function pointer. The managed delegate must stay referenced for as long as native code may call
/// it, or the garbage collector can reclaim it.
/// </summary>
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
public delegate int LuaCSFunction(System.IntPtr luaState);
}
namespace LuaInterface {
/// <summary>
/// data and size are passed by ref, so changes the reader makes to either are visible to the caller
/// after each call.
/// </summary>
public delegate string LuaChunkReader(System.IntPtr luaState, ref ReaderInfo data, ref uint size);
}
namespace LuaInterface {
/// <summary>
/// returnTypes is jagged: each element is its own Type array, and the inner arrays may differ in
/// length.
/// </summary>
internal struct LuaClassType
{
	public System.Type klass;
	public System.Type[][] returnTypes;
}
}
namespace LuaInterface {
public delegate int LuaFunctionCallback(System.IntPtr luaState);
}
namespace LuaInterface {
/// <summary>
/// No member is 0, so a status of 0 converts to an unnamed LuaThreadStatus value.
/// </summary>
public enum LuaThreadStatus
{
	LUA_YIELD = 1,
	LUA_ERRRUN = 2,
	LUA_ERRSYNTAX = 3,
	LUA_ERRMEM = 4,
	LUA_ERRERR = 5,
}
}
namespace LuaInterface {
internal struct MethodArgs
{
	public int index;
	public ExtractValue extractValue;
	public bool isParamsArray;
	public System.Type paramsArrayType;
}
}
namespace LuaInterface {
/// <summary>
/// IsLocal defaults to true, so an invocation through this delegate type that omits it gets true
/// from the compiler.
/// </summary>
public delegate byte[] ReadLuaFile(string name, bool IsLocal = true);
}
namespace LuaInterface {
/// <summary>
/// Passed by ref to LuaChunkReader, so changes a reader makes to chunkData and finished persist in
/// the caller's copy.
/// </summary>
public struct ReaderInfo
{
	public string chunkData;
	public bool finished;
}
}
namespace Spine {
/// <summary>
/// Explicit values 0 to 3; a default AttachmentType is region.
/// </summary>
public enum AttachmentType
{
	region = 0,
	boundingbox = 1,
	mesh = 2,
	skinnedmesh = 3,
}
}
namespace Spine {
public interface TextureLoader
{
	void Load(AtlasPage page, string path);
	void Unload(object texture);
}
}
namespace Spine {
/// <summary>
/// Explicit values 0 to 2; a default TextureWrap is MirroredRepeat.
/// </summary>
public enum TextureWrap
{
	MirroredRepeat = 0,
	ClampToEdge = 1,
	Repeat = 2,
}
}
namespace Spine {
public interface Timeline
{
	void Apply(Skeleton skeleton, float lastTime, float time, List<Spine.Event> events, float alpha);
}
}
