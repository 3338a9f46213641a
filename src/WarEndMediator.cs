/*
 * Keeps world boss state in a lazily created singleton, which WorldBossMediator fills from server
 * packets and the world boss mediators pass to their views. It also sends a fight result to the
 * server. Rank is one ranking row.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossModel
{
    private static WorldBossModel mInstance = null;

    //当前世界boss状态((0=不是世界boss活动时间，1=正在挑战某个boss，2=选择boss列表，3=击杀boss),)
    public byte WorldBossState = 0;

    //距离世界boss活动开始
    //或者
    //当前挑战阶段活动剩余时间
    public int restTime = 0;

    //当前挑战boss的id
    public int bossID = 0;

    //可挑战次数
    public byte WarCount = 0;

    //个人单日的最高伤害
    public string maxInjured = "0";

    //个人伤害总计
    public string countInjured = "0";

    //累加的金钱总数
    public int money = 0;

    //VIP挑战次数
    public byte vipRest = 0;

    //AC值剩余数量
    public byte apRest = 0;

    //AC值最大数量
    public byte apMax = 0;

    //AC值下一次增加的剩余时间
    public int apRestTime = 0;

    public byte isFight = 0;

    //自己当前的排名
    public string OwnRank = "0";

    //当前查看的排行榜集合
    public byte FrontRankCount;
    /// <summary>
    /// Keyed by rank number; InitData replaces it, and each status packet in states 1 and 2 clears
    /// and refills it.
    /// </summary>
    public LuaDictionary FrontRankDictionary;

    //世界boss排名
    public LuaDictionary rankData = new LuaDictionary();

    //0:表示向后翻页,1:表示向前翻页
    public byte RankPage = 0;

    public byte redPoint = 0;

    public LuaDictionary WorldBossSkillsDictionary;

    public WorldBossModel()
    {

    }


    /// <summary>
    /// The first call resets all fields and takes the skills dictionary from GameData; the public
    /// constructor does neither.
    /// </summary>
    public static WorldBossModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new WorldBossModel();
            mInstance.InitData();
            mInstance.InitOwnData();
        }
        return mInstance;
    }

    public void InitData()
    {
        // Both dictionaries are recreated here, so references taken before this call no longer see
        // later updates.
        FrontRankDictionary = new LuaDictionary();

        WorldBossState = 0;

        restTime = 0;

        bossID = 0;

        WarCount = 0;

        maxInjured = "0";

        countInjured = "0";

        money = 0;

        vipRest = 0;

        apRest = 0;

        apMax = 0;

        apRestTime = 0;

        isFight = 0;

        OwnRank = "0";

        RankPage = 0;

        rankData = new LuaDictionary();
    }

    public void InitOwnData()
    {
        WorldBossSkillsDictionary = GameData.Instance.WorldBossSkillsDictionary;
    }

    //世界boss挑战
    public void WorldBossFight(int damage, int heroSize, List<StatisticalData> hero)
    {
        string cardInfo = string.Empty;
        // Joins the first heroSize card ids with colons: ids 11, 12 and 13 give "11:12:13", and
        // heroSize 0 gives an empty string.
        for (int i = 0; i < heroSize; i++)
        {
            if (i != heroSize - 1)
            {
                cardInfo += hero[i].CardId + ":";
            }
            else
            {
                cardInfo += hero[i].CardId;
            }
        }

        Packet _send = new Packet();
        _send.BeginPacket(int.Parse("37"));
        // The whole payload is one string, for example worldBoss:fight:5000:3:11:12:13.
        _send.writeString("worldBoss:fight:" + damage + ":" + heroSize + ":" + cardInfo);
        _send.EndPacket();
        LNetManager.GetInstance().Send(_send);
    }

}

/// <summary>
/// One ranking row read from packets; its rank value is the key in both rank dictionaries, and
/// injure is kept as text.
/// </summary>
public class Rank
{
    public string UUID;
    public int picture;
    public byte level;
    public string name;
    public int rank;
    public string injure;
}
