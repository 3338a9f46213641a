/// <summary>
/// Holds only string constants. BaseType names five field types by their C# keyword spelling.
/// ProtocolLibrary holds protocol codes as decimal strings in a server group and a client-request
/// group, then event names whose value mostly equals the name. Because every member is const,
/// callers compile the values in, so a changed value only reaches code that is rebuilt. Codes are
/// compared as strings, so "7" and "07" would not match.
/// </summary>
public class BaseType
{
    public const string BYTE = "byte";
    public const string SHORT = "short";
    public const string INT = "int";
    public const string STRING = "string";
	public const string LONG = "long";
}

/// <summary>
/// Code values repeat between the two groups and sometimes within one, so a lookup keyed only by
/// the string cannot tell the direction or feature apart.
/// </summary>
public class ProtocolLibrary
{
    /*Login Protocol*/
	#region 服务器

	public const string NETSC_LOGIN_FAILED = "0";
	/// <summary>
	/// "1" is also NETCS_REGISTER, and "0" above is also NETCS_LOGIN.
	/// </summary>
	public const string NETSC_LOGIN_SUCCESSED = "1";
	public const string NETSC_REGISTER_SUCCESSED = "4";
	public const string NETSC_REGISTER_FAILED = "5";
	public const string NETSC_MODIFY_ACCOUNT = "7";
	/// <summary>
	/// "16" and "18" below match NETCS_ENTER_GAME and NETCS_GET_ROLE_LIST, so each request and its
	/// reply share a number.
	/// </summary>
	public const string NETSC_ENTER_GAME_SUCCESSED = "16";
	public const string NETSC_RETURN_ROLE_LIST = "18";
	public const string NETSC_RETURN_BAG_INFO = "32";
	public const string NETSC_NEARBY_GAMERS_LIST = "";
	public const string NETSC_RETURN_MAP_INFO = "36";
	public const string NETSC_RETURN_COIN = "39";
	public const string NETSC_RETURN_RMB = "40";
	/// <summary>
	/// Shares "100" with NETCS_SIGN_IN_DATA.
	/// </summary>
	public const string NETSC_LOGIN = "100";
	/// <summary>
	/// The codes are not kept in numeric order, so check the whole class for a value before adding
	/// one.
	/// </summary>
	public const string NETSC_BAG_ITEM_UPDATE = "37";
	public const string NETSC_SHOP_INFO = "45";
	public const string NETSC_SHOW_MSGBOX = "46";
	public const string NETSC_COMPOSE_RESULT = "47";
	public const string NETSC_TASK_UPDATE_RESULT = "48";
	public const string NETSC_BATTLE_START = "49";

	/// <summary>
	/// These carry the NETCS prefix but sit in the server group.
	/// </summary>
	public const string NETCS_SIGN_IN_RECDATA = "105";
	public const string NETCS_SYSTEM_SETTING_RECDATA = "55";
	public const string NETCS_SYSTEM_SETTING_RENAME = "56";
	public const string NETCS_SYSTEM_SETTING_RANDOMNAME = "69";
	/// <summary>
	/// Same value as NETCS_ROB_RESOURCE_DATA.
	/// </summary>
	public const string NETCS_ROB_RESOURCE_RECDATA = "103";
	public const string NETCS_WORLD_BOSS_RECDATA = "75";
	public const string NETCS_WORLD_BOSS_RECRANK = "77";

	/// <summary>
	/// Same value as NETCS_REWARD_MISSION.
	/// </summary>
	public const string NETSC_REWARD_MISSION_LIST = "50";
	public const string NETSC_REWARD_MISSION_UPDATE_LIST = "51";

	public const string NETSC_GET_GUILD_LIST = "57";
	public const string NETSC_GET_MY_GUILD_INFO = "58";
	public const string NETSC_GET_GUILD_MEMBER_LIST = "59";
	public const string NETSC_GET_GUILD_SEARCH_RESULT = "60";
	public const string NETSC_GET_GUILD_OP_RESULT = "61";

	public const string NETSC_SKYARENA_MATCH = "64";
	public const string NETSC_TOWER_BATTLE = "74";
	public const string NETSC_LABBER_ARENA_BATTLE = "82";
	public const string NETSC_ASSISTANT_GROUP = "83";
	public const string NETSC_EXPLORATION = "84";
	/// <summary>
	/// These lack the NETSC prefix but continue the 82–86 run of server codes.
	/// </summary>
	public const string LINE_UP_BATTLE_REPONSE = "85";
	public const string MAZE_EXPLORE_RESPONSE = "86";
	public const string NETSC_CHAPTER = "62";

