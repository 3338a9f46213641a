/*
 * The game server's role data (packet 16, answer to entering the game): the player's own scalar fields in
 * Leader's order - int Level; string PlayerName; long PlayerId; int LoginId; int Coin; int CurExp; int MaxExp;
 * int Diamond; int AthleticsScore; int XiLianStone; int PowerValue; int MaxPower; int HasBuyPowerCount;
 * int OwnSkillPoint; int MaxSkillPoint; int VIPLevel; int SearchPoint; int Avartor; int AvartorFrame;
 * int FightValue; string GuildName. copyData puts them on the Leader.
 */
public class S2C_Role
{
    public int Level;
    public string PlayerName;
    public long PlayerId;
    public int LoginId;
    public int Coin;
    public int CurExp;
    public int MaxExp;
    public int Diamond;
    public int AthleticsScore;
    public int XiLianStone;
    public int PowerValue;
    public int MaxPower;
    public int HasBuyPowerCount;
    public int OwnSkillPoint;
    public int MaxSkillPoint;
    public int VIPLevel;
    public int SearchPoint;
    public int Avartor;
    public int AvartorFrame;
    public int FightValue;
    public string GuildName;

    public S2C_Role(Packet packet)
    {
        Level = packet.readInt();
        PlayerName = packet.readString();
        PlayerId = packet.readLong();
        LoginId = packet.readInt();
        Coin = packet.readInt();
        CurExp = packet.readInt();
        MaxExp = packet.readInt();
        Diamond = packet.readInt();
        AthleticsScore = packet.readInt();
        XiLianStone = packet.readInt();
        PowerValue = packet.readInt();
        MaxPower = packet.readInt();
        HasBuyPowerCount = packet.readInt();
        OwnSkillPoint = packet.readInt();
        MaxSkillPoint = packet.readInt();
        VIPLevel = packet.readInt();
        SearchPoint = packet.readInt();
        Avartor = packet.readInt();
        AvartorFrame = packet.readInt();
        FightValue = packet.readInt();
        GuildName = packet.readString();
    }

    public void copyData(Leader leader)
    {
        leader.Level = Level;
        leader.PlayerName = PlayerName;
        leader.PlayerId = PlayerId;
        leader.LoginId = LoginId;
        leader.Coin = Coin;
        leader.CurExp = CurExp;
        leader.MaxExp = MaxExp;
        leader.Diamond = Diamond;
        leader.AthleticsScore = AthleticsScore;
        leader.XiLianStone = XiLianStone;
        leader.PowerValue = PowerValue;
        leader.MaxPower = MaxPower;
        leader.HasBuyPowerCount = HasBuyPowerCount;
        leader.OwnSkillPoint = OwnSkillPoint;
        leader.MaxSkillPoint = MaxSkillPoint;
        leader.VIPLevel = VIPLevel;
        leader.SearchPoint = SearchPoint;
        leader.Avartor = Avartor;
        leader.AvartorFrame = AvartorFrame;
        leader.FightValue = FightValue;
        leader.GuildName = GuildName;
    }
}
