/*
 * Maps table names to the classes that decode them, held in one static dictionary shared by every
 * caller. InitDictionary builds the map and must run before any other static method, since each
 * one reads the field and would throw NullReferenceException on a null dictionary. GetInstance
 * turns a name into a fresh decoder through reflection, IsContains lets a caller test a name
 * first, and GetDataName and GetClassType translate between names and types. Nothing shown adds or
 * removes entries after initialization.
 */
using UnityEngine;
using System.Collections.Generic; 
using System;

public class ProtocolDictionary
{
	/// <summary>
    /// ProtocolToDecodeType 协议对应解析类的集合
    /// </summary>
    static public Dictionary<string, Type> ProtocolToDecodeType;

    /// <summary>
    /// Instances carry no state, because every other member is static.
    /// </summary>
    public ProtocolDictionary()
    {
    }

    /// <summary>
    /// 初始化表解析的类
    /// </summary>
    static public void InitDictionary()
    {
		// A new dictionary is created on each call, so calling InitDictionary again replaces the
		// old map instead of throwing on keys that are already present.
		ProtocolToDecodeType = new Dictionary<string, Type>();
        // Keys use the default case-sensitive comparer, so names such as "vipUpgrade" and
        // "cardSound" must be looked up with exactly these capitals.
        ProtocolToDecodeType.Add("skilleditor", typeof(SkillEditorProtocol));
        ProtocolToDecodeType.Add("buffs", typeof(BuffInfoItem));
        ProtocolToDecodeType.Add("skills", typeof(SkillInfoItem));
        ProtocolToDecodeType.Add("cmds", typeof(CommandDataConfigItem));
        ProtocolToDecodeType.Add("operations", typeof(OperationDataConfigItem));
        ProtocolToDecodeType.Add("consumeitem", typeof(ConsumeInfoItem));
        ProtocolToDecodeType.Add("equipitem", typeof(EquipInfoItem));
        ProtocolToDecodeType.Add("toolitem", typeof(ToolInfoItem));
        ProtocolToDecodeType.Add("stoneitem", typeof(StoneInfoItem));
        ProtocolToDecodeType.Add("cardproperty", typeof(CardPropertyItem));
        ProtocolToDecodeType.Add("targetselect", typeof(TargetSelectorItem));
        ProtocolToDecodeType.Add("mapstage", typeof(MapStageItem));
        ProtocolToDecodeType.Add("wndlayout", typeof(WndLayoutItem));
        ProtocolToDecodeType.Add("spinedata", typeof(SpineData));
        ProtocolToDecodeType.Add("stage", typeof(StageItem));
        ProtocolToDecodeType.Add("vipUpgrade", typeof(VipUpgrad));
        ProtocolToDecodeType.Add("privilege", typeof(VipPrivilege));
        ProtocolToDecodeType.Add("cardborn", typeof(CardBornItem));
        ProtocolToDecodeType.Add("dialogueitem", typeof(DialogueInfoItem));
        ProtocolToDecodeType.Add("stepitem", typeof(StepInfoItem));
        ProtocolToDecodeType.Add("stepgroupitem", typeof(StepGroupInfoItem));
        ProtocolToDecodeType.Add("equipcompose", typeof(EquipExpressionItem));
        ProtocolToDecodeType.Add("chapter", typeof(ChapterItem));
        ProtocolToDecodeType.Add("rewardmissionitem", typeof(RewardMissionInfoItem));
        ProtocolToDecodeType.Add("updatestar", typeof(UpdateStarItem));
        ProtocolToDecodeType.Add("updatequality", typeof(UpdateQualityItem));
        ProtocolToDecodeType.Add("updateskill", typeof(UpdateSkillItem));
        ProtocolToDecodeType.Add("teamexpupdate", typeof(TeamUpdateExpItem));
        ProtocolToDecodeType.Add("cardSound", typeof(CardSoundItem));
        ProtocolToDecodeType.Add("worldBossSkills", typeof(WorldBossSkills));
        ProtocolToDecodeType.Add("shopitem", typeof(ShopItem));
        ProtocolToDecodeType.Add("lineup", typeof(LineupItem));
        ProtocolToDecodeType.Add("countdown", typeof(MainMenuAdventureTime));

        //探索路线表
        ProtocolToDecodeType.Add("heexploredst", typeof(HunterExploreDstItem));
        //探索特产表
        ProtocolToDecodeType.Add("hespecialty", typeof(HunterExploreSpecialtyItem));
        //探索羁绊表
        ProtocolToDecodeType.Add("fetters", typeof(HunterExploreFettersItem));
        //文本库
        ProtocolToDecodeType.Add("textLib", typeof(TextLibItem));
        //头像
        ProtocolToDecodeType.Add("avatarTips", typeof(AvatarTipsItem));
        ProtocolToDecodeType.Add("loadingTips", typeof(LoadingTipsItem));
        //特产 分解数据表
        ProtocolToDecodeType.Add("specialty", typeof(SpecialtyItem));
        //系统设置图
        ProtocolToDecodeType.Add("systemSettingPicture", typeof(SystemSettingPicture));
        //引导表
        ProtocolToDecodeType.Add("uiguide", typeof(UIGuideItem));
        //组引导表
        ProtocolToDecodeType.Add("uigroupguide", typeof(UIGroupGuideItem));
        //对白表
        ProtocolToDecodeType.Add("dialogueEx", typeof(DialogueExItem));
        //模块功能开放表
        ProtocolToDecodeType.Add("moduleOpen", typeof(ModuleOpenItem));
        //羁绊能力表
        ProtocolToDecodeType.Add("menuShow", typeof(FetterShow));
        //装备表
        ProtocolToDecodeType.Add("equipmentData", typeof(EquipmentData));
        //材料表
        ProtocolToDecodeType.Add("compose", typeof(ComposeItem));
        //地图关卡
        ProtocolToDecodeType.Add("mapOfChapter", typeof(MapOwnItem));
        //助战依赖
        ProtocolToDecodeType.Add("assistanceGroup", typeof(assistanceGroup));
        //功能表
        ProtocolToDecodeType.Add("mainMenuOpen", typeof(mainMenuOpenItem));
        //血色宫殿
        ProtocolToDecodeType.Add("bloodypalace", typeof(bloodypalaceItem));
        //抽卡
        ProtocolToDecodeType.Add("drawCardData", typeof(DrawCardItem));
        //活动
        ProtocolToDecodeType.Add("activityData", typeof(ActivityItem));
        //预告活动
        ProtocolToDecodeType.Add("previewData", typeof(PreviewItem));
        ProtocolToDecodeType.Add("hunterMapData", typeof(HunterMapItem));
        //心之祭坛
        ProtocolToDecodeType.Add("mindRankData", typeof(MindRankItem));
        ProtocolToDecodeType.Add("guildstage", typeof (GuildStageItem));
        ProtocolToDecodeType.Add("guildmonster", typeof (GuildMonsterItem));
        ProtocolToDecodeType.Add("guildinspire", typeof (GuildInspireItem));
        ProtocolToDecodeType.Add("guildstagedetail", typeof(GuildStageDetailItem));

        //工会建筑表
        ProtocolToDecodeType.Add("guildBuildData", typeof(GuildBuild));
        //工会等级表
        ProtocolToDecodeType.Add("guildBuildLvData", typeof(GuildBuildLv));

        //三红红利
        ProtocolToDecodeType.Add("tripleData", typeof(TripleItem));

        ProtocolToDecodeType.Add("trainingStrengthData", typeof(TrainingStrengthItem));
        //劫持物资
        ProtocolToDecodeType.Add("robResourceData", typeof(RobResourceData));
        //劫持小助手
        ProtocolToDecodeType.Add("littleHelperData", typeof(LittleHelperItem));

        // Each mapped type must derive from BaseProtocol and have a public parameterless
        // constructor, or GetInstance fails when it builds an object from that name.
        ProtocolToDecodeType.Add("mazeEventItem",typeof(MazeEventItem));
        ProtocolToDecodeType.Add("mazeMonsters", typeof(MazeMonsters));
        ProtocolToDecodeType.Add("mazeAnswerItem", typeof(MazeAnswerItem));
        ProtocolToDecodeType.Add("lang",typeof(LangItem));
        ProtocolToDecodeType.Add("rebirth", typeof(RebirthItem));
        // Add throws ArgumentException on a repeated key, so any new entry needs a name not used
        // above. Each type here also appears under only one key, which gives GetDataName a single
        // answer per type.
        ProtocolToDecodeType.Add("global", typeof(GlobalItem));

    }

