/*
 * Turns a server reply about another player's lineup into RoleCardInfo lists held on one shared
 * instance from GetInstance. AnalysisData reads assist cards from groupList first, then role cards
 * from roleList, attaching each role's equipment and building its properties against the finished
 * assist list. Each call replaces the results of the previous one.
 */
using System.Collections;
using UnityEngine;
using System;

public class OtherLineUpModel
{
    static OtherLineUpModel _Instance = null;
    public ArrayList OthersOwnCard = new ArrayList();							//存储一底牌对象
    public ArrayList AssistList = new ArrayList();								//存储助战列表

    public static OtherLineUpModel GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new OtherLineUpModel();
        }
        return _Instance;
    }

    public void InitData()
    {

    }

    /// <summary>
    /// 解析服务器返回数据
    /// </summary>
    /// <param name="Data"></param>
    public void AnalysisData(Hashtable Data)
    {
        RoleCardInfo roleCardInfo = null;
        EquipInfo equip = null;
        // Clearing both lists first makes each call replace, not append to, earlier results.
        OthersOwnCard.Clear();
        AssistList.Clear();
        //解析底牌信息
        ArrayList roleList = Data["roleList"] as ArrayList;
        // Assist data comes from groupList and must be parsed before roleList, because each role's
        // properties are built from the completed AssistList.
        ArrayList assistList = Data["groupList"] as ArrayList;

        //解析助战信息
        foreach (Hashtable assistData in assistList)
        {
            // Each field is read via ToString and int.Parse, so a missing key or a non-numeric
            // value throws and leaves the lists partly filled.
            int cardId = int.Parse(assistData["cardId"].ToString());
            int starLv = int.Parse(assistData["starLevel"].ToString());
            int quality = int.Parse(assistData["qualitylevel"].ToString());
            int level = int.Parse(assistData["level"].ToString());
            int slotId = int.Parse(assistData["slotId"].ToString());

            roleCardInfo = Leader.Instance.GetCardById(cardId, level, starLv, quality, string.Empty);
            // Only assist cards get a SlotId; role cards keep whatever GetCardById returns.
            roleCardInfo.SlotId = slotId;

            AssistList.Add(roleCardInfo);
        }

        //解析武将信息
        foreach (Hashtable roleData in roleList)
        {
            int cardId = int.Parse(roleData["cardId"].ToString());
            int starLv = int.Parse(roleData["starLevel"].ToString());
            int quality = int.Parse(roleData["qualitylevel"].ToString());
            int level = int.Parse(roleData["level"].ToString());

            // The card comes from Leader.Instance with the server's level, star and quality; its
            // equipment is added below.
            roleCardInfo = Leader.Instance.GetCardById(cardId, level, starLv, quality, string.Empty);


            ArrayList equipList = roleData["equipList"] as ArrayList;
            foreach (Hashtable equipData in equipList)
            {
                equip = new EquipInfo();
                equip.BaseId = int.Parse(equipData["equipId"].ToString());
                equip.EquipLv = int.Parse(equipData["equipLevel"].ToString());
                equip.EquipWashCount = int.Parse(equipData["qualityLevel"].ToString());
                // Server data gives id, level and wash count, while icon, star level and
                // attributes come from the EquipDictionary config entry for that id.
                EquipInfoItem equipInfoItem = GameData.Instance.EquipDictionary[equip.BaseId] as EquipInfoItem;
                equip.Icon = equipInfoItem.Img;
                equip.EquipStarLv = equipInfoItem.StarLevel;
                equip.PropertyCmdList = equipInfoItem.Attribute;

                // initData runs after every field is filled, so it sees the final values.
                equip.initData();

                roleCardInfo.AddEquip(equip, false);
            }

            // Properties are computed only after all equipment is attached, with AssistList passed
            // inside an object array.
            roleCardInfo.CreatePropertyByOtherCondition(new object[] { AssistList });       //组装他人属性值

            OthersOwnCard.Add(roleCardInfo);
        }
    }
}
