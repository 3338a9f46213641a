/*
 * One row of the card table (CardPropertyItem) as a battle unit uses it. Lengths are stored in cm and rates in
 * 1/10000 in the table (as RoleCardInfo reads speeds and rates); here they are metres and 0..1 chances.
 */
using System.Collections.Generic;

public class UnitConfig
{
    public static Dictionary<int, UnitConfig> dic = new Dictionary<int, UnitConfig>();

    public static void Load()
    {
        dic.Clear();
        foreach (object row in GameData.Instance.CardInfoDictionary.Values)
        {
            CardPropertyItem item = row as CardPropertyItem;
            if (item == null)
            {
                continue;
            }
            UnitConfig config = new UnitConfig();
            config.id = item.CardId;
            config.name = item.CardName;
            config.type = (UnitType)item.UnitType;
            config.profession = (EnumLibrary.CardProfession)item.Profession;
            config.actionModel = item.ActionModel;
            config.resName = item.ResName;
            config.resRadius = item.ResRadius / 100f;
            config.resHeight = item.ResHeight / 100f;
            config.mass = item.Weight;
            config.dodgeRate = item.DodgeRate / 10000f;
            config.blockTime = item.BlockTime;
            config.isRemote = item.IsRemote;
            dic.Add(config.id, config);
        }
    }

    public int id;
    public string name;
    public UnitType type;
    public EnumLibrary.CardProfession profession;
    public int actionModel;         // 1 attack nearest, 2 hold the position point, 3 push forward (UnitAiComponent)
    public string resName;          // model
    public float resRadius;
    public float resHeight;
    public float mass;
    public float dodgeRate;
    public float blockTime;
    public bool isRemote;
}