    /// <summary>
    /// 获取到对应协议的表解析类
    /// </summary>
    /// <returns>The instance.</returns>
    /// <param name="DataName">Data name.</param>
    static public BaseProtocol GetInstance(string DataName)
    {
        try
        {
            // An unknown name makes the indexer throw KeyNotFoundException, and a null name throws
            // ArgumentNullException; callers can check with IsContains first.
            Type type = ProtocolToDecodeType[DataName];
            // Activator uses the public parameterless constructor of the mapped type, and the cast
            // throws InvalidCastException if that type does not derive from BaseProtocol. Each
            // call returns a new object.
            return (BaseProtocol)Activator.CreateInstance(type);
        }
        catch
        {
            // The bare throw passes the original exception on unchanged, with its stack trace, so
            // the try block adds no handling of its own.
            throw;
        }
    }

    /// <summary>
    /// 判断是否包含此类型
    /// </summary>
    /// <returns><c>true</c>, if contains was ised, <c>false</c> otherwise.</returns>
    /// <param name="DataName">Data name.</param>
    static public bool IsContains(string DataName)
    {
        // A null name throws ArgumentNullException here instead of returning false.
        if (ProtocolToDecodeType.ContainsKey(DataName) == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取对应的类型名称
    /// </summary>
    /// <returns>The data name.</returns>
    /// <param name="ClassType">Class type.</param>
    static public string GetDataName(Type ClassType)
    {
        // A linear scan over all entries, so the cost grows with the table. The first key whose
        // value is exactly the given type wins, and a base or derived type does not match.
        foreach (string key in ProtocolToDecodeType.Keys)
        {
            if (ProtocolToDecodeType[key] == ClassType)
            {
                return key;
            }
        }
        // An unregistered type, or a null one, gives an empty string instead of an exception.
        return string.Empty;
    }

    /// <summary>
    /// 获取名称对应的类型
    /// </summary>
    /// <returns>The class type.</returns>
    /// <param name="DataName">Data name.</param>
    static public Type GetClassType(string DataName)
    {
        // Unlike GetDataName, an unknown name throws KeyNotFoundException instead of returning a
        // default.
        return ProtocolToDecodeType[DataName];
    }
}
