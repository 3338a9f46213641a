/*
 * Gathers the game's configuration tables into one Unity ScriptableObject asset, with one List per
 * record type and a property that hands out or swaps that same list. Nothing here loads, indexes
 * or checks the data: callers fill the lists and read them back, and Unity's serializer stores the
 * fields inside the asset. Every list starts empty from its field initializer, so a freshly
 * created instance has no null tables. The lists keep insertion order and accept duplicate
 * entries, so finding a record by key means scanning a list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// As a ScriptableObject, instances come from ScriptableObject.CreateInstance or from loaded assets
/// rather than from new; the class adds no behaviour beyond storage.
/// </summary>
public class GameDataScriptable : ScriptableObject 
{
	/// <summary>
	/// Unity stores each serialized field under its field name, so renaming any of these fields
	/// makes existing assets lose that table on load unless the old name is kept with
	/// FormerlySerializedAs; the properties below are not serialized and can be renamed without
	/// that effect.
	/// </summary>
	public List<SkillInfoItem> _SkillDictionary = new List<SkillInfoItem>();
	public List<BuffInfoItem> _BuffDictionary = new List<BuffInfoItem>();
	public List<EquipInfoItem> _EquipDictionary = new List<EquipInfoItem>();
	public List<ConsumeInfoItem> _ConsumeItemDictionary = new List<ConsumeInfoItem>();
	public List<ToolInfoItem>	_ToolItemDictionary = new List<ToolInfoItem>();
    public List<StoneInfoItem> _StoneItemDictionary = new List<StoneInfoItem>();
	/// <summary>
	/// The card info table holds CardPropertyItem records, so code reading CardInfoDictionary gets
	/// property records; field, property and element type names differ in several lists below as
	/// well.
	/// </summary>
	public List<CardPropertyItem>	_CardInfoDictionary = new List<CardPropertyItem>(); 
    public List<CardBornItem> _CardBornDictionary = new List<CardBornItem>(); 
	public List<CardUpdateExpItem> _CardUpdateExpDictionary = new List<CardUpdateExpItem>(); 
    public List<TeamUpdateExpItem> _TeamUpdateExpDictionary = new List<TeamUpdateExpItem>(); 
	/// <summary>
	/// Operation and command records sit in two separate lists next to each other, and this class
	/// keeps no link between entries of the two.
	/// </summary>
	public List<OperationDataConfigItem>	_OperationDictionary = new List<OperationDataConfigItem>();
	public List<CommandDataConfigItem>	_CommandDictionary = new List<CommandDataConfigItem>();
	public List<TargetSelectorItem> _TargetSelectorDictionary = new List<TargetSelectorItem>();
	public List<MapStageItem> _MapStageDictionary = new List<MapStageItem>();
	/// <summary>
	/// Holds SkillEditorProtocol entries apart from the SkillInfoItem list at the top; adding a
	/// skill to one list does not add it to the other.
	/// </summary>
	public List<SkillEditorProtocol>	_SkillEditorDictionary = new List<SkillEditorProtocol>();
    /// <summary>
    /// The only private table: SerializeField keeps it stored in the asset like the public ones,
    /// while other code reaches it only through WndLayoutDictionary.
    /// </summary>
    [SerializeField] private List<WndLayoutItem> _WndLayoutDictionary = new List<WndLayoutItem>();
    public List<SpineData> _SpineDataDictionary = new List<SpineData>();
	public List<ChapterItem> _ChapterDictionary = new List<ChapterItem>();
	public List<StageItem> _StageDictionary = new List<StageItem>();
	/// <summary>
	/// Field and property share the name VipDiamond without the Dictionary suffix, and its elements
	/// are VipUpgrad records.
	/// </summary>
	public List<VipUpgrad> _VipDiamond = new List<VipUpgrad>();
	public List<VipPrivilege> _PrivilegeDictionary = new List<VipPrivilege>();
	public List<DialogueInfoItem> _DialogueDictionary = new List<DialogueInfoItem>();
	public List<StepInfoItem> _StepDictionary = new List<StepInfoItem>();
	public List<StepGroupInfoItem> _StepGroupDictionary = new List<StepGroupInfoItem>();
	/// <summary>
	/// Holds EquipExpressionItem records although its name speaks of compose; ComposeItem records
	/// live in a separate list further down.
	/// </summary>
	public List<EquipExpressionItem> _EquipComposeDictionary = new List<EquipExpressionItem>();
	public List<RewardMissionInfoItem>  _RewardMissionDictionary = new List<RewardMissionInfoItem>();
	public List<UpdateStarItem>	_UpdateStarDictionary = new List<UpdateStarItem>();
	public List<UpdateQualityItem> _UpdateQualityDictionary = new List<UpdateQualityItem>();
	public List<UpdateSkillItem> _UpdateSkillDictionary = new List<UpdateSkillItem>();
    public List<CardSoundItem> _CardSoundDictionary = new List<CardSoundItem>();
	/// <summary>
	/// This list and the next share the element type DailyTaskInfoItem but are separate lists, so a
	/// record added to one does not show up in the other.
	/// </summary>
	public List<DailyTaskInfoItem> _PlotTaskDictionary = new List<DailyTaskInfoItem>();
	public List<DailyTaskInfoItem> _DailyTaskDictionary = new List<DailyTaskInfoItem>();
    public List<WorldBossSkills> _WorldBossSkillsDictionary = new List<WorldBossSkills>();
	public List<ShopItem> _ShopItemDictionary = new List<ShopItem>();
	public List<LineupItem> _LineupDictionary = new List<LineupItem>();
	public List<MainMenuAdventureTime> _MainMenuAdventureTimeDictionary = new List<MainMenuAdventureTime>();
	public List<HunterExploreDstItem> _HunterExploreDstDictionary = new List<HunterExploreDstItem>();
	public List<HunterExploreSpecialtyItem> _HunterExploreSpecialtyDictionary = new List<HunterExploreSpecialtyItem>();
	public List<HunterExploreFettersItem> _HunterExploreFettersDictionary = new List<HunterExploreFettersItem>();
    public List<TextLibItem> _TextLibDictionary = new List<TextLibItem>();
    public List<AvatarTipsItem> _AvatarTipsDictionary = new List<AvatarTipsItem>();
    public List<LoadingTipsItem> _LoadingTipsDictionary = new List<LoadingTipsItem>();
    public List<SpecialtyItem> _SpecialtyDictionary = new List<SpecialtyItem>();
    public List<SystemSettingPicture> _SystemSettingPictureDictionary = new List<SystemSettingPicture>();
    public List<UIGuideItem> _UIGuideDictionary = new List<UIGuideItem>();
    public List<UIGroupGuideItem> _UIGroupGuideDictionary = new List<UIGroupGuideItem>();
	public List<DialogueExItem> _DialogueExDictionary = new List<DialogueExItem>();
	public List<ModuleOpenItem> _ModuleOpenDictionary = new List<ModuleOpenItem>();
	/// <summary>
	/// Element types here and below keep their lowercase names as declared; the public properties
	/// for these tables start with a capital letter instead.
	/// </summary>
	public List<mainMenuOpenItem> _mainMenuOpenDictionary = new List<mainMenuOpenItem>();
	public List<bloodypalaceItem> _bloodypalaceDictionary = new List<bloodypalaceItem>();
	public List<FetterShow> _FetterShowDictionary = new List<FetterShow>();
	public List<EquipmentData> _EquimentDataDictionary = new List<EquipmentData>();
	public List<ComposeItem> _ComposeDataDictionary = new List<ComposeItem>();
	public List<MapOwnItem> _MapOwnItemDictionary = new List<MapOwnItem>();
	public List<assistanceGroup> _assistanceGroupDictionary = new List<assistanceGroup>();
	public List<DrawCardItem> _DrawCardDictionary = new List<DrawCardItem>();
	/// <summary>
	/// Holds ActivityItem records, each carrying eleven fields and a GetOrder table that lists them
	/// by name and type.
	/// </summary>
	public List<ActivityItem> _ActivityDictionary = new List<ActivityItem>();
	public List<PreviewItem> _PreviewDictionary = new List<PreviewItem>();
	public List<HunterMapItem> _HunterMapItemDictionary = new List<HunterMapItem>();
	public List<MindRankItem> _MindRankItemDictionary = new List<MindRankItem>();
	public List<GuildBuild> _GuildBuildDictionary = new List<GuildBuild>();
	public List<GuildBuildLv> _GuildBuildLvDictionary = new List<GuildBuildLv>();
	public List<TripleItem> _TripleItemDictionary = new List<TripleItem>();
	public List<GuildStageItem> _GuildStageDictionary = new List<GuildStageItem>();
	public List<GuildMonsterItem> _GuildMonsterDictionary = new List<GuildMonsterItem>();
	public List<GuildInspireItem> _GuildInspireDictionary = new List<GuildInspireItem>();
	public List<GuildStageDetailItem> _GuildStageDetailDictionary = new List<GuildStageDetailItem>();
	public List<TrainingStrengthItem> _TrainingStrengthItemDictionary = new List<TrainingStrengthItem>();
	public List<RobResourceData> _RobResourceDictionary = new List<RobResourceData>();
	public List<LittleHelperItem> _LittleHelperDictionary = new List<LittleHelperItem>();
	public List<MazeEventItem> _MazeEventDictionary = new List<MazeEventItem>();
    /// <summary>
    /// Singular Monster in this field name, plural in the MazeMonstersDictionary property; the
    /// field name is the one Unity writes into the asset.
    /// </summary>
    public List<MazeMonsters> _MazeMonsterDictionary = new List<MazeMonsters>();
	public List<MazeAnswerItem> _MazeAnswerItemDictionary = new List<MazeAnswerItem>();
	public List<LangItem> _LangItemDictionary = new List<LangItem>();
	public List<RebirthItem> _RebirthItemDictionary = new List<RebirthItem>();
    /// <summary>
    /// Last table; a new table needs its own field with an initializer here so fresh instances
    /// start with an empty list, plus a property below if other code should reach it that way.
    /// </summary>
    public List<GlobalItem> _GlobalItemDictionary = new List<GlobalItem>();

	/// <summary>
	/// Each property returns the stored list itself, not a copy, so Add or Remove through it
	/// changes the asset's table directly; every property in this class works this way.
	/// </summary>
	public List<SkillInfoItem> SkillDictionary
	{
		get { return _SkillDictionary;}
		// Assigning replaces the list reference only: code that kept the old list keeps seeing the
		// old contents, and a null assigned here is stored as given.
		set{_SkillDictionary = value;}
	}

	/// <summary>
	/// In the editor, changes made through these members while playing alter the loaded asset
	/// itself; in a built player they are not written back to the asset file.
	/// </summary>
	public List<BuffInfoItem> BuffDictionary
	{
		get { return _BuffDictionary;}
		set{_BuffDictionary = value;}
	}

	public List<EquipInfoItem> EquipDictionary
	{
		get { return _EquipDictionary;}
		set{_EquipDictionary = value;}
	}

	public List<ConsumeInfoItem> ConsumeItemDictionary
	{
		get { return _ConsumeItemDictionary;}
		set{_ConsumeItemDictionary = value;}
	}
	
	public List<ToolInfoItem> ToolItemDictionary
	{
		get { return _ToolItemDictionary;}
		set{_ToolItemDictionary = value;}
	}

    public List<StoneInfoItem> StoneItemDictionary
    {
        get { return _StoneItemDictionary; }
        set { _StoneItemDictionary = value; }
    }

	public List<CardPropertyItem> CardInfoDictionary
	{
		get { return _CardInfoDictionary;}
		set{_CardInfoDictionary = value;}
	}
    public List<CardBornItem> CardBornDictionary
    {
        get { return _CardBornDictionary; }
        set { _CardBornDictionary = value; }
    }

	public List<CardUpdateExpItem> CardUpdateExpDictionary
	{
		get { return _CardUpdateExpDictionary; }
		set { _CardUpdateExpDictionary = value; }
	}
	
    public List<TeamUpdateExpItem> TeamUpdateExpDictionary
    {
        get { return _TeamUpdateExpDictionary; }
        set { _TeamUpdateExpDictionary = value; }
    }

	public List<OperationDataConfigItem> OperationDictionary
	{
		get { return _OperationDictionary;}
		set{_OperationDictionary = value;}
	}

	public List<CommandDataConfigItem> CommandDictionary
	{
		get { return _CommandDictionary;}
		set{_CommandDictionary = value;}
	}

	public List<TargetSelectorItem> TargetSelectorDictionary
	{
		get { return _TargetSelectorDictionary;}
		set{_TargetSelectorDictionary = value;}
	}
	
	/// <summary>
	/// Stage records appear here, in StageDictionary and in the guild stage lists as different
	/// types; this class stores them side by side without relating them.
	/// </summary>
	public List<MapStageItem> MapStageDictionary
	{
		get { return _MapStageDictionary;}
		set{_MapStageDictionary = value;}
	}

	public List<SkillEditorProtocol> SkillEditorDictionary
	{
		get { return _SkillEditorDictionary; }
		set { _SkillEditorDictionary = value; }
	}
	/// <summary>
	/// Sole public route to the private _WndLayoutDictionary; because it returns and sets the list
	/// itself, callers can read, change and replace it just as they can the public tables.
	/// </summary>
	public List<WndLayoutItem> WndLayoutDictionary
    {
        get { return _WndLayoutDictionary; }
        set { _WndLayoutDictionary = value; }
    }

    public List<SpineData> SpineDataDictionary
    {
        get { return _SpineDataDictionary; }
        set { _SpineDataDictionary = value; }
    }

	public List<ChapterItem> ChapterDictionary
	{
		get{return _ChapterDictionary;}
		set{_ChapterDictionary = value;}
	}

	public List<StageItem> StageDictionary
	{
		get{return _StageDictionary;}
		set{_StageDictionary = value;}
	}

	public List<VipUpgrad> VipDiamond
	{
		get{return _VipDiamond;}
		set{_VipDiamond = value;}
	}

	public List<VipPrivilege> PrivilegeDictionary
	{
		get{return _PrivilegeDictionary;}
		set{_PrivilegeDictionary = value;}
	}

	public List<DialogueInfoItem> DialogueDictionary
	{
		get{return _DialogueDictionary;}
		set{_DialogueDictionary = value;}
	}

	public List<StepInfoItem> StepDictionary
	{
		get{return _StepDictionary;}
		set{_StepDictionary = value;}
	}

	public List<StepGroupInfoItem> StepGroupDictionary
	{
		get{return _StepGroupDictionary;}
		set{_StepGroupDictionary = value;}
	}

	public List<EquipExpressionItem> EquipComposeDictionary
	{
		get{return _EquipComposeDictionary;}
		set{_EquipComposeDictionary = value;}
	}
	
	public List<RewardMissionInfoItem> RewardMissionDictionary
	{
		get{return _RewardMissionDictionary;}
		set{_RewardMissionDictionary = value;}
	}

	public List<UpdateStarItem> UpdateStarDictionary
	{
		get{return _UpdateStarDictionary;}
		set{_UpdateStarDictionary = value;}
	}

	public List<UpdateQualityItem> UpdateQualityDictionary
	{
		get{return _UpdateQualityDictionary;}
		set{_UpdateQualityDictionary = value;}
	}
	
	public List<UpdateSkillItem> UpdateSkillDictionary
	{
		get{return _UpdateSkillDictionary;}
		set{_UpdateSkillDictionary = value;}
	}
    public List<CardSoundItem> CardSoundDictionary
    {
        get { return _CardSoundDictionary; }
        set { _CardSoundDictionary = value; }
    }

	/// <summary>
	/// Reads the plot task list, which is a different list from the one behind DailyTaskDictionary
	/// even though both hold DailyTaskInfoItem.
	/// </summary>
	public List<DailyTaskInfoItem> PlotTaskDictionary
	{
		get { return _PlotTaskDictionary; }
		set { _PlotTaskDictionary = value; }
	}	

	public List<DailyTaskInfoItem> DailyTaskDictionary
	{
		get { return _DailyTaskDictionary; }
		set { _DailyTaskDictionary = value; }
	}

    public List<WorldBossSkills> WorldBossSkillsDictionary
    {
        get { return _WorldBossSkillsDictionary; }
        set { _WorldBossSkillsDictionary = value; }
    }

	public List<ShopItem> ShopItemDictionary
	{
		get { return _ShopItemDictionary; }
		set { _ShopItemDictionary = value; }
	}

	public List<LineupItem> LineupDictionary
	{
		get { return _LineupDictionary; }
		set { _LineupDictionary = value; }
	}

	public List<MainMenuAdventureTime> MainMenuAdventureTimeDictionary
	{
		get { return _MainMenuAdventureTimeDictionary; }
		set { _MainMenuAdventureTimeDictionary = value; }
	}

	public List<HunterExploreDstItem> HunterExploreDstDictionary
	{
		get { return _HunterExploreDstDictionary; }
		set { _HunterExploreDstDictionary = value; }
	}

	public List<HunterExploreSpecialtyItem> HunterExploreSpecialtyDictionary
	{
		get { return _HunterExploreSpecialtyDictionary; }
		set { _HunterExploreSpecialtyDictionary = value; }
	}

	public List<HunterExploreFettersItem> HunterExploreFettersDictionary
	{
		get { return _HunterExploreFettersDictionary; }
		set { _HunterExploreFettersDictionary = value; }
	}
    public List<TextLibItem> TextLibDictionary
    {
        get { return _TextLibDictionary;}
        set { _TextLibDictionary = value; }
    }
    public List<AvatarTipsItem> AvatarTipsDictionary
    {
        get { return _AvatarTipsDictionary; }
        set { _AvatarTipsDictionary = value; }
    }
    public List<LoadingTipsItem> LoadingTipsDictionary
    {
        get { return _LoadingTipsDictionary; }
        set { _LoadingTipsDictionary = value; }
    }
    public List<SpecialtyItem> SpecialtyDictionary
    {
        get { return _SpecialtyDictionary; }
        set { _SpecialtyDictionary = value; }
    }
    public List<SystemSettingPicture> SystemSettingPictureDictionary
    {
        get { return _SystemSettingPictureDictionary; }
        set { _SystemSettingPictureDictionary = value; }
    }
    public List<UIGuideItem> UIGuideDictionary
    {
        get { return _UIGuideDictionary; }
        set { _UIGuideDictionary = value; }
    }
    public List<UIGroupGuideItem> UIGroupGuideDictionary
    {
        get { return _UIGroupGuideDictionary; }
        set { _UIGroupGuideDictionary = value; }
    }
	public List<DialogueExItem> DialogueExDictionary
    {
        get { return _DialogueExDictionary; }
        set { _DialogueExDictionary = value; }
    }
	public List<ModuleOpenItem> ModuleOpenDictionary
    {
        get { return _ModuleOpenDictionary; }
        set { _ModuleOpenDictionary = value; }
    }
	/// <summary>
	/// The property name starts with a capital M while the field and element type start lowercase;
	/// only the field name matters to stored assets.
	/// </summary>
	public List<mainMenuOpenItem> MainMenuOpenDictionary
    {
        get { return _mainMenuOpenDictionary; }
        set { _mainMenuOpenDictionary = value; }
    }
	public List<bloodypalaceItem> BloodypalaceDictionary
    {
        get { return _bloodypalaceDictionary; }
        set { _bloodypalaceDictionary = value; }
    }

    public List<FetterShow> FetterShowDictionary
    {
        get { return _FetterShowDictionary; }
        set { _FetterShowDictionary = value; }
    }

    /// <summary>
    /// The property keeps the field's spelling EquimentData and holds EquipmentData records,
    /// separate from the EquipInfoItem list near the top.
    /// </summary>
    public List<EquipmentData> EquimentDataDictionary
    {
        get { return _EquimentDataDictionary; }
        set { _EquimentDataDictionary = value; }
    }

    /// <summary>
    /// ComposeItem records, kept apart from the EquipExpressionItem list behind
    /// EquipComposeDictionary.
    /// </summary>
    public List<ComposeItem> ComposeDataDictionary
    {
        get { return _ComposeDataDictionary; }
        set { _ComposeDataDictionary = value; }
    }

    public List<MapOwnItem> MapOwnItemDictionary
    {
        get { return _MapOwnItemDictionary; }
        set { _MapOwnItemDictionary = value; }
    }
    /// <summary>
    /// Capitalised property over the lowercase assistanceGroup field and element type, like the two
    /// tables above.
    /// </summary>
    public List<assistanceGroup> AssistanceGroupDictionary
    {
        get { return _assistanceGroupDictionary; }
        set { _assistanceGroupDictionary = value; }
    }

    public List<DrawCardItem> DrawCardDictionary
    {
        get { return _DrawCardDictionary; }
        set { _DrawCardDictionary = value; }
    }

	/// <summary>
	/// Returns ActivityItem records; for any entry, GetOrder()[0, 0] is "id" and GetOrder()[0, 1]
	/// is "int", matching its id property.
	/// </summary>
	public List<ActivityItem> ActivityDictionary
    {
        get { return _ActivityDictionary; }
        set { _ActivityDictionary = value; }
    }

	public List<PreviewItem> PreviewDictionary
    {
        get { return _PreviewDictionary; }
        set { _PreviewDictionary = value; }
    }

	public List<HunterMapItem> HunterMapItemDictionary
    {
        get { return _HunterMapItemDictionary; }
        set { _HunterMapItemDictionary = value; }
    }

	public List<MindRankItem> MindRankItemDictionary
    {
        get { return _MindRankItemDictionary; }
        set { _MindRankItemDictionary = value; }
    }

	public List<GuildBuild> GuildBuildDictionary
    {
        get { return _GuildBuildDictionary; }
        set { _GuildBuildDictionary = value; }
    }

	public List<GuildBuildLv> GuildBuildLvDictionary
    {
        get { return _GuildBuildLvDictionary; }
        set { _GuildBuildLvDictionary = value; }
    }

	public List<TripleItem> TripleItemDictionary
    {
        get { return _TripleItemDictionary; }
        set { _TripleItemDictionary = value; }
    }

	/// <summary>
	/// Guild stage and guild stage detail records are two lists of different types; matching a
	/// stage to its details is left to the calling code.
	/// </summary>
	public List<GuildStageItem> GuildStageDictionary
    {
        get { return _GuildStageDictionary; }
        set { _GuildStageDictionary = value; }
    }

	public List<GuildMonsterItem> GuildMonsterDictionary
    {
        get { return _GuildMonsterDictionary; }
        set { _GuildMonsterDictionary = value; }
    }

	public List<GuildInspireItem> GuildInspireDictionary
    {
        get { return _GuildInspireDictionary; }
        set { _GuildInspireDictionary = value; }
    }

	public List<GuildStageDetailItem> GuildStageDetailDictionary
    {
        get { return _GuildStageDetailDictionary; }
        set { _GuildStageDetailDictionary = value; }
    }

	public List<TrainingStrengthItem> TrainingStrengthItemDictionary
    {
        get { return _TrainingStrengthItemDictionary; }
        set { _TrainingStrengthItemDictionary = value; }
    }

	public List<RobResourceData> RobResourceDictionary
    {
        get { return _RobResourceDictionary; }
        set { _RobResourceDictionary = value; }
    }

	public List<LittleHelperItem> LittleHelperDictionary
    {
        get { return _LittleHelperDictionary; }
        set { _LittleHelperDictionary = value; }
    }


	public List<MazeEventItem> MazeEventDictionary
    {
        get { return _MazeEventDictionary; }
        set { _MazeEventDictionary = value; } 
    }

    /// <summary>
    /// Plural property name over the singular _MazeMonsterDictionary field; both refer to the same
    /// list.
    /// </summary>
    public List<MazeMonsters> MazeMonstersDictionary
    {
        get { return _MazeMonsterDictionary; }
        set { _MazeMonsterDictionary = value; }
    }
	

	public List<MazeAnswerItem> MazeAnswerItemDictionary
    {
        get { return _MazeAnswerItemDictionary; }
        set { _MazeAnswerItemDictionary = value; }
    }

	public List<LangItem> LangItemDictionary
    {
        get { return _LangItemDictionary; }
        set { _LangItemDictionary = value; }
    }

	public List<RebirthItem> RebirthItemDictionary
    {
        get { return _RebirthItemDictionary; }
        set { _RebirthItemDictionary = value; }
    }

    /// <summary>
    /// Last accessor; like the rest it neither copies nor checks, so entries added through it are
    /// seen at once by all code holding the same list.
    /// </summary>
    public List<GlobalItem> GlobalItemDictionary
    {
        get { return _GlobalItemDictionary; }
        set { _GlobalItemDictionary = value; }
    }
}
