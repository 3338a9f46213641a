/*
 * The battle's statistics: one StatisticalData per unit uid, made on first request (side and card taken from the
 * unit's data in UnitManager), summed from the damage, kill and healing reports of the units.
 */
using System.Collections.Generic;

public class BattleStatisticalManager
{
    private static BattleStatisticalManager m_Instance;
    private Dictionary<int, StatisticalData> m_Datas = new Dictionary<int, StatisticalData>();

    private BattleStatisticalManager()
    {
    }

    public static BattleStatisticalManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new BattleStatisticalManager();
        }
        return m_Instance;
    }

    public StatisticalData GetData(int uid)
    {
        StatisticalData data;
        if (!m_Datas.TryGetValue(uid, out data))
        {
            data = new StatisticalData();
            data.Uid = uid;
            UnitPropData prop = UnitManager.GetInstance().GetData(uid);
            if (prop != null)
            {
                data.Side = prop.InitSide;
                data.CardId = prop.CardInfo != null ? prop.CardInfo.CardId : prop.Config.id;
            }
            m_Datas.Add(uid, data);
        }
        return data;
    }

    // The statistics of one side, in the order the units were born.
    public List<StatisticalData> GetDatasBySide(UnitSideType side)
    {
        List<StatisticalData> list = new List<StatisticalData>();
        foreach (StatisticalData data in m_Datas.Values)
        {
            if (data.Side == side)
            {
                list.Add(data);
            }
        }
        return list;
    }

    public void SetKillCount(int uid)
    {
        GetData(uid).KillCount++;
    }

    public void SetOutputDamage(float value, int uid)
    {
        GetData(uid).OutputDamage += value;
    }

    public void SetCureValue(float value, int uid)
    {
        GetData(uid).CureValue += value;
    }

    public void Destroy()
    {
        m_Datas.Clear();
        m_Instance = null;
    }
}
