/*
 * Keeps one shared lineup model that moves role cards between the Leader card lists and two slot
 * maps, with CardList as the left side and EnemyList as the right. Cards are added directly or
 * built by id, and UpdateRoleLineUp rebuilds both lists from the maps' used slots.
 * Reload_BattleTest first moves duplicate left positions to free ones, then loads the lists back
 * into the maps. Formation entries from GameData are parsed once into per-type position lists and
 * cached by lineup id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineUpModel
{
    private LineUpSlotMap leftSide;
    private LineUpSlotMap rightSide;
    private bool isLoadLineupItemData;
    private LuaDictionary roleLineupDict;

    /// <summary>
    /// Private, so the only instance comes from GetInstance, which creates it on the first call.
    /// </summary>
    private LineUpModel()
    {
        leftSide = new LineUpSlotMap ();
        rightSide = new LineUpSlotMap ();
        isLoadLineupItemData = false;
        roleLineupDict = new LuaDictionary();
    }

    private static LineUpModel _instance = null;

    public static LineUpModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new LineUpModel ();
        }

        return _instance;
    }

    public void InitData()
    {
        // Only the slot dictionary is cleared; CardList, EnemyList and the two slot maps keep
        // their contents.
        Leader.Instance.RoleSlotDict.Clear();
    }

    public void SetRoleDragConfig(string path, string prefabName, object rds)
    {
        RoleMaker.BindRoleDragConfig (path, prefabName, rds);
    }

    public void SetSlotChange(object stateChange)
    {
        // The delegate is bound through LineUpSlotMap's static method rather than on leftSide or
        // rightSide.
        LineUpSlotMap.BindDelegate (stateChange);
    }

    public void AddRoleCardInfo( int id, byte pos,  int lv, int star, int quality, bool left, string Property)
    {
        // Level, star, quality and Property go to GetCardById; only Position is set here.
        RoleCardInfo roleCard = Leader.Instance.GetCardById( id, lv, star, quality, Property);
        roleCard.Position = pos;

        if(left)
        {
            Leader.Instance.CardList.Add(roleCard);
        }
        else
        {
            Leader.Instance.EnemyList.Add(roleCard);
        }
    }
    // 加入可以出战的角色卡，存到obj的列表中
    /// <summary>
    /// Adds the role card info dir.
    /// </summary>
    public void AddRoleCardInfo_dir(RoleCardInfo role, bool left)
    {
        // The card is added as given, with its Position unchanged and no duplicate check.
        if(left)
        {
            Leader.Instance.CardList.Add(role);
        }
        else
        {
            Leader.Instance.EnemyList.Add(role);
        }
    }

    // 在换一个阵容时，先清空那个阵容。Cardlist就是左侧，enemylist为右
    public void ClearRoleCardInfoList(bool left)
    {
        if(left)
        {
            Leader.Instance.CardList.Clear ();
        }
        else
        {
            Leader.Instance.EnemyList.Clear ();
        }

    }

    public LineUpSlotMap GetLeftSideSlotMap()
    {
        return leftSide;
    }

    public LineUpSlotMap GetRightSideSlotMap()
    {
        return rightSide;
    }

    public void UpdateRoleLineUp()
    {
        // 两个角色卡列表
        ArrayList ownList = Leader.Instance.CardList;
        ArrayList enemylist = Leader.Instance.EnemyList;
        // 分别清空
        ownList.Clear ();
        enemylist.Clear ();

        List<RoleCardInfo> usedSlotRoleList = leftSide.GetUsedSlotRoleList ();
        for(int i = 0;i < usedSlotRoleList.Count;++i)
        {
            RoleCardInfo role = usedSlotRoleList[i];
            ownList.Add(role);
        }

        usedSlotRoleList = rightSide.GetUsedSlotRoleList ();
        for (int i = 0; i < usedSlotRoleList.Count; ++i)
        {
            RoleCardInfo role = usedSlotRoleList[i];
            enemylist.Add(role);
        }
    }

    public List<RoleLineup> GetRecommendInfoList()
    {
        LoadLineupItemData ();

        // A new list is built from the cached dictionary values on every call.
        List<RoleLineup> infoList = new List<RoleLineup>();
        foreach (RoleLineup lineup in roleLineupDict.Values)
        {
            infoList.Add( lineup);
        }
        return infoList;
    }

    // 返回想要的格式 测试前调用
    private void LoadLineupItemData()
    {
        if(isLoadLineupItemData)
        {   //如果获取一次则不再获取
            return;
        }

        // The flag is set before parsing, so a later call returns at once even if parsing stopped
        // early at a bad entry.
        isLoadLineupItemData = true;

        LuaDictionary lineupList = GameData.Instance.LineupDictionary;

        foreach (LineupItem lineup in lineupList.Values)
        {
            RoleLineup roleLineup = new RoleLineup();
            int lineupId = lineup.Id;
            string posLocation = lineup.Lineup;
            // Entries are comma separated, each as position#type; for example "3#1,5#2,7#3" gives
            // position 3 to fighters, 5 to assassins and 7 to supporters.
            string[] aloneRolePos = posLocation.Split(',');
            var length = aloneRolePos.Length;
            for(int i=0;i<length;++i)
            {
                string[] rolePosAndType = aloneRolePos[i].Split('#');
                // A malformed entry ends the whole load, so this lineup and any not yet read are
                // never added to roleLineupDict.
                if(rolePosAndType.Length != 2)
                {
                    // 只可能是ID和Type，项数逻辑配表时已保证，这里只是检验
                    return;
                }
                // type先在前面主要方便策划看，故解析的时候倒着来
                int gridType= int.Parse(rolePosAndType[1]);
                int posID = int.Parse(rolePosAndType[0]);
                // type是否非法,范围 以及位置，填表时要保证填对范围和位置，否则逻辑没法做处理
                if(gridType <  1 || gridType > 3 || posID < 1 || posID > 9)
                {
                    return;
                }
                // 这里type是服务器和客户端统一的量，故可以这样子写了
                switch(gridType)
                {
                    case CardList.TYPE_FIGHTER:
                        roleLineup.FighterPosIdList.Add (posID);
                        break;
                    case CardList.TYPE_ASSASSIN:
                        roleLineup.AssassinPosIdList.Add (posID);
                        break;
                    case CardList.TYPE_SUPPORTER:
                        roleLineup.SupporterPosIdList.Add (posID);
                        break;
                }
            }
            roleLineupDict.Add(lineupId, roleLineup);
        }
    }

    /// <summary>
    /// 测试接口在测试布阵时载入，用以刷新显示
    /// </summary>
    public void Reload_BattleTest()
    {
        // Duplicates are reassigned before loading, so the left map gets distinct positions;
        // EnemyList is loaded unchanged.
        CheckSamePosition ();
        leftSide.LoadLineUpRole(Leader.Instance.CardList, true);
        rightSide.LoadLineUpRole (Leader.Instance.EnemyList, false);
    }
    /// <summary>
    /// 检查位置是否正确，重复位置的角色改放到未被使用的位置
    /// </summary>
    public void CheckSamePosition()
    {
        // 删掉多余的角色
        if (Leader.Instance.CardList.Count > 4)
            Leader.Instance.CardList.RemoveAt(4);

        // posList starts with every position from 1 to 9, and each card whose position is still
        // free claims it. Cards whose position was already claimed or lies outside 1 to 9 are
        // collected. Example: positions 2, 2, 5 leave {1,3,4,6,7,8,9}, so the second card at 2
        // gets posList[0], which is 1.
        byte[] pos = {1, 2, 3, 4, 5, 6, 7, 8, 9};
        List<byte> posList = new List<byte>(pos);
        int count = Leader.Instance.CardList.Count;
        List<RoleCardInfo> sameCard = new List<RoleCardInfo>();
        RoleCardInfo roleCard = null;
        for (int i=0; i<count; i++)
        {
            roleCard = Leader.Instance.CardList[i] as RoleCardInfo;
            if (posList.Contains(roleCard.Position))
                posList.Remove(roleCard.Position);
            else
                sameCard.Add(roleCard);
        }
        // 有相同的了
        count = sameCard.Count;
        for (int i = 0; i < count;++i )
        {
            // Collected cards take the free positions in ascending order, in list order.
            sameCard[i].Position = posList[i];    // 去除后剩下的正好是未被使用的位置
        } 

    }


    public void TestLineUp()
    {
        Leader.Instance.EnemyList.Clear();
    
        // 清空
        Leader.Instance.CardList.Clear();
    }


    // 第9块信使卡
    public RoleCardInfo CreateSpecialRole( int roleCardId, byte posId, int level)
    {
        // Star and quality are fixed at 1 and Property is empty; only the id, level and position
        // come from the caller.
        RoleCardInfo roleCard = Leader.Instance.GetCardById(roleCardId, level, 1, 1, string.Empty);
        roleCard.Position = posId;

        // Every skill of the card is switched on, whatever state GetCardById left it in.
        foreach (CardSkillInfo info in roleCard.CardSkillInfo)
        {
            info.IsActive = true;
        }

        return roleCard;
    }
}
