/*
 * Holds one lazily created shared object that owns every configuration table, and the constructor
 * creates all of them empty, so each table field is non-null but holds nothing until other code
 * fills it. The static window-layout helpers always read WndLayoutDictionary through Instance, so
 * calling any of them creates the shared object if it does not exist yet. The byte and hex helpers
 * are static and use no instance state. LoadAudio reads from GameAudio, which this class never
 * assigns, so the bundle must be set from outside before the first clip is requested.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using policy;
using policy.protocol;
using System;
using ICSharpCode.SharpZipLib.Zip;


/// <summary>
/// All tables are public, mutable fields, so any caller can fill or replace them. The constructor
/// is also public, so separate instances can be made, but the static helpers below only ever read
/// the object stored in _Instance.
/// </summary>
public class GameData
{
    // 数据存储的字典
    public Dictionary<int, SkillInfoItem> SkillDictionary;
    /// <summary>
    /// Skills, buffs, operations, commands, target selectors, skill-editor entries and spine data
    /// use typed int-keyed dictionaries, while the remaining tables use LuaDictionary.
    /// </summary>
    public Dictionary<int, BuffInfoItem> BuffDictionary;
    public LuaDictionary EquipDictionary;
    public LuaDictionary ConsumeItemDictionary;
    public LuaDictionary ToolItemDictionary;
    public LuaDictionary StoneItemDictionary;
    public LuaDictionary CardInfoDictionary;
    public LuaDictionary CardBornDictionary;
    public LuaDictionary CardUpdateExpDictionary;
    public LuaDictionary TeamUpdateExpDictionary;
    public Dictionary<int, OperationDataConfigItem> OperationDictionary;
    public Dictionary<int, CommandDataConfigItem> CommandDictionary;
    public Dictionary<int, TargetSelectorItem> TargetSelectorDictionary;
    public LuaDictionary MapStageDictionary;        //战斗地图字典
    public Dictionary<int, SkillEditorProtocol> SkillEditorDictionary;
    /// <summary>
    /// Keyed by window name; the static layout helpers read its values as WndLayoutItem.
    /// </summary>
    public LuaDictionary WndLayoutDictionary;       //窗口资源
    public Dictionary<int, SpineData> SpineDataDictionary;
    public LuaDictionary ChapterDictionary;
    public LuaDictionary StageDictionary;
    public LuaDictionary VipDiamond;                //VIP钻石信息
    public LuaDictionary PrivilegeDictionary;       //特权信息
    public LuaDictionary DialogueDictionary;
    public LuaDictionary StepDictionary;
    public LuaDictionary StepGroupDictionary;
    public LuaDictionary EquipComposeDictionary;    //装备合成
    public LuaDictionary RewardMissionDictionary;   //悬赏任务
    public LuaDictionary UpdateStarDictionary;      //升星
    public LuaDictionary UpdateQualityDictionary;   //进阶
    public LuaDictionary UpdateSkillDictionary;     //技能
    public LuaDictionary CardSoundDictionary;       //猎人们的叫声
    public LuaDictionary PlotTaskDictionary;        //剧情任务
    public LuaDictionary DailyTaskDictionary;       //日常任务
    public LuaDictionary WorldBossSkillsDictionary; //世界大Boss必杀技
    public LuaDictionary ShopItemDictionary;        //商店物品
    public LuaDictionary LineupDictionary;          //狩猎据点队伍
    public LuaDictionary MainMenuAdventureTimeDictionary;   //主菜单冒险降临时间(临时使用)
    public LuaDictionary HunterExploreDstDictionary;        //地区配表
    public LuaDictionary HunterExploreSpecialtyDictionary;  //特产物品配表
    public LuaDictionary HunterExploreFettersDictionary;    //羁绊配表
    public LuaDictionary TextLibDictionary;                 //逐字显示
    public LuaDictionary AvatarTipsDictionary;              //头像功能说明
    public LuaDictionary LoadingTipsDictionary;             //信息碎片
    public LuaDictionary SpecialtyDictionary;               //野味屠宰配表
    public LuaDictionary SystemSettingPictureDictionary;    //系统设置界面卡牌图片显示
    public LuaDictionary UIGuideDictionary;                 //引导配置
    public LuaDictionary UIGroupGuideDictionary;            //组引导配置-多个引导
    public LuaDictionary DialogueExDictionary;              //对话ex
    public LuaDictionary ModuleOpenDictionary;              //系统功能开放的条件
    public LuaDictionary mainMenuOpenDictionary;            //主菜单开放
    public LuaDictionary bloodypalaceDictionary;            //异界迷宫
    public LuaDictionary FetterShowDictionary;              //羁绊
    public LuaDictionary EquimentDataDictionary;            //部位装备
    public LuaDictionary ComposeDataDictionary;             //铸造

    public LuaDictionary MapOwnItemDictionary;              //地图可获道具
    public LuaDictionary assistanceGroupDictionary;         //协防队伍组

    public LuaDictionary DrawCardDictionary;                  //抽卡
    public LuaDictionary ActivityDictionary;                 //活动表
    public LuaDictionary PreviewDictionary;                  //活动预览

    public LuaDictionary HunterMapItemDictionary;            //猎人可探索的物品配表

    public LuaDictionary GuildStageDictionary;              //押镖配置表
    public LuaDictionary GuildMonsterDictionary;            //公会战boss表
    public LuaDictionary GuildInspireDictionary;            //公会战鼓舞表
    public LuaDictionary GuildStageDetailDictionary;        //押镖细节表
    public LuaDictionary MindRankItemDictionary;            //心法排序表

    public LuaDictionary GuildBuildDictionary;              //公会建筑表
    public LuaDictionary GuildBuildLvDictionary;            //公会建筑等级属性表

    public LuaDictionary TripleItemDictionary;              //三灵神石表
    public LuaDictionary TrainingStrengthDictionary;        //训练强度表
    public LuaDictionary RobResourceDictionary;             //掠夺资源表
    public LuaDictionary LittleHelperDictionary;            //小助手表
    public LuaDictionary MazeEventDictionary;               //冒险迷宫事件表
    public LuaDictionary MazeMonsterDictionary;             //冒险迷宫事件怪物表

    public LuaDictionary MazeAnswerDictionary;              //冒险迷宫事件答题奖励表
    public LuaDictionary LangDictionary;                    //本地化字
    public LuaDictionary RebirthDictionary;                 //重生
    public LuaDictionary GlobalDictionary;                  //全局读表

    // 声音资源包
    public AssetBundle GameAudio;

    /// <summary>
    /// Stays null until Instance is first read, then holds that object for the rest of the run;
    /// nothing in this class resets it.
    /// </summary>
    private static GameData _Instance;

    /// <summary>
    /// 构建类时初始化。
    /// </summary>
    public GameData()
    {
        // Runs before any caller gets the object, so every table field is already a fresh, empty
        // collection when construction returns.
        InitData();
    }

    /// <summary>
    /// 实例化
    /// </summary>
    /// <returns>The instance.</returns>
    public static GameData Instance
    {
        get
        {
            // The first read builds the object and later reads return that same object, so tables
            // filled through it stay visible to every caller of Instance.
            if (_Instance == null)
            {
                _Instance = new GameData();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    private void InitData()
    {
        // Every assignment creates a new, empty collection and none depends on another, so their
        // order does not matter. A second call would discard any filled data, which is why
        // InitData is only called from the constructor.
        SkillDictionary = new Dictionary<int,SkillInfoItem>();
        BuffDictionary = new Dictionary<int, BuffInfoItem>();
        EquipDictionary = new LuaDictionary();
        ConsumeItemDictionary = new LuaDictionary();
        ToolItemDictionary = new LuaDictionary();
        StoneItemDictionary = new LuaDictionary();
        CardInfoDictionary = new LuaDictionary();
        CardBornDictionary = new LuaDictionary();
        CardUpdateExpDictionary = new LuaDictionary();
        TeamUpdateExpDictionary = new LuaDictionary();
        OperationDictionary = new Dictionary<int, OperationDataConfigItem>();
        CommandDictionary = new Dictionary<int, CommandDataConfigItem>();
        TargetSelectorDictionary = new Dictionary<int, TargetSelectorItem>();
        MapStageDictionary = new LuaDictionary();
        SkillEditorDictionary = new Dictionary<int, SkillEditorProtocol>();
        WndLayoutDictionary = new LuaDictionary();
        SpineDataDictionary = new Dictionary<int, SpineData>();
        ChapterDictionary = new LuaDictionary();
        StageDictionary = new LuaDictionary();
        VipDiamond = new LuaDictionary();       //VIP钻石信息
        PrivilegeDictionary = new LuaDictionary();
        DialogueDictionary = new LuaDictionary();
        StepDictionary = new LuaDictionary();
        StepGroupDictionary = new LuaDictionary();
        EquipComposeDictionary = new LuaDictionary();
        RewardMissionDictionary = new LuaDictionary();
        UpdateStarDictionary = new LuaDictionary();     //升星
        UpdateQualityDictionary = new LuaDictionary(); //进阶
        UpdateSkillDictionary = new LuaDictionary();   //技能
        CardSoundDictionary = new LuaDictionary();      //猎人们的叫声
        PlotTaskDictionary = new LuaDictionary();       //剧情任务
        DailyTaskDictionary = new LuaDictionary();      //日常任务
        WorldBossSkillsDictionary = new LuaDictionary();    //世界大Boss必杀技
        ShopItemDictionary = new LuaDictionary();       //商店物品
        LineupDictionary = new LuaDictionary();         //狩猎据点队伍

        MainMenuAdventureTimeDictionary = new LuaDictionary();      //主菜单冒险降临时间(临时使用)
        mainMenuOpenDictionary = new LuaDictionary();               //主菜单开放
        bloodypalaceDictionary = new LuaDictionary();               //异界迷宫数据表

        HunterExploreDstDictionary = new LuaDictionary();           //地区配表
        HunterExploreSpecialtyDictionary = new LuaDictionary();     //特产物品配表
        HunterExploreFettersDictionary = new LuaDictionary();       //羁绊配表
        TextLibDictionary = new LuaDictionary();                    //逐字显示
        AvatarTipsDictionary = new LuaDictionary();                 //头像功能说明
        LoadingTipsDictionary = new LuaDictionary();                //信息碎片
        SpecialtyDictionary = new LuaDictionary();                  //野味屠宰
        SystemSettingPictureDictionary = new LuaDictionary();       //系统设置界面卡牌图片显示
        UIGuideDictionary = new LuaDictionary();                    //引导配置
        UIGroupGuideDictionary = new LuaDictionary();               //组引导配置
        DialogueExDictionary = new LuaDictionary();                 //对话ex
        ModuleOpenDictionary = new LuaDictionary();                 //系统功能开放的条件
        FetterShowDictionary = new LuaDictionary();                //羁绊配置
        EquimentDataDictionary = new LuaDictionary();              //部位装备
        ComposeDataDictionary = new LuaDictionary();               //铸造
        MapOwnItemDictionary = new LuaDictionary();
        assistanceGroupDictionary = new LuaDictionary();            //协防队伍组

        DrawCardDictionary = new LuaDictionary();                   //抽卡
        ActivityDictionary = new LuaDictionary();                 //活动表
        PreviewDictionary = new LuaDictionary();                  //活动预览

        HunterMapItemDictionary = new LuaDictionary();             //猎人可探索的物品配表
        MindRankItemDictionary = new LuaDictionary();              //心法排序表
        GuildStageDictionary = new LuaDictionary();                //押镖配置表
        GuildMonsterDictionary = new LuaDictionary();              //公会战boss表
        GuildInspireDictionary = new LuaDictionary();              //公会战鼓舞表
        GuildStageDetailDictionary = new LuaDictionary();          //押镖细节表

        GuildBuildDictionary = new LuaDictionary();              //公会建筑表
        GuildBuildLvDictionary = new LuaDictionary();            //公会建筑等级属性表

        TripleItemDictionary = new LuaDictionary();              //三灵神石表
        TrainingStrengthDictionary = new LuaDictionary();        //训练强度表
        RobResourceDictionary = new LuaDictionary();             //掠夺资源表
        LittleHelperDictionary = new LuaDictionary();            //小助手表
        MazeEventDictionary = new LuaDictionary();               //冒险迷宫事件表
        MazeMonsterDictionary = new LuaDictionary();             //冒险迷宫事件怪物表
        MazeAnswerDictionary = new LuaDictionary();              //冒险迷宫事件答题奖励表
        LangDictionary = new LuaDictionary();                    //本地化字
        RebirthDictionary = new LuaDictionary();                 //重生
        GlobalDictionary = new LuaDictionary();                  //全局读表
    }

    /// <summary>
    /// 反转字节顺序
    /// </summary>
    /// <returns>The bytes.</returns>
    /// <param name="inArray">In array.</param>
    private static byte[] ReverseBytes(byte[] inArray)
    {
        // Swaps the array in place and returns the same array object, so the caller's input is
        // changed as well.
        byte temp;
        int highCtr = inArray.Length - 1;

        // Runs Length / 2 times, which pairs each front index with its mirror at the back. For
        // {1,2,3,4,5} it swaps positions 0 and 4, then 1 and 3, giving {5,4,3,2,1}, and the middle
        // 3 is never touched. An empty or one-element array skips the loop.
        for (int ctr = 0; ctr < inArray.Length / 2; ctr++)
        {
            temp = inArray[ctr];
            inArray[ctr] = inArray[highCtr];
            inArray[highCtr] = temp;
            highCtr -= 1;
        }
        return inArray;
    }

    /// <summary>
    /// Javabyte数组解析为Cbyte数组。
    /// </summary>
    /// <returns>byte数组。</returns>
    /// <param name="Bytes">byte数组。</param> 
    private static byte[] JavaByteToCByte(byte[] Bytes)
    {
        // Builds a new array of the same length, so the input array is never modified.
        byte[] cBytes = new byte[Bytes.Length];
        int index = 0;
        foreach (byte tmpByte in Bytes)
        {
            // The cast to sbyte and back to byte keeps the same eight bits. For example, 200
            // becomes sbyte -56, then int -56, then byte 200 again, so each output byte equals its
            // input byte.
            int tmpInt = (sbyte)tmpByte;
            cBytes[index] = (byte)tmpInt;
            index++;
        }
        return cBytes;
    }

    /// <summary>
    /// Reads the string two characters at a time, one byte per pair. For "0aFF", byteCount is 2: i = 0
    /// parses "0a" to 10 and i = 1 parses "FF" to 255, giving {0x0A, 0xFF}. An odd length drops the
    /// last character because of the integer division, an empty string returns an empty array, and
    /// a null string throws on value.Length.
    /// </summary>
    public static byte[] ConvertHexToBytes(string value)
    {
        int byteCount = value.Length / 2;
        byte[] bytes = new byte[byteCount];
        for (int i = 0; i < byteCount; ++i)
        {
            // Convert.ToInt32 with base 16 accepts both upper and lower case digits and throws
            // FormatException on any other character. Two hex digits never exceed 255, so the byte
            // cast loses nothing.
            bytes[i] = (byte)System.Convert.ToInt32(value.Substring(i * 2, 2), 16);
        }
        return bytes;
    }

    /// <summary>
    /// 获取是否互斥窗口属性
    /// </summary>
    /// <param name="wndName">窗口名</param>
    /// <returns>是否互斥</returns>
    public static bool isMutexWndLayout(string wndName)
    {
        // Looks up the entry by window name and reads its Mutex flag. If the stored value is not a
        // WndLayoutItem, the `as` cast yields null and reading Mutex throws
        // NullReferenceException.
        return (Instance.WndLayoutDictionary[wndName] as WndLayoutItem).Mutex;
    }

    /// <summary>
    /// 获取窗口的布局文件ID
    /// </summary>
    /// <param name="wndName">窗口名</param>
    /// <returns>布局id</returns>
    public static int getLayoutIdWndLayout(string wndName)
    {
        // Uses the same name lookup and cast as isMutexWndLayout, so a value of another type fails
        // the same way, and returns that entry's LayoutId.
        return (Instance.WndLayoutDictionary[wndName] as WndLayoutItem).LayoutId;
    }

    /// <summary>
    /// 获取窗口布局文件数量
    /// </summary>
    /// <returns>数量</returns>
    public static int getWndLayoutCount()
    {
        // Counts the entries in the window-layout table. This is 0 until something fills
        // WndLayoutDictionary, and the call creates the shared instance if none exists yet.
        return Instance.WndLayoutDictionary.Count;
    }

    /// <summary>
    /// 从声音资源包加载音频
    /// </summary>
    public AudioClip LoadAudio(string AudioName)
    {
        // Throws NullReferenceException if GameAudio has not been assigned. AssetBundle.Load
        // returns null when the bundle has no asset of that name, and the `as AudioClip` cast also
        // gives null when the asset is of another type, so callers must handle a null clip.
        return GameAudio.Load(AudioName) as AudioClip;
    }
}