	public const string NETSC_COIN_EXHCANGE_UI_RESP = "67";
	public const string NETSC_COIN_EXHCANGE_RESULT = "68";

	/// <summary>
	/// "41" is also NETCS_SKYARENA_BATTLE_END in the client group.
	/// </summary>
	public const string NETCS_GET_CHAT = "41";
	public const string NETCS_UPDATE_ROLE_INFO = "42";
	public const string NETCS_UPDATE_CARD_INFO = "43";

	public const string NETSC_RETURN_HERO_INFO = "33";
	public const string NETCS_SHOW_ALERT = "38";

	public const string NETSC_MULTI_DEVICE_LOGIN = "70";
    /// <summary>
    /// Listed out of order; "10" appears nowhere else in the class.
    /// </summary>
    public const string NETSC_SERVER_FORCE_DISCONNECT = "10";

	public const string NETSC_CMD_SEND_SUCCESS = "73";
	public const string NETSC_EQUIP_DATA = "81";
	
	#endregion
    /*Request Protocol*/
    #region Client Request
	//客户端 -- 服务器
	public const string NETCS_LOGIN = "0";
	public const string NETCS_REGISTER = "1";
	public const string NETCS_ENTER_GAME = "16";
	public const string NETCS_GET_ROLE_LIST = "18";
	public const string NETCS_CREATE_ROLE = "19";
	/// <summary>
	/// The heartbeat code "17" sits between the role codes 16 and 18.
	/// </summary>
	public const string NETCS_HEART = "17";
	public const string NETCS_NEARGAMERS_LOCATION = "31";
	public const string NETCS_SEND_HERO_INFO = "40";
	/// <summary>
	/// Shares "37" with NETSC_BAG_ITEM_UPDATE.
	/// </summary>
	public const string NETCS_CMD_37 = "37";
	/// <summary>
	/// Shares "39" with NETSC_RETURN_COIN.
	/// </summary>
	public const string NETCS_BATTLE_END = "39";

	/// <summary>
	/// Shares "50" with NETSC_REWARD_MISSION_LIST.
	/// </summary>
	public const string NETCS_REWARD_MISSION = "50";

	public const string NETCS_SIGN_IN_DATA = "100";//签到数据

	/// <summary>
	/// VIP
	/// </summary>
	/// NETCS_VIP_DATA
	public const string NETCS_VIP_DATA = "101";
	/// <summary>
	/// 抢资源
	/// </summary>
	public const string NETCS_ROB_RESOURCE_DATA = "103";

	/// NETCS_SKYARENA_BATTLE_END
	public const string NETCS_SKYARENA_BATTLE_END = "41";
	/// NETCS_CMD_80
	public const string NETCS_CMD_80 = "80";
	/// NETCS_SOCIALLIST
	public const string NETCS_SOCIALLIST = "71";
	/// NETCS_SOCIAL_OP_RESULT
	public const string NETCS_SOCIAL_OP_RESULT = "72";
    #endregion
	/// <summary>
	/// UI 消息
	/// </summary>
	public const string UPDATE_POWER = "UPDATE_POWER";
	/// <summary>
	/// From here on, each value is an event name rather than a protocol code.
	/// </summary>
	public const string UPDATE_MAIL = "UPDATE_MAIL";
	public const string UPDATE_SHOP = "UPDATE_SHOP";
	public const string UPDATE_SKILL_POINT = "UPDATE_SKILL_POINT";
	public const string UPDATE_MAX_SKILL_POINT = "UPDATE_MAX_SKILL_POINT";
	public const string UPDATE_TOOL_USE = "UPDATE_TOOL_USE";
	public const string UPDATE_SAIL_STUFF = "UPDATE_SAIL_STUFF";

