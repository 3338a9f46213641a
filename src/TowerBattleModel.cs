/*
 * Decodes the tower challenge packet into one UI_Datas value and sends it to the view. The packet
 * is read strictly in order: fixed byte and int header fields first, then three counted lists.
 * Each list count is a single byte, so a list holds at most 255 entries. Reward entries vary in
 * length by type. Hero entries are resolved against the leader's own cards, and the packet's
 * position is written onto those cards. The singleton is created lazily, and InitData drops it so
 * the next GetInstance makes a new one.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using LuaInterface;

public class TowerBattleModel
{
    /// <summary>
    /// Built fresh for each packet. Its List fields are references, so copies of this struct share
    /// the same lists.
    /// </summary>
    public struct UI_Datas
    {
        public byte Cur_Level;       //当前关卡
        public byte Top_Level;       //历史最高关卡
        public byte If_fightabel;        //当前关卡是否能挑战
        public int Sweep_Total_Second;       //扫荡总时间
        public int Sweep_CountDown;      //剩余倒计时时间
        public int Open_GS;       //当前关卡开启战力需求
        public int Cur_GS;        //当前关卡推荐战力
        public byte Left_Challenge_chance;        //剩余挑战次数
        public byte Total_Challenge_chance;        //总挑战次数
        public byte Left_Reset_chance;        //剩余重置次数
        public byte Left_Sweep_chance;        //剩余扫荡次数
        public byte Total_Sweep_chance;       //总扫荡次数
        public byte Reward_num;       //关卡奖励数量
        public List<reward_info> reward_list;
        public byte Monster_num;      //怪物数量
        public List<monster_info> monster_list;
        public byte Own_hero_num;        //我的英雄数量
        public List<RoleCardInfo> own_hero_list;
    }
    public struct reward_info
    {
        public byte type;     //类型：铜钱(1)/魂石(2)/技能点(3)/装备
        public int id;        //类型为装备的id
        public int num;       //类型对应值
    }
    public struct monster_info
    {
        public int Id;        //怪物Id
        public int position;      //位置
    }

    public TowerBattleModel() { }

    static public TowerBattleModel mInstance = null;
    static public TowerBattleModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new TowerBattleModel();
        };

        return mInstance;
    }

    public void InitData()
    {
        // Only the static field is cleared. Callers that already hold the old instance, including
        // delegates bound to its methods, keep using that object.
        mInstance = null;
    }

    //服务器->客户端
    public void tower_battle_data_analyse(Packet Data)
    {
        // The header has five single-byte counters and four ints, with the two time values read
        // before the two GS values, exactly as the server writes them.
        UI_Datas UI_Data = new UI_Datas();
        UI_Data.Cur_Level = Data.readByte();
        UI_Data.Top_Level = Data.readByte();
        UI_Data.If_fightabel = Data.readByte();
        UI_Data.Sweep_Total_Second = Data.readInt();
        UI_Data.Sweep_CountDown = Data.readInt();
        UI_Data.Open_GS = Data.readInt();
        UI_Data.Cur_GS = Data.readInt();
        UI_Data.Left_Challenge_chance = Data.readByte();
        UI_Data.Total_Challenge_chance = Data.readByte();
        UI_Data.Left_Reset_chance = Data.readByte();
        UI_Data.Left_Sweep_chance = Data.readByte();
        UI_Data.Total_Sweep_chance = Data.readByte();

        UI_Data.Reward_num = Data.readByte();
        UI_Data.reward_list = new List<reward_info>();
        // A type 4 entry carries an id and a num, 8 bytes after the type byte; any other type
        // carries only num, 4 bytes. For example, types 1 then 4 consume 1+4 and then 1+4+4 bytes.
        // A wrong type therefore misaligns every later field.
        for (int i = 0; i < UI_Data.Reward_num; i++)
        {
            reward_info r_info = new reward_info();

            r_info.type = Data.readByte();
            if (r_info.type == 4)   //装备
            {
                r_info.id = Data.readInt();
                r_info.num = Data.readInt();
            }
            else    //铜钱，魂石，技能点
            {
                r_info.num = Data.readInt();
            }
            UI_Data.reward_list.Add(r_info);
        }

        UI_Data.Monster_num = Data.readByte();
        UI_Data.monster_list = new List<monster_info>();
        // Only the monster Id is read from the packet; position keeps its default of 0.
        for (int i = 0; i < UI_Data.Monster_num; i++)
        {
            monster_info m_info = new monster_info();
            m_info.Id = Data.readInt();
            UI_Data.monster_list.Add(m_info);
        }

        UI_Data.Own_hero_num = Data.readByte();
        UI_Data.own_hero_list = new List<RoleCardInfo>();
        for (int i = 0; i < UI_Data.Own_hero_num; i++)
        {
            // Each hero entry is a position byte followed by a long card id. The card is looked up
            // by the id's text in the leader's own list, and its Position is overwritten with the
            // tower value.
            byte pos = Data.readByte();
            long id = Data.readLong();
            RoleCardInfo card = Leader.Instance.GetCardFromOwnListById(id.ToString());
            card.Position = pos;
            UI_Data.own_hero_list.Add(card);
        }

        UIManager.GetInstance().SendNotification("74", UI_Data);
    }

}
