/*
 * Registers handlers for server packet types 75 and 77, which decode world boss status and ranking
 * pages into the shared WorldBossModel and then notify the views. Fields must be read in exactly
 * the order the server writes them, because each read moves forward through the packet.
 */
using UnityEngine;
using Vectrosity;

public class WorldBossMediator : BaseMediator
{
    public const string WORLD_BOSS_UPDATE = "WORLD_BOSS_UPDATE";
    protected override void InitMediator()
    {
        NAME = "worldBoss";
        LUAName = "worldBoss";
        ModelData = new object[] { WorldBossModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
        // Registered after the base registration, using packet ids 75 and 77 parsed from text.
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("75"), new RecvHandle(worldBossRecData));
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("77"), new RecvHandle(worldBossRecRank));
    }

    //下发服务器发来的世界boss信息
    private void worldBossRecData(Packet _rev)
    {
        WorldBossModel.GetInstance().WorldBossState = _rev.readByte();
        WorldBossModel.GetInstance().restTime = _rev.readInt();
        WorldBossModel.GetInstance().bossID = _rev.readInt();
        WorldBossModel.GetInstance().money = _rev.readInt();

        // Player stats and the front ranking come only in states 1 and 2; in other states the next
        // byte is redPoint, and the earlier values stay in the model.
        if (WorldBossModel.GetInstance().WorldBossState == 1 || WorldBossModel.GetInstance().WorldBossState == 2)
        {
            WorldBossModel.GetInstance().WarCount = _rev.readByte();
            WorldBossModel.GetInstance().maxInjured = _rev.readString();
            WorldBossModel.GetInstance().countInjured = _rev.readString();
            WorldBossModel.GetInstance().vipRest = _rev.readByte();
            WorldBossModel.GetInstance().apRest = _rev.readByte();
            WorldBossModel.GetInstance().apMax = _rev.readByte();
            WorldBossModel.GetInstance().apRestTime = _rev.readInt();
            WorldBossModel.GetInstance().isFight = _rev.readByte();
            WorldBossModel.GetInstance().OwnRank = _rev.readString();

            WorldBossModel.GetInstance().FrontRankCount = _rev.readByte();
            // Cleared before being refilled, so ranks from the last packet don't remain.
            WorldBossModel.GetInstance().FrontRankDictionary.Clear();
            for (int i = 0; i < WorldBossModel.GetInstance().FrontRankCount; i++)
            {
                Rank r = new Rank();
                r.UUID = _rev.readString();
                r.picture = _rev.readInt();
                r.level = _rev.readByte();
                r.name = _rev.readString();
                r.rank = _rev.readInt();
                r.injure = _rev.readString();
                WorldBossModel.GetInstance().FrontRankDictionary.Add(r.rank, r);
            }

        }

        // Read in every state as the last field of the packet.
        WorldBossModel.GetInstance().redPoint = _rev.readByte();

        // Shows the worldBoss view with the updated model as its data.
        UIManager.GetInstance().SendNotification("worldBoss", "SHOW_VIEW", WorldBossModel.GetInstance());
    }

    //请求服务器发来的世界boss排名
    private void worldBossRecRank(Packet _rev)
    {

        WorldBossModel.GetInstance().OwnRank = _rev.readString();
        WorldBossModel.GetInstance().countInjured = _rev.readString();
        WorldBossModel.GetInstance().RankPage = _rev.readByte();
        // The page byte and the following byte are sent together, for example {1, 0}, as the list
        // view's data.
        byte[] RankPageData = new byte[2];
        RankPageData[0] = WorldBossModel.GetInstance().RankPage;
        RankPageData[1] = _rev.readByte();
        // The row count here is an int, while the status packet uses a byte.
        int worldBossCount = _rev.readInt();
        // Cleared before being refilled, so only the current page's rows remain.
        WorldBossModel.GetInstance().rankData.Clear();
        for (int i = 0; i < worldBossCount; i++)
        {
            Rank r = new Rank();
            r.UUID = _rev.readString();
            r.picture = _rev.readInt();
            r.level = _rev.readByte();
            r.name = _rev.readString();
            r.rank = _rev.readInt();
            r.injure = _rev.readString();
            WorldBossModel.GetInstance().rankData.Add(r.rank, r);
        }

        UIManager.GetInstance().SendNotification("worldBoss_list", "SHOW_VIEW", RankPageData);
    }
}
