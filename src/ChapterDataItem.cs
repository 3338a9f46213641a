/*
 * Plain data holder for one chapter entry: its id, its neighbouring chapter ids, its first and
 * last main stage, star totals, per-chest star, state and award lists, and its stage data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChapterDataItem
{
    /// <summary>
    /// These are three chest state codes, and nothing in this class reads them.
    /// </summary>
    public const int CHEST_LOCK = 0;
    public const int CHEST_ACTIVE = 1;
    public const int CHEST_INACTIVE = 2;
    
    public int ChapterId;
    public string ChapterName;
    public string[] ArtNames;
    public int Type;
    public int PrevChapterId;
    public int NextChapterId;
    public string ResName;
    public int OpenLv;
    public int FirstMainStageId;
    public int LastMainStageId;
    public int StarCount;
    public string RouteResName;
    public string RouteHexColor;
    public ArrayList ChestStarsList = new ArrayList();
    public ArrayList ChestStateList = new ArrayList();

    public List<List<MapStageAward>> ChestAwardList = new List<List<MapStageAward>>();

    public LuaDictionary MapStageData = new LuaDictionary();

}