	public const string UPDATE_TEAM_UPDATE_LEVEL = "UPDATE_TEAM_UPDATE_LEVEL";
	public const string UPDATE_TASK_COMPLETE = "UPDATE_TASK_COMPLETE";
	public const string UPDATE_MAX_POWER = "UPDATE_MAX_POWER";
	public const string UPDATE_VIP_EXP = "UPDATE_VIP_EXP";
	public const string UPDATE_VIP_SHOP_STATE = "UPDATE_VIP_SHOP_STATE";
	public const string UPDATE_VIP_LEVEL = "UPDATE_VIP_LEVEL";
	public const string UPDATE_AVATOR = "UPDATE_AVATOR";
	public const string UPDATE_AVATOR_FRAME = "UPDATE_AVATOR_FRAME";
	public const string UPDATE_PLAYER_NAME = "UPDATE_PLAYER_NAME";

	public const string UPDATE_SCORE = "UPDATE_SCORE";
	public const string UPDATE_FIRST_PAY = "UPDATE_FIRST_PAY";
	public const string UPDATE_COIN = "UPDATE_COIN";

	public const string UPDATE_SYSTEM_SETTING = "UPDATE_SYSTEM_SETTING";
	public const string UPDATE_ATHLETICS_SCORE = "UPDATE_ATHLETICS_SCORE";
	public const string UPDATE_DIAMOND = "UPDATE_DIAMOND";
	public const string UPDATE_EXP = "UPDATE_EXP";
	/// <summary>
	/// The value is spelled differently from the constant's name, so compare against the constant,
	/// not a literal typed from the name.
	/// </summary>
	public const string UPDATE_HUNTER_HAVE = "UPDATA_HUNTER_HAVE";
	public const string UPDATE_HUNTER_WASH = "UPDATE_HUNTER_WASH";
	//协议接收
	public const string MAIN_VIEW_TOP = "MAIN_VIEW_TOP";
	public const string CARD_EQUIP_SUCCESS = "CARD_EQUIP_SUCCESS";
	public const string RESET_CHALLENGE_COUNT = "RESET_CHALLENGE_COUNT";
	
	public const string LOAD_CHAPTER_DATA = "LOAD_CHAPTER_DATA";
	/// <summary>
	/// The value is lowercase, unlike the name, so string matches must use the constant.
	/// </summary>
	public const string MAP_STAGE_BATTLE_START = "map_stage_battle_start";
	public const string MAP_STAGE_SWEEP = "MAP_STAGE_SWEEP";

	//关卡数据
	public const string MAPSTAGE_UNLOCK_MODE = "MAPSTAGE_UNLOCK_MODE";

	//战斗结束
	public const string MAPSTAGE_WAR_END  = "MAPSTAGE_WAR_END";

	//贵族探险掉落物品显示
	public const string HUNTER_EXPLORE_ADVENTURE_GET = "HUNTER_EXPLORE_ADVENTURE_GET";

	//公会
	public const string UPDATE_MY_GUILD = "UPDATE_MY_GUILD";
	/// <summary>
	/// Guild events; they are names only and unrelated to the guild protocol codes 57–61.
	/// </summary>
	public const string UPDATE_MEMBER_LIST = "UPDATE_MEMBER_LIST";
	public const string UPDATE_GUILD_LIST = "UPDATE_GUILD_LIST";
	public const string UPDATE_SEARCH_LIST = "UPDATE_SEARCH_LIST";
	public const string GUILD_OP_RESULT = "GUILD_OP_RESULT";
	public const string GUILD_UPDATE_DATE = "GUILD_UPDATE_DATE";
	/*连接LoginServer成功*/
	public const string CONNECT_LOGIN_SERVER_SUCCESS = "CONNECT_LOGIN_SERVER_SUCCESS";
	/*连接GameServer成功*/
	public const string CONNECT_GAME_SERVER_SUCCESS = "CONNECT_GAME_SERVER_SUCCESS";

