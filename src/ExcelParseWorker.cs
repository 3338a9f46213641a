/*
 * Parses the static data tables on a thread-pool thread (run by Loom's ThreadPoolScheduler): registers the table
 * names (ProtocolDictionary.InitDictionary), then reads each table's bytes through PacketDataUtils into its
 * GameData field. Tables are keyed by their first int column, except the five whose key is another column
 * (skilleditor by SkillId, wndlayout, global and tripleData by their string id, operations by row number, since
 * several rows share an OPId). A table with an unknown name or bad bytes is logged and skipped; the others still load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Frankfort.Threading;
using UnityEngine;

/// <summary>
/// Data and control flow in one pass: the constructor takes the name-to-bytes map, and
/// ExecuteThreadedWork walks it once, asking GetTable where each table goes and GetKeyName how its
/// rows are keyed. A null key name hands the filling to PacketDataUtils, while any other name gets
/// back a row list that AddByKey inserts through reflection. AbortThreadedWork only raises a flag,
/// which the loop reads before each table, so tables already parsed stay in GameData. The only
/// shared state is that flag and the GameData dictionaries being filled.
/// </summary>
public class ExcelParseWorker : IThreadWorkerObject
{
    /// <summary>
    /// Table name to raw bytes; never null after construction, so an absent map loads nothing and
    /// logs "0 of 0".
    /// </summary>
    private Dictionary<string, byte[]> m_Tables;
    /// <summary>
    /// Volatile so the worker thread sees the write made by AbortThreadedWork from another thread.
    /// </summary>
    private volatile bool m_Abort;

    public ExcelParseWorker(Dictionary<string, byte[]> tables)
    {
        m_Tables = tables ?? new Dictionary<string, byte[]>();
    }

    public void ExecuteThreadedWork()
    {
        // Must run before the loop, because IsContains below tests the names this call registers.
        ProtocolDictionary.InitDictionary();
        int count = 0;
        foreach (KeyValuePair<string, byte[]> table in m_Tables)
        {
            // A stop takes effect only between tables; the table being parsed finishes, and
            // returning here skips the summary log.
            if (m_Abort)
            {
                return;
            }
            object target = GetTable(GameData.Instance, table.Key);
            // GetTable also returns null when the GameData field itself is null, so such a table
            // is reported as unknown too.
            if (target == null || !ProtocolDictionary.IsContains(table.Key))
            {
                Debug.LogWarning("ExcelParseWorker: unknown table '" + table.Key + "', skipped");
                continue;
            }
            try
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(table.Value));
                string keyName = GetKeyName(table.Key);
                // Null means the parser fills the target itself; any other value, including the
                // empty string, means a row list keyed here.
                if (keyName == null)
                {
                    PacketDataUtils.GetInstance().AnalysisConfigDataToDic(table.Key, reader, target);
                }
                else
                {
                    // A null list is tolerated, since AddByKey then adds nothing, and the table
                    // still counts as loaded.
                    AddByKey((IList)PacketDataUtils.GetInstance().AnalysisConfigData(table.Key, reader), keyName, target);
                }
                // Reached only when parsing ends without an exception, so count is the number of
                // tables that went through.
                count++;
            }
            catch (Exception e)
            {
                // Only the message is logged; in the AddByKey path, rows added before the failing
                // row stay in the dictionary.
                Debug.LogError("ExcelParseWorker: table '" + table.Key + "' is unreadable: " + e.Message);
            }
        }
        // For example "70 of 72" means two tables were unknown or unreadable.
        Debug.Log("ExcelParseWorker: " + count + " of " + m_Tables.Count + " tables loaded");
    }

    public void AbortThreadedWork()
    {
        // Sets the flag only; nothing is undone.
        m_Abort = true;
    }

    // Rows whose key is not the first int column; the first row of a key wins, as in AnalysisConfigDataToDic.
    // An empty key name keys the rows by their number from 1 (operations: several rows share an OPId).
    private static void AddByKey(IList rows, string keyName, object target)
    {
        if (rows == null)
        {
            return;
        }
        // The target's dictionary type is known only as object, so ContainsKey and Add are called
        // by name through reflection.
        Type type = target.GetType();
        int number = 0;
        foreach (object row in rows)
        {
            number++;
            // With the empty key name of operations, the rows get boxed int keys 1, 2, 3 in list
            // order; otherwise the named property is read, and a name the row type lacks makes
            // GetProperty return null and throws, which ExecuteThreadedWork catches.
            object key = keyName.Length == 0 ? number : row.GetType().GetProperty(keyName).GetValue(row, null);
            // A null key drops the row, and a repeated key keeps the row added first.
            if (key != null && !(bool)type.InvokeMember("ContainsKey", BindingFlags.InvokeMethod, null, target, new object[] { key }))
            {
                type.InvokeMember("Add", BindingFlags.InvokeMethod, null, target, new object[] { key, row });
            }
        }
    }

    private static string GetKeyName(string name)
    {
        // Names match exactly and case-sensitively; a table not listed gets null and is keyed by
        // the parser.
        switch (name)
        {
            case "skilleditor": return "SkillId";
            case "operations": return "";
            case "wndlayout": return "WindowName";
            case "global": return "sid";
            case "tripleData": return "id";
        }
        return null;
    }

    // The GameData field that holds the table of that ProtocolDictionary name.
    private static object GetTable(GameData d, string name)
    {
        // A name missing from this switch gives null, so its table is skipped as unknown even when
        // ProtocolDictionary registers it.
        switch (name)
        {
            case "skilleditor": return d.SkillEditorDictionary;
            case "buffs": return d.BuffDictionary;
            case "skills": return d.SkillDictionary;
            case "cmds": return d.CommandDictionary;
            case "operations": return d.OperationDictionary;
            case "consumeitem": return d.ConsumeItemDictionary;
            case "equipitem": return d.EquipDictionary;
            case "toolitem": return d.ToolItemDictionary;
            case "stoneitem": return d.StoneItemDictionary;
            case "cardproperty": return d.CardInfoDictionary;
            case "targetselect": return d.TargetSelectorDictionary;
            case "mapstage": return d.MapStageDictionary;
            case "wndlayout": return d.WndLayoutDictionary;
            case "spinedata": return d.SpineDataDictionary;
            case "stage": return d.StageDictionary;
            case "vipUpgrade": return d.VipDiamond;
            case "privilege": return d.PrivilegeDictionary;
            case "cardborn": return d.CardBornDictionary;
            case "dialogueitem": return d.DialogueDictionary;
            case "stepitem": return d.StepDictionary;
            case "stepgroupitem": return d.StepGroupDictionary;
            case "equipcompose": return d.EquipComposeDictionary;
            case "chapter": return d.ChapterDictionary;
            case "rewardmissionitem": return d.RewardMissionDictionary;
            case "updatestar": return d.UpdateStarDictionary;
            case "updatequality": return d.UpdateQualityDictionary;
            case "updateskill": return d.UpdateSkillDictionary;
            case "teamexpupdate": return d.TeamUpdateExpDictionary;
            case "cardSound": return d.CardSoundDictionary;
            case "worldBossSkills": return d.WorldBossSkillsDictionary;
            case "shopitem": return d.ShopItemDictionary;
            case "lineup": return d.LineupDictionary;
            case "countdown": return d.MainMenuAdventureTimeDictionary;
            case "heexploredst": return d.HunterExploreDstDictionary;
            case "hespecialty": return d.HunterExploreSpecialtyDictionary;
            case "fetters": return d.HunterExploreFettersDictionary;
            case "textLib": return d.TextLibDictionary;
            case "avatarTips": return d.AvatarTipsDictionary;
            case "loadingTips": return d.LoadingTipsDictionary;
            case "specialty": return d.SpecialtyDictionary;
            case "systemSettingPicture": return d.SystemSettingPictureDictionary;
            case "uiguide": return d.UIGuideDictionary;
            case "uigroupguide": return d.UIGroupGuideDictionary;
            case "dialogueEx": return d.DialogueExDictionary;
            case "moduleOpen": return d.ModuleOpenDictionary;
            case "menuShow": return d.FetterShowDictionary;
            case "equipmentData": return d.EquimentDataDictionary;
            case "compose": return d.ComposeDataDictionary;
            case "mapOfChapter": return d.MapOwnItemDictionary;
            case "assistanceGroup": return d.assistanceGroupDictionary;
            case "mainMenuOpen": return d.mainMenuOpenDictionary;
            case "bloodypalace": return d.bloodypalaceDictionary;
            case "drawCardData": return d.DrawCardDictionary;
            case "activityData": return d.ActivityDictionary;
            case "previewData": return d.PreviewDictionary;
            case "hunterMapData": return d.HunterMapItemDictionary;
            case "mindRankData": return d.MindRankItemDictionary;
            case "guildstage": return d.GuildStageDictionary;
            case "guildmonster": return d.GuildMonsterDictionary;
            case "guildinspire": return d.GuildInspireDictionary;
            case "guildstagedetail": return d.GuildStageDetailDictionary;
            case "guildBuildData": return d.GuildBuildDictionary;
            case "guildBuildLvData": return d.GuildBuildLvDictionary;
            case "tripleData": return d.TripleItemDictionary;
            case "trainingStrengthData": return d.TrainingStrengthDictionary;
            case "robResourceData": return d.RobResourceDictionary;
            case "littleHelperData": return d.LittleHelperDictionary;
            case "mazeEventItem": return d.MazeEventDictionary;
            case "mazeMonsters": return d.MazeMonsterDictionary;
            case "mazeAnswerItem": return d.MazeAnswerDictionary;
            case "lang": return d.LangDictionary;
            case "rebirth": return d.RebirthDictionary;
            case "global": return d.GlobalDictionary;
        }
        return null;
    }
}
