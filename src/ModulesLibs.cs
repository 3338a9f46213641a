/*
 * Defines the string keys that name UI modules and a static table from those keys to resource
 * names. Mediators pass one of these constants as both NAME and LUAName, so a key's value is also
 * its Lua-side name. The table starts empty and is filled only by IniUIModules, so that method has
 * to run once before any lookup. It cannot run a second time, because Dictionary.Add rejects a key
 * that is already present. Some constants are declared but never added to the table, so not every
 * module key resolves to a resource.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModulesLibs
{
    /// <summary>
    /// The class holds only static members. An instance made through this empty constructor carries
    /// no state of its own.
    /// </summary>
    public ModulesLibs()
    {

    }

    /// <summary>
    /// Maps module keys to resource names. It is public, static and mutable, so any code can read
    /// it or change its entries. The default string comparer is ordinal and case-sensitive, so
    /// "CD_key" and "cd_key" are different keys. Reading the indexer with a key that was never
    /// added throws KeyNotFoundException, while TryGetValue returns false instead.
    /// </summary>
    public static Dictionary<string, string> ModuleToResourceDic = new Dictionary<string, string>();
    /// <summary>
    /// Registers each module and resource pair with Add, which throws ArgumentException on a
    /// duplicate key. A second call therefore fails at the very first entry, MAP_SELECT, and no two
    /// constants added here may share the same value. If a throw happens part-way through, the
    /// entries before it stay and the later ones are never added. Values may repeat, and the order
    /// of the calls has no effect on lookups.
    /// </summary>
    public static void IniUIModules()
    {
        // The value is the key's value, not the constant's name. MAP_SELECT is looked up by
        // "NewMapStage".
        ModuleToResourceDic.Add(MAP_SELECT, "zhangjie");
        ModuleToResourceDic.Add(NEWSTAGE_ITEM, "zhangjie_liebiao");
        ModuleToResourceDic.Add(NEWSTAGE_WIN, "zhandou_zhangjie_shengli");
        ModuleToResourceDic.Add(MAP_STAGE_SWEEP, "zhangjie_saodang");
        ModuleToResourceDic.Add(MAP_STAGE_CHECK, "zhangjie_chaxunjiangli");

        // The chat and dialogue keys come from the dialogue region. Each value here must be
        // unique, as checked by Add.
        ModuleToResourceDic.Add(DIALOGUE_FRAME_EX, "Prefab_DialogueFrameEx");
        ModuleToResourceDic.Add(CHAT_MAIN, "liaotian");
        ModuleToResourceDic.Add(CHAT_FACE, "liaotian_biaoqing_test");
        ModuleToResourceDic.Add(CHAT_SHOW, "ChatShow");

        ModuleToResourceDic.Add(GUILD, "gonghui");
        ModuleToResourceDic.Add(GUILD_LOG, "gonghui_gonghuirizhi");
        ModuleToResourceDic.Add(GUILD_MANAGER, "gonghui_guanli");
        ModuleToResourceDic.Add(GUILD_CREATE, "gonghui_chuangjiangonghui");
        ModuleToResourceDic.Add(GUILD_APPLY, "gonghui_liebiao_wugonghui");
        ModuleToResourceDic.Add(GUILD_OTHER, "gonghui_liebiao_yougonghui");
        ModuleToResourceDic.Add(GUILD_BADGE, "gonghui_xuanzehuizhang");
        ModuleToResourceDic.Add(GUILD_MEMBER, "gonghui_chengyuan");
        ModuleToResourceDic.Add(GUILD_TIPS, "tips_gonghuixinxi");
        ModuleToResourceDic.Add(GUILD_CHANGE_TEXT, "gonghui_gaigonggao");
        ModuleToResourceDic.Add(GUILD_POWER, "gonghui_chengyuan_guanli");
        ModuleToResourceDic.Add(GUILD_CONSTRUCTION, "gonghui_jianshe");
        ModuleToResourceDic.Add(GUILD_CONSTRUCTION_TIPS, "tips_gonghuijianzhu");
        ModuleToResourceDic.Add(GUILD_SHOP, "gonghui_shangdian");
        ModuleToResourceDic.Add(GUILD_STAGE, "gonghui_fuben");
        ModuleToResourceDic.Add(GUILD_BOSS, "gonghui_fuben_xuanze");
        ModuleToResourceDic.Add(GUILD_STAGE_LOG, "gonghui_gonghuirizhiBoss");
        ModuleToResourceDic.Add(GUILD_INSPIRE, "gonghui_fuben_guwu");
        ModuleToResourceDic.Add(GUILD_RANK, "gonghui_fuben_paihangbang");
        ModuleToResourceDic.Add(GUILD_BOSS_BUFF, "gonghui_fuben_xuanze_xiangqing");

        // LINE_UP_INFO and OTHER_LINE_UP_INFO are separate keys with separate resources, even
        // though their values differ only by a prefix.
        ModuleToResourceDic.Add(LINE_UP_INFO, "duixing");
        ModuleToResourceDic.Add(OTHER_LINE_UP_INFO, "othersduixing");
        ModuleToResourceDic.Add(LINE_UP, "zhandou_buzhen");
        ModuleToResourceDic.Add(LINE_UP_CARD_LIST, "zhandou_buzhen_jueseliebiao");
        // The battle result screens are spread across several keys. BATTLE_LOSE, MAP_STAGE_WIN and
        // MAP_STAGE_LOSE each get their own resource, and MAP_STAGE_LOSE's key value is
        // "newStageLose".
        ModuleToResourceDic.Add(BATTLE_PAUSE, "zhandou_zhanting");
        ModuleToResourceDic.Add(BATTLE_VIEW, "zhandou");
        ModuleToResourceDic.Add(BATTLE_STATI, "zhandou_jiesuan_shuju");
        ModuleToResourceDic.Add(BATTLE_LOSE, "zhandou_jiesuan_shibai");
        ModuleToResourceDic.Add(MAP_STAGE_WIN, "zhandou_jiesuan_zhangjie_shengli");
        ModuleToResourceDic.Add(MAP_STAGE_LOSE, "zhandou_zhangjie_shibai");

        // OP_ACTIVITIES and the two sign-in keys are registered apart from the other activity
        // entries further down. Where they sit in the list does not matter for lookups.
        ModuleToResourceDic.Add(OP_ACTIVITIES, "yunying");
        ModuleToResourceDic.Add(SIGN_IN_PER_DAY, "yunying_qiandao_meiyue");
        ModuleToResourceDic.Add(SIGN_IN_7_DAY, "yunying_qiandao_qiri");

        // MAIN_VIEW's key value is "mainMenuNew". Code that looks up by the literal string must
        // use that value, not the constant's name.
        ModuleToResourceDic.Add(MAIN_VIEW, "zhujiemian_2016");
        ModuleToResourceDic.Add(MAIN_MENU_ADVENTURE, "zhujiemian_wanfa");
        ModuleToResourceDic.Add(MAIN_MENU_FETTER, "zhujiemian_jiban");
        ModuleToResourceDic.Add(TOP_LINK, "TopLink");
        ModuleToResourceDic.Add(MAIN_MENU_ADVENTURETIP, "tips_fankui_xitongjieshao");

        // LOGIN is used as its own value, so its key and its resource name are the same string.
        // The same holds for VIP, SIGNIN, SERVER_LIST, LOADING, Load_WAIT, BATTLE_FIGHT,
        // NEWHAND_GUIDE and the three FRIEND_ entries. Changing any of these constants changes
        // both the key and the resource it resolves to.
        ModuleToResourceDic.Add(LOGIN, LOGIN);
        ModuleToResourceDic.Add(TENCENT_LOGIN, "denglu_yingyongbao");
        ModuleToResourceDic.Add(MANUAL_LOGIN, "denglu_zhanghaodenglu");
        ModuleToResourceDic.Add(FORGET_PSD, "denglu_wangjimima");
        ModuleToResourceDic.Add(MODIFY_PSD, "denglu_xiugaimima");
        ModuleToResourceDic.Add(CHECK_ITEMS, "denglu_fuwutiaokuan");
        ModuleToResourceDic.Add(LOGIN_NOTICE, "denglu_gonggao");
        ModuleToResourceDic.Add(REGISTER, "denglu_zhanghaozhuce");
        ModuleToResourceDic.Add(VIP, VIP);
        ModuleToResourceDic.Add(VIP_UPGRAD, "vip_upgrad");
        ModuleToResourceDic.Add(SIGNIN, SIGNIN);
        ModuleToResourceDic.Add(SYSTEM_SETTING, "xitongshezhi");
        // SYSTEM_SETTING_CDKEY ("systemSetting_cdkey") is a separate key from CDKEY ("CD_key"),
        // which is added among the activity entries. The two resolve to different resources.
        ModuleToResourceDic.Add(SYSTEM_SETTING_CDKEY, "xitongshezhi_cdkey");
        ModuleToResourceDic.Add(SYSTEM_SETTING_GAIM, "xitongshezhi_gaiming");
        ModuleToResourceDic.Add(SYSTEM_SETTING_HUANTOUXIANG, "xitongshezhi_huantouxiang");
        ModuleToResourceDic.Add(SYSTEM_SETTING_KEFUXINXI, "xitongshezhi_kefuxinxi");
        ModuleToResourceDic.Add(SERVER_LIST, SERVER_LIST);
        ModuleToResourceDic.Add(BAG, "beibao");
        ModuleToResourceDic.Add(BAG_TIPS, "tips_daoju");
        ModuleToResourceDic.Add(WORLD_BOSS, "huodong_shijieboss");
        ModuleToResourceDic.Add(WORLD_BOSS_LIST, "huodong_shijieboss_paihangbang");
        ModuleToResourceDic.Add(WORLD_BOSS_SWEEP, "huodong_shijieboss_saodangjiesu");
        ModuleToResourceDic.Add(WORLD_BOSS_WAR_END, "zhandou_shijieboss_shengli");
        ModuleToResourceDic.Add(ROB_RESOURCE, "huodong_ziyuanzhengduozhan");
        ModuleToResourceDic.Add(ROB_RESOURCE_TIPS, "huodong_ziyuandian_ziyuanzhengduozhan");

        // CARD_DETAIL's key value is "cardDetailPannel1". Lookups must match that exact spelling
        // and case.
        ModuleToResourceDic.Add(CARD_DETAIL, "lieren");
        ModuleToResourceDic.Add(CARD_UPDATE_QUALITY, "lieren_shengjie");
        ModuleToResourceDic.Add(CARD_UPDATE_LEVEL, "lieren_shengji");
        ModuleToResourceDic.Add(CARD_UPDATE_STAR, "lieren_shengxing");
        ModuleToResourceDic.Add(CARD_ILLUSTRATED, "lieren_liebiao_tujian");
        ModuleToResourceDic.Add(CARD_PROPERTY, "lieren_shuxing");
        ModuleToResourceDic.Add(CARD_STUFF_SELECT, "lieren_cailiao");
        ModuleToResourceDic.Add(CARD_COMPOSITION, "hecheng");
        ModuleToResourceDic.Add(HUNTER_MAP, "lieren_tujian");
        ModuleToResourceDic.Add(COMPOSITION_MATERIAL_SELECT, "hecheng_cailiao");
        ModuleToResourceDic.Add(RECYCLE_MATERIAL, "tuihuan");
        // The three TRAINING_STRNGTH keys use the constant names as they stand, while their values
        // are spelled "training_strength...". Lookups go by the values.
        ModuleToResourceDic.Add(TRAINING_STRNGTH, "lieren_lianqi");
        ModuleToResourceDic.Add(TRAINING_STRNGTH_MENU, "lieren_lianqi_chakanquanbu");
        ModuleToResourceDic.Add(TRAINING_STRNGTH_PROPERTY, "lieren_lianqi_shuxing");
        ModuleToResourceDic.Add(CARD_EXCHANGE, "bianshen");
        ModuleToResourceDic.Add(DRAW_CARD, "qiyuan");
        // LOADING is used as its own value.
        ModuleToResourceDic.Add(LOADING, LOADING);
        ModuleToResourceDic.Add(REWARD_MISSION, "huodong_shangjin");
        ModuleToResourceDic.Add(REWARD_MISSION_DETAILS, "huodong_shangjin_renwu");
        ModuleToResourceDic.Add(REWARD_MISSION_ROLE, "huodong_shangjin_xuanjue");
        ModuleToResourceDic.Add(REWARD_MISSION_SETTLEMENT, "huodong_shangjin_jiesuan");
        ModuleToResourceDic.Add(EMAIL_LIST, "youjian");
        ModuleToResourceDic.Add(EMAIL_CONTENT, "youjian_chakan");

        // The sky-arena menu and settlement keys each map to their own resource. SKY_ARENA_WIN and
        // SKY_ARENA_LOSE are added just after ACHIEVEMENT_AND_DAILY, not in this group.
        ModuleToResourceDic.Add(SKY_ARENA_MENU, "huodong_tiankongjingjichang");
        ModuleToResourceDic.Add(SKY_ARENA_MENU_PIPEI, "huodong_tiankongjingjichang_pipei");
        ModuleToResourceDic.Add(SKY_ARENA_MENU_SAICHENG, "huodong_tiankongjingjichang_saicheng");
        ModuleToResourceDic.Add(SKY_ARENA_SETTLEMENT_RANK_CHANGE, "huodong_tiankongjingjichang_paimingtisheng");
        ModuleToResourceDic.Add(SKY_ARENA_SETTLEMENT_JS, "huodong_tiankongjingjichang_xiaozusai_jinsheng");
        ModuleToResourceDic.Add(SKY_ARENA_SETTLEMENT_WJS, "huodong_tiankongjingjichang_xiaozusai_weijinsheng");
        ModuleToResourceDic.Add(SKY_ARENA_SETTLEMENT_ZG, "huodong_tiankongjingjichang_xiaozusai_zuigao");
        ModuleToResourceDic.Add(SKY_ARENA_SETTLEMENT_SJJS, "huodong_tiankongjingjichang_saijijiesu");

        // ACHIEVEMENT_AND_DAILY is the only one of the achievement and daily keys registered here.
        // ACHIEVEMENT, WEEKTASK and DAILYTASK have no entry.
        ModuleToResourceDic.Add(ACHIEVEMENT_AND_DAILY, "richang");
        ModuleToResourceDic.Add(SKY_ARENA_WIN, "zhandou_tiankongjingjichang_shengli");
        ModuleToResourceDic.Add(SKY_ARENA_LOSE, "zhandou_tiankongjingjichang_shibai");

        // Each key the activity mediators use is registered here: CASE_CLASS, FIRST_MEET, CDKEY,
        // COMMON_TEXT, CAT_DIAMOND and BETA_GIFT. Each of those mediators' names therefore has a
        // resource entry.
        ModuleToResourceDic.Add(CASE_CLASS, "yunying_tongyong_tiaojianlei");
        ModuleToResourceDic.Add(FIRST_MEET, "yunying_chucijianmian");
        ModuleToResourceDic.Add(VIP_GET, "yunying_vipmaidabao");
        ModuleToResourceDic.Add(SEND_MONEY, "yunying_huafeipapasong");
        ModuleToResourceDic.Add(CDKEY, "yunying_duihuan");
        ModuleToResourceDic.Add(COMMON_TEXT, "yunying_tongyong_wenben");
        ModuleToResourceDic.Add(ROTATE_HAPPY, "yunying_dazhuanpan");
        ModuleToResourceDic.Add(CAT_DIAMOND, "yunying_zhaocaimaosongzuan");
        ModuleToResourceDic.Add(BETA_GIFT, "yunying_gongcedafanli");
        ModuleToResourceDic.Add(ONLINE_CHEST, "yunying_zaixianbaoxiang");
        ModuleToResourceDic.Add(FIRST_RECHARGE, "yunying_jipinshouchong");
        ModuleToResourceDic.Add(GENERAL_EXCHANGE, "yunying_tongyong_duihuanlei");
        ModuleToResourceDic.Add(OPEN_7DAY, "yunying_kaifu7rirenwu");
        ModuleToResourceDic.Add(LIMIT_RECHARGE, "yunying_xianshichongzhiduihuan");
        ModuleToResourceDic.Add(MEMBER_WELFARE, "yunying_yueka");
        ModuleToResourceDic.Add(GROW_PLAN, "yunying_chengzhangjihua");
        ModuleToResourceDic.Add(TIPS_PROFIT, "tips_chengzhangjihua_shouyi");

        // The tower keys use snake_case values such as "tower_battle". Like every key, they are
        // compared exactly.
        ModuleToResourceDic.Add(TOWER_BATTLE, "huodong_data");
        ModuleToResourceDic.Add(TOWER_BATTLE_TOP_LV, "huodong_data_dingceng");
        ModuleToResourceDic.Add(TOWER_BATTLE_WIN, "zhandou_data_shengli");
        ModuleToResourceDic.Add(TOWER_GS_LOW, "tips_data_zhanlibuzu");

        ModuleToResourceDic.Add(EXPLORATION, "huodong_tansuo");

        ModuleToResourceDic.Add(THREE_BRUSHES, "huodong_sanshuaben");

        ModuleToResourceDic.Add(BIG_WHEEL, "yunying_hongbao");
        ModuleToResourceDic.Add(BIG_WHEEL_RANK, "yunying_hongbao_paihangbang");

        ModuleToResourceDic.Add(ARENA_BATTLE, "huodong_tiantijingjichang");
        ModuleToResourceDic.Add(ARENA_BATTLE_CHECK_RANK, "huodong_tiantijingjichang_paihangbang");
        ModuleToResourceDic.Add(ARENA_BATTLE_CHECK_RECORD, "huodong_tiantijingjichang_jilu");
        ModuleToResourceDic.Add(ARENA_BATTLE_CHOOSE_RIVAL, "huodong_tiantijingjichang_duishou");
        ModuleToResourceDic.Add(ARENA_BATTLE_WIN, "zhandou_tiantijingjichang_shengli");
        ModuleToResourceDic.Add(ARENA_BATTLE_LOSE, "zhandou_tiantijingjichang_shibai");

        // LITTLE_HELPER and ASSISTANT (added further down) map to the same resource. This is
        // allowed because only keys must be unique.
        ModuleToResourceDic.Add(ASSISTANT_GROUP, "duixing_xiaohuoban");
        ModuleToResourceDic.Add(LITTLE_HELPER, "xiaozhushou");
        ModuleToResourceDic.Add(LITTLE_HELPER_DETAIL, "xiaozhushou_chakan");
        ModuleToResourceDic.Add(ACHIEVEMENT_AWARD, "tips_lingjiangli");

        ModuleToResourceDic.Add(SHOP, "shangdian_heishishangren");
        ModuleToResourceDic.Add(SHOP_BUY_TIPS, "goumai");

        ModuleToResourceDic.Add(HUNTER_EXPLORE, "huodong_zhanyouzhaomu");
        ModuleToResourceDic.Add(HUNTER_EXPLORE_DST, "huodong_zhanyouzhaomu_liebiao");
        ModuleToResourceDic.Add(HUNTER_EXPLORE_DISPATCH, "huodong_zhanyouzhaomu_paiqian");
        ModuleToResourceDic.Add(HUNTER_EXPLORE_ROLE, "huodong_zhanyouzhaomu_xuanjue");
        ModuleToResourceDic.Add(HUNTER_EXPLORE_CHECK_PROFIT, "huodong_zhanyouzhaomu_chakanshouyi");

        ModuleToResourceDic.Add(EXCHANGE_COIN, "tips_erciqueren_duihuanjieni");
        ModuleToResourceDic.Add(EXCHANGE_POWER, "tips_erciqueren_duihuantili");

        ModuleToResourceDic.Add(PLAYTIPS, "tips_wanjiaxinxi");
        ModuleToResourceDic.Add(LOOKRULES, "chakanguize");
        // Load_WAIT is used as its own value, "waiting".
        ModuleToResourceDic.Add(Load_WAIT, Load_WAIT);
        // ASSISTANT shares its resource value with LITTLE_HELPER. Removing one entry leaves the
        // other working.
        ModuleToResourceDic.Add(ASSISTANT, "xiaozhushou");

        ModuleToResourceDic.Add(CHART, "lieren_xingpan");
        ModuleToResourceDic.Add(CHARTADD, "lieren_xingpanjiadian");
        // BATTLE_FIGHT is used as its own value.
        ModuleToResourceDic.Add(BATTLE_FIGHT, BATTLE_FIGHT);

        // NEWHAND_GUIDE is used as its own value, "guide". NewHandMediator uses the same constant
        // as its NAME and LUAName.
        ModuleToResourceDic.Add(NEWHAND_GUIDE, NEWHAND_GUIDE);

        ModuleToResourceDic.Add(SOCIAL, "haoyou");
        // The three FRIEND_ keys are used as their own values, so each key equals its resource
        // name. FRIEND_FIGHT_WIN is not registered.
        ModuleToResourceDic.Add(FRIEND_APPLY, FRIEND_APPLY);
        ModuleToResourceDic.Add(FRIEND_GET_ENERGY, FRIEND_GET_ENERGY);
        ModuleToResourceDic.Add(FRIEND_GIVE_ENERGY, FRIEND_GIVE_ENERGY);

        // EQUIP_WASH maps to a separate resource from CARD_WASH, which is added below.
        ModuleToResourceDic.Add(EQUIP_SINGLE, "tips_zhuangbei_Single");
        ModuleToResourceDic.Add(EQUIP_UPGRADE, "zhuangbei_shengji");
        ModuleToResourceDic.Add(EQUIP_SUIT, "tips_zhuangbei_Suit");
        ModuleToResourceDic.Add(EQUIP_WASH,"zhuangbei_shengjie");
        ModuleToResourceDic.Add(POWER_ITEM, "tips_erciqueren_huifu");

        ModuleToResourceDic.Add(PREVIEW_HUNTER, "qiyuan_yulan_lieren");
        ModuleToResourceDic.Add(PAY_WAY, "chongzhi_zhifufangshi");

        ModuleToResourceDic.Add(MIND_RANK, "paihangbang");
        ModuleToResourceDic.Add(DAILYGIFT, "richang_chakanbaoxiang");

        ModuleToResourceDic.Add(CARD_WASH, "lieren_xilian");
		ModuleToResourceDic.Add(MAZE, "huodong_migong");
        ModuleToResourceDic.Add(REBIRTH, "lieren_zhuanshen");
        // This is the last entry. A new module needs both a constant and an Add here, or lookups
        // by its key miss.
        ModuleToResourceDic.Add(SEARCH, "zhuanshen_stoneget");
    }

    /// <summary>
    /// This key is declared but never added to ModuleToResourceDic, so a lookup by it finds no
    /// resource. Every constant here is a compile-time const, so its value is copied into any
    /// assembly that reads it, and changing a value requires those callers to be rebuilt.
    /// </summary>
    public const string ROLE_INFO = "roleInfo";

    #region map
    /// <summary>
    /// MAP_SELECT, NEWSTAGE_ITEM and MAP_STAGE_WIN use PascalCase values, while most other keys use
    /// camelCase or snake_case. Each must be matched exactly.
    /// </summary>
    public const string MAP_SELECT = "NewMapStage";
    public const string NEWSTAGE_WIN = "newStageEnd";
    public const string NEWSTAGE_ITEM = "NewStageItem";
    public const string MAP_STAGE_SWEEP = "MapStageSweep";
    public const string MAP_STAGE_CHECK = "MapStageCheck";
    #endregion

    #region dialogue
    public const string DIALOGUE_FRAME_EX = "dialogueFrameEx";
    public const string CHAT_MAIN = "chatMain";
    public const string CHAT_FACE = "chatFace";
    public const string CHAT_SHOW = "chatShow";
    #endregion

    /// <summary>
    /// The tower and exploration keys sit outside any region, but they are registered like the
    /// rest.
    /// </summary>
    public const string TOWER_BATTLE = "tower_battle";
	public const string TOWER_BATTLE_TOP_LV = "tower_battle_top_lv";
	public const string TOWER_BATTLE_WIN = "tower_battle_win";
	public const string TOWER_GS_LOW = "tower_gs_low";

	public const string EXPLORATION = "exploration";

	public const string THREE_BRUSHES = "three_brushes";

	public const string BIG_WHEEL = "big_wheel";
	public const string BIG_WHEEL_RANK = "big_wheel_rank";

    public const string TRAINING_STRNGTH = "training_strength";
    public const string TRAINING_STRNGTH_MENU = "training_strength_menu";
    public const string TRAINING_STRNGTH_PROPERTY = "training_strength_property";

    public const string ACHIEVEMENT_AND_DAILY = "achievement_and_daily";
    /// <summary>
    /// ACHIEVEMENT, WEEKTASK and DAILYTASK have no ModuleToResourceDic entry. Only
    /// ACHIEVEMENT_AND_DAILY and DAILYGIFT are registered from this group.
    /// </summary>
    public const string ACHIEVEMENT = "achievement";
    public const string WEEKTASK = "weekly";
    public const string DAILYTASK = "daily";
    public const string DAILYGIFT = "dailyGift";
    #region op

    /// <summary>
    /// The keys in this region are the ones the activity mediators pass as NAME and LUAName.
    /// Editing a value changes the mediator's name, its Lua name and its dictionary key together.
    /// </summary>
    public const string OP_ACTIVITIES = "opActivities";
    public const string SIGN_IN_PER_DAY = "signInPerDay";
    public const string SIGN_IN_7_DAY = "signIn7Day";

    public const string SEND_MONEY = "send_money";
    public const string VIP_GET = "vip_get";
    public const string FIRST_MEET = "first_meet";
    /// <summary>
    /// The value mixes upper and lower case. Because keys are compared case-sensitively, callers
    /// must match "CD_key" exactly.
    /// </summary>
    public const string CDKEY = "CD_key";
    public const string COMMON_TEXT = "common_text";
    public const string CASE_CLASS = "case_class";
    public const string ROTATE_HAPPY = "rotate_happy";
    public const string CAT_DIAMOND = "cat_diamond";
    public const string BETA_GIFT = "beta_gift";
    public const string ONLINE_CHEST = "online_chest";
    public const string FIRST_RECHARGE = "first_recharge";
    public const string GENERAL_EXCHANGE = "general_exchange";
    public const string OPEN_7DAY = "open_7day";
    public const string LIMIT_RECHARGE = "limit_recharge";
    public const string MEMBER_WELFARE = "member_welfare";
    public const string GROW_PLAN = "grow_plan";
    public const string TIPS_PROFIT = "tips_profit";

  
    #endregion
    public const string ARENA_BATTLE = "arena_battle";
    public const string ARENA_BATTLE_CHOOSE_RIVAL = "arena_battle_choose_rival";
    public const string ARENA_BATTLE_CHECK_RECORD = "arena_battle_check_record";
    public const string ARENA_BATTLE_CHECK_RANK = "arena_battle_check_rank";
    public const string ARENA_BATTLE_WIN = "arena_battle_win";
    public const string ARENA_BATTLE_LOSE = "arena_battle_lose";

    public const string ASSISTANT_GROUP = "assistant_group";
    public const string LITTLE_HELPER = "little_helper";
    public const string LITTLE_HELPER_DETAIL = "little_helper_detail";

    public const string SHOP = "shop";
    public const string SHOP_BUY_TIPS = "shop_buy_tips";

    public const string HUNTER_EXPLORE = "hunterExplore";
    public const string HUNTER_EXPLORE_DST = "hunterExploreDst";
    public const string HUNTER_EXPLORE_DISPATCH = "hunterExploreDispatch";
    public const string HUNTER_EXPLORE_ROLE = "hunterExploreRole";
    public const string HUNTER_EXPLORE_CHECK_PROFIT = "hunterExploreCheckProfit";

    #region login
    /// <summary>
    /// LOGIN's value doubles as its resource name because the table maps it to itself.
    /// </summary>
    public const string LOGIN = "denglu";
    public const string TENCENT_LOGIN = "tencent_login";
    public const string MANUAL_LOGIN = "manualLogin";
    public const string FORGET_PSD = "forgetPsd";
    public const string MODIFY_PSD = "modifyPsd";
    public const string CHECK_ITEMS = "checkItems";
    public const string LOGIN_NOTICE = "loginNotice";
    public const string REGISTER = "register";
    /// <summary>
    /// SERVER_LIST's value also doubles as its resource name through the same self-mapping.
    /// </summary>
    public const string SERVER_LIST = "denglu_fuwuqi";
    #endregion

    #region mainView
    /// <summary>
    /// VIP and SIGNIN are likewise mapped to their own values.
    /// </summary>
    public const string VIP = "vip";
    public const string VIP_UPGRAD = "vipUpgrad";
    public const string SIGNIN = "signIn";

    /// <summary>
    /// MAIN_VIEW's value differs from its constant name.
    /// </summary>
    public const string MAIN_VIEW = "mainMenuNew";
    public const string MAIN_MENU_ADVENTURE = "mainMenu_adventure";
    public const string MAIN_MENU_FETTER = "mainMenu_fetter";
    public const string MAIN_MENU_ADVENTURETIP = "mainMenu_Tip";
    public const string TOP_LINK = "topLink";

    #endregion

    #region systemSetting
    public const string SYSTEM_SETTING = "systemSetting";
    public const string SYSTEM_SETTING_CDKEY = "systemSetting_cdkey";
    public const string SYSTEM_SETTING_GAIM = "systemSetting_gaiming";
    public const string SYSTEM_SETTING_HUANTOUXIANG = "systemSetting_huantouxiang";
    public const string SYSTEM_SETTING_KEFUXINXI = "systemSetting_kefuxinxi";
    #endregion

    #region WorldBoss
    public const string WORLD_BOSS = "worldBoss";
    public const string WORLD_BOSS_LIST = "worldBoss_list";
    public const string WORLD_BOSS_SWEEP = "worldBoss_sweep";
    public const string WORLD_BOSS_WAR_END = "worldBoss_warEnd";
    #endregion

    /// <summary>
    /// These two keys are registered outside any region.
    /// </summary>
    public const string ROB_RESOURCE = "robResource";
    public const string ROB_RESOURCE_TIPS = "robResourceTips";

    #region lineUp
    public const string LINE_UP_INFO = "lineUpInfo";
    public const string OTHER_LINE_UP_INFO = "othersLineUpInfo";
    public const string LINE_UP = "lineUp";
    public const string LINE_UP_CARD_LIST = "lineUpCardList";
    #endregion

    #region battle
    /// <summary>
    /// BATTLE_FIGHT maps to itself, while the other battle keys map to separate resource names.
    /// </summary>
    public const string BATTLE_PAUSE = "battlePause";
    public const string BATTLE_VIEW = "battle";
    public const string BATTLE_STATI = "battleStati";
    public const string BATTLE_LOSE = "battleLose";
    public const string BATTLE_FIGHT = "battleFight";

    public const string MAP_STAGE_WIN = "MapStageWin";
    public const string MAP_STAGE_LOSE = "newStageLose";
    #endregion

    #region bag
    public const string BAG = "myBag";
    public const string BAG_TIPS = "tipsDaoju";
    #endregion

    #region hunter
    /// <summary>
    /// The value ends in "Pannel1", so lookups must use that exact string.
    /// </summary>
    public const string CARD_DETAIL = "cardDetailPannel1";
    public const string CARD_UPDATE_QUALITY = "cardQuality";
    public const string CARD_ILLUSTRATED = "cardillustrated";
    public const string CARD_UPDATE_LEVEL = "cardLevel";
    public const string CARD_UPDATE_STAR = "cardStar";
    public const string CARD_WASH = "cardWash";
    public const string HUNTER_MAP = "hunterMap";

    public const string CARD_STUFF_SELECT = "cardStuffChoose";
    public const string CARD_COMPOSITION = "cardComposition";
    public const string CARD_PROPERTY = "cardProperty";
    public const string CARD_EXCHANGE = "cardExchange";
    public const string COMPOSITION_MATERIAL_SELECT = "compositionMaterialSelect";
    public const string RECYCLE_MATERIAL = "recycleMaterial";
    public const string DRAW_CARD = "drawCard";
    #endregion

    /// <summary>
    /// LOADING maps to itself in the table.
    /// </summary>
    public const string LOADING = "loading";

    #region reward mission
    public const string REWARD_MISSION = "rewardMission";
    public const string REWARD_MISSION_DETAILS = "rewardMissionDetails";
    public const string REWARD_MISSION_ROLE = "rewardMissionRole";
    public const string REWARD_MISSION_SETTLEMENT = "rewardMissionSettlement";
    #endregion

    /// <summary>
    /// NoticeMediator uses this key as its NAME and LUAName. It is never added to
    /// ModuleToResourceDic, so the table holds no resource for it.
    /// </summary>
    public const string NOTICE = "notice";
    public const string ACHIEVEMENT_AWARD = "achievementAward";

    #region email
    public const string EMAIL_LIST = "email_list";
    public const string EMAIL_CONTENT = "email_content";
    #endregion


    #region sky arena

    public const string SKY_ARENA_MENU = "sky_arena_menu";
    public const string SKY_ARENA_MENU_PIPEI = "sky_arena_menu_pipei";
    public const string SKY_ARENA_MENU_SAICHENG = "sky_arena_menu_saicheng";
    public const string SKY_ARENA_SETTLEMENT_RANK_CHANGE = "sky_arena_settlement_rank_change";
    public const string SKY_ARENA_SETTLEMENT_JS = "sky_arena_settlement_js";
    public const string SKY_ARENA_SETTLEMENT_WJS = "sky_arena_settlement_wjs";
    public const string SKY_ARENA_SETTLEMENT_ZG = "sky_arena_settlement_zg";
    public const string SKY_ARENA_SETTLEMENT_SJJS = "sky_arena_settlement_sjjs";
    public const string SKY_ARENA_WIN = "sky_arena_win";
    public const string SKY_ARENA_LOSE = "sky_arena_lose";
    #endregion
    public const string PLAYTIPS = "playTips";
    public const string LOOKRULES = "lookrules";
    
    /// <summary>
    /// The constant name mixes cases, but its value is "waiting", which is also its resource name.
    /// </summary>
    public const string Load_WAIT = "waiting";
    /// <summary>
    /// GUIDEUI is declared but never added to ModuleToResourceDic.
    /// </summary>
    public const string GUIDEUI = "guideUI";
    public const string ASSISTANT = "assistant";
    /// <summary>
    /// CHART and CHARTADD each map to their own resource.
    /// </summary>
    public const string CHART = "chart";
    public const string CHARTADD = "chartAdd";

    public const string SOCIAL = "social";
    /// <summary>
    /// The three FRIEND_ values are also their resource names, because the table maps each of them
    /// to itself.
    /// </summary>
    public const string FRIEND_APPLY = "haoyou_shenqing";
    public const string FRIEND_GET_ENERGY = "haoyou_lingqutili";
    public const string FRIEND_GIVE_ENERGY = "haoyou_zengsongtili";
    /// <summary>
    /// FRIEND_FIGHT_WIN is not added to ModuleToResourceDic.
    /// </summary>
    public const string FRIEND_FIGHT_WIN = "friend_win";
    public const string EQUIP_SINGLE = "equipSingle";
    public const string EQUIP_UPGRADE = "equipUpgrade";
    public const string EQUIP_SUIT = "equipSuit";
    public const string EQUIP_WASH = "equipWash";

    public const string EXCHANGE_COIN = "exchangeCoin";
    public const string EXCHANGE_POWER = "exchangePower";

    public const string POWER_ITEM = "powerItem";
    public const string PREVIEW_HUNTER = "preview_hunter";
    public const string PAY_WAY = "pay_way";
    public const string MIND_RANK = "mindRank";

    #region GUILD

    #region GUILD RESOURCE
    /// <summary>
    /// The guild keys use inconsistent casing, such as "guild_Log", "guild_create" and
    /// "guildStage". Each is compared exactly.
    /// </summary>
    public const string GUILD = "guild";
    public const string GUILD_LOG = "guild_Log";
    public const string GUILD_MANAGER = "guild_Manager";
    public const string GUILD_CREATE = "guild_create";
    public const string GUILD_APPLY = "guild_Apply";
    public const string GUILD_OTHER = "guild_Other";
    public const string GUILD_BADGE = "guild_Badge";
    public const string GUILD_MEMBER = "guild_Member";
    public const string GUILD_TIPS = "guild_Tips";
    public const string GUILD_CHANGE_TEXT = "guild_changeText";
    public const string GUILD_POWER = "guild_Power";
    public const string GUILD_CONSTRUCTION = "guild_construction";
    public const string GUILD_CONSTRUCTION_TIPS = "guild_constructionTips";
    public const string GUILD_SHOP = "guild_shop";

    /// <summary>
    /// The guild stage keys switch to camelCase values, and each has its own entry.
    /// </summary>
    public const string GUILD_STAGE = "guildStage";
    public const string GUILD_BOSS = "guildBoss";
    public const string GUILD_STAGE_LOG = "guildStageLog";
    public const string GUILD_INSPIRE = "guildInspire";
    public const string GUILD_RANK = "guildRank";
    public const string GUILD_BOSS_BUFF = "guildBossBuff";

    #endregion
    #endregion GUILD

    #region NEWHAND GUIDE
    /// <summary>
    /// NewHandMediator uses this value both as its name and, through the self-mapping, as its
    /// resource name.
    /// </summary>
    public const string NEWHAND_GUIDE = "guide";
    #endregion 

    /// <summary>
    /// MAZE is registered with its own resource.
    /// </summary>
    public const string MAZE = "maze";
    /// <summary>
    /// REBIRTH's value is "rebirthui", and SEARCH's value is "searchui". Both are registered at the
    /// end of IniUIModules.
    /// </summary>
    public const string REBIRTH = "rebirthui";
    public const string SEARCH = "searchui";
}