	//公告系统
	public const string LOGIN_NOTICE = "LOGIN_NOTICE";
	//首页左滑
	public const string SLIDING_LEFT = "SLIDING_LEFT";
	//首页右滑
	public const string SLIDING_RIGHT = "SLIDING_RIGHT";
	//新手引导
	public const string BATTLE_UI_INITED = "BATTLE_UI_INITED";
	//新手引导
	public const string BATTLE_APP_INIT_COMPLETE = "BATTLE_APP_INIT_COMPLETE";
	//探险时间
	public const string ADVENTURE_TIME = "ADVENTURE_TIME";
	//mainmenu界面
	public const string MAINMENU_NOTICE = "MAINMENU_NOTICE";
	//显示通用奖励
	public const string SHOW_COMMON_REWARD_TIPS = "SHOW_COMMON_REWARD_TIPS";
	/// <summary>
	/// Unlike most entries here, it has no description comment.
	/// </summary>
	public const string ACHIEVEMENT_OR_DAILY_TIPS_SHOW = "ACHIEVEMENT_OR_DAILY_TIPS_SHOW";
	//多账号登陆
	public const string DISCONNECT = "DISCONNECT";
	//自动探索更新战斗力
	public const string HUNTER_EXPLORE_POWER_UPDATE = "HUNTER_EXPLORE_POWER_UPDATE";
	//当前列表里称号id
	public const string TRAINING_STRENGTGH_ID_UPDATE = "TRAINING_STRENGTGH_ID_UPDATE";
	//自动探索怪物肉更新
	public const string HUNTER_EXPLORE_MEAT_UPDATE = "HUNTER_EXPLORE_MEAT_UPDATE";
	//显示通用奖励
	public const string SHOW_TIPS_COMMEN_CHECK_REWARD = "SHOW_TIPS_COMMEN_CHECK_REWARD";
	//显示猎人探险事件获取
	public const string SHOW_TIPS_HUNTER_EXPORT_EVENT_REWARD = "SHOW_TIPS_HUNTER_EXPORT_EVENT_REWARD";
	//点击回调
	public const string ONCLICK_OK_BUTTON_OF_COMMON_REWARD = "ONCLICK_OK_BUTTON_OF_COMMON_REWARD";

	//装备强化
	public const string EQUIP_STRENGTH = "EQUIP_STRENGTH";
	//装备强化后
	public const string EQUIP_STRENGTH_ONE = "EQUIP_STRENGTH_ONE";
	//装备洗炼后
	public const string EQUIP_WASH_AFTER = "EQUIP_WASH_AFTER";
	//更新装备信息
	public const string EQUIP_DATA = "EQUIP_DATA";

	//收到协议啦
	public const string GAME_PROTOCOL_RECEIVED = "GAME_PROTOCOL_RECEIVED";
	// 更新探险机会
	public const string UPDATE_EXPLORATION_CHANCE = "UPDATE_EXPLORATION_CHANCE";
	/// <summary>
	/// Names only; unrelated to NETSC_COMPOSE_RESULT "47".
	/// </summary>
	public const string COMPOSITION_RESP = "COMPOSITION_RESP";
	public const string ONLINE_CHEST = "ONLINE_CHEST";
	public const string ONLINE_CHEST_TIME = "ONLINE_CHEST_TIME";

	public const string YUNYING_DATA = "YUNYING_DATA";
	//聊天信息
	public const string CHAT_DONE = "CHAT_DONE";
	//限时礼包
	public const string LIMIT_RECHARGE = "LIMIT_RECHARGE";

	//7日乐
	public const string OPEN_7DAY = "OPEN_7DAY";

	//猫猫币
	public const string CAT_DIAMOND = "CAT_DIAMOND";

	public const string BIG_WHEEL = "BIG_WHEEL";

	/// <summary>
	/// Value equals the name, like the other event entries.
	/// </summary>
	public const string TC_LOGIN_SUCCESS = "TC_LOGIN_SUCCESS";

	//副本三刷
	public const string THREE_BRUSH_BATTLE_RESPONSE = "THREE_BRUSH_BATTLE_RESPONSE";

	//主世界呼吸灯
	public const string GUILD_STAGE_LINEUP = "GUILD_STAGE_LINEUP";
	//公会关卡战斗返回
	public const string GUILD_STAGE_BATTLE_RESPONSE = "GUILD_STAGE_BATTLE_RESPONSE";

	/// NOTIFY_ONCLICK_MIANMENU_ITEM
	public const string ONCLICK_MIANMENU_ITEM = "ONCLICK_MIANMENU_ITEM";

	//预言之书功能开关
	public const string YUYING_STATE = "YUYING_STATE";

	/// MAZE_UPDATE_SCORE
	public const string MAZE_UPDATE_SCORE = "MAZE_UPDATE_SCORE";
	/// MAZE_UPDATE_AP
	public const string MAZE_UPDATE_AP = "MAZE_UPDATE_AP";
	/// MAZE_UPDATE_BUFF
	public const string MAZE_UPDATE_BUFF = "MAZE_UPDATE_BUFF";

	//服务器时间
	public const string Server_TIME_UPDATE = "Server_TIME_UPDATE";


}
